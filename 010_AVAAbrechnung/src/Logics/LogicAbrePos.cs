/*
 * Offers two tools for Abrechnung positions. UpdateAbrePosition copies one chosen property of a
 * position onto the similar positions in other Obergruppe variants when the project is OG-united.
 * PosInserterAbre inserts a position together with any parent structure it lacks. Each pass of its
 * insertion loop walks the text index from Hauptgruppe and Obergruppe through the structure levels
 * down to Grund- and Folgeposition, and creates the topmost level not yet in the collection. The
 * walk keeps its state in instance fields (read offset, end flag, existing position, target type)
 * and stops once the end flag is set.
 */
using LanbeVio;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using AVAAbrechnung.Properties;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Logics;

public static class LogicAbrePos
{
    /// <summary>
    /// Updates a specific property of an abrechnung position and all similar positions in the OG across other og variants
    /// </summary>
    public static void UpdateAbrePosition(AbreProjectData project, AbrePosition ap, UpdateProperty uprop)
    {
        UpdateAbrePosition(ap, uprop, ap);

        if (!project.IsOgUnitedProject)
        {
            return;
        }
        //Update all similar positions in OG across other og variants
        var similarPositions = LogicPos.GetSimilarPositionsInOgs(project.Positions, ap, project.Obergruppen).Cast<AbrePosition>();

        foreach (var pos in similarPositions)
        {
            UpdateAbrePosition(ap, uprop, pos);
        }
    }

    private static void UpdateAbrePosition(AbrePosition ap, UpdateProperty uprop, AbrePosition apSimilar)
    {
        // Only the three listed properties are copied; any other value leaves apSimilar unchanged.
        switch (uprop)
        {
            case UpdateProperty.Art:
                apSimilar.Art = ap.Art;
                break;
            case UpdateProperty.IsRegieposition:
                apSimilar.IsRegiePosition = ap.IsRegiePosition;
                break;
            case UpdateProperty.IsGarantiePosition:
                apSimilar.IsGarantiePosition = ap.IsGarantiePosition;
                break;
        }
    }

    public enum UpdateProperty
    {
        Art,
        IsRegieposition,
        IsGarantiePosition
    }

    /// <summary>
    /// Inserts into target when one is given, otherwise into the data control's AbreData;
    /// _abreProject and _positions both follow that same choice.
    /// </summary>
    public class PosInserterAbre(DataControl dc, AvaError ae, AbreProjectData? target = null)
    {
        private readonly DataControl _dc = dc;
        private readonly AbreProjectData _abreProject = target ?? dc.AbreData;
        private readonly PositionCollection _positions = (target ?? dc.AbreData).Positions;
        private readonly AvaError _ae = ae;
        /// <summary>
        /// This is the number of text index characters used by the structure levels read so far. It
        /// is reset to 2 before the Lg level in each pass.
        /// </summary>
        private int _currentLength;
        /// <summary>
        /// Any step that reaches the last level or runs past the text index sets this flag, which
        /// ends the insertion loop.
        /// </summary>
        private bool _reachedEndOfIndex;
        private Leistungsbuch? _sourceLb;
        private Leistungsbuch? _targetLb;
        /// <summary>
        /// When its PosIndex is reached, this position is reused instead of building a new one; it
        /// is null when takeContentFromLp is false.
        /// </summary>
        private AbrePosition? _existingAp;
        /// <summary>
        /// This is the type of the full text index, used to recognise the last level even when a
        /// position for it already exists.
        /// </summary>
        private PosTyp _targetTyp;


