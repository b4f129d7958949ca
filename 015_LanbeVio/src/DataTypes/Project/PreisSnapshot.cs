/*
 * Keeps a time-stamped copy of price data: a bidder price collection and a calculated price
 * collection, plus percentage changes for two price shares and a position count that describe what
 * changed. PreisSnapshotCollection keys snapshots by the ticks of Date. When a key is already
 * taken, Add moves the snapshot's Date forward one second at a time until the key is free.
 * AddRestoration copies an existing snapshot into a new one that records the source's date as
 * OriginalDate and has its change figures cleared. Equality compares both collections, both
 * timestamps and the change figures, and treats null and invalid timestamps alike.
 */
namespace LanbeVio.DataTypes.Project
{
	using LanbeVio.Config.Output;
	using LanbeVio.DataTypes.Preis;
	using LanbeVio.DataTypes.Preis.Angebot;
	using LanbeVio.Logics;
	using LanbeVio.Properties;
	using System;

	[Serializable]
	public class PreisSnapshot : IAvaCollectionItem, IAvaSortOrder
	{
		public AvaDateTime Date;
		public bool Active;

		public string Name { get => GetDateString(Date); }
		public decimal Pa1Change;
		public decimal Pa2Change;
		public int PosCount;

		/// <summary>
		/// Produces year-month-day, a bar, then hour:minute, with month, day, hour and minute
		/// padded to two digits; seconds are left out, so snapshots moved apart by Add can share a
		/// Name.
		/// </summary>
		private static string GetDateString(AvaDateTime date) => $"{date.Year}-{date.Month:00}-{date.Day:00}|{date.Hour:00}:{date.Minute:00}";

		/// <summary>
		/// A restored snapshot is described by its two dates whatever its change figures are.
		/// Otherwise, if both changes are zero the text is empty. If the changes are equal it gives
		/// one figure for all shares. If only one change is nonzero it names that share through
		/// paNames[0] or paNames[1]. Example: Pa1Change 5 and Pa2Change 0 give the 5 formatted with
		/// two decimals through nfp, followed by paNames[0] and the position count.
		/// </summary>
		public string GetChangeDescription(PreisanteilNames paNames, NumberFormatParams nfp)
		{
			if (OriginalDate?.IsValid() ?? false)
				return string.Format(Resources.ResourceManager.GetString("PriceSnapshotRestored"), GetDateString(Date), GetDateString(OriginalDate));
			else if (Pa1Change == 0 && Pa2Change == 0)
				return "";
			else if (Pa1Change == Pa2Change)
				return $"{(ConvertUtils.DecimalToString(Pa1Change, nfp, 2)).ToString()}% alle Preisanteile, {PosCount} Positionen";
			else if (Pa2Change == 0)
				return $"{(ConvertUtils.DecimalToString(Pa1Change, nfp, 2)).ToString()}% {paNames[0]}, {PosCount} Positionen";
			else if (Pa1Change == 0)
				return $"{(ConvertUtils.DecimalToString(Pa2Change, nfp, 2)).ToString()}% {paNames[1]}, {PosCount} Positionen";
			else
				return $"{ConvertUtils.DecimalToString(Pa1Change, nfp, 2).ToString()}% {paNames[0]}, {ConvertUtils.DecimalToString(Pa2Change, nfp, 2).ToString()}% {paNames[1]}, {PosCount} Positionen";
		}
		public string AlternativeSortOrder => Name;
		/// <summary>
		/// Both dates are created invalid, so IsEmpty holds for a snapshot built this way until
		/// Date is set.
		/// </summary>
		public PreisSnapshot()
		{
			Date = new AvaDateTime(false);
			Active = false;
			DataBieter = new PositionPreisCollection();
			DataPrt = new KalkulierterPreisCollection();
			OriginalDate = new AvaDateTime(false);
		}

		/// <summary>
		/// Stamped with the current time; the given collection is assigned as is, and the other
		/// collection starts empty.
		/// </summary>
		public PreisSnapshot(PositionPreisCollection dataBieter)
		{
			Date = new AvaDateTime(DateTime.Now, true);
			DataBieter = dataBieter;
			DataPrt = new KalkulierterPreisCollection();
			Active = false;
			OriginalDate = new AvaDateTime(false);
		}

