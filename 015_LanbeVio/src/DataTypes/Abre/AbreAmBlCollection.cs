/*
 * Holds AbreAmBl items keyed by three-digit number strings and offers queries and edits that run
 * across all of them. Number allocation scans for the first key that is neither used nor reserved.
 * Filter methods build new collections by Az, by Az Id or by TSR number; the TSR filters remove
 * lines from the result of ItemCopy. For the drag-and-drop pair, ValidateReferencedVars reports
 * where a remaining line still refers to a moved one. DeleteAfterMove removes the moved lines from
 * wherever they are held. Problems are collected in AvaError or ErrorDataCollection.
 */
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos.Structure;

namespace LanbeVio.DataTypes.Abre;
public class AbreAmBlCollection : AvaCollection<AbreAmBl>
{
    public AbreAmBlCollection() : base(true)
    {
    }

    /// <summary>
    /// Returns an empty AbreAmBlCollection, so new collections made through this override are of
    /// this type.
    /// </summary>
    protected override AvaCollection<AbreAmBl> GetCollectionConstructor()
    {
        return new AbreAmBlCollection();
    }

    protected override AbreAmBl Copy(AbreAmBl item)
    {
        return new AbreAmBl(item);
    }

    /// <summary>
    /// Delegates with no reserved numbers, so only keys already in the collection count as used.
    /// </summary>
    public override int GetNextFreeNumber(int start = 1)
    {
        return GetNextFreeNumber([], start);
    }

    /// <summary>
    /// Returns the lowest number from start upward whose key is neither in the collection nor
    /// reserved, or 0 if every number below 40000 is taken. Keys use the "000" format, so 7 is
    /// checked as "007" and 1234 as "1234". With "001" and "002" present and "003" reserved, a
    /// start of 1 yields 4. Reserved numbers are matched ignoring case.
    /// </summary>
    public int GetNextFreeNumber(IEnumerable<string> reservedNumbers, int start = 1)
    {
        HashSet<string> reserved = new(reservedNumbers, StringComparer.InvariantCultureIgnoreCase);

        for (int i = start; i < 40000; i++)
        {
            if (!Dictionary.ContainsKey(i.ToString("000")) && !reserved.Contains(i.ToString("000")))
            {
                return i;
            }
        }

        return 0;
    }




    #region *** benannte Variablen ***

    /// <summary>
    /// Takes variables from the AbrechnungGlobaleHilfsberechnung, AbrechnungHilfsberechnung and
    /// Abrechnung Mb of each item, in that order, so the result follows collection order and then
    /// that order within each item.
    /// </summary>
    public FormulaVariableCollection GetNamedVariables()
    {
        FormulaVariableCollection col = new();

        foreach (AbreAmBl amBl in this)
        {
            col.AddRange(amBl.GetMb(MbType.AbrechnungGlobaleHilfsberechnung).GetNamedVariables());
            col.AddRange(amBl.GetMb(MbType.AbrechnungHilfsberechnung).GetNamedVariables());
            col.AddRange(amBl.GetMb(MbType.Abrechnung).GetNamedVariables());
        }

        return col;
    }

    #endregion *** benannte Variablen ***




    #region *** drag&drop ***

    /// <summary>
    /// Removes each moved line from every item's GlobalHilfsberechnung, Hilfsberechnung and AmBr
    /// that contains it. Lines under a closed Az stay in place unless editClosedAz is set, and each
    /// such hit is counted. The count is reported only when drag is false, so a drag operation adds
    /// no error.
    /// </summary>
    public void DeleteAfterMove(List<MbLine> currentLines, bool editClosedAz, bool drag, bool validationMode, AvaError ae)
    {
        int errorCount = 0;

        foreach (AbreAmBl amBl in this)
        {
            foreach (MbLine line in currentLines)
            {
                // Globale Hilfsberechnung
                if (amBl.Az.GlobalHilfsberechnung.ContainsValue(line))
                {
                    if (amBl.Az.IsClosed && !editClosedAz)
                    {
                        errorCount++;
                        // After a blocked GlobalHilfsberechnung hit, the Hilfsberechnung and AmBr
                        // checks for this line in this item are skipped.
                        continue;
                    }

                    amBl.Az.GlobalHilfsberechnung.Remove(line);
                }


                //Hilfsberechnung
                if (amBl.Hilfsberechnung.ContainsValue(line))
                {
                    if (amBl.Az.IsClosed && !editClosedAz)
                    {
                        errorCount++;
                        continue;
                    }

                    // In validation mode, a line not created by a correction is kept and
                    // RemoveUpdatedLine is called on it; correction-created lines are removed
                    // outright.
                    if (validationMode && !line.IsCreatedByCorrection)
                    {
                        line.RemoveUpdatedLine();
                    }
                    else
                    {
                        amBl.Hilfsberechnung.Remove(line);
                    }
                }

                //AmBr
                if (amBl.AmBr.ContainsValue(line))
                {
                    // There is no continue here because this is the last check for the line.
                    if (amBl.Az.IsClosed && !editClosedAz)
                    {
                        errorCount++;
                    }
                    else
                    {
                        if (validationMode && !line.IsCreatedByCorrection)
                        {
                            line.RemoveUpdatedLine();
                        }
                        else
                        {
                            amBl.AmBr.Remove(line);
                        }
                    }
                }
            }
        }

        if (errorCount > 0 && !drag)
        {
            ae.OnError("Zeilen verschieben", ErrorType.Error, "Die {0} Rechenzeilen aus einem abgeschlossenen Abrechnungszeitraum können nicht geändert werden!",
                       errorCount);
        }
    }