        public void InsertAbrePositionByAbrePosition(AbrePosition ap, bool takeContentFromLp)
        {
            // Source and target Leistungsbuch are the same here, so GetContent never takes its
            // cross-book branch for this entry point.
            _sourceLb = _targetLb = ap.Leistungsbuch;
            _existingAp = takeContentFromLp ? ap : null;
            _reachedEndOfIndex = false;

            // Each pass returns at most one new position, the topmost missing level, so parents
            // are added before their children.
            while (!_reachedEndOfIndex)
            {
                var nextAp = InsertAbrepositionPerTextindex(ap.TextIndex, ap.Hauptgruppe, ap.Obergruppe,
                    ap.Leistungsteil, ap.Leistungsbuch, ap.ContentId, ContentOrigin.Position);
                // A null result means nothing could be created at this level, so insertion ends.
                if (nextAp is null)
                {
                    break;
                }

                // Positions with a unit get a fresh, empty IstMenge.
                if (EinheitClass.IsSet(nextAp.Einheit))
                {
                    nextAp.IstMenge = new MengeClass();
                }

                nextAp.Mehrfachkennzahl = ap.Mehrfachkennzahl;

                // A position already in the collection is not added again; with a non-empty
                // Mehrfachkennzahl, that alone ends the loop.
                if (!_positions.Contains(nextAp))
                {
                    _positions.Add(nextAp);
                }
                else if (!string.IsNullOrEmpty(ap.Mehrfachkennzahl))
                {
                    _reachedEndOfIndex = true;
                }
            }
        }

        private AbrePosition? InsertAbrepositionPerTextindex(string textindex, Hauptgruppe? selectedHg, Obergruppe? selectedOg,
                string selectedLt, Leistungsbuch lb, int contentId, ContentOrigin contentOrigin)
        {
            var newAp = new AbrePosition();

            if (_existingAp != null)
            {
                newAp.Herkunft = _existingAp.Herkunft;
            }

            _targetTyp = new TextIndexClass(textindex, true, lb, _ae).Typ;

            newAp.Hauptgruppe = selectedHg;
            // A Hauptgruppe position is returned only while it is missing. Without a Leistungsbuch
            // no deeper level can be read, so the walk ends.
            if (newAp.Hauptgruppe != null && !_positions.Contains(newAp.PosIndex))
            {
                newAp.Stichwort = newAp.Hauptgruppe.Bezeichnung;
                if (lb is null)
                {
                    _reachedEndOfIndex = true;
                }

                return newAp;
            }

            newAp.Leistungsbuch = lb;
            newAp.Obergruppe = selectedOg;
            if (newAp.Obergruppe != null && !_positions.Contains(newAp.PosIndex))
            {
                newAp.Stichwort = newAp.Obergruppe.Bezeichnung;
                if (_existingAp is not null && _existingAp.Typ == PosTyp.Og) //Special case: a og position is swapped for another og position with the same number => do not insert another one
                {
                    _reachedEndOfIndex = true;
                }
                return newAp;
            }

            // Structure elements are read from offset 2 of the text index onward.
            _currentLength = 2;
            if (ProcessStructureElement(PosTyp.Lg, textindex, selectedLt, lb, contentId, contentOrigin, ref newAp, ref newAp.Leistungsgruppe))
            {
                return newAp;
            }

            // One character is skipped between Lg and Ulg: with both two characters long, Lg is
            // read from index 2 to 3 and Ulg from 5 to 6.
            _currentLength++;
            if (ProcessStructureElement(PosTyp.Ulg, textindex, selectedLt, lb, contentId, contentOrigin, ref newAp, ref newAp.Unterleistungsgruppe))
            {
                return newAp;
            }

            if (ProcessStructureElement(PosTyp.UUlg, textindex, selectedLt, lb, contentId, contentOrigin, ref newAp, ref newAp.UUnterleistungsgruppe))
            {
                return newAp;
            }

            if (ProcessStructureElement(PosTyp.UuUlg, textindex, selectedLt, lb, contentId, contentOrigin, ref newAp, ref newAp.UuUnterleistungsgruppe))
            {
                return newAp;
            }

            if (ProcessStructureElement(PosTyp.UuuUlg, textindex, selectedLt, lb, contentId, contentOrigin, ref newAp, ref newAp.UuuUnterleistungsgruppe))
            {
                return newAp;
            }

            // Missing content (null) or an ungeteilte Position ends the walk at this level.
            if (ProcessStructureElement(PosTyp.Grundposition, textindex, selectedLt, lb, contentId, contentOrigin, ref newAp, ref newAp.Grundpositionsnummer))
            {
                if (newAp is null || newAp.Typ == PosTyp.UngeteiltePosition)
                {
                    _reachedEndOfIndex = true;
                }

                return newAp;
            }

            if (ProcessStructureElement(PosTyp.Folgeposition, textindex, selectedLt, lb, contentId, contentOrigin, ref newAp, ref newAp.Folgepositionsnummer))
            {
                _reachedEndOfIndex = true;
                return newAp;
            }

            // No level matched, so nothing is inserted and the walk ends.
            _reachedEndOfIndex = true;
            return null;
        }

