/*
 * A combo box that tints its background with the shared focus color while it has focus, restores
 * the earlier color when focus leaves, and binds to a DataTable in a single call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace ZXControls
{
    public class MyCombox : ComboBox
    {
        private Color _orgColor;
        private bool _useFocusColor = true;
        public MyCombox()
        {
        }

        public bool UseFocusColor
        {
            get { return _useFocusColor; }
            set { _useFocusColor = value; }
        }

        /// <summary>
        /// Display and value members are set before DataSource so that the binding uses them right
        /// away. A null table leaves the current binding alone, and any exception during binding is
        /// swallowed.
        /// </summary>
        public void SetContent(DataTable dtSource, string DisplayMember, string ValueMember)
        {
            try
            {
                if (dtSource != null)
                {
                    this.DisplayMember = DisplayMember;
                    this.ValueMember = ValueMember;
                    this.DataSource = dtSource;
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            if (_useFocusColor)
            {
                // The color is saved on each focus gain; turning UseFocusColor off while focused
                // leaves the tint in place.
                _orgColor = this.BackColor;
                this.BackColor = ControlSettings.FocusColor;
            }
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (_useFocusColor)
                this.BackColor = _orgColor;

            base.OnLostFocus(e);
        }
    }
    
}