    /// <summary>
    /// Returns false and reports an error for each moved line, other than OriginalLine ones, that a
    /// remaining line references. For Abrechnung, the remaining lines are AmBr lines numbered after
    /// the first moved line. For AbrechnungHilfsberechnung, they are such Hilfsberechnung lines
    /// plus all of AmBr. For the global type, they are such GlobalHilfsberechnung lines plus every
    /// Hilfsberechnung and AmBr line of each item sharing amBl's Az. Moved lines never count as
    /// remaining.
    /// </summary>
    public static bool ValidateReferencedVars(AbreAmBlCollection amBlCollection, AbreAmBl amBl, List<MbLine> currentLines, MbType type, AvaError ae)
    {
        bool valid = true;
        List<MbLine> allLinesLater = [];

        if (type == MbType.Abrechnung)
        {
            allLinesLater.AddRange(amBl.AmBr.Where(mbl => mbl.LineNumber > (currentLines.FirstOrDefault()?.LineNumber ?? 0) && !currentLines.Contains(mbl)));
        }
        else if (type == MbType.AbrechnungHilfsberechnung)
        {
            allLinesLater.AddRange(amBl.Hilfsberechnung.Where(mbl => mbl.LineNumber > (currentLines.FirstOrDefault()?.LineNumber ?? 0) && !currentLines.Contains(mbl)));
            allLinesLater.AddRange(amBl.AmBr.Where(mbl => !currentLines.Contains(mbl)));
        }
        else if (type == MbType.AbrechnungGlobaleHilfsberechnung)
        {
            allLinesLater.AddRange(amBl.Az.GlobalHilfsberechnung.Where(mbl => mbl.LineNumber > (currentLines.FirstOrDefault()?.LineNumber ?? 0) && !currentLines.Contains(mbl)));

            foreach (AbreAmBl abAmBl in amBlCollection.Where(a => a.Az == amBl.Az))
            {
                allLinesLater.AddRange(abAmBl.Hilfsberechnung.Where(mbl => !currentLines.Contains(mbl)));
                allLinesLater.AddRange(abAmBl.AmBr.Where(mbl => !currentLines.Contains(mbl)));
            }
        }


        foreach (MbLine mbl in currentLines)
        {
            if (mbl.Correction.Type != MblCorrection.LineType.OriginalLine)
            {
                // Only the first referencing line found is reported, so there is at most one error
                // per moved line.
                MbLine? mblKor = allLinesLater.FirstOrDefault(mblKor => mblKor.IsReferencingVar(mbl));

                if (mblKor != null)
                {
                    string varName = mbl.GetVar(false);
                    
                    // When the moved line yields no variable name, the message names it by its
                    // line number instead.
                    if (!string.IsNullOrEmpty(varName))
                    {
                        ae.OnError(mbl.Prefix, ErrorType.Error, "Variable {0} wird in Zeile {1} referenziert", varName, mblKor.GetLineNumberOutput(type));
                    }
                    else
                    {
                        ae.OnError(mbl.Prefix, ErrorType.Error, "Zeile {0} wird in Zeile {1} referenziert", mbl.GetLineNumberOutput(type), mblKor.GetLineNumberOutput(type));
                        
                    }

                    valid = false;
                }
            }
        }

        return valid;
    }

    #endregion *** drag&drop ***




    /// <summary>
    /// Recalculates every item as Abrechnung and gathers the messages of all items in the one
    /// AvaError that is returned.
    /// </summary>
    public AvaError ReCalcAll()
    {
        AvaError ae = new("Aufmaße berechnen");

        foreach (AbreAmBl amBl in this)
        {
            amBl.ReAssembleCalculate(MbType.Abrechnung, ae, true);
        }

        return ae;
    }

    public AbreAmBlCollection GetAmBlColFromAz(AuswertungsZeitraum az, bool includeAutoGenerated = true)
    {
        AbreAmBlCollection amBlCol = new();

        foreach (AbreAmBl amBl in this)
        {
            if (amBl.Az == az)
            {
                if (includeAutoGenerated || !amBl.AutoGenerated)
                {
                    amBlCol.Add(amBl);
                }
            }
        }

        return amBlCol;
    }

    /// <summary>
    /// Selects by Az Id rather than by the Az object, so an az with Id 3 takes items whose Az Id is
    /// 1, 2 or 3.
    /// </summary>
    public AbreAmBlCollection GetAmBlColTillAz(AuswertungsZeitraum az)
    {
        AbreAmBlCollection amBlCol = new();

        foreach (AbreAmBl amBl in this)
        {
            if (amBl.Az.Id <= az.Id)
            {
                amBlCol.Add(amBl);
            }
        }

        return amBlCol;
    }

