/*
 * A window that shows two images side by side. A null image leaves its picture box empty. The
 * second constructor places the screen image left and the process image right.
 */
using NORDENIA.ConfigTools;
using System.Drawing;
using System.Windows.Forms;
namespace NORDENIA.Client.UIManager
{
    public partial class ScreenView : Form
    {
        public ScreenView()
        {
            InitializeComponent();
        }
        public ScreenView(Image screenimg,Image processimg)
        {
            InitializeComponent();
            if (screenimg != null)
                this.skinPictureBox1.Image = screenimg;
            if (processimg != null)
                this.skinPictureBox2.Image = processimg;
        }
    }
}
