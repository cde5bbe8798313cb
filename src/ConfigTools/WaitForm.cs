/*
 * Borderless, top-most wait window whose Show overloads do nothing when it is already visible.
 */
using System.Windows.Forms;

namespace NORDENIA.ConfigTools
{
    /// <summary>等待指示窗口。</summary>
    public partial class WaitForm : Form
    {
        public WaitForm()
        {
            InitializeComponent();
        }

        /// <summary>已显示时不再显示。</summary>
        public new void Show(IWin32Window owner)
        {
            // These hide Form.Show only for calls through a WaitForm-typed reference; a call
            // through Form reaches the base Show.
            if (!Visible)
                base.Show(owner);
        }

        public new void Show()
        {
            if (!Visible)
                base.Show();
        }
    }
}
