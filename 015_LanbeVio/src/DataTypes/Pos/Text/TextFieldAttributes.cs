using System;

namespace LanbeVio.DataTypes.Pos.Text
{
    /// <summary>
    ///     TextFieldAttributes can be used to store attributes for blanks in a positiontext
    /// </summary>
    [Serializable]
    public class TextFieldAttributes
    {
        /// <summary>
        ///     The Unique ID of the blank.
        /// </summary>
        public int Id;

        /// <summary>
        ///     The Blank Code, i.e. '&lt;bl1'.
        /// </summary>
        public string Code;

        /// <summary>
        /// True for a real gap, taken from the code's length in Update.
        /// </summary>
        public bool IsLuecke;

        public TextFieldAttributes()
        {
            Code = "";
        }

        public TextFieldAttributes(string code, bool isLuecke)
        {
            Code = code;
            IsLuecke = isLuecke;
        }

        ///<summary>Updates the IsLuecke value when the code is changed</summary>
        public void Update(string code)
        {
            Code = code;
            // Only a four-character code counts as a gap, e.g. "<bl1".
            IsLuecke = code.Length == 4;
        }
    }
}
