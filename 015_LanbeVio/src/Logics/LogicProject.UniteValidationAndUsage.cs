/*
 * Checks that positions standing for the same position in several Obergruppen of one Hauptgruppe
 * carry matching Nachlass entries, project Schaetzpreise and Positionsluecken. Each mismatch goes
 * to an AvaError under the header from GetOgUnitedErrorHeader. Each validator first returns when a
 * groupIndexRestriction names another Hauptgruppe. It then keys items by an index whose Obergruppe
 * is replaced or cleared, so the first item per key is the reference and later ones are compared
 * to it. Further helpers spread united discounts back onto each Obergruppe's positions, copy
 * project Schaetzpreise to renumbered positions, count or list usage of Zuordnungszeichen,
 * Auswertungskennzeichen, Kostengruppen and tax ids, check Zuordnungszeichen Varianten, and bucket
 * positions under their group headings.
 */
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using System;
using System.Collections.Generic;
using System.Linq;
using Mb = LanbeVio.DataTypes.Mb;
using Pos = LanbeVio.DataTypes.Pos;

namespace LanbeVio.Logics;

public static partial class LogicProject
{
    /// <summary>
    /// Keys each Nachlass of selectedHg by the PosIndex of a copy of its parent that carries one
    /// shared Obergruppe. The first Nachlass per key becomes the reference, and every later
    /// Nachlass whose entries differ from it is reported as fatal. A Nachlass whose similar
    /// positions appear in more than one Obergruppe, but that itself appears only once, is reported
    /// afterwards as existing in just one group.
    /// </summary>
    public static void ValidateNachlassZusammenfassen(PositionCollection posCol, ObergruppeCollection obergruppen, bool isOgUnited, ProjectConfig prjConfig, NachlassCollection nCol, Hauptgruppe? selectedHg, AvaError ae, PositionsIndexClass? groupIndexRestriction, string? bieterLocation = null)
    {
        // A restriction to another Hauptgruppe leaves nothing to check here.
        if (groupIndexRestriction != null && groupIndexRestriction.Hauptgruppe != selectedHg)
        {
            return;
        }

        // Without any Obergruppe there is nothing to unite or compare.
        if (obergruppen.Count == 0)
        {
            return;
        }

        Dictionary<string, Nachlass> unitedNachlassCol = [];
        Dictionary<string, string?> errorDictForDifferentNachlassInGroup = [];

        // Every copied parent gets this same Obergruppe "01", so the copies' PosIndex values can
        // be compared across groups.
        Obergruppe baseObergruppe = new("01", GetOgUnitedErrorHeader(selectedHg), null, selectedHg);

        foreach (Nachlass nachlass in nCol)
        {
            // Only Nachlass entries with a parent in selectedHg whose Typ lies above PosTyp.Hg in
            // enum order take part.
            if (nachlass.Parent == null || nachlass.Parent.Hauptgruppe != selectedHg || nachlass.Parent.Typ <= Pos.Enums.PosTyp.Hg)
            {
                continue;
            }

            // The restriction matches by substring, so any position whose index without Lb
            // contains the restriction's index stays in.
            if (groupIndexRestriction != null && !nachlass.Parent.PosIndexWithoutLb.Contains(groupIndexRestriction.PosIndexWithoutLb))
            {
                continue;
            }

            // The Obergruppe is changed on the copy, so nachlass.Parent keeps its own Obergruppe
            // for the messages below.
            Position dummyPos = nachlass.Parent.Copy();
            dummyPos.Obergruppe = baseObergruppe;

            Nachlass dummyNachlass = new(nachlass) { Parent = dummyPos };

            // TryAdd succeeds only for the first Nachlass of a key. That Nachlass is the reference
            // for all later ones with the same key.
            if (unitedNachlassCol.TryAdd(dummyPos.PosIndex, dummyNachlass))
            {
                // When similar positions exist in more than one Obergruppe, this Nachlass is
                // provisionally recorded as present only in its own Obergruppe, keyed by its
                // printed number.
                if (LogicPos.GetSimilarPositionsInOgs(posCol, obergruppen, nachlass.Parent, isOgUnited).Count > 1)
                {
                    errorDictForDifferentNachlassInGroup.Add(dummyPos.PrintPosNumber(false, "Z"), nachlass.Parent.Obergruppe!.Nummer);
                }
            }
            else
            {
                // A second Nachlass for the same key shows the discount exists in more than one
                // group, so the provisional entry is dropped. TryAdd fails for any later Nachlass,
                // so the entry is never recorded again.
                if (errorDictForDifferentNachlassInGroup.ContainsKey(dummyPos.PrintPosNumber(false, "Z")))
                {
                    errorDictForDifferentNachlassInGroup.Remove(dummyPos.PrintPosNumber(false, "Z"));
                }

                // Each later Nachlass is compared with the first one stored, not with its
                // predecessor. With three entries A, B, C, both B and C are checked against A.
                if (!unitedNachlassCol[dummyPos.PosIndex].Entries.IsEqual(nachlass.Entries))
                {
                    ae.OnError(GetOgUnitedErrorHeader(selectedHg), ErrorType.Fatal, Properties.Resources.LogicProject_ValidateNachlassDifferent, unitedNachlassCol[dummyPos.PosIndex].Parent.PrintPosNumber(false, "Z"), nachlass.Parent.PrintPosNumber(false, "Z"), unitedNachlassCol[dummyPos.PosIndex].PrintNachlass(prjConfig, false), nachlass.PrintNachlass(prjConfig, false), bieterLocation);
                }
            }
        }

        // The one-group-only errors count only when selectedHg has more than one Obergruppe.
        if (obergruppen.Count(x => x.HauptgruppeParent == selectedHg) > 1)
        {
            foreach (KeyValuePair<string, string?> error in errorDictForDifferentNachlassInGroup)
            {
                ae.OnError(GetOgUnitedErrorHeader(selectedHg), ErrorType.Fatal, Properties.Resources.LogicProject_ValidateNachlassOnlyExistsInSpecificGroup, error.Key, VersionSpecific.Og, error.Value, bieterLocation);
            }
        }
    }

