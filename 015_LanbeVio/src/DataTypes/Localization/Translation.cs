using LanbeVio.DataTypes.Localization.PosTranslation;
using LanbeVio.DataTypes.Pos.Structure;

namespace LanbeVio.DataTypes.Localization;

/// <summary>
/// Basisklasse zur Ansammlung von auf eine Position bzw Klasse bezogene Sprachabhängige Übersetzungen
/// </summary>
[System.Serializable]
public abstract class Translation : IAvaCollectionItem
{
	/// <summary>
	/// Datenbanktabelle: t_translate, Feld: languageid
	/// </summary>
	public string SprachId;


	/// <summary>
	/// Eindeutige Indexbildung in einer Collection
	/// </summary>
	public virtual string Index => SprachId;

	/// <summary>
	/// Primär zugriffskonstruktor
	/// </summary>
	protected Translation()
	{
		SprachId = "";
	}

	/// <summary>
	/// Base copy constructor; derived classes copy their own fields.
	/// </summary>
	protected Translation(Translation tl)
	{
		SprachId = tl.SprachId;
	}

	/// <summary>
	/// Compares only the language; derived types hide this method with their own field checks.
	/// </summary>
	public virtual bool IsEqual(IAvaCollectionItem item)
	{
		
		if (item is not Translation translation)
		{
			return false;
		}
		
		return SprachId == translation.SprachId;
	}
}
