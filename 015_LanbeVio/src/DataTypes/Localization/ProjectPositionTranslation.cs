/*
 * Keeps the translations of a project position in four keyed collections: group names split by
 * PosIndex.Typ into the Hg and Og collections, gap texts, and gap short texts. Each getter and
 * setter builds a temporary translation object from the language and position only to compute its
 * Index, then looks that key up. Getters return "" when the key is missing. The group and gap
 * setters change a found entry in place or add a new one. IsEqual compares two instances
 * collection by collection.
 */
using System.Linq;
using LanbeVio.DataTypes.Localization.PosTranslation;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text.Luecke;

namespace LanbeVio.DataTypes.Localization;

/// <summary>
/// Übersetzung der in einem PP enthaltenen Sprachabhängigen Inhalte
/// </summary>
[System.Serializable]
public class ProjectPositionTranslation
{
	public TranslationGroupCollection HgTranslation;
	public TranslationGroupCollection OgTranslation;
	public TranslationLueckeCollection LuTranslation;
	public TranslationKurztextLueckeCollection KtLuTranslation;

	public ProjectPositionTranslation()
	{
		//Vollständige Initialisierung aller Bestandteile
		HgTranslation = new TranslationGroupCollection();
		OgTranslation = new TranslationGroupCollection();
		LuTranslation = new TranslationLueckeCollection();
		KtLuTranslation = new TranslationKurztextLueckeCollection();
	}

	/// <summary>
	/// Each collection is duplicated with ItemCopy. The casts throw InvalidCastException if
	/// ItemCopy does not return the matching collection subclass, and a null argument throws
	/// NullReferenceException.
	/// </summary>
	public ProjectPositionTranslation(ProjectPositionTranslation pdTranslation)
	{
		HgTranslation = (TranslationGroupCollection)pdTranslation.HgTranslation.ItemCopy();
		OgTranslation = (TranslationGroupCollection)pdTranslation.OgTranslation.ItemCopy();
		LuTranslation = (TranslationLueckeCollection)pdTranslation.LuTranslation.ItemCopy();
		KtLuTranslation = (TranslationKurztextLueckeCollection)pdTranslation.KtLuTranslation.ItemCopy();
	}

	/// <summary>
	/// Entfernt alle Übersetzungen für Gruppen und Lücken
	/// </summary>
	public void Clear()
	{
		// KtLuTranslation is cleared as well; gap short texts do not survive Clear.
		HgTranslation.Clear();
		OgTranslation.Clear();
		LuTranslation.Clear();
		KtLuTranslation.Clear();
	}

	public void Add(TranslationGroup tl)
	{
		// Routes the group by its position type. A group whose Typ is neither Hg nor Og is dropped
		// without notice.
		if(tl.PosIndex.Typ == Pos.Enums.PosTyp.Hg)
		{
			HgTranslation.Add(tl);
			return;
		}
		if(tl.PosIndex.Typ == Pos.Enums.PosTyp.Og)
		{
			OgTranslation.Add(tl);
		}
	}


	public void Add(TranslationLuecke tl)
	{
		LuTranslation.Add(tl);
	}

	public void Add(TranslationKurztextLuecke tl)
	{
		KtLuTranslation.Add(tl);
	}

	/// <summary>
	/// Übersetzte Bezeichnungen einer Sprache aller Gruppen innerhalb des PP
	/// </summary>
	/// <param name="languageId"></param>
	/// <returns></returns>
	public TranslationGroupCollection GetGroupTranslation(string languageId)
	{
		// Merges the requested language's Hg and Og entries into one new collection, main-group
		// entries first.
		TranslationGroupCollection result = new TranslationGroupCollection();


		foreach (TranslationGroup tl in HgTranslation.Where(d => d.SprachId == languageId))
		{
			result.Add(tl);
		}

		foreach (TranslationGroup tl in OgTranslation.Where(d => d.SprachId == languageId))
		{
			result.Add(tl);
		}

		return result;
	}
	/// <summary>
	/// Gibt die lokalisierte Übersetzung für eine einzelne Gruppe zurück, ist die keine vorhanden, dann kommt "" zurück
	/// </summary>
	/// <param name="posIndex"></param>
	/// <param name="languageId"></param>
	/// <returns></returns>
	public string GetGroupTranslation(PositionsIndexClass posIndex, string languageId)
	{
		string result = "";

		// The empty content does not affect the key, which is SprachId|PosIndex.PosIndex. For
		// example, language "en" and a PosIndex that renders as "01" look up "en|01" in the
		// collection that matches the type.
		TranslationGroup testTl = new TranslationGroup(languageId, posIndex, "");
		if (posIndex.Typ == Pos.Enums.PosTyp.Hg && HgTranslation.Contains(testTl.Index))
		{
			result = HgTranslation[testTl.Index].Bezeichnung;
		}
		else if (posIndex.Typ == Pos.Enums.PosTyp.Og && OgTranslation.Contains(testTl.Index))
		{
			result = OgTranslation[testTl.Index].Bezeichnung;
		}

		return result;
	}

	public void SetGroupTranslation(PositionsIndexClass posIndex, string languageId, string content)
	{
		TranslationGroup tl = null;

		TranslationGroup testTl = new TranslationGroup(languageId, posIndex, "");
		if (posIndex.Typ == Pos.Enums.PosTyp.Hg && HgTranslation.Contains(testTl.Index))
		{
			tl = HgTranslation[testTl.Index];
		}
		else if (posIndex.Typ == Pos.Enums.PosTyp.Og && OgTranslation.Contains(testTl.Index))
		{
			tl = OgTranslation[testTl.Index];
		}

		// A missing entry is created through Add, so a posIndex whose Typ is neither Hg nor Og is
		// not stored at all. A found entry is changed in place, which updates every reference that
		// points to it.
		if (tl == null)
		{
			Add(new TranslationGroup(languageId, posIndex, content));
			return;
		}

		tl.Bezeichnung = content;
	}
	