    /// <summary>
    /// Only SchaetzDatenPreisProjekt items whose ParentPos lies in selectedHg are checked. Each is
    /// keyed by the PosIndex of its ParentPos with the Obergruppe cleared. The first item per key
    /// is stored, and any later item that is not IsEqual to it is reported as fatal.
    /// </summary>
    private static void ValidateSchaetzpreiseZusammenfassen(SchaetzDatenPreisCollection pprCol, Hauptgruppe selectedHg, AvaError ae, PositionsIndexClass? groupIndexRestriction)
    {
        if (groupIndexRestriction != null && groupIndexRestriction.Hauptgruppe != selectedHg)
        {
            return;
        }

        SchaetzDatenPreisCollection uniticatedPprCol = [];
        foreach (var schaetzpreis in pprCol)
        {
            if (schaetzpreis is not SchaetzDatenPreisProjekt projectSchaetzpreis || projectSchaetzpreis.ParentPos.Hauptgruppe != selectedHg)
            {
                continue;
            }

            if (groupIndexRestriction != null && !projectSchaetzpreis.ParentPos.PosIndexWithoutLb.Contains(groupIndexRestriction.PosIndexWithoutLb))
            {
                continue;
            }

            // Clearing the Obergruppe gives items from different Obergruppen the same index when
            // the rest of their position number agrees.
            PositionsIndexClass baseIndexClass = new(projectSchaetzpreis.ParentPos) { Obergruppe = null };

            if (!uniticatedPprCol.Contains(baseIndexClass.PosIndex))
            {
                uniticatedPprCol.AddUnitedCol(projectSchaetzpreis, baseIndexClass.PosIndex);
            }
            else
            {
                SchaetzDatenPreisProjekt duplicateItem = (SchaetzDatenPreisProjekt)uniticatedPprCol[baseIndexClass.PosIndex];

                if (!schaetzpreis.IsEqual(duplicateItem))
                {
                    // Here the resource text is formatted before the call, unlike the other
                    // OnError calls in this file, which pass the format arguments separately.
                    ae.OnError(GetOgUnitedErrorHeader(selectedHg), ErrorType.Fatal, string.Format(Properties.Resources.LogicProject_ValidateSchaetzpreiseDifferent, projectSchaetzpreis.ParentPos.PrintPosNumber(false, "Z"), duplicateItem.ParentPos.PrintPosNumber(false, "Z"), projectSchaetzpreis, duplicateItem));
                }
            }
        }
    }

