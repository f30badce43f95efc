using System.Drawing;
using System.Windows.Forms;

namespace ZXControls
{
    #region TextAndImageColumn

    /// <summary>
    /// Text box column built on a TextAndImageCell template; its Image is painted in the icon strip
    /// of every cell.
    /// </summary>
    public class TextAndImageColumn : DataGridViewTextBoxColumn
    {
        private Image _image;

        public TextAndImageColumn()
        {
            this.CellTemplate = new TextAndImageCell();
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }
    }

    /// <summary>
    /// Text box cell that keeps its text out of the last 20 pixels and paints the owning column's
    /// Image there. MyDataGridView opens its pop-up when a press lands in that strip.
    /// </summary>
    public class TextAndImageCell : DataGridViewTextBoxCell
    {
        private const int IconWidth = 20;
        private int _clickX = 0;

        /// <summary>
        /// Mouse X within the cell, 0 at its left edge, at the last press.
        /// </summary>
        public int ClickX
        {
            get { return _clickX; }
        }

        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            _clickX = e.X;
            base.OnMouseDown(e);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // A copy keeps the wider right padding out of the style the grid passes on.
            DataGridViewCellStyle style = new DataGridViewCellStyle(cellStyle);
            style.Padding = new Padding(cellStyle.Padding.Left, cellStyle.Padding.Top, cellStyle.Padding.Right + IconWidth, cellStyle.Padding.Bottom);
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, style, advancedBorderStyle, paintParts);

            TextAndImageColumn col = this.OwningColumn as TextAndImageColumn;
            if (col != null && col.Image != null)
            {
                // The image is fitted into a square of 16 pixels in the middle of the strip.
                Rectangle rect = new Rectangle(cellBounds.Right - IconWidth + 2, cellBounds.Top + (cellBounds.Height - 16) / 2, 16, 16);
                graphics.DrawImage(col.Image, rect);
            }
        }
    }

    #endregion
}
