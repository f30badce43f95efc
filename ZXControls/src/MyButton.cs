/*
 * Turns a PictureBox into a button-like control that paints a caption and up to four border lines
 * over its image. It picks colors, sides and image from one of three states: pressed, focused or
 * normal. All appearance settings live in one MyButton_Property object. When none has been
 * assigned, the first paint or a null assignment builds defaults from the caption and the current
 * image. Mouse down marks the pressed state and repaints at once, and mouse up switches the image
 * back according to focus.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZXControls
{
    public class MyButton : PictureBox
    {
        /// <summary>
        /// Holds every appearance setting; stays null until it is assigned or the first paint calls
        /// SetDefault.
        /// </summary>
        private MyButton_Property _my_property;
        /// <summary>
        /// True between mouse down and mouse up; OnPaint checks it before focus, so the pressed
        /// style wins over the focused one.
        /// </summary>
        private bool _mouseDown = false;
        /// <summary>
        /// The caption is kept on the control itself so that SetDefault can copy it into a newly
        /// built property object.
        /// </summary>
        private string _text;

        public string TextCaption 
        {
            get { return _text; }
            set 
            { 
                // The caption is stored even when there is no property object yet, and SetDefault
                // copies it later. When one exists, only its Text is updated, and nothing here
                // asks for a repaint.
                _text = value;
                if (_my_property != null)
                    if (_my_property.Text != value)
                        _my_property.Text = value;
            }
        }
        
        public MyButton()
        {
            // Default caption, used until TextCaption is set.
            _text = "button";
        }

        public MyButton_Property My_Property
        {
            get { return _my_property; }
            set
            {
                // Null doesn't clear the settings; it rebuilds the defaults, whose Image_Normal is
                // taken from the image shown right now.
                if (value != null)
                    _my_property = value;
                else
                    SetDefault();
                // The shown image is reset to Image_Normal, which can be null if the assigned
                // property object has no normal image.
                Image = _my_property.Image_Normal;
            }
        }

        /// <summary>
        /// Rebuilds the settings with the same border values the property class starts with, plus
        /// the current caption and image; any earlier Image_Clicking or Image_Focused is dropped.
        /// </summary>
        private void SetDefault()
        {
            _my_property = new MyButton_Property();
            _my_property.BorderLine_Normal = "0000";
            _my_property.BorderLine_Focused = "0000";
            _my_property.BorderLine_Clicking = "1111";
            _my_property.BorderColor_Normal = System.Drawing.Color.Gray;
            _my_property.BorderColor_Focused = System.Drawing.Color.DarkOrange;
            _my_property.BorderColor_Clicking = System.Drawing.Color.BurlyWood;
            _my_property.Text = _text;
            _my_property.TextColor = System.Drawing.Color.Black;
            _my_property.Image_Normal = this.Image;
        }

        /// <summary>
        /// Reads one side flag from a string of '0' and '1' characters in the order left, top,
        /// right, bottom, the order OnPaint uses. Only '1' turns a side on, and a short string
        /// leaves the missing sides off: "01" draws only the top.
        /// </summary>
        private bool GetBorder(string strBorder, int Index)
        {
            bool bOK = false;
            if (strBorder.Length > Index)
            {
                bOK = (strBorder.Substring(Index, 1) == "1") ? true : false;
            }

            return bOK;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            // Painting can happen before anyone assigns My_Property, so the defaults are built on
            // demand here.
            if (_my_property == null)
            {
                SetDefault();
            }

            //text
            if (!string.IsNullOrEmpty(_my_property.Text))
            {

                // Without centering, the text starts TextPosOff pixels from the left edge.
                float fontX = _my_property.TextPosOff;
                float fontY = 0;

                // A throwaway Label only supplies the default control font; the button's own Font
                // property is not used for the caption.
                Label lblSize = new Label();
                // Vertical centering: a Height of 30 and a measured text height of 14 start the
                // text at y = 8.
                fontY = (this.Height - GetFontHeight(lblSize.Font, _my_property.Text)) / 2;
                if (_my_property.CenterText)
                {
                    float lenx = GetFontWidth(lblSize.Font, _my_property.Text);
                    // Centers the text in the space to the right of the offset: Width 100,
                    // TextPosOff 10 and a text width of 40 give (90 - 40) / 2 + 10 = 35.
                    fontX = ((this.Width - _my_property.TextPosOff) - lenx) / 2 + _my_property.TextPosOff;
                }
                using (SolidBrush brush = new SolidBrush(_my_property.TextColor))
                    pe.Graphics.DrawString(_my_property.Text,
                                lblSize.Font,
                                brush,
                                fontX,
                                fontY);
                lblSize.Dispose();
            }
            
            // The pressed state is checked first, so focus matters only while the mouse is up.
            if (_mouseDown)
            {

                Pen pen = new Pen(_my_property.BorderColor_Clicking);
                // Side 0 is the left edge and side 1 the top. Side 2 (right) is drawn at Width - 1
                // and side 3 (bottom) at Height - 1, one pixel in, so both lie inside the drawable
                // area.
                if (GetBorder(_my_property.BorderLine_Clicking, 0))
                    pe.Graphics.DrawLine(pen, 0, 0, 0, this.Height);
                if (GetBorder(_my_property.BorderLine_Clicking, 1))
                    pe.Graphics.DrawLine(pen, 0, 0, this.Width, 0);
                if (GetBorder(_my_property.BorderLine_Clicking, 2))
                    pe.Graphics.DrawLine(pen, this.Width - 1, 0, this.Width - 1, this.Height);
                if (GetBorder(_my_property.BorderLine_Clicking, 3))
                    pe.Graphics.DrawLine(pen, this.Width - 1, this.Height - 1, 0, this.Height - 1);
                pen.Dispose();
            }
            else
            {
                // The focused and normal branches draw the same four lines as the pressed branch
                // and differ only in color and flag string.
                if (this.Focused)
                {
                    System.Drawing.Pen mPen = new Pen(_my_property.BorderColor_Focused);
                    if (GetBorder(_my_property.BorderLine_Focused, 0))
                        pe.Graphics.DrawLine(mPen, 0, 0, 0, this.Height);
                    if (GetBorder(_my_property.BorderLine_Focused, 1))
                        pe.Graphics.DrawLine(mPen, 0, 0, this.Width, 0);
                    if (GetBorder(_my_property.BorderLine_Focused, 2))
                        pe.Graphics.DrawLine(mPen, this.Width - 1, 0, this.Width - 1, this.Height);
                    if (GetBorder(_my_property.BorderLine_Focused, 3))
                        pe.Graphics.DrawLine(mPen, this.Width - 1, this.Height - 1, 0, this.Height - 1);
                    mPen.Dispose();
                }
                else
                {
                    System.Drawing.Pen mPen = new Pen(_my_property.BorderColor_Normal);
                    if (GetBorder(_my_property.BorderLine_Normal, 0))
                        pe.Graphics.DrawLine(mPen, 0, 0, 0, this.Height);
                    if (GetBorder(_my_property.BorderLine_Normal, 1))
                        pe.Graphics.DrawLine(mPen, 0, 0, this.Width, 0);
                    if (GetBorder(_my_property.BorderLine_Normal, 2))
                        pe.Graphics.DrawLine(mPen, this.Width - 1, 0, this.Width - 1, this.Height);
                    if (GetBorder(_my_property.BorderLine_Normal, 3))
                        pe.Graphics.DrawLine(mPen, this.Width - 1, this.Height - 1, 0, this.Height - 1);
                    mPen.Dispose();
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _mouseDown = true;
            // The pressed image is optional; without one, the current image stays and only the
            // border changes.
            if (_my_property.Image_Clicking != null)
                Image = _my_property.Image_Clicking;

            // Refresh paints at once, so the pressed border shows while the button is still held
            // down.
            this.Refresh();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // With _mouseDown cleared, the next paint draws the focused or normal border again;
            // this method makes no repaint request of its own.
            _mouseDown = false;

            // Picks the image for the state being returned to; a missing focused image falls back
            // to the normal one.
            if (this.Focused)
            {
                if (_my_property.Image_Focused != null)
                    Image = _my_property.Image_Focused;
                else
                    Image = _my_property.Image_Normal;
            }
            else
            {
                Image = _my_property.Image_Normal;
            }
        }

        /// <summary>
        /// Measures with a Graphics taken from a temporary Form that is created and disposed on
        /// every call; when centering is on, OnPaint calls this and GetFontWidth once each per
        /// paint.
        /// </summary>
        private float GetFontHeight(Font myfont, string strWord)
        {
            using (Form frm = new Form())
            using (Graphics g = frm.CreateGraphics())
            {
                return g.MeasureString(strWord, myfont).Height;
            }
        }

        private float GetFontWidth(Font myfont, string strWord)
        {
            using (Form frm = new Form())
            using (Graphics g = frm.CreateGraphics())
            {
                return g.MeasureString(strWord, myfont).Width;
            }
        }
    }

    /// <summary>
    /// Plain settings bag read by MyButton; its setters neither validate nor trigger a repaint.
    /// Border strings follow GetBorder's flag order (left, top, right, bottom), and the starting
    /// values match the ones SetDefault writes.
    /// </summary>
    public class MyButton_Property
    {
        private string _borderLine_Normal = "0000";
        public string BorderLine_Normal
        {
            get { return _borderLine_Normal; }
            set { _borderLine_Normal = value; }
        }

        private System.Drawing.Color _borderColor_Normal = System.Drawing.Color.Gray;
        public System.Drawing.Color BorderColor_Normal
        {
            get { return _borderColor_Normal; }
            set { _borderColor_Normal = value; }
        }

        private string _borderLine_Clicking = "1111";
        public string BorderLine_Clicking
        {
            get { return _borderLine_Clicking; }
            set { _borderLine_Clicking = value; }
        }

        private System.Drawing.Color _borderColor_Clicking = System.Drawing.Color.BurlyWood;
        public System.Drawing.Color BorderColor_Clicking
        {
            get { return _borderColor_Clicking; }
            set { _borderColor_Clicking = value; }
        }

        private string _borderLine_Focused = "0000";
        public string BorderLine_Focused
        {
            get { return _borderLine_Focused; }
            set { _borderLine_Focused = value; }
        }

        private System.Drawing.Color _borderColor_Focused = System.Drawing.Color.DarkOrange;
        public System.Drawing.Color BorderColor_Focused
        {
            get { return _borderColor_Focused; }
            set { _borderColor_Focused = value; }
        }

        private System.Drawing.Image _image_Normal = null;
        [System.ComponentModel.DefaultValue(null)]
        public System.Drawing.Image Image_Normal
        {
            get { return _image_Normal; }
            set { _image_Normal = value; }
        }

        private System.Drawing.Image _image_Clicking = null;
        [System.ComponentModel.DefaultValue(null)]
        public System.Drawing.Image Image_Clicking
        {
            get { return _image_Clicking; }
            set { _image_Clicking = value; }
        }

        private System.Drawing.Image _image_Focused = null;
        [System.ComponentModel.DefaultValue(null)]
        public System.Drawing.Image Image_Focused
        {
            get { return _image_Focused; }
            set { _image_Focused = value; }
        }

        private string _text;
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        private System.Drawing.Color _textColor = System.Drawing.Color.Black;
        public System.Drawing.Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        private bool _centerText = false;
        public bool CenterText
        {
            get { return _centerText; }
            set { _centerText = value; }
        }

        /// <summary>
        /// Left offset in pixels for the caption; when CenterText is on, the text is centered
        /// within the width that remains after this offset.
        /// </summary>
        private int _textPosOff = 0;
        public int TextPosOff
        {
            get { return _textPosOff; }
            set { _textPosOff = value; }
        }
    }
}
