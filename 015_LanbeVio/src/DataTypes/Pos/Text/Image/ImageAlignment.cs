/*
 * Alignments that are written to XML as the digit strings 0 to 2.
 */
#nullable disable
using System.Xml.Serialization;

namespace LanbeVio.DataTypes.Pos.Text.Image
{
	public enum ImageAlignment
	{
		[XmlEnum(Name="0")]	Left,
		[XmlEnum(Name = "1")] Center,
		[XmlEnum(Name = "2")] Right
	}
}
