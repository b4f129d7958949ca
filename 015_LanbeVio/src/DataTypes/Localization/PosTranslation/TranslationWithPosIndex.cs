using LanbeVio.DataTypes.Pos.Structure;

namespace LanbeVio.DataTypes.Localization.PosTranslation;

/// <summary>
/// Erweiterung der Basisklasse (auf Position oder Gruppe bezogen)
/// </summary>
[System.Serializable]
public class TranslationWithPosIndex : Translation
{
	/// <summary>
	/// Eindeutiger Indexschlüssel der referenzierten Leistungspositionabschnitte
	/// </summary>
	public PositionsIndexClass PosIndex;


	/// <summary>
	/// Zugriffskonstruktor
	/// </summary>
	public TranslationWithPosIndex()
	{
	}

	/// <summary>
	/// Copykonstruktor
	/// </summary>
	/// <param name="tl"></param>
	public TranslationWithPosIndex(TranslationWithPosIndex tl) : base(tl)
	{
		// The reference is copied, so copies share one PositionsIndexClass instance.
		PosIndex = tl.PosIndex;
	}

	/// <summary>
	/// Primär zugriffskonstruktor
	/// </summary>
	/// <param name="languageId"></param>
	/// <param name="posIndex"></param>
	public TranslationWithPosIndex(string languageId, PositionsIndexClass posIndex)
	{
		SprachId = languageId;
		PosIndex = posIndex;
	}

	/// <summary>
	/// Eindeutige Indexbildung in einer Collection
	/// </summary>
	public override string Index => $"{base.Index}|{PosIndex.PosIndex}";
}
