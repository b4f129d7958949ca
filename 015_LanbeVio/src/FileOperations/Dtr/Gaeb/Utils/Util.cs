/*
 * Static string checks: an integer parse bounded to an inclusive range, and a digits-only test of
 * at most 17 characters.
 */
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;


namespace LanbeVio.FileOperations.Dtr.Gaeb.Utils
{
	public class Util
	{
		// string 2 int + Wertebereich-pruefung
		public static bool StringToInt(string s, out int i, int minval, int maxval)
		{
			if (int.TryParse(s, out i) && (minval <= i && i <= maxval)) return true;
			return false;
		}

		// stlnr = 17-Zeichen und alle Zeichen "0123456789"
		public static bool TestStlNr(string no)
		{
			if (no != null)
			{
				// Null and the empty string pass; "12a" or 18 digits fail.
				if (no.Length > 17 || !Regex.IsMatch(no, "^[0-9]{0,17}$")) return false;
			}
			return true;
		}
	}
}
