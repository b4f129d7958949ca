#nullable disable
using System.Xml.Serialization;

namespace LanbeVio.DataTypes.Error
{
	// Dieser Enum wird für die DBA-Serialisierung verwendet und darf nicht erweitert oder verändert werden

	public enum ErrorType
	{
		/// <summary>
		/// Has no XmlEnum name, so XML uses the member name while the others use their number.
		/// </summary>
		DebugWarning = -1,
		[XmlEnum(Name = "0")]	Information = 0,
		[XmlEnum(Name = "1")] Warning,
		[XmlEnum(Name = "2")] Error,
		[XmlEnum(Name = "3")] Fatal
	}
}