        private bool ProcessStructureElement(PosTyp pt, string textindex, string selectedLt, Leistungsbuch lb, int contentId, ContentOrigin contentOrigin, ref AbrePosition? newAp, ref string? structureElement)
        {
            // This is the length of this level in the Leistungsbuch's structure; adding it to
            // _currentLength gives the end of the element in textindex.
            var currentInternalLength = lb.Structure.GetStructureLength(pt);
            _currentLength += currentInternalLength;

            // Past the end of the text index, the element stays unset and the end flag is raised,
            // but TryAddPosition still runs on the position built so far.
            if (_currentLength > textindex.Length)
            {
                _reachedEndOfIndex = true;
            }
            else
            {
                structureElement = textindex.Substring(_currentLength - currentInternalLength, currentInternalLength);
            }

            // The last argument is true when the position built so far already carries the full
            // text index.
            if (TryAddPosition(ref newAp, selectedLt, contentId, contentOrigin, textindex == newAp.TextIndex))
            {
                return true;
            }

            // Nothing was added and the index is used up, so newAp is cleared and the caller
            // returns null.
            if (_reachedEndOfIndex)
            {
                newAp = null;
                return true;
            }

            return false;
        }

        private bool TryAddPosition(ref AbrePosition? newAp, string selectedLt, int contentId, ContentOrigin contentOrigin, bool target)
        {
            // A missing level is filled either by the existing position itself or by a position
            // built from its content.
            if (!_positions.Contains(newAp.PosIndex))
            {
                if (_existingAp != null && _existingAp.PosIndex == newAp.PosIndex)
                {
                    newAp = _existingAp;
                }
                else
                {
                    // In a flexible structure, a level above the target whose content is a default
                    // position is skipped; returning false lets the next, deeper level be tried.
                    if (newAp.Leistungsbuch.Structure.AllowFlexibleStructure && GetContent(newAp, contentOrigin)?.IsDefaultPosition == true && !target)
                    {
                        return false;
                    }

                    // MakeAbrePosition may return null, which still counts as handled and ends the
                    // pass without a position.
                    newAp = MakeAbrePosition(newAp, selectedLt, contentId, contentOrigin);
                }
                return true;
            }

            // A level already present is built again only when it has the target type, and that
            // ends the walk; any other present level returns false so the walk goes deeper.
            if (_targetTyp == newAp.Typ)
            {
                newAp = MakeAbrePosition(newAp, selectedLt, contentId, contentOrigin);
                _reachedEndOfIndex = true;
                return true;
            }

            return false;
        }

