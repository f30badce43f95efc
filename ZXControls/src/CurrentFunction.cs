using System.Drawing;
using System.Windows.Forms;

namespace ZXControls
{
    public class CurrentFunction
    {
        /// <summary>
        /// 计算当前文字字体的高度
        /// </summary>
        /// <returns></returns>
        public static float GetFontHeight(Font myfont)
        {
            // A new Form is created on each call only to get a Graphics for measuring; both are
            // disposed once the text is measured.
            using (Form f = new Form())
            using (Graphics g = f.CreateGraphics())
            {
                // The height of "A" stands in for the line height of the font.
                return g.MeasureString("A", myfont).Height;
            }
        }
        /// <summary>
        /// 计算当前文字字体的宽度
        /// </summary>
        /// <param name="myfont"></param>
        /// <param name="strWord"></param>
        /// <returns></returns>
        public static float GetFontWidth(Font myfont, string strWord)
        {
            using (Form f = new Form())
            using (Graphics g = f.CreateGraphics())
            {
                return g.MeasureString(strWord, myfont).Width;
            }
        }
    }
}
