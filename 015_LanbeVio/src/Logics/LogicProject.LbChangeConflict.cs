/*
 * Helpers for one project. Conflict records collect, per position index, the problems found when
 * the service book behind an element changes. A price-part converter redistributes the parts of
 * the project's own prices, each bidder's prices and the relative discount entries through a 6×6
 * target-by-source ratio table. It checks and computes everything first and writes only if nothing
 * failed. Smaller checks cover removing a tax rate and naming a new variable. ChangeLbInElement
 * rebuilds an element's positions against a new service book in a temporary project and replaces
 * them only when every position maps to a distinct text.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics.Parser;
using LanbeVio.Properties;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace LanbeVio.Logics
{
    public static partial class LogicProject
    {
        #region LvChangeInsights 
        /// <summary>
        /// Collection of conflicts keyed by the position index of the conflicting position. A
        /// position therefore appears at most once, and all of its conflict types are gathered in
        /// that one entry.
        /// </summary>
        public class LbChangeConflictCollection : AvaCollection<LbChangeConflict>
        {
            public LbChangeConflictCollection() : base(true)
            {
            }

            protected override AvaCollection<LbChangeConflict> GetCollectionConstructor()
            {
                return new LbChangeConflictCollection();
            }

            /// <summary>
            /// The copy gets its own list of types, so editing the copy's Types leaves the source
            /// item's list untouched. None is only passed to the constructor and is replaced at
            /// once.
            /// </summary>
            protected override LbChangeConflict Copy(LbChangeConflict item)
            {
                return new LbChangeConflict(item.ConflictingPos, LbChangeConflict.ConflictType.None) { Types = item.Types.ToList() };
            }

            /// <summary>
            /// Null is ignored. A conflict for a position index not yet present is stored as given.
            /// For a known index, the new type is merged into the existing entry without
            /// duplicates, and the passed object itself is discarded.
            /// </summary>
            public override void Add(LbChangeConflict item)
            {
                if (item == null) return;

                if (!Dictionary.TryGetValue(item.Index, out var existing))
                {
                    base.Add(item);
                }
                else
                {
                    // Only the first type of the incoming item is merged; further types in its
                    // list are dropped. Callers are expected to add single-type conflicts as
                    // created by the constructor.
                    var newType = item.Types.First();
                    if (!existing.Types.Contains(newType)) existing.Types.Add(newType);
                }
            }
        }

        /// <summary>
        /// One position together with the list of conflict kinds found for it when switching to
        /// another service book.
        /// </summary>
        public class LbChangeConflict : IAvaCollectionItem
        {
            public Position ConflictingPos;
            public List<ConflictType> Types;

            public LbChangeConflict(Position pos, ConflictType type)
            {
                ConflictingPos = pos;
                Types = [type];
            }

            /// <summary>
            /// The position index is the collection key, so ConflictingPos must not be null when
            /// the item is added.
            /// </summary>
            public string Index => ConflictingPos.PosIndex;
            public bool IsEqual(IAvaCollectionItem item)
            {
                if (item is not LbChangeConflict change) return false;
                return ConflictingPos.PosIndex == change.ConflictingPos.PosIndex && Types == change.Types;
            }

            public enum ConflictType
            {
                None = 0,
                ZusatzPosAlreadyExisting = 1,  // Zusatzposition existiert bereits im Ziel-LV.
                StandardPosNotExisting = 2,    // Standardposition existiert nicht im Ziel-LV.
                KurztextDifferent = 3,         // Kurztexte unterscheiden sich.
                EinheitDifferent = 4,          // Einheiten unterscheiden sich.
                LangtextDifferent = 5,         // Langtexte unterscheiden sich.
            }
        }
        #endregion

        #region Dim Anteil warning and anteil spiegel control
        /// <summary>
        /// Converts price parts from sourceMode to targetMode; the mode's integer value is the
        /// number of parts in use (1 to 6). ratioTarSrc[target, source] is the share of source part
        /// "source" that goes to target part "target". Errors go to ae and yield false. Nothing is
        /// modified unless the whole conversion succeeds.
        /// </summary>
        public static bool TryConvertPreise(PreisSpiegel ps, PositionPreisCollection preise, NachlassCollection nachlaesse,
        decimal[,] ratioTarSrc, PreisanteileMode sourceMode, PreisanteileMode targetMode, AvaError ae)
        {
            // sourceMode is the current price mode, targetMode is the new price mode.
            int sourceCount = (int)sourceMode;
            int targetCount = (int)targetMode;

            // Rejects part counts outside 1..6 and any table that is missing or not exactly 6×6.
            if (sourceCount < 1 || sourceCount > 6 || targetCount < 1 || targetCount > 6 ||
                ratioTarSrc == null || ratioTarSrc.GetLength(0) != 6 || ratioTarSrc.GetLength(1) != 6)
            {
                ae.OnError(Resources.LogicProject_ConvertPreiseTitle, ErrorType.Error, Resources.PriceConversionInvalidMapping);
                return false;
            }

            // Only cells inside the used source and target counts are copied, so every other cell
            // of mapping stays 0. Entries the caller left beyond the counts are ignored.
            decimal[,] mapping = new decimal[6, 6];
            for (int source = 0; source < sourceCount; source++)
            {
                decimal sum = 0;
                for (int target = 0; target < targetCount; target++)
                {
                    decimal ratio = ratioTarSrc[target, source];
                    if (ratio < 0m || ratio > 1m)
                    {
                        ae.OnError(Resources.LogicProject_ConvertPreiseTitle, ErrorType.Error, Resources.PriceConversionInvalidMapping);
                        return false;
                    }
                    mapping[target, source] = ratio;
                    sum += ratio;
                }

                // Each used source part must be distributed completely, with exact decimal
                // equality and no tolerance. For example, for 2 source parts and 1 target part,
                // mapping[0,0]=1 and mapping[0,1]=1 pass, while 0.5 and 0.4 in one column fail.
                if (sum != 1m)
                {
                    ae.OnError(Resources.LogicProject_ConvertPreiseTitle, ErrorType.Error, Resources.PriceConversionInvalidMapping);
                    return false;
                }
            }

            // The project's own prices and discounts come first. When a price mirror is given, one
            // set per bidder is added, labelled with the bidder number for error messages.
            List<(PositionPreisCollection Prices, NachlassCollection Discounts, string Origin)> sets =
            [
                (preise, nachlaesse, Resources.PriceConversionOwnPrices)
            ];

            if (ps != null)
            {
                sets.AddRange(ps.BieterDictionary.Values.Select(b => (b.ProjectPreise, b.Discounts, string.Format(Resources.PriceConversionBidder, b.BieterNumber))));
            }

            Dictionary<PositionPreis, PreisClass> convertedPrices = [];
            Dictionary<NachlassEntry, Preisanteile> convertedDiscounts = [];
            bool valid = true;

            // Checks that parts beyond the source count are zero, then converts a copy. On an
            // error it records the error but still converts, so all problems are reported in one
            // pass. The original price is not touched here.
            void PreparePrice(PositionPreis price, string origin)
            {
                // removed is 0-based while GetPreisanteilNotRounded is 1-based, hence removed + 1.
                // With sourceCount 2, parts 3 to 6 must be 0.
                for (int removed = sourceCount; removed < 6; removed++)
                {
                    if (price.GetPreisanteilNotRounded(removed + 1) != 0)
                    {
                        ae.OnError(Resources.LogicProject_ConvertPreiseTitle, ErrorType.Error, Resources.PriceConversionUnusedParts, origin);
                        valid = false;
                        break;
                    }
                }

                PreisClass converted = new(price);
                converted.SetPreisFromConversion(mapping, targetMode);
                convertedPrices[price] = converted;
            }

            // Collection phase only. Converted values are kept in the two dictionaries and applied
            // after the loop.
            try
            {
                foreach ((PositionPreisCollection prices, NachlassCollection discounts, string origin) in sets)
                {
                    foreach (Nachlass nachlass in discounts ?? [])
                    {
                        foreach (NachlassEntry entry in nachlass.Entries)
                        {
                            // Only relative entries whose overall Value is 0 are converted, which
                            // means they carry their percentages per part in PpValue. Absolute
                            // entries and entries with a single value are left as they are.
                            if (entry.IsAbsolut || entry.Value != 0) continue;

                            Preisanteile converted = new();
                            // A discount percentage cannot be split, so every source part that
                            // feeds a target part must carry the same value. For example, with
                            // sources 1 and 2 both mapped to target 1, PpValue [5, 5] gives 5.
                            // PpValue [5, 3] reports a conflict for target part 1.
                            for (int target = 0; target < targetCount; target++)
                            {
                                decimal? value = null;
                                for (int source = 0; source < sourceCount; source++)
                                {
                                    if (mapping[target, source] == 0) continue;
                                    if (value.HasValue && value.Value != entry.PpValue[source])
                                    {
                                        ae.OnError(Resources.LogicProject_ConvertPreiseTitle, ErrorType.Error, Resources.PriceConversionDiscountConflict, origin, nachlass.Parent?.PrintPrefix() ?? Resources.PriceConversionEntireLv, entry.Id, target + 1);
                                        valid = false;
                                        break;
                                    }
                                    value = entry.PpValue[source];
                                }
                                // A target part that no source feeds gets a discount of 0.
                                converted[target] = value ?? 0;
                            }

                            for (int removed = sourceCount; removed < 6; removed++)
                            {
                                if (entry.PpValue[removed] != 0)
                                {
                                    ae.OnError(Resources.LogicProject_ConvertPreiseTitle, ErrorType.Error, Resources.PriceConversionUnusedParts, origin);
                                    valid = false;
                                    break;
                                }
                            }

                            // The entry is stored even after an error, but valid is then false, so
                            // nothing is applied.
                            convertedDiscounts[entry] = converted;
                        }
                    }

                    foreach (PositionPreis price in prices ?? [])
                    {
                        PreparePrice(price, origin);
                        if (price is PositionPreisIndexed indexedPrice)
                        {
                            foreach (PositionPreisGroupDependent indexedValue in indexedPrice.TimeDependedPriceData)
                            {
                                PreparePrice(indexedValue, origin);
                            }
                        }
                    }
                }
            }
            catch (OverflowException)
            {
                // An overflow during any conversion aborts before the write phase, so no price or
                // discount has been changed.
                ae.OnError(Resources.LogicProject_ConvertPreiseTitle, ErrorType.Error, Resources.PriceConversionOverflow);
                return false;
            }

            // Any error collected in the loops stops the method here, again before anything is
            // written.
            if (!valid) return false;

            // All six parts are written from the unrounded converted values, which also sets
            // unused parts to their converted value (normally 0). The mode is switched per price
            // afterwards.
            foreach ((PositionPreis price, PreisClass converted) in convertedPrices)
            {
                for (int target = 0; target < 6; target++)
                {
                    price.SetPreisanteil(target + 1, converted.GetPreisanteilNotRounded(target + 1));
                }
                price.Mode = targetMode;
            }

            foreach ((NachlassEntry entry, Preisanteile converted) in convertedDiscounts)
            {
                entry.PpValue = converted;
                // Without price parts, the discount moves from per-part values to the single
                // Value, taken from target part 1, and PpValue is reset to an empty set.
                if (targetMode == PreisanteileMode.KeinePreisanteile)
                {
                    entry.Value = converted[0];
                    entry.PpValue = new Preisanteile();
                }
            }

            return true;
        }


        /// <summary>
        /// Takes the first n names from pn for each mode, where n is the mode's integer value. For
        /// example, modes of 2 and 6 parts yield 2 source names and 6 target names.
        /// </summary>
        public static void KenndatenSrcTrgToPreisanteilNames(PreisanteileMode paOrg, PreisanteileMode paNew, PreisanteilNames pn, out List<string> preisanteileSrc, out List<string> preisanteileTrg)
        {
            preisanteileSrc = [];
            preisanteileTrg = [];

            for (int i = 0; i < (int)paOrg; i++)
            {
                preisanteileSrc.Add(pn[i]);
            }

            for (int i = 0; i < (int)paNew; i++)
            {
                preisanteileTrg.Add(pn[i]);
            }
        }

        /// <summary>
        /// Builds a default ratio table in the same [target, source] layout that TryConvertPreise
        /// expects, with each source column summing to 1.
        /// </summary>
        public static decimal[,] InitPreisConvertSuggestion(PreisanteileMode sourceType, PreisanteileMode targetType)
        {
            // To no parts: all six sources go to target part 1. When the source also has no parts,
            // the identity table in the last branch is used instead.
            if (targetType == PreisanteileMode.KeinePreisanteile && sourceType != PreisanteileMode.KeinePreisanteile)
            {
                var a = new decimal[6, 6];
                a[0, 0] = 1;
                a[0, 1] = 1;
                a[0, 2] = 1;
                a[0, 3] = 1;
                a[0, 4] = 1;
                a[0, 5] = 1;
                return a;
            }
            else if (targetType == PreisanteileMode.ZweiPreisanteile)
            {
                var a = new decimal[6, 6];
                a[0, 0] = 1;
                a[1, 1] = 1;
                a[1, 2] = 1;
                a[1, 3] = 1;
                a[1, 4] = 1;
                a[1, 5] = 1;
                return a;
            }
            else
            {
                // auf 6 pa -> 1 = 1, 2 = 2, 3 = 3, ...
                var a = new decimal[6, 6];
                a[0, 0] = 1;
                a[1, 1] = 1;
                a[2, 2] = 1;
                a[3, 3] = 1;
                a[4, 4] = 1;
                a[5, 5] = 1;
                return a;
            }
        }

        /// <summary>
        /// Validates a ratio table edited by the user. Each ratio is rounded to two decimals, and
        /// the rounded ratios of each used source column are summed over the used target rows. The
        /// table may be changed in place.
        /// </summary>
        public static void CheckPreisanteilDivision(decimal[,] multiplierTarSrc, List<string> preisanteileSrc, List<string> preisanteileTrg, AvaError ae)
        {
            decimal[] sum = new decimal[preisanteileSrc.Count];
            for (int i = 0; i < preisanteileSrc.Count; i++)
            {
                decimal s = 0m;
                for (int j = 0; j < preisanteileTrg.Count; j++)
                    s += Math.Round(multiplierTarSrc[j, i], 2, MidpointRounding.AwayFromZero);   // ums 2 nach komma runden
                sum[i] = s;
            }

            for (int i = 0; i < preisanteileSrc.Count; i++)
            {
                // A column not summing to 100% is reported with its 1-based part number and
                // percentage. For example, 0.5 and 0.4 give 90.
                if (1m != sum[i])
                {
                    if (IsApproxEqual(sum[i], 1m, 0.001))
                    {
                        // evtl. Rundungsfehler, in diesem Fall wird die Differenz zu 100% dem ersten Wert dazu gerechnet
                        decimal s = 0m;
                        for (int j = 1; j < preisanteileTrg.Count; j++)
                            s += Math.Round(multiplierTarSrc[j, i], 2, MidpointRounding.AwayFromZero);
                        multiplierTarSrc[0, i] = 1m - s;
                    }
                    else
                    {
                        ae.OnError(Resources.LogicProject_ConvertPreiseTitle, ErrorType.Error, Resources.LogicProject_PreisanteilSplitIsXPercent, i + 1, sum[i] * 100m);
                    }
                }
            }
        }

        /// <summary>
        /// The difference is compared as a double, so the tolerance is given as a double.
        /// </summary>
        private static bool IsApproxEqual(decimal a, decimal b, double maxDif) => (double)Math.Abs(a - b) <= maxDif;
        #endregion

        #region Steuersätze
        /// <summary>
        /// Returns an empty ValidationError when the tax rate may be removed. Id 0 is always
        /// refused. A rate still used by positions is refused with a singular or plural message.
        /// </summary>
        public static ValidationError CanRemoveTax(PositionCollection positions, TaxItem ti)
        {
            ValidationError result = new ValidationError();

            if (ti.Id == 0)
            {
                return new ValidationError(
                    Resources.LogicProject_RemoveTaxCantRemoveStandardTax,
                    Resources.LogicProject_RemoveTaxTitle,
                    ErrorType.Error,
                    default);
            }

            // The error message depends on how many positions use the tax id. One position gives
            // the singular text; more give the plural text with the count.
            int taxcount = GetCountOfTaxUsage(positions, ti.Id);
            if (taxcount > 0)
            {
                if (taxcount == 1)
                {
                    return new ValidationError(
                        string.Format(Resources.LogicProject_RemoveTaxTaxIdXIsInUseByPosition, ti.Id),
                        Resources.LogicProject_RemoveTaxTitle,
                        ErrorType.Error,
                        default);
                }
                return new ValidationError(
                    string.Format(Resources.LogicProject_RemoveTaxTaxIdXIsInUseByYPositions, ti.Id, taxcount),
                    Resources.LogicProject_RemoveTaxTitle,
                    ErrorType.Error,
                    default);
            }

            return result;
        }
        #endregion

        #region Variablen: Hinzufügen von Variablen
        /// <summary>
        /// Returns an empty string when the key is acceptable, otherwise the message to show. Curly
        /// braces are removed before both checks, so "{ab}" is treated as "ab" and rejected as too
        /// short.
        /// </summary>
        public static string ValidateAddVariableKey(VariableCollection variableList, string key)
        {
            // The existence check also uses the key without braces, so "{abc}" and "abc" count as
            // the same name.
            key = NoVarBrackets().Replace(key, "");
            if (key.Length < 3) return Resources.LogicProject_AddVariableNameMustAtLeastContain3Signs;
            if (variableList.Contains(key)) return Resources.LogicProject_AddVariableExistsAlready;
            return "";
        }

        /// <summary>
        /// The pattern is compiled once and shared by all calls.
        /// </summary>
        private static readonly Regex NoVarBracketsRegex = new(@"[{}]");
        private static Regex NoVarBrackets() => NoVarBracketsRegex;
        #endregion

        #region Änderung Leistungsbuch im Element
        /// <summary>
        /// An element counts as inserted when any inserted element's base element has the same
        /// index ignoring the folder. A null element is never inserted.
        /// </summary>
        public static bool IsElementInserted(LvProjectData project, Element element)
        {
            return element != null && project.InsertedElementCol.Any(inserted => inserted.BaseElement.IndexWithoutFolder == element.IndexWithoutFolder);
        }

        /// <summary>
        /// Switches the service book of an element that has not yet been inserted. The old
        /// positions are rebuilt in a temporary project, conflicts with the new book are resolved
        /// there, and a fresh position list is built. Only if all of this succeeds are the
        /// element's positions, gap templates and service book replaced. A missing or unchanged
        /// book returns false without an error.
        /// </summary>
        public static bool ChangeLbInElement(DataControl dc, Element element, Leistungsbuch newLb, AvaError ae)
        {
            if (IsElementInserted(dc.Project, element))
            {
                ae.OnError(element.Name, ErrorType.Error, "Das Leistungsbuch kann nicht ausgetauscht werden, da das Element bereits im Projekt eingefügt ist.");
                return false;
            }

            // Vergleiche die bisherige LV-Grundlage mit der neuen. Wir ersstellen ein Projekt für das alte LV mit den Positionen aus dem Element.
            // Wenn nun eine Position im neuen LV aber nicht existiert, haben wir ein Problem. Zusatzpositionen, welche im neuen LV bereits existieren ebenso.
            // Prüfe evt. ob die noch nicht vorhanden sind, im neuen Lv bereits als Zusatzposition existieren, wenn ja verwende diese.
            // Wir prüfen auch noch auf gleichen, Kurz- oder Langtext und Einheitenpreis, und verwenden dann im Element den "bisher" verwendeten beim Austausch.

            if (element.Leistungsbuch == null || newLb == null || element.Leistungsbuch == newLb)
                return false;

            // The temporary project lives only in this method; the element's real data is not
            // changed until the end.
            LvProjectData projectOld = new LvProjectData((LanbeVio.DataTypes.Lb.LeistungsbuchCollection)null, false);

            // originalTexts lets the conflict solver look up the element's original text for each
            // temporary position. mapPositions links each element position index to its temporary
            // position; Add throws if two element positions share an index.
            Dictionary<Position, Positionstext> originalTexts = [];
            Dictionary<string, Position> mapPositions = [];

            // Erstelle in projectOld die Positionen aus dem Element.
            foreach (ElementPosition position in element.Positions)
            {
                var oldPt = new Positionstext(position.ParentPt);
                LeistungsPosition importedWithOldKurztext = new(null, null, element.Leistungsbuch);
                importedWithOldKurztext.UpdatePositionPerPositionstext(oldPt, position.ContentId);
                projectOld.Positions.Add(importedWithOldKurztext);
                originalTexts.Add(importedWithOldKurztext, oldPt);
                mapPositions.Add(position.Index, importedWithOldKurztext);
                // Project-specific additional texts are also registered as additional positions of
                // the temporary project, so the solver can match them against the new book.
                if (oldPt.Herkunft == PosHerkunft.Projektzusatz)
                {
                    projectOld.Zusatzpositionen.Add(new Positionstext(oldPt));
                }
            }
            // Both indexes are rebuilt only after all positions are added; the later lookups
            // depend on them.
            projectOld.Positions.UpdateIndex();
            projectOld.Zusatzpositionen.UpdateIndex();

            // Prüfe nun ob Standardpositionen im neuen LB nicht vorhanden sind, und nutze die Zusatzpos im Element, oder lege diese an. 
            // Außerdem sollen differente Einheiten, Kurz- oder LT bei existenten LV-Pos. verfolgt werden.
            ChangeLbAutoSolveConflicts(dc, projectOld, element.Leistungsbuch, newLb, false, ae, pos => originalTexts[pos]);
            // The solver may change the temporary positions. Any error it reports leaves the
            // element unchanged.
            if (!ae.IsSuccessful()) return false;

            // Erstelle Elementpositionen neu und ordne dabei alte PT's mit den aus dem neuen Lb zu.
            ElementPositionCollection element_positions = [];
            Dictionary<string, Positionstext> map_strings = [];
            foreach (ElementPosition position in element.Positions)
            {
                Position oldpos = mapPositions[position.Index]; // Verwende die Position mit dem sehr wahrscheinlich identischen Kurztext im Zielleistungsbuch, für richtiges Zusatzpt od Stammtext.
                // Resolves the text for the temporary position after conflict solving. A null
                // result or a text already claimed by an earlier element position aborts, so two
                // old positions never collapse into one.
                Positionstext new_pt = dc.Ptm.GetPositionstext(projectOld, oldpos, ae);
                if (new_pt == null || element_positions.Contains(new_pt.TextIndex))
                {
                    ae.OnError(position.ParentPt.PrintPrefix(), ErrorType.Error, "Die Elementposition konnte nicht eindeutig in das Ziel-Leistungsbuch übernommen werden.");
                    return false;
                }
                // PreferStamm is set only for texts that are not additional texts and are equal to
                // the master text of the book (IsPositionstextEqual returns 0), so the element can
                // keep following the master text.
                var new_pt_stamm = dc.Ptm.GetPositionstextStamm(oldpos, ae);

                ElementPosition new_ep = new(position)
                {
                    ParentPt = new Positionstext(new_pt),
                    PreferStamm = (new_pt.Herkunft != PosHerkunft.Projektzusatz) && (new_pt_stamm != null && new_pt.IsPositionstextEqual(new_pt_stamm) == 0),
                };

                element_positions.Add(new_ep);
                map_strings.Add(position.Index, new_ep.ParentPt);
            }
            // Catches errors the text lookups reported without returning null; the element is
            // still untouched at this point.
            if (!ae.IsSuccessful()) return false;  // Wenn ein Fehler auftritt oder keine Eindeutigkeit gesichert ist, bestehendes Element belassen.

            // Baue hier erst die Index und anhand des Index die Textstring's wieder auf.
            element_positions.UpdateIndex();

            // A gap template points at a text of the element. Templates whose reference text index
            // matches an old position index are redirected to the rebuilt text; all others keep
            // their reference.
            foreach (LueckenTemplate templ in element.LueckenTemplates)
            {
                if (templ.ReferencePt != null && map_strings.TryGetValue(templ.ReferencePt.TextIndex, out Positionstext value))
                {
                    templ.ReferencePt = value;
                }
            }
            element.LueckenTemplates.UpdateIndex();

            // Wenn die Neubildung ordnungsgemäß geklappt hat, übernehmen wir das Ergebnis in das Element.
            element.Positions = element_positions;
            // The positions and the book are swapped last, after every check has passed.
            element.Leistungsbuch = newLb;
            return true;
        }
        #endregion
    }
}
