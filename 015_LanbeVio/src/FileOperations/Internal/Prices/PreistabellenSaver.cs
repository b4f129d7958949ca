/*
 * Writes a price table as XML in the layout PreistabellenLoader reads back. The root carries
 * version 3.0 and holds the name, the last-index-reset pairs for estimate tables, the price table,
 * and the snapshots for calculation tables. The _type given at construction, not the runtime type,
 * picks the estimate or calculation branch and casts pt to it, so a mismatched type throws
 * InvalidCastException. Prices are written through PreisSaver instances built on this saver's
 * writer.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.FileOperations.Internal.Prices
{
	public class PreistabellenSaver : XmlSaver
	{
		private readonly Preistabelle.Type _type;

		public PreistabellenSaver(string path, Preistabelle.Type type)
			: base(path, null)
		{
			_type = type;
		}

		public void Run(Preistabelle pt)
		{
			PreistabelleCalc preistabelleCalc = pt as PreistabelleCalc;
			WriteStartDocument();
			WriteStartElement("SYDANIX-AVA-Preistabelle", "Version", "3.0");
			WriteString("Name", pt.Name);
			if (_type == Preistabelle.Type.Schaetzpreise)
			{
				foreach (KeyValuePair<string, AvaDateTime> item in ((PreistabelleEst)pt).LastIndexReset)
				{
					WriteStartElement("LastIndexResetPair");
					WriteString("Lb", item.Key);
					WriteAvaDateTime("Date", item.Value);
					WriteEndElement();
				}
			}
			WritePreisDictionary(pt);
			// Snapshots depend on the runtime type, whereas the price table depends on _type.
			if (preistabelleCalc != null)
			{
				WritePreisSnapshots(preistabelleCalc);
			}
			WriteEndElement();
			WriteEndDocument();
		}

		private void WritePreisDictionary(Preistabelle pt)
		{
			using PreisSaver preisSaver = new PreisSaver(FilePath, GetWriter());
			if (_type == Preistabelle.Type.KalkuliertePreise)
			{
				PreistabelleCalc preistabelleCalc = (PreistabelleCalc)pt;
				// A null or empty dictionary writes no PreisTable element at all, and the early
				// return also skips the closing WriteEndElement, so nesting stays balanced.
				if (preistabelleCalc.PreisDictionary == null || preistabelleCalc.PreisCount == 0)
				{
					return;
				}
				WriteStartElement("PreisTable");
				// Calculated prices without a ParentPt are left out, as are estimate prices
				// without an Index below.
				foreach (KalkulierterPreis item in preistabelleCalc.PreisDictionary.Where((KalkulierterPreis vp) => !vp.IsEmpty() && vp.ParentPt != null))
				{
					preisSaver.WriteVorlagenPreis(item);
				}
			}
			else
			{
				PreistabelleEst preistabelleEst = (PreistabelleEst)pt;
				if (preistabelleEst.PreisDictionary == null || preistabelleEst.PreisCount == 0)
				{
					return;
				}
				WriteStartElement("PreisTable");
				foreach (SchaetzDatenPreis item in preistabelleEst.PreisDictionary.Where((SchaetzDatenPreis sp) => !sp.IsEmpty() && !string.IsNullOrEmpty(sp.Index)))
				{
					preisSaver.WriteSchaetzpreis(item);
				}
			}
			WriteEndElement();
		}

		private void WritePreisSnapshots(PreistabelleCalc prt)
		{
			// Without snapshots no Snapshots element is written.
			if (prt.PreisSnapshots == null || prt.PreisSnapshots.Count == 0)
			{
				return;
			}
			WriteStartElement("Snapshots");
			using (PreisSaver ps = new PreisSaver(FilePath, GetWriter()))
			{
				foreach (PreisSnapshot preisSnapshot in prt.PreisSnapshots)
				{
					WritePreisSnapshot(preisSnapshot, ps);
				}
			}
			WriteEndElement();
		}

		private void WritePreisSnapshot(PreisSnapshot snap, PreisSaver ps)
		{
			WriteStartElement("Snapshot");
			WriteAvaDateTime("Date", snap.Date);
			WriteDecimal("Pa1Change", snap.Pa1Change, 2);
			WriteDecimal("Pa2Change", snap.Pa2Change, 2);
			WriteInt("PosCount", snap.PosCount);
			WriteAvaDateTime("OriginalDate", snap.OriginalDate);
			// Snapshot prices use the same writer as the price table, so ReadSnapshot can read
			// them with ReadVorlagenPreis. The two closes end Data and then Snapshot.
			WriteStartElement("Data");
			foreach (KalkulierterPreis item in snap.DataPrt)
			{
				ps.WriteVorlagenPreis(item);
			}
			WriteEndElement();
			WriteEndElement();
		}
	}
}