    /// <summary>
    /// Splits the positions of selectedHg into the collections from GetUnitedOgPosDictionary.
    /// Within each collection of two or more, it compares each LeistungsPosition of Typ
    /// Grundposition or higher against the collection's first position for Stichwortluecke. It
    /// compares Positionsluecken against the first qualifying LeistungsPosition gap by gap.
    /// </summary>
    private static void ValidatePositionsLueckenZusammenfassen(PositionCollection proPosCol, Hauptgruppe selectedHg, AvaError ae, PositionsIndexClass? groupIndexRestriction)
    {
        if (groupIndexRestriction != null && groupIndexRestriction.Hauptgruppe != selectedHg)
        {
            return;
        }

        PositionCollection posScrCol = new(proPosCol.Where(pos => pos.Hauptgruppe == selectedHg).ToList());
        PositionCollection errorPos = [];
        foreach (PositionCollection col in posScrCol.GetUnitedOgPosDictionary().Values)
        {
            // A collection with a single position has nothing to be compared with.
            if (col.Count == 1)
            {
                continue;
            }

            Pos.Text.Luecke.PositionslueckenList? baseLuecke = null;
            foreach (Position pos in col.Where(pos => pos.Typ >= Pos.Enums.PosTyp.Grundposition))
            {
                if (pos is not LeistungsPosition lp)
                {
                    continue;
                }

                if (groupIndexRestriction != null && !lp.PosIndexWithoutLb.Contains(groupIndexRestriction.PosIndexWithoutLb))
                {
                    continue;
                }

                // If the first position of the collection is not a LeistungsPosition, the
                // reference is null, and any position with a Stichwortluecke is reported. A
                // position whose own Stichwortluecke is null is never reported.
                string? stichwortluecke = (col.First() as LeistungsPosition)?.Stichwortluecke;
                if (lp.Stichwortluecke != null && lp.Stichwortluecke != stichwortluecke)
                {
                    // Values that match after ConvertUtils.NormalizeString and ignoring case give
                    // only a warning. Any other difference is fatal.
                    ae.OnError(GetOgUnitedErrorHeader(selectedHg),
                                                String.Equals(ConvertUtils.NormalizeString(lp.Stichwortluecke), ConvertUtils.NormalizeString(stichwortluecke), StringComparison.OrdinalIgnoreCase) ? ErrorType.Warning : ErrorType.Fatal,
                                                Properties.Resources.LogicProject_ValidatePositionsLueckenStichwortlueckenDifferent,
                            col.First().PrintPosNumber(false, "Z"),
                            lp.PrintPosNumber(false, "Z"),
                            stichwortluecke,
                            lp.Stichwortluecke);
                }

                // The first qualifying position only sets the reference list and is not compared
                // with itself.
                if (baseLuecke == null)
                {
                    baseLuecke = lp.Positionsluecken;
                    continue;
                }

                // The loop runs to the longer list. With 3 reference gaps and 5 on lp, indices 0
                // to 2 are compared, and indices 3 and 4 are reported as missing.
                for (int i = 0; i < Math.Max(lp.Positionsluecken.Count, baseLuecke.Count); i++)
                {
                    // The item has more or fewer gaps than the reference; the error names the 1-based gap
                    // number, e.g. i = 2 is reported as gap 3.
                    if (baseLuecke.Count <= i || lp.Positionsluecken.Count <= i)
                    {
                        ae.OnError(GetOgUnitedErrorHeader(selectedHg), ErrorType.Fatal, Properties.Resources.LogicProject_ValidatePositionsLueckenLueckeNotExisiting,
                            col.First().PrintPosNumber(false, "Z"),
                            lp.PrintPosNumber(false, "Z"),
                            i + 1);
                    }
                    else if (!lp.Positionsluecken[i].IsEqual(baseLuecke[i]))
                    {
                        if (!errorPos.Contains(lp.PosIndex))
                        {
                            errorPos.Add(lp);
                        }

                        // Text is compared culture-sensitively. If it then differs but matches
                        // under OrdinalIgnoreCase, only the case differs and a warning is issued.
                        // Otherwise the error is fatal.
                        if (!lp.Positionsluecken[i].Text.IsEqual(baseLuecke[i].Text, StringComparison.CurrentCulture))
                        {
                            ae.OnError(GetOgUnitedErrorHeader(selectedHg), lp.Positionsluecken[i].Text.IsEqual(baseLuecke[i].Text, StringComparison.OrdinalIgnoreCase) ? ErrorType.Warning : ErrorType.Fatal,
                                Properties.Resources.LogicProject_ValidatePositionsLueckenTextDifferent,
                                col.First().PrintPosNumber(false, "Z"),
                                lp.PrintPosNumber(false, "Z"),
                                (string)baseLuecke[i].Text,
                                (string)lp.Positionsluecken[i].Text);
                        }
                        else
                        {
                            // The texts agree, yet IsEqual failed, so the gaps differ in some
                            // other property. This is reported as a fatal difference between the
                            // two positions.
                            ae.OnError(GetOgUnitedErrorHeader(selectedHg), ErrorType.Fatal,
                                Properties.Resources.LogicProject_ValidatePositionsLueckenSignificantDifferenceBetweenXAndY,
                                col.First().PrintPosNumber(false, "Z"),
                                lp.PrintPosNumber(false, "Z"),
                                VersionSpecific.Og);
                        }
                    }

                }

            }
        }
    }

