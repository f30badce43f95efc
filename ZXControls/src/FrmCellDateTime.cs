/*
 * A small borderless pop-up that edits one date and closes as soon as it has an answer. Picking a
 * date sets DialogResult to OK, the button beside the picker sets IsNull and then OK, and Escape
 * sets Cancel. A caller therefore shows it modally after setting FormatString and Value, then
 * reads IsNull and Value.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ZXControls
{
    public partial class frmCellDateTime: Form
    {   
        public frmCellDateTime()
        {
            InitializeComponent();
            // Height is forced to 20 after InitializeComponent, below the designed client height
            // of 26.
            this.Height = 20;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // IsNull is set before DialogResult because setting DialogResult on a modal form
            // closes it, and the caller then reads the flag.
            _isNull = true;
            this.DialogResult = DialogResult.OK;
        }

        bool _isNull = false;
        public bool IsNull
        {
            get { return _isNull; }
            set { _isNull = value; }
        }

        public string FormatString
        {
            set
            {
                // A null or empty format leaves the picker's current format as it is.
                if (!string.IsNullOrEmpty(value))
                {
                    dateTimePicker1.Format = DateTimePickerFormat.Custom;
                    dateTimePicker1.CustomFormat = value;
                }
            }
        }

        public Object Value
        {
            get
            {
                return dateTimePicker1.Value;
            }
            set
            {
                // A value that Convert.ToDateTime rejects, or that the picker refuses, is
                // swallowed and the previous date stays; null picks the current time.
                try
                {
                    if (value != null)
                        dateTimePicker1.Value = Convert.ToDateTime(value);
                    else
                        dateTimePicker1.Value = DateTime.Now;
                }
                catch
                {
                }
            }
        }

        private void frmCellDateTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so Escape arrives here even while the picker has focus.
            if (e.KeyChar == (char)System.Windows.Forms.Keys.Escape) this.DialogResult = DialogResult.Cancel;
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            // Any change of date closes the modal form with OK, so a single pick is the whole
            // edit.
            this.DialogResult = DialogResult.OK;
        }

        private void frmCellDateTime_Load(object sender, EventArgs e)
        {
            // Sends Keys.F4 to the picker's own handle once the form loads, so the picker handles
            // it as if that key had been pressed.
            SendMessage(dateTimePicker1.Handle, 0x0100, (int)Keys.F4, 4063233); 
        }
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
    }
}
