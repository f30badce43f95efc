/*
 * Extends the WinForms grid so that its columns are built from a style table and its data changes
 * can be turned into per-row field sets. Callers either assign a ready style table or add rows
 * with SetColumn, then call InitGridView, which sorts the rows by their sequence number and
 * creates one typed column per row. Lookup lists, selection-window data, style data and a table's
 * column list are all fetched through DataRequireEvent, whose handler fills in a result table for
 * the text it is given. CommitData pushes pending edits into the bound DataTable and keeps a copy
 * of its changes, and GetFieldsClassObject reads that copy row by row, so CommitData must run
 * first. Clicks on text-and-image and checkbox columns open date or selection windows or toggle
 * values.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using SQLMan;


namespace ZXControls
{
    /// <summary>
    /// 呈现数据表的数据绑定控件。DataGridView	控件在表格中显示数据,	当控件的	DataSource	属性设置为特定	DataView	或	DataTable	对象时，控件自动设置列和行。
    /// DataGridView	控件允许自定义任何数据表的格式。 例如，如果数据表是	DataView，	则可以在表格中每行仅显示活动的记录。 或者，可以使形式以只读形式显示，	设置初始排序顺序，	更改表格颜色，	等等。使用者可更改数据表中的数据值。我所做的此控件重点集中于数据表的输入与选择，对格式化与只读不作过多的考虑
    /// 同时加入了自已控制需求的功能
    /// </summary>
    public class MyDataGridView : System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// Each style row describes one column. The table is set through StyleTable or
        /// SetColumnsTable, or built up by SetColumn, and InitGridView is what turns it into
        /// columns.
        /// </summary>
        private DataTable _myStyle = null;
        private bool _showRowNo = false;
        /// <summary>
        /// Comma-separated key column names, e.g. "A,B". The text is split on ',' without trimming,
        /// so a space after a comma becomes part of the name looked up in GetFieldsClassObject.
        /// </summary>
        private string _keyFields = string.Empty;

        /// <summary>
        /// A copy of the bound table's pending changes, taken by CommitData. It stays null until
        /// then, and also when the source is neither a DataTable nor a DataView.
        /// GetFieldsClassObject indexes into it and EffectRowsCount reports its row count.
        /// </summary>
        private DataTable _dtChanged = null;

        //这个用来带来外部的数据源
        /// <summary>
        /// 包含式样的表格，是具体类包含式样方案，让DataGridView解析为具体的UI特性
        /// </summary>
        public DataTable StyleTable
        {
            get { return _myStyle; }
            set { _myStyle = value; }
        }

        /// <summary>
        /// 是否显示数据的行号
        /// </summary>
        public bool ShowRowNo
        {
            // Read only in OnRowPostPaint; changing it does not repaint the grid by itself.
            get { return _showRowNo; }
            set { _showRowNo = value; }
        }
        /// <summary>
        ///主建列名，如果是多个主建请用“，”隔开，主要用来提供给sql归类函数生成sql文，在生成update，delete时主要用到它
        /// </summary>
        public string KeyFields
        {
            get { return _keyFields; }
            set { _keyFields = value; }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            GC.Collect();
        }

        /// <summary>
        /// A free slot for the caller, kept apart from the control's own Tag; this class does not
        /// read it.
        /// </summary>
        private Object _gridTag = null;
        /// <summary>
        /// 为用户设置一个Tag属性，将信息越过控件本身
        /// </summary>
        public Object GridTag
        {
            get { return _gridTag; }
            set { _gridTag = value; }
        }

        /// <summary>
        /// 产生变更的版本数，如果没有产生任何变更版本号为0
        /// </summary>
        public int EffectRowsCount
        {
            // Counts the rows of the last CommitData snapshot, which holds added, modified and
            // deleted rows. It is 0 before CommitData, and also when the table had no changes,
            // because GetChanges then returns null.
            get
            {
                if (_dtChanged != null)
                    return _dtChanged.Rows.Count;

                return 0;
            }
        }

        /// <summary>
        /// DataRequireEvent使用详解
        /// 我使用这个事件为将父亲Form的Command对象，因为我在Grid中编辑的是SQL，所以提供Form的Command对象，Grid
        /// 可以在Commad对象中执行SQL，以此解决Grid所依托的DataTable很可能在 TableAdapter上作了Fill，Form本身是提供了
        /// Refresh()的选择，这样做让我想到了面向Form编程，Grid中没有不可以做的命令，而且这一点对Grid的数据种类提供了
        /// 无限多的选择，让使用者在使用上减少更多的编程，可以将意念中烦多的小功能放入Grid控制中去。
        /// </summary>
        public event DataRequireEventHandler DataRequireEvent;
		#region 方法
		/// <summary>
		/// 标准的构造器
		/// </summary>
		public MyDataGridView() 
		{
		}
		/// <summary>
		/// 设置表格格式
		/// </summary>
		/// <param name="dtColumns">
		/// 表格格式表，至少下列字段
		/// GS_COL_FIELD 列名（数据字段）
		/// GS_COL_TYPE 列类型（可获取下拉的表格，计算机表格，核取方块表格，自定义表格，日期表格，一般表格）
		/// GS_COL_ISKEY 列是否是键值
		/// GS_COL_HEAD 列标头文字
		/// GS_COL_WIDTH 列宽度
		/// GS_COL_TAG  列Tag,LOOKUP时存储 表格名称：自定义表格时存储 日期格式存储地方，自定义TAG文本输入，值输出在Tag
		/// GS_IS_EDIT 是否可编辑
		/// GS_COMBO_SQL 如果是列LOOKUP这里即为SQL脚本
		/// GS_COMBO_EFFECT 如果是列LOOKUP这里即为影响的列名，用,号隔开
		/// OBJ_NO 唯一键
		/// GS_NAME 用户端管理
		/// </param>
		public void SetColumnsTable(DataTable dtColumns)
		{
			// A null argument is ignored and any existing style table stays in place. The table is
			// kept by reference, so later edits to it show up in the next InitGridView.
			if (dtColumns != null)
				_myStyle = dtColumns;
		}
		/// <summary>
		/// 设置列格式
		/// </summary>
		/// <param name="FIELD"></param>
		/// <param name="TYPE"></param>
		/// <param name="HEADTEXT"></param>
		/// <param name="ColWidth"></param>
		/// <param name="ISKEY"></param>
		/// <param name="TAG"></param>
		public void SetColumn(string FIELD, GridColumnType TYPE, string HEADTEXT, int ColWidth, Boolean ISKEY, string TAG)
		{
			// Passes empty lookup-query and linked-field text, so the column gets no lookup data
			// and no linked columns.
			SetColumn(FIELD, TYPE, HEADTEXT, ColWidth, ISKEY, TAG, "", "");
		}
		/// <summary>
		/// 设置列格式
		/// </summary>
		/// <param name="FieldName"></param>
		/// <param name="ShowType"></param>
		/// <param name="HeadText"></param>
		/// <param name="ColWidth"></param>
		/// <param name="IsKey"></param>
		/// <param name="TAG"></param>
		/// <param name="COMBO_SQL"></param>
		/// <param name="COMBO_EFFECT"></param>
		public void SetColumn(string FieldName, GridColumnType ShowType, string HeadText, int ColWidth, Boolean IsKey, string TAG, string COMBO_SQL, string COMBO_EFFECT)
		{
			// The style table is created lazily on the first SetColumn. A table assigned through
			// StyleTable is reused instead, but it must then have every column written below, or
			// the row assignments throw.
			if (_myStyle == null)
				InitStyleTable();  //初始化表格

			DataRow dr = _myStyle.NewRow();
			dr["OBJ_NO"] = Guid.NewGuid();
			dr["GS_NAME"] = "MyStyle";
			dr["GS_COL_FIELD"] = FieldName;
			// The enum is stored in a string column and read back by AddColumn as upper-cased
			// text. Text that matches none of AddColumn's labels gets a read-only grey text
			// column.
			dr["GS_COL_TYPE"] = ShowType;
			dr["GS_COL_HEAD"] = HeadText;
			dr["GS_COL_ISKEY"] = IsKey ? 1 : 0;
			dr["GS_COMBO_SQL"] = COMBO_SQL;
			dr["GS_COMBO_EFFECT"] = COMBO_EFFECT;
			// The sequence number is the current row count plus one, so columns keep call order:
			// the third SetColumn on a fresh table stores 3. InitGridView sorts on this value.
			dr["GS_COL_SORT"] = _myStyle.Rows.Count + 1;
			dr["GS_COL_WIDTH"] = ColWidth;
			dr["GS_COL_TAG"] = TAG;

			_myStyle.Rows.Add(dr);
		}
		/// <summary>
		/// 初始化格式表格
		/// </summary>
		private void InitStyleTable()
		{
			// Every style column is text except sort order and width, and SetColumn writes all
			// eleven of them.
			_myStyle = new DataTable();
			_myStyle.Columns.Add("OBJ_NO", typeof(string));
			_myStyle.Columns.Add("GS_NAME", typeof(string));
			_myStyle.Columns.Add("GS_COL_FIELD", typeof(string));
			_myStyle.Columns.Add("GS_COL_TYPE", typeof(string));
			_myStyle.Columns.Add("GS_COL_HEAD", typeof(string));
			_myStyle.Columns.Add("GS_COL_ISKEY", typeof(string));
			_myStyle.Columns.Add("GS_COMBO_SQL", typeof(string));
			_myStyle.Columns.Add("GS_COMBO_EFFECT", typeof(string));
			_myStyle.Columns.Add("GS_COL_SORT", typeof(int));
			_myStyle.Columns.Add("GS_COL_WIDTH", typeof(int));
			_myStyle.Columns.Add("GS_COL_TAG", typeof(string));
		}
		/// <summary>
		/// 初始化表格样式
		/// 外部基本调用模式：
		/// dataGridView.SetColumn("CF_CODE", GridColumnType.LOOKUP, "编号", 75, true, "", "SELECT CF_CODE,CF_NAME FROM CARDFILE", "CF_NAME");
		/// dataGridView.SetColumn("CF_NAME", GridColumnType.TEXT, "姓名", 75, false, "");
		/// dataGridView.SetColumn("Sex", GridColumnType.COMBO, "性别", 75, false, "CF_SEX");//计算机表格
		/// dataGridView.SetColumn("Education", GridColumnType.COMBO, "学历", 75, false, "CF_EDUCATION");//计算机表格
		/// dataGridView.SetColumn("CF_ADDR", GridColumnType.TEXT, "地址", 75, false, "");
		/// dataGridView.SetColumn("CF_COUNTRY", GridColumnType.TEXT, "国家", 75, false, "");
		/// dataGridView.SetColumn("CF_20", GridColumnType.CHECK, "是否紧急", 75, false, "");//核取方块表格
		/// dataGridView.SetColumn("CF_21", GridColumnType.TEXT, "备注", 75, false, "");
		/// dataGridView.SetColumn("CF_22", GridColumnType.SELECT, "用户自定义", 75, false, "CF_22", "SELECT CODE,NAME FROM BSPUBCODE WHERE TABLENAME = 'CARDFILE' AND COLUMNNAME = 'CF_22' ORDER BY CODE", "CF_22");//自定义表格
		/// dataGridView.InitGridView();
		/// 
		/// 设置当列类型是LOOKUP或SELECT时，你必须对这个表格加入DataRequireEvent事件，实现对下拉表格及弹出表格的数据获取，如果不添加则对下拉表格无效
		/// </summary>
		public void InitGridView()
		{
			// Without a style table nothing is changed, not even the existing columns.
			if (_myStyle == null)
				return;
			this.SuspendLayout();
			// Existing columns are removed, so calling this again rebuilds the grid from the
			// current style rows.
			Columns.Clear();
			RowHeadersWidth = 22;
			ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
			EditMode = DataGridViewEditMode.EditOnEnter; //EditOnEnter表示编辑模式
			AlternatingRowsDefaultCellStyle.BackColor = Color.LightYellow;
			this.CausesValidation = false;
			DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(MyDataGridView_DataError);
			AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;	//自动调整样式为不
			AutoSize = false;

			// Sorting the default view by sequence number fixes the column order. An assigned
			// style table must therefore have a GS_COL_SORT column, or setting Sort throws; the
			// sort also stays on that table's DefaultView afterwards.
			DataView dv = this._myStyle.DefaultView;
			dv.Sort = "GS_COL_SORT";

			for (int i = 0; i < dv.Count; i++)
			{
				try
				{
					AddColumn(dv[i]);//添加列
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			this.ResumeLayout();
		}
		/// <summary>
		/// 添加列
		/// </summary>
		/// <param name="colRow"></param>
		private void AddColumn(DataRowView colRow)
		{
			if (colRow == null) return;

			// The type text is upper-cased and trimmed before the switch, so "stylekingtext "
			// matches "STYLEKINGTEXT".
			string styleType = colRow["GS_COL_TYPE"].ToString().ToUpper().Trim();//列类型
			string styleField = colRow["GS_COL_FIELD"].ToString().Trim();
			string styleHeadText = colRow["GS_COL_HEAD"].ToString().Trim();
			// The width must convert to an integer, so a DBNull width throws InvalidCastException
			// and stops InitGridView. A width of 0 hides the column further down.
			Int32 styleWidth = Convert.ToInt32(colRow["GS_COL_WIDTH"]);
			string styleTag = colRow["GS_COL_TAG"].ToString().Trim();
			DataGridViewColumn col = null;

			switch (styleType)
			{
				// Lookup combo: the grid asks the host for the list by raising DataRequireEvent
				// with the column's query. The list is attached only if the handler sets Result
				// and the returned table has a column named like this field, which then serves as
				// both the shown text and the value.
				case "STYLEKINGCOMBO":
					col = new DataGridViewComboBoxColumn();   //LookfupCombo形式
					string strInitSQL = colRow["GS_COMBO_SQL"].ToString();
					try
					{
						if (!string.IsNullOrEmpty(strInitSQL))
						{
							if (DataRequireEvent != null)
							{
								MyEventArgs model = new MyEventArgs(strInitSQL);
								DataRequireEvent(this, model);
								if (model.Result)
								{
									if (model.ResultData != null && model.ResultData.Columns.Contains(styleField))
									{
										((DataGridViewComboBoxColumn)col).DisplayMember = styleField;
										((DataGridViewComboBoxColumn)col).ValueMember = styleField;
										((DataGridViewComboBoxColumn)col).DataSource = model.ResultData;
									}
								}
							}
							else
								MessageBox.Show("This is a message from column type of STYLEKINGCOMBO, you are missing the event of DataRequireEvent, you will see this message till you add the event in.");
						}
					}
					catch (Exception ex)
					{
						throw ex;
					}
					break;
				case "STYLEKINGTEXT":
					col = new DataGridViewTextBoxColumn();
					break;
				// The integer and decimal kinds use the project's own numeric column types,
				// aligned right.
				case "STYLEKINGINT":
					col = new DataGridViewIntColumn();
					col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					break;
				case "STYLEKINGDOUBLE":
					col = new DataGridViewDecimalColumn();
					col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					break;
				// Date kind: a read-only text-and-image cell whose Tag holds the date format
				// string. OnCellClick opens the date window for it when the click lands on the
				// image area at the right.
				case "STYLEKINGDATE":
					col = new DataGridViewMyTextAndImageColumn();
					col.ReadOnly = true;
					((DataGridViewMyTextAndImageColumn)col).Image = ZXControls.Resource1.VISTA1;
					((DataGridViewMyTextAndImageColumn)col).Tag = styleTag;	//日期格式TAG
					((DataGridViewMyTextAndImageColumn)col).TagType = "STYLEKINGDATE";
					break;
				// The checkbox kind is read-only so typing never edits it; OnCellClick toggles its
				// value between 1 and 0 instead.
				case "STYLEKINGCHECK":
					col = new MyCheckboxColumn();

					((MyCheckboxColumn)col).Image = ZXControls.Resource1.VISTA1;

					col.ReadOnly = true;
					break;
				// Selection kind: a read-only text-and-image cell that carries the popup's data
				// query, the comma-separated linked columns and a style identifier. OnCellClick
				// uses all three.
				case "STYLEKINGSELECT":
					col = new DataGridViewMyTextAndImageColumn();
					col.ReadOnly = true;
					((DataGridViewMyTextAndImageColumn)col).Image = ZXControls.Resource1.VISTA1;
					((DataGridViewMyTextAndImageColumn)col).SqlData = colRow["GS_COMBO_SQL"].ToString();
					((DataGridViewMyTextAndImageColumn)col).EffectFields = colRow["GS_COMBO_EFFECT"].ToString();
					((DataGridViewMyTextAndImageColumn)col).StyleID = styleTag;
					((DataGridViewMyTextAndImageColumn)col).TagType = "STYLEKINGSELECT";
					break;
				// Unknown kinds, including an empty type, get a read-only text column on a grey
				// background.
				default:
					col = new DataGridViewTextBoxColumn();
					col.DefaultCellStyle.BackColor = Color.WhiteSmoke;
					col.ReadOnly = true;
					break;
			}

			if (col != null)
			{
				// An empty field name leaves the column unbound.
				if (!string.IsNullOrEmpty(styleField))
					col.DataPropertyName = styleField;
				col.HeaderText = styleHeadText;
				col.Name = styleField;
				col.SortMode = DataGridViewColumnSortMode.Automatic;
				// A width of 0 hides the column rather than giving it zero width. Hidden columns
				// are skipped by the navigation and search helpers below.
				if (styleWidth == 0)
					col.Visible = false;
				else
					col.Width = styleWidth;
				col.DefaultCellStyle.NullValue = null;
				Columns.Add(col);
			}
		}
		/// <summary>
		/// 获取那行中第一个可见的单元格
		/// </summary>
		/// <param name="rowIndex"></param>
		/// <returns></returns>
		private DataGridViewCell GetFirstVisibleCell(int rowIndex)
		{
			// Returns null when the row index is past the end or every cell in the row is hidden;
			// callers pass a non-negative index.
			DataGridViewCell ret = null;
			if (rowIndex < this.RowCount)
			{
				for (int i = 0; i < this.Columns.Count; i++)
				{
					if (Rows[rowIndex].Cells[i].Visible)
					{
						ret = Rows[rowIndex].Cells[i];
						break;
					}
				}
			}
			return ret;
		}
		/// <summary>
		/// gridView运行时产生的异常，消息抑制
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MyDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			if (e.Context.ToString().IndexOf("display") > -1 || e.Context.ToString().IndexOf("formatting") >= -1)
			{

				return;
			}
			e.ThrowException = true;

		}

		/// <summary>
		/// 转换对象为字符串
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		private string ConvertObjectToString(object obj)
		{
			// Both null and DBNull map to an empty string, so a change between them counts as no
			// change in GetFieldsClassObject.
			string strRet = string.Empty;
			if (obj != null && obj != DBNull.Value)
				strRet = obj.ToString();

			return strRet;
		}
		/// <summary>
		/// 检查格式列的列名是否存在某个列表中
		/// </summary>
		/// <param name="strField"></param>
		/// <param name="dtStruct"></param>
		/// <returns></returns>
		private bool IfFeildInList(string strField, DataTable dtStruct)
		{
			// Looks for a row whose name column equals the field in the column list returned by
			// the host. Any error in the filter, or a table without a name column, yields false.
			bool bRet = false;
			try
			{
				DataRow[] drs = dtStruct.Select("name='" + strField + "'");
				if (drs.Length > 0)
					bRet = true;
			}
			catch (System.Exception)
			{
			}
			return bRet;
		}
		/// <summary>
		/// 根据表格名称返回行版本语句，所有版本语句
		///1.如果为增加版本，则返回增加集合；
		///2.如果为删除版本，则返回减去集合
		///3.如果为更新版本，不但返回修改过的数据集，同时还返回主建值
		/// </summary>
		/// <param name="TableName"></param>
		/// <param name="RowIndex"></param>
		/// <returns></returns>
		public FieldsClass GetFieldsClassObject(string TableName, int RowIndex)
		{
			// Needs both a data source and a CommitData snapshot; without either it returns null.
			if (DataSource == null)
				return null;
			if (_dtChanged == null)
				return null;
			MyEventArgs rcv = null;
			if (DataRequireEvent != null)
			{
				// Asks the host for the table's column names and type codes from the SQL Server
				// system catalog. Quotes in the table name are doubled so the name stays a single
				// string literal.
				rcv = new MyEventArgs("SELECT NAME,XTYPE FROM SYSCOLUMNS WHERE ID = (SELECT ID FROM SYSOBJECTS WHERE NAME = '" + (TableName ?? string.Empty).Replace("'", "''") + "')");
				DataRequireEvent(this, rcv);
			}
			else
				MessageBox.Show("This is a message from DataGridView, you are missing the event of DataRequireEvent, you will see this message till you add the event in.");
			// A missing handler, a handler that leaves Result false, or a reply with no rows makes
			// the whole call return null.
			if (rcv == null || !rcv.Result || rcv.ResultData.Rows.Count == 0)
				return null;

			FieldsClass fields = new FieldsClass(TableName);	//表格名称
			// A row index past the end of the snapshot returns a field set that holds only the
			// table name and the default status.
			if (_dtChanged.Rows.Count > RowIndex)
			{
				// The row state decides what is collected: added rows give every matching column,
				// modified rows give only changed columns plus the keys, and deleted rows give
				// only the keys.
				fields.RowStatus = _dtChanged.Rows[RowIndex].RowState;	//表格状态
				#region RowState==Added
				for (int i = 0; i < _dtChanged.Columns.Count; i++)	//表格
				{
					// Only columns that also exist in the database table are collected, so
					// grid-only or computed columns are left out.
					if (this.IfFeildInList(_dtChanged.Columns[i].ColumnName, rcv.ResultData))
					{
						if (fields.RowStatus == DataRowState.Added)
						{
							object value = _dtChanged.Rows[RowIndex][_dtChanged.Columns[i].ColumnName];
							if (value == null || value == DBNull.Value)
							{
								// Null date and numeric values are passed as the literal "ZXNULL"
								// instead of DBNull. Null values of other types pass through
								// unchanged.
								string strTypeName = _dtChanged.Columns[i].DataType.Name.ToUpper();
								if (strTypeName == "DATETIME" || strTypeName == "INT16" || strTypeName == "INT32" || strTypeName == "DECIMAL" || strTypeName == "DATETIME")
									fields.SetField(_dtChanged.Columns[i].ColumnName, "ZXNULL", false);
								else
									fields.SetField(_dtChanged.Columns[i].ColumnName, _dtChanged.Rows[RowIndex][_dtChanged.Columns[i].ColumnName], false);
							}
							else
								fields.SetField(_dtChanged.Columns[i].ColumnName, _dtChanged.Rows[RowIndex][_dtChanged.Columns[i].ColumnName], false);
						}
						else if (fields.RowStatus == DataRowState.Modified)
						{
							// The original and current versions are compared as text through
							// ConvertObjectToString, so a decimal going from 5 to 5.0 counts as
							// changed, but null to DBNull does not.
							object oldValue = _dtChanged.Rows[RowIndex][_dtChanged.Columns[i].ColumnName, DataRowVersion.Original];
							object newValue = _dtChanged.Rows[RowIndex][_dtChanged.Columns[i].ColumnName, DataRowVersion.Current];
							if (ConvertObjectToString(oldValue) != ConvertObjectToString(newValue))
							{
								if (newValue == null || newValue == DBNull.Value)
								{
									string strTypeName = _dtChanged.Columns[i].DataType.Name.ToUpper();
									if (strTypeName == "DATETIME" || strTypeName == "INT16" || strTypeName == "INT32" || strTypeName == "DECIMAL" || strTypeName == "DATETIME")
										fields.SetField(_dtChanged.Columns[i].ColumnName, "ZXNULL", false);
									else
										fields.SetField(_dtChanged.Columns[i].ColumnName, newValue, false);
								}
								else
									fields.SetField(_dtChanged.Columns[i].ColumnName, newValue, false);
							}
						}
					}
				}
				#endregion
				#region RowState==Modified,Deleted
				// Keys come from the Original version. A modified key therefore still locates the
				// stored row, and a deleted row, whose Current version can't be read, can still
				// supply its keys.
				if (fields.RowStatus == DataRowState.Modified || fields.RowStatus == DataRowState.Deleted)
				{
					if (!string.IsNullOrEmpty(_keyFields))
					{
						string[] arrKey = _keyFields.Split(',');
						for (int i = 0; i < arrKey.Length; i++)
						{
							// The last argument marks these as key fields. A name in KeyFields
							// that is missing from the snapshot throws.
							fields.SetField(arrKey[i], _dtChanged.Rows[RowIndex][arrKey[i], DataRowVersion.Original], true);
						}
					}
				}
				#endregion
				return fields;
			}
			return fields;
		}
		/// <summary>
		/// 在Row绘制完后，进行的附加动作
		/// </summary>
		/// <param name="e"></param>
		protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
		{
			base.OnRowPostPaint(e);
			if (_showRowNo == false)
				return;
			try
			{
				SolidBrush b = new SolidBrush(RowHeadersDefaultCellStyle.ForeColor);
				// Row numbers are 1-based and padded to two characters: row index 4 draws " 5".
				// They are drawn at the row's left edge, 5 pixels down, in the grid's font where
				// the row style has none (Mono leaves it null).
				string RowNumberString = (e.RowIndex + 1).ToString().PadLeft(2, ' ');
				e.Graphics.DrawString(RowNumberString, e.InheritedRowStyle.Font ?? this.Font, b, e.RowBounds.Location.X, e.RowBounds.Location.Y + 5);
				b.Dispose();

			}
			catch (Exception ex)
			{
				throw ex;
			}

		}
		/// <summary>
		/// 在Cell鼠标进入时，进行的附加动作(刷新Image图标)
		/// </summary>
		/// <param name="e"></param>
		protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
		{
			base.OnCellMouseEnter(e);
			if (e.RowIndex != -1 && e.ColumnIndex != -1)
			{
				// Only cells whose class name is exactly TextAndImageCell are repainted on enter
				// and leave, so their image can follow the hover state; header cells (index -1)
				// are skipped.
				if (this.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType().Name.ToUpper() == "TEXTANDIMAGECELL")
				{
					InvalidateCell(this.Rows[e.RowIndex].Cells[e.ColumnIndex]);
				}
			}
		}
		/// <summary>
		/// 在Cell鼠标离开时，进行的附加动作(刷新Image图标)
		/// </summary>
		/// <param name="e"></param>
		protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
		{
			base.OnCellMouseLeave(e);
			if (e.RowIndex != -1 && e.ColumnIndex != -1)
			{
				if (this.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType().Name.ToUpper() == "TEXTANDIMAGECELL")
				{
					InvalidateCell(this.Rows[e.RowIndex].Cells[e.ColumnIndex]);
				}
			}
		}
		/// <summary>
		/// 在Cell点击时，进行的附加动作
		///点击的目地是弹出一个CellSelect小窗体，并让它与当前Cell所在的位置同坐标。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnCellClick(DataGridViewCellEventArgs e)
		{
			base.OnCellClick(e);
			if (e.RowIndex == -1 || e.ColumnIndex == -1)
			{
				return;
			}
			// The check is on the base type's name. The cast below assumes every column that
			// passes it is a DataGridViewMyTextAndImageColumn with TextAndImageCell cells.
			if (this.Columns[e.ColumnIndex].GetType().BaseType.Name.ToUpper() == "TEXTANDIMAGECOLUMN")
			{
				DataGridViewMyTextAndImageColumn col = (DataGridViewMyTextAndImageColumn)this.Columns[e.ColumnIndex];
				TextAndImageCell cell = (TextAndImageCell)this.Rows[e.RowIndex].Cells[e.ColumnIndex];
				// Only a click whose recorded X lies within 20 of the column's right edge goes on.
				// With width 100, an X of 85 opens a window and an X of 70 returns.
				if (cell.ClickX < col.Width - 20)
					return;
				if (col.TagType == "STYLEKINGSELECT")
				{
					// Both requests start out empty, so a column with no style identifier or no
					// query passes a null table for that part to the window.
					MyEventArgs rcv = new MyEventArgs("");
					if (!string.IsNullOrEmpty(col.StyleID))
					{
						rcv = new MyEventArgs(col.StyleID);	//表格式样编号
						// Tag "ID" tells the handler that this text is a style identifier, not a
						// query.
						rcv.Tag = "ID";
						if (DataRequireEvent != null)
							DataRequireEvent(this, rcv);
						else
							MessageBox.Show("This is a message from column type of DataGridViewMyButtonColumn,for the grid style data, you are missing the event of DataRequireEvent, you will see this message till you add the event in.");
					}
					MyEventArgs rcv1 = new MyEventArgs("");
					if (!string.IsNullOrEmpty(col.SqlData))
					{
						rcv1 = new MyEventArgs(col.SqlData);	//弹出窗体的数据源
						if (DataRequireEvent != null)
							DataRequireEvent(this, rcv1);
						else
							MessageBox.Show("This is a message from column type of DataGridViewMyButtonColumn,for the select data, you are missing the event of DataRequireEvent, you will see this message till you add the event in.");
					}
					frmCellSelect frm = new frmCellSelect();
					frm.SetData(rcv.ResultData, rcv1.ResultData);//设置格式表、数据集表

					Rectangle rect = this.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
					// The cell rectangle is turned into screen coordinates so the window opens
					// just below the cell.
					rect.Location = this.PointToScreen(rect.Location);

					frm.Left = rect.Location.X;
					frm.Top = rect.Location.Y + rect.Height;
					frm.Text = this.Columns[e.ColumnIndex].HeaderText;
					// On OK, the value from the chosen row's column of the same name is written to
					// the cell. Each linked column is then copied from the same-named column of
					// the chosen row, so every linked name must exist in both grids or the lookup
					// throws.
					if (frm.ShowDialog() == DialogResult.OK)
					{
						this[e.ColumnIndex, e.RowIndex].Value = frm.GetSelectRow().Cells[col.Name].Value;
						if (col.EffectFields.Trim().Length > 0)
						{
							string[] strArray = col.EffectFields.Split(',');
							foreach (string s in strArray)
							{
								//当Cell中的数据编号发生变化时，相同表格的其他相关的Cell跟着变化 在这里都指当前行
								this.Rows[e.RowIndex].Cells[s].Value = frm.GetSelectRow().Cells[s].Value;
							}
						}
					}
				}
				else if (col.TagType == "STYLEKINGDATE")
				{
					//日期选择窗口
					frmCellDateTime f = new frmCellDateTime();
					f.Value = cell.Value;

					//取得该单元格的位置
					Rectangle rect = this.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
					//取得该单元格在屏幕上的坐标
					rect.Location = this.PointToScreen(rect.Location);
					//设置日期选择窗口跟该单元格对齐
					f.Left = rect.Location.X;
					f.Top = rect.Location.Y + rect.Height;
					//设置窗口的标题为单元格的样式定义标题的文本
					f.Text = this.Columns[e.ColumnIndex].HeaderText;
					//设置日期输入窗口的日期显示格式
					f.FormatString = col.Tag == null ? "" : col.Tag.ToString();
					//如果日期选择没问题
					if (f.ShowDialog() == DialogResult.OK)
					{
						//判断是否存null
						if (f.IsNull)
							cell.Value = DBNull.Value;
						else
						{
							//判断自定义数据样式格式是否合法
							if (col.Tag != null && col.Tag != DBNull.Value)
								cell.Value = Convert.ToDateTime(f.Value).ToString(col.Tag.ToString());
							else
								cell.Value = f.Value;
						}
					}
				}
			}
			else if (this.Columns[e.ColumnIndex].GetType().Name.ToUpper() == "MYCHECKBOXCOLUMN")
			{
				// Toggle: a value of 1 or "true" in any case becomes 0, and anything else, null
				// and DBNull included, becomes 1.
				bool bFlag = false;
				MyCheckboxCell cell = (MyCheckboxCell)this.Rows[e.RowIndex].Cells[e.ColumnIndex];
				if (cell.Value != null && cell.Value != DBNull.Value)
				{
					if (cell.Value.ToString() == "1" || cell.Value.ToString().ToUpper() == "TRUE")
						bFlag = true;
				}
				cell.Value = bFlag ? 0 : 1;
			}
		}
		/// <summary>
		/// 在Cell完成编辑后，进行的附加动作
		/// </summary>
		/// <param name="e"></param>
		protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
		{
			base.OnCellEndEdit(e);
			try
			{
				//为Combox选值时，可响应此事件  
				if (e.RowIndex != -1 && this.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType().Name.ToUpper() == "DATAGRIDVIEWCOMBOBOXCELL")
				{
					// After a combo edit, the chosen value is looked up in the column's list
					// table. Every other list column whose name matches a grid column is copied
					// into the current row, e.g. picking a CODE fills NAME from the same list row.
					DataGridViewComboBoxColumn col = (DataGridViewComboBoxColumn)this.Columns[e.ColumnIndex];
					if (col.DataSource != null)
					{
						// Quotes in the value are doubled for the filter, and the cast expects the
						// list to be a DataTable. Any failure here, such as a null current value,
						// ends in the empty catch below and changes nothing.
						DataRow[] drs = ((DataTable)col.DataSource).Select(col.ValueMember + " = '" + this.CurrentCell.Value.ToString().Replace("'", "''") + "'");
						if (drs.Length > 0)
						{
							for (int i = 0; i < drs[0].Table.Columns.Count; i++)
							{
								string strFieldName = drs[0].Table.Columns[i].ColumnName;
								if (strFieldName != col.ValueMember)
								{
									if (Columns.Contains(strFieldName))	//如果联动与其它Combox反绑
									{
										this.CurrentRow.Cells[strFieldName].Value = drs[0][strFieldName];
									}
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// 在编辑控件显示时，进行的附加动作
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
		{
			base.OnEditingControlShowing(e);
			// Mono's combo editor starts on the list's first item, not the cell's value, and writes
			// that item back when the cell is left; it is put on the cell's value here. While the
			// grid binds, Mono opens the editor before the value can be read (null).
			if (e.Control is ComboBox && this.CurrentCell.Value != null)
				((ComboBox)e.Control).SelectedValue = this.CurrentCell.Value;
		}
		#endregion
		/// <summary>
		/// 选择下一个具有编辑权限的单元格
		/// </summary>
		public void SelectNextEditableCell()
		{
			if (this.Rows.Count > 0)
			{
				// The search starts one column to the right of the current cell in the current
				// row, then goes on row by row from the first column, without wrapping back to the
				// top.
				int startColumn=0;
				int startRow = 0;
				if (this.CurrentCell != null)
					startColumn = this.CurrentCell.ColumnIndex+1;
				if (this.CurrentRow != null)
					startRow = this.CurrentRow.Index;
				bool bFund = false;
				// Example: with 5 columns and the current cell at row 2, column 3, it checks row 2
				// column 4, then row 3 columns 0 to 4, and so on. Nothing changes if no editable,
				// visible cell remains.
				for (; startRow < this.RowCount; startRow++, startColumn = 0)
				{
					for (int i = startColumn; i < this.Columns.Count; i++)
					{
						if (!this.Rows[startRow].Cells[i].ReadOnly && this.Rows[startRow].Cells[i].Visible)
						{
							this.CurrentCell = this.Rows[startRow].Cells[i];
							bFund = true;
							// Editing is started only in EditOnEnter mode, which InitGridView
							// sets.
							if (this.EditMode == DataGridViewEditMode.EditOnEnter)
								BeginEdit(false);
							break;
						}
					}
					if (bFund)
						break;

				}
			}
		}
		/// <summary>
		/// 选择制定行中的第一个具有编辑权限
		/// </summary>
		/// <param name="rowIndex"></param>
		public void SelectFirstEditableCell(int rowIndex)
		{
			// Nothing happens past the last row, or when every cell in the row is read-only or
			// hidden.
			if (rowIndex < this.RowCount)
			{
				for (int i = 0; i < this.Columns.Count; i++)
				{
					if (!this.Rows[rowIndex].Cells[i].ReadOnly && this.Rows[rowIndex].Cells[i].Visible)
					{
						this.CurrentCell = this.Rows[rowIndex].Cells[i];
						if (this.EditMode == DataGridViewEditMode.EditOnEnter)
							BeginEdit(false);
						break;
					}
				}
			}
		}
		/// <summary>
		/// 将当前的记录指向最后一行
		/// </summary>
		public void MoveToLastRow()
		{
			if (this.RowCount > 0)
			{
				// When all columns are hidden, GetFirstVisibleCell gives null, and setting
				// CurrentCell to null clears the current cell.
				this.CurrentCell = this.GetFirstVisibleCell(this.RowCount - 1);
				this.Rows[this.RowCount - 1].Selected = true;
			}
		}
		/// <summary>
		/// 将当前的记录指向第一行
		/// </summary>
		public void MoveToFirstRow()
		{
			if (this.RowCount > 0)
			{
				this.CurrentCell = this.GetFirstVisibleCell(0);
				this.Rows[0].Selected = true;
			}
		}

		/// <summary>
		/// 将当前的记录指向指定行
		/// </summary>
		/// <param name="rowIndex"></param>
		public void MoveToRow(int rowIndex)
		{
			// Only marks the row as selected; the current cell and the edit position stay where
			// they are.
			if (this.RowCount > rowIndex)
				this.Rows[rowIndex].Selected = true;
		}
		/// <summary>
		/// 按照指定的列查找出最大值
		/// </summary>
		/// <param name="ColumnName"></param>
		/// <returns></returns>
		public int GetColumnMaxValue(string ColumnName)
		{
			// The result starts at 0 and is never negative: values -3 and -1 give 0. Null, empty
			// and non-integer cells are skipped through the catch.
			int iRet = 0;
			if (this.RowCount > 0)
			{
				if (Columns.Contains(ColumnName))
				{
					for (int i = 0; i < this.RowCount; i++)
					{
						try
						{
							if (this.Rows[i].Cells[ColumnName].Value.ToString() != string.Empty)
							{
								if (Convert.ToInt32(this.Rows[i].Cells[ColumnName].Value) > iRet)
									iRet = Convert.ToInt32(this.Rows[i].Cells[ColumnName].Value);
							}
						}
						catch (Exception)
						{
						}
					}
				}
			}
			return iRet;
		}
		/// <summary>
		/// 获取选择行的数据通过DataGridViewRow.Cells
		/// </summary>
		/// <param name="ColumnName"></param>
		/// <returns></returns>
		public object GetCurrentRowCellValue(string ColumnName)
		{
			object objRet = null;
			if (this.CurrentRow != null)
			{
				try
				{
					// An unknown column name throws here and yields null, the same as a cell whose
					// value is null.
					objRet = this.CurrentRow.Cells[ColumnName].Value;
				}
				catch (Exception)
				{
				}
			}
			return objRet;
		}

		public object GetCurrentRowCellValue(string ColumnName, object DefaultValue)
		{
			// Null and DBNull both give the default, e.g. an empty cell with a default of 0 gives
			// 0.
			object objRet = GetCurrentRowCellValue(ColumnName);
			if (objRet == null || objRet == DBNull.Value)
				objRet = DefaultValue;
			return objRet;
		}
		/// <summary>
		/// 提交数据的改变
		/// </summary>
		public void CommitData()
		{
			DataGridViewCell dgvCell;
			// Moving the current cell away and back pushes any pending edit into the bound row.
			// With a single row, the new-row line is turned on briefly so there is a second row to
			// move to, then set back as it was. Under Mono that line becomes a real row of the bound
			// table, so there the pending edit is ended and pushed into the bound row instead.
			if (this.RowCount == 1 && Type.GetType("Mono.Runtime") != null)
			{
				this.EndEdit();
				if (DataSource != null)
					this.BindingContext[DataSource].EndCurrentEdit();
			}
			else if (this.RowCount == 1)
			{
				bool bAllowAdd = AllowUserToAddRows;
				AllowUserToAddRows=true;
				this.MoveToLastRow();
				this.MoveToFirstRow();
				AllowUserToAddRows=bAllowAdd;
			}
			else if (this.RowCount > 1)
			{
				// With several rows, the current cell moves to another row and back: from row 0 it
				// goes to row 1, otherwise to the first displayed cell.
				if (this.CurrentRow != null && this.CurrentRow.Index == 0)
				{
					dgvCell = this.CurrentCell;
					this.CurrentCell = this.GetFirstVisibleCell(1);
					this.CurrentCell = dgvCell;
				}
				else
				{
					dgvCell = this.CurrentCell;
					this.CurrentCell = this.FirstDisplayedCell;
					this.CurrentCell = dgvCell;
				}
			}
			DataView dv = null;
			// A DataTable (a typed one too) or a DataView; any other source, or none, leaves dv null
			// and no change set.
			if(DataSource is System.Data.DataTable)
				dv=((System.Data.DataTable)DataSource).DefaultView;
			else if(DataSource is System.Data.DataView)
				dv=(System.Data.DataView)DataSource;
			// GetChanges returns a separate table, or null when nothing changed, and then
			// EffectRowsCount reports 0 and GetFieldsClassObject returns null. Later edits don't
			// touch this snapshot until CommitData runs again.
			_dtChanged = dv == null ? null : dv.Table.GetChanges();
		}
		/// <summary>
		/// 接受DataGridView中的改变到DataTable或DataView
		/// </summary>
		public void AcceptChanges()
		{
			// Marks every row of the bound table as unchanged and removes deleted rows, so a later
			// CommitData finds nothing unless new edits follow. The earlier snapshot in _dtChanged
			// is kept.
			DataView dv = null;
			try
			{
				if (DataSource is System.Data.DataTable)
					dv = ((System.Data.DataTable)DataSource).DefaultView;
				else if (DataSource is System.Data.DataView)
					dv = (System.Data.DataView)DataSource;
			}
			catch (Exception)
			{
			}
			if(dv!=null)
				dv.Table.AcceptChanges();
		}
		/// <summary>
		/// 依据指定的字符串从Grid的Cell中查找首次含有相符的Cell
		/// </summary>
		/// <param name="SearchString"></param>
		/// <returns></returns>
		public DataGridViewCell SearchString(string SearchString)
		{
			DataGridViewCell dgvCell = null;
			bool findSomeone = false;
			// The search starts at the cell after the current one and scans rows top to bottom
			// without wrapping. With no current cell it starts at row 0, column 0.
			int Row = 0;
			int Col = -1;
			if (this.CurrentCell != null)
			{
				Col = this.CurrentCell.ColumnIndex;
				Row = this.CurrentCell.RowIndex; ;
			}
			for (int i = Row; i < this.RowCount; i++)
			{
				for (int j = Col + 1; j < this.Columns.Count; j++)
				{
					if (GetCell(j, i) != null && GetCell(j, i).Visible)
					{
						// Matching is a case-insensitive substring test on the cell's text, with
						// null and DBNull read as empty. An empty search string matches the first
						// visible cell scanned.
						if (ConvertObjectToString(GetCell(j, i).Value).ToUpper().IndexOf(SearchString.ToUpper()) != -1)
						{
							dgvCell = GetCell(j, i);
							findSomeone = true;
							break;
						}
					}
				}
				// Rows after the first one scanned start again from column 0.
				Col = -1;
				if (findSomeone)
					break;
			}
			return dgvCell;
		}
		/// <summary>
		/// 等同于GetCell DataGridView[ColumnIndex, RowIndex]通过列编号
		/// </summary>
		/// <param name="columnIndex"></param>
		/// <param name="rowIndex"></param>
		/// <returns></returns>
		public DataGridViewCell GetCell(int columnIndex, int rowIndex)
		{
			DataGridViewCell dgvCell = null;
			try
			{
				// Indexes past the end give null, and negative ones throw inside and are caught,
				// which also gives null.
				if (rowIndex < this.RowCount && columnIndex < this.Columns.Count)
					dgvCell = this.Rows[rowIndex].Cells[columnIndex];
			}
			catch(Exception)
			{
				
			}
			return dgvCell;
		}
		/// <summary>
		/// 等同于GetCell DataGridView[ColumnIndex, RowIndex]通过列名
		/// </summary>
		/// <param name="ColumnName"></param>
		/// <param name="rowIndex"></param>
		/// <returns></returns>
		public DataGridViewCell GetCell(string ColumnName, int rowIndex)
		{
			DataGridViewCell dgvCell = null;
			try
			{
				// Unknown column names and bad row indexes both give null.
				if (this.Columns.Contains(ColumnName))
					dgvCell = this.Rows[rowIndex].Cells[ColumnName];
			}
			catch(Exception)
			{
				
			}
			return dgvCell;
		}
		/// <summary>
		/// 通过列名获取该列在指定行的Cell的值
		/// </summary>
		/// <param name="ColumnName"></param>
		/// <param name="rowIndex"></param>
		/// <returns></returns>
		public object GetCellValue(string ColumnName, int rowIndex)
		{
			// Null comes back both for a missing cell and for a cell whose value is null.
			DataGridViewCell dgvCell = GetCell(ColumnName, rowIndex);
			if (dgvCell == null)
				return null;
			return dgvCell.Value;
		}
		/// <summary>
		/// 获得数据源的视图DataView
		/// </summary>
		/// <returns></returns>
		public DataView GetDataSourceView()
		{
			// Only DataView and DataTable sources are recognised, the same as in CommitData; any
			// other source gives null.
			if (DataSource != null)
			{
				if (DataSource is System.Data.DataView)
					return (DataView)DataSource;
				else if (DataSource is System.Data.DataTable)
					return ((DataTable)DataSource).DefaultView;
				else
					return null;
			}
			else
				return null;
		}
		/// <summary>
		/// 获得数据源的数据表DataTable
		/// </summary>
		/// <returns></returns>
		public DataTable GetDataSourceTable()
		{
			if (DataSource != null)
			{
				// For a DataView source this returns the view's underlying table, so the view's
				// row filter and sort do not apply to it.
				if (DataSource is System.Data.DataView)
					return ((DataView)DataSource).Table;
				else if (DataSource is System.Data.DataTable)
					return (DataTable)DataSource;
				else
					return null;
			}
			else
				return null;
		}
	}
}
