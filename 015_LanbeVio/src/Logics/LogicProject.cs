/*
 * Merges all Obergruppen of a Hauptgruppe, or of the whole project when there are no Hauptgruppen,
 * into one synthetic Obergruppe "01", and resets quantities and prices. UniteObergruppen validates
 * and then sets the IsOgUnited flag. UniteGroup, UniteObergruppenSchaetzpreise and
 * UniteObergruppenCalc each build fresh united collections through UnitePositions. That method
 * copies every position, moves it under the new Obergruppe and re-binds prices, discounts and
 * estimate prices to the copy. The first copy with a given PosIndex builds the quantities, and any
 * later copy with that PosIndex is merged into it by UniteMenge, so the source collections are
 * only read.
 */
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.UiControls;

namespace LanbeVio.Logics
{
    public static partial class LogicProject
    {
        /// <summary>
        /// When unite is true, validation runs first, and an exception it throws is recorded in ae
        /// as an error instead of being rethrown. The flag goes on hg when one is given, otherwise
        /// on the project. Un-uniting (unite false) skips validation and always returns true.
        /// </summary>
        public static bool UniteObergruppen(DataControl dc, LvProjectData project, List<BieterClass> bieterList, SchaetzDatenPreisCollection schaetzpreise, Hauptgruppe? hg, bool unite, AvaError ae)
        {
            if (unite)
            {
                try
                {
                    ValidateObergruppenZusammenfassen(project, dc.Config, bieterList, schaetzpreise, hg, null, ae);
                }
                catch (Exception ex)
                {
                    ae.OnError(string.Format(Properties.Resources.StructureUnited, VersionSpecific.OgPlural), ErrorType.Error, ex.Message);
                }

                // Catches both failures reported by validation and the exception recorded above.
                if (!ae.IsSuccessful())
                {
                    // On failure the flag is forced to false instead of being left at its previous
                    // value, and no warning is shown.
                    if (hg != null)
                        hg.IsOgUnited = false;
                    else
                        project.IsOgUnitedProject = false;

                    return false;
                }
            }

            if (hg != null)
                hg.IsOgUnited = unite;
            else
                project.IsOgUnitedProject = unite;

            // Only a warning: it appears when rounding is enabled with a multiplier of at least 1
            // and any position has a unit, and the method still returns true.
            if (project.Positions.Any(p => EinheitClass.IsSet(p.Einheit)) && dc.Config.Mro.EnableRound && dc.Config.Mro.RoundMultiplier >= 1)
            {
                FormUtils.ShowMessageBoxWarning(Properties.Resources
                  .LogicProject_UniteObergruppenWarningRoundingWillChangeResultSiginifcantly);
            }

            return true;
        }

        /// <summary>
        /// A null hg or og means no filter on that level. The whole Mengenberechnung is cleared
        /// only when both are null. With a filter, SetMengeToZero removes only the matched
        /// positions from it, so entries of other positions survive.
        /// </summary>
        public static void SetAllMengenToZero(LvProjectData p, Hauptgruppe? hg, Obergruppe? og, bool inputMengen, bool mengenberechnung, Variantengruppe? vg)
        {
            foreach (Position pos in p.Positions.Where(pos =>
              (hg == null || pos.Hauptgruppe == hg) && (og == null || pos.Obergruppe == og)))
            {
                SetMengeToZero(inputMengen, mengenberechnung, p, pos, vg);
            }

            if (hg == null && og == null && mengenberechnung)
            {
                p.GetMb(vg)?.Clear();
            }
        }

        /// <summary>
        /// Positions without a Menge are skipped. Input and Mengenberechnung resets are
        /// independent, so both apply when both flags are set.
        /// </summary>
        public static void SetMengeToZero(bool inputMengen, bool mengenberechnung, LvProjectData p, Position pos, Variantengruppe? vg)
        {
            if (pos.Menge == null)
                return;

            if (inputMengen)
            {
                pos.Menge.ResetTypeToZero(MType.Input, vg);
            }

            if (mengenberechnung && p.GetMb(vg) != null)
            {
                // The position is removed from the Mengenberechnung before its Mengenberechnung
                // entries are reset. The null-forgiving operator relies on the null check in the
                // condition above.
                p.GetMb(vg)!.DeletePosFormMb(pos);
                pos.Menge.ResetTypeToZero(MType.Mengenberechnung, vg);
            }
        }

