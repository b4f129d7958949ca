namespace LanbeVio.DataTypes.Localization.PosTranslation;

/// <summary>
/// Übersetzung des Kurztextes einer Lücke, die an einer Gruppe eingehängt ist
/// </summary>
[System.Serializable]
public class TranslationKurztextLuecke : TranslationWithPosIndex
{
	/// <summary>
	/// Eigentlicher Übersetzungstext
	/// Datenbanktabelle: t_translate, Feld: content
	/// </summary>
	public string KurztextLuecke;

	/// <summary>
	/// Zugriffskonstruktor
	/// </summary>
	public TranslationKurztextLuecke()
	{
	}

	/// <summary>
	/// Copykonstruktor
	/// </summary>
	/// <param name="tl"></param>
	public TranslationKurztextLuecke(TranslationKurztextLuecke tl) : base(tl)
	{
		// PosIndex is shared with the source through the base copy constructor, not duplicated.
		KurztextLuecke = tl.KurztextLuecke;
	}

	/// <summary>
	/// Konstruktor zur direkten Befüllung
	/// </summary>
	/// <param name="languageId"></param>
	/// <param name="posIndex"></param>
	/// <param name="kurztextLuecke"></param>
	public TranslationKurztextLuecke(string languageId, LanbeVio.DataTypes.Pos.Structure.PositionsIndexClass posIndex, string kurztextLuecke) : base(languageId, posIndex)
	{
		KurztextLuecke = kurztextLuecke;
	}

	/// <summary>
	/// An item with a null or "" text counts as empty.
	/// </summary>
	public bool IsEmpty()
	{
		return string.IsNullOrEmpty(KurztextLuecke);
	}

	/// <summary>
	/// PosIndex is not compared directly; it only takes part through the collection key.
	/// </summary>
	public new bool IsEqual(IAvaCollectionItem item)
	{
		if (item is not TranslationKurztextLuecke tl)
		{
			return false;
		}

		return base.IsEqual(tl) &&
		       KurztextLuecke == tl.KurztextLuecke;
	}
}
