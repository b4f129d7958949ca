#nullable disable
namespace LanbeVio.DataTypes.Pos.Enums
{
	// Dieser Enum wird für die DBA-Serialisierung verwendet und darf nicht erweitert oder verändert werden

	public enum ContentOrigin
	{
		/// <summary>
		/// None is -1, so the default value 0 is Normal.
		/// </summary>
		None = -1,
		Normal = 0,
		Template = 1,
		Deleted = 2,
		DifferentZusatz = 3,
		Element = 4,

		// Names other parts use for the same origins (010, 003); no new values.
		Database = Normal,
		Local = Normal,
		Pos = Normal,
		Position = Normal,
		Positionstext = Normal,
		Project = Normal,
		ModifiedPositionstext = Element,
		TrashBin = Deleted,
	}
}