    private static string GetOgUnitedErrorHeader(Hauptgruppe? hg)
    {
        // Without a Hauptgruppe the header is just the StructureUnited text. With one, it is
        // prefixed by HgShort, the Hauptgruppe number and " - ".
        return hg == null ? string.Format(Properties.Resources.StructureUnited, VersionSpecific.OgPlural) : VersionSpecific.HgShort + " " + hg.Nummer + " - " + string.Format(Properties.Resources.StructureUnited, VersionSpecific.OgPlural);
    }

    /// <summary>
    /// Suchen in Hauptgruppen und Obergruppen und erstellen einer lokalen Collection, die nur fuer das Fuer-u.d.A.-Buch gedacht ist
    /// </summary>
    public static NachlassCollection StoreUnitedDiscountsInDiscounts(PositionCollection positions, ObergruppeCollection obergruppen, NachlassCollection unitedDiscounts)
    {
        // Builds a new collection and leaves unitedDiscounts unchanged. Every result is a copy of
        // a discount whose Parent is set to the matching position instance from positions. A
        // discount whose parent cannot be found there is dropped.
        NachlassCollection nCol = [];
        foreach (Nachlass discount in unitedDiscounts)
        {
            // A parent whose Obergruppe number is "__" applies to every Obergruppe of its
            // Hauptgruppe. One copy is produced per Obergruppe that has the matching position.
            if (discount.Parent != null && discount.Parent.Obergruppe is { Nummer: "__" })
            {
                foreach (Obergruppe og in obergruppen.Where(og => og.HauptgruppeParent == discount.Parent.Hauptgruppe))
                {
                    PositionsIndexClass dummyIndex = new(discount.Parent) { Obergruppe = og };
                    // Obergruppen that lack this position get no copy of the discount.
                    if (!positions.Contains(dummyIndex.PosIndex))
                    {
                        continue;
                    }

                    Nachlass dummyOgNachlass = new(discount) { Parent = positions[dummyIndex.PosIndex] };
                    nCol.Add(dummyOgNachlass);
                }
            }
            else if (discount.Parent != null)
            {
                // Other parented discounts are kept only if the same PosIndex exists in positions.
                if (positions.Contains(discount.Parent.PosIndex))
                {
                    Nachlass dummyNachlass = new(discount) { Parent = positions[discount.Parent.PosIndex] };
                    nCol.Add(dummyNachlass);
                }
            }
            else
            {
                // A discount without a parent is copied unchanged.
                nCol.Add(new(discount));
            }
        }

        return nCol;
    }

