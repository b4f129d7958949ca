/*
 * Small data holders: TabStopData carries a tab count, AttachmentData a string, and LueckeData a
 * LueckenType, a number and an optional parameter index, plus a check that uses a LueckenParseMode
 * to decide whether the entry is displayed.
 */
using LanbeVio.AvaText.DevX;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using DevExpress.XtraRichEdit.Services.Implementation;

namespace LanbeVio.AvaText
{
    public class TabStopData
    {
        public int tabcount;

        public TabStopData(int n)
        {
            this.tabcount = n;
        }
    }

    public class AttachmentData
    {
        public string att;
        public AttachmentData(string s)
        {
            this.att = s;
        }
    }

    public class LueckeData
    {
        public LueckenType LType;
        public int Number;
        public string ParameterIndex;

        public LueckeData(LueckenType tp, int number, string parameterIndex = null)
        {
            this.LType = tp;
            this.Number = number;
            this.ParameterIndex = parameterIndex;
        }

        /// <summary>
        /// Al and Rw are hidden in OnlyLueckenBieterluecken mode, and Bl and Bo are hidden in
        /// OnlyLueckenAusschreiberluecken mode. Every other pairing returns true, including any
        /// type under OnlyLueckenAll. Example: Bo under OnlyLueckenBieterluecken fails both tests
        /// and is shown.
        /// </summary>
        public bool IsDisplayed(LueckenParseMode lpm)
        {
            if (lpm == LueckenParseMode.OnlyLueckenBieterluecken && (this.LType == LueckenType.Al || this.LType == LueckenType.Rw))
            {
                return false;
            }
            if (lpm == LueckenParseMode.OnlyLueckenAusschreiberluecken && (this.LType == LueckenType.Bl || this.LType == LueckenType.Bo))
            {
                return false;
            }
            return true;
        }
    }
}
