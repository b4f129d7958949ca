namespace LanbeVio.DataTypes.Localization.PosTranslation;

/// <summary>
/// Übersetzung einer Gruppe (HG/OG)
/// </summary>
[System.Serializable]
public class TranslationGroup : TranslationWithPosIndex
{
	/// <summary>
	/// Eigentlicher Übersetzungstext
	/// Datenbanktabelle: t_translate, Feld: content
	/// </summary>
	public string Bezeichnung;

	/// <summary>
	/// Zugriffskonstruktor
	/// </summary>
	public TranslationGroup()
	{

	}

	/// <summary>
	/// Copykonstruktor
	/// </summary>
	/// <param name="tl"></param>
	public TranslationGroup(TranslationGroup tl) : base(tl)
	{
		// The text is copied; PosIndex is shared with the source through the base copy
		// constructor.
		Bezeichnung = tl.Bezeichnung;
	}

	/// <summary>
	/// Konstruktor zur direkten Befüllung
	/// </summary>
	/// <param name="languageId"></param>
	/// <param name="posIndex"></param>
	/// <param name="content"></param>
	public TranslationGroup(string languageId, LanbeVio.DataTypes.Pos.Structure.PositionsIndexClass posIndex, string content) : base(languageId, posIndex)
	{
		Bezeichnung = content;
	}

	public bool IsEmpty()
	{
		return string.IsNullOrEmpty(Bezeichnung);
	}

	/// <summary>
	/// Hides the base method with 'new'; calls through a Translation reference compare only the
	/// language.
	/// </summary>
	public new bool IsEqual(IAvaCollectionItem item)
	{
		if (item is not TranslationGroup tl)
		{
			return false;
		}

		// PosIndex is compared by ==, which means reference equality unless PositionsIndexClass
		// overloads it.
		return base.IsEqual(tl) &&
		       PosIndex == tl.PosIndex &&
		       Bezeichnung == tl.Bezeichnung;

	}
}
