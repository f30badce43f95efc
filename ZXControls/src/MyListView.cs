/*
 * Fills a list view from a DataTable using column definitions recorded beforehand. Each SetHead
 * call appends one definition row (source field, caption, width) to a private table and numbers it
 * in call order. Init rebuilds the header columns from those rows sorted by that number, then adds
 * one item per source row. The first defined field becomes the item text and the rest become
 * sub-items in the same order, so SetHead and DataSource must be set before Init.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace ZXControls
{
    public class MyListView:System.Windows.Forms.ListView
    {
        private DataTable _dataHead = null;
        private DataTable _dataSource;
        /// <summary>
        /// The next sequence number for SetHead. It is set to 1 when the definition table is first
        /// created, so columns keep call order.
        /// </summary>
        private int _fieldID = 0;
        /// <summary>
        /// 表格中需要显示的数据源信息
        /// </summary>
        public DataTable DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }
        public MyListView()
        {
            
        }
        /// <summary>
        /// 设置显示表头信息
        /// </summary>
        /// <param name="FieldName"></param>
        /// <param name="FieldShow"></param>
        /// <param name="ColumnWidth"></param>
        public void SetHead(string FieldName, string FieldShow, int ColumnWidth)
        {
            if (_dataHead == null)
            {
                _dataHead = CreateTable();
                _fieldID = 1;
            }
            DataRow dr = _dataHead.NewRow();
            dr["FieldID"] = _fieldID;
            dr["FieldName"] = FieldName;
            dr["FieldShow"] = FieldShow;
            dr["FieldWidth"] = ColumnWidth;
            _dataHead.Rows.Add(dr);
            _fieldID++;
        }
        /// <summary>
        /// Falls back to 100 when the text doesn't convert, so an empty width gives 100 and "80"
        /// gives 80.
        /// </summary>
        private int GetWidth(string strWidth)
        {
            int res = 100;
                
            try
            {
                res = Convert.ToInt32(strWidth);
            }
            catch
            {
            }
            return res;
        }
        /// <summary>
        /// 初始化LIST
        /// </summary>
        public void Init()
        {
            this.Items.Clear();
            this.Columns.Clear();
            DataView dv = null;
            if (_dataHead != null && _dataHead.Rows.Count>0)
            {
                dv = _dataHead.DefaultView;
                dv.Sort = "FieldID";
                for (int k = 0; k < dv.Count; k++)
                {
                    this.Columns.Add(dv[k]["FieldShow"].ToString(), GetWidth(dv[k]["FieldWidth"].ToString()), HorizontalAlignment.Center);
                }
            }
            // Rows are added only when at least one header definition exists, because dv is still
            // null otherwise.
            if (_dataSource != null && this.DataSource.Rows.Count>0 && dv!=null)
            {
                foreach (DataRow dr in _dataSource.Rows)
                {
                    // A row whose defined field is missing from the source table throws on lookup
                    // and is skipped whole, so no partial item is added.
                    try
                    {
                        ListViewItem item = new ListViewItem(dr[dv[0]["FieldName"].ToString()].ToString());

                        for (int k = 1; k < dv.Count; k++)
                        {
                            item.SubItems.Add(dr[dv[k]["FieldName"].ToString()].ToString());
                        }
                        this.Items.Add(item);
                    }
                    catch
                    {
                    }
                }
            }
        }
        private DataTable CreateTable()
        {
            DataTable dtRet = new DataTable();
            dtRet.Columns.Add("FieldID", typeof(int));
            dtRet.Columns.Add("FieldName", typeof(string));
            dtRet.Columns.Add("FieldShow", typeof(string));
            dtRet.Columns.Add("FieldWidth", typeof(int));
            return dtRet;
        }
    }
}
