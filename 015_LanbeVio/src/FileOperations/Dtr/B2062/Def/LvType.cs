namespace LanbeVio.FileOperations.Dtr.B2062.Def
{
	#region LvType
	public enum LvType
	{
		/// <summary>
		/// This enum has its own numbering, separate from the GAEB LvType of the same name.
		/// </summary>
		Ausschreibung,
		Angebot,
		Vertrag,
		/// <summary>Other name of Ausschreibung: the LV without prices.</summary>
		Standard = Ausschreibung,
	}
	#endregion
}