		public PreisSnapshot(KalkulierterPreisCollection dataPrt)
		{
			Date = new AvaDateTime(DateTime.Now, true);
			DataBieter = new PositionPreisCollection();
			DataPrt = dataPrt;
			Active = false;
			OriginalDate = new AvaDateTime(false);
		}
		/// <summary>
		/// Builds new AvaDateTime objects for both dates and takes the ItemCopy results of both
		/// collections, so the copy does not hold the source's collection instances.
		/// </summary>
		public PreisSnapshot(PreisSnapshot ps)
		{
			Date = new AvaDateTime(ps.Date);
			Active = ps.Active;
			DataBieter = (PositionPreisCollection)ps.DataBieter.ItemCopy();
			DataPrt = (KalkulierterPreisCollection)ps.DataPrt.ItemCopy();
			Pa1Change = ps.Pa1Change;
			Pa2Change = ps.Pa2Change;
			PosCount = ps.PosCount;
			OriginalDate = new AvaDateTime(ps.OriginalDate);
		}
		public PositionPreisCollection DataBieter;
		public KalkulierterPreisCollection DataPrt;
		public AvaDateTime OriginalDate;

		public override string ToString() => "Sicherung von " + Name;
		/// <summary>
		/// Two snapshots with the same Date produce the same Index, which is why
		/// PreisSnapshotCollection.Add shifts Date on a clash.
		/// </summary>
		public string Index => Date.ToDateTime().Ticks.ToString();
		#region IAvaCollectionItem

		/// <summary>
		/// Anything that is not a PreisSnapshot is unequal. Active is not part of the comparison.
		/// </summary>
		public bool IsEqual(IAvaCollectionItem item)
		{
			PreisSnapshot ps = item as PreisSnapshot;
			if (ps == null) { return false; }
			else
			{
				return DataBieter.IsEqual(ps.DataBieter) && DataPrt.IsEqual(ps.DataPrt)
					&& SameTimestamp(Date, ps.Date) && SameTimestamp(OriginalDate, ps.OriginalDate)
					&& Pa1Change == ps.Pa1Change && Pa2Change == ps.Pa2Change && PosCount == ps.PosCount;
			}
		}

		/// <summary>
		/// A null timestamp and an invalid one count as the same "no time". Two valid timestamps
		/// must convert to the same DateTime.
		/// </summary>
		private static bool SameTimestamp(AvaDateTime left, AvaDateTime right)
		{
			if (left == null || !left.IsValid())
			{
				return right == null || !right.IsValid();
			}

			return right != null && right.IsValid() && left.ToDateTime() == right.ToDateTime();
		}

		#endregion

		/// <summary>
		/// &amp;&amp; binds tighter than ||, so a snapshot is empty when its Date is invalid, or
		/// when both collections are null or have no items.
		/// </summary>
		public bool IsEmpty()
			=> !Date.IsValid()
			|| (DataBieter == null || DataBieter.Count == 0)
			&& (DataPrt == null || DataPrt.Count == 0);
	}

	public class PreisSnapshotCollection : AvaCollection<PreisSnapshot>
	{
		public PreisSnapshotCollection() : base(true)
		{

		}
		/// <summary>
		/// Null items and items that ContainsValue already finds are ignored. Example: if a
		/// snapshot at 10:00:00 clashes with an existing one, its Date becomes 10:00:01, and this
		/// repeats until Contains no longer finds the Index.
		/// </summary>
		public override void Add(PreisSnapshot item)
		{
			if (item == null || ContainsValue(item)) { return; }

			while (Contains(item.Index)) { item.Date = new AvaDateTime(item.Date.ToDateTime().AddSeconds(1), true); }
			base.Add(item);
		}
		/// <summary>
		/// The copy gets the current time as Date and the source's Date as OriginalDate, which
		/// makes GetChangeDescription report it as restored. Its zeroed change figures describe no
		/// price change. The added snapshot is returned, including any Date shift made by Add.
		/// </summary>
		public PreisSnapshot AddRestoration(PreisSnapshot source)
		{
			PreisSnapshot item = new PreisSnapshot(source)
			{
				Date = new AvaDateTime(DateTime.Now, true),
				OriginalDate = new AvaDateTime(source.Date),
				Active = false,
				Pa1Change = 0,
				Pa2Change = 0,
				PosCount = 0
			};

			Add(item);
			return item;
		}

		#region AvaCollection<PreisSnapshot>

		protected override AvaCollection<PreisSnapshot> GetCollectionConstructor() => new PreisSnapshotCollection();

		protected override PreisSnapshot Copy(PreisSnapshot item) => new(item);

		#endregion
	}
}
