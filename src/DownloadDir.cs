/*
 * Shows the configured download directory in a read-only text box when the form loads and lets the
 * user pick another folder. A confirmed choice updates the box and writes the path under the
 * SERVER section of an INI file in the application's base directory.
 */
using System;
using NORDENIA.ConfigTools;
using System.Windows.Forms;

namespace NORDENIA.Client.UIManager
{
    /// <summary>
    /// 默认下载目录
    /// </summary>
    public partial class DownloadDir : Form
    {
        private FolderBrowserDialog DirSelect;
        private CCWin.SkinControl.SkinButton skinButton1;
        private CCWin.SkinControl.SkinTextBox TxtDir;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;

        public DownloadDir()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The applyUrl argument is not used, so this behaves like the parameterless constructor.
        /// </summary>
        public DownloadDir(string applyUrl)
        {
            InitializeComponent();

        }

        private void DownloadDir_Load(object sender, EventArgs e)
        {
            TxtDir.SkinTxt.Text = AppMainConfig.GetConfigStr("DOWNLOADDIR");
        }

        private void skinButton1_Click(object sender, EventArgs e)
        {
          
            // Cancelling the dialog leaves both the text box and the INI file unchanged.
            if (DirSelect.ShowDialog() == DialogResult.OK)
            {
                TxtDir.SkinTxt.Text = DirSelect.SelectedPath;
                IniFiles ini = new IniFiles(System.AppDomain.CurrentDomain.BaseDirectory + AppMainConfig.ConfigFile);
                ini.IniWritevalue("SERVER", "DOWNLOADDIR", DirSelect.SelectedPath);
            }         
        }
    }
}