    /// <summary>
    /// Each AmBr in the ItemCopy result keeps its title lines and the position lines whose TSR
    /// number equals tsr.TsrNumber. Other lines follow the last position line before them in the
    /// same item, because ok is reset only per item. A line after a kept position stays, and one
    /// before any position is dropped.
    /// </summary>
    public AbreAmBlCollection GetTsrContent(Teilschlussrechnung tsr)
    {
        AbreAmBlCollection pr = (AbreAmBlCollection)ItemCopy();

        foreach (AbreAmBl amBl in pr)
        {
            bool ok = false;
            // ToList takes a snapshot so lines can be removed from AmBr inside the loop.
            foreach (MbLine line in amBl.AmBr.ToList())
            {
                if (line is not MblAbreTitel)
                {
                    if (line is MblAbrePosition position)
                    {
                        ok = position.GetTsrNumber(false) == tsr.TsrNumber;
                    }

                    if (!ok)
                    {
                        amBl.AmBr.Remove(line);
                    }
                }
            }
        }

        return pr;
    }

    /// <summary>
    /// Applies the same filter as GetTsrContent, but keeps position lines whose TSR number is 0.
    /// </summary>
    public AbreAmBlCollection GetArContent()
    {
        AbreAmBlCollection pr = (AbreAmBlCollection)ItemCopy();

        foreach (AbreAmBl amBl in pr)
        {
            bool ok = false;
            foreach (MbLine line in amBl.AmBr.ToList())
            {
                if (line is not MblAbreTitel)
                {
                    if (line is MblAbrePosition position)
                    {
                        ok = position.GetTsrNumber(false) == 0;
                    }

                    if (!ok)
                    {
                        amBl.AmBr.Remove(line);
                    }
                }
            }
        }

        return pr;
    }


    /// <summary>
    /// Checks Hilfsberechnung and AmBr but not GlobalHilfsberechnung, and stops at the first line
    /// whose Correction is not empty.
    /// </summary>
    public bool HasAnyCorrectionLines()
    {
        foreach (AbreAmBl amBl in this)
        {
            foreach (MbLine line in amBl.Hilfsberechnung)
            {
                if (!line.Correction.IsEmpty())
                {
                    return true;
                }
            }
            foreach (MbLine line in amBl.AmBr)
            {
                if (!line.Correction.IsEmpty())
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Collects distinct position indexes, Lz and Akz values from the position lines of every AmBr,
    /// in first-seen order. A position without a reference adds a null index once.
    /// </summary>
    public void GetExistingPosLzAkzLists(out List<string> existingPositions, out List<string> existingLz, out List<string> existingAkz)
    {
        existingPositions = [];
        existingLz = [];
        existingAkz = [];

        foreach (AbreAmBl amBl in this)
        {
            foreach (MbLine line in amBl.AmBr)
            {
                if (line is MblAbrePosition)
                {
                    string pos = line.GetPosRef(false)?.Index;

                    string lz = line.GetLz(false);

                    string akz = line.GetAkz(false);



                    if (!existingPositions.Contains(pos))
                    {
                        existingPositions.Add(pos);
                    }

                    if (!existingLz.Contains(lz))
                    {
                        existingLz.Add(lz);
                    }

                    if (!existingAkz.Contains(akz))
                    {
                        existingAkz.Add(akz);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Each position line whose reference cannot be resolved has its imported index parsed with a
    /// fresh AvaError. If parsing succeeds, one error naming the AmBl number and line number is
    /// added under the parsed prefix; otherwise the parse errors themselves are added.
    /// </summary>
    public ErrorDataCollection GetUnknownPositionErrorList(AbreProjectData abreData)
    {
        ErrorDataCollection erCol = new();

        foreach (AbreAmBl amBl in this)
        {
            foreach (MbLine? line in amBl.AmBr)
            {
                if (line is MblAbrePosition abrPosLine && abrPosLine.GetPosRef(false) == null)
                {
                    AvaError ae = new("");
                    PositionsIndexClass posIndexClass = new(abreData, abrPosLine.ImportedPositionIndex, ae);
                    if (ae.IsSuccessful(false))
                    {
                        erCol.Add(new ErrorData(posIndexClass.PrintPrefix(), ErrorType.Error, $"Position kommt in AmBl \'{amBl.AmBlNumber}\' Zeile '{line.LineNumber}\' vor, existiert aber nicht im LV!"));
                    }
                    else
                    {
                        erCol.AddRange(ae.ErrorList);
                    }
                }
            }
        }

        return erCol;
    }


    /// <summary>
    /// Returns true at the first item for which either the item or the GlobalHilfsberechnung of its
    /// Az reports HasCatalogueFormel.
    /// </summary>
    public bool HasCatalogueFormel()
    {
        foreach (AbreAmBl amBl in this)
        {
            if (amBl.HasCatalogueFormel() || amBl.Az.GlobalHilfsberechnung.HasCatalogueFormel())
            {
                return true;
            }
        }

        return false;
    }
}