        /// <summary>
        /// The collections are replaced by new empty ones rather than cleared, so the bidder and
        /// project then hold fresh collections.
        /// </summary>
        public static void SetAllPricesToZero(LvProjectData p, bool angebot, bool kostenschaetzung)
        {
            if (angebot)
                p.LocalBieter.ProjectPreise = new PositionPreisCollection();

            if (kostenschaetzung)
                p.ProjektSchaetzpreise = new SchaetzDatenPreisCollection();
        }

        #region Obergruppen Zusammenfassen

        /// <summary>
        /// Handles one Hauptgruppe for one bidder. It unites only when unite is set and the group
        /// has more than one Obergruppe. Otherwise it copies the group unchanged and may log why.
        /// Estimate prices are not processed: an empty collection goes in, and the local result is
        /// discarded.
        /// </summary>
        private static void UniteGroup(LvProjectData project, BieterClass bieter, Hauptgruppe? hg, VariantengruppeCollection varianten, SettingsMengenRounding mro, ref PositionCollection unitedPositionen, ref PositionPreisCollection unitedPreise, ref NachlassCollection unitedNachlaesse, ref AvaError ae, bool unite)
        {
            SchaetzDatenPreisCollection unitedSchaetzpreise = new SchaetzDatenPreisCollection();

            if (unite && project.Obergruppen.Count(og => og.HauptgruppeParent == hg) > 1)
            {
                UnitePositions(hg, project.Positions, bieter.ProjectPreise, bieter.Discounts, new SchaetzDatenPreisCollection(), varianten, mro, ref unitedPositionen, ref unitedPreise, ref unitedNachlaesse, ref unitedSchaetzpreise);
            }
            else
            {
                // hg.Nummer is dereferenced in these messages, so they are written only when the
                // project has Hauptgruppen.
                if (project.Hauptgruppen.Count > 0)
                {
                    // A failed validation is logged as an error, and a single Obergruppe as
                    // information. With zero Obergruppen nothing is logged, and neither is a plain
                    // unite == false with several Obergruppen.
                    if (!ae.ErrorList.IsSuccessful)
                    {
                        ae.OnError(string.Format(Properties.Resources.StructureUnited, VersionSpecific.OgPlural), ErrorType.Error,
                              Properties.Resources.LogicProject_StructureXXCouldntBeUnitedValidationFailed, VersionSpecific.Hg, hg.Nummer);
                    }
                    else if (project.Obergruppen.Count(og => og.HauptgruppeParent == hg) == 1)
                    {
                        ae.OnError(string.Format(Properties.Resources.StructureUnited, VersionSpecific.OgPlural), ErrorType.Information,
                              Properties.Resources.LogicProject_StructureXXWasntUnitedAsOnlyOneStructure, VersionSpecific.Hg, hg.Nummer, VersionSpecific.Og);
                    }
                }

                foreach (Position pos in project.Positions.Where(pos => pos.Hauptgruppe == hg))
                {
                    // Copies keep the united list from sharing position objects with the project.
                    unitedPositionen.Add(pos.Copy());
                }

                // Each price is rebuilt against the copied position, looked up by its parent's
                // PosIndex.
                foreach (PositionPreis ppr in bieter.ProjectPreise.Where(ppr => ppr.Parent.Hauptgruppe == hg))
                {
                    if (unitedPositionen.Contains(ppr.Parent))
                        unitedPreise.Add(new PositionPreis(ppr, unitedPositionen[ppr.Parent.PosIndex]));
                }

                // Discounts without a parent are skipped here; this loop keeps only those tied to
                // a position in this group.
                foreach (Nachlass nachlass in bieter.Discounts.Where(n => n.Parent != null && n.Parent.Hauptgruppe == hg))
                {
                    if (unitedPositionen.Contains(nachlass.Parent.PosIndex))
                        unitedNachlaesse.Add(new Nachlass(nachlass) { Parent = unitedPositionen[nachlass.Parent.PosIndex] });
                }
            }
        }

