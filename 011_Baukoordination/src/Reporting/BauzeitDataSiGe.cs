/*
 * Builds report rows for construction-schedule output from safety-plan items, choosing among the
 * fields Id, Position, Stichwort, Level, Bauteil and time sections. One constructor takes a single
 * project item and leaves its time-section list empty. The other takes a group of schedule items,
 * copies the header data from the first item and its parent, and adds one time section per item
 * that passes IsValid. Both constructors derive Level from the content type through the same
 * mapping.
 */
using System.Collections.Generic;
using System.Linq;
using Baukoordination.DataTypes;
using LanbeVio.DataTypes;
using LanbeVio.Reporting.DataTypes;

namespace Baukoordination.Reporting
{
	public class BauzeitDataSiGe : BauzeitData
	{

		public BauzeitDataSiGe(SiGeItemProjekt sip)
		{
			Id = sip.Index;
			Position = sip.HierachicalNumber.ToString();
			Stichwort = sip.Text;
			Level = SigeContentTypeToLevel(sip.CTyp);
			Zeitabschnitte = [];
			Bauteil = sip.Bauteil?.ToString() ?? "";
		}

		public BauzeitDataSiGe(List<SiGeBauzeitItem> sbiList, SiGeBauteilCollection bauteile)
		{
			var tsbi = sbiList.FirstOrDefault();
			// An empty list returns before any property is assigned, so none of them,
			// Zeitabschnitte included, gets a value here.
			if (tsbi == null) 
				return;
			Id = tsbi.Index;
			Position = tsbi.Parent.HierachicalNumber.ToString();
			Stichwort = tsbi.Text;
			Level = SigeContentTypeToLevel(tsbi.Parent.CTyp);
			Zeitabschnitte = [];

			foreach (var sbi in sbiList)
			{
				// The Bauteil name is looked up by BauteilIndex and falls back to an empty string
				// when the collection is null or lacks that index.
				var zs = new ZeitAbschnitt()
				{
                    StartDate = new AvaDateTime(sbi.StartDate),
                    EndDate = new AvaDateTime(sbi.EndDate),
					Text = (bauteile is not null && bauteile.Contains(sbi.BauteilIndex)) ? bauteile[sbi.BauteilIndex].Bezeichnung : "",
                    Index = sbi.BauteilIndex
				};
				if (zs.IsValid())
					Zeitabschnitte.Add(zs);
			}
		}

		/// <summary>
		/// Maps Bauteil to 1, Leistung to 2, Gefaehrdung to 3 and Massnahme to 4, and any other
		/// content type to 0.
		/// </summary>
		private static int SigeContentTypeToLevel(SiGeItem.ContentType zp)
		{
			if (zp == SiGeItem.ContentType.Bauteil) return 1;
			if (zp == SiGeItem.ContentType.Leistung) return 2;
			if (zp == SiGeItem.ContentType.Gefaehrdung) return 3;
			if (zp == SiGeItem.ContentType.Massnahme) return 4;
			return 0; 
		}
	}
}
