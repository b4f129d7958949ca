/*
 * Holds translations of several kinds in one collection, so its Copy override checks the runtime
 * type of each entry and calls the matching copy constructor.
 */
namespace LanbeVio.DataTypes.Localization.PosTranslation;

/// <summary>
/// Collection zur Sammlung aller sprachabhängigen Übersetzungen für Gruppen, Kurztext Lücke und Lücke
/// </summary>
[System.Serializable]
public class TranslationItemCollection : AvaCollection<Translation>
{
	public TranslationItemCollection() : base(true)
	{
	}

	public TranslationItemCollection(AvaCollection<Translation> tiCol) : base(tiCol)
	{
	}
	
	protected override AvaCollection<Translation> GetCollectionConstructor()
	{
		return new TranslationItemCollection();
	}

	/// <summary>
	/// The four tested types do not derive from one another, so the order of the checks does not
	/// change the result. Any other Translation subtype, such as a bare TranslationWithPosIndex,
	/// yields null.
	/// </summary>
	protected override Translation Copy(Translation item)
	{
		if(item is TranslationPostext postext)
		{
			return new TranslationPostext(postext);
		}

		if(item is TranslationGroup group)
		{
			return new TranslationGroup(group);
		}

		if(item is TranslationLuecke luecke)
		{
			return new TranslationLuecke(luecke);
		}

		if(item is TranslationKurztextLuecke kti)
		{
			return new TranslationKurztextLuecke(kti);
		}

		return null;
	}
}
