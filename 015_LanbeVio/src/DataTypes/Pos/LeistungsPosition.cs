/*
 * Extends a position with a cost group, variant, assignment sign and two AvaDateTime dates, and
 * decides through its AltPosInfo entries whether it takes part in a calculation group. Copies go
 * through the copy constructor, which runs the base copy and then
 * UpdateLeistungspositionPerLeistungsposition to take over the added fields and a copy of
 * AltPosInfo. There are two kinds of comparison. The IsEqual override just returns a yes or no for
 * collection equality. The project-aware IsEqual and IsEqualOgUnited run every check, report each
 * difference to an AvaError as a warning or an error, and return the combined result.
 */
using System.Text;
using System.Xml.Serialization;
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using static LanbeVio.Logics.Calculations.CalcEnums;
using static LanbeVio.DataTypes.Project.Spiegel.Variantengruppe;

namespace LanbeVio.DataTypes.Pos;

/// <summary>
/// Objekt, das die Leistungsposition zusätzlich zum reinen Position-ts erweitert (feste Eigenschaft einer Leistungsposition)
/// </summary>

[Serializable]
public class LeistungsPosition : Position
{
    /// <summary>
    /// Kostengruppe starts as null in every non-copy constructor, while the string fields below
    /// start empty.
    /// </summary>
    public string Kostengruppe;
    public string Variante;
    public string Zuordnungszeichen;
    public AvaDateTime BzpStartDate;
    public AvaDateTime BzpEndDate;

    public LeistungsPosition()
    {
        Kostengruppe = null;
        Variante = "";
        Zuordnungszeichen = "";
        BzpStartDate = new AvaDateTime(false);
        BzpEndDate = new AvaDateTime(false);
    }

    public LeistungsPosition(Hauptgruppe selectedHg, Obergruppe selectedOg, Lb.Leistungsbuch lbNumber) :
        this()
    {
        Hauptgruppe = selectedHg;
        Obergruppe = selectedOg;
        Leistungsbuch = lbNumber;
    }

    /// <summary>
    /// Conversions from a plain Position or a PositionsIndexClass keep the base data and give the
    /// added fields the same defaults as the parameterless constructor.
    /// </summary>
    public LeistungsPosition(Position p) : base(p)
    {
        Kostengruppe = null;
        Variante = "";
        Zuordnungszeichen = "";
        BzpStartDate = new AvaDateTime(false);
        BzpEndDate = new AvaDateTime(false);
    }

    public LeistungsPosition(PositionsIndexClass pi) : base(pi)
    {
        Kostengruppe = null;
        Variante = "";
        Zuordnungszeichen = "";
        BzpStartDate = new AvaDateTime(false);
        BzpEndDate = new AvaDateTime(false);
    }

    public LeistungsPosition(LeistungsPosition lp) : base(lp)
    {
        UpdateLeistungspositionPerLeistungsposition(lp);
    }

    /// <summary>
    /// Builds the letter code in the fixed order W, G, R, so an essential Regie position gives "WR"
    /// and no flag gives an empty string; this matches GetWgrString called with the same three
    /// flags.
    /// </summary>
    public string GetWgr()
    {
        var sb = new StringBuilder();

        if (IsWesentlichePosition)
            sb.Append('W');

        if (IsGarantiePosition)
            sb.Append('G');

        if (IsRegiePosition)
            sb.Append('R');

        return sb.ToString();
    }

