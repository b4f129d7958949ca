/*
 * Pairs a text body, empty from construction, with optional image attributes keyed by name.
 */
using LanbeVio.DataTypes.Pos.Text.Image;

namespace LanbeVio.DataTypes.Pos.Text
{
	public class Textblock
	{
		public Dictionary<string, ImageAttributes>? ImageDictionary;
		public LargeString Text;

		public Textblock()
		{
			this.Text = "";
		}
	}
}
