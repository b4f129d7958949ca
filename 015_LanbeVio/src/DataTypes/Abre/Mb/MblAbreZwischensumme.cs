/*
 * Represents a subtotal line in a billing that can carry a correction as a second subtotal in
 * UpdatedZwischensumme. When built from an MbA2063TeilErgebnis, it keeps the imported result in
 * DtrResult and turns a corrected part result or a corrected value into the correction.
 * UpdateResult refreshes the line and its correction, then SetCorrectionStatus drops a correction
 * that changes nothing or flags what differs. Without a correction, it compares the original and
 * corrected totals of the assigned lines.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;

namespace LanbeVio.DataTypes.Abre.Mb;

public class MblAbreZwischensumme : MblZwischensumme
{
    public Guid AbrechnungsId;
    /// <summary>
    /// Taken from the part result at construction and carried over by the copy constructor.
    /// </summary>
    public decimal DtrResult;
    public MblZwischensumme? UpdatedZwischensumme;
    public bool CreatedByCorrection;

    public MblAbreZwischensumme()
    {
        AbrechnungsId = Guid.NewGuid();
    }

    public MblAbreZwischensumme(MblAbreZwischensumme mz)
        : base(mz)
    {
        AbrechnungsId = mz.AbrechnungsId;
        DtrResult = mz.DtrResult;
        if (mz.UpdatedZwischensumme != null)
        {
            // The correction is duplicated through its Copy method and cast back to
            // MblZwischensumme.
            UpdatedZwischensumme = (MblZwischensumme)mz.UpdatedZwischensumme.Copy();
        }

        CreatedByCorrection = mz.CreatedByCorrection;
    }

    /// <summary>
    /// te.Result must have a value, since reading Value from an empty nullable throws. A corrected
    /// part result takes precedence over resultKor. resultKor alone produces a correction built
    /// from this line with only ErgebnisResult replaced, and with neither there is no correction.
    /// </summary>
    public MblAbreZwischensumme(MbA2063TeilErgebnis te, MbA2063TeilErgebnis? updatedTe, decimal? resultKor, int line) : base(te)
    {
        DtrResult = te.Result!.Value;
        LineNumber = line;
        if (updatedTe != null)
        {
            UpdatedZwischensumme = new MblZwischensumme(updatedTe) { LineNumber = line };
        }
        else
        {
            if (resultKor != null)
            {
                UpdatedZwischensumme = new MblZwischensumme(this)
                { ErgebnisResult = resultKor.Value };
            }
        }
    }

    public override bool IsCreatedByCorrection => CreatedByCorrection;

    public override string GetVar(bool ignoreUpdatedLines = false)
    {
        if (UpdatedZwischensumme == null || ignoreUpdatedLines)
        {
            return base.GetVar(ignoreUpdatedLines);
        }

        return UpdatedZwischensumme.GetVar(false);
    }

    /// <summary>
    /// true replaces any existing correction with one built from this line, with LineExtender
    /// raised by one; false removes the correction.
    /// </summary>
    public void SetUpdatedZwischensumme(bool set)
    {
        if (set)
        {
            UpdatedZwischensumme = new MblZwischensumme(this);
            UpdatedZwischensumme.LineExtender++;
        }

        else
        {
            UpdatedZwischensumme = null;
        }
    }

    public override void Update(MbLine mbl)
    {
        base.Update(mbl);
        // Base fields are always taken over; the correction comes only from another billing
        // subtotal.
        if (mbl is MblAbreZwischensumme mae)
        {
            UpdatedZwischensumme = mae.UpdatedZwischensumme;
        }
    }

    public override void UpdateResult(Mengenberechnung mb, bool ignoreUpdatedValue, AvaError ae)
    {
        // The base ignores updated values only when a correction exists; the correction itself is
        // always updated with false.
        base.UpdateResult(mb, UpdatedZwischensumme != null, ae);
        UpdatedZwischensumme?.UpdateResult(mb, false, ae);
        if (!mb.IgnoreUpdateCorrection)
        {
            SetCorrectionStatus(mb, ae);
        }
    }

    public override void SetNewLineNumber(int ln)
    {
        base.SetNewLineNumber(ln);
        if (UpdatedZwischensumme != null)
        {
            UpdatedZwischensumme.LineNumber = ln;
        }
    }

    public override void SetCorrectionStatus(Mengenberechnung mb, AvaError ae)
    {
        Correction.Reset();
        if (UpdatedZwischensumme != null)
        {
            //update == this -> delete correction
            if (ErgebnisResult == UpdatedZwischensumme.ErgebnisResult && Title == UpdatedZwischensumme.Title && GetVar(true) == GetVar(false))
            {
                UpdatedZwischensumme = null;
                Correction.Type = MblCorrection.LineType.Normal;
            }
            else
            {
                // Only result, title and var are compared here, so there are no unit, lz or akz
                // flags as on positions.
                Correction.Type = MblCorrection.LineType.OriginalLine;
                UpdatedZwischensumme.Correction.Type = MblCorrection.LineType.ReplaceLine;
                UpdatedZwischensumme.Correction.IsResultChanged = ErgebnisResult != UpdatedZwischensumme.ErgebnisResult;
                UpdatedZwischensumme.Correction.IsTextChanged = Title != UpdatedZwischensumme.Title;
                UpdatedZwischensumme.Correction.IsVarChanged = GetVar(true) != GetVar(false);
            }
        }

        // Without a correction, every assigned line except comments is updated, subtotals
        // included. Its original and corrected results are summed separately, each rounded to
        // three places away from zero. One line with original 2.0 and corrected 2.5 gives totals
        // 2.000 and 2.500, so IsResultChanged is set.
        if (UpdatedZwischensumme == null)
        {
            decimal original = 0;
            decimal updated = 0;
            if (AssignedLines != null)
            {
                foreach (var mbl in AssignedLines)
                {
                    if (mbl.LType == MbLineType.Kommentar)
                    {
                        continue;
                    }

                    // A failing line is reported and still adds its current results to both sums.
                    try
                    {
                        mbl.UpdateResult(mb, mb.IgnoreUpdatedValues, ae);
                    }
                    catch (Exception e)
                    {
                        ae.OnError(mbl.Prefix, ErrorType.Error, e.Message);
                    }

                    original = original + Math.Round(mbl.GetResult(true), 3, MidpointRounding.AwayFromZero);
                    updated = updated + Math.Round(mbl.GetResult(false), 3, MidpointRounding.AwayFromZero);

                }

                Correction.IsResultChanged = original != updated;

            }
        }
    }

    public override MbLine Copy()
    {
        return new MblAbreZwischensumme(this);
    }
        
    public override MbLine GetUpdatedMbl()
    {
        return UpdatedZwischensumme ?? this;
    }

    public override void RemoveUpdatedLine()
    {
        UpdatedZwischensumme = null;
    }

    public override void SetUpdatedMbl(MbLine mbl, AvaError ae)
    {
        if (mbl is not MblZwischensumme tabmz)
        {
            ae.OnError(mbl.Prefix, ErrorType.Error, "Korrektur kann nicht angewandt werden");
            return;
        }

        base.SetUpdatedMbl(mbl, ae);
        UpdatedZwischensumme = tabmz;
    }

    public override bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not MblAbreZwischensumme anderesZwischensumme)
        {
            return false;
        }

        return base.IsEqual(anderesZwischensumme) && AbrechnungsId == anderesZwischensumme.AbrechnungsId &&
               UpdatedZwischensummeIsEqual(anderesZwischensumme.UpdatedZwischensumme);
    }

    #region private Methoden

    /// <summary>
    /// Same rule as for positions: both corrections absent, only the other present and equal to
    /// this line, or both present and equal.
    /// </summary>
    private bool UpdatedZwischensummeIsEqual(MblZwischensumme? zwischensumme)
    {
        if (UpdatedZwischensumme == null && zwischensumme == null)
        {
            return true;
        }

        if (UpdatedZwischensumme == null && zwischensumme != null && zwischensumme.IsEqual(this))
        {
            return true;
        }

        return UpdatedZwischensumme != null && zwischensumme != null && UpdatedZwischensumme.IsEqual(zwischensumme);
    }
    #endregion

    /// <summary>
    /// Unlike IsEmpty, only the line's own fields are checked and the correction is ignored.
    /// </summary>
    public override bool NoContent()
    {
        return base.IsEmpty();
    }

    public override bool IsEmpty()
    {
        return base.IsEmpty() &&
               (UpdatedZwischensumme == null || UpdatedZwischensumme.IsEmpty());
    }
}
