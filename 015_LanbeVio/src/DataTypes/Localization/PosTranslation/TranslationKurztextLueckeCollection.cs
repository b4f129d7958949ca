/*
 * Keyed collection of gap short-text translations. Its overrides let the base class create new
 * instances of this type and copy each entry through the TranslationKurztextLuecke copy
 * constructor.
 */
namespace LanbeVio.DataTypes.Localization.PosTranslation;

public class TranslationKurztextLueckeCollection : AvaCollection<TranslationKurztextLuecke>
{
	protected override AvaCollection<TranslationKurztextLuecke> GetCollectionConstructor()
	{
		return new TranslationKurztextLueckeCollection();
	}

	protected override TranslationKurztextLuecke Copy(TranslationKurztextLuecke item)
	{
		return new TranslationKurztextLuecke(item);
	}

	public TranslationKurztextLueckeCollection() : base(true)
	{
	}
}
