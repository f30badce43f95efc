/*
 * Turns on visual styles and the default text rendering before any window exists, then runs Form1
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace NHG_Price
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
