/*
 * Grid column that draws each value as a bar. The column installs DataGridViewProgressCell as its
 * cell template. Each cell paints the normal background and border, then an outlined bar, a green
 * fill sized by Percent(value), and the percentage text centred on the bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORDENIA.AppCore
{
    /// <summary>以进度条显示单元格中 0–100 的值。</summary>
    public class DataGridViewProgressColumn : DataGridViewColumn
    {
        public DataGridViewProgressColumn() : base(new DataGridViewProgressCell())
        {
        }
    }

    public class DataGridViewProgressCell : DataGridViewTextBoxCell
    {
        /// <summary>值换算成 0–100 的整数，空值或非数字为 0。</summary>
        public static int Percent(object value)
        {
            double d;
            if (value == null || !double.TryParse(value.ToString(), out d))
                return 0;
            // The value is clamped before truncating: 42.9 gives 42, 150 gives 100 and -3 gives 0.
            // Parsing goes through ToString(), so a string such as "75" also works.
            return (int)Math.Max(0, Math.Min(100, d));
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Passes an empty formatted value and masks out ContentForeground, so the base draws
            // the background, border and selection but not text beneath the bar.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
            int percent = Percent(value);
            Rectangle bar = new Rectangle(cellBounds.X + 4, cellBounds.Y + cellBounds.Height / 2 - 7, cellBounds.Width - 9, 14);
            graphics.DrawRectangle(Pens.Silver, bar);
            // Uses integer math: a 109-px cell gives a 100-px bar, and at 50% the fill is
            // 99*50/100 = 49 px inside the outline.
            graphics.FillRectangle(Brushes.LimeGreen, bar.X + 1, bar.Y + 1, (bar.Width - 1) * percent / 100, bar.Height - 1);
            TextRenderer.DrawText(graphics, percent + "%", cellStyle.Font, bar, Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
