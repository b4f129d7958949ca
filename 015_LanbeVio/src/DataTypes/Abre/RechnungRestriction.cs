/*
 * Describes which position lines an invoice calculation may include, as optional allow-lists of
 * Akz, Az, Lz and position indices plus a list of calc groups in Auftraege. A null list places no
 * restriction on its dimension. The static IsPosLineAllowed tests one line against all lists at
 * once, and its MblPosition overload reads the position, Akz and Lz from the line before
 * forwarding.
 */
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using static LanbeVio.Logics.Calculations.CalcEnums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Abre
{
    public class RechnungRestriction
    {
        public List<string> AllowedAkz;
        public List<string> AllowedAz;
        public List<ICalcGroup> Auftraege;
        public List<string> AllowedPositions;
        public List<string> AllowedLz;
        public bool CheckPositionen;

        public RechnungRestriction()
        {
            
        }

        /// <summary>
        /// Each list is taken into a new list, so later changes to the lists of rr do not show
        /// here, while the items themselves stay shared.
        /// </summary>
        public RechnungRestriction(RechnungRestriction rr)
        {
            if (rr == null) throw new ArgumentNullException(nameof(rr));
            AllowedAkz = rr.AllowedAkz?.ToList();
            AllowedAz = rr.AllowedAz?.ToList();
            Auftraege = rr.Auftraege?.ToList();
            AllowedPositions = rr.AllowedPositions?.ToList();
            AllowedLz = rr.AllowedLz?.ToList();
            CheckPositionen = rr.CheckPositionen;
        }

        public static bool IsPosLineAllowed(RechnungRestriction rr, MblPosition posLine, AuswertungsZeitraum az)
        {
            return IsPosLineAllowed(rr, posLine?.GetPosRef(false), posLine?.GetAkz(false), posLine?.GetLz(false), az);
        }

        /// <summary>
        /// A null rr admits every line; otherwise a line passes only if every non-null list
        /// contains its value and the group test passes. Example: AllowedAkz = ["01"] and the rest
        /// null lets a line with Akz "01" through and rejects "02".
        /// </summary>
        public static bool IsPosLineAllowed(RechnungRestriction rr, Position pos, string akz, string lz, AuswertungsZeitraum az)
        {
            if (rr == null) return true;
            // With Auftraege set, the line passes the group test only if some group has a quantity
            // entry on the position, or, for a null group, the position is an AbrePosition with an
            // IstMenge; groups are skipped when AllowedPositions lacks the PosIndex.
            var allowedByGroup = rr.Auftraege == null;
            if (!allowedByGroup)
            {
                foreach (var auftrag in rr.Auftraege)
                {
                    if (rr.AllowedPositions != null && !rr.AllowedPositions.Contains(pos?.PosIndex)) continue;
                    var usedForAuftrag = false;
                    if (pos?.Menge != null && pos.Menge.Entries.Any(e => e.CalcGroup == auftrag))
                    {
                        usedForAuftrag = true;
                    }
                    else if (auftrag == null && pos is AbrePosition abrePos)
                    {
                        if (abrePos.IstMenge != null) usedForAuftrag = true;
                    }
                    if (usedForAuftrag)
                    {
                        allowedByGroup = true;
                        break;
                    }
                }
            }

            return (rr.AllowedAkz == null || rr.AllowedAkz.Contains(akz))
                    && (rr.AllowedAz == null || rr.AllowedAz.Contains(az?.Index))
                    && (rr.AllowedLz == null || rr.AllowedLz.Contains(lz))
                    && (!rr.CheckPositionen || rr.AllowedPositions == null || rr.AllowedPositions.Contains(pos?.Index ?? ""))
                    && allowedByGroup;
        }

        /// <summary>
        /// Takes over the list references of rr, not copies, so both objects then share the same
        /// lists.
        /// </summary>
        public void Update(RechnungRestriction rr)
        {
            AllowedAz = rr.AllowedAz;
            AllowedAkz = rr.AllowedAkz;
            Auftraege = rr.Auftraege;
            AllowedPositions = rr.AllowedPositions;
            AllowedLz = rr.AllowedLz;
            CheckPositionen = rr.CheckPositionen;
        }

        public RechnungRestriction GetRestriction()
        {
            // Null when no list is set, so callers can treat the result as no restriction;
            // CheckPositionen alone does not count.
            return AllowedAz == null && AllowedAkz == null && Auftraege == null && AllowedPositions == null && AllowedLz == null ? null : this;
        }

        public bool IsEmpty()
        {
            return AllowedAkz == null && AllowedAz == null && AllowedPositions == null && AllowedLz == null;
        }
    }
}
