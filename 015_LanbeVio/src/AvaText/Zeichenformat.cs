/*
 * Character formats as bit flags, so several can be set together; for example EFett | EKursiv
 * gives 3. ENone is zero and stands for no format at all.
 */
#nullable disable
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace LanbeVio.AvaText
{
	// Dieser Enum wird für die DBA-Serialisierung verwendet und darf nicht erweitert oder verändert werden

	[System.Flags]
	public enum Zeichenformat
	{
		/// <summary>
		/// The serialized form of each flag is the string in its attributes rather than its number,
		/// so stored data depends on those strings staying as they are.
		/// </summary>
		[XmlEnum(Name = "34048")]
		[EnumMember(Value = "34048")] ENone = 0,
		[XmlEnum(Name = "34049")]
		[EnumMember(Value = "34049")] EFett = 1,
		[XmlEnum(Name = "34050")]
		[EnumMember(Value = "34050")] EKursiv = 2,
		[XmlEnum(Name = "34051")]
		[EnumMember(Value = "34051")] EUnterstrich = 4,
		[XmlEnum(Name = "34052")]
		[EnumMember(Value = "34052")] EHochgestellt = 8,
		[XmlEnum(Name = "34053")]
		[EnumMember(Value = "34053")] ETiefgestellt = 16,
		[XmlEnum(Name = "34054")]
		[EnumMember(Value = "34054")] EMonospaced = 32,
		[XmlEnum(Name = "34055")]
		[EnumMember(Value = "34055")] EUeberstrich = 64,
		[XmlEnum(Name = "34056")]
		[EnumMember(Value = "34056")] EDurchgestrichen = 128
	}
}
