using System;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace AVAKalkulation.DataTypes
{
	public class K3DpnkLine : LanbeVio.DataTypes.IAvaCollectionItem, LanbeVio.DataTypes.IAvaSortOrder
	{
		public int DpnkNr { get; set; }
		public string DpnkName { get; set; }
		public bool DpnkActive { get; set; }
		public decimal DpnkValue { get; set; }
		public string Index
		{
			get
			{
				// DpnkNr 7 gives "0007"; a number with more than four digits keeps all its digits.
				return (string.Format("{0:D4}", DpnkNr));
			}
		}
		public string AlternativeSortOrder
		{
			get
			{
				return DpnkNr.ToString("0000");
			}
		}
		public bool IsEqual(LanbeVio.DataTypes.IAvaCollectionItem item)
		{
			// Returns false for every item, even for the same instance.
			return false;
		}
		public bool IsEmpty()
		{
			return (String.IsNullOrEmpty(DpnkName));
		}
		public K3DpnkLine()
		{
			DpnkNr = 0;
			DpnkName = "";
		}
		public K3DpnkLine(K3DpnkLine l)
		{
			DpnkNr = l.DpnkNr;
			DpnkName = l.DpnkName;
			// A copy keeps the source's active flag.
			DpnkActive = l.DpnkActive;
			DpnkValue = l.DpnkValue;
		}

		/// <summary>
		/// Gibt die nächste verfügbare Nummer für einen Schnitt-DPNK zurück
		/// </summary>
		public static int GetNextFreeNumber(K3DpnkLineCol k3DpnkLines)
        {
            if (k3DpnkLines.Count == 0)
            {
                return 1;
            }
            // Each candidate is checked against the whole collection; with numbers 1, 2 and 4
            // present, the result is 3.
            for (int i = 1; i < 100; i++)
            {
                if (k3DpnkLines.All(k => k.DpnkNr != i))
                {
                    return i;
                }
            }
            // 0 means every number from 1 to 99 is taken.
            return 0;
        }
		public override string ToString()
		{
			return DpnkName;
		}
	}

	public class K3DpnkLineCol : AvaCollection<K3DpnkLine>
	{
		public K3DpnkLineCol()
			: base(true)
		{
		}

		protected override AvaCollection<K3DpnkLine> GetCollectionConstructor()
		{
			return new K3DpnkLineCol();
		}

		protected override K3DpnkLine Copy(K3DpnkLine item)
		{
			return new K3DpnkLine(item);
		}

		public void UpdateNrCols()
		{
			// Numbers follow enumeration order: with three lines, after the second is removed the
			// old third line becomes 2, and its Index changes with it.
			int num = 1;
			foreach (K3DpnkLine line in this)
			{
				line.DpnkNr = num;
				++num;
			}
		}
	}
}