    public static void CopyProjectSchaetzpreise(LvProjectData p, PositionsIndexClass sourcePos, PositionsIndexClass newPos)
    {
        // The loop runs over a snapshot taken with ToList, because new entries are added to
        // ProjektSchaetzpreise inside it.
        foreach (SchaetzDatenPreisProjekt sdpp in p.ProjektSchaetzpreise.ToList().OfType<SchaetzDatenPreisProjekt>())
        {
            // For an Og or Hg source, an entry is skipped only when both its Obergruppe and its
            // Hauptgruppe differ from those of the source.
            if ((sourcePos.Typ == Pos.Enums.PosTyp.Og || sourcePos.Typ == Pos.Enums.PosTyp.Hg) && sdpp.ParentPos.Obergruppe != sourcePos.Obergruppe && sdpp.ParentPos.Hauptgruppe != sourcePos.Hauptgruppe)
            {
                continue;
            }

            // Renumbering works on a new index object, so sdpp.ParentPos is left unchanged.
            PositionsIndexClass renumbered = new(sdpp.ParentPos);
            renumbered.ChangePosNumber(sourcePos, newPos);

            // An entry whose renumbered index comes out empty gets no copy.
            if (string.IsNullOrEmpty(renumbered.PosIndex))
            {
                continue;
            }

            // An existing Schaetzpreis at the target index is never overwritten.
            if (p.ProjektSchaetzpreise.Contains(renumbered.PosIndex))
            {
                continue;
            }

            // The copy is tied to the position now at the renumbered index. The as-cast yields
            // null there if that position is not a LeistungsPosition.
            SchaetzDatenPreisProjekt sdp = new(sdpp)
            {
                ParentPos = p.Positions[renumbered.PosIndex] as LeistungsPosition
            };
            p.ProjektSchaetzpreise.Add(sdp);
        }
    }

    public static int GetCountOfZzUsage(LvProjectData project, Pos.Attributes.ZuordnungsZeichen zz)
    {
        // A null Zuordnungszeichen or an empty Zeichen counts as unused. Otherwise it counts only
        // LeistungsPositionen carrying exactly that Zeichen.
        return zz != null && !string.IsNullOrEmpty(zz.Zeichen)
            ? project.Positions.Count(pos => pos is LeistungsPosition p && p.Zuordnungszeichen == zz.Zeichen)
            : 0;
    }

    public static Pos.Attributes.AuswertungsKennZeichenCollection GetListOfUsedAkz(LvProjectData project, DataTypes.Project.Spiegel.Variantengruppe vg)
    {
        Pos.Attributes.AuswertungsKennZeichenCollection akzCol = [];
        // Without a Mengenberechnung for the Variantengruppe the result stays empty.
        Mb.Mengenberechnung? mb = (Mb.Mengenberechnung?)project.GetMb(vg);
        if (mb != null)
        {
            // Only Position lines carry an AKZ, so those are cast to MblPosition. Distinct removes
            // repeats before the lookup.
            foreach (string akz in mb.Where(mbl => mbl.LType == Mb.MbLineType.Position).Select(mbPos => ((Mb.MblPosition)mbPos).GetAkz(false)).Distinct().ToList())
            {
                if (!string.IsNullOrEmpty(akz))
                {
                    // Each non-empty AKZ number is resolved through the project's AKZ collection.
                    akzCol.Add(project.AkzCol[akz]);
                }
            }
        }

        return akzCol;
    }

