using System;
using System.Windows.Forms;

namespace ZXControls
{
    #region CalendarCell

    /// <summary>
    /// Cell of DataGridViewCalendarColumn; it is edited with a date picker and holds a DateTime.
    /// </summary>
    public class CalendarCell : DataGridViewTextBoxCell
    {
        public CalendarCell()
            : base()
        {
        }
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's DataGridViewTextBoxCell puts a text box of its own in place of the EditType
            // control, so the base runs only on .NET.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            CalendarEditingControl ctl = DataGridView.EditingControl as CalendarEditingControl;
            // Mono hands the grid to the editor only after this method; setting its value needs it.
            ctl.EditingControlDataGridView = DataGridView;
            DataGridViewCalendarColumn col = this.OwningColumn as DataGridViewCalendarColumn;
            if (col != null)
                ctl.ShowUpDown = col.ShowUpDown;
            // Both null and DBNull show the current date.
            if (this.Value != null && this.Value != DBNull.Value)
                ctl.Value = Convert.ToDateTime(this.Value);
            else
                ctl.Value = DateTime.Now;
        }

        public override Type EditType { get { return typeof(CalendarEditingControl); } }
        public override Type ValueType { get { return typeof(DateTime); } }
    }

    /// <summary>
    /// Date picker hosted by the grid while a CalendarCell is edited; the picked date is committed
    /// as the cell's value.
    /// </summary>
    internal class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        DataGridView _dataGridView;
        int _rowIndex;
        bool _valueChanged;

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.CalendarForeColor = dataGridViewCellStyle.ForeColor;
            this.CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return _dataGridView;
            }
            set
            {
                _dataGridView = value;
            }
        }

        public object EditingControlFormattedValue
        {
            get
            {
                return this.Value.ToShortDateString();
            }
            set
            {
                this.Value = Convert.ToDateTime(value);
            }
        }

        public int EditingControlRowIndex
        {
            get
            {
                return _rowIndex;
            }
            set
            {
                _rowIndex = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return _valueChanged;
            }
            set
            {
                _valueChanged = value;
            }
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            return true;
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            // Let the DataGridView know about the value change
            _valueChanged = true;
            EditingControlDataGridView.NotifyCurrentCellDirty(true);

            base.OnValueChanged(e);
        }
    }
    #endregion
}
