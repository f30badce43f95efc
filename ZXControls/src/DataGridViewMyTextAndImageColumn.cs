/*
 * A grid column type that adds four free-form string settings to its base column; nothing here
 * reads or checks them, so their meaning comes from the code that uses the column.
 */
using System.Windows.Forms;

namespace ZXControls
{
    public class DataGridViewMyTextAndImageColumn : TextAndImageColumn
    {
        private string _sqlData;
        public string SqlData
        {
            get { return _sqlData; }
            set { _sqlData = value; }
        }

        private string _effectFields;
        public string EffectFields
        {
            get { return _effectFields; }
            set { _effectFields = value; }
        }

        private string _styleID;
        public string StyleID
        {
            get { return _styleID; }
            set { _styleID = value; }
        }

        /// <summary>
        /// TagType starts as an empty string, while SqlData, EffectFields and StyleID stay null
        /// until set.
        /// </summary>
        private string _tagType = string.Empty;
        public string TagType
        {
            get { return _tagType; }
            set { _tagType = value; }
        }
    }

}