    public static int GetCountOfAkzUsage(List<Mb.Mengenberechnung> mbList, Pos.Attributes.AuswertungsKennZeichen akz)
    {
        // Counts the Position lines using the AKZ number across all Mengenberechnungen in mbList.
        // A null AKZ or an empty Number gives 0.
        return akz != null && !string.IsNullOrEmpty(akz.Number) ? mbList.Sum(mb => mb.Count(mbl => mbl.LType == Mb.MbLineType.Position && ((Mb.MblPosition)mbl).GetAkz(false) == akz.Number)) : 0;
    }

    public static List<string> GetListOfUsedKgs(PositionCollection positions)
    {
        // Keeps the order of first occurrence and leaves out duplicates and empty Kostengruppen.
        List<string> kgList = [];
        foreach (Position p in positions)
        {
            if (p is LeistungsPosition lp && !string.IsNullOrEmpty(lp.Kostengruppe) && !kgList.Contains(lp.Kostengruppe))
            {
                kgList.Add(lp.Kostengruppe);
            }
        }

        return kgList;
    }

    public static int GetCountOfKgUsage(PositionCollection positions, string? kg)
    {
        // A null kg gives 0. An empty string is counted like any other value.
        return kg != null ? positions.Count(pos => pos is LeistungsPosition lp && lp.Kostengruppe == kg) : 0;
    }

    public static int GetCountOfTaxUsage(PositionCollection positions, int id)
    {
        // Unlike the other counters, this counts every position type, not just
        // LeistungsPositionen.
        return positions.Count(lp => lp.TaxId == id);
    }

    public static AvaError ValidateZzVarVariantengruppeDefinition(LvProjectData project)
    {
        // Reports a fatal error when the project defines no Zuordnungszeichen. Each
        // Zuordnungszeichen used by at least one LeistungsPosition must offer at least two
        // distinct non-empty Varianten, or a warning is raised.
        AvaError ae = new(Properties.Resources.LogicProject_ValidateOpenZzVarFormTitle);

        if (project.Zuordnungszeichen.Count == 0)
        {
            ae.OnError(Properties.Resources.LogicProject_ValidateZzVarVariantengruppeDefinition_Title, ErrorType.Fatal, Properties.Resources.LogicProject_ValidateOpenZzVarNoZzDefined);
        }

        foreach (Pos.Attributes.ZuordnungsZeichen zz in project.Zuordnungszeichen)
        {
            List<Pos.Position> lSonV = project.Positions.Where(p => p is Pos.LeistungsPosition lp && lp.Zuordnungszeichen == zz.Zeichen).ToList();
            // A Zuordnungszeichen used by no position is not reported.
            if (lSonV.Count > 0)
            {
                List<string> optionList = [];
                foreach (Pos.Position p in lSonV)
                {
                    if (p is Pos.LeistungsPosition lp && !string.IsNullOrEmpty(lp.Variante) && !optionList.Contains(lp.Variante))
                    {
                        optionList.Add(lp.Variante);
                    }
                }

                if (optionList.Count < 2)
                {
                    // With exactly one Variante the warning names it. With none it states that the
                    // Zuordnungszeichen is invalid.
                    ae.OnError("ZZ " + zz.Zeichen, ErrorType.Warning, string.Format(Properties.Resources.LogicProject_ValidateZzVarDefintionWarningForZzXyNoSelectionPossibilty, zz.Zeichen, zz.Bezeichnung, optionList.Count == 1
                                    ? string.Format(Properties.Resources.LogicProject_ValidateZzVarDefintionTheOnlyPossiblityIsX, optionList[0])
                                    : Properties.Resources.LogicProject_ValidateZzVarDefintionZzInvalid));
                }
            }
        }

        return ae;
    }

