#nullable disable
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace LanbeVio.DataTypes.Project.Spiegel.Punktebewertung
{
	/// <summary> Kriterium Typ </summary>
	public enum KriteriumType
	{
		/// <summary>None </summary>
		[XmlEnum(Name = "0")]
		[EnumMember(Value = "0")] None = 0,
		/// <summary> Eignungskriterium </summary>
		[XmlEnum(Name = "1")]
		[EnumMember(Value = "1")] Eignung = 1,
		/// <summary> Zuschlagskriterium </summary>
		[XmlEnum(Name = "2")]
		[EnumMember(Value = "2")] Zuschlag = 2
	}
}
