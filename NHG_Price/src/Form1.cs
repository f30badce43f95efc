/*
 * Shows a live quote with a five-level order book for one security, refreshed every 500 ms by
 * timer1. The user picks a mode with the radio buttons, then types a six-digit code or picks a
 * preset one. On each tick, GetData turns the input into an exchange-prefixed code, downloads the
 * comma-separated quote line through ReadWeb, and writes a formatted block into myTextBox2.
 * _onTimer keeps ticks from overlapping, and any failure is swallowed so the last quote stays on
 * screen.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net;

namespace NHG_Price
{
    public partial class Form1 : Form
    {
        NHG_Price.My_WS.ChinaStockWebService _ws;
        /// <summary>
        /// True while a tick is running GetData, so an overlapping tick returns without fetching.
        /// </summary>
        bool _onTimer;

        public Form1()
        {
            InitializeComponent();

            _ws = new NHG_Price.My_WS.ChinaStockWebService();
        }

        #region context
        private void Form1_Load(object sender, EventArgs e)
        {
            myTextBox1.Enabled = false;
            myCombox1.Enabled = false;
            // Checking rdoStock fires rdoStock_CheckedChanged, which enables only the text box, so
            // exactly one input is active from the start.
            rdoStock.Checked = true;
            this.Show();
            // Polling starts only after a mode is selected and the form is visible.
            timer1.Enabled = true;

            this.Text="股票报价查询";
        }

        private void rdoStock_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons sit in groupBox1, so checking one unchecks the other; both
            // handlers then run and the inputs swap their enabled state.
            if (rdoStock.Checked)
                myTextBox1.Enabled = true;
            else
                myTextBox1.Enabled = false;
        }

        private void rdoNHG_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoNHG.Checked)
                myCombox1.Enabled = true;
            else
                myCombox1.Enabled = false;
        }
        #endregion

        #region Function
        private string ReadWeb(string strURL)
        {
            using (WebClient wc = new WebClient())
            {
                // This is a blocking download on the UI thread, and any network error propagates
                // to timer1_Tick's catch.
                return wc.DownloadString(new Uri(strURL));
            }
        }

        private void GetData()
        {
            string sCode = "";
            string[] sArray;
            if (rdoNHG.Checked && myCombox1.Text != string.Empty)
            {

                // Preset codes that begin with "1" go to sz and all others to sh, e.g. 131910
                // becomes sz131910 and 204001 becomes sh204001.
                if (myCombox1.Text.StartsWith("1")) sCode = "sz" + myCombox1.Text;
                else                                 sCode = "sh" + myCombox1.Text;
            }
            else if (rdoStock.Checked && myTextBox1.Text.Length == 6)
            {
                // Only 00 maps to sz and only 60 maps to sh; a six-digit code with any other
                // prefix leaves sCode empty, so nothing is fetched.
                if (myTextBox1.Text.StartsWith("00")) sCode = "sz" + myTextBox1.Text;
                else if (myTextBox1.Text.StartsWith("60")) sCode = "sh" + myTextBox1.Text;
            }
            if (!string.IsNullOrEmpty(sCode))
            {
                string sData = ReadWeb("http://hq.sinajs.cn/list=" + sCode);
                sArray = sData.Split(',');
                // A reply with 30 or fewer fields leaves the old text unchanged. Fields are read
                // by position: 1 open, 2 previous close, 3 current, 4 high, 5 low; 10–19 hold bid
                // volume/price pairs and 20–29 ask pairs, levels 1 to 5. The name is the part of
                // field 0 after its quote mark.
                if (sArray.Length > 30)
                    myTextBox2.Text =
                         sArray[0].Substring(sArray[0].IndexOf("\"")).Replace("\"", "") + " " + sCode.Replace("sz", "").Replace("sh", "") + "\r\n" +
                        "-------------------------\r\n" +
                         "卖5: " + sArray[29].PadLeft(5, ' ') + GetFormatNumber(sArray[28]) + "\r\n" +
                         "卖4: " + sArray[27].PadLeft(5, ' ') + GetFormatNumber(sArray[26]) + "\r\n" +
                         "卖3: " + sArray[25].PadLeft(5, ' ') + GetFormatNumber(sArray[24]) + "\r\n" +
                         "卖2: " + sArray[23].PadLeft(5, ' ') + GetFormatNumber(sArray[22]) + "\r\n" +
                         "卖1: " + sArray[21].PadLeft(5, ' ') + GetFormatNumber(sArray[20]) + "\r\n" +
                         "---------" + "\r\n" +
                         "买1: " + sArray[11].PadLeft(5, ' ') + GetFormatNumber(sArray[10]) + "\r\n" +
                         "买2: " + sArray[13].PadLeft(5, ' ') + GetFormatNumber(sArray[12]) + "\r\n" +
                         "买3: " + sArray[15].PadLeft(5, ' ') + GetFormatNumber(sArray[14]) + "\r\n" +
                         "买4: " + sArray[17].PadLeft(5, ' ') + GetFormatNumber(sArray[16]) + "\r\n" +
                         "买5: " + sArray[19].PadLeft(5, ' ') + GetFormatNumber(sArray[18]) + "\r\n" +
                        "-------------------------\r\n" +
                        "现价: " + sArray[3].PadLeft(5, ' ') + " 开盘: " + sArray[1].PadLeft(5, ' ') + "\r\n" +
                        "最低: " + sArray[5].PadLeft(5, ' ') + " 最高: " + sArray[4].PadLeft(5, ' ') + "\r\n" +
                        "昨收: " + sArray[2].PadLeft(5, ' ') + "\r\n";
            }
        }

        private string GetFormatNumber(string strNumber)
        {
            // Divides a volume by 100 and rounds with Convert.ToInt32, which rounds halves to
            // even: "25050" gives 250.5, then 250, then "  (250)". Non-numeric text throws.
            return "  (" + Convert.ToInt32((Convert.ToDecimal(strNumber) / 100)).ToString().PadLeft(3, ' ') + ")";
        }

        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_onTimer) return;

            _onTimer = true;
            try
            {
                GetData();
            }
            catch
            {
                // A failed fetch (no answer, or a field that is not a number) leaves the last quote
                // on screen; the next tick fetches again.
            }
            // This reset runs after the catch, so a failed fetch cannot leave the guard stuck on.
            _onTimer = false;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://shop.example");
            }
            catch 
            { }
        }
    }


    /// <summary>
    /// Stores the same quote URL that GetData uses, built from the given list string.
    /// </summary>
    public class clsNHG
    {
        public clsNHG(string strList)
        {
            _list = string.Format("http://hq.sinajs.cn/list={0}", strList);
        }

        #region field
       private string _list;
        #endregion
    }

    public class NHG_Table
    {
        /// <summary>
        /// Each call replaces _table with a new empty table that has a bool SELECTED column and a
        /// string NAME column.
        /// </summary>
        public void CreateTable()
        {
            _table = new DataTable();
            _table.Columns.Add("SELECTED",typeof(bool));
            _table.Columns.Add("NAME",typeof(string));
        }
        #region field
        private DataTable _table;
        #endregion
    }
}
