/*
 * Subclasses Leistungsbuch, adding a public IndentifierString field and forwarding textePath
 * unchanged to the base constructor.
 */
using LanbeVio.DataTypes.Lb;

namespace LanbeVio.FileOperations.Dtr.B2062.Def
{
	public class LeistungsbuchOn2062Import : Leistungsbuch
	{
		public string IndentifierString;

		public LeistungsbuchOn2062Import(string textePath) : base(textePath)
		{
		}
	}
}
