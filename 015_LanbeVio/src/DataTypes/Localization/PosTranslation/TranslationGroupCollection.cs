/*
 * Keyed collection of group translations. Its overrides let the AvaCollection base create new
 * instances of this concrete type and copy each entry through the TranslationGroup copy
 * constructor. GetItems narrows the stored entries to one position index and one language.
 */
using System.Linq;
using LanbeVio.DataTypes.Pos.Structure;

namespace LanbeVio.DataTypes.Localization.PosTranslation;

/// <summary>
/// Collection aller enthaltenen Gruppen IndexSchlüssel: SprachId|PosIndex
/// </summary>
[System.Serializable]
public class TranslationGroupCollection : AvaCollection<TranslationGroup>
{
	protected override AvaCollection<TranslationGroup> GetCollectionConstructor()
	{
		return new TranslationGroupCollection();
	}

	protected override TranslationGroup Copy(TranslationGroup item)
	{
		return new TranslationGroup(item);
	}

	/// <summary>
	/// Matches on PosIndex equality and an exact, case-sensitive SprachId. The result is a new
	/// collection, which is empty when nothing matches.
	/// </summary>
	public TranslationGroupCollection GetItems(PositionsIndexClass posIndex, string languageId)
	{
		TranslationGroupCollection result = new TranslationGroupCollection();

		foreach (var kvp in Dictionary.Where(d => d.Value.PosIndex == posIndex && d.Value.SprachId == languageId))
		{
			result.Add(kvp.Value);
		}
		return result;
	}

	public TranslationGroupCollection() : base(true)
	{
	}
}
