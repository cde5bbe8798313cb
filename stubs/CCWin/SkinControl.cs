// Stand-in for the skin library (CSkin.dll), namespace CCWin.SkinControl: plain WinForms controls
// with the members the client sets. Appearance-only settings are kept as plain properties; the
// behaviour the client relies on is real: button images by mouse state, the grey placeholder of
// an empty text box, the clickable icon of SkinTextBox, owner-drawn combo items, the soft keyboard.
using System;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    public enum DrawStyle { None, Img, Draw, Bitmap }

    public enum ArtTextStyle { None, Border, Relievo, Forme, Anamorphosis }

    public enum AnimationType { Custom, Rotate, HorizSlide, VertSlide, Scale, ScaleAndRotate, HorizSlideAndRotate, ScaleAndHorizSlide, Transparent, Leaf, Mosaic, Particles, VertBlind, HorizBlind }

    /// <summary>Settings of a page-change animation; the stand-in changes pages without animating.</summary>
    public class Animation
    {
        public bool AnimateOnlyDifferences { get; set; }
        public PointF BlindCoeff { get; set; }
        public float LeafCoeff { get; set; }
        public float MaxTime { get; set; }
        public float MinTime { get; set; }
        public PointF MosaicCoeff { get; set; }
        public PointF MosaicShift { get; set; }
        public int MosaicSize { get; set; }
        public Padding Padding { get; set; }
        public float RotateCoeff { get; set; }
        public float RotateLimit { get; set; }
        public PointF ScaleCoeff { get; set; }
        public PointF SlideCoeff { get; set; }
        public float TimeCoeff { get; set; }
        public float TransparencyCoeff { get; set; }
    }

    public class SkinButton : Button
    {
        ControlState state = ControlState.Normal;
        Image normlBack, mouseBack, downBack;

        public Image NormlBack { get { return normlBack; } set { normlBack = value; Invalidate(); } }
        public Image MouseBack { get { return mouseBack; } set { mouseBack = value; Invalidate(); } }
        public Image DownBack { get { return downBack; } set { downBack = value; Invalidate(); } }
        public ControlState ControlState { get { return state; } set { state = value; Invalidate(); } }
        /// <summary>
        /// DrawType, BaseColor, FadeGlow and GlowColor are only stored here. Painting depends on
        /// the images alone, and a button without images looks like a plain Button. CSkin's
        /// SkinButton paints by DrawType, drawing in BaseColor when no image is used.
        /// </summary>
        public DrawStyle DrawType { get; set; }
        public Color BaseColor { get; set; }
        public bool FadeGlow { get; set; }
        public Color GlowColor { get; set; }

        /// <summary>The image of the current mouse state, falling back to NormlBack.</summary>
        public Image StateImage
        {
            get
            {
                Image img = state == ControlState.Pressed ? downBack : state == ControlState.Hover ? mouseBack : null;
                return img ?? normlBack;
            }
        }

        protected override void OnMouseEnter(EventArgs e) { ControlState = ControlState.Hover; base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { ControlState = ControlState.Normal; base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { ControlState = ControlState.Pressed; base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { ControlState = ControlState.Hover; base.OnMouseUp(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image img = StateImage;
            if (img == null)
                return;
            e.Graphics.DrawImage(img, ClientRectangle);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    public class SkinLabel : Label
    {
        /// <summary>
        /// These three settings are stored but never applied, so the text is drawn plain. CSkin's
        /// SkinLabel outlines or embosses the text by ArtTextStyle.
        /// </summary>
        public ArtTextStyle ArtTextStyle { get; set; }
        public Color BorderColor { get; set; }
        public int BorderSize { get; set; }
    }

    /// <summary>A text box that shows WaterText in WaterColor while it is empty.</summary>
    public class SkinWaterTextBox : TextBox
    {
        string waterText = "";
        Color waterColor = Color.FromArgb(127, 127, 127);

        public string WaterText { get { return waterText; } set { waterText = value ?? ""; Invalidate(); } }
        public Color WaterColor { get { return waterColor; } set { waterColor = value; Invalidate(); } }

        protected override void OnTextChanged(EventArgs e) { Invalidate(); base.OnTextChanged(e); }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            const int WM_PAINT = 0x000F;
            if (m.Msg == WM_PAINT && Text.Length == 0 && waterText.Length > 0)
                using (Graphics g = CreateGraphics())
                    TextRenderer.DrawText(g, waterText, Font, ClientRectangle, waterColor, BackColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>A framed box holding SkinTxt, with an optional icon in its right padding that raises IconClick.</summary>
    public class SkinTextBox : UserControl
    {
        readonly SkinWaterTextBox skinTxt = new SkinWaterTextBox();
        Image icon;

        public SkinTextBox()
        {
            skinTxt.BorderStyle = BorderStyle.None;
            skinTxt.Dock = DockStyle.Fill;
            Controls.Add(skinTxt);
            BackColor = Color.White;
        }

        public SkinWaterTextBox SkinTxt { get { return skinTxt; } }
        public Image Icon { get { return icon; } set { icon = value; Invalidate(); } }
        public bool IconIsButton { get; set; }
        public ControlState IconMouseState { get; set; }
        public ControlState MouseState { get; set; }
        /// <summary>
        /// The back images and MouseState are only stored, and the frame is always a silver line.
        /// CSkin paints the box from these images by mouse state.
        /// </summary>
        public Image NormlBack { get; set; }
        public Image MouseBack { get; set; }
        public Image DownBack { get; set; }
        public string WaterText { get { return skinTxt.WaterText; } set { skinTxt.WaterText = value; } }

        public event EventHandler IconClick;

        public Rectangle IconRect
        {
            get
            {
                int w = Math.Min(Padding.Right, Height) - 4;
                return new Rectangle(Width - Padding.Right + 2, (Height - w) / 2, w, w);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Silver, ButtonBorderStyle.Solid);
            if (icon != null && IconRect.Width > 0)
                e.Graphics.DrawImage(icon, IconRect);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (icon != null && IconIsButton && IconRect.Contains(e.Location))
                OnIconClick(EventArgs.Empty);
        }

        public void OnIconClick(EventArgs e)
        {
            if (IconClick != null)
                IconClick(this, e);
        }
    }

    public class SkinCheckBox : CheckBox
    {
        /// <summary>
        /// ControlState, the images and DefaultCheckButtonWidth are only stored, and the box is
        /// drawn by plain WinForms. CSkin's SkinCheckBox paints the Normal, Mouse and Down images
        /// when unchecked and the Selected ones when checked.
        /// </summary>
        public ControlState ControlState { get; set; }
        public int DefaultCheckButtonWidth { get; set; }
        public bool LightEffect { get; set; }
        public Image NormlBack { get; set; }
        public Image MouseBack { get; set; }
        public Image DownBack { get; set; }
        public Image SelectedNormlBack { get; set; }
        public Image SelectedMouseBack { get; set; }
        public Image SelectedDownBack { get; set; }
    }

    public class SkinRadioButton : RadioButton
    {
        /// <summary>
        /// As in SkinCheckBox, these images are stored but never drawn, unlike CSkin.
        /// </summary>
        public ControlState ControlState { get; set; }
        public Image NormlBack { get; set; }
        public Image MouseBack { get; set; }
        public Image DownBack { get; set; }
        public Image SelectedNormlBack { get; set; }
        public Image SelectedMouseBack { get; set; }
        public Image SelectedDownBack { get; set; }
    }

    /// <summary>A combo box that draws its own items (the client sets OwnerDrawFixed) and shows WaterText while nothing is selected.</summary>
    public class SkinComboBox : ComboBox
    {
        public string WaterText { get; set; }
        public Color BaseColor { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            string text = e.Index >= 0 ? GetItemText(Items[e.Index]) : WaterText;
            Color color = e.Index >= 0 ? e.ForeColor : SystemColors.GrayText;
            TextRenderer.DrawText(e.Graphics, text ?? "", Font, e.Bounds, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class SkinDataGridView : DataGridView
    {
        BindingSource watched;

        /// <summary>
        /// Mono's DataGridView does not map its columns to a BindingSource that receives its data after the
        /// grid was bound (.NET does): bind again whenever the BindingSource's data source changes.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            BindingSource source = DataSource as BindingSource;
            if (source == null || source == watched)
                return;
            if (watched != null)
            {
                watched.DataSourceChanged -= Rebind;
                watched.CurrencyManager.MetaDataChanged -= FitPosition;
            }
            watched = source;
            source.DataSourceChanged += Rebind;
            source.CurrencyManager.MetaDataChanged += FitPosition;
        }

        /// <summary>
        /// New data reaches Mono's CurrencyManager as new metadata first, and the grid then moves to the old
        /// position, past the end of a shorter list, before the reset that would fit it: fit it first.
        /// </summary>
        void FitPosition(object sender, EventArgs e)
        {
            ((CurrencyManager)sender).Refresh();
        }

        void Rebind(object sender, EventArgs e)
        {
            object source = DataSource;
            DataSource = null;
            DataSource = source;
        }

        /// <summary>
        /// These colours, fonts and title images are stored but never applied to the grid. CSkin's
        /// SkinDataGridView uses them for its header and alternating rows.
        /// </summary>
        public Color AlternatingCellBackColor { get; set; }
        public Font ColumnFont { get; set; }
        public Color ColumnSelectBackColor { get; set; }
        public Color ColumnSelectForeColor { get; set; }
        public Font HeadFont { get; set; }
        public Color HeadSelectForeColor { get; set; }
        public Image TitleBack { get; set; }
        public Color TitleBackColorBegin { get; set; }
        public Color TitleBackColorEnd { get; set; }
    }

    public class SkinPanel : Panel
    {
        public ControlState ControlState { get; set; }
        /// <summary>
        /// The images are only stored, so the panel draws as a plain Panel. CSkin paints them by
        /// ControlState.
        /// </summary>
        public Image NormlBack { get; set; }
        public Image MouseBack { get; set; }
        public Image DownBack { get; set; }
    }

    public class SkinPictureBox : PictureBox
    {
    }

    public class SkinAnimatorImg : PictureBox
    {
        public int OneFrame { get; set; }
    }

    public class SkinTabControl : TabControl
    {
        public enum ePageImagePosition { Left, Top, Right, Bottom }

        public Animation Animation { get; set; }
        public bool AnimationStart { get; set; }
        public AnimationType AnimatorType { get; set; }
        public Rectangle CloseRect { get; set; }
        public DrawStyle DrawType { get; set; }
        /// <summary>
        /// The header and page images are only stored, and the tabs are drawn by plain TabControl.
        /// CSkin draws each tab from PageNorml, PageHover and PageDown.
        /// </summary>
        public Image HeadBack { get; set; }
        public Point ImgTxtOffset { get; set; }
        public Image PageArrowDown { get; set; }
        public Image PageArrowHover { get; set; }
        public Image PageCloseHover { get; set; }
        public Image PageCloseNormal { get; set; }
        public Image PageDown { get; set; }
        public Image PageHover { get; set; }
        public Image PageNorml { get; set; }
        public ePageImagePosition PageImagePosition { get; set; }
    }

    public class SkinContextMenuStrip : ContextMenuStrip
    {
        public SkinContextMenuStrip() { }
        public SkinContextMenuStrip(System.ComponentModel.IContainer container) : base(container) { }
        /// <summary>
        /// None of these colours or radii are applied, so the menu renders with the default
        /// WinForms look. CSkin's SkinContextMenuStrip renders its items with them.
        /// </summary>
        public Color Arrow { get; set; }
        public Color Back { get; set; }
        public int BackRadius { get; set; }
        public Color Base { get; set; }
        public Color DropDownImageSeparator { get; set; }
        public Color Fore { get; set; }
        public Color HoverFore { get; set; }
        public bool ItemAnamorphosis { get; set; }
        public Color ItemBorder { get; set; }
        public bool ItemBorderShow { get; set; }
        public Color ItemHover { get; set; }
        public Color ItemPressed { get; set; }
        public int ItemRadius { get; set; }
        public RoundStyle ItemRadiusStyle { get; set; }
        public Color ItemSplitter { get; set; }
        public RoundStyle RadiusStyle { get; set; }
        public bool SkinAllColor { get; set; }
        public bool TitleAnamorphosis { get; set; }
        public Color TitleColor { get; set; }
        public int TitleRadius { get; set; }
        public RoundStyle TitleRadiusStyle { get; set; }
    }

    /// <summary>Soft keyboard: a small window at (x, y) whose keys type into the given text box.</summary>
    public class PassKey : Form
    {
        readonly TextBox target;

        public PassKey(int x, int y, TextBox textBox)
        {
            target = textBox;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(x, y);
            ShowInTaskbar = false;
            TopMost = true;
            Text = "软键盘";
            FlowLayoutPanel keys = new FlowLayoutPanel { Dock = DockStyle.Fill };
            foreach (string k in new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "q", "w", "e", "r", "t", "y", "u", "i", "o", "p", "a", "s", "d", "f", "g", "h", "j", "k", "l", "z", "x", "c", "v", "b", "n", "m", "←" })
            {
                Button b = new Button { Text = k, Name = "Key_" + k, Size = new Size(26, 26), Margin = new Padding(1) };
                b.Click += (s, e) => Press(((Button)s).Text);
                keys.Controls.Add(b);
            }
            Controls.Add(keys);
            ClientSize = new Size(282, 116);
        }

        /// <summary>Types one key into the target box; "←" removes the last character.</summary>
        public void Press(string key)
        {
            if (key == "←")
            {
                if (target.Text.Length > 0)
                    target.Text = target.Text.Substring(0, target.Text.Length - 1);
            }
            else
                target.Text += key;
            target.SelectionStart = target.Text.Length;
        }
    }
}
