/*
 * Keeps the lines of a quantity calculation (titles, positions, formulas, auxiliary lines, element
 * formulas, subtotals, comments) keyed by Index, and rebuilds the links between them on demand.
 * ReAssemble is the central pass. It walks the lines in Index order and renumbers them. It ties
 * formulas to their position and title, feeds formulas into subtotals and recalculates results. It
 * renames duplicate variables and refills VariablesOriginal and Variables with named variables and
 * Z(n) line references. Editing methods such as Move, SortByPosition, SetElementMenge and
 * ConvertAllLineRefsToVarRefs change numbers or content first and then call ReAssemble, while
 * ReOrder uses the lighter ReAssembleNoRenumberCalc. MbToPosList and InitFromPositionA2063 convert
 * between these lines and per-position A2063 quantity structures, and InsertParams decides where a
 * line type may be inserted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.FileOperations.Internal.Project;
using LanbeVio.Logics;
using LanbeVio.Logics.Ifc;

namespace LanbeVio.DataTypes.Mb;

/// <summary>
/// Ordered collection of MbLine objects; several queries here treat a position line as owning the
/// lines that follow it until the next position or title line.
/// </summary>
[Serializable]
public class Mengenberechnung : AvaCollection<MbLine> {
    #region Fields
    /// <summary>
    /// Typ der Mengenberechnung (Ausschreibung/Abrechnung)
    /// </summary>
    public readonly MbType Type;

    /// <summary>
    /// Prefix fuer Fehlermeldungen in der Mengenberechnung
    /// </summary>
    public string MbErrorPrefix;

    /// <summary>
    /// Alle bisher definierten Variablen (z.B. Angaben des Bieters zu Variablen) in der Reihenfolge, wie Sie in der Mengenberechnung auftreten -
    /// im Gegensatz zu der nachfolgenden Liste kann es sich hierbei auch um ungueltige Variablen handeln (z.B. Kommentare, ...).
    /// Hierbei werden alle Variablenangaben als gueltig erachtet.
    /// </summary>
    public readonly FormulaVariableCollection VariablesOriginal;

    /// <summary>
    /// Alle gueltigen Variablen, die benutzt werden duerfen. Alle Variablen="Z(nr)" sind hierbei durch FormulaVariable.Value="Formel" ersetzt,
    /// keine doppelten Variablen;
    /// </summary>
    public readonly FormulaVariableCollection Variables;

    /// <summary>
    /// Flag, ob die Mengenberechnung wirklich berechnet werden soll, oder noch chance auf neue Werte checkt
    /// </summary>
    public bool IgnoreUpdatedValues;

    /// <summary>
    /// Flag, ob die Mengenberechnung mit allen Sonderlocken innerlich berechnet werden soll oder noch die Mengenberechnung vollstaendig berechnet werden moechte
    /// </summary>
    public bool IgnoreUpdateCorrection;

    /// <summary>
    /// When set, every successful automatic rename of a duplicate variable is reported as a
    /// warning; a rename that fails is reported as an error regardless of this flag.
    /// </summary>
    public bool ReportRenaming;

    /// <summary>
    /// Hash of the saved state taken when IsDirty was last set to false; while it is null or empty,
    /// IsDirty reads as false.
    /// </summary>
    public string CleanHash;
    #endregion

    #region Construction
    /// <summary>
    /// Initialisierung einer neuen leeren Instanz mit Typangabe
    /// </summary>
    /// <param name="type">Typ der Mengenberechnung</param>
    public Mengenberechnung(MbType type) : base(true) {
        Type = type;
        // Put in front of each line's Prefix in the error and warning texts raised by automatic
        // variable renaming.
        MbErrorPrefix = "MB Zeile ";
        // Both collections start empty; the public ReAssemble overloads clear and refill them.
        VariablesOriginal = new FormulaVariableCollection();
        Variables = new FormulaVariableCollection();
    }
    #endregion

    #region Properties
    /// <summary>
    /// Flag, ob in der Mengenberechnung durch Aenderungen, etc. neu berechnet werden muss
    /// </summary>
    public bool IsDirty {
        get {
            // Without a baseline hash nothing counts as changed, so a calculation that was never
            // marked clean never reports itself dirty.
            if (string.IsNullOrEmpty(CleanHash)) {
                return false;
            }

            // Each read saves the whole calculation through GetHash, so this getter writes a file
            // every time it is evaluated.
            var currentHash = GetHash();
            return CleanHash != currentHash;
        }
        // Setting false takes the current hash as the clean baseline; setting true stores the
        // literal "dirty", which differs from any real hash.
        set => CleanHash = !value ? GetHash() : "dirty";
    }

    /// <summary>
    /// Saves the calculation with MbSaver to the file mb.mbx under Globals.PathWork and returns the
    /// Md5Hash it reports; any exception while saving makes the result "dirty".
    /// </summary>
    internal string GetHash() {
        var currentHash = "dirty";
        try {
            var tempMb = Path.Combine(Globals.PathWork, "mb.mbx");
            var mbSaver = new MbSaver(this, tempMb);
            mbSaver.Run();
            currentHash = mbSaver.Md5Hash;
        }
        catch {
            //ignore
        }

        return currentHash;
    }
    #endregion

    #region Inherited
    /// <summary>
    /// Returns an empty calculation with the same MbType; its variables and flags start at their
    /// defaults.
    /// </summary>
    protected override AvaCollection<MbLine> GetCollectionConstructor() => new Mengenberechnung(Type);
    protected override MbLine Copy(MbLine item) => item.Copy();

    /// <summary>
    /// Takes the copied lines from the base copy, puts them into a fresh instance of the same type
    /// and carries CleanHash over; the variable collections of the result are empty and the flags
    /// keep their defaults until ReAssemble runs or the caller sets them.
    /// </summary>
    public override AvaCollection<MbLine> ItemCopy() {
        var mb = new Mengenberechnung(Type) {
            Dictionary = ((Mengenberechnung)base.ItemCopy()).Dictionary,
            CleanHash = CleanHash
        };
        return mb;
    }
    #endregion

    #region Assemble and Reassemble
    /// <summary>
    /// Renumbers lines so that position blocks follow sortOrder, whose entries are matched against
    /// PosIndexWithoutLb. For each entry the remaining lines are scanned. Lines ahead of the first
    /// position line are numbered during the first scan. Then the first matching block is numbered
    /// with every following non-position line, titles included, up to the next position line.
    /// Example: T, P(A), a, P(B), b with sortOrder [B, A] becomes T, P(B), b, P(A), a.
    /// </summary>
    public void ReOrder(List<string> sortOrder, AvaError ae) {
        var i = 1;

        // noSort stays true only until the first position line is met; while it is true, leading
        // lines are numbered as they come.
        var noSort = true;
        var currentOrder = Dictionary.Values.ToList();
        foreach (var so in sortOrder) {
            var posFound = false;
            foreach (var line in currentOrder.ToList()) {
                if (line.LType == MbLineType.Position) {
                    noSort = false;
                    // A second block for the same position ends the scan instead of being taken,
                    // so only the first matching block per entry moves; later ones fall to the
                    // tail.
                    if (so == ((MblPosition)line).GetPosRef(false)?.PosIndexWithoutLb && !posFound) {
                        posFound = true;
                    }
                    else if (posFound) {
                        break;
                    }
                }

                if (!posFound && !noSort) {
                    continue;
                }

                line.LineNumber = i;
                // Removing numbered lines from the working list keeps a line from being numbered
                // twice across entries; the inner loop walks a snapshot, so the removal is
                // allowed.
                currentOrder.Remove(line);
                i++;
            }
        }

        // Lines taken by no entry, such as positions missing from sortOrder and their lines, keep
        // their previous relative order and are numbered after all sorted blocks.
        foreach (var line in currentOrder) {
            line.LineNumber = i;
            i++;
        }


        UpdateIndex();

        // Only the lighter pass follows: assignments, variable names and references are updated
        // for the new numbers, without renumbering from Index or recalculating results.
        ReAssembleNoRenumberCalc(ae);
    }

    /// <summary>
    /// Seeds both variable collections with copies of variables defined outside this calculation,
    /// so its lines can refer to them, then runs the full pass starting at startZeile; a null
    /// collection leaves the matching list empty.
    /// </summary>
    public void ReAssemble(int startZeile, FormulaVariableCollection externalVariablesOriginal, FormulaVariableCollection externalVariables, Mengenberechnung hilfsBerechnung, Mengenberechnung globaleHilfsberechnung, AvaError ae) {
        VariablesOriginal.Clear();
        if (externalVariablesOriginal != null) {
            foreach (var v in externalVariablesOriginal) {
                VariablesOriginal.Add(new FormulaVariable(v, true));
            }
        }

        Variables.Clear();
        if (externalVariables != null) {
            foreach (var v in externalVariables) {
                Variables.Add(new FormulaVariable(v, false));
            }
        }

        ReAssemble(startZeile, ae, hilfsBerechnung, globaleHilfsberechnung);
    }

    /// <summary>
    /// Stand-alone pass: clears both variable collections, uses no auxiliary calculations and
    /// numbers the lines from 1.
    /// </summary>
    public void ReAssemble(AvaError ae) {
        var startZeile = 1;
        VariablesOriginal.Clear();
        Variables.Clear();
        ReAssemble(startZeile, ae, null, null);
    }

    /// <summary>
    /// Core pass. Lines are walked in Index order and get consecutive numbers from
    /// currentLineNumber. A title or a position starts a new group. Formulas and element formulas
    /// are attached to the current position and stacked for the next subtotal. Every non-title line
    /// joins the current title group. Each calculated line adds a Z(n) entry plus any named
    /// variable to both collections.
    /// </summary>
    protected virtual void ReAssemble(int currentLineNumber, AvaError ae, Mengenberechnung hilfsBerechnung, Mengenberechnung globaleHilfsberechnung) {
        MbLine latestFormula = null;
        //neueste/oberste Zeile in der letztzen Gruppe --> fuer automatische Summenbildung
        var latestTitle = GetLatestTitle();

        //Uebersicht, welche Formeln aufsummiert werden muessen
        //ist im Prinzip die Liste aller Formelteile, die keine Summe haben
        var formelStack = new List<MbLine>();

        //Liste aller belegten Variablen
        var usedVariables = new List<string>();

        // Names already used by the global and the local auxiliary calculation are reserved first,
        // so a same-named variable here is renamed rather than clashing; IgnoreUpdatedValues picks
        // the original or the updated names of the local one.
        if (globaleHilfsberechnung != null) {
            usedVariables.AddRange(globaleHilfsberechnung.Variables.Select(x => x.Name));
        }

        if (hilfsBerechnung != null) {
            if (IgnoreUpdatedValues) {
                usedVariables.AddRange(hilfsBerechnung.VariablesOriginal.Select(x => x.Name));
            }
            else {
                usedVariables.AddRange(hilfsBerechnung.Variables.Select(x => x.Name));
            }
        }

        foreach (var line in Dictionary.Values.OrderBy(s => s.Index).ToList()) {
            // Numbers are handed out consecutively in Index order, so earlier gaps in LineNumber
            // disappear.
            line.SetNewLineNumber(currentLineNumber);
            currentLineNumber++;
            //Titelzeile...
            if (line.LType == MbLineType.Titel) {
                latestTitle = line;
                // A title closes the previous group: its assigned lines are reset, and formulas
                // after it belong to no position until the next position line.
                latestTitle.SetAssignedLines(null);
                formelStack.Clear();
                latestFormula = null;
            }
            else {
                //Positionszeile...
                if (line.LType == MbLineType.Position) {
                    latestFormula = line;
                    latestFormula.SetAssignedLines(null);
                    formelStack.Clear();
                    // Only in Abrechnung does a position line publish its own result as a Z(n)
                    // variable.
                    if (Type == MbType.Abrechnung) {
                        VariablesOriginal.Add(new FormulaVariable("Z(" + line.GetLineNumberOutput(Type) + ")", line, true, false));
                        Variables.Add(new FormulaVariable("Z(" + line.GetLineNumberOutput(Type) + ")", line, false, line.Correction.IsResultChanged));
                    }
                }

                //Zwischensumme...
                if (line.LType == MbLineType.Zwischensumme) {
                    // A subtotal is attached to the current position, and its assigned lines are
                    // exactly the formulas stacked since the last position, subtotal or title; its
                    // result is updated after that. Example: P, F1, F2, S1, F3, S2 gives S1 the
                    // lines F1 and F2, and S2 only F3, because the stack is cleared after S1.
                    latestFormula?.SetAssignedLines(line);

                    line.SetAssignedLines(null);

                    foreach (var f in formelStack) {
                        line.SetAssignedLines(f);
                    }

                    line.UpdateResult(this, IgnoreUpdatedValues, ae);

                    formelStack.Clear();

                    // The subtotal's variable is checked for duplicates before its Z(n) entry and
                    // named variable are recorded.
                    AutoRenameVariable(ae, line, usedVariables, ReportRenaming, MbErrorPrefix);
                    VariablesOriginal.Add(new FormulaVariable("Z(" + line.GetLineNumberOutput(Type) + ")", line, true, false));
                    Variables.Add(new FormulaVariable("Z(" + line.GetLineNumberOutput(Type) + ")", line, false, line.Correction.IsResultChanged));
                }

                //Formel...
                if (line.LType == MbLineType.Formel || line.LType == MbLineType.Hilfsberechnung || line.LType == MbLineType.Element) {
                    // Auxiliary lines are evaluated and publish variables, but they are neither
                    // attached to the position nor stacked for subtotals.
                    if (line.LType == MbLineType.Formel || line.LType == MbLineType.Element) {
                        latestFormula?.SetAssignedLines(line);
                        formelStack.Add(line);
                    }

                    // References are resolved against this calculation and both auxiliary
                    // calculations before the result is updated.
                    line.InitReferencedLines(this, hilfsBerechnung, globaleHilfsberechnung, ae);
                    line.UpdateResult(this, IgnoreUpdatedValues, ae);

                    // Lines that belong to the global auxiliary calculation keep their names;
                    // those names were reserved at the start, so checking them would rename the
                    // lines against themselves.
                    if (globaleHilfsberechnung == null || !globaleHilfsberechnung.Contains(line)) {
                        AutoRenameVariable(ae, line, usedVariables, ReportRenaming, MbErrorPrefix);
                    }

                    VariablesOriginal.Add(new FormulaVariable("Z(" + line.GetLineNumberOutput(Type) + ")", line, true, false));
                    Variables.Add(new FormulaVariable("Z(" + line.GetLineNumberOutput(Type) + ")", line, false, line.Correction.IsResultChanged));
                }

                //Kommentar...
                if (line.LType == MbLineType.Kommentar) {
                    // Comments are attached to the current position, so DeletePosFormMb removes
                    // them together with it.
                    latestFormula?.SetAssignedLines(line);
                }

                //ggf. fehllende Variablen hinzufuegen
                if (!string.IsNullOrEmpty(line.GetVar(true))) {
                    VariablesOriginal.Add(new FormulaVariable(line.GetVar(true), line, true, false));
                }

                if (!string.IsNullOrEmpty(line.GetVar(false))) {
                    Variables.Add(new FormulaVariable(line.GetVar(false), line, false, line.Correction.IsResultChanged));
                }

                //aktuelle Zeile der aktuellen Titelgruppe zuweisen
                latestTitle?.SetAssignedLines(line);
            }
        }

        UpdateIndex();
    }

    /// <summary>
    /// Rebuilds only the references of formula and auxiliary lines, against this calculation alone,
    /// without auxiliary calculations, renumbering or recalculation.
    /// </summary>
    public void ReReference(AvaError ae) {
        foreach (var line in Dictionary.Values.Where(x => x.LType == MbLineType.Formel || x.LType == MbLineType.Hilfsberechnung)) {
            line.InitReferencedLines(this, null, null, ae);
        }
    }

    protected virtual MbLine GetLatestTitle() => null;
    #endregion

    /// <summary>
    /// Looks up the price of the position that owns lineNumber; returns null when allowTextBox is
    /// false, when the line lies in no position block, or when preisCol is null or lacks that
    /// PosIndex.
    /// </summary>
    public PositionPreis ResolvePositionPreis(PositionPreisCollection preisCol, int lineNumber, bool allowTextBox) {
        if (!allowTextBox) {
            return null;
        }

        var pos = GetPositionOfLine(lineNumber)?.GetPosRef(false);
        if (pos != null && preisCol != null && preisCol.Contains(pos.PosIndex)) {
            return preisCol[pos.PosIndex];
        }

        return null;
    }

    /// <summary>
    /// Renumbers all lines from 1 in Index order and resets LineExtender to 0, leaving assignments,
    /// results and variables untouched.
    /// </summary>
    public void SoftRenumber() {
        var i = 1;
        foreach (var line in Dictionary.Values.OrderBy(s => s.Index).ToList()) {
            line.LineNumber = i;
            line.LineExtender = 0;
            i++;
            line.SetNewLineNumber(line.LineNumber);
        }

        UpdateIndex();
    }

    /// <summary>
    /// Rebuilds position and subtotal assignments, renames duplicate variables and updates formula
    /// references in LineNumber order, keeping the existing numbers and results; the variable
    /// collections stay as they are. usedVariables starts empty, so names from auxiliary
    /// calculations are not reserved here.
    /// </summary>
    public void ReAssembleNoRenumberCalc(AvaError ae) {
        MbLine latestFormula = null;
        var formelStack = new List<MbLine>();
        var usedVariables = new List<string>();
        foreach (var line in Dictionary.Values.OrderBy(s => s.LineNumber).ToList()) {
            //Positionszeile...
            if (line.LType == MbLineType.Position) {
                latestFormula = line;
                latestFormula.SetAssignedLines(null);
                formelStack.Clear();
            }

            //Zwischensumme...
            if (line.LType == MbLineType.Zwischensumme) {
                line.SetAssignedLines(null);
                foreach (var f in formelStack) {
                    line.SetAssignedLines(f);
                }

                formelStack.Clear();

                AutoRenameVariable(ae, line, usedVariables, ReportRenaming, MbErrorPrefix);
            }

            //Formel...
            if (line.LType == MbLineType.Formel) {
                latestFormula?.SetAssignedLines(line);
                formelStack.Add(line);
                AutoRenameVariable(ae, line, usedVariables, ReportRenaming, MbErrorPrefix);
                line.UpdateReferences(Type, ae);
            }

            //Hilfsberechnung...
            if (line.LType == MbLineType.Hilfsberechnung) {
                AutoRenameVariable(ae, line, usedVariables, ReportRenaming, MbErrorPrefix);
                line.UpdateReferences(Type, ae);
            }

            // A title ends the current position block, so later formulas are attached to no
            // position and start a fresh subtotal stack.
            if (line.LType == MbLineType.Titel) {
                formelStack.Clear();
                latestFormula = null;
            }
        }

        UpdateIndex();
    }

    /// <summary>
    /// Im positionweisen Format ist auch das internes berechnen und sortieren der MBl wichtig!
    /// </summary>
    /// <param name="keepAzSeparated"></param>
    /// <param name="ae"></param>
    /// <param name="ignoreUpdatedValues"></param>
    /// <param name="ignoreCorrection"></param>
    /// <param name="hilfsberechnung"></param>
    /// <param name="globalHilfsberechnung"></param>
    public void SortByPosition(bool keepAzSeparated, AvaError ae, bool ignoreUpdatedValues = false, bool ignoreCorrection = false, Mengenberechnung hilfsberechnung = null, Mengenberechnung globalHilfsberechnung = null) {
        // Maps each line to a sort key built from title counter, position number, LZ, AKZ,
        // correction marker, variable and a per-position line counter; ordering by these keys
        // regroups the lines of repeated position headers under the first header.
        var positionLines = new Dictionary<MbLine, string>();
        var currentTitle = 0;

        //Z(n)
        var currentPos = "";

        var currentAz = "";

        //1,2,3...
        var line = 0;

        //(Z(n);(a|b)_)AKZ;(var),...
        var currentRef = "";

        //1|2|3|4|5|6...
        var currentLine = "";

        //(Z(n)|)(a|b)_AKZ
        var currentPosAz = "";

        var positionUeberschussLz = "";

        var positionAkz = "";

        var positionVar = "";
        //sort by pos, var, lz, akz, title, line

        var lineOrder = new SortedDictionary<string, int>();
        // lineOrder keeps, per position reference key, the last line counter used in that block,
        // and titles do not reset it. When the same key appears again, the repeated header is
        // removed and the counter resumes where the first block ended. Example: P(A), x, y, P(A),
        // w gives x = 1, y = 2 and w = 3, so w sorts right after y under the first header.
        foreach (var li in Dictionary.Values.OrderBy(s => s.LineNumber).ToList()) {
            if (positionLines.ContainsKey(li)) {
                continue;
            }

            if (li.LType == MbLineType.Titel) {
                //1,2,3,...
                currentTitle++;
                currentPos = "";
                currentAz = "";
                positionUeberschussLz = "";
                positionAkz = "";
                currentPosAz = "";
                positionVar = "";
                line = 0;
            }
            else if (li.LType == MbLineType.Position) {
                currentPos = li.GetPosRef(ignoreUpdatedValues)?.PrintPosNumber(false, "Z", false);
                positionAkz = li.GetAkz(ignoreUpdatedValues);
                // In correction mode an original line gets the marker "_", which keeps it apart
                // from the corrected block; with ignoreCorrection both share one key and merge.
                currentAz = ignoreCorrection ? "" : li.Correction.Type == MblCorrection.LineType.OriginalLine ? "_" : "";
                positionVar = li.GetVar(ignoreUpdatedValues);
                positionUeberschussLz = li.GetLz(ignoreUpdatedValues);
                // With keepAzSeparated the AzReference becomes part of the key, so blocks that
                // differ only in it are not merged.
                currentPosAz = keepAzSeparated ? li.AzReference : "";
                currentRef = currentPos + "|" + currentAz + "|" + positionVar + "|" + positionAkz + "|" + positionUeberschussLz + "|" + currentPosAz;
                if (!lineOrder.TryAdd(currentRef, line)) {
                    Remove(li);
                }

                line = lineOrder[currentRef];
            }
            else {
                // Every non-position line advances the counter; entries of other keys at or above
                // the new value are shifted up by one, and the current key records the new value.
                // Before the first position line only the counter moves.
                line++;
                if (!string.IsNullOrEmpty(currentRef)) {
                    foreach (var kvp in lineOrder.ToList()) {
                        if (kvp.Value >= line) {
                            lineOrder[kvp.Key] = kvp.Value + 1;
                        }
                    }

                    lineOrder[currentRef] = line;
                }
            }

            positionLines.Add(li, GetSortId(currentTitle, currentPos, currentAz, positionVar, positionAkz, positionUeberschussLz, line));
        }

        // Numbers here start at 2 because i grows before use; ReAssemble then hands out numbers
        // from 1 again while walking in Index order.
        var i = 1;
        foreach (var sortedLine in positionLines.OrderBy(x => x.Value)) {
            i++;
            sortedLine.Key.SetNewLineNumber(i);
        }

        ReAssemble(1, ae, hilfsberechnung, globalHilfsberechnung);
    }

    private static string GetSortId(int title, string currentPos, string correction, string var, string akz, string lz, int line) =>
        title.ToString("0000") + currentPos + "|" + lz + "|" + akz + "|" + correction + "|" + var + "|" + line.ToString("0000");

    /// <summary>
    /// Registers the line's updated variable name in usedVariables on first use. A repeated name is
    /// renamed through RenameVariable and reported with mbErrorPrefix plus the line prefix: as an
    /// error when no free name was found, in which case the line keeps its name, or as a warning
    /// when reportRenaming is set.
    /// </summary>
    private static void AutoRenameVariable(AvaError ae, MbLine x, List<string> usedVariables, bool reportRenaming, string mbErrorPrefix) {
        var var = x.GetVar(false);
        if (string.IsNullOrEmpty(var)) {
            return;
        }

        //doppelte Variable gefunden.
        //automatisch umbenennen...
        if (!usedVariables.Contains(var)) {
            usedVariables.Add(var);
            return;
        }

        x.SetVar(RenameVariable(usedVariables, var, out var s));

        if (!s) {
            ae.OnError(mbErrorPrefix + x.Prefix, ErrorType.Error, "Variable {0} ist mehrfach vorhanden und konnte nicht automatisch umbenannt werden!", var);
            return;
        }

        if (reportRenaming) {
            ae.OnError(mbErrorPrefix + x.Prefix, ErrorType.Warning, "Variable {0} ist mehrfach vorhanden und wurde automatisch zu {1} umbenannt!", var, x.GetVar(false));
        }
    }

    /// <summary>
    /// Finds a free name for var and adds it to usedVariables. Without an underscore it tries
    /// var_1, var_2 and so on: if Breite is taken the result is Breite_1, or Breite_2 when Breite_1
    /// is taken as well. A numeric suffix is continued first, so L_3 becomes L_4; if L_4 is taken,
    /// the loop appends to the whole name, giving L_3_4, L_3_5 and so on.
    /// </summary>
    internal static string RenameVariable(List<string> usedVariables, string var, out bool renameSuccess) {
        var renamed = 1;
        var newName = var;

        //evtl. noch ein Suffix angegeben?
        if (var.Contains('_')) {
            newName = var[..var.LastIndexOf('_')];
            if (int.TryParse(var[(var.LastIndexOf('_') + 1)..], out var last)) {
                renamed = ++last;
            }

            newName = newName + "_" + renamed;
        }

        //hoffentlich ist nicht jede von 0001-9999 bis dahin belegt... ;-), sonst Fehlermeldung ausgeben...
        while (usedVariables.Contains(newName) && renamed < 10000) {
            newName = var + "_" + renamed;
            renamed++;
        }

        // Fails when the candidate is longer than 30 characters or the counter passed 9999, for
        // example with a suffix of 9999; the unchanged name is returned and usedVariables is not
        // extended.
        if (newName.Length > 30 || renamed > 9999) {
            renameSuccess = false;

            //alter Begriff
            return var;
        }

        //sauberes Umbenennen gelungen
        renameSuccess = true;
        usedVariables.Add(newName);
        return newName;
    }

    /// <summary>
    /// Updates results in enumeration order but skips formula lines inside a position block, that
    /// is, after a position line and before the next title; all other lines, formulas outside
    /// positions included, are updated.
    /// </summary>
    public virtual void ReCalculate(AvaError ae) {
        //gibt wohl keine Pos im MB?
        var hasPositions = false;
        foreach (var line in this.ToList()) {
            if (line.LType == MbLineType.Position) {
                hasPositions = true;
            }

            if (line.LType == MbLineType.Titel) {
                hasPositions = false;
            }

            if (hasPositions && line.LType == MbLineType.Formel) {
                continue;
            }

            line.UpdateResult(this, IgnoreUpdatedValues, ae);
        }
    }

    /// <summary>
    /// Rewrites the free-form formula text of each formula and auxiliary line with
    /// LogicMb.ReplaceAllLineReferences, passing the line's output number and its referenced lines.
    /// The stand-alone ReAssemble then rebuilds variables and results for the new text.
    /// </summary>
    public void ConvertAllLineRefsToVarRefs(AvaError ae) {
        foreach (var line in this) {
            if (line.LType == MbLineType.Formel || line.LType == MbLineType.Hilfsberechnung) {
                if (line is IMblFormel { Formula: FormelFrei ff }) {
                    ff.Rechenansatz = LogicMb.ReplaceAllLineReferences(line.GetLineNumberOutput(Type), ff.Rechenansatz, Type, line.GetReferencedLines(), ae);
                }
            }
        }

        ReAssemble(ae);
    }

    /// <summary>
    /// Groups the lines per position into BerechneteMengeCollection entries keyed by PosIndex, or
    /// by UnitedPosIndex when ogUnited is set. Inside a collection, one BmItem per AKZ holds the
    /// summed position results and the formulas, comments and subtotals that follow. Lines outside
    /// a position, or under a position without a reference or rejected by resPos, are dropped
    /// because bmi is null then.
    /// </summary>
    public SortedDictionary<string, BerechneteMengeCollection> MbToPosList(bool ogUnited = false, PositionsIndexClass resPos = null, bool splitElementsIntoComponents = false) {
        var erg = new SortedDictionary<string, BerechneteMengeCollection>();
        BmItem bmi = null;
        var addCounter = 0;
        foreach (var line in ItemCopy()) {
            if (line.LType == MbLineType.Titel) {
                bmi = null;
                continue;
            }

            if (line.LType == MbLineType.Position) {
                addCounter = 0;
                bmi = null;
                if (line.GetPosRef(false) == null) {
                    continue;
                }

                // resPos restricts the export: a position is skipped when any group set in resPos
                // (Hauptgruppe, Obergruppe, Leistungsgruppe, Unterleistungsgruppe) differs from
                // the position's.
                if (resPos != null) {
                    var pos = line.GetPosRef(false).Copy();

                    //Restriktion pruefen
                    if (resPos.Hauptgruppe != null && resPos.Hauptgruppe != pos.Hauptgruppe || resPos.Obergruppe != null && resPos.Obergruppe != pos.Obergruppe || !string.IsNullOrEmpty(resPos.Leistungsgruppe) && resPos.Leistungsgruppe != pos.Leistungsgruppe ||
                        !string.IsNullOrEmpty(resPos.Unterleistungsgruppe) && resPos.Unterleistungsgruppe != pos.Unterleistungsgruppe) {
                        continue;
                    }

                    if (resPos.Typ == PosTyp.Og) {
                        pos.Hauptgruppe = null;
                    }

                    if (resPos.Typ >= PosTyp.Lg) {
                        pos.Obergruppe = null;
                    }
                }

                BerechneteMengeCollection bm;
                if (ogUnited) {
                    if (!erg.TryGetValue(line.GetPosRef(false).UnitedPosIndex, out bm)) {
                        bm = new BerechneteMengeCollection { PosRef = line.GetPosRef(false) };
                        erg.Add(line.GetPosRef(false).UnitedPosIndex, bm);
                    }
                }
                else {
                    if (!erg.TryGetValue(line.GetPosRef(false).PosIndex, out bm)) {
                        bm = new BerechneteMengeCollection { PosRef = line.GetPosRef(false) };
                        erg.Add(line.GetPosRef(false).PosIndex, bm);
                    }
                }

                // Several position lines with the same position and AKZ share one BmItem and their
                // results are added: two headers with results 4 and 6 give 10.
                bmi = bm.Items.FirstOrDefault(it => it.AkzNr == line.GetAkz(false));
                if (bmi == null) {
                    bmi = new BmItem { AkzNr = line.GetAkz(false) ?? "", Bm = new BMengeA2063 { Value = line.GetResult(false) }, Mb = new MbA2063() };
                    bm.Items.Add(bmi);
                }
                else {
                    bmi.Bm.Value += line.GetResult(false);
                }
            }
            else if (line.LType == MbLineType.Kommentar) {
                if (line is not MblKommentar kommentar) {
                    continue;
                }

                bmi?.Mb.Berechnung.Add(new MbA2063Kommentar(kommentar));
            }
            else if (line.LType == MbLineType.Formel || line.LType == MbLineType.Element) {
                if (line is not MblFormel formel) {
                    continue;
                }

                // With splitElementsIntoComponents, an element formula with more than one
                // component is exported as one result entry per component, using the component's
                // name and value as formula text and its IFC GUID as the note. These are followed
                // by a partial result that carries the element's total, variable and text.
                if (splitElementsIntoComponents && line.LType == MbLineType.Element && line is MblElementFormel elF && elF.McValues.First().Components.Count > 1) {
                    // Entries are inserted at addCounter, which counts from the start of the list
                    // since the last position line, so split element blocks go ahead of entries
                    // appended with Add and keep their own order.
                    var currentIns = addCounter;
                    for (var mcIdx = 0; mcIdx < elF.McValues[elF.RefElementPosition.Reference].Components.Count; mcIdx++) {
                        bmi?.Mb.Berechnung.Insert(currentIns, new MbA2063FormelErgebnis(MbItemType.Ergebnis) {
                            Formula = new FormelFrei("'" + elF.McValues["Ergebnis"].Components[mcIdx].Name + "' " + elF.McValues["Ergebnis"].Components[mcIdx].Value),
                            Result = { Value = elF.McValues["Ergebnis"].Components[mcIdx].Value.StringToDecimalInternal() },
                            FromElement = true,
                            Anmerkung = elF.McValues["Ergebnis"].Components[mcIdx].IfcGuid.ToIfcGuid() ?? ""
                        });
                        currentIns++;
                    }

                    bmi?.Mb.Berechnung.Insert(currentIns, new MbA2063TeilErgebnis {
                        Comment = elF.Text,
                        FromElement = true,
                        Result = { Value = elF.GetResult(false) },
                        Variable = elF.GetVar(false)
                    });

                    // Moving addCounter past the inserted block makes the next split element
                    // follow this one.
                    addCounter = currentIns + 1; //Wegen inserts
                }
                else {
                    bmi?.Mb.Berechnung.Add(new MbA2063FormelErgebnis(formel) {
                        FromElement = line.LType == MbLineType.Element
                    });
                }
            }
            else if (line.LType == MbLineType.Zwischensumme) {
                if (line is not MblZwischensumme zwischensumme) {
                    continue;
                }

                bmi?.Mb.Berechnung.Add(new MbA2063TeilErgebnis(zwischensumme));
            }
            else if (line.LType == MbLineType.Titel) {
                bmi = null;
            }

            // Each named variable is recorded once per BmItem with the result of its first line;
            // later lines with the same name do not overwrite it.
            var var = line.GetVar(false);
            if (bmi != null && !string.IsNullOrEmpty(var) && !bmi.Mb.VariableDictionary.ContainsKey(var)) {
                bmi.Mb.VariableDictionary.Add(var, line.GetResult(false));
            }
        }

        return erg;
    }

    /// <summary>
    /// Walks the exported position groups in key order and adds each group's defined variables to
    /// hb.VariableDictionary, which is changed in place, before checking the variables it uses. A
    /// used variable defined by neither this nor an earlier group, but known in this calculation,
    /// is replaced by its value in the group's free-form formula entries, with a warning per entry.
    /// Variables unknown here as well are left in place.
    /// </summary>
    public void ReplaceInvalidReferences(MbA2063Hilfsberechnung hb, SortedDictionary<string, BerechneteMengeCollection> result, AvaError ae) {
        //alle bisher aufgelaufenen Positionsoberen Variablen
        var sumVarDic = hb.VariableDictionary;

        //Hb-Variablen
        var curVar = GetCurrentVariables();
        foreach (var pair in result) {
            //for(...) vorher iterieren, um alle Vars, die beim einfuegen von Pos oben drueber gefunden werden, zu erhalten
            //und vor dem einfuegen der neuen Pos ersetzen
            foreach (var variableDefined in pair.Value.GetVariablesDefined().Where(variableDefined => !sumVarDic.ContainsKey(variableDefined.Key))) {
                sumVarDic.Add(variableDefined.Key, variableDefined.Value);
            }

            foreach (var variableUsed in pair.Value.GetVariablesUsed()) {
                if (sumVarDic.ContainsKey(variableUsed)) {
                    continue;
                }

                if (!curVar.Contains(variableUsed)) {
                    continue;
                }

                foreach (var pos in pair.Value.Items) {
                    foreach (var ba2063Formel in pos.Mb.Berechnung) {
                        if (ba2063Formel is not MbA2063FormelErgebnis { Formula: FormelFrei ff2063 }) {
                            continue;
                        }

                        ff2063.Rechenansatz = LogicMb.ReplaceSpecificVariable("", ff2063.Rechenansatz, Type, new FormulaVariable(variableUsed, curVar[variableUsed].GetValue()), false, ae);
                        ae.OnError(pair.Value.PosRef.PrintPrefix(false, "Z"), ErrorType.Warning, "Variable '{0}' musste eingesetzt ({1}) werden, da Sie auf neuer Position noch nicht definiert ist", variableUsed,
                            curVar[variableUsed].GetValue().DecimalToString(NumberFormatParams.DefaultMengenParams()));
                    }
                }
            }
        }
    }

    public int GetLastMbLine(int defaultLastLine = 1) => this.LastOrDefault()?.LineNumber ?? defaultLastLine;

    /// <summary>
    /// Number of the first enumerated line, or defaultFirstLine when the calculation is empty.
    /// </summary>
    public int GetFirstMbLine(int defaultFirstLine = 0) => this.FirstOrDefault()?.LineNumber ?? defaultFirstLine;

    /// <summary>
    /// Removes every position line referring to p's PosIndex together with the lines assigned to it
    /// by the last reassembly pass; the remaining lines keep their numbers.
    /// </summary>
    public void DeletePosFormMb(Pos.Position p) {
        foreach (var posEntry in this.Where(mbl => mbl.LType == MbLineType.Position && ((MblPosition)mbl).GetPosRef(false)?.PosIndex == p.PosIndex).ToList()) {
            if (posEntry.LType != MbLineType.Position) {
                continue;
            }

            foreach (var assignedLine in posEntry.GetAssignedLines()) {
                Remove(assignedLine);
            }

            Remove(posEntry);
        }
    }

    /// <summary>
    /// Inserts ip.NewItem, or each entry of ip.NewPositions, at ip.CurrentLineNumber with
    /// LineExtender values rising from lineExtender. InsertBefore first lowers that number by one
    /// and changes ip itself. Returns the inserted item or the last NewPositions entry cast to
    /// MbLine, which is null if that entry is not an MbLine.
    /// </summary>
    public MbLine InsertLine(InsertParams ip, int lineExtender = 1) {
        if (ip.InsertBefore) {
            ip.CurrentLineNumber--;
        }

        if (ip.NewPositions != null) {
            var currentLineExtender = lineExtender;
            foreach (var newPosition in ip.NewPositions) {
                InsertItem(ip, newPosition as MbLine, currentLineExtender);
                currentLineExtender += 1;
            }

            return ip.NewPositions.LastOrDefault() as MbLine;
        }

        InsertItem(ip, ip.NewItem, lineExtender);
        return ip.NewItem;
    }

    /// <summary>
    /// Sets the number and adds the line as it is; unlike InsertLine it does not raise LineExtender
    /// when the Index is already in use.
    /// </summary>
    public virtual MbLine AddLine(MbLine mbl, int lineNumber) {
        mbl.LineNumber = lineNumber;
        Add(mbl);
        return mbl;
    }

    private void InsertItem(InsertParams ip, MbLine item, int currentLineExtender) {
        if (item == null) {
            return;
        }

        item.LineExtender = currentLineExtender;
        InsertLine(item, ip.CurrentLineNumber);
    }

    /// <summary>
    /// Gives mbl the target number, then raises its LineExtender from its current value until its
    /// Index is unused, so Add receives an Index not yet present. Example: with extenders 0 and 1
    /// already at that number, a line arriving with 0 ends with 2.
    /// </summary>
    public override MbLine InsertLine(MbLine mbl, int lineNumber, bool renumber = true) {
        mbl.SetNewLineNumber(lineNumber);
        while (Contains(mbl.Index)) {
            mbl.LineExtender++;
        }

        Add(mbl);
        return mbl;
    }

    /// <summary>
    /// Only the check for inserting after targetLine is returned; the before-check is ignored here.
    /// </summary>
    public bool CanInsertLine(MbLineType lType, int targetLine) => new InsertParams(this, lType, targetLine).CanInsertAfterCurrentLine;

    /// <summary>
    /// Returns the position line that owns line: the last position line at or before it with no
    /// title in between, or null. The walk stops at the first larger number, so it relies on
    /// enumeration in line order; -1 or a line before the first position gives null.
    /// </summary>
    public MbLine GetPositionOfLine(int line) {
        MbLine currentPos = null;
        foreach (var l in this) {
            if (l.LineNumber > line) {
                break;
            }

            if (l.LType == MbLineType.Position) {
                currentPos = l;
            }
            else if (l.LType == MbLineType.Titel) {
                currentPos = null;
            }
        }

        return currentPos;
    }

    /// <summary>
    /// A line counts as auxiliary when it is an auxiliary line or a formula outside any position
    /// block.
    /// </summary>
    public bool IsHilfsberechnung(MbLine line) => line.LType == MbLineType.Hilfsberechnung || line.LType == MbLineType.Formel && GetPositionOfLine(line.LineNumber) == null;

    /// <summary>
    /// Appends the A2063 quantity data of one position after the last line. The entries of all
    /// BmItems are flattened, each tagged with its AKZ, and a new position header is written
    /// whenever the AKZ changes. Example: two entries for AKZ 1 and one for AKZ 2 give P(1), e, e,
    /// P(2), e. Nothing is reassembled afterwards.
    /// </summary>
    public void InitFromPositionA2063(Pos.Position pos, BerechneteMengeCollection posBm, SortedDictionary<string, FileOperations.Dtr.A2063.Def.GrafikElementA2063> grafikDic, List<string> usedGrafiken) {
        var entries = new List<MbA2063Item>();
        foreach (var bmi in posBm.Items) {
            foreach (var mbi in bmi.Mb.Berechnung) {
                mbi.ImportAkz = bmi.AkzNr;
                entries.Add(mbi);
            }
        }

        string lastAkz = null;
        var line = GetLastMbLine() + 1;
        foreach (var entry in entries) {
            if (lastAkz != entry.ImportAkz) {
                lastAkz = entry.ImportAkz;
                Add(new MblPosition(pos, lastAkz) { LineNumber = line });
                line++;
            }

            Add(MbA2063Item.MengenberechnungItemToMbLineContent(entry, line, grafikDic, usedGrafiken));
            line++;
        }
    }

    /// <summary>
    /// Returns the formula lines since the last position or subtotal up to targetLine, the ones a
    /// new subtotal there would collect; the list is empty when targetLine lies in no position
    /// block. The walk uses dictionary order and stops at the first larger number.
    /// </summary>
    public List<MbLine> GetLinesForZwischenergebnis(int targetLine) {
        var lines = new List<MbLine>();
        var hasPos = false;
        foreach (var line in Dictionary.Values) {
            if (line.LineNumber > targetLine) {
                break;
            }

            if (line.LType == MbLineType.Position) {
                hasPos = true;
            }

            if (line.LType == MbLineType.Titel) {
                hasPos = false;
            }

            if (line.LType == MbLineType.Position || line.LType == MbLineType.Zwischensumme) {
                lines.Clear();
            }

            if (line.LType == MbLineType.Formel) {
                lines.Add(line);
            }
        }

        if (!hasPos) {
            return new List<MbLine>();
        }

        return lines;
    }

    private bool CanInsertZwischenergebnis(int targetLine) => GetLinesForZwischenergebnis(targetLine).Count > 0;

    /// <summary>
    /// In Abrechnung, formulas and comments may only go inside a position block; other types allow
    /// them anywhere.
    /// </summary>
    private bool CanInsertFormel(int targetLine) => GetPositionOfLine(targetLine) != null || Type != MbType.Abrechnung;

    /// <summary>
    /// True when any formula or auxiliary line uses a non-free formula, i.e. IsFreieFormel is
    /// false.
    /// </summary>
    public bool HasCatalogueFormel() {
        foreach (var line in this) {
            if (line is MblFormel { IsFreieFormel: false }) {
                return true;
            }

            if (line is MblHilfsberechnung { IsFreieFormel: false }) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True as soon as one element formula line exists.
    /// </summary>
    public bool HasIfcElementFormel() {
        foreach (var line in this) {
            if (line is MblElementFormel) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the variables visible at getLineNumber from VariablesOriginal or Variables, chosen
    /// by ignoreUpdatedValues, which defaults to IgnoreUpdatedValues. Entries at or after that line
    /// are left out unless their LineNr is -1. Entries on the owning position line are left out,
    /// and onlyDefinedVars also drops Z(n) entries. Outside a position block currentPos is -1, so
    /// entries with LineNr -1 are dropped after all.
    /// </summary>
    public FormulaVariableCollection GetCurrentVariables(int getLineNumber = -1, bool onlyDefinedVars = false, bool? ignoreUpdatedValues = null) {
        ignoreUpdatedValues ??= IgnoreUpdatedValues;
        var vars = new FormulaVariableCollection();
        var currentPos = GetPositionOfLine(getLineNumber)?.LineNumber ?? -1;
        var varCollection = (bool)ignoreUpdatedValues ? VariablesOriginal : Variables;
        foreach (var key in varCollection) {
            if (getLineNumber != -1 && key.LineNr >= getLineNumber && key.LineNr != -1) {
                continue;
            }

            if (key.LineNr == currentPos) {
                continue;
            }

            if (onlyDefinedVars && key.Name.StartsWith("Z(")) {
                continue;
            }

            vars.Add(key);
        }

        return vars;
    }

    /// <summary>
    /// Collects the name and updated result of every line that has a variable, one entry per such
    /// line, in enumeration order.
    /// </summary>
    public FormulaVariableCollection GetNamedVariables() {
        var fvc = new FormulaVariableCollection();
        foreach (var line in this) {
            var varName = line.GetVar(false);
            var value = line.GetResult(false);
            if (string.IsNullOrEmpty(varName)) {
                continue;
            }

            var fv = new FormulaVariable(varName, value);
            fvc.Add(fv);
        }

        return fvc;
    }

    /// <summary>
    /// Same filter as GetCurrentVariables, but each entry is rebuilt from its Index and current
    /// value, giving a snapshot of values instead of the stored entries.
    /// </summary>
    public FormulaVariableCollection GetCurrentVariablesValues(int getLineNumber = -1, bool onlyDefinedVars = false, bool? ignoreUpdatedValues = null) {
        ignoreUpdatedValues ??= IgnoreUpdatedValues;
        var vars = new FormulaVariableCollection();
        var currentPos = GetPositionOfLine(getLineNumber)?.LineNumber ?? -1;
        var varCollection = (bool)ignoreUpdatedValues ? VariablesOriginal : Variables;
        foreach (var key in varCollection) {
            if (getLineNumber != -1 && key.LineNr >= getLineNumber && key.LineNr != -1) {
                continue;
            }

            if (key.LineNr == currentPos) {
                continue;
            }

            if (onlyDefinedVars && key.Name.StartsWith("Z(")) {
                continue;
            }

            vars.Add(new FormulaVariable(key.Index, key.GetValue()));
        }

        return vars;
    }

    /// <summary>
    /// Rebuilds the dictionary with the lines renumbered from 1. Unaffected lines keep their order.
    /// At target, affectedItems are placed after it when direction is positive, otherwise before
    /// it, in list order. Example: A, B, T, C moving [A] with direction 1 gives B=1, T=2, A=3, C=4.
    /// Keys are each line's Index after its number is set, and the stand-alone ReAssemble runs
    /// afterwards.
    /// </summary>
    public void Move(List<MbLine> affectedItems, MbLine target, int direction, AvaError ae) {
        var newDic = new SortedDictionary<string, MbLine>();

        var i = 1;
        foreach (var keyValue in Dictionary) {
            if (!affectedItems.Contains(keyValue.Value) && keyValue.Value != target) {
                if (keyValue.Value != target) {
                    keyValue.Value.LineNumber = i;
                    newDic.Add(keyValue.Value.Index, keyValue.Value);
                    i++;
                }
            }

            if (keyValue.Value != target) {
                continue;
            }

            if (direction > 0) {
                target.LineNumber = i;
                newDic.Add(target.Index, target);
                i++;
            }

            foreach (var affectedItem in affectedItems) {
                affectedItem.LineNumber = i;
                newDic.Add(affectedItem.Index, affectedItem);
                i++;
            }

            if (direction > 0) {
                continue;
            }

            target.LineNumber = i;
            newDic.Add(target.Index, target);
            i++;
        }

        Dictionary = newDic;
        ReAssemble(ae);
    }

    /// <summary>
    /// Appends the lines of mb after the last line with consecutive numbers; the line objects
    /// themselves are added, so their LineNumber changes inside mb as well.
    /// </summary>
    public void Add(Mengenberechnung mb) {
        var ln = GetLastMbLine() + 1;
        foreach (var line in mb) {
            line.LineNumber = ln;
            Add(line);
            ln++;
        }
    }

    /// <summary>
    /// True when a position line here refers to pos, compared with ==.
    /// </summary>
    public bool ContainsPos(Pos.Position pos, bool ignoreUpdatedValues = false) {
        foreach (var line in this) {
            if (line is MblPosition mblPos && mblPos.GetPosRef(ignoreUpdatedValues) == pos) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Builds one new calculation per AKZ of the given position, copying its formula, comment,
    /// element, auxiliary and subtotal lines from every block of that position, but not the
    /// position lines. Referenced lines become variables holding their current result, so the
    /// copies can be evaluated on their own. firstAkz is the AKZ of the first block; if the
    /// position does not occur, an empty calculation is returned under the key "".
    /// </summary>
    public Dictionary<string, Mengenberechnung> GetMengenberechnungOfPosition(object posRef, MbType type, out string firstAkz) {
        var globaleMbsVorPosition = new Dictionary<string, Mengenberechnung>();

        Mengenberechnung mb = null;
        var isInPosition = false;
        firstAkz = null;
        foreach (var line in this) {
            if (line.LType == MbLineType.Position) {
                // Any position line switches the context, so lines of other positions are not
                // collected.
                isInPosition = line.GetPosRef(false) == posRef;
                if (isInPosition) {
                    var akz = line.GetAkz(false);
                    firstAkz ??= akz;
                    if (!globaleMbsVorPosition.ContainsKey(akz)) {
                        globaleMbsVorPosition.Add(akz, new Mengenberechnung(type));
                    }

                    mb = globaleMbsVorPosition[akz];
                    continue;
                }
            }

            if (isInPosition == false) {
                continue;
            }

            if (line.LType == MbLineType.Formel || line.LType == MbLineType.Kommentar || line.LType == MbLineType.Element || line.LType == MbLineType.Hilfsberechnung || line.LType == MbLineType.Zwischensumme) {
                mb.Add(line.Copy());
                foreach (var v in line.GetReferencedLines()) {
                    var fv = new FormulaVariable(v.Key, v.Value.GetResult(false));
                    if (!mb.Variables.Contains(fv)) {
                        mb.Variables.Add(fv);
                    }
                }
            }
        }

        if (firstAkz == null) {
            firstAkz = "";
            globaleMbsVorPosition.Add("", new Mengenberechnung(type));
        }

        return globaleMbsVorPosition;
    }

    /// <summary>
    /// Single-calculation variant: all blocks of the position are merged into one Ausschreibung
    /// calculation, and referenced variables are added to both collections.
    /// </summary>
    public Mengenberechnung GetMengenberechnungOfPosition(object posRef) {
        var globaleMbsVorPosition = new Mengenberechnung(MbType.Ausschreibung);
        var isInPosition = false;

        foreach (var line in this) {
            if (line.LType == MbLineType.Position) {
                isInPosition = line.GetPosRef(false) == posRef;
                if (isInPosition) {
                    continue;
                }
            }

            if (isInPosition == false) {
                continue;
            }

            if (line.LType == MbLineType.Formel || line.LType == MbLineType.Kommentar || line.LType == MbLineType.Element || line.LType == MbLineType.Hilfsberechnung || line.LType == MbLineType.Zwischensumme) {
                globaleMbsVorPosition.Add(line.Copy());
                foreach (var v in line.GetReferencedLines()) {
                    var fv = new FormulaVariable(v.Key, v.Value.GetResult(false));
                    if (!globaleMbsVorPosition.VariablesOriginal.Contains(fv)) {
                        globaleMbsVorPosition.VariablesOriginal.Add(fv);
                    }

                    if (!globaleMbsVorPosition.Variables.Contains(fv)) {
                        globaleMbsVorPosition.Variables.Add(fv);
                    }
                }
            }
        }

        return globaleMbsVorPosition;
    }

    /// <summary>
    /// Rebuilds the element formula lines of ie. Existing ones are removed, keeping their variable
    /// and comment by EpFormelId. Each element position is matched to a position line with the same
    /// table TextIndex and Obergruppe, which is appended when missing and found in positions. A new
    /// element formula is inserted at that position's number, and a final ReAssemble renumbers and
    /// recalculates. Nothing happens while SupsendMengenberechnung is true.
    /// </summary>
    public void SetElementMenge(List<Pos.Position> positions, InsertedElement ie, AvaError ae) {
        if (ie.SupsendMengenberechnung == true) {
            return;
        }

        var usedPosList = new Dictionary<string, MblPosition>();
        foreach (var ep in ie.BaseElement.Positions) {
            var tableIndex = ep.ParentPt.TextIndex;
            // Each table TextIndex may occur once among the element's positions, since
            // Dictionary.Add throws on a repeat; null marks a position line not found yet.
            usedPosList.Add(tableIndex, null);
        }

        var varDic = new Dictionary<string, Tuple<string, string>>();
        foreach (var line in this.ToList()) {
            if (line is MblElementFormel elElement) {
                if (elElement.RefElement?.Index == ie.Index) {
                    if (!string.IsNullOrEmpty(elElement.GetVar(false))) {
                        varDic.Add(elElement.EpFormelId, new Tuple<string, string>(elElement.GetVar(false), elElement.GetKommentar(false)));
                    }

                    Remove(line);
                    continue;
                }
            }

            if (line.LType == MbLineType.Position && line is MblPosition p) {
                // When several position lines match, the last one in enumeration order is used.
                if (p.GetPosRef(false).Obergruppe == ie.Obergruppe && usedPosList.ContainsKey(p.GetPosRef(false).TextIndex)) {
                    usedPosList[p.GetPosRef(false).TextIndex] = p;
                }
            }
        }

        foreach (var elp in ie.BaseElement.Positions) {
            var posToInsert = usedPosList[elp.ParentPt.TextIndex];
            if (posToInsert == null) {
                //pos erstellen
                var position = positions.FirstOrDefault(p => p.TextIndex == elp.ParentPt.TextIndex && p.Obergruppe == ie.Obergruppe);
                if (position == null) {
                    continue;
                }

                // A missing position line is inserted at the last line number, where InsertLine
                // moves it to a free LineExtender; positions that cannot be found in positions are
                // skipped.
                posToInsert = (MblPosition)InsertLine(new MblPosition(position, ""), GetLastMbLine(), true);
            }

            var line = posToInsert.LineNumber;
            var elementC = new MblElementFormel {
                FormulaContent = ie.GetElementFormula(elp, ie.BaseElement.CustomFormulas),
                LineNumber = line,
                LineExtender = 1,
                RefElement = ie,
                RefElementPosition = elp,
                McValues = ie.BaseElement.GetMcValue(elp.Reference, ae)
            };

            // The variable and comment of the removed line with the same EpFormelId are restored,
            // so values entered for the element survive the rebuild.
            if (varDic.TryGetValue(elementC.EpFormelId, out var comments)) {
                elementC.SetVar(comments.Item1);
                elementC.SetKommentar(comments.Item2);
            }

            elementC.McValues.InitComponentResults(elementC.FormulaContent, ae);

            InsertLine(elementC, line);
        }

        ReAssemble(ae);
    }

    /// <summary>
    /// Replaces variable references that would become invalid through SortByPosition, then sorts
    /// mb. A trial sort runs on a shallow copy of an item copy with a separate error collector. The
    /// index lookup below requires that this shallow copy holds the same line objects, so each
    /// line's Index before and after sorting can be paired. References in free-form formulas that
    /// are not visible at their new place are replaced in mb by the variable's value from
    /// mb.Variables, with an information message each.
    /// </summary>
    public static void ReplaceInvalidVariablesWhileSorting(Mengenberechnung mb, AvaError ae) {
        var origMb = (Mengenberechnung)mb.ItemCopy();
        var mbOrigPtr = new Dictionary<MbLine, string>();
        // Indexes are captured before the trial sort renumbers the shared lines.
        foreach (var line in origMb) {
            mbOrigPtr.Add(line, line.Index);
        }

        var mbTest = (Mengenberechnung)origMb.ShallowCopy();
        var ae2 = new AvaError("dummy");
        mbTest.SortByPosition(false, ae2);
        var mbTestPtr = new Dictionary<MbLine, string>();
        foreach (var line in mbTest) {
            mbTestPtr.Add(line, line.Index);
        }

        var indexTranslations = new SortedDictionary<string, string>();
        foreach (var line in mbOrigPtr) {
            indexTranslations.Add(line.Value, mbTestPtr[line.Key]);
        }

        var invalidRefs = new SortedDictionary<string, List<string>>();
        foreach (var line in mbTest) {
            if (line is MblFormel { Formula: FormelFrei } f) {
                var refs = LogicMb.GetReferences(f.FormulaContent, ae2);
                foreach (var reference in refs) {
                    // A reference counts as valid when it is among the variables visible at the
                    // line in the sorted copy.
                    if (mbTest.GetCurrentVariables(line.LineNumber).Contains(reference)) {
                        continue;
                    }

                    if (!invalidRefs.ContainsKey(line.Index)) {
                        invalidRefs.Add(line.Index, new List<string>());
                    }

                    invalidRefs[line.Index].Add(reference);
                }
            }
        }

        foreach (var line in mb) {
            if (line is MblFormel { Formula: FormelFrei } f) {
                // indexTranslations is keyed by the copy's indexes, which have to match mb's own
                // line indexes for this lookup.
                var newIndex = indexTranslations[line.Index];
                if (invalidRefs.TryGetValue(newIndex, out var value)) {
                    foreach (var reference in value) {
                        f.FormulaContent = LogicMb.ReplaceSpecificVariable(line.GetLineNumberOutput(MbType.Ausschreibung), f.FormulaContent, MbType.Ausschreibung, mb.Variables[reference], true, ae);
                        ae.OnError(line.Prefix, ErrorType.Information, $"Variable {reference} musste aufgrund der geänderten Sortierreihenfolge eingesetzt werden!");
                    }
                }
            }
        }

        mb.SortByPosition(false, ae);
    }

    /// <summary>
    /// Holds the parameters of an insertion and, when built with a calculation, whether a line of
    /// LineType may go before or after CurrentLineNumber; built without one, it only carries values
    /// for InsertLine and both flags stay false.
    /// </summary>
    public class InsertParams {
        public readonly MbLineType LineType;
        /// <summary>
        /// zum Einfuegen vor der aktuellen Zeile
        /// </summary>
        public bool CanInsertBeforeCurrentLine;
        /// <summary>
        /// zum Einfuegen nach der aktuellen Zeile
        /// </summary>
        public bool CanInsertAfterCurrentLine;

        /// <summary>
        /// Target line number; InsertLine lowers it by one when InsertBefore is set, and a second
        /// insert with the same instance lowers it again.
        /// </summary>
        public int CurrentLineNumber;

        public bool InsertBefore;
        public MbLine NewItem;
        /// <summary>
        /// Entries that are not MbLine are skipped by InsertLine.
        /// </summary>
        public List<object> NewPositions; //[MblPos, MblPos, ...]
        public readonly Mengenberechnung Mb;

        public InsertParams(Mengenberechnung mb = null, MbLineType lineType = null, int currentLine = 0) {
            if (mb == null) {
                return;
            }

            LineType = lineType;
            CurrentLineNumber = currentLine;
            CanInsertAfterCurrentLine = false;
            CanInsertBeforeCurrentLine = false;
            Mb = mb;

            SetInsertPossibilities();
        }

        /// <summary>
        /// Decides per line type; types not handled below, such as element lines, keep both flags
        /// false.
        /// </summary>
        private void SetInsertPossibilities() {
            switch (Mb.Type) {
            }

            //In Hauptberechnung keine Hbs einfuegen bei BA!!!!!
            if (LineType == MbLineType.Hilfsberechnung) {
                // Auxiliary lines can never be inserted through these flags, whatever the MbType.
                CanInsertBeforeCurrentLine = false;
                CanInsertAfterCurrentLine = false;
                return;
            }

            if (Mb.Type == MbType.Abrechnung && (LineType == MbLineType.Formel || LineType == MbLineType.Kommentar)) {
                var olderLineNumber = CurrentLineNumber - 1;
                CanInsertBeforeCurrentLine = olderLineNumber > 0 && Mb.CanInsertFormel(olderLineNumber);
                CanInsertAfterCurrentLine = Mb.CanInsertFormel(CurrentLineNumber);
                return;
            }

            // Otherwise these types may always follow the line, and may precede it whenever the
            // calculation has lines.
            if (LineType == MbLineType.Position || LineType == MbLineType.Titel || LineType == MbLineType.Kommentar || LineType == MbLineType.Formel) {
                CanInsertBeforeCurrentLine = Mb.Count > 0;
                CanInsertAfterCurrentLine = true;
                return;
            }

            // A subtotal needs formulas not yet summed inside a position block, at the line for
            // after, or at the previous line for before.
            if (LineType == MbLineType.Zwischensumme) {
                var olderLineNumber = CurrentLineNumber - 1;
                CanInsertBeforeCurrentLine = olderLineNumber >= 0 && Mb.CanInsertZwischenergebnis(olderLineNumber);
                CanInsertAfterCurrentLine = Mb.CanInsertZwischenergebnis(CurrentLineNumber);
            }
        }

        /// <summary>
        /// Enables an add control when the line type can go before or after currentLine; -1 for no
        /// line or a missing calculation disables it.
        /// </summary>
        public static bool EnableAddControl(Mengenberechnung mb, MbLineType lineType, int currentLine) {
            if (currentLine == -1 || mb == null) {
                return false;
            }

            Mengenberechnung.InsertParams ip = new(mb, lineType, currentLine);
            return ip.CanInsertAfterCurrentLine || ip.CanInsertBeforeCurrentLine;
        }
    }
}
