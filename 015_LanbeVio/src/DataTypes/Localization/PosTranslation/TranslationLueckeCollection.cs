namespace LanbeVio.DataTypes.Localization.PosTranslation;

/// <summary>
/// Collection aller Lücken die in dieser Position enthalten sind IndexSchlüssel: SprachId|PosIndex|PosLuecke
/// </summary>
[System.Serializable]
public class TranslationLueckeCollection : AvaCollection<TranslationLuecke>
{
	/// <summary>
	/// Key SprachId|PosIndex|gap index allows several gaps per position and language.
	/// </summary>
	protected override AvaCollection<TranslationLuecke> GetCollectionConstructor()
	{
		return new TranslationLueckeCollection();
	}

	protected override TranslationLuecke Copy(TranslationLuecke item)
	{
		return new TranslationLuecke(item);
	}

	public TranslationLueckeCollection() : base(true)
	{
	}
}
