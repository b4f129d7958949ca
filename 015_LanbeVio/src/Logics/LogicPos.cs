/*
 * Manages the positions of an LV and the position texts behind them. It validates new or changed
 * texts, finds free index numbers, renumbers overridden standard texts and deletes catalogue
 * texts, keeping the project's Zusatzpositionen and positions in step with the texts. The nested
 * PosInserter builds the chain of structure levels for one text index, from Hg and Og down to
 * Folgeposition, one level per call; it shares its walk state in fields until _reachedEndOfIndex
 * is set. CreatePositionslueckenThroughLangtext reads Lücken from the XML-like long text, and
 * UpdateLueckenThroughMap remaps them onto positions and Bieter tables. Problems go to the passed
 * AvaError, and several steps check IsSuccessful on it before going on.
 */
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using LanbeVio.AvaText;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;

namespace LanbeVio.Logics;
public static class LogicPos
{
    #region Lb-Positionen integrieren

    /// <summary>
    /// Erstellt eine Liste von Positionen, die als Position in das Projekt eingefügt werden können.
    /// Keine Zusatzposition im Projekt, die auch im Lb verfügbar ist.
    /// </summary>
    public static PositionstextCollection CreateListOfInsertAblePositions(
        DataControl dc,
        LvProjectData p,
        AvaError ae
    )
    {
        // Collects the project's own Zusatzpositionen first, then adds the unknown standard
        // positions. A text index that occurs in both ends up as the unknown standard entry, after
        // an error has been reported for it.
        var allConPreView = new PositionstextCollection();
        foreach (Positionstext zusatzpos in p.Zusatzpositionen)
        {
            // Texts without a Leistungsbuch are skipped, because every later check reads the book.
            if (zusatzpos.Leistungsbuch == null)
            {
                continue;
            }

            // A text that GetPositionstextStamm finds in the catalogue is left out; only texts
            // without a catalogue entry are returned.
            if (dc.Ptm.GetPositionstextStamm(zusatzpos, ae) != null)
            {
                continue;
            }

            // Texts whose book is listed in the project's LocalLBs are left out as well.
            if (p.LocalLBs.Contains(zusatzpos.Leistungsbuch))
            {
                continue;
            }

            // For a Folgeposition the index is cut back to its Grundposition by clearing the
            // Folgepositionsnummer. That Grundposition is then looked up both in the catalogue and
            // among the project's Zusatzpositionen.
            if (zusatzpos.Typ == PosTyp.Folgeposition)
            {
                TextIndexClass tic = new(zusatzpos) { Folgepositionsnummer = "" };
                var pTic = dc.Ptm.GetPositionstextStamm(tic, ae);
                Positionstext pZ = null;
                if (p.Zusatzpositionen.Contains(tic.TextIndex))
                {
                    pZ = p.Zusatzpositionen[tic.TextIndex];
                }

                // When both Grundpositionen exist and disagree on UngeteiltePosition, the
                // Folgeposition is dropped; when either one is missing, the Folgeposition is kept.
                if (pTic != null && pZ != null && pTic.UngeteiltePosition != pZ.UngeteiltePosition)
                {
                    continue;
                }

                // Free-formulated book texts are marked Zusatz here, on the object held in
                // p.Zusatzpositionen itself.
                if (zusatzpos.Leistungsbuch.IsFreiFormuliert())
                {
                    zusatzpos.Herkunft = PosHerkunft.Zusatz;
                }
            }

            allConPreView.Add(zusatzpos);
        }

        // Every UnknownStandardPosition is added. On a text index clash, the Zusatzposition
        // collected above is replaced by the standard entry.
        foreach (Positionstext pos in p.UnknownStandardPositions)
        {
            if (allConPreView.Contains(pos.TextIndex))
            {
                ae.OnError(
                    pos.PrintPrefix(false, "Z"),
                    ErrorType.Error,
                    "Position existiert sowohl als Standard/Ergänzung als auch als Zusatzposition im Datenträger"
                );
                allConPreView[pos.TextIndex] = pos;
                continue;
            }

            allConPreView.Add(pos);
        }

        return allConPreView;
    }

    #endregion

    /// <summary>
    /// Re-reads the Lücken of every project position whose text index equals ptExisting's, after
    /// its long text was edited, and carries values across through lueckenMap; alt selects which
    /// content's long text is parsed. A null map is treated as empty, and then every Lücke comes
    /// fresh from the long text.
    /// </summary>
    public static void ApplyLueckenMapToExistingPositions(
        DataControl dc,
        ILvManagement lvm,
        Positionstext ptExisting,
        Dictionary<int, int> lueckenMap,
        int alt,
        AvaError ae
    )
    {
        lueckenMap ??= [];
        var projectPositions = lvm.Positions.Where(pos =>
            pos.TextIndex == ptExisting.TextIndex
        );
        foreach (Position posProject in projectPositions)
        {
            // Positions whose text cannot be resolved keep their Lücken unchanged.
            var ptProject = dc.Ptm.GetPositionstext(lvm, posProject, ae, true);
            if (ptProject == null) continue;
            var langtext = ptProject.GetLangtext(alt, "");
            // The list parsed from the edited long text gives the target shape; the position's
            // current Lücken are the source of the kept values.
            var langtextList = CreatePositionslueckenThroughLangtext(langtext);
            posProject.Positionsluecken = UpdateLueckenThroughMap(
                posProject.Positionsluecken,
                langtextList,
                lueckenMap,
                posProject.PrintPosNumber(),
                ae
            );
            // Lücken der Bietertabellen besetzen
            if (lvm is LvProjectData prj && prj.Spiegel != null)
            {
                // Each Bieter of the Spiegel stores its own Lücken per position. They are remapped
                // with the same list and map, and the Bieter number is added to the prefix of any
                // warning.
                foreach (var bieter in prj.Spiegel.BieterDictionary.Values)
                {
                    var oldBieterluecken = bieter.LueckenDictionary.GetLueckenForPosition(posProject);
                    var newBieterluecken = UpdateLueckenThroughMap(
                        oldBieterluecken,
                        langtextList,
                        lueckenMap,
                        $"{posProject.PrintPosNumber()} ({Properties.Resources.LogicPos_Tenderer} {bieter.BieterNumber})",
                        ae
                    );
                    bieter.LueckenDictionary.StoreLueckenForPosition(posProject, 
                        newBieterluecken);
                }
            }
        }
    }


    /// <summary>
    /// Gives every project position whose standard text was overridden in the project a new free
    /// number in its Lg, so the override becomes a text of its own. Nothing is changed when
    /// ValidateRenumber reports any position without a free number.
    /// </summary>
    public static bool RenumberOverridenLv(DataControl dc, ILvManagement lvm, AvaError ae)
    {
        if (!ValidateRenumber(dc, lvm, ae))
        {
            return false;
        }

        foreach (var pos in lvm.Positions)
        {
            // The catalogue texts of the position's Lg, merged with the project's Zusatzpositionen
            // of the same Lg and book, form the set of taken numbers for SetNextFreeNumber. The
            // indexer assignment adds a text or replaces one with the same index.
            var textsInGroup = dc.Ptm.GetLeistungsgruppe(pos.Leistungsbuch, pos.Leistungsgruppe, false, ae);
            // in den Lb holen
            foreach (var ptzusatz in lvm.Zusatzpositionen.Where(pt => pt.Leistungsgruppe == pos.Leistungsgruppe
                                                                      && pt.Leistungsbuch == pos.Leistungsbuch))
            {
                textsInGroup[ptzusatz.TextIndex] = ptzusatz;
            }


            var ptProject = PosTextManager.GetPositionstextProject(lvm, pos);
            var ptStamm = dc.Ptm.GetPositionstextStamm(pos, ae);
            // Only positions that have both a project text and a standard text are renumbered, and
            // only when the standard one is a standard position and IsPositionstextEqual returns
            // -1; all others stay as they are.
            if (ptProject == null || ptStamm == null || !ptStamm.IsStandardPos ||
                ptStamm.IsPositionstextEqual(ptProject, false, true) != -1)
            {
                continue;
            }

            // The free number is searched on a copy, so ptProject keeps the old index. The old/new
            // pair then drives UpdatePositionZusatztexte and UpdatePositionsInProject.
            Positionstext ptTempNew = new(ptProject);

            // With increase true the search first steps past the current number instead of
            // accepting it when it is free.
            SetNextFreeNumber(dc, lvm, textsInGroup, ptTempNew, ptTempNew.Typ, true);

            // The old indices are captured before the update so the message can name the former
            // number, while pos already shows the new one.
            PositionsIndexClass oldIndicies = new(pos);

            PositionstextCollection positionsToRemove = new(), positionsToAdd = new();
            UpdatePositionZusatztexte(lvm, ptProject, ptTempNew, ref positionsToRemove, ref positionsToAdd);
            UpdatePositionsInProject(dc, lvm, positionsToRemove, positionsToAdd, dc.Project.ExportMap, ae);

            ae.OnError(oldIndicies.PrintPrefix(false, "Z"),
                ErrorType.Information,
                $"{pos.Herkunft.FullDisplay} auf Nummer {pos.PrintPosNumber()} geändert");
        }

        // unnötige Positionen entfernen
        var removed = LogicProject.RemoveUnnecessaryProjectPositions(lvm.Positions, ae);
        // DeletePositionen runs only when RemoveUnnecessaryProjectPositions returned at least one
        // position.
        if (removed.Count > 0)
        {
            LogicItemDelete.DeletePositionen(removed, lvm, ae);
        }

        return true;
    }

    /// <summary>
    /// Dry run over all positions. It tries SetNextFreeNumber on a copy of each project text and
    /// reports every position for which no free number exists, so one run shows all of them. Unlike
    /// the real run, it does not filter on overridden standard texts.
    /// </summary>
    private static bool ValidateRenumber(DataControl dc, ILvManagement lvm, AvaError ae)
    {
        var valid = true;
        foreach (var pos in lvm.Positions)
        {
            var textsInGroup = dc.Ptm.GetLeistungsgruppe(
                pos.Leistungsbuch,
                pos.Leistungsgruppe,
                false,
                ae
            );
            // in den Lb holen
            foreach (
                var ptzusatz in lvm.Zusatzpositionen.Where(pt =>
                    pt.Leistungsgruppe == pos.Leistungsgruppe
                    && pt.Leistungsbuch == pos.Leistungsbuch
                )
            )
            {
                // As in the real run, a Zusatzposition with the same index as a catalogue text
                // takes that text's place in the set.
                textsInGroup[ptzusatz.TextIndex] = ptzusatz;
            }

            Positionstext ptProject = PosTextManager.GetPositionstextProject(lvm, pos);
            var ptStamm = dc.Ptm.GetPositionstextStamm(pos, ae);
            if (ptProject == null || ptStamm == null)
            {
                continue;
            }

            Positionstext ptTempNew = new(ptProject);

            if (!SetNextFreeNumber(dc, lvm, textsInGroup, ptTempNew, ptTempNew.Typ, true))
            {
                ae.OnError(
                    ptProject.PrintPrefix(false, "Z"),
                    ErrorType.Error,
                    "Es konnte keine freie Positionsnummer gefunden werden"
                );
                valid = false;
            }
        }

        return valid;
    }


    /// <summary>
    /// Builds an HTML fragment showing how ptNew differs from ptExisting in Kurztext, optionally
    /// Langtext, and Einheit, always for content 0. An empty string means no difference was found
    /// in the compared parts.
    /// </summary>
    public static string PosTextEqualError(
        Positionstext ptExisting,
        Positionstext ptNew,
        AvaError ae,
        bool checkLangtext
    )
    {
        var strError = "";

        // Kurztext
        var kurztextNew = SecurityElement.Escape(
            ptNew.GetKurztext(0, "").Replace(" ", "\u00A0")
        );
        // Both Kurztexte are prepared the same way. Spaces become non-breaking spaces so runs of
        // blanks survive HTML rendering, and SecurityElement.Escape turns <, >, &, quotes and
        // apostrophes into entities.
        var kurztextExisting = SecurityElement.Escape(
            ptExisting.GetKurztext(0, "").Replace(" ", "\u00A0")
        );
        // Both Kurztexte are listed only when IsKurztextEqual reports a difference; their escaped
        // values are computed in either case.
        if (!ptExisting.IsKurztextEqual(ptNew, 0))
        {
            strError += string.Format("<i><u>{0}</u> ({1}):</i>{2}<br />",
                Properties.Resources.LogicPos_Headline,
                Properties.Resources.LogicPos_New,
                kurztextNew) +
                        string.Format("<i>{0}</i> ({1}): {2}<br />",
                            Properties.Resources.LogicPos_Headline,
                            Properties.Resources.LogicPos_Existing,
                            kurztextExisting);
        }

        // LANGTEXT
        // Nur bei neuen Positionen vergleichen
        if (checkLangtext && !ptExisting.IsLangtextEqual(ptNew, 0, true, true))
        {
            // Both long texts go through InternalToInternal with parse parameters taken from
            // ptExisting, so they are compared in the same form.
            ParseParams pParam = new(new(ptExisting), ae);
            var ltextExisting = Global.InternalToInternal(
                ptExisting.GetLangtext(0, ""),
                pParam
            );
            var ltextNew = Global.InternalToInternal(
                ptNew.GetLangtext(0, ""),
                pParam
            );

            // HtmlDiff marks removed parts with del tags and added parts with ins tags;
            // differences in whitespace alone are ignored.
            HtmlDiff.HtmlDiff diffLangtexte = new(ltextExisting, ltextNew);
            diffLangtexte.IgnoreWhitespaceDifferences = true;
            strError +=
                "<u>" + Properties.Resources.LogicPos_DetailTextDifferences + ":</u>";
            StringBuilder langtextUnterschiede = new(diffLangtexte.Build());
            // The class-based diff tags are rewritten into spans with inline colours: red for
            // deleted, green for inserted, and unstyled for ins of class mod. The result therefore
            // shows its colours without a stylesheet.
            langtextUnterschiede.Replace(
                "<del class='diffmod'>",
                "<span style = \"background-color:#FF9999;\" >"
            );
            langtextUnterschiede.Replace(
                "<del class='diffdel'>",
                "<span style = \"background-color:#FF9999;\" >"
            );
            langtextUnterschiede.Replace("<ins class='mod'>", "<span>");
            langtextUnterschiede.Replace(
                "<ins class='diffmod'>",
                "<span style = \"background-color:#ADEBAD;\" >"
            );
            langtextUnterschiede.Replace(
                "<ins class='diffins'>",
                "<span style = \"background-color:#ADEBAD;\" >"
            );
            langtextUnterschiede.Replace("</ins>", "</span>");
            langtextUnterschiede.Replace("</del>", "</span>");

            strError += langtextUnterschiede.ToString();
        }

        // Einheit
        var unitNew = SecurityElement.Escape(
            EinheitClass.ToString(ptNew.GetEinheit(0, ""), false)
        );
        var unitExisting = SecurityElement.Escape(
            EinheitClass.ToString(ptExisting.GetEinheit(0, ""), false)
        );
        // The units are escaped like the Kurztext and listed only when IsEinheitEqual reports a
        // difference.
        if (!ptExisting.IsEinheitEqual(ptNew, 0))
        {
            strError += string.Format("<u>{0}</u>  ({1}): {2}<br />",
                Properties.Resources.LogisPos_Unit,
                Properties.Resources.LogicPos_New,
                unitNew) +
                        string.Format("<u>{0}</u> {1}: {2}<br />",
                            Properties.Resources.LogisPos_Unit,
                            Properties.Resources.LogicPos_Existing,
                            unitExisting);
        }

        return strError;
    }

