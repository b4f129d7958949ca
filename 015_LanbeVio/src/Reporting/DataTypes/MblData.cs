/*
 * Holds one printable row of a measurement protocol as display strings plus a few flags. Each
 * constructor fills the row from a different source: a position with a given result, an `MbLine`
 * (with mode-dependent handling of formula and helper lines), one component of an element formula,
 * a detail row, or an A2063 item. `InitCorrection` is called afterwards to mark struck-out or
 * changed fields. `IsContentEqual` compares the printed texts of two rows.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.Logics;
using LanbeVio.Logics.Ifc;
using System.Linq;

namespace LanbeVio.Reporting.DataTypes;

public class MblData
{
    #region (Fields)
    public int Id;
    public MbLineType Type;
    #endregion

    #region (Properties)
    public string Number { get; set; }

    public string Akz { get; set; }

    public string Lz { get; set; }

    public string T => Type.ShortDisplay;

    public string? Kommentar { get; set; }

    public string Text { get; set; }

    public string Ergebnis { get; set; }

    public decimal ErgebnisValue { get; set; }

    public string? Einheit { get; set; }

    public string? Var { get; set; }

    public string? Preis { get; set; }

    public bool Strikeout { get; set; }
    public bool IsResultCorrection { get; set; }
    public bool IsLzCorrection { get; set; }
    public bool IsAkzCorrection { get; set; }
    public bool IsTextCorrection { get; set; }
    public bool IsEhCorrection { get; set; }
    public bool IsVarCorrection { get; set; }

    public bool IsVirtualSumLine { get; set; }
    public int PositionGroup { get; set; }
    #endregion

    #region Crt
    /// <summary>
    /// Position header row. `Id` stays 0, and `Lz`, `Var` and `Preis` stay null.
    /// </summary>
    public MblData(Position pos, string akz, decimal result, DruckParams dp)
    {
        Number = pos.PrintPosNumber(false);
        Type = MbLineType.Position;
        Text = pos.Stichwort;
        Kommentar = "";
        Einheit = EinheitClass.ToString(pos.Einheit);
        Ergebnis = result.DecimalToString(dp.NfpMengen);
        ErgebnisValue = result;
        Akz = akz;
    }

    public MblData(MbLine mbl, decimal? preis, DruckParamsMbProtocol dp, bool ignoreUpdatedValue = true, int offsetSkippedLine = 0)
    {
        // `Id` and `Number` both shift back by `offsetSkippedLine`, so numbering stays contiguous
        // after skipped lines. Example: LineNumber 5, offset 1, LineJump 10, StartLine 10 gives Id
        // 4 and Number (5-1-1)*10+10 = 40.
        Id = mbl.LineNumber - offsetSkippedLine;
        Type = mbl.LType;
        Kommentar = mbl.GetKommentar(ignoreUpdatedValue);
        // Title rows and virtual sum lines get an empty number.
        if ((mbl.LType != MbLineType.Titel) && ((mbl is not MblPosition pos) || (!pos.IsVirtualSumLine)))
            Number = ((mbl.LineNumber - offsetSkippedLine - 1) * dp.LineJump + dp.StartLine).ToString();
        else
            Number = "";
        Akz = mbl.GetAkz(ignoreUpdatedValue);
        Lz = mbl.GetLz(ignoreUpdatedValue);
        Text = mbl.GetPrintText();
        // Comment and title rows keep `ErgebnisValue` at 0.
        if ((mbl.LType == MbLineType.Kommentar) || (mbl.LType == MbLineType.Titel))
            Ergebnis = "";
        else
        {
            Ergebnis = mbl.GetResult(ignoreUpdatedValue).DecimalToString(dp.NfpMengen);
            ErgebnisValue = mbl.GetResult(ignoreUpdatedValue);
        }
        Einheit = mbl.GetEinheit(ignoreUpdatedValue);
        Var = mbl.GetVar(ignoreUpdatedValue);
        // A null price stays null, so the price column prints empty instead of a zero.
        Preis = preis == null ? null : ((decimal)preis).DecimalToString(dp.NfpPreise);
        IsVirtualSumLine = mbl is MblPosition p && p.IsVirtualSumLine;

        // In Sum mode a formula row shows its first print storage as text and its second as AKZ,
        // and clears comment and variable. In Default mode the first storage goes to `Lz` instead.
        // Other modes keep the values read above.
        if (mbl is MblFormel formel)
        {
            if (dp.Mode == Config.Datatypes.PrintEnums.MbProtocolMode.Sum)
            {
                Text = formel.PrintStorage1;
                Akz = formel.PrintStorage2;
                Kommentar = "";
                Var = "";
            }
            else if (dp.Mode == Config.Datatypes.PrintEnums.MbProtocolMode.Default)
            {
                Lz = formel.PrintStorage1;
                Akz = formel.PrintStorage2;
            }
            // Temporary formulas get type None, so `T` shows that type's short display.
            if (formel.IsTemporary)
                Type = MbLineType.None;
        }
        else if (mbl is MblHilfsberechnung hb)
        {
            if (dp.Mode == Config.Datatypes.PrintEnums.MbProtocolMode.Default)
                Lz = hb.PrintStorage1;
        }
    }

    /// <summary>
    /// Row for component `i` of the "Ergebnis" entry. `Id` is offset by `i` so the components
    /// follow the formula line, and the comment column carries the component's IFC GUID.
    /// </summary>
    public MblData(MblElementFormel mef, int i)
    {
        Id = mef.LineNumber + i;
        Type = MbLineType.Komponente;
        Kommentar = IfcGuid.ToIfcGuid(mef.McValues["Ergebnis"].Components[i].IfcGuid);
        Number = "";
        Akz = "";
        Lz = "";
        Text = mef.McValues["Ergebnis"].Components[i].Name;
        Ergebnis = mef.McValues["Ergebnis"].Components[i].Value;
        // The numeric value is parsed back from the component's result string.
        ErgebnisValue = Ergebnis.StringToDecimalInternal();
        Einheit = "";
        Var = "";
    }

    public MblData(MbLine mbl, string[] detailRow, int rowIndex)
    {
        Id = mbl.LineNumber + rowIndex;
        Type = MbLineType.Komponente;
        Number = "";
        Akz = "";
        Lz = "";
        Kommentar = "";
        Einheit = "";
        Var = "";
        Ergebnis = "";
        // Empty cells are dropped before joining with two spaces, so for example {"a", "", "b"}
        // prints as "a  b".
        string[] detailInfo = detailRow.Where(s => !string.IsNullOrEmpty(s)).ToArray();
        Text = string.Join("  ", detailInfo);
    }

    /// <summary>
    /// `Type` stays None, and `Number`, `Text` and `Ergebnis` stay null, when the item type is not
    /// handled or the item's class does not match its type.
    /// </summary>
    public MblData(string akz, MbA2063Item mbItem, DruckParams dp)
    {
        Akz = akz;
        Type = MbLineType.None;
        switch (mbItem.Type)
        {
            case MbItemType.Hilfsergebnis:
            case MbItemType.Ergebnis:
                if (mbItem is MbA2063FormelErgebnis fe)
                {
                    Type = MbLineType.Formel;
                    Text = fe.Formula.ToString();
                    Kommentar = fe.Anmerkung;
                    Ergebnis = fe.Result.Value.DecimalToString(dp.NfpMengen);
                    ErgebnisValue = fe.Result.Value;
                    Var = fe.Variable;
                }
                break;
            case MbItemType.Teilergebnis:

                if (mbItem is MbA2063TeilErgebnis te)
                {
                    Type = MbLineType.Zwischensumme;
                    Ergebnis = te.Result.Value.DecimalToString(dp.NfpMengen);
                    ErgebnisValue = te.Result.Value;
                    Var = te.Variable;
                    Text = te.Comment;
                }
                break;
            case MbItemType.Kommentar:
                if (mbItem is MbA2063Kommentar k)
                {
                    Type = MbLineType.Kommentar;
                    Ergebnis = "";
                    Text = k.Comment;
                }
                break;
            default:
                break;
        }
    }
    #endregion Crt

    #region (Korrektur)

    /// <summary>
    /// Original lines of a correction are struck through and carry no change flags. All other lines
    /// copy the change flags from the correction.
    /// </summary>
    public void InitCorrection(MbLine mbl, bool summenblatt = false)
    {
        Strikeout = mbl.Correction.Type == MblCorrection.LineType.OriginalLine;
        if (!Strikeout)
        {
            IsAkzCorrection = mbl.Correction.IsAkzChanged;
            IsLzCorrection = mbl.Correction.IsLzChanged;
            IsTextCorrection = mbl.Correction.IsTextChanged;
            IsVarCorrection = mbl.Correction.IsVarChanged;
            IsEhCorrection = mbl.Correction.IsEhChanged;
            IsResultCorrection = mbl.Correction.IsResultChanged;
            // On a summary sheet a formula row's text counts as changed when `Lz` or `Akz`
            // changed. This replaces the text flag copied just above.
            if (summenblatt && (mbl is MblFormel))
            {
                IsTextCorrection = mbl.Correction.IsLzChanged || mbl.Correction.IsAkzChanged;
            }
        }
    }

    /// <summary>
    /// Strikeout does not count as a correction here.
    /// </summary>
    public bool IsCorrected => IsAkzCorrection || IsLzCorrection || IsTextCorrection || IsVarCorrection || IsEhCorrection || IsResultCorrection;
    #endregion

    /// <summary>
    /// Compares only the printed strings. `Id`, `Type`, `ErgebnisValue` and the correction flags
    /// are ignored.
    /// </summary>
    public bool IsContentEqual(MblData md)
    {
        return Akz == md.Akz &&
               Lz == md.Lz &&
               Kommentar == md.Kommentar &&
               Text == md.Text &&
               Einheit == md.Einheit &&
               Var == md.Var &&
               Ergebnis == md.Ergebnis &&
               Preis == md.Preis;
    }
}
