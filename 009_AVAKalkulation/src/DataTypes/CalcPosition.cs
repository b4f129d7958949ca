/*
 * Wraps one calculation row that comes either from a project Position or from a standalone K7Data
 * record, and gives both the same read-only properties. Descriptive values such as number,
 * keyword, quantity, unit and index come from the Position when one is set, and otherwise from K7.
 * Prices always come from K7. The unit price is Lohn plus Sonstiges rounded to two places, and the
 * line total multiplies it by the quantity and rounds again.
 */
using System;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAKalkulation.DataTypes
{
    public class CalcPosition : IAvaCollectionItem
    {
        /// <summary>
        /// The Position constructor leaves this null, so prices read as zero until a K7 record is
        /// assigned.
        /// </summary>
        public K7Data K7;
        private readonly Position _posRef;

        public decimal Lohn
        {
            get
            {
                return !K7Exists ? 0 : K7.Lohn;
            }
        }
        public decimal Sonstiges
        {
            get
            {
                return !K7Exists ? 0 : K7.Sonstiges;
            }
        }

        public Position PosRef
        {
            get
            {
                return _posRef;
            }
        }
        public string Posnumber
        {
            get
            {
                // When no Position is set, these getters read K7 directly, so the K7 constructor
                // needs a non-null record.
                return PosRef == null ? K7.PosNumber : _posRef.PrintPosNumber(false, "Z", false);
            }
        }
        public string Stichwort
        {
            get
            {
                return PosRef == null ? K7.Stichwort : _posRef.Stichwort;
            }
        }
        public bool K7Exists
        {
            get
            {
                // An empty K7 record counts as missing, so Lohn and Sonstiges fall back to 0.
                return K7 != null && !K7.IsEmpty();
            }
        }
        public decimal Menge
        {
            get
            {
                return PosRef == null ? K7.Menge : _posRef.Menge.GetSum(_posRef.Einheit, new SettingsMengenRounding());
            }
        }
        public string Einheit
        {
            get
            {
                return PosRef == null ? K7.Einheit : _posRef.Einheit.ToString();
            }
        }

        public decimal Einheitspreis
        {
            get
            {
                return Math.Round(Lohn + Sonstiges, 2, MidpointRounding.AwayFromZero);
            }
        }
        public decimal Positionspreis
        {
            get
            {
                // Example: Lohn 10.125 plus Sonstiges 2.00 gives a unit price of 12.13, since the
                // midpoint rounds away from zero. With Menge 3 the total is 36.39.
                return Math.Round(Einheitspreis * Menge, 2, MidpointRounding.AwayFromZero);
            }
        }

        public string Index
        {
            get
            {
                return PosRef == null ? K7.Index : PosRef.PosIndex;
            }
        }
        public string Og { get; set; }
        public string Hg { get; set; }
        public string Mfv { get; set; }

        public bool IsEqual(IAvaCollectionItem item)
        {
            var toCompare = item as CalcPosition;
            if (toCompare == null)
            {
                return false;
            }
            // Positions match only by reference. K7 records use their own IsEqual, and two null K7
            // values count as equal.
            return _posRef == toCompare._posRef
                && (K7 == null ? toCompare.K7 == null : K7.IsEqual(toCompare.K7));
        }

        public CalcPosition(Position pos)
        {
            _posRef = pos;
            K7 = null;
        }

        public CalcPosition(K7Data k7)
        {
            _posRef = null;
            K7 = k7;
        }
    }
}