        /// <summary>
        /// Without Hauptgruppen the whole project is united as one group (hg null). With
        /// Hauptgruppen, each group whose IsOgUnited is false is copied unchanged, and the others
        /// are united. Passing uniteAccordingToProjectSettings false unites every group. The price
        /// and discount collections stay empty, so only positions and estimate prices come out.
        /// </summary>
        private static void UniteObergruppenSchaetzpreise(HauptgruppeCollection hauptgruppen, PositionCollection positions, SchaetzDatenPreisCollection schaetzpreise, VariantengruppeCollection varianten, SettingsMengenRounding mro, out PositionCollection unitedPositions, out SchaetzDatenPreisCollection unitedSchaetzpreise, bool uniteAccordingToProjectSettings = true)
        {
            unitedPositions = new PositionCollection();
            PositionPreisCollection dummyCollection1 = new PositionPreisCollection();
            NachlassCollection dummyCollection2 = new NachlassCollection();
            unitedSchaetzpreise = new SchaetzDatenPreisCollection();

            if (hauptgruppen.Count == 0)
                UnitePositions(null, positions, dummyCollection1, dummyCollection2, schaetzpreise, varianten, mro, ref unitedPositions, ref dummyCollection1, ref dummyCollection2, ref unitedSchaetzpreise);
            else
            {
                foreach (Hauptgruppe hg in hauptgruppen)
                {
                    // The else belongs to this if, not to the foreach nested under it.
                    if (uniteAccordingToProjectSettings && hg.IsOgUnited == false)
                        foreach (Position pos in positions.Where(pos => pos.Hauptgruppe == hg))
                        {
                            unitedPositions.Add(pos.Copy());
                            // The estimate price is copied and re-parented to the position copy,
                            // found by the same PosIndex.
                            if (schaetzpreise.Contains(pos.PosIndex))
                                unitedSchaetzpreise.Add(new SchaetzDatenPreisProjekt(schaetzpreise[pos.PosIndex] as SchaetzDatenPreisProjekt) { ParentPos = unitedPositions[pos.PosIndex] });
                        }
                    else
                        UnitePositions(hg, positions, dummyCollection1, dummyCollection2, schaetzpreise, varianten, mro, ref unitedPositions, ref dummyCollection1, ref dummyCollection2, ref unitedSchaetzpreise);
                }
            }
        }

        /// <summary>
        /// Unlike UniteObergruppenSchaetzpreise, this unites every Hauptgruppe regardless of its
        /// IsOgUnited flag. Discounts without a parent are then added as they are, not copied.
        /// Estimate prices go through an empty dummy collection and are not produced.
        /// </summary>
        private static void UniteObergruppenCalc(HauptgruppeCollection hauptgruppen, PositionCollection positions,
        PositionPreisCollection preise, NachlassCollection nachlaesse, VariantengruppeCollection varianten, SettingsMengenRounding mro,
        out PositionCollection unitedPositions, out PositionPreisCollection unitedPreise, out NachlassCollection unitedNachlaesse)
        {
            unitedPositions = new PositionCollection();
            unitedPreise = new PositionPreisCollection();
            unitedNachlaesse = new NachlassCollection();
            SchaetzDatenPreisCollection dummyCollection = new SchaetzDatenPreisCollection();
            if (hauptgruppen.Count == 0)
                UnitePositions(null, positions, preise, nachlaesse, dummyCollection, varianten, mro, ref unitedPositions, ref unitedPreise, ref unitedNachlaesse, ref dummyCollection);
            else
            {
                foreach (Hauptgruppe hg in hauptgruppen)
                {
                    UnitePositions(hg, positions, preise, nachlaesse, dummyCollection, varianten, mro, ref unitedPositions, ref unitedPreise, ref unitedNachlaesse, ref dummyCollection);
                }
            }

            foreach (Nachlass nachlass in nachlaesse.Where(n => n.Parent == null))
            {
                unitedNachlaesse.Add(nachlass);
            }

            // Without Hauptgruppen the united Obergruppe is the only one. Its discounts are
            // detached from the position and either merged into the entry found under the empty
            // key or added.
            if (hauptgruppen.Count == 0)
            {
                // ToList takes a snapshot because the loop removes from and adds to
                // unitedNachlaesse.
                foreach (Nachlass nl in unitedNachlaesse.Where(n => n.Parent != null && n.Parent.Typ == PosTyp.Og).ToList())
                {
                    unitedNachlaesse.Remove(nl);
                    nl.Parent = null;
                    if (unitedNachlaesse.Contains(""))
                        unitedNachlaesse[""].Merge(nl);
                    else
                        unitedNachlaesse.Add(nl);
                }
            }
        }

