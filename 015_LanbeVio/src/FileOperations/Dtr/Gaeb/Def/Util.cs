/*
 * StringToInt accepts only integers within inclusive bounds; "5" with bounds 1 to 4 returns false,
 * though i still holds 5.
 */
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{

    public class Util
    {
        static public bool StringToInt(String s, out int i, int minval, int maxval)
        {
            if (Int32.TryParse(s, out i) && minval <= i && i <= maxval)
            {
                return true;
            }
            return false;
        }
    }
}
