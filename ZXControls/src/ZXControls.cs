/*
 * Text box and grid column types for entering text, whole numbers and decimals, plus one shared
 * focus color. MyTextBox and MyCombox read ControlSettings.FocusColor each time they gain focus,
 * so a change to it reaches every such control at its next focus. The int and decimal columns each
 * pair a template cell with an editing text box. The grid creates the editor named by the cell's
 * EditType, the cell fills the editor's text when editing starts, and the editor filters
 * keystrokes and marks the cell dirty on each change. Cell values are kept as strings, and an
 * emptied editor hands the grid "0".
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

namespace ZXControls
{
    #region MyTextBox

    public class MyTextBox : TextBox
    {
        private bool _useFocusColor = true;
        /// <summary>
        /// Chooses the key filter in OnKeyPress; any type other than DECIMAL or INT, including the
        /// STRING default, lets every key through.
        /// </summary>
        private DATA_TYPE_LIST _dataType = DATA_TYPE_LIST.STRING;
        private bool _enterJump = true;        

        public MyTextBox()
        {
        }

        public bool UseFocusColor
        {
            get { return _useFocusColor; }
            set { _useFocusColor = value; }
        }

        public DATA_TYPE_LIST DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }
        
        public bool EnterJump
        {
            get { return _enterJump; }
            set { _enterJump = value; }
        }

        /// <summary>
        /// Read-only view of the current culture's decimal separator, such as "." or ",", the same
        /// value OnKeyPress checks.
        /// </summary>
        public string NumberDecimalSeparator
        {
            get { return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; }
        }

        private Color _orgColor;
        protected override void OnGotFocus(EventArgs e)
        {
            // Read-only boxes are not tinted, and the saved color is put back only if the box is
            // still editable when it loses focus.
            if (_useFocusColor && !this.ReadOnly)
            {
                _orgColor = this.BackColor;
                this.BackColor = ControlSettings.FocusColor;
            }
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (_useFocusColor && !this.ReadOnly)
                this.BackColor = _orgColor;

            base.OnLostFocus(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {            
            try
            {
                // Setting Handled rejects a key before the base class inserts it; digits and
                // backspace always pass. In DECIMAL mode, the separator's first character is
                // allowed only while the text has no separator, and '-' only while the box is
                // empty. So "-1.5" can be typed, but "1-" cannot, and '-' is refused even when all
                // of "12" is selected.
                if (_dataType == DATA_TYPE_LIST.DECIMAL)
                {               
                    if (!Char.IsDigit(e.KeyChar) && !e.KeyChar.Equals('\b'))  
                    {
                        if (e.KeyChar == CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0])
                        {
                            if (this.Text.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) != -1)
                                e.Handled = true;
                        }
                        else if (e.KeyChar == '-')
                        {
                            if (this.Text.Length != 0)
                                e.Handled = true;
                        }
                        else
                            e.Handled = true;                    
                    }

                }
                else if(_dataType == DATA_TYPE_LIST.INT)
                {
                    // INT mode accepts digits, backspace and a '-' typed into an empty box; the
                    // empty branch is that one case being let through.
                    if (!Char.IsDigit(e.KeyChar) && !e.KeyChar.Equals('\b'))
                    {
                        if (e.KeyChar == '-' && this.Text.Length == 0)
                        {

                        }
                        else
                            e.Handled = true;
                    }
                }
                else if(_dataType == DATA_TYPE_LIST.DATE)
                {
                }
            }
            catch (Exception)
            {

            }

            
            // The base class runs after the filter, so KeyPress subscribers already see Handled
            // set on rejected keys.
            base.OnKeyPress(e);
        }                        
    }

    #endregion


    #region DataGridViewCalendarColumn

    public class DataGridViewCalendarColumn : DataGridViewColumn
    {
        private bool showUpDown = true;

        public bool ShowUpDown
        {
            get { return showUpDown; }
            set { showUpDown = value; }
        }

        public DataGridViewCalendarColumn()
            : base(new CalendarCell())
        {

        }

        public DataGridViewCalendarColumn(bool _ShowUpDown)
            : base(new CalendarCell())
        {
            showUpDown = _ShowUpDown;
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a CalendarCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(CalendarCell)))
                {
                    throw new InvalidCastException("Must be a CalendarCell");
                }
                // Null passes the check above and goes straight to the base setter.
                base.CellTemplate = value;
            }
        }
        private void InitializeComponent()
        {

        }
    }
    #endregion

    #region ControlSettings : ColorSettings
    public class ControlSettings
    {
        /// <summary>
        /// Static and writable: one color shared by every MyTextBox and MyCombox and read at each
        /// focus gain, so a change applies from the next focus on.
        /// </summary>
        public static Color FocusColor = Color.LightGreen;
        public ControlSettings()
        {
        }
    }
    #endregion

    #region DataGridViewIntColumn

    public class DataGridViewIntColumn : DataGridViewColumn
    {
        public DataGridViewIntColumn() : base(new IntCell()) { }
        /// <summary>
        /// The container argument is ignored; both constructors produce the same IntCell template.
        /// </summary>
        public DataGridViewIntColumn(System.ComponentModel.IContainer container) : base(new IntCell()) { }
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Unlike the calendar column, this setter accepts any cell type as the template.
                base.CellTemplate = value;
            }
        }

    }

    public class IntCell : DataGridViewTextBoxCell
    {
        public IntCell()
            : base()
        {
        }
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's DataGridViewTextBoxCell puts a text box of its own in place of the EditType
            // control, so the base runs only on .NET.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            IntEditingControl ctl = DataGridView.EditingControl as IntEditingControl;
            // Mono hands the grid to the editor only after this method; setting its value needs it.
            ctl.EditingControlDataGridView = DataGridView;
            // RowIndex is -1 on a shared cell, and then the text comes from the formatted value
            // the grid passes in. Otherwise the stored value is shown, with null and DBNull shown
            // as an empty box, so a stored "42" appears as 42.
            if (this.RowIndex == -1)
            {
                ctl.Text = initialFormattedValue.ToString();
            }
            else
            {
                if (this.Value != null && this.Value != DBNull.Value)
                {
                    ctl.Text = this.Value.ToString();
                }
                else
                {
                    ctl.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Values travel as strings: a new row starts empty, and the editor's text is stored
        /// without parsing, so no numeric conversion happens in the cell.
        /// </summary>
        public override Type EditType { get { return typeof(IntEditingControl); } }
        public override Type ValueType { get { return typeof(string); } }
        public override object DefaultNewRowValue { get { return string.Empty; } }

    }

    internal class IntEditingControl : TextBox, IDataGridViewEditingControl
    {
        DataGridView _dataGridView;
        int _rowIndex;
        /// <summary>
        /// Reported to the grid as EditingControlValueChanged; set on every text change and cleared
        /// only through the setter.
        /// </summary>
        bool _textChanged;

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = dataGridViewCellStyle.BackColor;
            // Numbers are right-aligned whatever alignment the cell style asks for.
            TextAlign = HorizontalAlignment.Right;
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
                return this.Text;
            }
            set
            {
                this.Text = value.ToString();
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
                return _textChanged;
            }
            set
            {
                _textChanged = value;
            }
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Claims every key, so keys such as the arrows, Home and End stay with the text box
            // instead of moving the grid's current cell.
            return true;
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // An emptied box commits as "0", so clearing an int cell stores "0" instead of an
            // empty string.
            if(Text == string.Empty)
                return "0";

            return Text;
        }

        /// <summary>
        /// The selectAll request is ignored.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !e.KeyChar.Equals('\b'))  
            {
                // '-' is accepted only at caret position 0 and only when the text has none yet, so
                // "-12" can be typed, while a second '-' or one after a digit is rejected.
                if (e.KeyChar == '-' && this.SelectionStart == 0 && this.Text.IndexOf("-") == -1)
                {
                }
                else
                    e.Handled = true;
            }

            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Let the DataGridView know about the value change
            _textChanged = true;
            // Setting Text in InitializeEditingControl also comes through here when the text
            // changes, so the cell is marked dirty as soon as editing begins, and the grid
            // reference must already be in place by then.
            EditingControlDataGridView.NotifyCurrentCellDirty(true);

            base.OnTextChanged(e);
        }
    }
    #endregion



    #region DataGridViewDecimalColumn

    public class DataGridViewDecimalColumn : DataGridViewColumn
    {
        public DataGridViewDecimalColumn() : base(new DecimalCell()) { }
        /// <summary>
        /// As with the int column, the container argument is ignored.
        /// </summary>
        public DataGridViewDecimalColumn(System.ComponentModel.IContainer container) : base(new DecimalCell()) { }
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                base.CellTemplate = value;
            }
        }

    }

    public class DecimalCell : DataGridViewTextBoxCell
    {
        public DecimalCell()
            : base()
        {
        }
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's DataGridViewTextBoxCell puts a text box of its own in place of the EditType
            // control, so the base runs only on .NET.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            DecimalEditingControl ctl = DataGridView.EditingControl as DecimalEditingControl;
            // Mono hands the grid to the editor only after this method; setting its value needs it.
            ctl.EditingControlDataGridView = DataGridView;
            if (this.RowIndex == -1)
            {
                ctl.Text = initialFormattedValue.ToString();
            }
            else
            {
                // Same rule as IntCell: null and DBNull open as an empty box, and any other stored
                // value shows through ToString.
                if (this.Value != null && this.Value != DBNull.Value)
                {
                    ctl.Text = this.Value.ToString();
                }
                else
                {
                    ctl.Text = string.Empty;
                }
            }
        }

        public override Type EditType { get { return typeof(DecimalEditingControl); } }
        public override Type ValueType { get { return typeof(string); } }
        /// <summary>
        /// Decimal values are also stored as unparsed strings, so the separator in a saved value is
        /// the one that was typed under the culture at that time.
        /// </summary>
        public override object DefaultNewRowValue { get { return string.Empty; } }

    }

    internal class DecimalEditingControl : TextBox, IDataGridViewEditingControl
    {
        DataGridView _dataGridView;
        int _rowIndex;
        bool _textChanged;

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = dataGridViewCellStyle.BackColor;
            TextAlign = HorizontalAlignment.Right;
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
                return this.Text;
            }
            set
            {
                this.Text = value.ToString();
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
                return _textChanged;
            }
            set
            {
                _textChanged = value;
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
            // An emptied box commits as "0", as in the int editor.
            if (Text == string.Empty)
                return "0";

            return Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }


        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !e.KeyChar.Equals('\b'))  
            {
                // Besides a single '-' at position 0, the first character of the culture's decimal
                // separator is allowed once: with "." as the separator, "3.1" refuses a second
                // '.'.
                if (e.KeyChar == '-' && this.SelectionStart == 0 && this.Text.IndexOf("-") == -1)
                {
                }
                else if (e.KeyChar == CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0] && this.Text.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]) == -1)
                {
                }
                else
                    e.Handled = true;
            }

            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Let the DataGridView know about the value change
            _textChanged = true;
            // As in the int editor, the grid must already be assigned here, since setting the
            // initial text can reach this call.
            EditingControlDataGridView.NotifyCurrentCellDirty(true);

            base.OnTextChanged(e);
        }
    }
    #endregion
}