        /// <summary>
        /// Core of the merge for one Hauptgruppe (null means positions with no Hauptgruppe). If the
        /// group has no Obergruppe position, it returns before anything, even the Hauptgruppe
        /// header, is copied. The ref collections are appended to, so callers can accumulate
        /// several groups into them.
        /// </summary>
        private static void UnitePositions(Hauptgruppe? currentHg, PositionCollection positions, PositionPreisCollection preise, NachlassCollection nachlaesse, SchaetzDatenPreisCollection schaetzpreise, VariantengruppeCollection varianten, SettingsMengenRounding mro, ref PositionCollection unitedPositionen, ref PositionPreisCollection unitedPreise, ref NachlassCollection unitedNachlaesse, ref SchaetzDatenPreisCollection unitedSchaetzpreise)
        {
            Position? firstOg = positions.FirstOrDefault(pos => pos.Typ == PosTyp.Og && pos.Hauptgruppe == currentHg);
            if (firstOg == null) return;
            // The Leistungsbuch of the first Obergruppe found is used for the united one.
            Obergruppe ogUnited = new Obergruppe("01", string.Format(Properties.Resources.StructureUnited, VersionSpecific.OgPlural), firstOg.Leistungsbuch, currentHg);

            // One parameter object is reused for every PrintMenge, so CalcGroups is set again
            // right before each use.
            MengenSelectParams msp = new MengenSelectParams()
            {
                Mro = mro
            };

            foreach (Position pos in positions.Where(pos => pos.Hauptgruppe == currentHg))
            {
                // The Hauptgruppe position is copied unchanged, and its discount is re-parented to
                // the copy.
                if (pos.Typ == PosTyp.Hg)
                {
                    unitedPositionen.Add(pos.Copy());
                    if (nachlaesse.Contains(pos.PosIndex))
                    {
                        Nachlass nachlass = new Nachlass(nachlaesse[pos.PosIndex])
                        {
                            Parent = unitedPositionen[pos.PosIndex]
                        };
                        unitedNachlaesse.Add(nachlass);
                    }
                }
                else
                {
                    // Every other position, including the Obergruppe headers, is copied and moved
                    // under the united Obergruppe before its PosIndex is used below.
                    Position posOgUnited = pos.Copy();
                    posOgUnited.Hauptgruppe = currentHg;
                    posOgUnited.Obergruppe = ogUnited;
                    posOgUnited.InitOgUnited();

                    // Prices, discounts and estimate prices are re-bound to the copy. The Contains
                    // checks stop a second entry being added when several source positions yield
                    // an equal one.
                    if (preise.Contains(pos.PosIndex))
                    {
                        PositionPreis ppr = new PositionPreis(preise[pos.PosIndex], posOgUnited);
                        if (!unitedPreise.Contains(ppr))
                            unitedPreise.Add(ppr);
                    }
                    if (nachlaesse.Contains(pos.PosIndex))
                    {
                        Nachlass nachlass = new Nachlass(nachlaesse[pos.PosIndex])
                        {
                            Parent = posOgUnited
                        };
                        if (!unitedNachlaesse.Contains(nachlass))
                            unitedNachlaesse.Add(nachlass);
                    }
                    if (schaetzpreise.Contains(pos.PosIndex))
                    {
                        SchaetzDatenPreisProjekt sdpp = new SchaetzDatenPreisProjekt(schaetzpreise[pos.PosIndex] as SchaetzDatenPreisProjekt)
                        {
                            ParentPos = posOgUnited
                        };

                        if (!unitedSchaetzpreise.Contains(sdpp))
                            unitedSchaetzpreise.Add(sdpp);
                    }

                    // Every former Obergruppe header copy gets the same united title.
                    if (posOgUnited.Typ == PosTyp.Og)
                        posOgUnited.Stichwort = ogUnited.Bezeichnung;

                    // Positions without a unit are added once per PosIndex. A later copy with an
                    // index already present is dropped.
                    if (!EinheitClass.IsSet(pos.Einheit))
                    {
                        if (!unitedPositionen.Contains(posOgUnited.PosIndex))
                            unitedPositionen.Add(posOgUnited.Copy());

                    }
                    else if (!unitedPositionen.Contains(posOgUnited.PosIndex))
                    {
                        if (EinheitClass.IsSet(pos.Einheit))
                        {
                            MengeClass mengeUnited = new MengeClass();

                            // Base entries (no calc group) are copied and set to Disabled when the
                            // position is not in the base calc group.
                            foreach (MengenEntry me in pos.Menge.Entries)
                            {
                                if (me.CalcGroup == null)
                                {
                                    MengenEntry mengeUnion = new MengenEntry(me);
                                    if (!pos.IsPosInCalcGroup((ICalcGroup)null))
                                        mengeUnion.Type = MType.Disabled;
                                    mengeUnited.Entries.Add(mengeUnion);
                                }
                            }

                            // The base print quantity is stored under the empty key, with
                            // CalcGroups set to the base group only.
                            posOgUnited.Menge = new MengeClass(mengeUnited);
                            msp.CalcGroups = [null];
                            posOgUnited.SetOgUnitedPrintMenge(new PrintMenge(pos, msp, "", null), "");

                            // For each Variantengruppe, the base entries are cloned into it when
                            // the source has no entries for it, as Input or Disabled by
                            // membership. Otherwise the source's own entries for that group are
                            // copied with fresh ids, so their ids do not collide with existing
                            // ones.
                            foreach (Variantengruppe vg in varianten)
                            {
                                if (pos.Menge.Entries.All(e => e.CalcGroup != vg))
                                {
                                    MengeClass posMenge = new MengeClass(mengeUnited);
                                    foreach (MengenEntry me in posMenge.Entries)
                                    {
                                        me.CalcGroup = vg;
                                        me.Type = pos.IsPosInCalcGroup(vg) ? MType.Input : MType.Disabled;
                                    }
                                    posOgUnited.Menge.MergeMenge(posMenge, true);
                                }
                                else
                                {
                                    foreach (MengenEntry me in pos.Menge.Entries)
                                    {
                                        if (me.CalcGroup == vg)
                                        {
                                            MengenEntry cMEntry = new MengenEntry(me)
                                            {
                                                Id = posOgUnited.Menge.Entries.GetNextFreeNumber(),
                                                Type = pos.IsPosInCalcGroup(vg) ? MType.Input : MType.Disabled
                                            };
                                            posOgUnited.Menge.Entries.Add(cMEntry);
                                        }
                                    }
                                }
                                // Enabled state and print quantity per variant are taken from this
                                // first source position, keyed by the variant number.
                                msp.CalcGroups = [vg];
                                posOgUnited.SetEnabled(vg, pos.GetEnabled(vg));
                                posOgUnited.SetOgUnitedPrintMenge(new PrintMenge(pos, msp, "", null), vg.Nummer);
                            }
                            unitedPositionen.Add(posOgUnited);
                        }
                    }
                    else
                    {
                        // A position with this PosIndex is already united, so this source's
                        // quantities are merged into it.
                        UniteMenge(pos, posOgUnited, varianten, msp, ref unitedPositionen);
                    }
                }
            }
        }

