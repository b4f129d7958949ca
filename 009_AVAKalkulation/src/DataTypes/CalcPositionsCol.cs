using LanbeVio;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.Engineering.Helper;

namespace AVAKalkulation.DataTypes
{
	/// <summary>
	/// Collection of %CalcPosition elements.
	/// </summary>
	public class CalcPositionsCol: AvaCollection<CalcPosition>
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public CalcPositionsCol()
			: base(true)
		{
		}
		/// <summary>
		/// Aktualisiert die Position für K7.
		/// </summary>
		public void UpdateFromCalcData(CalcData cd, AvaError ae)
		{
			// Positions present in the calc data but absent from this collection are only reported
			// as warnings; they are never added here.
			foreach (K7Data k7 in cd.K7Col)
			{
				if (Contains(k7.PosIndex))
				{
					// The stored K7 is replaced only when it is missing or differs, so unchanged
					// positions keep their existing K7 instance.
					if (this[k7.PosIndex].K7 == null || !this[k7.PosIndex].K7.IsEqual(k7))
					{
						this[k7.PosIndex].K7 = k7;
					}
				}
				else
				{
					if (!Contains(k7.PosIndex))
					{
						ae.OnError(LanbeVio.DataTypes.Pos.Text.TextIndexClass.PrintPrefix(k7.PosIndex), ErrorType.Warn, "K7-Position nicht in den Projektpositionen gefunden!");
					}
				}
			}
		}
		/// <inheritdoc/>
		protected override AvaCollection<CalcPosition> GetCollectionConstructor()
		{
			return new CalcPositionsCol();
		}
		/// <inheritdoc/>
		protected override CalcPosition Copy(CalcPosition item)
		{
			// Items are not cloned, so a copied collection shares the same CalcPosition instances
			// with the source.
			return item;
		}
		/// <summary>
		/// Init a kalk position list from the project positions
		/// </summary>
		public static CalcPositionsCol InitCalcData(DataControl dc)
		{
			var list = new CalcPositionsCol();
			foreach (Position pos in dc.Project.Positions)
			{
				// Only project positions whose unit is set get a calc position; the rest are
				// skipped silently.
				if (LanbeVio.DataTypes.Pos.Attributes.EinheitClass.IsSet(pos.Einheit))
				{
					list.Add(new CalcPosition(pos));
				}
			}
			return list;
		}
		/// <summary>
		/// Initialise a new position list from existing calc data
		/// </summary>
		public static CalcPositionsCol InitPositionsColFromCalcData(CalcData calcData)
		{
			var list = new CalcPositionsCol();
			foreach (K7Data k7 in calcData.K7Col)
			{
				var position = new CalcPosition(k7);
				list.Add(position);
			}
			return list;
		}
	}

}
