/*
 * Reads a price-table XML file into an existing Preistabelle. The runtime type of the table passed
 * to Run decides what is filled: PreistabelleEst or PreistabelleCalc. Run walks the root's
 * children and dispatches by element name to the name, the last-index-reset pairs, the price table
 * and the snapshots, and reports any other element as an unknown node. The static Read methods
 * build price collections from child elements, so they work without a loader instance. Each drops
 * null or empty prices and keeps the first of any duplicate with a warning. Files below version 2
 * use the older estimate reader.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LanbeVio.FileOperations.Internal.Prices
{
	public class PreistabellenLoader : XmlLoader
	{
		private DataControl _dataControl;

		private LvProjectData _project;

		public PreistabellenLoader(DataControl dc, LvProjectData project, string filePath, AvaError ae)
			: base(filePath, ae)
		{
			_dataControl = dc;
			_project = project;
		}

		/// <summary>
		/// A missing file or a document without a root returns silently and leaves pTab unchanged.
		/// The version check runs before any element is applied to pTab.
		/// </summary>
		public void Run(Preistabelle pTab)
		{
			if (!File.Exists(FilePath))
			{
				return;
			}
			Doc = XDocument.Load(FilePath);
			if (Doc.Root == null)
			{
				return;
			}
			VersionOkOrException();
			// Each cast yields null when pTab is not of that type, and a section whose target is
			// null is skipped without an error.
			PreistabelleEst preistabelleEst = pTab as PreistabelleEst;
			PreistabelleCalc preistabelleCalc = pTab as PreistabelleCalc;
			foreach (XElement item in Doc.Root.Elements())
			{
				string elementName = item.Name.ToString();
				if (!(elementName == "Name"))
				{
					if (!(elementName == "LastIndexResetPair"))
					{
						if (!(elementName == "PreisTable"))
						{
							if (!(elementName == "Snapshots"))
							{
								// A plain LastIndexReset element is accepted but ignored; only
								// LastIndexResetPair carries data.
								if (!(elementName == "LastIndexReset"))
								{
									AddUnknownNodeError(item);
								}
								continue;
							}
							// Snapshots belong only to calculation tables; on an estimate table
							// the element is skipped silently.
							if (preistabelleCalc == null)
							{
								continue;
							}
							preistabelleCalc.PreisSnapshots = ReadSnapshots(item);
						}
						else
						{
							if (preistabelleEst != null)
							{
								// The version selects the reader: 1.5 goes to ReadSchaetzpreiseOld
								// with the project, and 3.0 goes to ReadSchaetzpreise. The null
								// project makes ReadSchaetzpreise resolve entries by TextIndex
								// against the master data rather than project positions.
								preistabelleEst.PreisDictionary = ((Version < 2m) ? ReadSchaetzpreiseOld(_dataControl, _project, fromProject: false, FilePath, item, Ae) : ReadSchaetzpreise(_dataControl, null, item, FilePath, Ae));
								continue;
							}
							if (preistabelleCalc == null)
							{
								continue;
							}
							preistabelleCalc.PreisDictionary = ReadKalkuliertePreise(_dataControl, FilePath, item, Ae);
						}
						continue;
					}
					// Because key starts empty, a pair without Lb fails the IsNullOrEmpty check
					// below. A pair is stored only with both a non-empty Lb and a valid Date.
					string key = "";
					AvaDateTime avaDateTime = null;
					foreach (XElement child in item.Elements())
					{
						switch (child.Name.ToString())
						{
						case "Lb":
							key = child.Value;
							break;
						case "Date":
							avaDateTime = ReadAvaDateTime(child);
							break;
						default:
							AddUnknownNodeError(child);
							break;
						}
					}
					if (preistabelleEst != null && !string.IsNullOrEmpty(key) && avaDateTime != null && avaDateTime.IsValid())
					{
						// Only an estimate table keeps reset dates; on a calculation table the
						// pair is skipped.
						preistabelleEst.LastIndexReset[key] = avaDateTime;
					}
				}
				else
				{
					// The Name element sets the table name for either table type.
					pTab.Name = item.Value;
				}
			}
		}

		protected override decimal GetVersion()
		{
			// Matches the "3.0" version attribute written by PreistabellenSaver.
			return 3.0m;
		}

		/// <summary>
		/// Every child is passed to PreisLoader.ReadVorlagenPreis regardless of its element name.
		/// Duplicates, as judged by the collection's Contains, keep the first entry and warn with
		/// that position's TextIndex.
		/// </summary>
		public static KalkulierterPreisCollection ReadKalkuliertePreise(DataControl dc, string filePath, XElement el, AvaError ae)
		{
			KalkulierterPreisCollection kalkulierterPreisCollection = new KalkulierterPreisCollection();
			foreach (XElement item in el.Elements())
			{
				KalkulierterPreis kalkulierterPreis = PreisLoader.ReadVorlagenPreis(item, dc, filePath, ae);
				if (kalkulierterPreis != null && !kalkulierterPreis.IsEmpty())
				{
					if (!kalkulierterPreisCollection.Contains(kalkulierterPreis))
					{
						kalkulierterPreisCollection.Add(kalkulierterPreis);
					}
					else
					{
						SendWarning(ae, filePath, "Kalkulierter Preis für Position {0} mehrfach vorhanden", kalkulierterPreis.ParentPt.TextIndex);
					}
				}
			}
			return kalkulierterPreisCollection;
		}

		/// <summary>
		/// Only Preis children are read. With a project, each entry is matched by its PosIndex
		/// attribute to a project position. Without one, it is matched by TextIndex to the
		/// master-data position text.
		/// </summary>
		public static SchaetzDatenPreisCollection ReadSchaetzpreise(DataControl dc, LvProjectData project, XElement el, string filePath, AvaError ae)
		{
			SchaetzDatenPreisCollection schaetzDatenPreisCollection = new SchaetzDatenPreisCollection();
			foreach (XElement item in el.Elements())
			{
				if (item.Name.ToString() != "Preis")
				{
					ae.AddUnknownNodeError(item, filePath);
					continue;
				}
				SchaetzDatenPreis schaetzDatenPreis = null;
				if (project != null)
				{
					XAttribute posIndexAttribute = item.Attribute("PosIndex");
					// A missing PosIndex or one not found in the project produces a warning and
					// skips that price.
					if (posIndexAttribute == null || !project.Positions.Contains(posIndexAttribute.Value))
					{
						SendWarning(ae, filePath, "Ungültige Positionszuordnung {0} - Position nicht im Projekt gefunden", item.Value);
						continue;
					}
					Position pos = project.Positions[posIndexAttribute.Value];
					schaetzDatenPreis = PreisLoader.ReadSchaetzpreisProjekt(item, pos, filePath, ae);
				}
				else
				{
					XAttribute textIndexAttribute = item.Attribute("TextIndex");
					// Values of two characters or fewer are rejected: "12" is skipped and "123" is
					// parsed.
					if (textIndexAttribute == null || textIndexAttribute.Value.Length <= 2)
					{
						SendWarning(ae, filePath, "Ungültige Positionszuordnung {0} - Position nicht im Stamm gefunden", item.Value);
						continue;
					}
					TextIndexClass textIndex = LogicItemLoad.GetTextIndexFromString(textIndexAttribute.Value, (ILvManagement)null, ae, true);
					// If the master data has no text for this index, a default Positionstext is
					// created, so the price is still read.
					Positionstext vorlPt = dc.Ptm.GetPositionstextStamm(textIndex, ae, false) ?? LogicItemLoad.InitializeDefaultPt(textIndex);
					schaetzDatenPreis = PreisLoader.ReadSchaetzpreisVorlage(item, vorlPt, filePath, ae);
				}
				if (schaetzDatenPreis != null && !schaetzDatenPreis.IsEmpty())
				{
					if (!schaetzDatenPreisCollection.Contains(schaetzDatenPreis))
					{
						schaetzDatenPreisCollection.Add(schaetzDatenPreis);
					}
					else
					{
						SendWarning(ae, filePath, "Schätzpreis für Position {0} mehrfach vorhanden", schaetzDatenPreis.Index);
					}
				}
			}
			return schaetzDatenPreisCollection;
		}

		/// <summary>
		/// Null, empty or duplicate snapshots only raise a debug warning and are dropped.
		/// Non-Snapshot children are reported as unknown nodes.
		/// </summary>
		private PreisSnapshotCollection ReadSnapshots(XElement el)
		{
			PreisSnapshotCollection preisSnapshotCollection = new PreisSnapshotCollection();
			foreach (XElement item in el.Elements())
			{
				if (item.Name == "Snapshot")
				{
					PreisSnapshot preisSnapshot = ReadSnapshot(item);
					if (preisSnapshot == null || preisSnapshot.IsEmpty() || preisSnapshotCollection.Contains(preisSnapshot))
					{
						SendDebugWarning("Ungültiger Snapshot {0}", preisSnapshot != null ? preisSnapshot.Index : "");
					}
					else
					{
						preisSnapshotCollection.Add(preisSnapshot);
					}
				}
				else
				{
					AddUnknownNodeError(item);
				}
			}
			return preisSnapshotCollection;
		}

		/// <summary>
		/// Elements absent from the file leave the new snapshot's defaults in place.
		/// </summary>
		private PreisSnapshot ReadSnapshot(XElement el)
		{
			PreisSnapshot preisSnapshot = new PreisSnapshot();
			foreach (XElement item in el.Elements())
			{
				switch (item.Name.ToString())
				{
				case "Date":
					preisSnapshot.Date = ReadAvaDateTime(item);
					break;
				case "Pa1Change":
					preisSnapshot.Pa1Change = ReadDecimal(item);
					break;
				case "Pa2Change":
					preisSnapshot.Pa2Change = ReadDecimal(item);
					break;
				case "PosCount":
					preisSnapshot.PosCount = ReadInt(item);
					break;
				case "OriginalDate":
					preisSnapshot.OriginalDate = ReadAvaDateTime(item);
					break;
				case "Data":
				{
					foreach (XElement child in item.Elements())
					{
						if (child.Name == "Preis")
						{
							KalkulierterPreis kalkulierterPreis = PreisLoader.ReadVorlagenPreis(child, _dataControl, FilePath, Ae);
							// Unlike ReadKalkuliertePreise, only null prices are rejected here;
							// empty prices are kept in the snapshot.
							if (kalkulierterPreis != null)
							{
								preisSnapshot.DataPrt.Add(kalkulierterPreis);
							}
							else
							{
								SendDebugWarning("Preisnapshot - Preis ungültig {0}", child.Value);
							}
						}
						else
						{
							AddUnknownNodeError(child);
						}
					}
					break;
				}
				default:
					AddUnknownNodeError(item);
					break;
				}
			}
			return preisSnapshot;
		}

		/// <summary>
		/// PreisLoader.ReadSchaetzpreisOld can return several prices for one element. They are
		/// flattened into one collection under the same null, empty and duplicate rules, and a null
		/// result skips the element.
		/// </summary>
		public static SchaetzDatenPreisCollection ReadSchaetzpreiseOld(DataControl dc, LvProjectData project, bool fromProject, string filePath, XElement el, AvaError ae)
		{
			SchaetzDatenPreisCollection schaetzDatenPreisCollection = new SchaetzDatenPreisCollection();
			foreach (XElement item in el.Elements())
			{
				SchaetzDatenPreisCollection elementPrices = PreisLoader.ReadSchaetzpreisOld(item, dc, project, fromProject, filePath, ae);
				if (elementPrices == null)
				{
					continue;
				}
				foreach (SchaetzDatenPreis schaetzpreis in elementPrices)
				{
					if (schaetzpreis != null && !schaetzpreis.IsEmpty())
					{
						if (!schaetzDatenPreisCollection.Contains(schaetzpreis))
						{
							schaetzDatenPreisCollection.Add(schaetzpreis);
						}
						else
						{
							SendWarning(ae, filePath, "Schätzpreis für Position {0} mehrfach vorhanden", schaetzpreis.Index);
						}
					}
				}
			}
			return schaetzDatenPreisCollection;
		}
	}
}
