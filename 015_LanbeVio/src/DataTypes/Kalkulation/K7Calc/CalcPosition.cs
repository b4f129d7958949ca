/*
 * Wraps a single position for calculation, either as a reference to a project Position or as
 * stand-alone K7Data. Most descriptive getters read the Position when one is referenced and
 * otherwise fall back to K7. Labour and other amounts come only from K7, and unit and total prices
 * are derived from them by rounding up to cents. SetPosRef rebinds the position, and the
 * collection attaches K7 to it afterwards.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.DataTypes.Kalkulation.K7Calc;

public class CalcPosition : IAvaCollectionItem
{
    /// <summary>
    /// Set by the collection initializers: from whether the Position has a unit, or always true for
    /// K7-only entries.
    /// </summary>
    public bool IsCalcAble;
    public K7Data K7;
    private Position _posRef;

    public string PosIndexImport;

    #region Getter

    /// <summary>
    /// Is 0 whenever K7 is missing or empty, even if a Position is referenced.
    /// </summary>
    public decimal Lohn
    {
        get
        {
            if (!K7Exists)
            {
                return 0;
            }

            return K7.GetLohn(false);
        }
    }

    public decimal Sonstiges
    {
        get
        {
            if (!K7Exists)
            {
                return 0;
            }

            return K7.GetSonstiges(false);
        }
    }

    public Position PosRef => _posRef;

    /// <summary>
    /// Assumes K7 is set whenever no Position is referenced.
    /// </summary>
    public string PosNumber
    {
        get
        {
            return _posRef != null ? _posRef.PrintPosNumber(false, "Z", false) : K7.PosNumber;
        }
    }

    public string Stichwort
    {
        get
        {
            if (_posRef == null)
            {
                return K7.Stichwort;
            }

            return _posRef.GetStichwortWithLuecke();
        }
    }

    public bool K7Exists
    {
        get
        {
            return K7 != null && !K7.IsEmpty();
        }
    }

    public decimal Menge
    {
        get
        {
            if (_posRef == null)
            {
                return K7.Menge;
            }

            // A Position without a quantity gives 0. The sum uses default rounding settings and no
            // group or measurement type filter.
            return _posRef.Menge?.GetSum(_posRef.Einheit, new SettingsMengenRounding(), (LanbeVio.Logics.Calculations.CalcEnums.ICalcGroup)null, null, null, Pos.Menge.MType.None) ?? 0;
        }
    }

    public string Einheit
    {
        get
        {
            if (_posRef == null)
            {
                return K7.Einheit;
            }

            return _posRef.Einheit?.ToString() ?? "";
        }
    }

    //Zwischensumme,EP GAEB
    public decimal Einheitspreis
    {
        get
        {
            // Rounds up to whole cents. For example, Lohn 10.123 and Sonstiges 2.001 give 12.124,
            // then 1212.4 rounds up to 1213, giving 12.13. Math.Ceiling rounds negative values
            // toward zero.
            return (Math.Ceiling((Lohn + Sonstiges) * 100)) / 100;
        }
    }

    //Zwischensumme,GP GAEB
    public decimal Positionspreis
    {
        get
        {
            // Rounds the product up to cents. For example, 12.13 × 3.5 = 42.455 gives 42.46.
            return (Math.Ceiling(Einheitspreis * Menge * 100)) / 100;
        }
    }

    /// <summary>
    /// The key is the Position's PosIndex when one is referenced, otherwise K7's own index, so it
    /// changes after SetPosRef.
    /// </summary>
    public string Index
    {
        get
        {
            if (_posRef == null)
            {
                return K7.Index;
            }

            return _posRef.PosIndex;
        }
    }

    public string TextIndex
    {
        get
        {
            if (_posRef == null)
            {
                return "";
            }

            return _posRef.TextIndex;
        }
    }

    public string TextIndexWithoutLb
    {
        get
        {
            if (_posRef == null)
            {
                return "";
            }

            return _posRef.TextIndexWithoutLb;
        }
    }

    public string Og { get; set; }

    public string Hg { get; set; }

    public string Mfv { get; set; }

    #endregion Getter
    #region Collection

    public bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not CalcPosition clp)
        {
            return false;
        }
        // Positions match only on the same Position instance; a missing K7 matches only a missing K7.
        return (_posRef == clp._posRef) &&
               (K7 == null ? clp.K7 == null : K7.IsEqual(clp.K7));
    }

    #endregion Collection
    #region Construction, Destruction

    public CalcPosition(Position pos)
    {
        _posRef = pos;
        K7 = null;
    }

    public CalcPosition(K7Data k7)
    {
        _posRef = null;
        K7 = k7;
    }

    #endregion Construction, Destruction
    #region Access

    /// <summary>
    /// Only the Position reference changes and K7 stays attached. Getters that read the Position
    /// read the new instance from then on.
    /// </summary>
    public void SetPosRef(Position oldToNew)
    {
        _posRef = oldToNew;
    }

    #endregion Access
}
