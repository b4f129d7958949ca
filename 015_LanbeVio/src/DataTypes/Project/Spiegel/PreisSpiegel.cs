/*
 * Holds the price comparison sheet: bidders kept sorted by their number, the current bidder, the
 * last selected variant group and a display flag. Summary properties look only at active bidders
 * that are not virtual. IsDirty combines two hashes. The sheet's own hash comes from a
 * SpiegelSaver writing "Spiegel.avs" in Globals.PathWorkSpiegel together with the project's
 * Vergabe, and each bidder keeps its own hash in the same folder. Setting IsDirty to false stores
 * fresh hashes for the sheet and for every bidder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;

namespace LanbeVio.DataTypes.Project.Spiegel
{
	using System.Xml.Serialization;
	using LanbeVio.DataTypes.Contact;
	using LanbeVio.DataTypes.Error;
	using LanbeVio.DataTypes.Pos;
	using LanbeVio.DataTypes.Pos.Attributes;
	using LanbeVio.DataTypes.Pos.Text.Luecke;
	using LanbeVio.DataTypes.Preis.Angebot;
	using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
	using LanbeVio.FileOperations.Internal.Spiegel;
	using LanbeVio.Logics;
	using static LanbeVio.Logics.Calculations.CalcEnums;
	using LanbeVio.Logics.Parser;
	using LanbeVio.Properties;
	using System.IO;

	/// <summary>
	/// Container für Preise
	/// </summary>
	public class PreisSpiegel
	{
		/// <summary>
		/// Keys are meant to equal each bidder's BieterNumber; after numbers change,
		/// UpdateIndexBieterDictionary re-keys the entries.
		/// </summary>
		public SortedDictionary<int, BieterSpiegel> BieterDictionary;
		public BieterSpiegel CurrentBieter;
		public Variantengruppe LastSelectedVg;
		public string CleanHash;
		private readonly LvProjectData _refProject;
		public bool IsSkontoExisting => BieterDictionary
				.Where(b => b.Value.IsActive && !b.Value.IsVirtualBieter)
				.Any(b => b.Value.SkontoData.IsExisting);

		/// <summary>
		/// A discount with a Parent counts as a group discount.
		/// </summary>
		public bool IsAnyGroupDiscountExisting => BieterDictionary
				.Where(b => b.Value.IsActive && !b.Value.IsVirtualBieter)
				.Any(b => b.Value.Discounts.Any(x => x.Parent != null));

		public bool IsAnyDiscountExisting => BieterDictionary
			.Where(b => b.Value.IsActive && !b.Value.IsVirtualBieter)
			.Any(b => b.Value.Discounts.Count > 0);

		public bool DisplayPunktebewertung;

		/// <summary>
		/// IsDirty = true stores the "dirty" marker, so the new sheet compares as changed against
		/// any real hash.
		/// </summary>
		public PreisSpiegel(LvProjectData refProject)
		{
			CurrentBieter = null;
			BieterDictionary = new SortedDictionary<int, BieterSpiegel>();
			_refProject = refProject;
			IsDirty = true;
			DisplayPunktebewertung = true;
		}

		/// <summary>
		/// Each bidder is copied and marked clean. CurrentBieter is pointed at the copy with the
		/// same number, and First throws if there is none. _refProject is assigned before IsDirty =
		/// false because GetHash reads _refProject.Vergabe.
		/// </summary>
		public PreisSpiegel(PreisSpiegel ps)
		{
			BieterDictionary = new SortedDictionary<int, BieterSpiegel>();
			foreach (var b in ps.BieterDictionary.Values)
			{
				BieterDictionary.Add(b.BieterNumber, new BieterSpiegel(b));
				BieterDictionary[b.BieterNumber].SetDirty(false, Globals.PathWorkSpiegel);
			}
			if (ps.CurrentBieter != null)
				CurrentBieter = BieterDictionary.First(b => b.Value.BieterNumber == ps.CurrentBieter.BieterNumber).Value;
			LastSelectedVg = ps.LastSelectedVg;

			_refProject = ps._refProject;
			DisplayPunktebewertung = ps.DisplayPunktebewertung;
			IsDirty = false;
		}

		public bool IsDirty
		{
			// An empty CleanHash counts as clean. Otherwise the sheet hash is compared first, and
			// only when it matches are the bidders checked, the first dirty one ending the loop.
			// Each read runs the savers and writes files.
			get
			{
				if (string.IsNullOrEmpty(CleanHash)) return false;
				string thisHash = GetHash();
				var result = CleanHash != thisHash;
				if (!result)
				{
					foreach (var b in BieterDictionary.Values)
					{
						if (b.GetDirty(Globals.PathWorkSpiegel))
						{
							return true;
						}
					}
				}
				return result;
			}
			set
			{
				CleanHash = value == true ? "dirty" : GetHash();
				// A saved sheet's bidders are clean too, else a bidder changed in place (its
				// points) keeps the project dirty after saving.
				if (!value)
				{
					foreach (var b in BieterDictionary.Values)
						b.SetDirty(false, Globals.PathWorkSpiegel);
				}
			}
		}

		/// <summary>
		/// Sammelt alle Kriterien und Kommentare der Kriterien
		/// </summary>
		/// <param name="zuschlag"></param>
		/// <returns></returns>
		public Dictionary<int, string> GetKommentarDictionary(bool zuschlag)
		{
			Dictionary<int, string> d = new Dictionary<int, string>();
			int i = 0;
			foreach (var b in BieterDictionary.Values.Where(b => b.IsActive))
			{
				KriteriumPunkteCollection.GetKommentare(zuschlag ? b.Zuschlagskriterien : b.Eignungskriterien, ref d, ref i);
			}
			return d;
		}

		/// <summary>
		/// Each virtual bidder is added, active and named, when it is enabled and missing, and
		/// removed when it is disabled. Removing a key that is absent does nothing.
		/// </summary>
		public void EnsureVirtualBieters(bool enableMin, bool enableAvg)
		{
			if (enableMin)
			{
				if (!BieterDictionary.ContainsKey(BieterSpiegel.VirtualMinNumber))
				{
					BieterSpiegel b = new BieterSpiegel { BieterNumber = BieterSpiegel.VirtualMinNumber, IsActive = true, DisplayName = "Virt. Mindestpreis", Company = new ContactInfoFirma { Name = "Virtueller Mindestpreis" } };
					BieterDictionary.Add(BieterSpiegel.VirtualMinNumber, b);
				}
			}
			else
			{
				BieterDictionary.Remove(BieterSpiegel.VirtualMinNumber);
			}
			if (enableAvg)
			{
				if (!BieterDictionary.ContainsKey(BieterSpiegel.VirtualAvgNumber))
				{
					BieterSpiegel b = new BieterSpiegel { BieterNumber = BieterSpiegel.VirtualAvgNumber, IsActive = true, DisplayName = "Virt. Mittelpreis", Company = new ContactInfoFirma { Name = "Virtueller Mittelpreis" } };
					BieterDictionary.Add(BieterSpiegel.VirtualAvgNumber, b);
				}
			}
			else
			{
				BieterDictionary.Remove(BieterSpiegel.VirtualAvgNumber);
			}
		}

		/// <summary>
		/// After Clear, each bidder is re-added under its current number. Two bidders with the same
		/// number make Add throw, leaving the dictionary only partly refilled.
		/// </summary>
		public void UpdateIndexBieterDictionary()
		{
			var listBieter = BieterDictionary.Values.ToList();
			BieterDictionary.Clear();
			foreach (BieterSpiegel bs in listBieter)
			{
				BieterDictionary.Add(bs.BieterNumber, bs);
			}
		}

		/// <summary>
		/// Any exception leaves the marker "dirty" as the result.
		/// </summary>
		internal string GetHash()
		{
			string hash = "dirty";
			try
			{
				string path = System.IO.Path.Combine(Globals.PathWorkSpiegel, "Spiegel.avs");
				SpiegelSaver saver = new SpiegelSaver(this, _refProject.Vergabe, path);
				saver.Run();
				hash = saver.Md5Hash;
			}
			catch (Exception)
			{
			}
			return hash;
		}
	}
}
