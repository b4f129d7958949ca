/*
 * Key/value text pair tagged with the print output types it applies to. It serves as a collection
 * item keyed by Key and sorts by Key, then by Value.
 */
using System.Collections.Generic;
using System.Linq;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.DataTypes.Localization;

[System.Serializable]
public class PrintTranslationItem : IAvaCollectionItem, System.IComparable
{
	public string Key;
	public string Value;

	public List<PrintOutputType> OutTypes;

	public PrintTranslationItem() : this("", "")
	{
	}

	/// <summary>
	/// The value is passed as a single params argument, so OutTypes becomes a one-element list
	/// holding the enum's default value, not an empty list.
	/// </summary>
	public PrintTranslationItem(string key, string value) : this(key, value, default(PrintOutputType))
	{
	}

	public PrintTranslationItem(string key, string value, params PrintOutputType[] type)
	{
		Key = key;
		Value = value;
		OutTypes = type.ToList();
	}

	/// <summary>
	/// Keeps the passed list itself, so later changes to that list show through OutTypes, and a
	/// null list stays null.
	/// </summary>
	public PrintTranslationItem(string key, string value, List<PrintOutputType> types)
	{
		Key = key;
		Value = value;
		OutTypes = types;
	}

	public PrintTranslationItem(PrintTranslationItem ptli)
	{
		Key = ptli.Key;
		Value = ptli.Value;
		// ToList gives the copy its own list, so adding output types to one item does not change
		// the other.
		OutTypes = ptli.OutTypes.ToList();
	}

	public string Index => Key;

	public bool IsEqual(PrintTranslationItem item)
	{
		if (item == null)
		{
			return false;
		}

		return Key == item.Key &&
		       Value == item.Value;
	}

	/// <summary>
	/// OutTypes is not compared, so two items that differ only in their output types count as
	/// equal.
	/// </summary>
	public bool IsEqual(IAvaCollectionItem item)
	{
		if (item is not PrintTranslationItem other)
		{
			return false;
		}

		return Key == other.Key &&
		       Value == other.Value;
	}

	/// <summary>
	/// Anything that is not a PrintTranslationItem, null included, sorts before this item.
	/// Otherwise the order is ordinal: Key "A" sorts before "B" whatever the values, and equal keys
	/// fall back to comparing Value.
	/// </summary>
	public int CompareTo(object obj)
	{
		if (obj is not PrintTranslationItem item)
		{
			return 1;
		}

		if (Key != item.Key)
		{
			return string.Compare(Key, item.Key, System.StringComparison.Ordinal);
		}

		return string.Compare(Value, item.Value, System.StringComparison.Ordinal);
	}
}