    public static SortedDictionary<string, List<Pos.Position>> GetGroupOrderedPositionList(List<Pos.LeistungsPosition> positions)
    {
        // Keys are sorted by PosIndex with the default string comparer.
        SortedDictionary<string, List<Pos.Position>> positionDictionary = [];
        foreach (Pos.LeistungsPosition lp in positions)
        {
            //Erster Eintrag im Posi-Index-Verzeichnis, der auch als Überschrift dient
            if (lp.Typ <= Pos.Enums.PosTyp.UuuUlg)
            {
                positionDictionary.Add(lp.PosIndex, []);
                continue;
            }

            // Position types other than these three, and other than the heading types above, are
            // ignored.
            if (lp.Typ == Pos.Enums.PosTyp.Grundposition || lp.Typ == Pos.Enums.PosTyp.UngeteiltePosition || lp.Typ == Pos.Enums.PosTyp.Folgeposition)
            {
                // GetBasePosition gives the ancestor at the requested level. Its PosIndex finds
                // that heading's list if the heading was supplied.
                string uuuUlgDummyIndex = lp.GetBasePosition(Pos.Enums.PosTyp.UuuUlg).PosIndex;
                //UuuUlg
                if (positionDictionary.TryGetValue(uuuUlgDummyIndex, out List<Pos.Position>? uuuUlgPosList))
                {
                    // Contains keeps a position from being listed twice under one heading.
                    if (!uuuUlgPosList.Contains(lp))
                    {
                        uuuUlgPosList.Add(lp);
                    }
                }

                string uuUlgDummyIndex = lp.GetBasePosition(Pos.Enums.PosTyp.UuUlg).PosIndex;
                //UuUlg
                if (positionDictionary.TryGetValue(uuUlgDummyIndex, out List<Pos.Position>? uuUlgPosList))
                {
                    if (!uuUlgPosList.Contains(lp))
                    {
                        uuUlgPosList.Add(lp);
                    }
                }



                string uUlgDummyIndex = lp.GetBasePosition(Pos.Enums.PosTyp.UUlg).PosIndex;
                if (positionDictionary.TryGetValue(uUlgDummyIndex, out List<Pos.Position>? uUlgPosList))
                {
                    if (!uUlgPosList.Contains(lp))
                    {
                        uUlgPosList.Add(lp);
                    }
                }

                string ulgDummyIndex = lp.GetBasePosition(Pos.Enums.PosTyp.Ulg).PosIndex;
                if (positionDictionary.TryGetValue(ulgDummyIndex, out List<Pos.Position>? ulgPosList))
                {
                    if (!ulgPosList.Contains(lp))
                    {
                        ulgPosList.Add(lp);
                    }
                }

                string lgDummyIndex = lp.GetBasePosition(Pos.Enums.PosTyp.Lg).PosIndex;
                if (positionDictionary.TryGetValue(lgDummyIndex, out List<Pos.Position>? lgPosList))
                {
                    if (!lgPosList.Contains(lp))
                    {
                        lgPosList.Add(lp);
                    }
                }

                //Obergruppenzuordnung
                if (lp.Obergruppe != null)
                {
                    // The Obergruppe and Hauptgruppe lists are filled only when the position has
                    // that group set.
                    string ogDummyIndex = lp.GetBasePosition(Pos.Enums.PosTyp.Og).PosIndex;
                    if (positionDictionary.TryGetValue(ogDummyIndex, out List<Pos.Position>? ogPosList))
                    {
                        ogPosList.Add(lp);
                    }
                }

                //Hauptgruppenzuordnung
                if (lp.Hauptgruppe != null)
                {
                    string hgDummyIndex = lp.GetBasePosition(Pos.Enums.PosTyp.Hg).PosIndex;
                    if (positionDictionary.TryGetValue(hgDummyIndex, out List<Pos.Position>? hgPosList))
                    {
                        hgPosList.Add(lp);
                    }
                }
            }
        }

        return positionDictionary;
    }

}