    #region HelpFunctions

    /// <summary>
    /// Setzt die Nulllücken in die Lücken aus dem Langtext
    /// </summary>
    /// <param name="lueckenOriginal">PositionslueckenList, die schon im Position stand vor der editierung</param>
    /// <param name="langtextLuecken">Alle Positionslücken, die sich im angepassten Langtext befinden</param>
    /// <param name="lueckenMap">Entspricht der Index der Lücke im angepassten Langtext den Lücken im Original</param>
    /// <param name="posNumber"></param>
    /// <param name="ae"></param>
    /// <returns></returns>
    private static PositionslueckenList UpdateLueckenThroughMap(
        PositionslueckenList lueckenOriginal,
        PositionslueckenList langtextLuecken,
        Dictionary<int, int> lueckenMap,
        string posNumber,
        AvaError ae)
    {
        // Builds the new list in long-text order. Entry i reuses the old Lücke at lueckenMap[i]
        // when that old Lücke exists, has the same Typ and the same ParIndex; otherwise the fresh
        // Lücke from the edited text is used. Example: the text has three Lücken and the map is
        // {0:1, 1:-1}. Entry 0 reuses old Lücke 1 if it matches, entry 1 is new because of the -1,
        // and entry 2 is new because the map has only two entries.
        PositionslueckenList pl = [];
        for (var i = 0; i < langtextLuecken.Count; i++)
        {
            // The map is read by key i, so its keys must run from 0 to Count-1; a missing key
            // below Count makes the indexer throw KeyNotFoundException.
            var originalOldPosition = lueckenMap.Count <= i ? -1 : lueckenMap[i]; // -1 means it wasn't translated to any other lueckennummer, so it is a new one

            // A mapped index beyond the old list means that old Lücke no longer exists; the
            // warning shows it one-based and the new Lücke is used. For -1 this test is false,
            // because no count is negative.
            if (lueckenOriginal.Count <= originalOldPosition)
            {
                ae.OnError(TextIndexClass.PrintPrefix(posNumber),
                    ErrorType.Warning,
                    Properties.Resources.LogicPos_LueckeXNotFoundCreatingNew,
                    originalOldPosition + 1);
                pl.Add(langtextLuecken[i]);
                continue;
            }

            // check wether originalOldPosition is another type then originalOldPosition type, is it the case, a new luecke should be created
            if (originalOldPosition != -1 &&
                langtextLuecken[i].Typ != lueckenOriginal[originalOldPosition].Typ)
            {
                // Same fallback when the mapped old Lücke has another Typ than the one now in the
                // text.
                ae.OnError(TextIndexClass.PrintPrefix(posNumber),
                    ErrorType.Warning,
                    Properties.Resources.LogicPos_LueckeTypInappropriateCreatingNew,
                    originalOldPosition + 1);
                pl.Add(langtextLuecken[i]);
                continue;
            }

            // Wenn der Lückenindex und der alte Lückenindex identisch ist, dann kann die alte Lücke in den Langtext übernommen werden.
            pl.Add(originalOldPosition == -1 ||
                   langtextLuecken[i].ParIndex != lueckenOriginal[originalOldPosition].ParIndex
                ? langtextLuecken[i]
                : lueckenOriginal[originalOldPosition]);
        }

        // Every number is recomputed through one new LueckenInitializer in list order, as
        // CreatePositionslueckenThroughLangtext does. Reused old Lücken are therefore numbered by
        // the same scheme as fresh ones.
        LueckenType.LueckenInitializer li = new();
        foreach (var luecke in pl)
        {
            luecke.Number = li.TypeToNum(luecke.Typ);
        }

        return pl;
    }

/// <summary>
    /// Stellt aus den Langtext die Lücken zusammen.
    /// </summary>
    /// <param name="langtext">Langtext, in dem die Lücken angegeben sind</param>
    /// <returns>Lückendarstellung der Lücken im Positionslangtext</returns>
    public static PositionslueckenList CreatePositionslueckenThroughLangtext(
        string langtext)
    {
        // Reads the long text as XML and yields one Positionsluecke per element whose upper-cased
        // name maps to a LueckenType other than None, in document order. The lt wrapper gives the
        // fragment a single root, so text mixed with several elements parses. An empty text gives
        // an empty list, and text that is not well-formed XML makes XmlReader throw.
        PositionslueckenList plList = [];
        using var xr = XmlReader.Create(
            new StringReader("<lt>" + langtext + "</lt>"));
        LueckenType.LueckenInitializer li = new();
        while (xr.Read())
        {
            if (xr.NodeType != XmlNodeType.Element)
            {
                continue;
            }

            LueckenType type =
                (LueckenType)LueckenType.None.InitFromShortDisplay(
                    xr.LocalName.ToUpper(), out _);
            if (type == LueckenType.None)
            {
                continue;
            }

            // parameterlistenkennung takes precedence over parameterkennung. With neither, kennung
            // alone forms the index; otherwise ParameterDef.GetIndex combines the parameter id
            // with kennung.
            var parnum = xr.GetAttribute("parameterlistenkennung") ??
                         xr.GetAttribute("parameterkennung") ?? "";
            var kennung = xr.GetAttribute("kennung") ?? "";

            var indexCombi = string.IsNullOrEmpty(parnum)
                ? kennung
                : DataTypes.Pos.Text.KennwertParameter.ParameterDef.GetIndex(parnum, kennung);

            // One initializer serves the whole text; UpdateLueckenThroughMap numbers its result
            // with a fresh initializer in the same way.
            AddPositionslueckeToLangtextList(ref plList, li.TypeToNum(type), type, indexCombi);
        }

        return plList;
    }

    /// <summary>
    /// Stellt aus den übergebenen Lückentype, den passenden Parameterkennung und den Parameterlisten die Position in der Lückenliste zusammen.
    /// </summary>
    /// <param name="plList">Lückenliste, der die Lücke hinzugefügt werden soll</param>
    /// <param name="number">Nummer der Lücke im Text und Positionstext</param>
    /// <param name="type">Type der Lücke</param>
    /// <param name="parameterIndex"></param>
    private static void AddPositionslueckeToLangtextList(
        ref PositionslueckenList plList,
        int number,
        LueckenType type,
        string parameterIndex
    )
    {
        // Indexkombination in Parameterkennung (PK) und Parameterkennung (P) aufspalten
        Positionsluecke pl =
            new(type, number);

        // GetListAndKennungFromIndex splits the index into its parts and writes them straight into
        // the Lücke's ParListe and ParKennung fields through out arguments.
        DataTypes.Pos.Text.KennwertParameter.ParameterDef.GetListAndKennungFromIndex(parameterIndex,
            out pl.ParListe, out pl.ParKennung);

        plList.Add(pl);
    }

    #endregion

    public static decimal GetMaxMenge(
        PositionCollection positions,
        MengenSelectParams msp
    )
    {
        // Returns the largest absolute quantity sum among positions that have a unit, but never
        // less than 1000; positions without a unit are ignored. Example: sums of -2500 and 300
        // give 2500, while sums of 12 and 40 give 1000.
        var maxMenge = 1000M;
        foreach (var pos in positions.Where(p => EinheitClass.IsSet(p.Einheit)))
        {
            var posMenge = Math.Abs(pos.Menge.GetSum(pos.Einheit, msp));
            if (maxMenge < posMenge)
            {
                maxMenge = posMenge;
            }
        }

        return maxMenge;
    }

    /// <summary>
    /// Steps from the index's type to the next higher or lower structure type in the fixed order
    /// Hg, Og, Lg, Ulg, UUlg, UuUlg, UuuUlg, Grundposition, Folgeposition. Types whose structure
    /// length in lb is zero are skipped. The None entries at both ends act as stops: reaching one
    /// returns None.
    /// </summary>
    public static PosTyp ChangePosTyp(PositionsIndexClass pi, Leistungsbuch lb,
        bool increase)
    {
        PositionsIndexClass piDuplicate = new(pi);
        var posTypList = new List<PosTyp>
        {
            PosTyp.None,
            PosTyp.Hg,
            PosTyp.Og,
            PosTyp.Lg,
            PosTyp.Ulg,
            PosTyp.UUlg,
            PosTyp.UuUlg,
            PosTyp.UuuUlg,
            PosTyp.Grundposition,
            PosTyp.Folgeposition,
            PosTyp.None
        };
        var typ = piDuplicate.Typ;
        // IndexOf finds the first match, so None starts at the leading entry and stepping up
        // reaches Hg. A type missing from the list, such as UngeteiltePosition, gives -1; stepping
        // up then lands on the leading None, and stepping down leaves the list, so None is
        // returned either way. Example: Ulg stepped up, with UUlg of length 0 and UuUlg of length
        // 2, gives UuUlg.
        var currentIndex = posTypList.IndexOf(typ);
        int length;
        do
        {
            if (increase)
            {
                currentIndex++;
            }
            else
            {
                currentIndex--;
            }

            if (currentIndex < 0 || currentIndex >= posTypList.Count)
            {
                return PosTyp.None;
            }

            typ = posTypList[currentIndex];
            length = GetStructureLength(typ, lb);
        } while (typ != PosTyp.None && length == 0);

        return typ;
    }


    /// <summary>
    /// Hg and Og lengths come from the fixed structures on DataControl; every other type is looked
    /// up in the book's own structure.
    /// </summary>
    public static int GetStructureLength(PosTyp typ, Leistungsbuch lb)
    {
        if (typ == PosTyp.Hg)
        {
            return DataControl.HgStructure.Length;
        }

        if (typ == PosTyp.Og)
        {
            return DataControl.OgStructure.Length;
        }

        return lb.Structure.GetStructureLength(typ);
    }

    /// <summary>
    /// Editiert eine Position und alle ähnlichen in allen Og.
    /// </summary>
    /// <param name="lvm"></param>
    /// <param name="pos">Position, mit der Bearbeitet will</param>
    /// <param name="up">Zu bearbeitende Eigenschaft</param>
    /// <param name="ae"></param>
    /// <param name="orgPos">Originalposition, an der die Änderung vollzogen wurde.</param>
    public static void UpdatePosition(
        ILvManagement lvm,
        Position pos,
        UpdateProperty up,
        AvaError ae,
        Position orgPos = null
    )
    {
        // Originalposition muss separat behandelt werden, da man sonst nicht mehr unterscheiden kann welche aus Gruppieren/Janus genommen wurden.
        var posClone = orgPos?.Copy();
        // orgPos is copied before this update changes it. The search for matching positions in
        // other Og can then use its values from before the change, such as the Mehrfachkennzahl
        // that the Mfv case writes into the index.
        UpdateLeistungsPosition(lvm, pos, up, orgPos ?? pos, ae);

        // Unterschiedliche OGs testen, ob dort die gleiche Position vorkommt und diese ebenfalls mit ändern
        if (!lvm.GetUnitedOg(pos.Hauptgruppe))
        {
            // Without united Og for this Hauptgruppe, only the original position is changed.
            return;
        }

        // When orgPos was given, the search uses the copy taken before the update; otherwise it
        // uses pos.
        var ogsToCheck = GetSimilarPositionsInOgs(lvm, posClone ?? pos);

        foreach (var posSimilar in ogsToCheck)
        {
            UpdateLeistungsPosition(lvm, pos, up, posSimilar, ae);
        }
    }

    /// <summary>
    /// Result of ValidatePosition when a Folgeposition or undivided position is renumbered.
    /// CreatePositionNumberHole is set when the new number sorts after the existing one under
    /// ordinal comparison, ClosePositionNumberHole when it sorts before.
    /// </summary>
    public enum SpecialValidationCase
    {
        None,
        CreatePositionNumberHole,
        ClosePositionNumberHole
    }

    /// <summary>
    /// Selects which single property UpdateLeistungsPosition copies from the edited position to a
    /// matching one.
    /// </summary>
    public enum UpdateProperty
    {
        Mfv,
        Art,
        IsWesentlichePosition,
        IsRegieposition,
        IsGarantiePosition,
        Variante,
        Zuordnungszeichen,
        Kostengruppe,
        Leistungsteil,
        SetEnabled,
        TaxId
    }

