/*
 * Unit price component kinds numbered from zero; Unknown comes last with the value 4, not 0.
 */
#pragma warning disable IDE1006 // Naming Styles

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	#region UpCompType
	public enum UpCompType
	{
		Wages,
		Materials,
		Plant,
		Miscellaneous,
		Unknown,
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
}
