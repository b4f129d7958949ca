#nullable disable
namespace LanbeVio.AvaText
{
	// 1: left, 2: center, 4: right, 16: top, 32: vcenter, 64: bottom

	[System.Flags]
	public enum CellAlign : int
	{
		/// <summary>
		/// Horizontal bits 1, 2, 4 and vertical bits 16, 32, 64 combine, e.g. AlignCenter |
		/// AlignVCenter is 34.
		/// </summary>
		AlignNone   = 0,
		AlignLeft   = 1,
		AlignCenter = 2,
		AlignRight  = 4,
		AlignTop		= 16,
		AlignVCenter= 32,
		AlignBottom = 64,
		AlignJustify= 128,
		/// <summary>Justified paragraph, told apart from a justified cell.</summary>
		AlignBlock  = 8
	}
}