        /// <summary>
        /// Merges a further source position into the united position already in the list under the
        /// same PosIndex. The Wesentliche, Garantie and Regie flags and the enabled state per
        /// variant are only ever switched on, never off. For example, if the first source was not
        /// enabled for a variant but this one is, the result is enabled. Art becomes Normalposition
        /// when this source is in the base calc group.
        /// </summary>
        private static void UniteMenge(Position pos, Position posOgUnited, VariantengruppeCollection varianten, MengenSelectParams msp, ref PositionCollection unitedPositionen)
        {
            if (!EinheitClass.IsSet(pos.Einheit))
                return;

            MengeClass mengeUnited = new MengeClass();
            if (pos.IsWesentlichePosition) unitedPositionen[posOgUnited.PosIndex].IsWesentlichePosition = pos.IsWesentlichePosition;
            if (pos.IsGarantiePosition) unitedPositionen[posOgUnited.PosIndex].IsGarantiePosition = pos.IsGarantiePosition;
            if (pos.IsRegiePosition) unitedPositionen[posOgUnited.PosIndex].IsRegiePosition = pos.IsRegiePosition;

            foreach (MengenEntry me in pos.Menge.Entries)
            {
                if (me.CalcGroup == null)
                {
                    MengenEntry mengeUnion = new MengenEntry(me);
                    if (!pos.IsPosInCalcGroup((ICalcGroup)null))
                        mengeUnion.Type = MType.Disabled;
                    mengeUnited.Entries.Add(mengeUnion);
                }
            }
            // The base entries are renumbered and re-indexed before merging into the existing
            // Menge.
            mengeUnited.Entries.ReNumberList();
            mengeUnited.Entries.UpdateIndex();

            unitedPositionen[posOgUnited.PosIndex].Menge.MergeMenge(mengeUnited, true);

            if (pos.IsPosInCalcGroup((ICalcGroup)null))
                unitedPositionen[posOgUnited.PosIndex].Art = PosArt.Normalposition;

            msp.CalcGroups = [null];
            unitedPositionen[posOgUnited.PosIndex].SetOgUnitedPrintMenge(new PrintMenge(pos, msp, "", null), "");

            // Variant handling mirrors UnitePositions: base entries are cloned into variants the
            // source lacks, and existing variant entries are copied with new ids taken from the
            // united Menge.
            foreach (Variantengruppe vg in varianten)
            {
                if (pos.Menge.Entries.All(e => e.CalcGroup != vg))
                {
                    MengeClass posMenge = new MengeClass(mengeUnited);
                    foreach (MengenEntry me in posMenge.Entries)
                    {
                        me.CalcGroup = vg;
                        me.Type = pos.IsPosInCalcGroup(vg) ? MType.Input : MType.Disabled;
                    }
                    unitedPositionen[posOgUnited.PosIndex].Menge.MergeMenge(posMenge, true);
                }
                else
                {
                    foreach (MengenEntry me in pos.Menge.Entries)
                    {
                        if (me.CalcGroup == vg)
                        {
                            MengenEntry cMEntry = new MengenEntry(me)
                            {
                                Id = unitedPositionen[posOgUnited.PosIndex].Menge.Entries.GetNextFreeNumber(),
                                Type = pos.IsPosInCalcGroup(vg) ? MType.Input : MType.Disabled
                            };
                            unitedPositionen[posOgUnited.PosIndex].Menge.Entries.Add(cMEntry);
                        }
                    }
                }

                msp.CalcGroups = [vg];

                if (!unitedPositionen[posOgUnited.PosIndex].GetEnabled(vg) && pos.GetEnabled(vg))
                {
                    unitedPositionen[posOgUnited.PosIndex].SetEnabled(vg, true);
                }

                // A print quantity from this source is passed for each variant, keyed by the
                // variant number.
                unitedPositionen[posOgUnited.PosIndex].SetOgUnitedPrintMenge(new PrintMenge(pos, msp, "", null), vg.Nummer);
            }
        }

        #endregion
    }
}
