/*
 * Drives the custom controls as a form would, calling their protected handlers through UI.Call and
 * UI.Type instead of real input, and checks what results. It covers which typed keys a text box
 * keeps for each data type, the focus tint, combo and list filling from a DataTable, the button's
 * image swaps and how the date popup closes. Tests that need a binding context, focus or a modal
 * loop put the control on a shown Form or use UI.WhenOpen. UI.Windows is counted before and after
 * painting or measuring to show that no window was left alive.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZXControls;

namespace NHGPrice.Tests
{
    /// <summary>
    /// The small controls as a form uses them; their handlers are called as Windows Forms would.
    /// </summary>
    public class SmallControlsTests
    {
        /// <summary>
        /// Calling OnKeyPress does not edit Text, so a key the control leaves unhandled is applied
        /// here: a backspace drops the last character and any other key is appended. A backspace is
        /// only sent after some character has been kept.
        /// </summary>
        static string Typed(MyTextBox box, string keys)
        {
            foreach (char c in keys)
            {
                if (UI.Type(box, c))
                    box.Text = c == '\b' ? box.Text.Substring(0, box.Text.Length - 1) : box.Text + c;
            }
            return box.Text;
        }

        [Fact]
        public void TextBoxFiltersTypedKeysByDataType()
        {
            MyTextBox box = new MyTextBox();
            box.DataType = DATA_TYPE_LIST.INT;
            // The expected "-12" keeps the leading minus and the digits 1 and 2, so the letter,
            // the point and the second minus are refused, and the backspace removes the kept 3.
            Assert.Equal("-12", Typed(box, "-1a2.-3\b"));

            // Each case starts from empty text, so its expected string holds only what that data
            // type let through.
            box.Text = "";
            box.DataType = DATA_TYPE_LIST.DECIMAL;
            // For DECIMAL the first point is kept, but the letter, the second point and the
            // trailing minus are not, giving "-1.25".
            Assert.Equal("-1.25", Typed(box, "-1.2x.5-"));

            box.Text = "";
            box.DataType = DATA_TYPE_LIST.STRING;
            Assert.Equal("a-.1", Typed(box, "a-.1"));
        }

        [Fact]
        public void TextBoxAndComboTintWhileFocusedUnlessReadOnly()
        {
            MyTextBox box = new MyTextBox();
            MyCombox combo = new MyCombox();
            box.BackColor = Color.Azure;
            combo.BackColor = Color.Azure;
            // Focus paints ControlSettings.FocusColor, and losing focus brings back the exact
            // earlier colour, here Azure.
            foreach (Control c in new Control[] { box, combo })
            {
                UI.Call(c, "OnGotFocus", EventArgs.Empty);
                Assert.Equal(ControlSettings.FocusColor, c.BackColor);
                UI.Call(c, "OnLostFocus", EventArgs.Empty);
                Assert.Equal(Color.Azure, c.BackColor);
            }

            box.ReadOnly = true;
            // The colour is read after ReadOnly is set, so the check is that focus leaves the
            // read-only colour alone, whatever it is.
            Color readOnlyColor = box.BackColor;
            UI.Call(box, "OnGotFocus", EventArgs.Empty);
            Assert.Equal(readOnlyColor, box.BackColor);
        }

        [Fact]
        public void ComboSetContentBindsTableAndIgnoresNull()
        {
            // On a shown form the combo gets a binding context; without one, a bound ComboBox
            // fills neither its items nor SelectedValue.
            using (Form form = new Form())
            {
                MyCombox combo = new MyCombox();
                form.Controls.Add(combo);
                form.Show();
                DataTable dt = new DataTable();
                dt.Columns.Add("CODE");
                dt.Columns.Add("NAME");
                dt.Rows.Add("1", "One");
                dt.Rows.Add("2", "Two");

                // The arguments are the table, then the display column, then the value column, so
                // NAME is shown and CODE becomes the value.
                combo.SetContent(dt, "NAME", "CODE");
                combo.SelectedIndex = 1;
                Assert.Equal("Two", combo.Text);
                Assert.Equal("2", combo.SelectedValue);

                // A null table is ignored, and the earlier DataSource and ValueMember stay in
                // place.
                combo.SetContent(null, "X", "Y");
                Assert.Same(dt, combo.DataSource);
                Assert.Equal("CODE", combo.ValueMember);
            }
        }

        [Fact]
        public void ListViewShowsHeadsInCallOrderAndOneItemPerReadableRow()
        {
            MyListView list = new MyListView();
            // Heads are added NAME then CODE, the reverse of the table's column order, and the
            // list follows the SetHead order.
            list.SetHead("NAME", "Name", 120);
            list.SetHead("CODE", "Code", 60);
            DataTable dt = new DataTable();
            dt.Columns.Add("CODE");
            dt.Columns.Add("NAME");
            dt.Rows.Add("1", "One");
            dt.Rows.Add("2", "Two");
            dt.Rows.Add("3", "Three");
            // After AcceptChanges the rows are Unchanged, so Delete marks the second row Deleted
            // instead of removing it. The table still holds three rows, and the list has to skip
            // the one it cannot read.
            dt.AcceptChanges();
            dt.Rows[1].Delete();
            list.DataSource = dt;
            list.Init();

            Assert.Equal(new[] { "Name:120", "Code:60" }, list.Columns.Cast<ColumnHeader>().Select(h => h.Text + ":" + h.Width).ToArray());
            // Item text comes from the first head and the first subitem from the second head, so
            // "One/1" is NAME then CODE.
            Assert.Equal(new[] { "One/1", "Three/3" }, list.Items.Cast<ListViewItem>().Select(i => i.Text + "/" + i.SubItems[1].Text).ToArray());
        }

        [Fact]
        public void ButtonSwapsImagesOnPressAndPaintsWithDefaults()
        {
            Bitmap normal = new Bitmap(4, 4), clicking = new Bitmap(4, 4), focused = new Bitmap(4, 4);
            using (Form form = new Form())
            {
                MyButton button = new MyButton();
                button.Image = normal;
                button.TextCaption = "OK";
                form.Controls.Add(button);
                form.Show();
                button.Refresh();
                // The count is taken after the first paint, so the repaint with CenterText must
                // leave no extra window behind.
                int windows = UI.Windows();
                button.My_Property.CenterText = true;
                button.Refresh();
                Assert.Equal(windows, UI.Windows());

                // With no explicit settings, TextCaption fills Text and Image fills Image_Normal.
                Assert.Equal("OK", button.My_Property.Text);
                Assert.Same(normal, button.My_Property.Image_Normal);
                Assert.Equal("1111", button.My_Property.BorderLine_Clicking);

                button.My_Property.Image_Clicking = clicking;
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0);
                // Pressing shows Image_Clicking, and releasing an unfocused button brings back
                // Image_Normal.
                UI.Call(button, "OnMouseDown", e);
                Assert.Same(clicking, button.Image);
                UI.Call(button, "OnMouseUp", e);
                Assert.Same(normal, button.Image);

                button.My_Property.Image_Focused = focused;
                // Once the button has focus, releasing shows Image_Focused instead.
                button.Focus();
                UI.Call(button, "OnMouseDown", e);
                UI.Call(button, "OnMouseUp", e);
                Assert.Same(focused, button.Image);
            }
        }

        [Fact]
        public void DateTimePopupFormatsClosesOnNullAndCancelsOnEscape()
        {
            using (frmCellDateTime f = new frmCellDateTime())
            {
                f.FormatString = "yyyy/MM";
                DateTimePicker picker = (DateTimePicker)f.Controls.Find("dateTimePicker1", true)[0];
                Assert.Equal(DateTimePickerFormat.Custom, picker.Format);
                Assert.Equal("yyyy/MM", picker.CustomFormat);

                // ShowDialog blocks in its own modal loop, so the click on btnSearch is queued
                // first and runs from that loop once the dialog is visible.
                UI.WhenOpen<frmCellDateTime>(d => ((Button)d.Controls.Find("btnSearch", true)[0]).PerformClick());
                Assert.Equal(DialogResult.OK, f.ShowDialog());
                Assert.True(f.IsNull);
            }
            using (frmCellDateTime f = new frmCellDateTime())
            {
                f.Value = new DateTime(2024, 2, 3);
                // An Escape key press closes with Cancel and leaves both Value and IsNull as they
                // were.
                UI.WhenOpen<frmCellDateTime>(d => UI.Call(d, "OnKeyPress", new KeyPressEventArgs((char)Keys.Escape)));
                Assert.Equal(DialogResult.Cancel, f.ShowDialog());
                Assert.False(f.IsNull);
                Assert.Equal(new DateTime(2024, 2, 3), f.Value);
            }
        }

        [Fact]
        public void FontMeasuresGrowWithText()
        {
            Font font = new Font(FontFamily.GenericSansSerif, 10);
            // Counting windows around the measurements shows that they create no lasting window.
            int windows = UI.Windows();
            Assert.True(CurrentFunction.GetFontHeight(font) > 0);
            Assert.True(CurrentFunction.GetFontWidth(font, "AAAA") > CurrentFunction.GetFontWidth(font, "A"));
            Assert.Equal(windows, UI.Windows());
        }
    }
}
