/*
 * Converts the BKI settings of Leistungsteile to and from text files and writes edited settings
 * back onto the Leistungsteile. Templates come from InitMappingFromLtCol or LoadFromMappingFile.
 * SaveToMappingFile writes them as tagged lines, and CommitChangesToLt applies them. A separate
 * import file holds one BKI id per line. Every file method reports exceptions through the passed
 * AvaError instead of throwing, so callers receive partial or empty results on failure.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AVAAbrechnung.BkIndex
{
	public static class FileHandlerBki
	{
		/// <summary>
		/// Builds one template per Leistungsteil, taking WarenkorbZ slot 0 as BkiLohn and slot 1 as
		/// BkiSonstiges; position mappings stay empty.
		/// </summary>
		public static LeistungsteilTemplateCollection InitMappingFromLtCol(LanbeVio.DataTypes.Pos.Attributes.LeistungsteilCollection ltCol)
		{
			LeistungsteilTemplateCollection templates = new LeistungsteilTemplateCollection();
			foreach (var lt in ltCol) {
				LeistungsteilTemplate template = new LeistungsteilTemplate() {
					LtNumber = lt.Number,
					LtName = lt.Bezeichnung,
					BkiLohn = ToBkiMapping(lt, 0),
					BkiSonstiges = ToBkiMapping(lt, 1),
				};
				templates.Add(template);
			}
			return templates;
		}
		private static LtBkiMapping ToBkiMapping(Leistungsteil lt, int pa)
		{
			return new LtBkiMapping() { Abminderung = lt.WarenkorbZ[pa].Abminderung, Bki = lt.WarenkorbZ[pa].Bezeichnung };
		}
		/// <summary>
		/// Writes one id per line and replaces any existing file; LoadFromImportFile reads this
		/// layout back.
		/// </summary>
		public static void SaveToImportFile(string filePath, List<string> bkiIds, AvaError ae)
		{
			try {
				using (StreamWriter sw = new StreamWriter(filePath)) {
					foreach (string s in bkiIds)
						sw.WriteLine(s);
				}
			}
			catch (Exception ex) {
				ae.OnErrorFile(filePath, ErrorType.Error, ex.Message);
			}
		}
		/// <summary>
		/// Empty lines are dropped; after a read error the ids read so far are returned.
		/// </summary>
		public static List<string> LoadFromImportFile(string filePath, AvaError ae)
		{
			List<string> bkilist = new List<string>();
			try {
				using (var sr = new StreamReader(filePath)) {
					while (true) {
						string s = sr.ReadLine();
						if (s == null)
							break;
						if (!string.IsNullOrEmpty(s))
							bkilist.Add(s);
					}
				}
			}
			catch (Exception ex) {
				ae.OnErrorFile(filePath, ErrorType.Error, ex.Message);
			}
			return bkilist;
		}
		/// <summary>
		/// Each template becomes an LT line with the number padded to two digits and the name
		/// appended (3 and Rohbau give LT03Rohbau). It is followed by LB lines with
		/// semicolon-separated positions and optional BKIL/BKIS lines carrying the Abminderung to
		/// two decimals. A closing RESTLT line stores the default Leistungsteil in the same layout.
		/// </summary>
		public static void SaveToMappingFile(string filePath, LeistungsteilTemplateCollection mappings, AvaError ae)
		{
			try {
				using (StreamWriter sw = new StreamWriter(filePath)) {
					foreach (var map in mappings) {
						sw.WriteLine($"LT{map.LtNumber:00}{map.LtName}");
						foreach (var lbMap in map.PosMap)
							sw.WriteLine($"LB{lbMap.Lb.Index};" + string.Join(";", lbMap.PosNumbers));
						if (map.BkiLohn?.Bki != null)
							sw.WriteLine($"BKIL;{map.BkiLohn.Bki};{map.BkiLohn.Abminderung:0.00}");
						if (map.BkiSonstiges?.Bki != null)
							sw.WriteLine($"BKIS;{map.BkiSonstiges.Bki};{map.BkiSonstiges.Abminderung:0.00}");
					}
					sw.WriteLine($"RESTLT{mappings.DefaultLt:00}{mappings.DefaultLtName}");
				}
			}
			catch (Exception ex) {
				ae.OnErrorFile(filePath, ErrorType.Error, ex.Message);
			}
		}
		/// <summary>
		/// LB and BKI lines attach to ltm, the most recent LT or RESTLT template, so before the
		/// first of these they end in the unreadable-line warning. Malformed lines are warned about
		/// and skipped. An exception, such as int.Parse meeting non-digits, ends reading and
		/// returns the templates collected so far.
		/// </summary>
		public static LeistungsteilTemplateCollection LoadFromMappingFile(string filePath, ILvManagement lvm, BkIndexCollection bkiCol, AvaError ae)
		{
			LeistungsteilTemplateCollection mappings = new LeistungsteilTemplateCollection();
			LeistungsteilTemplate ltm = null;
			try {
				using (StreamReader sr = new StreamReader(filePath)) {
					while (true) {
						string s = sr.ReadLine();
						if (s == null)
							break;
						if (s.Length < 2) {
							ae.OnErrorFile(filePath, ErrorType.Warning, "'{0}' - Nicht interpretierbare Zeile", s);
							continue;
						}
						if (s.Length >= 4 && s[0] == 'L' && s[1] == 'T') {
							// Exactly two digits are read, so only numbers 0 to 99 survive saving
							// and loading.
							ltm = new LeistungsteilTemplate() { LtNumber = int.Parse(s.Substring(2, 2)) };
							if (s.Length > 4)
								ltm.LtName = s.Substring(4);
							mappings.Add(ltm);
						} else if (s.Length >= 4 && s[0] == 'L' && s[1] == 'B' && ltm != null) {
							// An unknown Leistungsbuch id skips the whole line.
							Leistungsbuch lb = LogicItemLoad.GetLeistungsbuch(s.Substring(2, 2), lvm, false);
							if (lb == null) {
								ae.OnErrorFile(filePath, ErrorType.Warning, "'{0}' - Ungültige LB-Nummer", s);
								continue;
							}
							string[] splits = s.Split(';');
							var lpMap = new LtPosMapping() {
								Lb = lb,
								PosNumbers = splits.Skip(1).ToList()
							};
							if (lpMap.PosNumbers.Count > 0)
								ltm.PosMap.Add(lpMap);
						} else if (s.Length >= 4 && s[0] == 'B' && s[1] == 'K' && s[2] == 'I' && ltm != null) {
							string[] splits = s.Split(';');
							// An empty BKI passes the existence check and later means fixed
							// prices.
							if (splits.Length != 3) {
								ae.OnErrorFile(filePath, ErrorType.Warning, "'{0}' - Nicht interpretierbare Zeile", s);
								continue;
							}
							var bki = splits[1];
							if (!string.IsNullOrEmpty(bki) && !bkiCol.Contains(bki)) {
								ae.OnErrorFile(filePath, ErrorType.Warning, "'{0}' - BKI nicht gefunden", bki);
								continue;
							}
							// L selects BkiLohn and S selects BkiSonstiges; any other letter is
							// ignored silently.
							if (s[3] == 'L') {
								ltm.BkiLohn = new LtBkiMapping() {
									Bki = bki,
									Abminderung = LanbeVio.Logics.ConvertUtils.StringToDecimalInternal(splits[2], null),
								};
							} else if (s[3] == 'S') {
								ltm.BkiSonstiges = new LtBkiMapping() {
									Bki = bki,
									Abminderung = LanbeVio.Logics.ConvertUtils.StringToDecimalInternal(splits[2], null),
								};
							};
						} else if (s[0] == 'R' && s[1] == 'E') {
							if (s.Length < 8 || s[2] != 'S' || s[3] != 'T' || s[4] != 'L' || s[5] != 'T') {
								ae.OnErrorFile(filePath, ErrorType.Warning, "'{0}' - Nicht interpretierbare Zeile", s);
								continue;
							}
							mappings.DefaultLt = int.Parse(s.Substring(6, 2));
							if (s.Length > 8)
								mappings.DefaultLtName = s.Substring(8);
							// The default also becomes the target of following LB and BKI lines,
							// but it is added only if not already contained.
							if (mappings.DefaultLt != null) {
								ltm = new LeistungsteilTemplate() { LtNumber = mappings.DefaultLt.Value };
								if (s.Length > 4)
									ltm.LtName = mappings.DefaultLtName;
								if (!mappings.Contains(ltm))
									mappings.Add(ltm);
							}
						} else {
							ae.OnErrorFile(filePath, ErrorType.Warning, "'{0}' - Nicht interpretierbare Zeile", s);
							continue;
						}
					}
				}
			}
			catch (Exception ex) {
				ae.OnErrorFile(filePath, ErrorType.Error, ex.Message);
			}
			return mappings;
		}
		/// <summary>
		/// Templates are matched by two-digit Index. With CreateEmptyLts, missing Leistungsteile
		/// are created first. A Leistungsteil without its own template falls back to the RESTLT
		/// template, or is left untouched if that is absent too.
		/// </summary>
		public static void CommitChangesToLt(LeistungsteilCollection ltCol, LeistungsteilTemplateCollection ltTemplateCol)
		{
			if (ltTemplateCol.CreateEmptyLts) {
				foreach (var ltm in ltTemplateCol) {
					if (!ltCol.Contains(ltm.Index))
						ltCol.Add(ltm.CreateLt());
				}
			}
			foreach (var lt in ltCol) {
				LeistungsteilTemplate ltTemplate = null;
				if (ltTemplateCol.Contains(lt.Index))
					ltTemplate = ltTemplateCol[lt.Index];
				if (ltTemplate == null) {
					var restLtIndex = ltTemplateCol.DefaultLt?.ToString("00");
					if (ltTemplateCol.Contains(restLtIndex))
						ltTemplate = ltTemplateCol[restLtIndex];
					if (ltTemplate == null)
						continue;
				}
				lt.Bezeichnung = ltTemplate.LtName;
				// A share with a BKI becomes index-based; without one it resets to fixed prices,
				// an empty name and Abminderung 1.
				var wkLohn = lt.WarenkorbZ[0];
				if (string.IsNullOrEmpty(ltTemplate.BkiLohn?.Bki)) {
					wkLohn.Type = WarenkorbTyp.Festpreise;
					wkLohn.Bezeichnung = "";
					wkLohn.Abminderung = 1;
				} else {
					wkLohn.Type = WarenkorbTyp.Index;
					wkLohn.Bezeichnung = ltTemplate.BkiLohn.Bki;
					wkLohn.Abminderung = ltTemplate.BkiLohn.Abminderung;
				}
				var wkSonstiges = lt.WarenkorbZ[1];
				if (string.IsNullOrEmpty(ltTemplate.BkiSonstiges?.Bki)) {
					wkSonstiges.Type = WarenkorbTyp.Festpreise;
					wkSonstiges.Bezeichnung = "";
					wkSonstiges.Abminderung = 1;
				} else {
					wkSonstiges.Type = WarenkorbTyp.Index;
					wkSonstiges.Bezeichnung = ltTemplate.BkiSonstiges.Bki;
					wkSonstiges.Abminderung = ltTemplate.BkiSonstiges.Abminderung;
				}
			}
		}
	}

	/// <summary>
	/// The key is the number padded to two digits, so 7 gives "07".
	/// </summary>
	public class LeistungsteilTemplate : IAvaCollectionItem
	{
		public int LtNumber;
		public string LtName;
		public LtBkiMapping BkiLohn;
		public LtBkiMapping BkiSonstiges;
		public string Index {
			get => LtNumber.ToString("00");
		}
		/// <summary>
		/// Copies only non-empty BKI names with their Abminderung; share types stay as the
		/// constructor sets them.
		/// </summary>
		public Leistungsteil CreateLt()
		{
			Leistungsteil lt = new Leistungsteil(LtNumber, LtName);
			if (!string.IsNullOrEmpty(BkiLohn?.Bki)) {
				lt.WarenkorbZ[0].Bezeichnung = BkiLohn.Bki;
				lt.WarenkorbZ[0].Abminderung = BkiLohn.Abminderung;
			}
			if (!string.IsNullOrEmpty(BkiSonstiges?.Bki)) {
				lt.WarenkorbZ[1].Bezeichnung = BkiSonstiges.Bki;
				lt.WarenkorbZ[1].Abminderung = BkiSonstiges.Abminderung;
			}
			return lt;
		}
		public bool IsEqual(IAvaCollectionItem item) { return false; }
		public LtPosMappingCollection PosMap = new LtPosMappingCollection();
	}
	public class LtPosMapping : IAvaCollectionItem
	{
		public Leistungsbuch Lb;
		public List<string> PosNumbers;

		public string Index => Lb.Index;

		public bool IsEqual(IAvaCollectionItem item) { return false; }
	}
	public class LtPosMappingCollection : AvaCollection<LtPosMapping>
	{
		public LtPosMappingCollection() : base(true)
		{
		}
		protected override AvaCollection<LtPosMapping> GetCollectionConstructor()
		{
			return new LtPosMappingCollection();
		}
		/// <summary>
		/// Returns the same instance, so copies share their mappings with the original.
		/// </summary>
		protected override LtPosMapping Copy(LtPosMapping item)
		{
			return item;
		}
	}
	/// <summary>
	/// LogicBkiUr multiplies the index change by Abminderung, so 0.8 turns a change of 5 into 4.
	/// </summary>
	public class LtBkiMapping
	{
		public string Bki;

		public decimal Abminderung;
	}
}
