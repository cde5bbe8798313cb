/*
 * Builds a field list from a grid's bound columns, filtered by table prefix.
 */
using NORDENIA.AppCore;
using NORDENIA.ConfigTools;
using NORDENIA.Db.Dao;
using CCWin.SkinControl;
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace NORDENIA.Client.UIManager
{
    public class UiTools
    {
        /// <summary>
        /// Returns a comma-led list of DataPropertyNames that start with tableprefix, ignoring
        /// case, each listed once. Columns Task_Id, Task_Name and User_Id with prefix "task" give
        /// ",Task_Id,Task_Name"; no match gives "".
        /// </summary>
        public static string GetFieldByGrid(SkinDataGridView gv, string tableprefix)
        {

            string checkfield = "";
            foreach (DataGridViewColumn col in gv.Columns)
            {
                if (col.DataPropertyName.ToUpper().StartsWith(tableprefix.ToUpper()) && !(checkfield + ",").Contains("," + col.DataPropertyName + ","))
                    checkfield = checkfield + "," + col.DataPropertyName;
            }

            return checkfield;
        }

      
    }
}
