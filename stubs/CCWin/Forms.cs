// Stand-in for the skin library (CSkin.dll), namespace CCWin: skinned forms built on plain WinForms.
// SkinMain keeps a companion "skin" form behind it that shows SkinBack; CCSkinMain draws its own
// minimise and close boxes because its windows have no native border.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin
{
    public enum TitleType { None, Title, EffectTitle }

    public class SkinMain : Form
    {
        protected Form skin = new Form
        {
            FormBorderStyle = FormBorderStyle.None,
            ShowInTaskbar = false,
            StartPosition = FormStartPosition.Manual,
            BackgroundImageLayout = ImageLayout.Stretch
        };

        public SkinMain()
        {
            FormBorderStyle = FormBorderStyle.None;
        }

        public Image SkinBack { get { return skin.BackgroundImage; } set { skin.BackgroundImage = value; } }

        public Size SkinSize { get; set; }

        /// <summary>Where this form sits inside its skin.</summary>
        public Point MainPosition { get; set; }

        protected override void OnShown(EventArgs e)
        {
            // The skin here is an ordinary opaque form placed once when shown, so it stays put
            // when this form moves later. CSkin's skin layer follows the form.
            skin.Size = SkinSize.IsEmpty ? Size : SkinSize;
            skin.Location = new Point(Left - MainPosition.X, Top - MainPosition.Y);
            skin.Show();
            Owner = skin;
            BringToFront();
            Activate();
            base.OnShown(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            skin.Close();
            base.OnFormClosed(e);
        }
    }

    public class CCSkinMain : Form
    {
        public CCSkinMain()
        {
            FormBorderStyle = FormBorderStyle.None;
            DoubleBuffered = true;
            CloseBoxSize = new Size(24, 24);
        }

        public Image Back { get { return BackgroundImage; } set { BackgroundImage = value; BackgroundImageLayout = ImageLayout.Stretch; } }
        public bool BackShade { get; set; }
        public bool CanResize { get; set; }
        public Image CloseNormlBack { get; set; }
        /// <summary>
        /// CloseDownBack, CloseMouseBack and MaxNormlBack are only stored, and no maximise box is
        /// drawn. CSkin switches the close image on hover and press.
        /// </summary>
        public Image CloseDownBack { get; set; }
        public Image CloseMouseBack { get; set; }
        public Image MaxNormlBack { get; set; }
        public Image MiniNormlBack { get; set; }
        public TitleType EffectCaption { get; set; }
        public bool ShowBorder { get; set; }
        public bool ShowDrawIcon { get; set; }
        public Size CloseBoxSize { get; set; }
        public Point ControlBoxOffset { get; set; }

        Rectangle CloseRect
        {
            get { return new Rectangle(ClientSize.Width - ControlBoxOffset.X - CloseBoxSize.Width, ControlBoxOffset.Y, CloseBoxSize.Width, CloseBoxSize.Height); }
        }

        Rectangle MiniRect
        {
            get { Rectangle r = CloseRect; r.Offset(-CloseBoxSize.Width, 0); return r; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!ControlBox)
                return;
            DrawBox(e.Graphics, CloseRect, CloseNormlBack, "×");
            if (MinimizeBox)
                DrawBox(e.Graphics, MiniRect, MiniNormlBack, "—");
        }

        static void DrawBox(Graphics g, Rectangle r, Image img, string glyph)
        {
            if (img != null)
                g.DrawImage(img, r);
            TextRenderer.DrawText(g, glyph, SystemFonts.CaptionFont, r, Color.DimGray, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ControlBox && CloseRect.Contains(e.Location))
                Close();
            else if (ControlBox && MinimizeBox && MiniRect.Contains(e.Location))
                WindowState = FormWindowState.Minimized;
        }
    }

    public class SkinToolTip : ToolTip
    {
        public SkinToolTip() { Draw += DrawTip; }

        public SkinToolTip(IContainer cont) : base(cont) { Draw += DrawTip; }

        static void DrawTip(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            e.DrawText();
        }
    }
}
