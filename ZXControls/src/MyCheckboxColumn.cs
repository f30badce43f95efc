using System.Drawing;
using System.Windows.Forms;

namespace ZXControls
{
    #region MyCheckboxColumn

    /// <summary>
    /// Column of MyCheckboxCell. MyDataGridView makes it read-only and toggles the value between 1
    /// and 0 on a click.
    /// </summary>
    public class MyCheckboxColumn : DataGridViewColumn
    {
        private Image _image;

        public MyCheckboxColumn() : base(new MyCheckboxCell()) { }

        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }
    }

    /// <summary>
    /// Cell that shows a check box instead of its text: ticked when the value is 1 or "true" in
    /// any case, the same rule MyDataGridView.OnCellClick reads.
    /// </summary>
    public class MyCheckboxCell : DataGridViewTextBoxCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

            bool bChecked = false;
            if (value != null && value != System.DBNull.Value)
                bChecked = value.ToString() == "1" || value.ToString().ToUpper() == "TRUE";
            Rectangle rect = new Rectangle(cellBounds.X + (cellBounds.Width - 13) / 2, cellBounds.Y + (cellBounds.Height - 13) / 2, 13, 13);
            ControlPaint.DrawCheckBox(graphics, rect, bChecked ? ButtonState.Checked : ButtonState.Normal);
        }
    }

    #endregion
}
