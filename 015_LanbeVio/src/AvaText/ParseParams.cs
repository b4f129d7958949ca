/*
 * Bundles the settings and shared objects that a parse run and its writers read: the referenced
 * item for messages, the Luecken list and filter, text-variable handling and the error sink.
 */
using LanbeVio.AvaText.DevX;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.FileOperations.AvaXml;
using LanbeVio.Logics.Parser;

namespace LanbeVio.AvaText
{
    public class ParseParams
    {
        public IRefItem RefItem;

        public PositionslueckenList ListLuecken;
        public LueckenFilter LueckenAlsText;
        public bool ParseTextVariableValues;
        public TextVariables TextVariables;
        public AvaError Ae;

        public bool CompatibilityMode { get; set; }

        public bool AllowMixedContent { get; set; }

        /// <summary>
        /// Text variables come from Globals.Tv, and both mode flags start as true.
        /// </summary>
        public ParseParams(IRefItem refItem, AvaError ae)
        {
            RefItem = refItem;
            TextVariables = Globals.Tv;
            Ae = ae;

            CompatibilityMode = true;
            AllowMixedContent = true;
        }
    }
}
