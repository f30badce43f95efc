/*
 * Carries one request and its reply through the grid's DataRequireEvent. The grid builds it with a
 * query text, or with a style identifier when Tag is "ID", raises the event, then reads Result and
 * ResultData, which the handler fills in.
 */
using System;
using System.Data;

namespace ZXControls
{
    /// <summary>
    /// 表格数据处理模式类
    /// </summary>
    public class MyEventArgs: EventArgs
    {
        private DataTable _dtData = null;
        private string _sqlScript = string.Empty;
        /// <summary>
        /// 对应关系表名 DataRequireEvent,意义不一样的具体生成数据传递的一个参数
        /// </summary>
        public string Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        /// <summary>
        /// 是否成功 DataRequireEvent,意义不一样的具体生成数据传递的一个参数
        /// </summary>
        public bool Result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// 对应数据生成的脚本 DataRequireEvent,意义不一样的具体生成数据传递的一个参数
        /// </summary>
        public string SqlScript
        {
            get { return _sqlScript; }
            set { _sqlScript = value; }
        }
        /// <summary>
        /// 对应数据返回的结果集 DataRequireEvent,意义不一样的具体生成数据传递的一个参数
        /// </summary>
        public DataTable ResultData
        {
            get { return _dtData; }
            set { _dtData = value; }
        }

        /// <summary>
        /// Stays false until a handler sets it. The grid checks it before reading ResultData when
        /// it builds lookup columns and change sets.
        /// </summary>
        private bool _result = false;	 //是否已经取得了调用父窗体中的函数
        private string _tag = string.Empty;
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="strSQL"></param>
        public MyEventArgs(string strSQL)
        {
            _sqlScript = strSQL;
        }
    }
}
