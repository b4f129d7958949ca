using LanbeVio.DataTypes.Pos.Text.Luecke;

namespace LanbeVio.DataTypes.Localization.PosTranslation;

/// <summary>
/// Übersetzung einer Lücke, der an einer Position eingehängt ist
/// </summary>
[System.Serializable]
public class TranslationLuecke : TranslationWithPosIndex
{
	/// <summary>
	/// Positionslücke als Übersetzungsziel
	/// Datenbanktabelle: t_translate, Feld: luecke und content
	/// </summary>
	public Positionsluecke PosLuecke;

	/// <summary>
	/// Zugriffskonstruktor
	/// </summary>
	public TranslationLuecke()
	{

	}

	/// <summary>
	/// Copykonstruktor
	/// </summary>
	/// <param name="tl"></param>
	public TranslationLuecke(TranslationLuecke tl) : base(tl)
	{
		// The gap is duplicated so that editing the copy's text leaves the source unchanged.
		PosLuecke = new Positionsluecke(tl.PosLuecke);
	}

	/// <summary>
	/// Konstruktor zur direkten Befüllung
	/// </summary>
	/// <param name="languageId"></param>
	/// <param name="posIndex"></param>
	/// <param name="posLuecke"></param>
	public TranslationLuecke(string languageId, LanbeVio.DataTypes.Pos.Structure.PositionsIndexClass posIndex, Positionsluecke posLuecke) : base(languageId, posIndex)
	{
		// The passed gap is copied, so later changes to the caller's object do not reach this
		// entry.
		PosLuecke = new Positionsluecke(posLuecke);
	}

	/// <summary>
	/// The key is extended with the gap index, e.g. "de|&lt;PosIndex&gt;|&lt;gap index&gt;", so
	/// several gaps of one position can coexist.
	/// </summary>
	public override string Index => $"{base.Index}|{PosLuecke.Index}";

	public bool IsEmpty()
	{
		return PosLuecke.IsEmpty();
	}

	public new bool IsEqual(IAvaCollectionItem item)
	{
		if(item is not TranslationLuecke tl)
		{ 
			return false;
		}

		return base.IsEqual(tl) && PosLuecke.IsEqual(tl.PosLuecke);
	}
}
