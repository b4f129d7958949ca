/*
 * Price table of estimate prices, saved under its own file extension. It holds the prices in
 * PreisDictionary and a date per string key in LastIndexReset. While the table is not loaded, the
 * price count and the list of Leistungsbuch objects come from the base class's stored defaults;
 * once it is loaded they are computed from the prices. Template prices link to a position through
 * ParentPt, and the lookups group them by that position's Leistungsbuch and Leistungsgruppe.
 */
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Preis.Kostenschaetzung
{
    public class PreistabelleEst : Preistabelle
    {
        public SchaetzDatenPreisCollection PreisDictionary;
        public Dictionary<string, AvaDateTime> LastIndexReset;

        public PreistabelleEst(string pathPrices, string name) : base(pathPrices, name, Preistabelle.Type.Schaetzpreise)
        {
            PreisDictionary = new SchaetzDatenPreisCollection();
            LastIndexReset = new Dictionary<string, AvaDateTime>();
        }

        /// <summary>
        /// Copies the price collection through ItemCopy and rebuilds the reset dictionary with a
        /// new date object for each entry.
        /// </summary>
        public PreistabelleEst(PreistabelleEst prt) : base(prt)
        {
            PreisDictionary = (SchaetzDatenPreisCollection)prt.PreisDictionary.ItemCopy();
            LastIndexReset = new Dictionary<string, AvaDateTime>();
            foreach (KeyValuePair<string, AvaDateTime> entry in prt.LastIndexReset)
            {
                LastIndexReset.Add(entry.Key, new AvaDateTime(entry.Value));
            }
        }

        public override string GetFileExtension()
        {
            return ".schaetzpreise";
        }

        /// <summary>
        /// Before the table is loaded, the stored default count stands in for the number of prices.
        /// </summary>
        public override int PreisCount
        {
            get
            {
                if (!IsLoaded)
                {
                    return DefCount;
                }
                return PreisDictionary.Count;
            }
        }

        /// <summary>
        /// Distinct Leistungsbuch objects of all template prices that have a parent position, in
        /// first-seen order. Other kinds of price are skipped.
        /// </summary>
        public override List<Leistungsbuch> UsedLbs
        {
            get
            {
                if (!IsLoaded)
                {
                    return DefUsedLbs;
                }
                List<Leistungsbuch> res = new List<Leistungsbuch>();
                foreach (SchaetzDatenPreis pr in PreisDictionary)
                {
                    if (pr is SchaetzDatenPreisVorlage vorlagePreis && vorlagePreis.ParentPt != null)
                    {
                        if (!res.Contains(vorlagePreis.ParentPt.Leistungsbuch))
                        {
                            res.Add(vorlagePreis.ParentPt.Leistungsbuch);
                        }
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Uses PreisCount, so an unloaded table is judged by its default count.
        /// </summary>
        public override bool IsEmpty()
        {
            return PreisCount == 0;
        }

        /// <summary>
        /// Distinct Leistungsgruppe values of template prices under lb, skipping positions whose
        /// Herkunft is Projektzusatz.
        /// </summary>
        public List<string> GetUsedLgs(Leistungsbuch lb)
        {
            List<string> res = new List<string>();
            foreach (SchaetzDatenPreis pr in PreisDictionary)
            {
                if (pr is SchaetzDatenPreisVorlage vorlagePreis 
                    && vorlagePreis.ParentPt != null 
                    && vorlagePreis.ParentPt.Leistungsbuch == lb 
                    && vorlagePreis.ParentPt.Herkunft != PosHerkunft.Projektzusatz 
                    && !res.Contains(vorlagePreis.ParentPt.Leistungsgruppe))
                {
                    res.Add(vorlagePreis.ParentPt.Leistungsgruppe);
                }
            }
            return res;
        }

        /// <summary>
        /// Returns every template price under lb and lg. Unlike GetUsedLgs, it does not skip
        /// Projektzusatz positions.
        /// </summary>
        public List<SchaetzDatenPreisVorlage> GetVorlagenPreiseFromLg(Leistungsbuch lb, string lg)
        {
            List<SchaetzDatenPreisVorlage> res = new List<SchaetzDatenPreisVorlage>();
            foreach (SchaetzDatenPreis pr in PreisDictionary)
            {
                if (pr is SchaetzDatenPreisVorlage vorlagePreis
                    && vorlagePreis.ParentPt != null
                    && vorlagePreis.ParentPt.Leistungsbuch == lb
                    && vorlagePreis.ParentPt.Leistungsgruppe == lg)
                {
                    res.Add(vorlagePreis);
                }
            }
            return res;
        }
    }
}