    /// <summary>
    /// Copies the one property named by up from pos onto posSimilar. Properties that exist only on
    /// LeistungsPosition are copied only when both positions are of that type. Follow-ups that need
    /// the project run only when lvm is an LvProjectData.
    /// </summary>
    private static void UpdateLeistungsPosition(ILvManagement lvm, Position pos,
        UpdateProperty up, Position posSimilar, AvaError ae)
    {
        LvProjectData prj = lvm as LvProjectData;
        var leistungsPos = pos as LeistungsPosition;
        var leistungsPosSimilar = posSimilar as LeistungsPosition;
        switch (up)
        {
            case UpdateProperty.Mfv:
                // The Mehrfachkennzahl is applied only when lvm.Positions does not already contain
                // an index equal to posSimilar's with the new value. After the change the
                // collection indexes are rebuilt, because the key has changed.
                PositionsIndexClass fakePi = new(posSimilar)
                {
                    Mehrfachkennzahl = pos.Mehrfachkennzahl
                };

                if (!Enumerable.Contains<PositionsIndexClass>(lvm.Positions, fakePi))
                {
                    posSimilar.Mehrfachkennzahl = pos.Mehrfachkennzahl;
                    lvm.UpdateCollectionIndexes();
                }

                break;
            case UpdateProperty.Art:
                posSimilar.Art = pos.Art;
                if (prj != null)
                {
                    // After an Art change, SetEnablePositionFormZzVar recomputes the enable state
                    // from the project's Varianten, and it is passed pos.
                    LogicProject.SetEnablePositionFormZzVar(prj.Varianten, leistungsPos);
                }

                break;
            case UpdateProperty.IsWesentlichePosition:
                if (leistungsPos != null && leistungsPosSimilar != null)
                {
                    leistungsPosSimilar.IsWesentlichePosition =
                        leistungsPos.IsWesentlichePosition;
                }

                break;
            case UpdateProperty.IsRegieposition:
                posSimilar.IsRegiePosition = pos.IsRegiePosition;
                break;
            case UpdateProperty.IsGarantiePosition:
                posSimilar.IsGarantiePosition = pos.IsGarantiePosition;
                break;
            case UpdateProperty.Variante:
                if (leistungsPos != null && leistungsPosSimilar != null)
                {
                    leistungsPosSimilar.Variante = leistungsPos.Variante;
                }

                if (prj != null)
                {
                    LogicProject.SetEnablePositionFormZzVar(prj.Varianten, leistungsPos);
                }

                break;
            case UpdateProperty.Zuordnungszeichen:
                if (prj != null && leistungsPos != null && leistungsPosSimilar != null)
                {
                    // The project's entries for pos's code and for posSimilar's current code are
                    // looked up before the copy, because posSimilar's old code is lost afterwards.
                    var zzOld = prj.Zuordnungszeichen.Contains(
                        leistungsPos.Zuordnungszeichen)
                        ? prj.Zuordnungszeichen[leistungsPos.Zuordnungszeichen]
                        : null;
                    var zzNew = prj.Zuordnungszeichen.Contains(
                        leistungsPosSimilar.Zuordnungszeichen)
                        ? prj.Zuordnungszeichen[leistungsPosSimilar.Zuordnungszeichen]
                        : null;
                    leistungsPosSimilar.Zuordnungszeichen =
                        leistungsPos.Zuordnungszeichen;

                    // Each variant group is refreshed for the entry of pos's code and, when it
                    // differs, for the entry of posSimilar's former code, so both affected codes
                    // are recomputed.
                    foreach (Variantengruppe varGr in prj.Varianten)
                    {
                        if (zzOld != null)
                        {
                            LogicProject.UpdateVariantengruppeColWithZuordnungszeichen(zzOld,
                                prj,
                                varGr, ae);
                        }

                        if (zzNew != null && !zzNew.IsEqual(zzOld))
                        {
                            LogicProject.UpdateVariantengruppeColWithZuordnungszeichen(zzNew,
                                prj,
                                varGr, ae);
                        }
                    }
                }

                break;
            case UpdateProperty.Kostengruppe:
                if (leistungsPos != null && leistungsPosSimilar != null)
                {
                    leistungsPosSimilar.Kostengruppe = leistungsPos.Kostengruppe;
                }

                break;
            case UpdateProperty.Leistungsteil:
                posSimilar.Leistungsteil = pos.Leistungsteil;
                break;
            case UpdateProperty.SetEnabled:
                if (prj != null)
                {
                    // The enabled state is held per variant group; only the value for the
                    // project's current group is copied.
                    posSimilar.SetEnabled(prj.CurrentVariantengruppe,
                        pos.GetEnabled(prj.CurrentVariantengruppe));
                }

                break;
            case UpdateProperty.TaxId:
                posSimilar.TaxId = pos.TaxId;
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Finds the positions that stand for pos in the Og of its Hauptgruppe. With united Og, every
    /// Og holding the position is searched; otherwise only pos's own Og is searched, or a new empty
    /// Obergruppe when pos has none.
    /// </summary>
    public static PositionCollection GetSimilarPositionsInOgs(
        ILvManagement manager,
        Position pos
    )
    {
        ObergruppeCollection usedOgs = [];

        if (manager.GetUnitedOg(pos.Hauptgruppe))
        {
            usedOgs = Obergruppe.GetListOfOGsWithPosition(manager.Obergruppen, manager.Positions, pos);
        }
        else if (pos.Obergruppe != null)
        {
            usedOgs.Add(pos.Obergruppe);
        }
        else
        {
            Obergruppe og = new();
            usedOgs.Add(og);
        }

        return GetSimilarPositionsInOgs(manager, pos, usedOgs);
    }

    /// <summary>
    /// For each given Og under pos's Hauptgruppe, rebuilds pos's index with that Og and looks it
    /// up. A hit counts only when it has the same ContentId, so positions with the same number but
    /// other content are left out.
    /// </summary>
    public static PositionCollection GetSimilarPositionsInOgs(
        ILvManagement manager,
        Position pos,
        ObergruppeCollection differentOgs
    )
    {
        PositionCollection positions = [];
        foreach (var og in differentOgs.Where(og => og.HauptgruppeParent == pos.Hauptgruppe))
        {
            PositionsIndexClass fakePi =
                new(pos)
                {
                    Obergruppe = og
                };
            if (!manager.Positions.Contains(fakePi.PosIndex))
            {
                continue;
            }

            var foundPos = manager.Positions[fakePi.PosIndex];
            if (foundPos.ContentId != pos.ContentId)
            {
                continue;
            }

            positions.Add(foundPos);
        }

        return positions;
    }

    /// <summary>
    /// Same search as the ILvManagement overload, on a plain collection. United is read from the
    /// Hauptgruppe's IsOgUnited; projectOgUnited decides only when the position has no Hauptgruppe.
    /// </summary>
    public static PositionCollection GetSimilarPositionsInOgs(
        PositionCollection positions,
        ObergruppeCollection obergruppen,
        Position p,
        bool projectOgUnited)
    {
        ObergruppeCollection usedOgs = [];

        if (p.Hauptgruppe is { IsOgUnited: true } ||
            p.Hauptgruppe == null && projectOgUnited)
        {
            usedOgs = Obergruppe.GetListOfOGsWithPosition(obergruppen, positions, p);
        }
        else if (p.Obergruppe != null)
        {
            usedOgs.Add(p.Obergruppe);
        }
        else
        {
            Obergruppe og = new();
            usedOgs.Add(og);
        }

        // --- genutze OGs jetzt im ganzen LV prüfen
        return GetSimilarPositionsInOgs(positions, p, usedOgs);
    }

    /// <summary>
    /// Collection-based twin of the lookup above; the result follows the order of differentOgs.
    /// </summary>
    public static PositionCollection GetSimilarPositionsInOgs(
        PositionCollection positions,
        Position p,
        ObergruppeCollection differentOgs)
    {
        PositionCollection result = [];
        foreach (var og in differentOgs.Where(og => og.HauptgruppeParent == p.Hauptgruppe))
        {
            PositionsIndexClass fakePi =
                new(p)
                {
                    Obergruppe = og
                };
            if (!positions.Contains(fakePi.PosIndex))
            {
                continue;
            }

            var foundPos = positions[fakePi.PosIndex];
            if (foundPos.ContentId != p.ContentId)
            {
                continue;
            }

            result.Add(foundPos);
        }

        return result;
    }

    #region KlasseInserter

    /// <summary>
    /// Builds the positions for one text index level by level. Each CreatePositionFromTextIndex
    /// call returns the next level not yet in Positions, from Hg and Og down to Folgeposition, or
    /// null; the insert methods loop until _reachedEndOfIndex is set. The walk state lives in
    /// fields, so one instance runs one insert at a time, and each insert method resets
    /// _reachedEndOfIndex before its loop. Positions is the collection object that the manager held
    /// at construction, so additions show up there directly.
    /// </summary>
    public class PosInserter
    {
        private readonly DataControl _dc;
        private readonly ILvManagement _lvm;
        private readonly LvProjectData _projectTemplate;
        private readonly AvaError _ae;

        public PosInserter(DataControl dc, ILvManagement lvm, AvaError ae, LvProjectData projectTemplate = null)
        {
            _dc = dc;
            _lvm = lvm;
            Positions = _lvm.Positions;
            _ae = ae;
            _projectTemplate = projectTemplate;
        }

        /// <summary>
        /// Callback invoked when inserting a project position that already exists as project
        /// position (Mehrfachposition case). Receives the original position and the proposed
        /// next free MFK. Returns a MehrfachpositionInsertResult with the user's chosen MFK
        /// and an ordered type-num priority list, or (null, false) to cancel.
        /// When null, the first empty Lücke becomes the Stammlücke by default.
        /// </summary>
        public Func<Position, string, MehrfachpositionInsertResult> MehrfachpositionPrompt { get; set; }

        /// <summary>
        /// Callback invoked in the context-menu path that needs the user to confirm or choose
        /// a Lücke fill-up. Receives the candidate position. Returns a
        /// MehrfachpositionInsertResult with the selected type-nums
        /// (Ausschreiberlücken + optional StwL/B) and an ordered priority list, or null on cancel.
        /// </summary>
        public Func<Position, MehrfachpositionInsertResult> VorlagelueckenPrompt { get; set; }

        /// <summary>
        /// Set to true by a prompt callback when the user cancelled the insert without
        /// going through the Cancel() return path. Downstream operations (e.g. lLoad)
        /// must not proceed when this is true.
        /// </summary>
        public bool CancelledByUser { get; private set; }

        /// <summary>
        /// Row carrying result of MehrfachpositionPrompt / VorlagelueckenPrompt.
        /// <see cref="Mfv"/> may be null or empty (caller keeps preview value / preserves existing Mfv).
        /// An empty <see cref="SelectedLueckenTypeNums"/> means no Lücke fill-up was chosen.
        /// </summary>
        public class MehrfachpositionInsertResult
        {
            public string Mfv { get; init; }
            public IReadOnlyList<string> SelectedLueckenTypeNums { get; init; } = [];
        }

        public readonly PositionCollection Positions;
        /// <summary>
        /// End offset within the text index of the level read last. CreatePositionFromTextIndex
        /// resets it to 2, and ProcessStructureElement adds each level's length to it.
        /// </summary>
        private int _currentLength;
        /// <summary>
        /// Set once the walk has produced its last level or must stop; every insert loop ends on
        /// it.
        /// </summary>
        private bool _reachedEndOfIndex;
        /// <summary>
        /// _sourceLb is where content is looked up, _targetLb the book the positions go into;
        /// GetContent switches to target content when the two differ.
        /// </summary>
        private Leistungsbuch _sourceLb;
        private Leistungsbuch _targetLb;

        /// <summary>
        /// Vorhandene Position im Projekt. Dürfen wir neue Index erstellen? Index alle Strukturdurchlaufen.
        /// Bis new-Position currentIndex == Pos.currentIndex... unter Beachtung der Herkunft!!!
        /// </summary>
        private Position _existingPos;

        /// <summary>
        /// Type of the requested text index. TryAddPosition uses it to tell a repeated insert of
        /// the same position from one whose type changed.
        /// </summary>
        private PosTyp _targetTyp;
        /// <summary>
        /// _takeContentFromLp changes how GetContent looks up content, and _noPriceFromTable stops
        /// MakePosition from adding a unit price. Only InsertPositionByPosition sets them, and they
        /// stay set for later calls on the same instance.
        /// </summary>
        private bool _takeContentFromLp;
        private bool _noPriceFromTable;

        /// <summary>
        /// Ordered Lücken type-nums chosen by the user in the Mehrfachposition /
        /// Vorlagelücken prompt. When set (non-empty), fills matching Lücken from _existingPos
        /// on the copied position (bypassing optional-Lücken skipping) and then clears itself.
        /// </summary>
        private IReadOnlyList<string> _selectedLueckenTypeNums;

        /// <summary>
        /// Erstellt die Positionspalten des hinzuzufügenden Indexes.
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="contentOrigin"></param>
        /// <param name="contentId"></param>
        /// <returns></returns>
        public Positionstext MakePositionFromPositionFromBrowser(Positionstext pt, ContentOrigin contentOrigin, int contentId)
        {
            // Sets both source and target book to the text's own book and returns the resolved
            // content without creating a position; the chosen content id is stored on the result.
            _sourceLb = pt.Leistungsbuch;
            _targetLb = pt.Leistungsbuch;
            var pos = GetContent(pt, contentOrigin);
            pos.RecentSelectedContentId = contentId;
            return pos;
        }

        public PositionCollection InsertPositionFromBrowser(ILvManagement lvm, Positionstext ptToInsert,
            Hauptgruppe targetHg, Obergruppe targetOg, Leistungsbuch targetLb,
            LeistungsbuchCollection usedLbs, string kg, string lt, bool united, int contentId, int taxId, ContentOrigin contentOrigin)
        {
            PositionCollection newPositions = [];

            // durch den ausgewählten Indextext durchgehen
            _sourceLb = ptToInsert.Leistungsbuch;
            _targetLb = targetLb;
            // The text index must fit the target book's structure; if it does not, the reason is
            // reported and nothing is inserted.
            if (!LbStructureMigration.TryCreateIndex(ptToInsert, targetLb.Structure, out var targetIndex,
                    out var errorSting))
            {
                _ae.OnError(ptToInsert.PrintPrefix(false, "Z"), ErrorType.Error, errorSting);
                return newPositions;
            }

            // Create loop through all undivided positions or just the target one
            List<Obergruppe> targetOgs = [];
            // With united, the same text is inserted into every Og of the target Hauptgruppe.
            if (united)
            {
                targetOgs.AddRange(_lvm.Obergruppen.Where(og => og.HauptgruppeParent == targetHg));
            }
            else
            {
                targetOgs.Add(targetOg);
            }

            foreach (var og in targetOgs)
            {
                // wenn neuer Index noch nicht im Projekt, ggf. neuen erzeugen
                _reachedEndOfIndex = false;
                // Each pass adds one missing level, so headings such as Lg or Grundposition are
                // added before the position itself.
                while (!_reachedEndOfIndex)
                {
                    // erstelle Position anhand neuen Textindizes
                    var newPos = CreatePositionFromTextIndex(lvm, ptToInsert.TextIndex,
                        targetHg, og, _targetLb, contentId, contentOrigin);

                    // Positionseigenschaften zuweisen
                    if (newPos != null && EinheitClass.IsSet(newPos.Einheit))
                    {
                        // Levels with a unit receive the Kostengruppe (LeistungsPosition only),
                        // Leistungsteil, tax id and an empty MengeClass; headings keep their
                        // defaults.
                        if (newPos is LeistungsPosition newLeistungsPosition)
                        {
                            newLeistungsPosition.Kostengruppe = kg;
                        }

                        newPos.Leistungsteil = lt;
                        newPos.TaxId = taxId;
                        newPos.Menge = new MengeClass();
                    }

                    // Positon doch nicht im Projekt
                    if (
                        newPos == null && !_targetLb.Structure.AllowFlexibleStructure ||
                        !ValidateInsertedPositions(_lvm, newPos,
                            og, usedLbs, _ae) || !_ae.IsSuccessful(true))
                    {
                        // The loop stops on a null level in a fixed structure, on any refusal by
                        // ValidateInsertedPositions, or on errors. A refusal includes an index
                        // already present, which only updates its ContentId. The levels added so
                        // far are returned without AfterChangePositionCollection.
                        return newPositions;
                    }

                    // Position zum Projekt und Rückgabe hinzufügen
                    Positions.Add(newPos);
                    newPositions.Add(newPos);

                    // Positon zum Lv hinzufügen
                    _lvm.AddPosition(newPos);
                }
            }

            // AfterChangePositionCollection runs once with all new positions, after every Og is
            // done.
            _lvm.AfterChangePositionCollection(newPositions);
            return newPositions;
        }

        /// <summary>
        /// Inserts the positions for an element position, fills their Lücken from the inserted
        /// element's template and links the element to each of them. Returns the positions newly
        /// added to the collection together with every position touched, which serves as the
        /// preview.
        /// </summary>
        public Tuple<PositionCollection, PositionCollection> InsertPositionFromElement(
            ILvManagement lvm,
            InsertedElement ie, ElementPosition elp)
        {
            _sourceLb = elp.ParentPt.Leistungsbuch;
            // The target book is the book of the element's Og, or the manager's selected book when
            // the element has no Og.
            _targetLb = ie.Obergruppe != null ? ie.Obergruppe.Leistungsbuch : lvm.SelectedLb;
            _reachedEndOfIndex = false;
            PositionCollection newPositions = [];
            PositionCollection preview = [];

            if (!LbStructureMigration.TryCreateIndex(elp.ParentPt, _targetLb.Structure, out var targetIndex,
                    out var errorSting))
            {
                _ae.OnError(elp.ParentPt.PrintPrefix(false, "Z"), ErrorType.Error, errorSting);
                return new Tuple<PositionCollection, PositionCollection>(newPositions, preview);
            }

            while (!_reachedEndOfIndex)
            {
                // With PreferStamm the content is read as for a normal insert; otherwise the
                // element's own content is used.
                var newPos = CreatePositionFromTextIndex(lvm, elp.ParentPt.TextIndex,
                    ie.Obergruppe?.HauptgruppeParent, ie.Obergruppe, _targetLb, elp.ContentId,
                    elp.PreferStamm ? ContentOrigin.Normal : ContentOrigin.Element);

                if (newPos == null || !_ae.IsSuccessful(true))
                {
                    return new Tuple<PositionCollection, PositionCollection>(newPositions,
                        preview);
                }

                // Positionseigenschaften zuweisen
                if (EinheitClass.IsSet(newPos.Einheit))
                {
                    newPos.Leistungsteil = lvm.SelectedLt?.Index;
                    newPos.TaxId = _dc.SelectedTaxId;
                }

                // Besides the new level, existing positions whose PosIndex occurs as a substring
                // of the new one's also receive the element template's Lücken and the element
                // reference.
                List<Position> oldPositions =
                [
                    ..Positions.Where(pos =>
                        newPos.PosIndex.Contains(pos.PosIndex))
                ];
                oldPositions.Add(newPos);
                foreach (var resPos in oldPositions)
                {
                    if (resPos is LeistungsPosition resLeistungsPos)
                    {
                        LogicLuecken.UpdatePositionslueckenFromElementTemplate(_dc,
                            resLeistungsPos, ie, false, _ae);

                        // Position zum Projekt hinzufügen
                        if (!Positions.Contains(resPos))
                        {
                            // Only positions not yet in the collection count as new; the preview
                            // gets every LeistungsPosition touched, each once.
                            Positions.Add(resPos);
                            if (!newPositions.Contains(resPos))
                            {
                                newPositions.Add(resPos);
                            }
                        }

                        if (!preview.Contains(resPos))
                        {
                            preview.Add(resPos);
                        }

                        // The element is added to the ReferencedElements of the collection's entry
                        // at that index, and only once.
                        if (!Positions[resPos.PosIndex].ReferencedElements.Contains(ie))
                        {
                            Positions[resPos.PosIndex].ReferencedElements.Add(ie);
                        }
                    }
                }
            }

            // Spiegel aktualisieren
            if (_lvm is LvProjectData prj)
            {
                // For a project, the Spiegel is refreshed from all project positions once the loop
                // is done.
                LogicSpiegel.UpdateSpiegelFromPosUpdate(prj.Positions, null, prj);
            }

            return new Tuple<PositionCollection, PositionCollection>(newPositions, preview);
        }

        /// <summary>
        /// Suche eine Position und, wenn sie nicht existiert zwangsläufig,
        /// z.B. Positionsliste im Eigenschaftsfenster,
        /// in der gesamten Lb-Datei die nächste Position.
        /// </summary>
        /// <param name="textIndex">Indextext im projektinternen Format zur Suche in der Lb-Datei</param>
        /// <param name="origin">Wo die Position geholt werden soll.</param>
        /// <returns>Gibt die nächste Position zurück, wenn Position ist kein Standardposition.
        /// Sonst gibt null zurück</returns>
        private Positionstext GetContent(TextIndexClass textIndex, ContentOrigin origin)
        {
            // Template content comes from _projectTemplate and all other content from the managed
            // LV. The last argument of GetContentFromOrigin is true for a template origin or when
            // _takeContentFromLp is set.
            PosTextManager pm = _dc.Ptm;
            ILvManagement sourceProject = origin == ContentOrigin.Template ? _projectTemplate : _lvm;

            var foundPt = Positionstext.GetContentFromOrigin(pm, sourceProject, textIndex,
                _sourceLb, origin, _ae, _takeContentFromLp || origin == ContentOrigin.Template);
            if (foundPt is null) return null;

            // Wenn Position in anderem Lb geholt wird und auch im Ziel-Lb existiert, dann nimm den Kontent der Zielposition
            if (_sourceLb != _targetLb)
            {
                Positionstext ptTarget =
                    Positionstext.GetContentFromOrigin(_dc.Ptm, _lvm, textIndex, _targetLb, origin, _ae);
                // The target book's text wins only if it is not a default text and the found text
                // is no Zusatzposition.
                if (!ptTarget.IsDefaultPosition && !foundPt.IsZusatzposition)
                {
                    foundPt = ptTarget;
                }
                else
                {
                    if (foundPt.Herkunft == PosHerkunft.Ergaenzung || foundPt.Herkunft == PosHerkunft.Standard)
                    {
                        _ae.OnError(foundPt.PrintPrefix(false, "Z"), ErrorType.Warning,
                            Properties.Resources.PosInserter_PosFromForeignLbInsertedAsZPos, foundPt.Herkunft.FullDisplay);
                    }
                    // Otherwise the found text becomes a Projektzusatz copy renumbered into the
                    // target book; a Standard or Ergänzung text moved this way is reported with a
                    // warning first.
                    foundPt = new(foundPt) { Herkunft = PosHerkunft.Projektzusatz };
                    foundPt.ChangeTextposNumber(foundPt,
                        new(foundPt) { Leistungsbuch = _targetLb });
                }
            }

            return foundPt;
        }

        /// <summary>
        /// Erstellt anhand eines übergebenen Indexes Positionspalten
        /// durch einen Copy-Konstruktor und übergibt diese.
        /// </summary>
        /// <param name="lvm"></param>
        /// <param name="pos"></param>
        public void InsertPositionByPosition(
            ILvManagement lvm,
            Position pos,
            bool takeContentFromLp
        )
        {
            // durch den indexstamm der ausgewählten Position durchgehen
            _sourceLb = _targetLb = pos.Leistungsbuch;
            // Re-creates the chain of levels for an existing position in its own book, for example
            // as another Mehrfachposition. With takeContentFromLp, pos becomes _existingPos, so
            // new levels take its Herkunft and it is reused where its index is met. No unit price
            // is taken from the table.
            if (pos.Leistungsbuch != null)
            {
                if (!LbStructureMigration.TryCreateIndex(pos, pos.Leistungsbuch.Structure,
                        out _, out var errorSting))
                {
                    _ae.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Error, errorSting);
                    return;
                }
            }


            _existingPos = takeContentFromLp ? pos : null;
            _reachedEndOfIndex = false;
            _takeContentFromLp = takeContentFromLp;
            _noPriceFromTable = true;
            // Goes level by level and stops on errors, on _reachedEndOfIndex, or when a level with
            // a Mehrfachkennzahl is already in the collection.
            while (!_reachedEndOfIndex)
            {
                var newPos = CreatePositionFromTextIndex(lvm, pos.TextIndex,
                    pos.Hauptgruppe, pos.Obergruppe, pos.Leistungsbuch, pos.ContentId, ContentOrigin.Normal);
                if (!_ae.IsSuccessful(false))
                {
                    return;
                }

                if (newPos != null)
                {
                    // Every created level gets pos's Mehrfachkennzahl; levels with a unit also
                    // copy the Kostengruppe, Leistungsteil and tax id from pos.
                    newPos.Mehrfachkennzahl = pos.Mehrfachkennzahl;
                    if (EinheitClass.IsSet(newPos.Einheit))
                    {
                        if (newPos is LeistungsPosition newLeistungsPosition &&
                            pos is LeistungsPosition oldLeistungsPosition)
                        {
                            newLeistungsPosition.Kostengruppe =
                                oldLeistungsPosition.Kostengruppe;
                        }

                        newPos.Leistungsteil = pos.Leistungsteil;
                        newPos.TaxId = pos.TaxId;
                    }

                    // Position zum Projekt hinzufügen
                    if (!Positions.Contains(newPos))
                    {
                        Positions.Add(newPos);
                    }
                    else if (!string.IsNullOrEmpty(pos.Mehrfachkennzahl))
                    {
                        _reachedEndOfIndex = true;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a created level may be added. Null and Hg levels pass. An index already
        /// present is refused and only its ContentId is updated. Without any Og, a Fatal error is
        /// raised when Hauptgruppen exist; another is raised when the book differs from the first
        /// used book while positions exist. With a selected Og, the book number must match the
        /// Og's.
        /// </summary>
        private static bool ValidateInsertedPositions(ILvManagement lvm, Position newPos,
            Obergruppe selectedOg, LeistungsbuchCollection usedLbs, AvaError ae)
        {
            if (newPos == null || newPos.Typ == PosTyp.Hg)
            {
                return true;
            }

            // Wenn die Position schon im Projekt vorhanden ist, die Anzahl in der Vorschau erhöhen
            if (lvm.Positions.Contains(newPos.PosIndex))
            {
                lvm.Positions[newPos.PosIndex].ContentId = newPos.ContentId;
                return false;
            }

            // Wenn keien OG ausgewählt wurde, wurde also die erste Position einer HG hinzugefügt.
            if (lvm.Obergruppen.Count == 0)
            {
                if (lvm.Hauptgruppen.Count > 0)
                {
                    ae.OnError(
                        newPos.PrintPrefix(false, "Z"),
                        ErrorType.Fatal,
                        Properties.Resources.LogicPos_DefineOgToInsertPosInProject
                    );
                }

                if (usedLbs.Count > 0)
                {
                    var usedLb = usedLbs.FirstOrDefault();
                    if (usedLb != null &&
                        newPos.Leistungsbuch?.Nummer != usedLb?.Nummer && lvm.Positions.Count > 0)
                    {
                        ae.OnError(
                            newPos.PrintPrefix(false, "Z"),
                            ErrorType.Fatal,
                            Properties.Resources.LogicPos_PosOfDifferentLbCantBeInsertedTogetherCreateNewOg
                        );
                    }
                }
            }
            else if (selectedOg != null)
            {
                // Die Position muß im LB vorkommen, wenn aktuelle OG existiert
                if (newPos.Leistungsbuch?.Nummer != selectedOg.Leistungsbuch?.Nummer)
                {
                    ae.OnError(
                        newPos.PrintPrefix(false, "Z"),
                        ErrorType.Fatal,
                        Properties.Resources.LogicPos_OnlyPosOfOgCanBeAdded
                    );
                }
            }

            return ae.IsSuccessful(true);
        }

        /// <summary>
        /// Erstellt anhand des Indextextes und der vorhandenen Positionspalten
        /// - soweit wie möglich - eine neue Position
        /// </summary>
        /// <returns></returns>
        private Position CreatePositionFromTextIndex(
            ILvManagement lvm,
            string textIndex,
            Hauptgruppe selectedHg,
            Obergruppe selectedOg,
            Leistungsbuch lb,
            int contentId,
            ContentOrigin contentOrigin
        )
        {
            // Neue Position mit default values anlegen
            var newPos = lvm.CreatePosition(null, null, null);
            // A fresh position from lvm.CreatePosition is filled in level by level, and the first
            // level not yet in Positions is returned. When _existingPos is set, its Herkunft is
            // inherited.
            if (_existingPos is not null)
            {
                newPos.Herkunft = _existingPos.Herkunft;
            }

            // Typ aus dem Indexstamm holen
            _targetTyp = new TextIndexClass(textIndex, true, lb, _ae).Typ;

            // Hauptgruppe anlegen
            newPos.Hauptgruppe = selectedHg;

            // First the position carries only the Hauptgruppe. If that Hg row is missing, it is
            // returned as a heading named after the Hg. Without a book nothing can follow, so the
            // walk ends.
            if (newPos.Hauptgruppe != null && !Positions.Contains(newPos.PosIndex))
            {
                newPos.Stichwort = newPos.Hauptgruppe.Bezeichnung;
                if (lb == null)
                {
                    _reachedEndOfIndex = true;
                }

                return newPos;
            }

            // Obergruppe anlegen
            newPos.Leistungsbuch = lb;
            newPos.Obergruppe = selectedOg;

            // Next comes the Og row, in the same way; when the position being re-inserted is
            // itself an Og, the walk ends here.
            if (newPos.Obergruppe != null && !Positions.Contains(newPos.PosIndex))
            {
                newPos.Stichwort = newPos.Obergruppe.Bezeichnung;
                if (_existingPos != null && _existingPos.Typ == PosTyp.Og)
                {
                    _reachedEndOfIndex = true;
                }

                return newPos;
            }

            // Lg anlegen
            _currentLength = 2;
            // _currentLength starts at 2, so the Lg digits are read after the first two characters
            // of textIndex. Each further level starts where the previous one ended, except Ulg,
            // which starts one character later. Example: with Lg and Ulg of length 2, Lg is
            // characters 2–3 and Ulg is characters 5–6.
            if (ProcessStructureElement(PosTyp.Lg, textIndex, lb, contentId, contentOrigin, ref newPos,
                    ref newPos.Leistungsgruppe))
            {
                return newPos;
            }

            // Ulg anlegen
            _currentLength++;
            if (ProcessStructureElement(PosTyp.Ulg, textIndex, lb, contentId, contentOrigin, ref newPos,
                    ref newPos.Unterleistungsgruppe))
            {
                return newPos;
            }

            // UUlg anlegen
            if (ProcessStructureElement(PosTyp.UUlg, textIndex, lb, contentId, contentOrigin, ref newPos,
                    ref newPos.UUnterleistungsgruppe))
            {
                return newPos;
            }

            // UuUlg anlegen
            if (ProcessStructureElement(PosTyp.UuUlg, textIndex, lb, contentId, contentOrigin, ref newPos,
                    ref newPos.UuUnterleistungsgruppe))
            {
                return newPos;
            }

            // UuuUlg anlegen
            if (ProcessStructureElement(PosTyp.UuuUlg, textIndex, lb, contentId, contentOrigin, ref newPos,
                    ref newPos.UuuUnterleistungsgruppe))
            {
                return newPos;
            }

            // Grundposition anlegen
            if (ProcessStructureElement(PosTyp.Grundposition, textIndex, lb, contentId, contentOrigin, ref newPos,
                    ref newPos.Grundpositionsnummer))
            {
                // "Ungeteilte Pos" wird zur "Grundposition" gemacht
                if (newPos == null || newPos.Typ == PosTyp.UngeteiltePosition)
                {
                    // A null result or an undivided position is the last level; otherwise the loop
                    // goes on to the Folgeposition level.
                    _reachedEndOfIndex = true;
                }

                return newPos;
            }

            // Folgeposition anlegen
            if (ProcessStructureElement(PosTyp.Folgeposition, textIndex, lb, contentId, contentOrigin, ref newPos,
                    ref newPos.Folgepositionsnummer))
            {
                // A Folgeposition is always the deepest level.
                _reachedEndOfIndex = true;
                return newPos;
            }

            //- Es wurde nichts mehr gefunden, also wird kein neuer Positionsindex angelegt, der gefunden wird _reachedEndOfIndex = true

            _reachedEndOfIndex = true;
            // Every level already exists and none matched the target, so nothing is added.
            return null;
        }


        /// <summary>
        /// Setzt in pos die Struktur (z.B. neue grundposition oder folgeposition)
        /// Arbeitselement für CreatePositionFromTextIndex
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="textIndex"></param>
        /// <param name="lb"></param>
        /// <param name="contentId"></param>
        /// <param name="pos"></param>
        /// <param name="structureElement">Results</param>
        /// <returns></returns>
        private bool ProcessStructureElement(
            PosTyp pt,
            string textIndex,
            Leistungsbuch lb,
            int contentId,
            ContentOrigin contentOrigin,
            ref Position newPos,
            ref string structureElement
        )
        {
            // _currentLength ist der rest vom Gesamtstring, als ob bereits alles eingesetzt wäre
            // es wird immer grösser, je mehr Index verarbeitet wurden
            var length = lb.Structure.GetStructureLength(pt);
            // Example: a Grundposition of length 2 at _currentLength 7 raises it to 9 and reads
            // characters 7–8. If textIndex is shorter than 9, the level keeps its value and the
            // walk is marked as ended.
            _currentLength += length;

            // Wenn zu weit gelaufen, abbrechen (aus "If Text.Init().length > textIndex.Init().length" im java code)
            if (_currentLength > textIndex.Length)
            {
                _reachedEndOfIndex = true;
            }
            else
            {
                structureElement = textIndex.Substring(_currentLength - length, length);
            }

            // gibt es die Position bereits im Lb? -> false
            if (TryAddPosition(ref newPos, contentId, contentOrigin, textIndex == newPos.TextIndex)) return true;

            // Wrap-Up
            if (_reachedEndOfIndex)
            {
                // TryAddPosition returned false, meaning no new level here, and the index is used
                // up, so there is nothing more to add.
                newPos = null;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Decides for the index built so far. If it is missing from Positions, the level is
        /// created, or _existingPos is reused when it has this index, and true is returned. If it
        /// is present, it is remembered as _existingPos and the walk goes deeper by returning
        /// false. The exception is the requested index with the requested type: it goes through
        /// MakePosition again and ends the walk. target tells whether the index built so far is the
        /// requested one.
        /// </summary>
        private bool TryAddPosition(ref Position newPos, int contentId, ContentOrigin contentOrigin, bool target)
        {
            if (!Positions.Contains(newPos.PosIndex))
            {
                // Wenn in newPos der TextIndex = _existingPos.TextIndex mit veränderter Typ, dann return true ohne die
                // Position hinzuzufügen
                if (_existingPos != null && _existingPos.PosIndex == newPos.PosIndex)
                {
                    // The existing position is adapted to the book's structure and reused; if that
                    // fails, the level is dropped.
                    if (!LbStructureMigration.TryNormalize(_existingPos, newPos.Leistungsbuch.Structure, _ae))
                    {
                        newPos = null;
                        return true;
                    }
                    newPos = _existingPos;
                }
                else
                {
                    // In a flexible structure, levels whose content is only a default text are
                    // skipped unless they are the requested index, so no empty headings are
                    // created for them.
                    if (newPos.Leistungsbuch.Structure.AllowFlexibleStructure &&
                        GetContent(newPos, contentOrigin)?.IsDefaultPosition == true && !target)
                    {
                        return false;
                    }

                    newPos = MakePosition(newPos, contentId, contentOrigin);
                    if (newPos == null)
                    {
                        // Position wird im Lv nicht benötigt, da z.B. zugunsten einer Grundposition aufgelöst
                        return true;
                    }

                    // A standard text that the project holds as a Projektzusatz makes the new
                    // position a Projektzusatz too.
                    if (newPos.Herkunft == PosHerkunft.Standard &&
                        _lvm.Zusatzpositionen.Contains(newPos.TextIndex) &&
                        _lvm.Zusatzpositionen[newPos.TextIndex].Herkunft == PosHerkunft.Projektzusatz)
                    {
                        newPos.Herkunft = PosHerkunft.Projektzusatz;
                    }
                }

                return true;
            }

            // Remembering the level found here lets MakePosition and UseLueckenFromTemplate
            // compare against it later in the same walk.
            _existingPos = Positions[newPos.PosIndex];

            // prüfe ob Textindex existiert und die Typ nicht geändert wurde.
            if (newPos.TextIndex == _existingPos.TextIndex && _targetTyp == newPos.Typ)
            {
                newPos = MakePosition(newPos, contentId, contentOrigin);
                _reachedEndOfIndex = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Erstellt die Positionspalten des hinzuzufügenden Indexes.
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="contentId"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        private Position MakePosition(
            Position pos,
            int contentId,
            ContentOrigin content
        )
        {
            // Resolves the content, adapts it to the book's structure and copies it onto pos, and
            // syncs project-specific texts into Zusatzpositionen. A Mehrfachposition of a text
            // with Lücken is cloned from _existingPos. Lücken, template values, price and
            // trash-bin removal follow. null means the level is not needed or the structure does
            // not fit.
            if (pos is null) return null;
            var pt = GetContent(pos, content);
            if (pt is null) return null;
            Positionstext ptDuplicated = new(pt) { Leistungsbuch = pos.Leistungsbuch };
            if (!LbStructureMigration.TryNormalize(ptDuplicated, pos.Leistungsbuch.Structure, _ae))
            {
                return null;
            }

            // If the project already has a Zusatzposition for this index, that text must fit the
            // structure as well.
            if ((_lvm.Zusatzpositionen.Contains(ptDuplicated.TextIndex)) && !LbStructureMigration.TryNormalize(_lvm.Zusatzpositionen[ptDuplicated.TextIndex], pos.Leistungsbuch.Structure, _ae))
            {
                return null;
            }

            pos.UpdatePositionPerPositionstext(ptDuplicated, contentId);
            PositionstextContent ptContent = ptDuplicated.GetContentObject(pos.ContentId);

            // Zusatz and Projektzusatz texts, and every text of a local or free-formulated book,
            // are stored in the project as Projektzusatz, and the position is marked the same way.
            if (ptDuplicated.Herkunft == PosHerkunft.Projektzusatz ||
                ptDuplicated.Herkunft == PosHerkunft.Zusatz ||
                pos.Leistungsbuch.IsLocalLb() ||
                pos.Leistungsbuch.IsFreiFormuliert())
            {
                // ggf. zur Liste der Zusatzpositionen hinzufügen
                Positionstext ptProjective = new(ptDuplicated)
                {
                    Herkunft = PosHerkunft.Projektzusatz
                };
                pos.Herkunft = PosHerkunft.Projektzusatz;

                // Grafik paths are updated against the work graphics folder, using the template's
                // folder for template content. A failure is reported as an error and the insert
                // goes on.
                try
                {
                    string grafikPathTemplate = content == ContentOrigin.Template ? _projectTemplate?.GrafikPath : null;
                    ImageAttributeHandler.UpdateGrafikPath(ptProjective, Globals.PathWorkGrafik, ptProjective.PrintPrefix(false, "Z"),
                        false, _ae, content == ContentOrigin.Template, grafikPathTemplate);
                }
                catch (Exception generatedExceptionName)
                {
                    _ae.OnError(Properties.Resources.LogicPos_UpdateGrafikPath, ErrorType.Error,
                        generatedExceptionName.Message);
                }

                // A new text is added unless its index is among UnknownStandardPositions; in that
                // case pos is returned at once, without Lücken, price or the final structure
                // check. An existing text gets the new content for this content id only when the
                // content differs.
                if (!_lvm.Zusatzpositionen.Contains(ptDuplicated.TextIndex))
                {
                    if (!_lvm.UnknownStandardPositions.Contains(ptDuplicated.TextIndex))
                    {
                        _lvm.Zusatzpositionen.Add(ptProjective);
                    }
                    else
                    {
                        return pos;
                    }
                }
                else if (!_lvm.Zusatzpositionen[ptDuplicated.TextIndex]
                             .GetContentObject(pos.ContentId).IsEqual(ptProjective.GetContentObject(pos.ContentId), 
                                 new(ptProjective), false, false))
                {
                    _lvm.Zusatzpositionen[ptDuplicated.TextIndex]
                        .SetContent(ptProjective.GetContentObject(pos.ContentId),
                            pos.ContentId);
                }

                // Every project position showing the same text and content id is refreshed from
                // the stored Zusatzposition.
                foreach (Position p in _lvm.Positions
                             .Where(ep => ep.TextIndex == pos.TextIndex &&
                                          ep.ContentId == pos.ContentId))
                {
                    p.UpdatePositionPerPositionstext(
                        _lvm.Zusatzpositionen[ptDuplicated.TextIndex], pos.ContentId);
                }
            }

            // im Falle eines Folgepositions oder Grundpositionsmehrfachpositionseinfügens
            // soll geprüft werden, ob Text oder Langtextlücken existieren, sie ggf nach dem Nummer vervielfältigen.
            if (_existingPos != null && _existingPos.PosIndex == pos.PosIndex)
            {
                // A further copy under the next free Mehrfachkennzahl is made only when all of
                // these hold: the position is a Folgeposition or undivided position, the content
                // is not from an element, and the existing text has Ausschreiberlücken or a
                // Kurztextlücke.
                if (pos.Typ == PosTyp.Folgeposition ||
                    pos.Typ == PosTyp.UngeteiltePosition)
                {
                    // Prüfen ob der Langtext/Kurztext Lücken enthält
                    if (content != ContentOrigin.Element)
                    {
                        var ptExistingContent = _dc.Ptm
                            .GetPositionstext(_lvm, _existingPos, _ae, false).GetContentObject(_existingPos.ContentId);
                        if (ptExistingContent.AusschreiberlueckenCount > 0 || ptExistingContent.KurztextlueckeExists)
                        {
                            // Position mit der nächsten freien MFK die Lücken enthält
                            var nextFreeMfk = _existingPos.Copy();
                            // If there is no free Mehrfachkennzahl, the walk ends without a
                            // position.
                            if (!nextFreeMfk.SetNextFreeMfv(_lvm.Positions))
                            {
                                _reachedEndOfIndex = true;
                                return null;
                            }

                            MehrfachpositionInsertResult promptResult;
                            if (MehrfachpositionPrompt != null)
                            {
                                promptResult = MehrfachpositionPrompt(_existingPos, nextFreeMfk.Mehrfachkennzahl);
                                if (promptResult == null)
                                {
                                    // Treat as cancel. Don't silently fill lücken.
                                    CancelledByUser = true;
                                    _reachedEndOfIndex = true;
                                    return null;
                                }
                            }
                            else
                            {
                                // Backward-compatible default: first empty Lücke becomes Stammlücke.
                                promptResult = new MehrfachpositionInsertResult
                                {
                                    Mfv = nextFreeMfk.Mehrfachkennzahl,
                                };
                            }

                            // The new position is a copy of the existing one under the chosen Mfv,
                            // with its insert content reset. The chosen Lücken type-nums are kept
                            // for the fill-up below.
                            pos = _existingPos.Copy();
                            pos.Mehrfachkennzahl = promptResult.Mfv;
                            pos.ResetInsertContent();
                            _selectedLueckenTypeNums = promptResult.SelectedLueckenTypeNums;
                        }
                    }
                }
            }

            //Lükeneinfügen
            pos.Positionsluecken = LogicPos.CreatePositionslueckenThroughLangtext(
                ptDuplicated.GetLangtext(contentId, ""));
            // Lücken are first rebuilt from the long text of this content id, then optionally
            // filled from the template, then overwritten by the user's selection; each step works
            // on the result of the one before.
            UseLueckenFromTemplate(pos, ptContent, ptDuplicated);

            // user-selected fillable Lücken (possibly including StwL and B) override the
            // default "ask + replace all" behaviour.
            if (_selectedLueckenTypeNums?.Count > 0)
            {
                // The selection is used once; clearing it keeps later levels of the same walk from
                // applying it.
                ApplySelectedLueckenFromBasePos(pos);
                _selectedLueckenTypeNums = null;
            }

            // Einheitenpreis einfügen
            if (EinheitClass.IsSet(ptDuplicated.GetEinheit(0, "")) && !_noPriceFromTable)
            {
                // A unit price is looked up only for texts with a unit, and only unless
                // InsertPositionByPosition switched it off.
                _lvm.AddPreisToNewPosition(_dc, pos);
            }

            // Restoring a deleted text also takes it out of the project's
            // ZusatzpositionenTrashBin.
            if (content == ContentOrigin.Deleted)
            {
                //Position aus dem Papierkorb rausnehmen
                _lvm.ZusatzpositionenTrashBin.Remove(pos.TextIndex);
            }

            // A final structure check on the position itself; if it fails, the position is
            // dropped.
            if (!LbStructureMigration.TryNormalize(pos, ptDuplicated.Leistungsbuch.Structure, _ae))
            {
                return null;
            }

            return pos;
        }

        /// <summary>
        /// Offers Ausschreiberlücken values from the template project for a new position. It runs
        /// only when there is a template, the content has Ausschreiberlücken, and no existing
        /// position has a filled Lücke that is not a Bieterlücke. Template positions are matched by
        /// text index without book, and those with no filled Lücke and no Stichwortlücke are
        /// skipped.
        /// </summary>
        private void UseLueckenFromTemplate(Position newPos, PositionstextContent ptc, Positionstext pt)
        {
            if (_projectTemplate == null || !ptc.ContainsAusschreiberluecken)
            {
                return;
            }

            if (_existingPos == null ||
                _existingPos.Positionsluecken.All(pl => pl.IsBieterluecke || pl.IsEmpty()))
            {
                var posesTemplate = _projectTemplate.Positions
                    .Where(pos =>
                        pos.TextIndexWithoutLb == pt.TextIndexWithoutLb)
                    .ToList();
                foreach (var posTemplate in posesTemplate)
                {
                    if (!posTemplate.Positionsluecken.Any(pl => !pl.IsEmpty()) &&
                        string.IsNullOrEmpty(posTemplate.Stichwortluecke))
                    {
                        continue;
                    }

                    // With a prompt, a cancel moves on to the next template position. Otherwise
                    // the selected Lücken that are not Bieterlücken are copied by TypeNum, the
                    // Stichwortlücke is copied when StwL is chosen, and the search stops.
                    if (VorlagelueckenPrompt != null)
                    {
                        var result = VorlagelueckenPrompt(posTemplate);
                        if (result == null) continue;

                        foreach (var pl in posTemplate.Positionsluecken.Where(
                                     pl => !pl.IsBieterluecke && result.SelectedLueckenTypeNums.Contains(pl.TypeNum)))
                        {
                            var matched = newPos.Positionsluecken
                                .FirstOrDefault(t => t.TypeNum == pl.TypeNum);
                            if (matched == null) continue;
                            matched.Text = pl.Text;
                            matched.ParKennung = pl.ParKennung;
                            matched.ParListe = pl.ParListe;
                        }

                        if (result.SelectedLueckenTypeNums.Contains("StwL") &&
                            !string.IsNullOrEmpty(posTemplate.Stichwortluecke))
                        {
                            newPos.Stichwortluecke = posTemplate.Stichwortluecke;
                        }

                        return;
                    }

                    // Without a prompt, a Yes replaces all Lücken with copies of the template's,
                    // empties the Bieterlücken and stops; a No tries the next template position.
                    if (AvaMessageBox.Show(
                            string.Format(
                                Properties.Resources.PosInserter_QTakeAusschreiberlueckeFromTemplate,
                                pt.PrintPosNumber())
                            , ProductConfig.Instance.ProgramName,
                            MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        newPos.Positionsluecken.Clear();
                        if (!string.IsNullOrEmpty(posTemplate.Stichwortluecke))
                        {
                            newPos.Stichwortluecke = posTemplate.Stichwortluecke;
                        }

                        foreach (var pl in posTemplate.Positionsluecken)
                        {
                            Positionsluecke ple = new(pl);
                            if (pl.IsBieterluecke)
                            {
                                ple.Text = "";
                                ple.ParKennung = "";
                                ple.ParListe = "";
                            }

                            newPos.Positionsluecken.Add(ple);
                        }

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the Lücken on the newly-copied position (which carries the Vorlage's
        /// default values) with the content from <c>_existingPos</c> for each user-selected
        /// Lücken type-num — including ones (StwL, Bieterlücken) that the default path skips.
        /// Leaves all unselected Lücken and positions unchanged.
        /// </summary>
        private void ApplySelectedLueckenFromBasePos(Position newPos)
        {
            // Lücken that have no match by TypeNum on the new position are skipped; matches take
            // Text, ParKennung and ParListe.
            foreach (var pl in _existingPos.Positionsluecken
                               .Where(pl => _selectedLueckenTypeNums.Contains(pl.TypeNum)))
            {
                var matched = newPos.Positionsluecken
                    .FirstOrDefault(t => t.TypeNum == pl.TypeNum);
                if (matched == null) continue;
                matched.Text = pl.Text;
                matched.ParKennung = pl.ParKennung;
                matched.ParListe = pl.ParListe;
            }

            // Here the Stichwortlücke is selected under the key _stichwort_.
            if (_selectedLueckenTypeNums.Contains("_stichwort_") &&
                !string.IsNullOrEmpty(_existingPos.Stichwortluecke))
            {
                newPos.Stichwortluecke = _existingPos.Stichwortluecke;
            }
        }
    }
    #endregion

    /// <summary>
    /// Turns a Grundposition that is a Zusatzposition and has no Folgeposition yet into an
    /// undivided position in the catalogue, then carries the change into the project. All three
    /// preconditions are checked before null is returned, so every failed one is reported.
    /// </summary>
    public static PositionstextEventArgs ConvertGrundPositionToUngeteiltePosition(
        DataControl dc, ILvManagement lvm, Position pos, AvaError ae)
    {
        if (pos.Typ != PosTyp.Grundposition)
        {
            ae.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Error, Properties.Resources.LogicPos_PosIsNoBasicPos);
        }

        if (!pos.IsZusatzposition)
        {
            ae.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Error, Properties.Resources.LogicPos_CantPerformOperationForStdPos);
        }

        if (lvm.Positions.Any(posPro => posPro.Typ == PosTyp.Folgeposition && posPro.PosIndex.Contains(pos.PosIndex)))
        {
            ae.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Error, Properties.Resources.LogicPos_FolgePosAlreadyExisting);
        }
        
        if (!ae.IsEmpty())
        {
            return null;
        }

        // Insert neuer ungeteilter Pos im Lb
        var ptStamm = dc.Ptm.GetPositionstextStamm(pos, ae);
        // UpdatePos replaces the stored text with a copy flagged UngeteiltePosition, and the
        // change is then committed.
        Positionstext ptNew = new(ptStamm) { UngeteiltePosition = true };

        PositionstextCollection deletePts = new() { ptStamm };
        PositionstextCollection addPts = new() { ptNew };
        try
        {
            dc.Ptm.UpdatePos(ptStamm, ptNew, ref deletePts, ref addPts);
            // Task.Run runs the asynchronous commit on the thread pool, and GetResult blocks until
            // it ends, rethrowing its exception for the catch below.
            Task.Run(() => dc.Ptm.CommitPositionstextChanges(ae)).GetAwaiter().GetResult();
        }
        catch (Exception ex)
        {
            ae.OnError(ex, ptNew.PrintPrefix(false, "Z"));
        }

        if (!ae.IsSuccessful(false))
        {
            return null;
        }

        // Then the project's Zusatzpositionen and positions are moved from the old text to the new
        // one, using the same delete and add lists.
        UpdatePositionZusatztexte(lvm, ptStamm, ptNew, ref deletePts, ref addPts);
        UpdatePositionsInProject(dc, lvm, deletePts, addPts, null, ae);
        return new(ptNew);
    }

    #region valiadators

    /// <summary>
    /// Überprüft anhand der Herkunft, ob die Position angelegt werden darf.
    /// Eine Standardposition, die als Bieterposition in einem Vorlageprojekt stand,
    /// darf z.B. nur bearbeitet werden, wenn es sich um eine Bieterposition handelt.
    /// </summary>
    /// <param name="dc"></param>
    /// <param name="p"></param>
    /// <param name="ti"></param>
    /// <param name="herkunft"></param>
    /// <param name="ae"></param>
    /// <returns></returns>
    private static string ValidateHerkunft(DataControl dc, ILvManagement p, TextIndexClass ti, PosHerkunft herkunft,
        AvaError ae)
    {
        // Walks from the index up through its parent levels. Each pass clears the lowest filled
        // level according to the type and checks the Herkunft at the parent left over; a new
        // TextIndexClass is then built from it for the next pass. The walk stops once the type is
        // Lg or higher. Example: a Folgeposition is checked against its Grundposition first, then
        // against each higher level up to the Lg.
        while (true)
        {
            // undividedPositionNumber zurücksetzen
            if (ti.Typ == PosTyp.Folgeposition)
            {
                ti.Folgepositionsnummer = "";
            }
            else if (ti.Typ == PosTyp.Grundposition || ti.Typ == PosTyp.UngeteiltePosition)
            {
                // Grundpositionsnummer zurücksetzen
                ti.Grundpositionsnummer = "";
            }
            else if (ti.Typ == PosTyp.UuuUlg)
            {
                // UUlg zurücksetzen
                ti.UuuUnterleistungsgruppe = "";
            }
            else if (ti.Typ == PosTyp.UuUlg)
            {
                // UUlg zurücksetzen
                ti.UuUnterleistungsgruppe = "";
            }
            else if (ti.Typ == PosTyp.UUlg)
            {
                // UUlg zurücksetzen
                ti.UUnterleistungsgruppe = "";
            }
            else if (ti.Typ == PosTyp.Ulg)
            {
                // Ulg zurücksetzen
                ti.Unterleistungsgruppe = "";
            }
            else
            {
                break;
            }

            // prüfen ob Privileg auch für neuen TextIndex Stufe vorliegt
            var herkunftStamm = GetHerkunftOfPos(dc, p, ti, ae);
            // The first parent whose Herkunft does not allow the given one ends the walk with a
            // message; an empty string means every level passed.
            if (!ValidateHerkunft(herkunftStamm, herkunft))
            {
                return string.Format(Properties.Resources.LogicPos_UnderlyingPosForXYIsZ, TextIndexClass.PrintTextIndex(ti.TextIndex),
                    ti.Herkunft.FullDisplay, herkunftStamm.FullDisplay);
            }

            // zur nächsten Position gehen, denn TextIndex ändert sich, wenn z.B. UnterLG gelöscht wird
            ti = new TextIndexClass(ti);
        }

        return "";
    }

    /// <summary>
    /// Validiert, ob zur StammHerkunft auch die Folgeherkunft zugewiesen werden darf.
    /// </summary>
    /// <param name="herkunftStamm"></param>
    /// <param name="herkunftFolge"></param>
    /// <returns></returns>
    private static bool ValidateHerkunft(PosHerkunft herkunftStamm,
        PosHerkunft herkunftFolge)
    {
        // Rules: a Projektzusatz parent allows only Projektzusatz below it; a Zusatz parent allows
        // Zusatz or Projektzusatz; an Ergänzung parent allows all but Standard; a Standard parent
        // allows all. Example: a Standard Folgeposition under an Ergänzung Grundposition is
        // refused.
        if (herkunftStamm == PosHerkunft.Projektzusatz && herkunftFolge != PosHerkunft.Projektzusatz)
        {
            return false;
        }

        if (herkunftStamm == PosHerkunft.Zusatz && herkunftFolge != PosHerkunft.Projektzusatz &&
            herkunftFolge != PosHerkunft.Zusatz)
        {
            return false;
        }

        if (herkunftStamm == PosHerkunft.Ergaenzung && herkunftFolge == PosHerkunft.Standard)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Checks a new or changed position text against the catalogue texts in lbTexte and against the
    /// project, reporting each violation to ae, and returns IsSuccessful. valCase tells the caller
    /// whether a renumbering leaves a gap in the numbering or closes one.
    /// </summary>
    public static bool ValidatePosition(DataControl dc, ILvManagement p, bool editMode,
        Positionstext ptNew, Positionstext ptExisting, PositionstextCollection lbTexte,
        AvaError ae, out SpecialValidationCase valCase)
    {
        valCase = SpecialValidationCase.None;
        var isChangePosition = false;
        var existsAlready = false;
        if (ptExisting != null)
        {
            // isChangePosition means the edit moves the text to another index; existsAlready means
            // a text already exists at that new index.
            isChangePosition = ptNew.TextIndex != ptExisting.TextIndex;
            existsAlready = dc.Ptm.GetPositionstext(p, ptNew, ae, false) != null;
        }

        // überschreiben nicht möglich
        // ptExisting.TextIndex != ptNew.TextIndex: Stammposition wurde geändert, aber existiert schon im Lb/Projekt (z.B. Positionsnummer, Typ etc.)
        if (!editMode || (isChangePosition && existsAlready))
        {
            // Position existiert bereits im Lb?
            var inLb = lbTexte.Contains(ptNew.TextIndex) &&
                       (ptNew.Herkunft == PosHerkunft.Zusatz ||
                        ptNew.Herkunft == PosHerkunft.Standard ||
                        ptNew.Herkunft == PosHerkunft.Ergaenzung);
            // Position existiert bereits im Projekt?
            var inPro = p.Zusatzpositionen.Contains(ptNew.TextIndex) &&
                        ptNew.Herkunft == PosHerkunft.Projektzusatz;
            // Fehlermeldungen
            if (inLb)
            {
                // folgeposition 1.1.1.3 soll nach 1.1.1.8 nicht mehr als 1.1.1.8 eingefügt werden
                //   da es die Position existiert aber bereits
                if (ptExisting != null)
                {
                    // Ordinal comparison decides the gap case. Example: an existing
                    // Folgepositionsnummer "C" and a new "H" compare above zero, so
                    // CreatePositionNumberHole is set, although the text is still refused below as
                    // taken.
                    if (ptNew.Typ == PosTyp.Folgeposition &&
                        string.CompareOrdinal(ptNew.Folgepositionsnummer, ptExisting.Folgepositionsnummer) >
                        0)
                    {
                        valCase = SpecialValidationCase.CreatePositionNumberHole;
                    }

                    if (ptNew.Typ == PosTyp.UngeteiltePosition &&
                        string.CompareOrdinal(ptNew.Grundpositionsnummer,
                            ptExisting.Grundpositionsnummer) > 0)
                    {
                        valCase = SpecialValidationCase.CreatePositionNumberHole;
                    }
                }

                // Taken in the book: an Lg gets its own message, every other type the general one.
                ae.OnError(
                    ptNew.PrintPrefix(false, "Z"),
                    ErrorType.Fatal,
                    ptNew.Typ == PosTyp.Lg
                        ? Properties.Resources.LogicPos_LgIsExistingCantBeOverwritten
                        : Properties.Resources.LogicPos_PosExistingInLbCantBeSavedUnderThisNumber
                );
            }

            // Taken as a Projektzusatz in the project.
            if (inPro)
            {
                ae.OnError(
                    ptNew.PrintPrefix(false, "Z"),
                    ErrorType.Fatal,
                    Properties.Resources.LogicPos_PosUnderThisNumberExistingAdditionalProjPosCantBeRenumbered
                );
            }

            // Without EnableEditStandardPos, Standard or Ergänzung texts may only be created in
            // local books.
            if ((ptNew.Herkunft == PosHerkunft.Standard ||
                 ptNew.Herkunft == PosHerkunft.Ergaenzung) && !dc.ConfigPrg.EnableEditStandardPos &&
                !ptNew.Leistungsbuch.IsLocalLb())
            {
                ae.OnError(
                    ptNew.PrintPrefix(false, "Z"),
                    ErrorType.Fatal,
                    Properties.Resources.LogicPos_StandardOrAdditionalPosCantBeInsertedIntoLb
                );
            }
        }

        // Wenn existiert = true und ist nicht im LB vorhanden (ungeteilt) -> Position wird überschrieben
        // Grundpositionen wurden aber auch hier rein gelassen
        if (isChangePosition && !existsAlready)
        {
            // A free new index that sorts before the old one closes a gap. Example: existing "5"
            // and new "2" give a CompareOrdinal below zero, so ClosePositionNumberHole is set.
            if (ptNew.Typ == PosTyp.Folgeposition &&
                string.CompareOrdinal(ptNew.Folgepositionsnummer, ptExisting.Folgepositionsnummer) < 0)
            {
                valCase = SpecialValidationCase.ClosePositionNumberHole;
            }

            if (ptNew.Typ == PosTyp.UngeteiltePosition &&
                string.CompareOrdinal(ptNew.Grundpositionsnummer, ptExisting.Grundpositionsnummer) < 0)
            {
                valCase = SpecialValidationCase.ClosePositionNumberHole;
            }
        }

        // Position ist Ungeteilte Pos. kann aber nur angelegt werden, wenn Index zum aktuellen 
        // Index noch nicht existiert (aus dem Lb oder aus dem Projekt
        var listOfTextIndiciesInLbs =
            lbTexte.Count(pt =>
                pt.Typ == PosTyp.Folgeposition && pt.TextIndex.Contains(ptNew.TextIndex));
        // Counts Folgepositionen whose text index contains the new index as a substring: catalogue
        // texts directly, project positions by distinct text index so that Mehrfachpositionen
        // count once.
        var listOfTextIndiciesInProjects = p.Positions
            .Where(lp => lp.Typ == PosTyp.Folgeposition && lp.TextIndex.Contains(ptNew.TextIndex))
            .Select(lp => lp.TextIndex)
            .Distinct()
            .Count();
        if (ptNew.Typ == PosTyp.UngeteiltePosition)
        {
            // An undivided position is refused when Folgepositionen below it exist. For texts
            // other than Projektzusatz, this means more than one in the catalogue, or exactly one
            // while inserting or when the old index also lies under the new one. The same counts
            // apply to the project for every Herkunft.
            if ((ptNew.Herkunft != PosHerkunft.Projektzusatz &&
                 ((listOfTextIndiciesInLbs > 1) ||
                  (listOfTextIndiciesInLbs == 1 && (ptExisting != null &&
                                                    ptExisting.TextIndex.Contains(
                                                        ptNew.TextIndex) ||
                                                    !editMode)))) ||
                (listOfTextIndiciesInProjects > 1 ||
                 listOfTextIndiciesInProjects == 1 && (!editMode ||
                     ptExisting != null &&
                     ptExisting.TextIndex.Contains(ptNew.TextIndex))))
            {
                ae.OnError(
                    ptNew.PrintPrefix(false, "Z"),
                    ErrorType.Fatal,
                    Properties.Resources.LogicPos_FolgePosExistingCantCreateUndividedPosMustBeBasicPos
                );
            }
        }

        // Es muß mindestens eine Grundposition existieren, wenn eine Folgeposition eingefügt werden soll (nur für LV-Editor)
        // (oder es im Projekt nutzdatenlos ungeteilte Pos mit gleichen Stamm gibt)
        // (oder es im Lb ungeteilte Position mit gleichen Stamm gibt)
        if (!ptNew.Leistungsbuch.Structure.AllowFlexibleStructure &&
            ptNew.Typ == PosTyp.Folgeposition)
        {
            // In a fixed structure, a Folgeposition that is not a Projektzusatz cannot go under an
            // undivided position from the catalogue or the project.
            if (ptNew.Herkunft != PosHerkunft.Projektzusatz &&
                (lbTexte.Any(pt =>
                    pt.Typ == PosTyp.UngeteiltePosition && ptNew.TextIndex.Contains(pt.TextIndex)) ||
                 p.Positions.Any(lp =>
                     lp.Typ == PosTyp.UngeteiltePosition && ptNew.TextIndex.Contains(lp.TextIndex))))
            {
                ae.OnError(
                    ptNew.PrintPrefix(false, "Z"),
                    ErrorType.Fatal,
                    Properties.Resources.LogicPos_CantCreateFollowupPosBasicPosNeededUndividedPosExisting
                );
            }
        }

        //Es dürfen Standardpositionen nicht außerhab des Index geändert werden
        if (ptExisting != null)
        {
            // Without EnableEditStandardPos, an existing Standard or Ergänzung text from a book
            // that is neither free-formulated nor local cannot be changed.
            if (!dc.ConfigPrg.EnableEditStandardPos &&
                !ptExisting.Leistungsbuch.IsFreiFormuliert() &&
                !ptExisting.Leistungsbuch.IsLocalLb())
            {
                if (ptExisting.Herkunft == PosHerkunft.Standard)
                {
                    ae.OnError(
                        ptExisting.PrintPrefix(false, "Z"),
                        ErrorType.Fatal,
                        Properties.Resources.LogicPos_StandardPosCantBeChanged
                    );
                }
                else if (ptExisting.Herkunft == PosHerkunft.Ergaenzung)
                {
                    ae.OnError(
                        ptExisting.PrintPrefix(false, "Z"),
                        ErrorType.Fatal,
                        Properties.Resources.LogicPos_AdditionalPosCantBeChanged
                    );
                }
            }
        }

        //Index der Stamm Positionen und der Folgeposition müssen dieselbe Herkunft haben
        ae.OnError(
            ptNew.PrintPrefix(false, "Z"),
            ErrorType.Warning,
            ValidateHerkunft(dc, p, new TextIndexClass(ptNew), ptNew.Herkunft,
                ae)
        );

        return ae.IsSuccessful(true);
    }

    #endregion

    #region Add/Delete Position

    /// <summary>
    /// Overload that discards the remove and add lists.
    /// </summary>
    private static void UpdatePositionZusatztexte(ILvManagement lvm,
        Positionstext oldPos, Positionstext newPos)
    {
        PositionstextCollection positionsToRemove = new(), positionsToAdd = new();
        UpdatePositionZusatztexte(lvm, oldPos, newPos, ref positionsToRemove, ref positionsToAdd);
    }

    /// <summary>
    /// Ändert Texte (Kurztext) bzw. Einheit der Position im Projekt
    /// </summary>
    /// <param name="lvm"></param>
    /// <param name="oldPos">Positionstext in der Datenbank</param>
    /// <param name="newPos">Positionstext, nach dem geändert werden soll</param>
    public static void UpdatePositionZusatztexte(
        ILvManagement lvm,
        Positionstext oldPos, Positionstext newPos,
        ref PositionstextCollection positionsToRemove, ref PositionstextCollection positionsToAdd)
    {
        // Four cases on the pair. Only new: the text is stored. Only old: it is removed. Index
        // changed: ChangePositionTexts updates the project's texts and fills the remove and add
        // lists. Same index: the text is replaced. Afterwards only texts of local books or with
        // Projektzusatz Herkunft are kept, which can drop the text just stored.
        if (oldPos == null && newPos == null)
        {
            return;
        }

        if (oldPos == null)
        {
            lvm.Zusatzpositionen[newPos.TextIndex] = newPos;
        }
        else if (newPos == null)
        {
            if (lvm.Zusatzpositionen.Contains(oldPos.TextIndex))
            {
                lvm.Zusatzpositionen.Remove(oldPos.TextIndex);
            }
        }
        else if (newPos.TextIndex != oldPos.TextIndex) //Renumber / Löschen
        {
            // Alten Positionstext im Projektindex updaten, da der Index geändert wurde
            LogicProject.ChangePositionTexts(lvm.Zusatzpositionen, new(oldPos), newPos, ref positionsToRemove,
                ref positionsToAdd);
            // The keyed index is rebuilt because text indices changed.
            lvm.Zusatzpositionen.UpdateIndex();
        }
        else //text update
        {
            lvm.Zusatzpositionen[oldPos.TextIndex] = newPos;
        }

        // only keep positions of local Lbs and project-specific positions
        PositionstextCollection newList = new();
        foreach (var pt in lvm.Zusatzpositionen.Where(pt =>
                     pt.Leistungsbuch.IsLocalLb() ||
                     pt.Herkunft == PosHerkunft.Projektzusatz))
        {
            newList.Add(pt);
        }

        // The filtered list becomes the new Zusatzpositionen, and its index is rebuilt.
        lvm.Zusatzpositionen = newList;
        lvm.Zusatzpositionen.UpdateIndex();
    }

    /// <summary>
    /// Moves every project position from oldPositions[i] to newPositions[i]. The two lists are
    /// paired by place, so they must have the same order and length. exportInfo, when given,
    /// records each position's former indices together with the updated position.
    /// </summary>
    public static void UpdatePositionsInProject(DataControl dc,
        ILvManagement lvm, PositionstextCollection oldPositions,
        PositionstextCollection newPositions, List<ExportInfoItem> exportInfo, AvaError ae)
    {
        // Alle Texte durchgehen, von denen der Index geändert wurde
        // Wird nur aufgerufen, wenn bisher überhaupt Positionen existierten (siehe ExecutePostSubmitPositionstext)
        for (var index = 0; index < oldPositions.Count; index++)
        {
            // Wenn keine Postion im Project überhaupt wurde die Position geändert werden muss wird nichts gemacht
            if (lvm.Positions.CountTextIndexInPositions(oldPositions[index].TextIndex) == 0)
            {
                continue;
            }

            // Alle Positionen im Projekt durchgehen, deren textIndex übereinstimmen
            foreach (var pos in lvm.Positions
                         .Where(lp => lp.TextIndex == oldPositions[index].TextIndex).ToList())
            {
                // The indices are captured before the update so the collection indexes and the
                // export info can map old to new.
                PositionsIndexClass exportIndices = new(pos);
                pos.UpdatePositionPerPositionstext(newPositions[index], pos.ContentId);
                lvm.UpdateCollectionIndexesAfterIndexChange(exportIndices, pos, [], ae);

                exportInfo?.Add(new ExportInfoItem(exportIndices, pos));
            }
        }

        // A full reindex follows, then RepairPositionStructureInProject runs over all positions.
        lvm.UpdateCollectionIndexes();

        LogicItemLoad.RepairPositionStructureInProject(dc, lvm, lvm.Positions, ae, false);
    }

    /// <summary>
    /// Löscht die Standard-Position aus dem öffentlich zugänglichen Index
    /// oder der Zusatzpositionsliste
    /// </summary>
    /// <param name="dc"></param>
    /// <param name="lb"></param>
    /// <param name="ptsToDelete"></param>
    /// <param name="browserLbTexte"></param>
    /// <param name="ae"></param>
    /// <param name="deletionHappened"></param>
    public static PositionstextCollection DeletePositionstextList(
        DataControl dc,
        Leistungsbuch lb,
        PositionstextCollection ptsToDelete,
        PositionstextCollection browserLbTexte,
        AvaError ae,
        out bool deletionHappened,
        ILvManagement lvm)
    {
        // Stashes each deletable text, commits the change for books that are not local, updates
        // the project's texts, and returns the refreshed Lg of the first requested text. When
        // nothing is deletable or the commit fails, browserLbTexte is returned unchanged and
        // deletionHappened is false.
        deletionHappened = false;

        PositionstextCollection pts = [];
        // um aus dem Papierkorb zu löschen temporär Liste führen
        foreach (var pt in ptsToDelete)
        {
            if (!ValidateLbPosDeletion(dc, pt, ae))
            {
                continue;
            }

            pts.Add(pt);
            dc.Ptm.AddPosToDeleteStash(pt);
            deletionHappened = true;
        }

        if (!deletionHappened)
        {
            return browserLbTexte;
        }

        // Projektlb aktualisieren, aber nur wenn man nicht im reinen LV-Editor arbeitet.
        if (!lb.IsLocalLb())
        {
            try
            {
                // The asynchronous commit runs on the thread pool and is waited for synchronously;
                // an exception is reported to ae, and any error sets deletionHappened back to
                // false.
                Task.Run(() => dc.Ptm.CommitLbPositionstextChanges(lb, ae)).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                ae.OnError(e);
            }

            if (!ae.IsSuccessful(false))
            {
                deletionHappened = false; // falls was schief geht -> Fehlermeldung
                return browserLbTexte;
            }
        }

        // Aktualisieren der Indexanzeige
        foreach (var pt in pts)
        {
            // Joker
            if (pt.Herkunft == PosHerkunft.Zusatz && lvm.Zusatzpositionen.Contains(pt.TextIndex) &&
                !pt.Leistungsbuch.IsLocalLb())
            {
                // Janus
                LogicProject.UpdatePositionstextInProject(dc, lvm, lvm.Zusatzpositionen[pt.TextIndex], ae);
            }
            else if ((pt.IsZusatzposition || pt.Leistungsbuch.IsLocalLb()))
            {
                // A Zusatz text of a non-local book that the project also holds is refreshed
                // through UpdatePositionstextInProject. Other Zusatzpositionen and texts of local
                // books are removed from the project's Zusatzpositionen.
                UpdatePositionZusatztexte(lvm, pt, null);
            }
        }

        // Ntute: Zugriff auf pt[0] macht möglicherweise Fehler, da die Listen durch das "Stashen" der
        // Positionen aktualisiert wurde
        if (pts.Count > 1)
        {
            // The count message is shown only when more than one text was deleted.
            ae.OnError(Properties.Resources.LogicPos_DeletePosText, ErrorType.Information, Properties.Resources.LogicPos_XPosDeleted, pts.Count);
        }

        // First() needs at least one entry; reaching this point means a deletion happened, so
        // ptsToDelete is not empty.
        return dc.Ptm.GetLeistungsgruppe(lb, ptsToDelete.First().Leistungsgruppe, true, ae);
    }

    /// <summary>
    /// Überprüft ob es potentiallöschbar ist
    /// </summary>
    /// <param name="pt"></param>
    /// <param name="ae"></param>
    /// <returns></returns>
    private static bool ValidateLbPosDeletion(DataControl dc, Positionstext pt, AvaError ae)
    {
        // Apart from the Projektzusatz rules below, deleting is refused only for Standard and
        // Ergänzung texts of books that are neither free-formulated nor local, and only without
        // EnableEditStandardPos. Everything else passes.
        var ptStamm = dc.Ptm.GetPositionstextStamm(pt, ae);
        // A project-specific text over a standard parent cannot be deleted without standard
        // editing, and is refused. A project-specific text with neither a catalogue parent nor a
        // local book is refused as well.
        if (pt.Herkunft == PosHerkunft.Projektzusatz)
        {
            if (!dc.ConfigPrg.EnableEditStandardPos && ptStamm != null &&
                ptStamm.Herkunft != PosHerkunft.Zusatz)
            {
                ae.OnError(
                    pt.PrintPrefix(false, "Z"),
                    ErrorType.Fatal,
                    Properties.Resources.LogicPos_OverriddenStdPosCantBeDeleted,
                    ConvertUtils.PositionstextToDgvPosition(pt, true)
                );
                return false;
            }
            else if (ptStamm == null && !pt.Leistungsbuch.IsLocalLb())
            {
                ae.OnErrorXml(
                    pt.PrintPrefix(false, "Z"),
                    ErrorType.Fatal,
                    Properties.Resources.LogicPos_PosExistingOnlyInProject,
                    pt.PrintPosNumber(),
                    false
                );
                return false;
            }
            else
            {
                return true;
            }
        }
        else if (pt.Herkunft == PosHerkunft.Standard &&
                 !dc.ConfigPrg.EnableEditStandardPos &&
                 !pt.Leistungsbuch.IsFreiFormuliert() && !pt.Leistungsbuch.IsLocalLb())
        {
            ae.OnErrorXml(
                pt.PrintPrefix(false, "Z"),
                ErrorType.Fatal,
                pt.PrintPosNumber(),
                false,
                Properties.Resources.LogicPos_StandardPosCantBeDeleted
            );
            return false;
        }
        else if (pt.Herkunft == PosHerkunft.Ergaenzung &&
                 !dc.ConfigPrg.EnableEditStandardPos &&
                 !pt.Leistungsbuch.IsFreiFormuliert() && !pt.Leistungsbuch.IsLocalLb())
        {
            ae.OnErrorXml(
                pt.PrintPrefix(false, "Z"),
                ErrorType.Fatal,
                pt.PrintPosNumber(),
                false,
                Properties.Resources.LogicPos_AdditionalPosCantBeDeleted
            );
            return false;
        }

        return true;
    }

    /// <summary>
    /// Setzt die nächstfreie Position unter dem übergebenen Typ.
    /// </summary>
    /// <param name="dc"></param>
    /// <param name="project"></param>
    /// <param name="lbTexte"></param>
    /// <param name="ti"></param>
    /// <param name="typ"></param>
    /// <param name="increase"></param>
    /// <returns></returns>
    public static bool SetNextFreeNumber(DataControl dc, ILvManagement project, 
        PositionstextCollection lbTexte,
        TextIndexClass ti, PosTyp typ, bool? increase)
    {
        // Moves ti in place to the next free number on level typ in ti's book. Indices found in
        // lbTexte or in the project's Zusatzpositionen are skipped; Lg numbers are tested against
        // the total Lg table instead. With increase null the current number is accepted when free,
        // otherwise the search steps up; true or false steps up or down at once. Returns false
        // when the structure does not fit, the type has no search, or the number cannot move or
        // comes back to its start.
        var lb = ti.Leistungsbuch;
        if (!LbStructureMigration.TryCreateIndex(ti, lb.Structure, out var tiNew, out _))
        {
            return false;
        }

        // ti is adapted to the book's structure before the search starts.
        LbStructureMigration.ApplyIndex(ti, tiNew);

        //- berechnet + lädt Gesamtlg (Fortschrittsbalken)
        LgUlgGroupCollection lgsInTable = LogicItemLoad.InitializeGesamtLgDictionary(dc, project, lb, false, true);

        // A null project counts as one without Zusatzpositionen.
        PositionstextCollection zusatzPositionsInProject = project?.Zusatzpositionen ?? [];

        // Start
        if (ti.Typ == typ && !increase.HasValue)
        {
            // wenn Lg neu, dann wird die Lg nicht gefunden, da in der Tabelle die Langtexte leer sind.
            // Also wird geprüft, ob Lg bereits in der Gesamtlgtabelle ist.
            if (ti.Typ != PosTyp.Lg &&
                !lbTexte.Contains(ti.TextIndex) && !zusatzPositionsInProject.Contains(ti.TextIndex) ||
                ti.Typ == PosTyp.Lg &&
                lgsInTable.Contains(new LgUlgGroupData
                {
                    Leistungsgruppe = ti.Leistungsgruppe
                }.Index))
            {
                return true;
            }
        }

        // savedTextIndex detects a full wrap, and previousTextIndex detects a step that changed
        // nothing, as when IncreaseNumber is at its limit.
        var savedTextIndex = ti.TextIndex;

        while (true)
        {
            var previousTextIndex = ti.TextIndex;
            // Indexvariable um 1 erhöhen
            if (typ == PosTyp.Lg)
            {
                // Stepping the Lg clears every lower level, so the candidate is the Lg heading
                // itself.
                ti.Leistungsgruppe =
                    IncreaseNumber(ti.Leistungsgruppe,
                        ti.Leistungsbuch.Structure.GetItem(PosTyp.Lg), increase);
                ti.UUnterleistungsgruppe = ti.UuUnterleistungsgruppe = ti.UuuUnterleistungsgruppe = ti.Unterleistungsgruppe = ti.Grundpositionsnummer = ti.Folgepositionsnummer = "";
            }
            else if (typ == PosTyp.Ulg)
            {
                // Lg initialisieren
                if (string.IsNullOrEmpty(ti.Leistungsgruppe))
                {
                    // Empty higher levels get the structure's default value so the candidate index
                    // is complete; lower levels are cleared. The deeper branches follow the same
                    // pattern.
                    ti.Leistungsgruppe = lb.Structure
                        .GetItem(PosTyp.Lg)
                        .GetStructureDefaultValue();
                }

                ti.UUnterleistungsgruppe = ti.UuUnterleistungsgruppe = ti.UuuUnterleistungsgruppe = ti.Grundpositionsnummer = ti.Folgepositionsnummer = "";
                // Without a direction, a free current number is kept; otherwise the number steps.
                if (lbTexte.Contains(ti.TextIndex) ||
                    zusatzPositionsInProject.Contains(ti.TextIndex) || increase.HasValue)
                {
                    // wenn der Textindex bereits im Lb/Projekt existiert, erhöhen, sonst rausrutschen, da wir bitten am Ziel sind.
                    ti.Unterleistungsgruppe =
                        IncreaseNumber(ti.Unterleistungsgruppe,
                            ti.Leistungsbuch.Structure.GetItem(PosTyp.Ulg), increase);
                }
                else
                {
                    return true;
                }
            }
            else if (typ == PosTyp.UUlg)
            {
                // Lg, Ulg initialzieren
                if (string.IsNullOrEmpty(ti.Leistungsgruppe))
                {
                    ti.Leistungsgruppe = lb.Structure
                        .GetItem(PosTyp.Lg)
                        .GetStructureDefaultValue();
                }

                if (string.IsNullOrEmpty(ti.Unterleistungsgruppe))
                {
                    ti.Unterleistungsgruppe = lb.Structure
                        .GetItem(PosTyp.Ulg)
                        .GetStructureDefaultValue();
                }

                ti.UuUnterleistungsgruppe = ti.UuuUnterleistungsgruppe = ti.Grundpositionsnummer = ti.Folgepositionsnummer = "";

                //	wenn der Textindex bereits im Lb/Projekt existiert, erhöhen, sonst rausrutschen, da wir bitten am Ziel sind.
                if (lbTexte.Contains(ti.TextIndex) ||
                    zusatzPositionsInProject.Contains(ti.TextIndex) || increase.HasValue)
                {
                    ti.UUnterleistungsgruppe = IncreaseNumber(ti.UUnterleistungsgruppe,
                        ti.Leistungsbuch.Structure.GetItem(PosTyp.UUlg), increase);
                }
                else
                {
                    return true;
                }
            }
            else if (typ == PosTyp.UuUlg)
            {
                // Lg, Ulg, UUlg initialzieren
                if (string.IsNullOrEmpty(ti.Leistungsgruppe))
                {
                    ti.Leistungsgruppe = lb.Structure
                        .GetItem(PosTyp.Lg)
                        .GetStructureDefaultValue();
                }

                if (string.IsNullOrEmpty(ti.Unterleistungsgruppe))
                {
                    ti.Unterleistungsgruppe = lb.Structure
                        .GetItem(PosTyp.Ulg)
                        .GetStructureDefaultValue();
                }

                if (string.IsNullOrEmpty(ti.UUnterleistungsgruppe))
                {
                    ti.UUnterleistungsgruppe = lb.Structure
                        .GetItem(PosTyp.UUlg)
                        .GetStructureDefaultValue();
                }

                ti.UuuUnterleistungsgruppe = ti.Grundpositionsnummer = ti.Folgepositionsnummer = "";

                //	wenn der Textindex bereits im Lb/Projekt existiert, erhöhen, sonst rausrutschen, da wir bitten am Ziel sind
                if (lbTexte.Contains(ti.TextIndex) ||
                    zusatzPositionsInProject.Contains(ti.TextIndex) || increase.HasValue)
                {
                    ti.UuUnterleistungsgruppe = IncreaseNumber(ti.UuUnterleistungsgruppe,
                        ti.Leistungsbuch.Structure.GetItem(PosTyp.UuUlg), increase);
                }
                else
                {
                    return true;
                }
            }
            else if (typ == PosTyp.UuuUlg)
            {
                // Lg, Ulg, UUlg, UuUlg initialzieren
                if (string.IsNullOrEmpty(ti.Leistungsgruppe))
                {
                    ti.Leistungsgruppe = lb.Structure
                        .GetItem(PosTyp.Lg)
                        .GetStructureDefaultValue();
                }

                if (string.IsNullOrEmpty(ti.Unterleistungsgruppe))
                {
                    ti.Unterleistungsgruppe = lb.Structure
                        .GetItem(PosTyp.Ulg)
                        .GetStructureDefaultValue();
                }

                if (string.IsNullOrEmpty(ti.UUnterleistungsgruppe))
                {
                    ti.UUnterleistungsgruppe = lb.Structure
                        .GetItem(PosTyp.UUlg)
                        .GetStructureDefaultValue();
                }

                if (string.IsNullOrEmpty(ti.UuUnterleistungsgruppe))
                {
                    ti.UuUnterleistungsgruppe = lb.Structure
                        .GetItem(PosTyp.UuUlg)
                        .GetStructureDefaultValue();
                }

                ti.Grundpositionsnummer = ti.Folgepositionsnummer = "";
                if (lbTexte.Contains(ti.TextIndex) ||
                    zusatzPositionsInProject.Contains(ti.TextIndex) || increase.HasValue)
                {
                    ti.UuuUnterleistungsgruppe = IncreaseNumber(ti.UuuUnterleistungsgruppe,
                        ti.Leistungsbuch.Structure.GetItem(PosTyp.UuuUlg), increase);
                }
                else
                {
                    return true;
                }
            }
            else if (typ == PosTyp.Grundposition || typ == PosTyp.UngeteiltePosition)
            {
                // Lg, Ulg, UUlg, UuUlg, UuuUlg initialzieren
                if (string.IsNullOrEmpty(ti.Leistungsgruppe))
                {
                    ti.Leistungsgruppe = lb.Structure
                        .GetItem(PosTyp.Lg)
                        .GetStructureDefaultValue();
                }

                if (string.IsNullOrEmpty(ti.Unterleistungsgruppe))
                {
                    ti.Unterleistungsgruppe = lb.Structure
                        .GetItem(PosTyp.Ulg)
                        .GetStructureDefaultValue();
                }

                if (string.IsNullOrEmpty(ti.UUnterleistungsgruppe))
                {
                    ti.UUnterleistungsgruppe = lb.Structure
                        .GetItem(PosTyp.UUlg)
                        .GetStructureDefaultValue();
                }

                if (string.IsNullOrEmpty(ti.UuUnterleistungsgruppe))
                {
                    ti.UuUnterleistungsgruppe = lb.Structure
                        .GetItem(PosTyp.UuUlg)
                        .GetStructureDefaultValue();
                }

                if (string.IsNullOrEmpty(ti.UuuUnterleistungsgruppe))
                {
                    ti.UuuUnterleistungsgruppe = lb.Structure
                        .GetItem(PosTyp.UuuUlg)
                        .GetStructureDefaultValue();
                }

                ti.Folgepositionsnummer = "";
                if (lbTexte.Contains(ti.TextIndex) ||
                    zusatzPositionsInProject.Contains(ti.TextIndex) || increase.HasValue)
                {
                    ti.Grundpositionsnummer = IncreaseNumber(ti.Grundpositionsnummer,
                        ti.Leistungsbuch.Structure.GetItem(PosTyp.Grundposition), increase);
                }
                else
                {
                    return true;
                }
            }
            else if (typ == PosTyp.Folgeposition)
            {
                // alle Strukturebenen vor Folgeposition müssen existieren
                if (string.IsNullOrEmpty(ti.Leistungsgruppe))
                {
                    ti.Leistungsgruppe = lb.Structure
                        .GetItem(PosTyp.Lg)
                        .GetStructureDefaultValue();
                }

                if (string.IsNullOrEmpty(ti.Unterleistungsgruppe))
                {
                    ti.Unterleistungsgruppe = lb.Structure
                        .GetItem(PosTyp.Ulg)
                        .GetStructureDefaultValue();
                }

                if (string.IsNullOrEmpty(ti.UUnterleistungsgruppe))
                {
                    ti.UUnterleistungsgruppe = lb.Structure
                        .GetItem(PosTyp.UUlg)
                        .GetStructureDefaultValue();
                }

                if (string.IsNullOrEmpty(ti.UuUnterleistungsgruppe))
                {
                    ti.UuUnterleistungsgruppe = lb.Structure
                        .GetItem(PosTyp.UuUlg)
                        .GetStructureDefaultValue();
                }

                if (string.IsNullOrEmpty(ti.UuuUnterleistungsgruppe))
                {
                    ti.UuuUnterleistungsgruppe = lb.Structure
                        .GetItem(PosTyp.UuuUlg)
                        .GetStructureDefaultValue();
                }

                if (string.IsNullOrEmpty(ti.Grundpositionsnummer))
                {
                    ti.Grundpositionsnummer = lb.Structure
                        .GetItem(PosTyp.Grundposition)
                        .GetStructureDefaultValue();
                }

                if (lbTexte.Contains(ti.TextIndex) ||
                    zusatzPositionsInProject.Contains(ti.TextIndex) || increase.HasValue)
                {
                    ti.Folgepositionsnummer = IncreaseNumber(ti.Folgepositionsnummer,
                        ti.Leistungsbuch.Structure.GetItem(PosTyp.Folgeposition), increase);
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // Any other type, including Hg and Og, has no free-number search.
                return false;
            }

            // wenn alles durchgeloopt wurde und alles belegt ist, nix setzen. Loop beenden.
            if (ti.TextIndex == savedTextIndex || ti.TextIndex == previousTextIndex)
            {
                // Example: a Grundposition 99 of length 2 cannot grow, so IncreaseNumber returns
                // 99 again; the index is unchanged and false is returned.
                return false;
            }

            if (ti.Typ != PosTyp.Lg)
            {
                // A taken candidate sends the loop on to the next number.
                if (lbTexte.Contains(ti.TextIndex))
                {
                    continue;
                }

                if (zusatzPositionsInProject.Contains(ti.TextIndex))
                {
                    continue;
                }
            }

            // Beenden, wenn Gesamtstrich leer scheint
            if (ti.Typ != PosTyp.Lg)
            {
                // A free candidate that is not an Lg ends the search with true.
                break;
            }

            // An Lg candidate counts as free only when the total Lg table does not list it;
            // otherwise the loop tries the next number.
            if (!lgsInTable.Contains(new LgUlgGroupData
                    { Leistungsgruppe = ti.Leistungsgruppe }.Index))
            {
                break;
            }
        }

        return true;
    }

    /// <summary>
    /// Gibt Position im Projekt an, woher die Ursprüngliche Herkunft stammt
    /// (über TextIndex, nicht über Folgepositionen).
    /// </summary>
    /// <param name="dc"></param>
    /// <param name="p"></param>
    /// <param name="ti"></param>
    /// <param name="ae"></param>
    /// <returns></returns>
    private static PosHerkunft GetHerkunftOfPos(DataControl dc, ILvManagement p,
        TextIndexClass ti, AvaError ae)
    {
        // The catalogue text decides first, then the first project position with this index.
        // Standard is used when neither exists, or when the project holds only the default text
        // that an insert made for a group no book holds (as before that insert).
        Positionstext pt = dc.Ptm.GetPositionstextStamm(ti, ae);
        if (pt != null)
        {
            return pt.Herkunft;
        }

        var posIndex = p.Positions.FirstOrDefault(x => x.TextIndex == ti.TextIndex);
        if (posIndex != null && !(p.Zusatzpositionen.Contains(ti.TextIndex) && p.Zusatzpositionen[ti.TextIndex].IsDefaultPosition))
        {
            return posIndex.Herkunft;
        }

        return PosHerkunft.Standard;
    }

    /// <summary>
    /// Prüft ob letzte Projektänderungen
    /// </summary>
    /// <param name="dc"></param>
    /// <param name="lvm"></param>
    /// <param name="textIndex"></param>
    /// <param name="ae"></param>
    /// <returns></returns>
    public static bool IsLbPosEqualProjektPos(DataControl dc, ILvManagement lvm,
        TextIndexClass textIndex, AvaError ae)
    {
        // True when the project has no own text for the index, when no catalogue text exists, or
        // when IsPositionstextEqual returns 0 for the two.
        var ptStamm = dc.Ptm.GetPositionstextStamm(textIndex, ae);
        return !lvm.Zusatzpositionen.Contains(textIndex.TextIndex) || ptStamm == null ||
               ptStamm.IsPositionstextEqual(lvm.Zusatzpositionen[textIndex.TextIndex],
                   false, false) == 0;
    }

    /// <summary>
    /// Erhöhung der Indexebene um 1.
    /// </summary>
    /// <param name="s">z.B. "1.2.0.0.0.0.0"</param>
    /// <param name="pnStructureItem"></param>
    /// <param name="increase"></param>
    /// <returns></returns>
    public static string IncreaseNumber(string s, PosNumberStructureItem pnStructureItem, bool? increase)
    {
        // Steps a structure level value up or down within its allowed width; null counts as up.
        // Example: "07" of width 2 gives "08". "99" gives 100, which is too wide and is stepped
        // back to "99", so callers see no change. "00" stepped down stays "00", because values are
        // clamped at 0.
        var originalString = s;
        bool parseSuccess;
        // Number parsen
        var number = (int)ConvertUtils.StringToDecimal(s, out parseSuccess);
        // A value is stepped numerically only when it parses as a number and the structure item
        // allows numbers; the result is zero-padded to the item's length.
        if (pnStructureItem.AllowNumbers && parseSuccess)
        {
            // Increase Number
            if (increase ?? true)
            {
                number++;
            }
            else
            {
                number--;
            }

            if (number < 0)
            {
                number = 0;
            }

            if (number.ToString().Length > pnStructureItem.Length)
            {
                if (increase ?? true)
                {
                    number--;
                }
                else
                {
                    number++;
                }
            }

            // Convert back
            s = number.ToString("d" + pnStructureItem.Length);
        }
        else if (!parseSuccess && pnStructureItem.AllowUpper)
        {
            // Letter values are stepped through their position number, and going below 1 wraps to
            // 26.
            var number2 = ConvertUtils.NumberFromCapitalLetter(s);
            // Increase Number
            if (increase ?? true)
            {
                number2++;
            }
            else
            {
                number2--;
            }

            if (number2 < 1)
            {
                number2 = 26;
            }

            // Convert back
            s = ConvertUtils.CapitalLetterFromNumber(number2);
            // A converted value longer than the item keeps only the characters after the first
            // Length ones.
            if (s.Length > pnStructureItem.Length)
            {
                s = s[pnStructureItem.Length..];
            }
        }

        // Any result that is still too long falls back to the input. A value that is neither a
        // steppable number nor a letter comes back unchanged.
        if (s.Length > pnStructureItem.Length)
        {
            return originalString;
        }

        return s;
    }

    #endregion
}
