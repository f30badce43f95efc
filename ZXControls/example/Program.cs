/*
 * Builds a demonstration window around MyDataGridView: an in-memory EMPLOYEE table is bound under
 * one column per GridColumnType kind, and the grid's DataRequireEvent is answered from two lookup
 * tables that the form holds. The constructor registers the columns, calls InitGridView and only
 * then binds the data. While the grid builds and edits, it raises requests that the handler
 * answers. The Commit button asks the grid for its change set, prints it and accepts it, so the
 * next press starts from an empty set.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SQLMan;
using ZXControls;

namespace ZXControlsExample
{
    /// <summary>
    /// The library's example: a MyDataGridView with one column of each GridColumnType kind over an
    /// in-memory table. Its DataRequireEvent handler plays the host, answering from small tables of
    /// its own, and the button prints the change set to standard output.
    /// </summary>
    public class frmExample : Form
    {
        /// <summary>
        /// The handler recognizes requests by comparing the grid's SqlScript with these exact
        /// strings, so the text given to SetColumn and the text tested in the handler must stay the
        /// same constant.
        /// </summary>
        private const string DeptSql = "SELECT DEPT_NO,DEPT_NAME FROM DEPT";
        private const string CitySql = "SELECT CITY,ZIP FROM CITY";

        private MyDataGridView myDataGridView1 = new MyDataGridView();
        private MyButton btnCommit = new MyButton();
        /// <summary>
        /// The table name is what btnCommit_Click passes to GetFieldsClassObject; the lookup tables
        /// need no name because they are only handed back as request results.
        /// </summary>
        private DataTable _employee = new DataTable("EMPLOYEE");
        private DataTable _dept = new DataTable();
        private DataTable _city = new DataTable();

        public frmExample()
        {
            _employee.Columns.Add("EMP_NO", typeof(int));
            _employee.Columns.Add("DEPT_NO", typeof(string));
            _employee.Columns.Add("DEPT_NAME", typeof(string));
            _employee.Columns.Add("SALARY", typeof(decimal));
            _employee.Columns.Add("HIRED", typeof(DateTime));
            _employee.Columns.Add("ACTIVE", typeof(int));
            _employee.Columns.Add("CITY", typeof(string));
            _employee.Columns.Add("ZIP", typeof(string));
            _employee.Rows.Add(1, "D01", "Sales", 3500.5m, new DateTime(2020, 3, 1), 1, "Beijing", "100000");
            // The second row has no hire date, so the date column shows a DBNull value from the
            // start.
            _employee.Rows.Add(2, "D02", "Support", 2800m, DBNull.Value, 0, "Shanghai", "200000");
            // Accepting here marks both seed rows Unchanged, so the first commit reports only what
            // the user edits afterwards.
            _employee.AcceptChanges();

            _dept.Columns.Add("DEPT_NO", typeof(string));
            _dept.Columns.Add("DEPT_NAME", typeof(string));
            _dept.Rows.Add("D01", "Sales");
            _dept.Rows.Add("D02", "Support");
            _dept.Rows.Add("D03", "Research");

            _city.Columns.Add("CITY", typeof(string));
            _city.Columns.Add("ZIP", typeof(string));
            _city.Rows.Add("Beijing", "100000");
            _city.Rows.Add("Shanghai", "200000");
            _city.Rows.Add("Guangzhou", "510000");

            myDataGridView1.Dock = DockStyle.Fill;
            myDataGridView1.DataRequireEvent += new DataRequireEventHandler(myDataGridView1_DataRequireEvent);
            // KeyFields below names EMP_NO, so every change record for a modified or deleted row
            // carries it as the key field.
            myDataGridView1.SetColumn("EMP_NO", GridColumnType.STYLEKINGINT, "No", 50, true, "");
            // The combo's list arrives through DataRequireEvent with DeptSql; picking an entry
            // copies the lookup's DEPT_NAME into the same-named column, which is why DEPT_NAME is
            // a read-only label.
            myDataGridView1.SetColumn("DEPT_NO", GridColumnType.STYLEKINGCOMBO, "Dept", 70, false, "", DeptSql, "");
            myDataGridView1.SetColumn("DEPT_NAME", GridColumnType.STYLEKINGLABEL, "Dept name", 90, false, "");
            myDataGridView1.SetColumn("SALARY", GridColumnType.STYLEKINGDOUBLE, "Salary", 80, false, "");
            myDataGridView1.SetColumn("HIRED", GridColumnType.STYLEKINGDATE, "Hired", 110, false, "yyyy-MM-dd");
            myDataGridView1.SetColumn("ACTIVE", GridColumnType.STYLEKINGCHECK, "Active", 50, false, "");
            // The select column shows CITY from the rows of CitySql, and a pick in its pop-up also
            // writes that row's ZIP into the ZIP column.
            myDataGridView1.SetColumn("CITY", GridColumnType.STYLEKINGSELECT, "City", 110, false, "CITY", CitySql, "ZIP");
            myDataGridView1.SetColumn("ZIP", GridColumnType.STYLEKINGTEXT, "Zip", 70, false, "");
            // InitGridView turns the registered columns into grid columns, so it comes after every
            // SetColumn and before binding.
            myDataGridView1.InitGridView();
            myDataGridView1.KeyFields = "EMP_NO";
            myDataGridView1.ShowRowNo = true;
            myDataGridView1.DataSource = _employee;
            // Mono's grid throws when a row typed into the new-row line is added to a bound table.
            myDataGridView1.AllowUserToAddRows = false;

            btnCommit.Dock = DockStyle.Bottom;
            btnCommit.Height = 30;
            btnCommit.TextCaption = "Commit";
            btnCommit.Click += new EventHandler(btnCommit_Click);

            this.Text = "ZXControls example";
            this.ClientSize = new System.Drawing.Size(680, 260);
            this.Controls.Add(myDataGridView1);
            this.Controls.Add(btnCommit);
        }

        /// <summary>
        /// The host's part: the combo's and the select column's data, the select pop-up's style
        /// table (Tag "ID") and the column list that GetFieldsClassObject asks for.
        /// </summary>
        private void myDataGridView1_DataRequireEvent(object sender, MyEventArgs e)
        {
            // Tag "ID" is the select pop-up asking for its own layout: a throwaway grid's
            // StyleTable supplies the header texts and widths of the pick list.
            if (e.Tag == "ID")
            {
                MyDataGridView style = new MyDataGridView();
                style.SetColumn("CITY", GridColumnType.STYLEKINGTEXT, "City", 120, false, "");
                style.SetColumn("ZIP", GridColumnType.STYLEKINGTEXT, "Zip", 80, false, "");
                e.ResultData = style.StyleTable;
            }
            else if (e.SqlScript == DeptSql)
                e.ResultData = _dept;
            else if (e.SqlScript == CitySql)
                e.ResultData = _city;
            else if (e.SqlScript.StartsWith("SELECT NAME,XTYPE FROM SYSCOLUMNS"))
            {
                // A column-list query is answered with the employee table's column names in a
                // single name column, whatever the rest of the query says.
                DataTable dtColumns = new DataTable();
                dtColumns.Columns.Add("name", typeof(string));
                foreach (DataColumn col in _employee.Columns)
                    dtColumns.Rows.Add(col.ColumnName);
                e.ResultData = dtColumns;
            }
            // Result is true exactly when a table was supplied; an unrecognized request leaves
            // ResultData null and answers false.
            e.Result = e.ResultData != null;
        }

        private void btnCommit_Click(object sender, EventArgs e)
        {
            // CommitData gathers the rows changed since the last AcceptChanges, and
            // EffectRowsCount below counts what it gathered.
            myDataGridView1.CommitData();
            for (int i = 0; i < myDataGridView1.EffectRowsCount; i++)
            {
                // Each index gives the table name, the row's state and its fields: modified rows
                // list changed fields plus the key, deleted rows only the key.
                FieldsClass fields = myDataGridView1.GetFieldsClassObject(_employee.TableName, i);
                Console.WriteLine("{0} {1}", fields.TableName, fields.RowStatus);
                foreach (FieldItem field in fields.Fields)
                    Console.WriteLine("  {0} = {1}{2}", field.Name, field.Value, field.IsKey ? " (key)" : "");
            }
            Console.WriteLine("{0} changed row(s)", myDataGridView1.EffectRowsCount);
            // Accepting resets rows to Unchanged and drops deleted ones, so pressing Commit again
            // prints 0 changed rows until something else is edited.
            myDataGridView1.AcceptChanges();
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frmExample());
        }
    }
}
