/*
 * Declares an upload manager with only an empty default constructor.
 */
using NORDENIA.ConfigTools;
using System.ServiceModel;
using NORDENIA.Db.Dao;

namespace NORDENIA.Client.UIManager
{
    public class UploadManager
    {
        public UploadManager()
        {
        }
    }
}