	public string GetLueckeTranslation(PositionsIndexClass posIndex, string languageId, string lueckenTypNr)
	{
		bool found;
		// lueckenTypNr needs at least four characters. The first two are resolved as the short
		// display of the gap type, and the next two are parsed as the number, so "07" gives nr 7.
		// Shorter input throws ArgumentOutOfRangeException, and non-digit number characters throw
		// FormatException.
		LueckenType typ = (LueckenType)AvaEnumType.InitFromShortDisplay(LueckenType.Al, lueckenTypNr.Substring(0, 2), out found);
		int nr = System.Convert.ToInt32(lueckenTypNr.Substring(2, 2));

		Positionsluecke posLuecke = new Positionsluecke(typ, nr);

		TranslationLuecke tl = new TranslationLuecke(languageId, posIndex, posLuecke);
		return GetLueckeTranslation(tl);
	}

	public string GetLueckeTranslation(TranslationLuecke translationLuecke)
	{
		string result = "";

		// Only the argument's Index is used. Its own PosLuecke text is ignored, and the stored
		// text is returned, or "" when the key is missing.
		if (LuTranslation.Contains(translationLuecke.Index))
		{
			result = LuTranslation[translationLuecke.Index].PosLuecke.Text;
		}

		return result;
	}

	public void SetLueckeTranslation(PositionsIndexClass posIndex, string languageId, string lueckenTypNr, string content)
	{
		TranslationLuecke tl = null;

		bool found;
		// Parses lueckenTypNr the same way as GetLueckeTranslation, with the same four-character
		// requirement and the same exceptions.
		LueckenType typ = (LueckenType)AvaEnumType.InitFromShortDisplay(LueckenType.Al, lueckenTypNr.Substring(0, 2), out found);
		int nr = System.Convert.ToInt32(lueckenTypNr.Substring(2, 2));

		Positionsluecke posLuecke = new Positionsluecke(typ, nr);

		TranslationLuecke testTl = new TranslationLuecke(languageId, posIndex, posLuecke);
		if (LuTranslation.Contains(testTl.Index))
		{
			tl = LuTranslation[testTl.Index];
		}

		if (tl == null)
		{
			// With no stored entry, the temporary object itself becomes the new entry, carrying
			// the content as its gap text.
			testTl.PosLuecke.Text = content;
			Add(testTl);
			return;
		}

		tl.PosLuecke.Text = content;
	}
	
	public string GetKurztextLueckeTranslation(PositionsIndexClass posIndex, string languageId)
	{
		TranslationKurztextLuecke tl = new TranslationKurztextLuecke(languageId, posIndex, "");
		if (KtLuTranslation.Contains(tl.Index))
		{
			return KtLuTranslation[tl.Index].KurztextLuecke;
		}
		
		return "";
	}

	public void SetKurztextLueckeTranslation(PositionsIndexClass posIndex, string languageId, string content)
	{
		// Unlike the group and gap setters, this stores a new instance under the key instead of
		// changing the found one, so references to the old entry stop seeing updates.
		TranslationKurztextLuecke tl = new TranslationKurztextLuecke(languageId, posIndex, content);
		if (KtLuTranslation.Contains(tl.Index))
		{
			KtLuTranslation[tl.Index] = tl;
		}
		else
		{
			KtLuTranslation.Add(tl);
		}
	}

	/// <summary>
	/// Returns false at the first difference. Counts are checked first, so the loops only need to
	/// find, for each entry here, an equal entry under the same key in ppTranslation. A null
	/// argument throws NullReferenceException.
	/// </summary>
	public bool IsEqual(ProjectPositionTranslation ppTranslation)
	{
		//Deltacheck
		if (HgTranslation.Count != ppTranslation.HgTranslation.Count ||
		    OgTranslation.Count != ppTranslation.OgTranslation.Count ||
		    LuTranslation.Count != ppTranslation.LuTranslation.Count ||
            KtLuTranslation.Count != ppTranslation.KtLuTranslation.Count)
		{
			return false;
		}

		foreach(TranslationGroup tlG in HgTranslation)
		{
			if (!ppTranslation.HgTranslation.Contains(tlG))
			{
				return false;
			}

			// TranslationGroup.IsEqual compares the language, PosIndex and Bezeichnung.
			if (!tlG.IsEqual(ppTranslation.HgTranslation[tlG.Index]))
			{
				return false;
			}
		}

		foreach(TranslationGroup tlG in OgTranslation)
		{
			if (!ppTranslation.OgTranslation.Contains(tlG))
			{
				return false;
			}

			if (!tlG.IsEqual(ppTranslation.OgTranslation[tlG.Index]))
			{
				return false;
			}
		}

		foreach (TranslationLuecke tlL in LuTranslation)
		{
			if (!ppTranslation.LuTranslation.Contains(tlL))
			{
				return false;
			}

			// Gap entries compare the language and the full Positionsluecke through its IsEqual.
			if (!tlL.IsEqual(ppTranslation.LuTranslation[tlL.Index]))
			{
				return false;
			}
		}

		foreach (TranslationKurztextLuecke tlKl in KtLuTranslation)
		{
			if (!ppTranslation.KtLuTranslation.Contains(tlKl))
			{
				return false;
			}

			// Short-text entries compare only the language and the short text.
			if (!tlKl.IsEqual(ppTranslation.KtLuTranslation[tlKl.Index]))
			{
				return false;
			}
		}

		return true;
	}
}
