/*
 * This collection holds conversion percentages per Leistungsteil and start date and applies them
 * to result prices. GetUmrechnung compounds every entry for one Leistungsteil whose start lies at
 * or before a performance period. GetFixpreisLeistungsteile returns the Leistungsteile that have
 * no nonzero percentage. CompareUmrechnungsprozente writes the differences between two collections
 * to an AvaError.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Abre
{
	/// <summary>
	/// Umrechnungsprozenten Auf- undAbzug für LT#
	/// </summary>
	public class UmrechnungsprozenteCollection:AvaCollection<UmrechnungsprozenteEntry>
	{
		public UmrechnungsprozenteCollection() : base(true)
		{
		}
		protected override AvaCollection<UmrechnungsprozenteEntry> GetCollectionConstructor()
		{
			return new UmrechnungsprozenteCollection();
		}
		protected override UmrechnungsprozenteEntry Copy(UmrechnungsprozenteEntry item)
		{
			return new UmrechnungsprozenteEntry(item);
		}
		/// <summary>
		/// Empties this collection and adds the entries of pgCol without calling Copy.
		/// </summary>
		public void Update(UmrechnungsprozenteCollection pgCol)
		{
			Clear();
			foreach(UmrechnungsprozenteEntry pg in pgCol)
			{
				Add(pg);
			}
		}
		public string ToSummaryString()
		{
			// Entries without ReferenceLt are counted together as one group under the empty index.
			int distinctLvl = this.Select(x => x.ReferenceLt?.Index ?? "").Distinct().Count();
			return $"{Count} Einträge in {distinctLvl} Leistungsteilen";
		}
		/// <summary>
		/// A null lt selects entries whose ReferenceLt or its Index is null.
		/// </summary>
		public UmrechnungsprozenteCollection GetCollectionFromLt(string lt)
		{
			UmrechnungsprozenteCollection result = new UmrechnungsprozenteCollection();
			foreach (UmrechnungsprozenteEntry pg in this)
			{
				if (pg.ReferenceLt?.Index == lt)
				{
					result.Add(pg);
				}
			}
			return result;
		}
		public LanbeVio.DataTypes.Preis.Angebot.ErgebnisPreis GetUmrechnung(LanbeVio.DataTypes.Preis.Angebot.ErgebnisPreis value, LeistungsZeitraum lz, string lt)
		{
			// There are two factors scaled to 100, one for PA1 and one for PA2; 100 means
			// unchanged.
			decimal[] principalPrice = { 100, 100 };
			UmrechnungsprozenteCollection col = GetCollectionFromLt(lt);
			IEnumerable<UmrechnungsprozenteEntry> query = from e in col
														  orderby e.StartDate.ToDateString6("") ascending
														  select e;
			// Entries are applied in order of their start date string. With PA1 entries of +2 and
			// +3 that both apply: 100×102/100 = 102, then 102×103/100 = 105.06.
			foreach (UmrechnungsprozenteEntry urpa in query)
			{
				//EP = EP * (1 + Prozent / 100)

				//01.2026 > 01.2025 = 1 !!
				if (string.Compare(lz.GetDate6(), urpa.StartDate.ToDateString6(""), StringComparison.Ordinal) >= 0) //StartDate im Vergangenen, siehe: Anforderungen_Umrechnungsprozente.docx, Paragraph 8.3.3 Regel 1, Punkt 2.
				{
					for (int i = 0; i < 2; i++)
					{
						principalPrice[i] = principalPrice[i] * (100 + urpa.GetUrProzent(i + 1)) / 100;
					}
				}
			}
			// Both compounded factors, still scaled to 100, are handed to MultiplyPreis, which
			// changes value itself.
			value.MultiplyPreis(principalPrice, false);
			return value;
		}
		public LeistungsteilCollection GetFixpreisLeistungsteile(LeistungsteilCollection allLeistungsteile)
		{
			// A shallow copy is used so that removals leave allLeistungsteile untouched.
			LeistungsteilCollection fixLt = (LeistungsteilCollection)allLeistungsteile.ShallowCopy();

			foreach (UmrechnungsprozenteEntry urpa in this)
			{
				if(fixLt.Contains(urpa.ReferenceLt))
				{
					// One entry with a nonzero PA1 or PA2 is enough to drop its Leistungsteil.
					if (urpa.GetUrProzent(1) != 0m || urpa.GetUrProzent(2) != 0m)
					{
						fixLt.Remove(urpa.ReferenceLt);
					}
				}
			}
			return fixLt;
		}
		/// <summary>
		/// Entries are matched by Index, which combines start date and Leistungsteil. On import,
		/// only changed existing entries are reported, as warnings. Otherwise additions and changes
		/// are reported as information, with a single "no changes" message when there are none.
		/// Entries that exist only in originalUrCol are not reported.
		/// </summary>
		public static void CompareUmrechnungsprozente(UmrechnungsprozenteCollection originalUrCol, UmrechnungsprozenteCollection newUrCol, AvaError ae, bool import)
		{
			bool someChanges = false;
			foreach (UmrechnungsprozenteEntry newUr in newUrCol)
			{
				UmrechnungsprozenteEntry originalUr = originalUrCol.FirstOrDefault(ur => ur.Index == newUr.Index);
				if (import)
				{
					if (originalUr != null)
					{
						if (!originalUr.IsEqual(newUr))
						{
							ae.OnError("Umrechnungsprozente", ErrorType.Warning, "Umrechnungsprozente '{0}' haben sich geändert!: Im LV: '{1}', Im Datenträger: '{2}'", originalUr.ToTitleString(), originalUr.ToValueString(), newUr.ToValueString());
						}
					}
				}
				else
				{
					if (originalUr == null)
					{
						ae.OnError("Umrechnungsprozente", ErrorType.Information, "Umrechnungsprozente '{0}' hinzugefügt! [{1}]", newUr.ToTitleString(), newUr.ToValueString());
						someChanges = true;
					}
					if (originalUr != null)
					{
						if (!originalUr.IsEqual(newUr))
						{
							ae.OnError("Umrechnungsprozente", ErrorType.Information, "Umrechnungsprozente '{0}' haben sich geändert! - Alt: '{1}', Neu: '{2}'", originalUr.ToTitleString(), originalUr.ToValueString(), newUr.ToValueString());
							someChanges = true;
						}
					}
				}
			}
			if (!someChanges && !import)
			{
				ae.OnError("Umrechnungsprozente", ErrorType.Information, "Keine Änderungen bei den Umrechnungsprozenten festgestellt.");
			}
		}

	}
}