    /// <summary>
    /// checks if position is allowed to be calculated in the given parameter
    /// </summary>
    /// <param name="cg">parameter to choose to calculate positions in Leistungsverzeichnis, alt-pos, etc.</param>
    public override bool IsPosInCalcGroup(List<ICalcGroup> cg)
    {
        // Only the first group is looked at. A variant group whose Nummer has no AltPosInfo entry
        // admits the position at once, whatever its Art: group 3 with no entry 3 returns true.
        var vgNormAp = cg.FirstOrDefault() as Variantengruppe;

        if (vgNormAp != null)
        {
            if (false && Art == PosArt.Eventualposition) // no Alpo variant groups in this version
            {
                return false;
            }

            if (!AltPosInfo.Contains(vgNormAp.Nummer))
                return true;
        }

        // With no group, meaning an empty list or a null first entry, only normal positions count;
        // a null list throws from FirstOrDefault.
        if (cg.FirstOrDefault() == null)
            return Art == PosArt.Normalposition;

        // An AltPosInfo entry under the group's Index decides by its IsTurnedOn flag; failing
        // that, the position is admitted only when EinheitClass.IsSet reports no unit.
        if (AltPosInfo.Contains(cg.FirstOrDefault()?.Index))
            return AltPosInfo[cg.FirstOrDefault()?.Index].IsTurnedOn;

        return !EinheitClass.IsSet(Einheit);
    }

    #region UpdateFunctions

    public override Position Copy()
    {
        return new LeistungsPosition(this);
    }

    public override bool IsOptional()
    {
        return Art == PosArt.Eventualposition;
    }

    public void UpdateLeistungspositionPerLeistungsposition(LeistungsPosition lp)
    {
        UpdatePosition(lp);

        Kostengruppe = lp.Kostengruppe;
        Variante = lp.Variante;
        Zuordnungszeichen = lp.Zuordnungszeichen;
        // The dates are rebuilt through the AvaDateTime constructor and AltPosInfo through
        // ItemCopy, instead of assigning the source's objects.
        BzpStartDate = new AvaDateTime(lp.BzpStartDate);
        BzpEndDate = new AvaDateTime(lp.BzpEndDate);
        AltPosInfo = (PositionAlternativeCollection)lp.AltPosInfo.ItemCopy();
    }

    public void UpdateLeistungspositionPerPositionstext(Positionstext pt, int contentId)
    {
        ContentId = contentId;
        UpdatePositionPerPositionstext(pt, contentId);

        PositionstextContent ptc = pt.GetContentObject(contentId);
        // The keyword gap is kept only if the chosen text content has a short-text gap; otherwise
        // it is cleared to null.
        Stichwortluecke = ptc.KurztextlueckeExists ? Stichwortluecke : null;
    }

    #endregion

