/*
 * A subtotal line in a calculation sheet that gathers labour and other prices and costs from a
 * list of assigned lines. UpdateResult sums those values into private fields. Every getter returns
 * them rounded by KalkGlobals.ApplyRounding to DigitsK7Preis digits, and combined values are built
 * from the already rounded parts. The line reports its title as text and its Variable as
 * reference.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;

namespace LanbeVio.DataTypes.Kalkulation.K7Calc;

public class CalcLineZwischensumme : CalcLine
{
    public string Title;
    private decimal _preisLohn;
    private decimal _preisSonstiges;
    private decimal _kostenLohn;
    private decimal _kostenSonstiges;
    public string Variable;

    /// <summary>
    /// May be null: the constructor from MbA2063TeilErgebnis does not set it, and the copy
    /// constructor takes the source's reference.
    /// </summary>
    public List<CalcLine> AssignedLines;

    #region Getter
    public decimal PreisLohn
    {
        get
        {
            return KalkGlobals.ApplyRounding(_preisLohn, KalkGlobals.DigitsK7Preis);
        }
        set
        {
            _preisLohn = value;
        }
    }

    public decimal PreisSonstiges
    {
        get
        {
            return KalkGlobals.ApplyRounding(_preisSonstiges, KalkGlobals.DigitsK7Preis);
        }
        set
        {
            _preisSonstiges = value;
        }
    }

    /// <summary>
    /// Sums the already rounded parts and rounds the total again.
    /// </summary>
    public decimal PreisGesamt
    {
        get
        {
            return KalkGlobals.ApplyRounding(PreisLohn + PreisSonstiges, KalkGlobals.DigitsK7Preis);
        }
    }
    
    public decimal KostenLohn
    {
        get
        {
            return KalkGlobals.ApplyRounding(_kostenLohn, KalkGlobals.DigitsK7Preis);
        }
        set
        {
            _kostenLohn = value;
        }
    }

    public decimal KostenSonstiges
    {
        get
        {
            return KalkGlobals.ApplyRounding(_kostenSonstiges, KalkGlobals.DigitsK7Preis);
        }
        set
        {
            _kostenSonstiges = value;
        }
    }

    public decimal KostenGesamt
    {
        get
        {
            return KalkGlobals.ApplyRounding(KostenLohn + KostenSonstiges, KalkGlobals.DigitsK7Preis);
        }
    }

    /// <summary>
    /// Returns 0 when the total or Result is zero, so the division never divides by zero.
    /// </summary>
    public decimal PreisEh
    {
        get
        {
            if (PreisGesamt == 0 || Result == 0)
            {
                return 0;
            }
            return KalkGlobals.ApplyRounding(PreisGesamt / Result, KalkGlobals.DigitsK7Preis);
        }
    }

    public decimal KostenEh
    {
        get
        {
            if (KostenGesamt == 0 || Result == 0)
            {
                return 0;
            }
            return KalkGlobals.ApplyRounding(KostenGesamt / Result, KalkGlobals.DigitsK7Preis);
        }
    }

    /// <summary>
    /// Surcharge is rounded price minus rounded cost, for example PreisLohn 150 and KostenLohn 120
    /// give 30.
    /// </summary>
    public decimal ZuschlagLohn
    {
        get
        {
            return PreisLohn - KostenLohn;
        }
    }

    public decimal ZuschlagSonstiges
    {
        get
        {
            return PreisSonstiges - KostenSonstiges;
        }
    }

    #endregion Getter
    #region Construction, Destruction

    public CalcLineZwischensumme()
    {
        AssignedLines = [];
    }

    public CalcLineZwischensumme(CalcLineZwischensumme clz)
    {
        AssignValues(clz);
    }

    public override void Update(CalcLine cl)
    {
        if (cl is not CalcLineZwischensumme clz)
        {
            return;
        }
        AssignValues(clz);
    }

    /// <summary>
    /// Reads the rounded prices from the source, so the copy stores rounded values. AssignedLines
    /// is shared by reference, so adding to one line's list also changes the other's. Cost fields
    /// are not copied.
    /// </summary>
    private void AssignValues(CalcLineZwischensumme clz)
    {
        LineNumber = clz.LineNumber;
        Title = clz.Title;
        PreisLohn = clz.PreisLohn;
        PreisSonstiges = clz.PreisSonstiges;
        Variable = clz.Variable;
        AssignedLines = clz.AssignedLines;
    }

    /// <summary>
    /// Leaves prices and costs at zero until UpdateResult runs.
    /// </summary>
    public CalcLineZwischensumme(MbA2063TeilErgebnis mbi)
    {
        Title = mbi.Comment;
        Variable = mbi.Variable;
    }
    
    #endregion Construction, Destruction

    #region Access

    public override CalcLineType LType => CalcLineType.Zwischensumme;
    public override string Text => Title;
    public override string Ansatz => "";
    public override string Ref => Variable;
    /// <summary>
    /// Result is 0 for this line type, and PreisEh and KostenEh use it as their divisor.
    /// </summary>
    public override decimal Result => 0;
    
    #endregion Access

    #region Collection

    /// <summary>
    /// Compares title, prices and Variable only, so lines that differ in cost, line number or
    /// assigned lines can still be equal.
    /// </summary>
    public override bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not CalcLineZwischensumme clz)
        {
            return false;
        }
        
        return Title == clz.Title && PreisLohn == clz.PreisLohn && PreisSonstiges == clz.PreisSonstiges && PreisGesamt == clz.PreisGesamt &&
               Variable == clz.Variable;
    }

    /// <summary>
    /// A line without a title counts as empty, whatever its amounts are.
    /// </summary>
    public override bool IsEmpty()
    {
        return string.IsNullOrEmpty(Title);
    }

    #endregion Collection

    #region Helpers

    /// <summary>
    /// Only CalcLineRechenzeile entries are added and other line types are skipped. For example,
    /// two such lines with PreisLohn 10 and 5 give PreisLohn 15. A null list resets all four values
    /// to 0.
    /// </summary>
    public override void UpdateResult(CalcLineCol calCol, AvaError ae)
    {
        var pl = 0.0m;
        var ps = 0.0m;
        var kl = 0.0m;
        var ks = 0.0m;

        if (AssignedLines != null)
        {
            foreach (var cl in AssignedLines)
            {
                if (cl is not CalcLineRechenzeile clr)
                {
                    continue;
                }

                pl += clr.PreisLohn;
                ps += clr.PreisSonstiges;
                kl += clr.KostenLohn;
                ks += clr.KostenSonstiges;
            }
        }

        // The new sums replace the previous values rather than adding to them.
        PreisLohn = pl;
        PreisSonstiges = ps;
        KostenLohn = kl;
        KostenSonstiges = ks;
    }

    #endregion Helpers
}
