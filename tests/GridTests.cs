/*
 * Exercises MyDataGridView end to end inside a real form. Each test registers columns with
 * SetColumn, and Show fills the shared EMPLOYEE table and binds it. The test then drives mouse,
 * key and edit actions against the grid and checks the bound rows. Host plays the application's
 * part, answering the grid's data requests from two fixed lookup tables and from a column list
 * taken from the test table. The form, grid and table are fields built fresh for each test
 * instance and disposed afterwards, so every test starts with no columns and must call SetColumn
 * before Show.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SQLMan;
using Xunit;
using ZXControls;

namespace NHGPrice.Tests
{
    /// <summary>
    /// MyDataGridView as a host form uses it: columns from SetColumn, data bound, requests answered
    /// from DataRequireEvent, clicks through the grid's own mouse handling.
    /// </summary>
    public class GridTests : IDisposable
    {
        readonly Form _form = new Form();
        readonly MyDataGridView _grid = new MyDataGridView();
        /// <summary>
        /// The table under test: each test adds its own columns through Show, and its name EMPLOYEE
        /// is what GetFieldsClassObject and Host's column-list query look for.
        /// </summary>
        readonly DataTable _data = new DataTable("EMPLOYEE");
        /// <summary>
        /// Lookup tables for the combo and select columns, built by Table, so all their columns
        /// hold strings.
        /// </summary>
        readonly DataTable _dept = Table("DEPT_NO,DEPT_NAME", "D01,Sales", "D02,Research");
        readonly DataTable _city = Table("CITY,ZIP", "Beijing,100000", "Guangzhou,510000");

        public GridTests()
        {
            // The client area is wide enough to keep the tested cells in view, since
            // GetCellDisplayRectangle in Click gives an empty rectangle for a cell that is not
            // displayed.
            _form.ClientSize = new Size(900, 300);
            _grid.Dock = DockStyle.Fill;
            // Subscribing before any column exists lets combo columns fetch their lists as soon as
            // InitGridView builds them.
            _grid.DataRequireEvent += Host;
            _form.Controls.Add(_grid);
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        /// <summary>
        /// Builds an untyped table: the header is split on commas into string columns, and each row
        /// string is split the same way, so "D01,Sales" becomes a two-cell row; values cannot
        /// themselves contain commas.
        /// </summary>
        static DataTable Table(string columns, params string[] rows)
        {
            DataTable dt = new DataTable();
            foreach (string c in columns.Split(','))
                dt.Columns.Add(c);
            foreach (string r in rows)
                dt.Rows.Add(r.Split(','));
            return dt;
        }

        /// <summary>
        /// Follows the same rules as the example host: Tag "ID" gets a two-column style table for
        /// the select pop-up, the two lookup SQL texts get their tables, and a script naming the
        /// EMPLOYEE system-object query gets the column names of _data.
        /// </summary>
        void Host(object sender, MyEventArgs e)
        {
            if (e.Tag == "ID")
            {
                MyDataGridView style = new MyDataGridView();
                style.SetColumn("CITY", GridColumnType.STYLEKINGTEXT, "City", 100, false, "");
                style.SetColumn("ZIP", GridColumnType.STYLEKINGTEXT, "Zip", 80, false, "");
                e.ResultData = style.StyleTable;
            }
            else if (e.SqlScript == "SELECT DEPT_NO,DEPT_NAME FROM DEPT")
                e.ResultData = _dept;
            else if (e.SqlScript == "SELECT CITY,ZIP FROM CITY")
                e.ResultData = _city;
            else if (e.SqlScript.Contains("SYSOBJECTS WHERE NAME = 'EMPLOYEE'"))
            {
                // The list is built at request time, so it holds whatever columns Show has added
                // by then.
                e.ResultData = new DataTable();
                e.ResultData.Columns.Add("name");
                foreach (DataColumn c in _data.Columns)
                    e.ResultData.Rows.Add(c.ColumnName);
            }
            // A request that no branch knows leaves ResultData null and so reports false.
            e.Result = e.ResultData != null;
        }

        /// <summary>
        /// Shows the grid over one row per values array, columns as (name, type) pairs. Grids whose
        /// first column is editable get two rows: with one, Mono's grid opens that cell's editor
        /// before the bound value can be read and writes the empty editor back.
        /// </summary>
        void Show(object[][] rows, params object[] columns)
        {
            // The columns array alternates name and Type, so the loop steps by two; the pair
            // ("QTY", typeof(string)) adds one column.
            for (int i = 0; i < columns.Length; i += 2)
                _data.Columns.Add((string)columns[i], (Type)columns[i + 1]);
            foreach (object[] r in rows)
                _data.Rows.Add(r);
            // Accepting makes the seeded rows Unchanged, so change-set tests see only the edits
            // made after Show.
            _data.AcceptChanges();
            // Grid columns are built from the registered styles before the table is bound.
            _grid.InitGridView();
            _grid.DataSource = _data;
            _form.Show();
            UI.Pump(100);
        }

        /// <summary>A left press and release at x pixels from the cell's left edge.</summary>
        void Click(string column, int row, int x)
        {
            // The rectangle comes from the grid's own layout, so x counts from the cell's left
            // edge and y is the cell's vertical middle.
            Rectangle rect = _grid.GetCellDisplayRectangle(_grid.Columns[column].Index, row, false);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, rect.Left + x, rect.Top + rect.Height / 2, 0);
            // The same event args serve for both press and release, so the click lands on one
            // point.
            UI.Call(_grid, "OnMouseDown", e);
            UI.Call(_grid, "OnMouseUp", e);
            UI.Pump(50);
        }

        void ClickIcon(string column, int row)
        {
            // Five pixels in from the right edge is where a date or select cell's icon is hit; the
            // date test shows that a click 10 pixels in opens nothing.
            Click(column, row, _grid.Columns[column].Width - 5);
        }

        [Fact]
        public void StyleTableBuildsColumnsOfEachKindInSortOrder()
        {
            _grid.SetColumn("A", GridColumnType.STYLEKINGLABEL, "a", 50, false, "");
            _grid.SetColumn("B", GridColumnType.STYLEKINGTEXT, "b", 50, false, "");
            _grid.SetColumn("C", GridColumnType.STYLEKINGINT, "c", 50, false, "");
            _grid.SetColumn("D", GridColumnType.STYLEKINGDOUBLE, "d", 50, false, "");
            _grid.SetColumn("E", GridColumnType.STYLEKINGDATE, "e", 50, false, "yyyyMMdd");
            _grid.SetColumn("DEPT_NO", GridColumnType.STYLEKINGCOMBO, "f", 50, false, "", "SELECT DEPT_NO,DEPT_NAME FROM DEPT", "");
            _grid.SetColumn("G", GridColumnType.STYLEKINGCHECK, "g", 50, false, "");
            _grid.SetColumn("H", GridColumnType.STYLEKINGSELECT, "h", 0, false, "CITY", "SELECT CITY,ZIP FROM CITY", "ZIP");
            // The test indexes style rows in SetColumn order: row 1 is B, whose type becomes
            // unknown, and row 7 is H, whose sort key becomes 0.
            _grid.StyleTable.Rows[1]["GS_COL_TYPE"] = "NO SUCH TYPE";
            _grid.StyleTable.Rows[7]["GS_COL_SORT"] = 0;
            _grid.InitGridView();

            // H moves to the front because its sort key 0 is the lowest; the others keep their
            // registration order.
            Assert.Equal("H,A,B,C,D,E,DEPT_NO,G", string.Join(",", _grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name)));
            Assert.IsType<DataGridViewMyTextAndImageColumn>(_grid.Columns["H"]);
            Assert.Equal("STYLEKINGSELECT", ((DataGridViewMyTextAndImageColumn)_grid.Columns["H"]).TagType);
            // A width of 0 in SetColumn hides the column.
            Assert.False(_grid.Columns["H"].Visible);
            Assert.Equal(50, _grid.Columns["A"].Width);
            // An unknown type falls back to the same read-only, grey plain text column as a label.
            foreach (string unknown in new[] { "A", "B" })
            {
                Assert.Equal(typeof(DataGridViewTextBoxColumn), _grid.Columns[unknown].GetType());
                Assert.True(_grid.Columns[unknown].ReadOnly);
                Assert.Equal(Color.WhiteSmoke, _grid.Columns[unknown].DefaultCellStyle.BackColor);
            }
            Assert.IsType<DataGridViewIntColumn>(_grid.Columns["C"]);
            Assert.IsType<DataGridViewDecimalColumn>(_grid.Columns["D"]);
            Assert.Equal("STYLEKINGDATE", ((DataGridViewMyTextAndImageColumn)_grid.Columns["E"]).TagType);
            // The combo's DataSource is the very table Host returned for its SQL, fetched during
            // InitGridView.
            Assert.Equal(_dept, ((DataGridViewComboBoxColumn)_grid.Columns["DEPT_NO"]).DataSource);
            Assert.IsType<MyCheckboxColumn>(_grid.Columns["G"]);
            // The check column is read-only; its value changes through the clicks that
            // CheckCellClickTogglesBetweenOneAndZero exercises, not through an editor.
            Assert.True(_grid.Columns["G"].ReadOnly);
        }

        [Fact]
        public void ComboPickCopiesLookupFieldsIntoSameNamedColumns()
        {
            _grid.SetColumn("DEPT_NO", GridColumnType.STYLEKINGCOMBO, "Dept", 80, false, "", "SELECT DEPT_NO,DEPT_NAME FROM DEPT", "");
            _grid.SetColumn("DEPT_NAME", GridColumnType.STYLEKINGLABEL, "Name", 80, false, "");
            Show(new[] { new object[] { "D01", "Sales" }, new object[] { "D01", "Sales" } }, "DEPT_NO", typeof(string), "DEPT_NAME", typeof(string));

            DataGridViewComboBoxColumn col = (DataGridViewComboBoxColumn)_grid.Columns["DEPT_NO"];
            // ValueMember is the grid column's own name, so the lookup's DEPT_NO is what gets
            // stored.
            Assert.Equal("DEPT_NO", col.ValueMember);
            _grid.CurrentCell = _grid[0, 0];
            _grid.BeginEdit(false);
            ((ComboBox)_grid.EditingControl).SelectedIndex = 1;
            // Ending the edit after choosing D02 copies its DEPT_NAME, Research, into the row's
            // same-named column.
            _grid.EndEdit();

            Assert.Equal("Research", _data.Rows[0]["DEPT_NAME"]);
        }

        [Fact]
        public void ComboCellEnteredAndLeftWithoutPickKeepsItsValue()
        {
            _grid.SetColumn("DEPT_NO", GridColumnType.STYLEKINGCOMBO, "Dept", 80, false, "", "SELECT DEPT_NO,DEPT_NAME FROM DEPT", "");
            _grid.SetColumn("NOTE", GridColumnType.STYLEKINGTEXT, "Note", 80, false, "");
            Show(new[] { new object[] { "D02", "a" }, new object[] { "D02", "b" } }, "DEPT_NO", typeof(string), "NOTE", typeof(string));

            // Entering edit mode on the combo and moving to another cell without a pick must leave
            // D02 in the row rather than an empty value.
            _grid.CurrentCell = _grid[0, 1];
            _grid.BeginEdit(false);
            _grid.CurrentCell = _grid[1, 1];

            Assert.Equal("D02", _data.Rows[1]["DEPT_NO"]);
        }

        [Fact]
        public void CheckCellClickTogglesBetweenOneAndZero()
        {
            _grid.SetColumn("ACTIVE", GridColumnType.STYLEKINGCHECK, "Active", 60, false, "");
            // Stored values are strings, and one click each gives "0", "0", "1", "1": "1" and
            // "TRUE" count as checked, while "x" and null count as unchecked.
            Show(new[] { new object[] { "1" }, new object[] { "TRUE" }, new object[] { "x" }, new object[] { null } }, "ACTIVE", typeof(string));

            for (int row = 0; row < 4; row++)
                Click("ACTIVE", row, 10);

            Assert.Equal(new object[] { "0", "0", "1", "1" }, _data.Rows.Cast<DataRow>().Select(r => r["ACTIVE"]).ToArray());
            // A second click on row 0 turns its "0" back into "1".
            Click("ACTIVE", 0, 10);
            Assert.Equal("1", _data.Rows[0]["ACTIVE"]);
        }

        [Fact]
        public void DateIconOpensPopupThatStoresFormattedDateOrNull()
        {
            _grid.SetColumn("HIRED", GridColumnType.STYLEKINGDATE, "Hired", 120, false, "yyyyMMdd");
            Show(new[] { new object[] { "20200301" }, new object[] { "20200302" } }, "HIRED", typeof(string));

            // A click 10 pixels in, away from the icon, opens no pop-up, so the handler's value
            // never reaches the row.
            using (UI.WhenOpen<frmCellDateTime>(f => f.Value = new DateTime(2000, 1, 1)))
                Click("HIRED", 0, 10);
            Assert.Equal("20200301", _data.Rows[0]["HIRED"]);

            UI.WhenOpen<frmCellDateTime>(f => f.Value = new DateTime(2024, 5, 6));
            ClickIcon("HIRED", 0);
            // The picked value is written as text in the column's yyyyMMdd format, giving the
            // eight-digit string asserted.
            Assert.Equal("20240506", _data.Rows[0]["HIRED"]);

            // The pop-up's button named btnSearch clears the cell to DBNull instead of storing a
            // date.
            UI.WhenOpen<frmCellDateTime>(f => ((Button)f.Controls.Find("btnSearch", true)[0]).PerformClick());
            ClickIcon("HIRED", 1);
            Assert.Equal(DBNull.Value, _data.Rows[1]["HIRED"]);

            // Escape closes the pop-up without storing, so row 0 keeps the value from the previous
            // pick.
            UI.WhenOpen<frmCellDateTime>(f => UI.Call(f, "OnKeyPress", new KeyPressEventArgs((char)Keys.Escape)));
            ClickIcon("HIRED", 0);
            Assert.Equal("20240506", _data.Rows[0]["HIRED"]);
        }

        [Fact]
        public void SelectIconPopupSetsCellAndEffectFields()
        {
            _grid.SetColumn("CITY", GridColumnType.STYLEKINGSELECT, "City", 120, false, "CITY", "SELECT CITY,ZIP FROM CITY", "ZIP");
            _grid.SetColumn("ZIP", GridColumnType.STYLEKINGTEXT, "Zip", 80, false, "");
            Show(new[] { new object[] { "Beijing", "100000" } }, "CITY", typeof(string), "ZIP", typeof(string));

            UI.WhenOpen<frmCellSelect>(f =>
            {
                // The pop-up's list takes its layout from Host's "ID" style table, hence the
                // header City.
                DataGridView list = (DataGridView)f.Controls.Find("myDataGridView1", true)[0];
                Assert.Equal("City", list.Columns[0].HeaderText);
                list.CurrentCell = list[0, 1];
                // Escape cancels, so the cell keeps Beijing even though list row 1 was selected.
                UI.Call(f, "OnKeyDown", new KeyEventArgs(Keys.Escape));
            });
            ClickIcon("CITY", 0);
            Assert.Equal("Beijing", _data.Rows[0]["CITY"]);

            UI.WhenOpen<frmCellSelect>(f =>
            {
                DataGridView list = (DataGridView)f.Controls.Find("myDataGridView1", true)[0];
                list.CurrentCell = list[0, 1];
                // Enter accepts the selected list row, Guangzhou, which fills the CITY cell and
                // also ZIP, the column's effect field.
                UI.Call(f, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            });
            ClickIcon("CITY", 0);
            Assert.Equal("Guangzhou", _data.Rows[0]["CITY"]);
            Assert.Equal("510000", _data.Rows[0]["ZIP"]);
        }

        [Fact]
        public void IntAndDecimalEditorsTakeOnlyNumberKeysAndCommitEmptyAsZero()
        {
            _grid.SetColumn("QTY", GridColumnType.STYLEKINGINT, "Qty", 80, false, "");
            _grid.SetColumn("PRICE", GridColumnType.STYLEKINGDOUBLE, "Price", 80, false, "");
            Show(new[] { new object[] { "12", "3.5" }, new object[] { "1", "1" } }, "QTY", typeof(string), "PRICE", typeof(string));

            _grid.CurrentCell = _grid[0, 0];
            _grid.BeginEdit(false);
            // The int column's editor is a TextBox holding the current value.
            TextBox editor = (TextBox)_grid.EditingControl;
            Assert.Equal("12", editor.Text);
            // Digits and backspace are accepted; letters and a decimal point are refused.
            Assert.True(UI.Type(editor, '7'));
            Assert.True(UI.Type(editor, '\b'));
            Assert.False(UI.Type(editor, 'a'));
            Assert.False(UI.Type(editor, '.'));
            // A minus sign is accepted only at the start of the text and only once; with "-12"
            // already there, a second one is refused.
            editor.SelectionStart = 0;
            Assert.True(UI.Type(editor, '-'));
            editor.Text = "-12";
            Assert.False(UI.Type(editor, '-'));
            // Emptied text commits as "0", not as an empty value.
            editor.Text = "";
            _grid.EndEdit();
            Assert.Equal("0", _data.Rows[0]["QTY"]);

            _grid.CurrentCell = _grid[1, 0];
            _grid.BeginEdit(false);
            editor = (TextBox)_grid.EditingControl;
            Assert.Equal("3.5", editor.Text);
            // The decimal editor refuses a second point in "3.5" and refuses exponent letters, but
            // takes a point once the text is "35".
            Assert.False(UI.Type(editor, '.'));
            Assert.False(UI.Type(editor, 'e'));
            editor.Text = "35";
            Assert.True(UI.Type(editor, '.'));
            editor.Text = "";
            _grid.EndEdit();
            // The edit was on column 1 of row 0, so the check is on PRICE of the first row.
            Assert.Equal("0", _data.Rows[0]["PRICE"]);
        }

        [Fact]
        public void CalendarColumnEditsDateWithPicker()
        {
            // A plain DataGridView tests DataGridViewCalendarColumn on its own, apart from
            // MyDataGridView.
            DataGridView grid = new DataGridView();
            grid.Columns.Add(new DataGridViewCalendarColumn(false));
            grid.Rows.Add(new DateTime(2024, 1, 2));
            grid.Rows.Add(DBNull.Value);
            _form.Controls.Add(grid);
            _form.Show();

            // A DBNull cell opens the picker on today's date.
            grid.CurrentCell = grid[0, 1];
            grid.BeginEdit(false);
            DateTimePicker picker = (DateTimePicker)grid.EditingControl;
            Assert.Equal(DateTime.Today, picker.Value.Date);
            grid.EndEdit();

            grid.CurrentCell = grid[0, 0];
            grid.BeginEdit(false);
            picker = (DateTimePicker)grid.EditingControl;
            Assert.Equal(new DateTime(2024, 1, 2), picker.Value.Date);
            // The picker uses the drop-down calendar, not up-down buttons.
            Assert.False(picker.ShowUpDown);
            picker.Value = new DateTime(2025, 3, 4);
            grid.EndEdit();
            // Ending the edit writes the picker's date back to the cell as a DateTime.
            Assert.Equal(new DateTime(2025, 3, 4), grid[0, 0].Value);
        }

        /// <summary>
        /// Flattens a change record into one line, marking the key fields, so a whole record can be
        /// compared in one assertion.
        /// </summary>
        static string Describe(FieldsClass fields)
        {
            return fields.TableName + " " + fields.RowStatus + ": " + string.Join(", ", fields.Fields.Select(f => f.Name + "=" + f.Value + (f.IsKey ? " key" : "")));
        }

        [Fact]
        public void ChangeSetGivesFieldsOfAddedModifiedAndDeletedRows()
        {
            _grid.SetColumn("EMP_NO", GridColumnType.STYLEKINGINT, "No", 50, true, "");
            _grid.SetColumn("NAME", GridColumnType.STYLEKINGTEXT, "Name", 80, false, "");
            _grid.SetColumn("HIRED", GridColumnType.STYLEKINGDATE, "Hired", 80, false, "");
            _grid.SetColumn("SALARY", GridColumnType.STYLEKINGDOUBLE, "Salary", 80, false, "");
            _grid.KeyFields = "EMP_NO";
            Show(new[] { new object[] { 1, "Ann", null, 10m }, new object[] { 2, "Bob", null, 20m } },
                "EMP_NO", typeof(int), "NAME", typeof(string), "HIRED", typeof(DateTime), "SALARY", typeof(decimal));

            ((TextBox)_grid.EditingControl).Text = "10";
            // Show left the editor open on row 0's EMP_NO, and the line above typed 10 into it;
            // NAME is changed directly in the table.
            _data.Rows[0]["NAME"] = "Anna";
            _data.Rows[1].Delete();
            _data.Rows.Add(3, DBNull.Value, DBNull.Value, DBNull.Value);
            // CommitData also takes the open editor's text into the row before collecting the
            // changes.
            _grid.CommitData();

            Assert.Equal(3, _grid.EffectRowsCount);
            // A modified row lists each changed field with its new value and then the key with its
            // original value: EMP_NO went from 1 to 10, so it appears both ways.
            Assert.Equal("EMPLOYEE Modified: EMP_NO=10, NAME=Anna, EMP_NO=1 key", Describe(_grid.GetFieldsClassObject("EMPLOYEE", 0)));
            Assert.Equal("EMPLOYEE Deleted: EMP_NO=2 key", Describe(_grid.GetFieldsClassObject("EMPLOYEE", 1)));
            // An added row lists every column: a null string shows as empty, while null date and
            // decimal values show as ZXNULL.
            Assert.Equal("EMPLOYEE Added: EMP_NO=3, NAME=, HIRED=ZXNULL, SALARY=ZXNULL", Describe(_grid.GetFieldsClassObject("EMPLOYEE", 2)));
            // An unknown table name gives null rather than an empty record.
            Assert.Null(_grid.GetFieldsClassObject("NO_TABLE", 0));

            _grid.AcceptChanges();
            // After AcceptChanges the deleted row is gone, so Rows[1] is now the added row, and it
            // is Unchanged.
            Assert.Equal(DataRowState.Unchanged, _data.Rows[1].RowState);
            Assert.Equal(2, _data.Rows.Count);
        }

        [Fact]
        public void CommitOnOneRowLeftGivesTheDeletionAndThePendingEdit()
        {
            _grid.SetColumn("EMP_NO", GridColumnType.STYLEKINGLABEL, "No", 50, true, "");
            _grid.SetColumn("SALARY", GridColumnType.STYLEKINGDOUBLE, "Salary", 80, false, "");
            _grid.KeyFields = "EMP_NO";
            Show(new[] { new object[] { 1, 10m }, new object[] { 2, 20m } }, "EMP_NO", typeof(int), "SALARY", typeof(decimal));

            // With the new-row line off, deleting row 1 leaves the grid with a single bound row,
            // the case this test names.
            _grid.AllowUserToAddRows = false;
            _data.Rows[1].Delete();
            _grid.CommitData();
            // Only the deletion counts; the untouched row 0 is not reported.
            Assert.Equal(1, _grid.EffectRowsCount);
            Assert.Equal("EMPLOYEE Deleted: EMP_NO=2 key", Describe(_grid.GetFieldsClassObject("EMPLOYEE", 0)));

            _grid.AcceptChanges();
            _grid.CurrentCell = _grid[1, 0];
            _grid.BeginEdit(false);
            ((TextBox)_grid.EditingControl).Text = "30";
            // The SALARY edit is still open in the editor; CommitData takes it in, and the record
            // lists only SALARY and the key.
            _grid.CommitData();
            Assert.Equal("EMPLOYEE Modified: SALARY=30, EMP_NO=1 key", Describe(_grid.GetFieldsClassObject("EMPLOYEE", 0)));
        }

        [Fact]
        public void NavigationAndLookupsFollowEditableAndVisibleCells()
        {
            // NOTE has width 0 and so is hidden, and CODE is a read-only label, which leaves CITY
            // and QTY as the editable visible cells.
            _grid.SetColumn("NOTE", GridColumnType.STYLEKINGTEXT, "Note", 0, false, "");
            _grid.SetColumn("CODE", GridColumnType.STYLEKINGLABEL, "Code", 60, false, "");
            _grid.SetColumn("CITY", GridColumnType.STYLEKINGTEXT, "City", 80, false, "");
            _grid.SetColumn("QTY", GridColumnType.STYLEKINGINT, "Qty", 60, false, "");
            Show(new[] { new object[] { "Guangzhou", "a", "Beijing", "3" }, new object[] { "", "b", "Guangzhou", "x" }, new object[] { "", "c", "", "-9" } },
                "NOTE", typeof(string), "CODE", typeof(string), "CITY", typeof(string), "QTY", typeof(string));

            _grid.CurrentCell = _grid[1, 0];
            // Starting on row 0's CODE, the three steps go to CITY, then QTY, then wrap to CITY of
            // the next row, passing over hidden NOTE and label CODE.
            _grid.SelectNextEditableCell();
            Assert.Equal(new Point(2, 0), _grid.CurrentCellAddress);
            _grid.SelectNextEditableCell();
            Assert.Equal(new Point(3, 0), _grid.CurrentCellAddress);
            _grid.SelectNextEditableCell();
            Assert.Equal(new Point(2, 1), _grid.CurrentCellAddress);
            // SelectFirstEditableCell(2) lands on row 2's first editable visible cell, in column
            // 2.
            _grid.SelectFirstEditableCell(2);
            Assert.Equal(new Point(2, 2), _grid.CurrentCellAddress);

            // Over "3", "x" and "-9" the maximum is 3; a column that does not exist gives 0.
            Assert.Equal(3, _grid.GetColumnMaxValue("QTY"));
            Assert.Equal(0, _grid.GetColumnMaxValue("NONE"));

            _grid.CurrentCell = _grid[1, 0];
            // The search ignores case and matches part of a value, so "guang" finds Guangzhou in
            // row 1's CITY; row 0's NOTE also holds Guangzhou but is hidden and lies before the
            // current cell. A value found nowhere gives null.
            Assert.Equal(new Point(2, 1), _grid.SearchString("guang").Position());
            Assert.Null(_grid.SearchString("Shanghai"));
        }

        /// <summary>A typed table, as a dataset designer derives one.</summary>
        class EmployeeTable : DataTable
        {
        }

        [Fact]
        public void CommitReadsATypedTableAndCopesWithNoSource()
        {
            _grid.SetColumn("NAME", GridColumnType.STYLEKINGLABEL, "Name", 80, false, "");
            _grid.InitGridView();
            _form.Show();
            // With columns but no DataSource, CommitData reports zero changes.
            _grid.CommitData();
            Assert.Equal(0, _grid.EffectRowsCount);

            EmployeeTable typed = new EmployeeTable();
            typed.Columns.Add("NAME");
            typed.Rows.Add("Ann");
            typed.Rows.Add("Bob");
            typed.AcceptChanges();
            // The bound table is a DataTable subclass, and the one edit made after binding is the
            // row the commit counts.
            _grid.DataSource = typed;
            typed.Rows[1]["NAME"] = "Bill";
            _grid.CommitData();
            Assert.Equal(1, _grid.EffectRowsCount);
            // GetDataSourceTable returns the bound instance itself.
            Assert.Same(typed, _grid.GetDataSourceTable());
            _grid.AcceptChanges();
            Assert.Equal(DataRowState.Unchanged, typed.Rows[1].RowState);
        }
    }

    static class CellExtensions
    {
        /// <summary>
        /// Gives a cell's address as (column, row), the same order as CurrentCellAddress, so a
        /// search result can be compared with a Point.
        /// </summary>
        public static Point Position(this DataGridViewCell cell)
        {
            return new Point(cell.ColumnIndex, cell.RowIndex);
        }
    }
}