    #region EqualFunctions
    public override bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not LeistungsPosition lp)
            return false;

        
        // Quantities match when both are null or when Menge.IsEqual agrees; units are compared by
        // their string form, so two null units are equal.
        return base.IsEqual(lp) &&
               lp.Stichwort == Stichwort &&
               (lp.Menge == null || Menge == null ? lp.Menge == null && Menge == null : lp.Menge.IsEqual(Menge)) &&
               Equals(lp.Einheit?.ToString(), Einheit?.ToString()) &&
               Equals(lp.TaxId, TaxId) &&
               Equals(lp.Zuordnungszeichen, Zuordnungszeichen) &&
               Equals(lp.Kostengruppe, Kostengruppe);
    }

    public bool IsEqual(ProjectConfig prjConfig, LeistungsPosition newLp, AvaError ae, bool complementTextCheck)
    {
        // Every check runs even after a mismatch, so each difference is reported to ae, and the
        // result is false if any check failed.
        var isEqual = true;

        // Because && binds tighter than ||, keywords without '*' are compared trimmed. With '*',
        // each side has its asterisk replaced by its own gap, and only the new side is trimmed:
        // "Wand * cm" with gap "12" on both sides matches. A null gap simply removes the asterisk.
        if (!Stichwort.Contains('*') && newLp.Stichwort.Trim() != Stichwort.Trim() ||
              Stichwort.Contains('*') && 
              newLp.Stichwort.Replace("*", $"{newLp.Stichwortluecke}").Trim() != Stichwort.Replace("*", Stichwortluecke))
        {
            // With complementTextCheck the keyword difference still makes the result false but is
            // not reported.
            if (!complementTextCheck)
            {
                ae.OnError(PrintPrefix(false, "Z"), ErrorType.Warning,
                    Properties.Resources.LeistungsPosition_IsEqualStichwortDifferent, Stichwort, newLp.Stichwort);
            }

            isEqual = false;
        } 

        // A missing new quantity is not a difference. Otherwise both sums use the project rounding
        // when it is enabled, else the default calculation rounding, and a missing current
        // quantity is shown as "-".
        if (newLp.Menge != null && 
            (Menge == null || 
            newLp.Menge.GetSum(newLp.Einheit, prjConfig.Mro.EnableRound ? prjConfig.Mro : SettingsMengenRounding.DefaultCalcRounding) != 
            Menge.GetSum(Einheit, prjConfig.Mro.EnableRound ? prjConfig.Mro : SettingsMengenRounding.DefaultCalcRounding)))
        {
            ae.OnError(PrintPrefix(false, "Z"), ErrorType.Warning,
                Properties.Resources.LeistungsPosition_IsEqualMengeDifferent, Menge != null ? (object)Menge.GetSum(Einheit, prjConfig.Mro.EnableRound ? prjConfig.Mro : SettingsMengenRounding.DefaultCalcRounding) : "-",
                newLp.Menge.GetSum(newLp.Einheit, new SettingsMengenRounding()));

            isEqual = false;
        }

        if (!EinheitClass.IsEqual(newLp.Einheit, Einheit))
        {
            if (!complementTextCheck)
            {
                ae.OnError(PrintPrefix(false, "Z"), ErrorType.Warning,
                    Properties.Resources.LeistungsPosition_IsEqualEinheitDifferent, Einheit.ToString(), newLp.Einheit.ToString());
            }

            isEqual = false;
        }

        // Tax differences are reported even under complementTextCheck.
        if (newLp.TaxId != TaxId)
        {
            ae.OnError(PrintPrefix(false, "Z"), ErrorType.Warning,
                Properties.Resources.LeistungsPosition_IsEqualTaxIdDifferent, TaxId, newLp.TaxId);

            isEqual = false;
        }

        return isEqual;
    }

    public bool IsEqualOgUnited(LeistungsPosition newLp, AvaError ae)
    {
        var isEqual = true;

        // Reports errors instead of warnings and does not compare the keyword when the new
        // position is an Og.
        if(newLp.Typ != PosTyp.Og && newLp.Stichwort != Stichwort)
        {
            ae.OnError(PrintPrefix(false, "Z"), ErrorType.Error,
                Properties.Resources.LeistungsPosition_IsEqualStichwortDifferent, Stichwort, newLp.Stichwort);

            isEqual = false;
        }

        // Units compare by string form, so null on both sides matches, and a null unit is printed
        // as an empty string.
        if(newLp.Einheit?.ToString() != Einheit?.ToString())
        {
            ae.OnError(PrintPrefix(false, "Z"), ErrorType.Error,
                Properties.Resources.LeistungsPosition_IsEqualEinheitDifferent, Einheit?.ToString() ?? "", newLp.Einheit?.ToString() ?? "");

            isEqual = false;
        }

        if(newLp.TaxId != TaxId)
        {
            ae.OnError(PrintPrefix(false, "Z"), ErrorType.Error,
                Properties.Resources.LeistungsPosition_IsEqualTaxIdDifferent, TaxId, newLp.TaxId);

            isEqual = false;
        }

        return isEqual;
    }

    #endregion

    #region Getter

    /// <summary>
    /// Static counterpart of GetWgr for flags held outside a position: (true, true, false) gives
    /// "WG".
    /// </summary>
    public static string GetWgrString(bool w, bool g, bool r)
    {
        var sb = new StringBuilder();

        if (w)
            sb.Append('W');

        if (g)
            sb.Append('G');

        if (r)
            sb.Append('R');

        return sb.ToString();
    }
    #endregion
}
