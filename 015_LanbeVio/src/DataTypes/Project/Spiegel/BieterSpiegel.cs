/*
 * Holds one bidder's entry in the price comparison: number, active flag, source names, the gap
 * dictionary, variables, two error lists, suitability and award criteria, colours and a note.
 * Numbers 99 and 98 mark the virtual bidders for minimum and mean price. Change tracking works
 * through a hash. GetHash runs a BieterSaver to the file named after the bidder number in the
 * given work folder and returns its MD5. SetDirty(false) stores that hash, and GetDirty recomputes
 * it and compares. The marker string "dirty" stands in wherever no hash is stored or computing one
 * fails.
 */
namespace LanbeVio.DataTypes.Project.Spiegel
{
	using LanbeVio.DataTypes.Contact;
	using LanbeVio.DataTypes.Error;
	using LanbeVio.DataTypes.Pos;
	using LanbeVio.DataTypes.Pos.Text;
	using LanbeVio.DataTypes.Pos.Text.Luecke;
	using LanbeVio.DataTypes.Preis.Discount;
	using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
	using LanbeVio.FileOperations.Internal.Spiegel;
	using LanbeVio.Logics.Parser;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	public class BieterSpiegel : BieterClass
	{
		public int BieterNumber;
		public bool IsActive;
		public string SourceFileName;

		/// <summary>
		/// This number and the next are the keys PreisSpiegel.EnsureVirtualBieters uses, and
		/// IsVirtualBieter checks for them.
		/// </summary>
		public const int VirtualMinNumber = 99;
		public const int VirtualAvgNumber = 98;
		public string SourcePriceTableName;

		public PositionsLueckenDictionary LueckenDictionary;

		public VariableCollection Variables;

		public ErrorDataCollection PreisInputErrors;
		public ErrorDataCollection DtrImportErrors;

		public override bool IsVirtualBieter => BieterNumber == VirtualMinNumber || BieterNumber == VirtualAvgNumber;
		public KriteriumPunkteCollection Eignungskriterien;
		public KriteriumPunkteCollection Zuschlagskriterien;
		public Color Color;
		public LargeString Notiz;
		public Color ColorRanking;

		/// <summary>
		/// Holds either the last stored hash or the marker "dirty" written by SetDirty(true).
		/// </summary>
		public string CleanHash;

		/// <summary>
		/// Each call runs the saver again, so reading the dirty state writes the bidder file.
		/// </summary>
		public bool GetDirty(string spiegelPathWork)
		{
			string hash = GetHash(spiegelPathWork);
			return CleanHash != hash;
		}

		/// <summary>
		/// True stores the marker instead of a hash, so the next GetDirty compares a real hash
		/// against "dirty".
		/// </summary>
		public void SetDirty(bool value, string spiegelPathWork)
		{
			CleanHash = value == true ? "dirty" : GetHash(spiegelPathWork);
		}
		///<summary>
		///Ladezeit endscheidend
		///</summary>
		public BieterSpiegel() : base() //Nur für Deserialisierung!
		{
			BieterNumber = 0;
			IsActive = false;
			SourceFileName = null;
			SourcePriceTableName = null;
			LueckenDictionary = new PositionsLueckenDictionary();
			Variables = new VariableCollection();
			PreisInputErrors = new ErrorDataCollection();
			DtrImportErrors = new ErrorDataCollection();
			Eignungskriterien = new KriteriumPunkteCollection();
			Zuschlagskriterien = new KriteriumPunkteCollection();
			Color = Color.Empty;
			ColorRanking = Color.Empty;
			Notiz = null;
		}

		/// <summary>
		/// The base copy runs first, and Update then calls base.Update again before copying the
		/// bidder-specific fields.
		/// </summary>
		public BieterSpiegel(BieterSpiegel bs) : base(bs)
		{
			Update(bs);
		}

		/// <summary>
		/// Variables and both criteria lists are replaced by ItemCopy results and the gap
		/// dictionary by Copy(), while both error lists take ShallowCopy. The note is assigned by
		/// reference, so both bidders then hold the same LargeString.
		/// </summary>
		public void Update(BieterSpiegel bs)
		{
			base.Update(bs);
			BieterNumber = bs.BieterNumber;
			IsActive = bs.IsActive;
			SourceFileName = bs.SourceFileName;
			SourcePriceTableName = bs.SourcePriceTableName;
			LueckenDictionary = bs.LueckenDictionary.Copy();
			Variables = (VariableCollection)bs.Variables.ItemCopy();
			PreisInputErrors = (ErrorDataCollection)bs.PreisInputErrors.ShallowCopy();
			DtrImportErrors = (ErrorDataCollection)bs.DtrImportErrors.ShallowCopy();
			Eignungskriterien = (KriteriumPunkteCollection)bs.Eignungskriterien.ItemCopy();
			Zuschlagskriterien = (KriteriumPunkteCollection)bs.Zuschlagskriterien.ItemCopy();
			Color = bs.Color;
			ColorRanking = bs.ColorRanking;
			Notiz = bs.Notiz;
		}

		/// <summary>
		/// Use this constructor when reading from CSV's etc.
		/// If there is not LvPosData for a number, set blEmpty to true to retrive an empty list
		/// </summary>
		/// <param name="bieterNumber"></param>
		/// <param name="lpCollection"></param>
		public BieterSpiegel(BieterClass b, int bieterNumber, PositionCollection lpCollection, bool blEmpty) : base(b)
		{
			BieterNumber = bieterNumber;
			IsActive = true;
			LueckenDictionary = new PositionsLueckenDictionary(lpCollection, blEmpty);
			Variables = new VariableCollection();
			PreisInputErrors = new ErrorDataCollection();
			DtrImportErrors = new ErrorDataCollection();
			Eignungskriterien = new KriteriumPunkteCollection();
			Zuschlagskriterien = new KriteriumPunkteCollection();
			Color = Color.Empty;
			ColorRanking = Color.Empty;
			Notiz = null;
		}

		/// <summary>
		/// Falls back in order to the display name, the company name, the person's surname and
		/// finally the bidder number padded to two digits, for example 7 becomes "07".
		/// </summary>
		public string Name
		{
			get
			{
				if (!string.IsNullOrEmpty(DisplayName))
					return DisplayName;
				else if (!Company.IsEmpty())
					return Company.FirmenName;
				else if (!Person.IsEmpty())
					return Person.Nachname;
				else
					return BieterNumber.ToString("00");
			}
		}

		/// <summary>
		/// Any exception from building or running the saver yields the marker "dirty" instead of a
		/// hash.
		/// </summary>
		internal string GetHash(string spiegelPathWork)
		{
			try
			{
				var path = System.IO.Path.Combine(spiegelPathWork, $"{BieterNumber}.bieter");
				using (var saver = new BieterSaver(this, path, null))
				{
					saver.Run();
					return saver.Md5Hash;
				}
			}
			catch
			{
				return "dirty";
			}
		}

		/// <summary>
		/// A null or empty criteria list passes. Any item that is not a KriteriumPunkteEignung
		/// fails the check, as does any item whose Value is false.
		/// </summary>
		public bool MeetsEignung()
		{
			if (Eignungskriterien == null) return true;
			foreach (var eignung in Eignungskriterien)
			{
				if (eignung is not KriteriumPunkteEignung k)
				{
					return false;
				}

				if (!k.Value) { return false; }
			}
			return true;
		}

		/// <summary>
		/// The error lists are compared only by count. The criteria lists, ColorRanking and the
		/// source names take no part in the comparison.
		/// </summary>
		public bool IsEqual(BieterSpiegel bs)
		{
			if (!base.IsEqual(bs)) { return false; }

			return BieterNumber == bs.BieterNumber
					&& IsActive == bs.IsActive
					&& LueckenDictionary.IsEqual(bs.LueckenDictionary)
					&& Variables.IsEqual(bs.Variables)
					&& PreisInputErrors.Count == bs.PreisInputErrors.Count
					&& DtrImportErrors.Count == bs.DtrImportErrors.Count
					&& Color == bs.Color
					&& LargeString.IsEqual(Notiz, bs.Notiz);
		}

		public override string ToString() => $"{BieterNumber:00} - {Name}";
	}
}
