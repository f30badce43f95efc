using System;
using System.Data;
using System.Windows.Forms;

namespace ZXControls
{
    /// <summary>
    /// Pop-up list for a STYLEKINGSELECT column: a read-only grid of the host's data, one whole row
    /// picked by a double-click or Enter.
    /// </summary>
    public partial class frmCellSelect : Form
    {
        public frmCellSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null style table leaves the grid to make its columns from the data; a null data table
        /// leaves it empty.
        /// </summary>
        public void SetData(DataTable dtStyle, DataTable dtData)
        {
            if (dtStyle != null)
            {
                myDataGridView1.SetColumnsTable(dtStyle);
                myDataGridView1.InitGridView();
            }
            myDataGridView1.DataSource = dtData;
        }

        public DataGridViewRow GetSelectRow()
        {
            return myDataGridView1.CurrentRow;
        }

        private void myDataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1)
                this.DialogResult = DialogResult.OK;
        }

        private void frmCellSelect_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview routes the keys here before the grid moves its current row.
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                this.DialogResult = DialogResult.OK;
            }
            else if (e.KeyCode == Keys.Escape)
                this.DialogResult = DialogResult.Cancel;
        }
    }
}