        private AbrePosition? MakeAbrePosition(AbrePosition newAp, string selectedLt, int contentId,
            ContentOrigin content)
        {
            var positionstext = GetContent(newAp, content);
            if (positionstext is null)
            {
                return null;
            }

            newAp.UpdatePositionPerPositionstext(positionstext, contentId);
            positionstext.GetContentObject(newAp.ContentId);

            // Content that is a Zusatz or Projektzusatz, or that comes from a local or
            // IsFreiFormuliert Leistungsbuch, is kept as a Projektzusatz copy in the project's
            // Zusatzpositionen.
            if (positionstext.Herkunft == PosHerkunft.Projektzusatz || positionstext.Herkunft == PosHerkunft.Zusatz || newAp.Leistungsbuch.IsLocalLb() || newAp.Leistungsbuch.IsFreiFormuliert())
            {
                var zusatzpos = new Positionstext(positionstext) { Herkunft = PosHerkunft.Projektzusatz };
                newAp.Herkunft = PosHerkunft.Projektzusatz;
                // Graphic path errors are reported through _ae and do not stop the insertion.
                try
                {
                    ImageAttributeHandler.UpdateGrafikPath(zusatzpos, Globals.PathWorkGrafik, zusatzpos.PrintPrefix(zusatzKennzeichen: "Z"), false, _ae);
                }
                catch (Exception exc)
                {
                    _ae.OnError(Resources.LogicPos_UpdateGrafikPath, ErrorType.Error, exc.Message);
                }

                // An existing entry with the same text index is overwritten only when its content
                // for this ContentId differs.
                if (!_abreProject.Zusatzpositionen.Contains(positionstext.TextIndex))
                {
                    _abreProject.Zusatzpositionen.Add(zusatzpos);
                }
                else if (!_abreProject.Zusatzpositionen[positionstext.TextIndex].GetContentObject(newAp.ContentId).IsEqual(zusatzpos.GetContentObject(newAp.ContentId), new IRefItem(zusatzpos), false, false))
                {
                    _abreProject.Zusatzpositionen[positionstext.TextIndex].SetContent(zusatzpos.GetContentObject(newAp.ContentId), newAp.ContentId);
                }

                // Every project position with the same text index and ContentId is refreshed from
                // the stored copy, so all of them show the same text.
                foreach (var pos in _abreProject.Positions.Where(pos => pos.TextIndex == newAp.TextIndex && pos.ContentId == newAp.ContentId).OfType<AbrePosition>())
                {
                    pos.UpdatePositionPerPositionstext(_abreProject.Zusatzpositionen[positionstext.TextIndex], newAp.ContentId);
                }
            }
            // This applies when the existing position itself is reached as a Folge- or ungeteilte
            // Position and its content has Ausschreiberluecken or a Kurztextluecke to fill. A copy
            // of it with the next free Mfv is then inserted instead, and null is returned when no
            // free value is left.
            if (_existingAp != null && _existingAp.PosIndex == newAp.PosIndex && (newAp.Typ == PosTyp.Folgeposition || newAp.Typ == PosTyp.UngeteiltePosition) && content != ContentOrigin.ModifiedPositionstext)
            {
                var pos = _dc.Ptm.GetPositionstext(_abreProject, _existingAp, _ae);
                var cob = pos.GetContentObject(_existingAp.ContentId);

                if (cob.AusschreiberlueckenCount > 0 || cob.KurztextlueckeExists)
                {
                    newAp = new AbrePosition(_existingAp);
                    if (!newAp.SetNextFreeMfv(_abreProject.Positions))
                    {
                        return null;
                    }
                }
            }

            // Leistungsteil is set only when the content's first unit is set.
            if (EinheitClass.IsSet(positionstext.GetEinheit(0)))
            {
                newAp.Leistungsteil = selectedLt;
            }

            // Content taken from the trash bin is removed from it once it is inserted.
            if (content == ContentOrigin.TrashBin)
            {
                _abreProject.ZusatzpositionenTrashBin.Remove(newAp.TextIndex);
            }
            return newAp;
        }

        private Positionstext? GetContent(TextIndexClass textIndex, ContentOrigin origin)
        {
            var pos = Positionstext.GetContentFromOrigin(_dc.Ptm, _abreProject, textIndex, _sourceLb, origin, _ae);
            if (pos is null)
            {
                return null;
            }

            // When source and target differ, there are two outcomes. If the target content is a
            // default position or the source is a Zusatzposition, the source is copied as a
            // Projektzusatz renumbered into the target book, with a notice when it came from
            // Ergaenzung or Standard. Otherwise, the target's own text is used.
            if (_sourceLb != _targetLb)
            {
                var target = Positionstext.GetContentFromOrigin(_dc.Ptm, _abreProject, textIndex, _targetLb, origin, _ae);
                if (target.IsDefaultPosition || pos.IsZusatzposition)
                {
                    if (pos.Herkunft == PosHerkunft.Ergaenzung || pos.Herkunft == PosHerkunft.Standard)
                    {
                        _ae.OnError(pos.PrintPrefix(zusatzKennzeichen: "Z"), ErrorType.Information, Resources.LogicPos_XFromForeignLbInsertedAsZpos, pos.Herkunft.FullDisplay);
                    }

                    pos = new Positionstext(pos) { Herkunft = PosHerkunft.Projektzusatz };
                    pos.ChangeTextposNumber(pos, new TextIndexClass(pos) { Leistungsbuch = _targetLb });
                }
                else
                {
                    pos = target;
                }
            }
            return pos;
        }
    }
}
