/*
 * A button grid column that adds three plain string settings, each a backing field behind a
 * pass-through property: the query that fills a selection window, a comma-separated list of linked
 * column names, and a style-table number. It has no behaviour of its own beyond what the base
 * button column provides.
 */
using System.Windows.Forms;

namespace ZXControls
{
    /// <summary>
    /// 带选择数据源、联动列与样式编号的按钮列
    /// </summary>
    class DataGridViewMyButtonColumn : DataGridViewButtonColumn
    {
        private string _sqlData;
        /// <summary>
        /// 初始化窗口的sql语句 
        /// </summary>
        public string SqlData
        {
            get { return _sqlData; }
            set { _sqlData = value; }
        }

        private string _effectFields;
        /// <summary>
        /// 当更改了某列的现实值，其它的行也会跟着发生变化
        /// </summary>
        public string EffectFields
        {
            get { return _effectFields; }
            set { _effectFields = value; }
        }

        private string _styleID;
        /// <summary>
        /// 样式表的编号
        /// </summary>
        public string StyleID
        {
            get { return _styleID; }
            set { _styleID = value; }
        }

        /// <summary>
        /// 默认构造器
        /// </summary>
        public DataGridViewMyButtonColumn()
        {
        }
    }
}
