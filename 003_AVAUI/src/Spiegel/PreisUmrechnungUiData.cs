/*
 * Turns service positions or position texts into flat row objects for a price-conversion view,
 * collected in a sorted dictionary keyed by each entry's index string. Each InitData overload
 * walks its collection, skips base positions and undivided or follow positions without a unit, and
 * builds one row per remaining entry through the matching constructor. Both overloads apply the
 * same skip rules but read the unit from different sources.
 */
using System;
using System.Collections.Generic;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Spiegel;

namespace AVAUI.Spiegel
{
    public class PreisUmrechnungUiData
    {
        public string Index;
        public string IndexWithoutLb;
        /// <summary>
        /// Rows start visible and active; nothing in this class changes these flags afterwards.
        /// </summary>
        public bool Shown = true;
        public bool? Aktiv = true;
        public PosTyp Typ;
        public int Level;
        public string Position;
        public string Stichwort;
        /// <summary>
        /// Null when the position has no unit, so the view can tell a missing quantity from zero.
        /// </summary>
        public decimal? Menge;
        public EinheitClass Einheit;
        public string PosArtDisplay;
        public string Variante;
        public string Zuordnungszeichen;

        public PreisUmrechnungUiData(LeistungsPosition lp, Variantengruppe vg, LanbeVio.Config.Settings.SettingsMengenRounding mro)
        {
            Index = lp.PosIndex;
            IndexWithoutLb = lp.PosIndexWithoutLb;
            Position = lp.PrintPosNumber();
            Stichwort = lp.Stichwort;
            // The sum is only computed when a unit is set; the rounding settings and variant group
            // go straight to GetSum.
            Menge = EinheitClass.IsSet(lp.Einheit) ? lp.GetSum(mro, vg) : null;
            Einheit = lp.Einheit;
            PosArtDisplay = lp.Art.ShortDisplay;
            Variante = lp.Variante;
            Zuordnungszeichen = lp.Zuordnungszeichen;
            Typ = lp.Typ;
            Level = lp.GetLevel();
        }

        public PreisUmrechnungUiData(Positionstext pt)
        {
            Index = pt.TextIndex;
            IndexWithoutLb = pt.TextIndexWithoutLb;
            Position = pt.PrintPosNumber();
            var text = pt.GetContentObject(0);
            Stichwort = text.Kurztext;
            // Text entries carry no quantity here, so Menge is fixed at 0 rather than null.
            Menge = 0;
            Einheit = text.Einheit;
            PosArtDisplay = "";
            Variante = "";
            Zuordnungszeichen = "";
            Typ = pt.Typ;
            Level = pt.GetLevel();
        }


        public static SortedDictionary<string, PreisUmrechnungUiData> InitData(PositionCollection positions, Variantengruppe vg, LanbeVio.Config.Settings.SettingsMengenRounding mro)
        {
            // Keys compare as strings, so an index "10" sorts before "9".
            var data = new SortedDictionary<string, PreisUmrechnungUiData>();
            foreach (var pos in positions)
            {
                var lp = pos as LeistungsPosition;
                if (lp == null)
                    continue;
                if (lp.Typ == PosTyp.Grundposition)
                    continue;
                if ((lp.Typ == PosTyp.UngeteiltePosition || lp.Typ == PosTyp.Folgeposition) && !EinheitClass.IsSet(lp.Einheit))
                    continue;
                var uiData = new PreisUmrechnungUiData(lp, vg, mro);
                // Add throws an ArgumentException when two positions share a PosIndex, which
                // aborts the whole build.
                data.Add(lp.PosIndex, uiData);
            }
            return data;
        }

        public static SortedDictionary<string, PreisUmrechnungUiData> InitData(PositionstextCollection positions)
        {
            var data = new SortedDictionary<string, PreisUmrechnungUiData>();
            foreach (var pt in positions)
            {
                if (pt.Typ == PosTyp.Grundposition)
                    continue;
                // The skip check reads the unit from GetEinheit, while the row itself takes its
                // unit from content object 0.
                if ((pt.Typ == PosTyp.UngeteiltePosition || pt.Typ == PosTyp.Folgeposition) && !EinheitClass.IsSet(pt.GetEinheit()))
                    continue;
                var uiData = new PreisUmrechnungUiData(pt);
                data.Add(pt.TextIndex, uiData);
            }
            return data;
        }
    }
}
