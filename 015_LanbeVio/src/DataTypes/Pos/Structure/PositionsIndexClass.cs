/*
 * Identifies a position in a structured service specification by adding an optional Hauptgruppe,
 * an optional Obergruppe and a Mehrfachkennzahl around the text index held by TextIndexClass. The
 * parsing constructor splits a position string into these parts, using where its first dot falls
 * and the group lists of an ILvManagement, and passes the remainder to SetTextIndexFromString.
 * From the parts the class builds several strings: PosIndex, which is the key used by Index and
 * IsEqual; padded and dot-free forms; and the display form of PrintPosNumber, which follows the
 * dot flags in Globals. GetLevel, GetPosTypLp and the GetBasePosition overloads treat the parts as
 * a hierarchy, so they can build a copy cut down to a higher level and print it.
 */
using System;
using System.Text;
using static LanbeVio.Logics.LogicItemLoad;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Pos.Structure;

/// <summary>
    /// Structure online (V23) of position
    /// </summary>
[Serializable]
public class PositionsIndexClass : TextIndexClass
{
    /// <summary>
    /// Structure of position
		/// </summary>
    /// <remarks>Used instead of Gewerk but does not include the Vergabestruktur</remarks>
    public Hauptgruppe? Hauptgruppe;

    /// <summary>
    /// To distinguish from the same position number in other sub-posts, there is a kind of index.
    /// </summary>
    public string Mehrfachkennzahl;

    /// <summary>
    /// Structure of position.
		/// </summary>
    /// <remarks>Used instead of Bereich but does not include the Vergabestruktur</remarks>
    public Obergruppe? Obergruppe;

    /// <summary>
    /// Gets the pos index.
    /// </summary>
    public string PosIndex
    {
        get
        {
                // Starts from the inherited TextIndex string, then puts group numbers in front and
                // the Mehrfachkennzahl at the end.
                var posIndex = new StringBuilder(TextIndex);
                // A Hauptgruppe-only position, meaning no Leistungsgruppe and no Obergruppe
                // according to GetPosTypLp, is written as its number, then "##" in the Obergruppe
                // slot, then the text index, with no Mehrfachkennzahl; the parsing constructor and
                // IsOgUnitedIndex both look for that marker.
                if (Typ == PosTyp.Hg)
                {
                    posIndex.Insert(0, "##");
                    posIndex.Insert(0, Hauptgruppe.Nummer);
                    return posIndex.ToString();
                }
                // Each Insert goes to index 0, so the Obergruppe is inserted first and the
                // Hauptgruppe ends up leftmost, giving Hauptgruppe, Obergruppe, text index.
                if (Obergruppe != null)
                    posIndex.Insert(0, Obergruppe.Nummer);
                if (Hauptgruppe != null)
                    posIndex.Insert(0, Hauptgruppe.Nummer);
                // Two positions with the same groups and text index but a different
                // Mehrfachkennzahl get different keys, which IsEqual relies on.
                posIndex.Append(Mehrfachkennzahl);
                return posIndex.ToString();
            }
    }

    /// <summary>
    /// Gets the unted pos index.
    /// </summary>
    public string UnitedPosIndex => new PositionsIndexClass(this) { Obergruppe = null, Leistungsbuch = null }.PosIndex;

    /// <summary>
    /// Get/set position type.
    /// </summary>
    public override PosTyp Typ => GetPosTypLp();

    /// <summary>
    /// Gets the pos index ohne lb with front blanks.
    /// </summary>
    public string PosIndexWithoutLbWithFrontBlanks
    {
        get
        {
                var s = new StringBuilder();
                // A missing Hauptgruppe adds two blanks, and two more are added when the
                // Obergruppe is missing as well; a missing Obergruppe under a present Hauptgruppe
                // adds none. Example: Obergruppe "02" without a Hauptgruppe gives "  02…", and no
                // groups at all gives four blanks.
                if (Hauptgruppe == null) s.Append("  ");
                if (Hauptgruppe == null && Obergruppe == null) s.Append("  ");
                // Goes through the virtual property, so a derived override changes this form too.
                s.Append(PosIndexWithoutLb);
                return s.ToString();
            }
    }

    /// <summary>
    /// Gets the pos index ohne lb.
    /// </summary>
    public virtual string PosIndexWithoutLb => GetPosIndexWithoutLb();

    /// <summary>
    /// Gets the pos index B2063.
    /// </summary>
    public string PosIndexB2063
    {
        get
        {
                // Uses the same padding rule as PosIndexWithoutLbWithFrontBlanks, but calls
                // GetPosIndexWithoutLb directly, so an override of PosIndexWithoutLb does not
                // affect it.
                var front = "";
                if (Hauptgruppe == null) front = "  ";
                if (Hauptgruppe == null && Obergruppe == null) front += "  ";
                var end = "";
                // Only an UngeteiltePosition gets a trailing "0"; every other type gets nothing
                // appended.
                if (Typ == PosTyp.UngeteiltePosition)
                    end = "0";
                return front + GetPosIndexWithoutLb() + end;
            }
    }

    private string GetPosIndexWithoutLb()
    {
            // Joins every part without separators and without the Leistungsbuch number; a null
            // group adds nothing and null string parts format as empty. Example: Hauptgruppe "01",
            // Obergruppe "02", Leistungsgruppe "12", Unterleistungsgruppe "34" and the rest empty
            // give "01021234".
            return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}",
                                 Hauptgruppe != null ? Hauptgruppe.Nummer : "",
                                 Obergruppe != null ? Obergruppe.Nummer : "",
                                 Leistungsgruppe,
                                 Unterleistungsgruppe,
                                 UUnterleistungsgruppe,
                                 UuUnterleistungsgruppe,
                                 UuuUnterleistungsgruppe,
                                 Grundpositionsnummer,
                                 Folgepositionsnummer,
                                 Mehrfachkennzahl);
        }

    /// <summary>
    /// Initializes a new instance of the <see cref="PositionsIndexClass" /> class.
    /// </summary>
    protected PositionsIndexClass()
    {
        // Starts without groups and with an empty Mehrfachkennzahl, so the string builders append
        // "" instead of null.
        InitializeDefaultValues();
    }

    /// <summary>
    /// Gets the pos index by calc level.
    /// </summary>
    public string GetPosIndexByCalcLevel(int calcLevel)
    {
            // Levels start at 1 and count only the parts that are present, so one calcLevel can
            // select different types. With no Hauptgruppe, level 1 is the Obergruppe; with neither
            // group and Leistungsgruppe "12", level 1 is the Leistungsgruppe.
            var level = 1;
            if (Hauptgruppe != null)
            {
                if (calcLevel == level)
                    return GetBasePositionPosIndexString(PosTyp.Hg);
                level++;
            }
            if (Obergruppe != null)
            {
                if (calcLevel == level)
                    return GetBasePositionPosIndexString(PosTyp.Og);
                level++;
            }
            if (!string.IsNullOrEmpty(Leistungsgruppe))
            {
                if (calcLevel == level)
                    return GetBasePositionPosIndexString(PosTyp.Lg);
                level++;
            }
            if (!string.IsNullOrEmpty(Unterleistungsgruppe))
            {
                if (calcLevel == level)
                    return GetBasePositionPosIndexString(PosTyp.Ulg);
                level++;
            }
            if (!string.IsNullOrEmpty(UUnterleistungsgruppe))
            {
                if (calcLevel == level)
                    return GetBasePositionPosIndexString(PosTyp.UUlg);
                level++;
            }
            if (!string.IsNullOrEmpty(UuUnterleistungsgruppe))
            {
                if (calcLevel == level)
                    return GetBasePositionPosIndexString(PosTyp.UuUlg);
                level++;
            }
            if (!string.IsNullOrEmpty(UuuUnterleistungsgruppe))
            {
                // UuuUlg is the deepest level this method reaches. A calcLevel below 1 or beyond
                // the present parts falls through to an empty string.
                if (calcLevel == level)
                    return GetBasePositionPosIndexString(PosTyp.UuuUlg);
            }
            return "";
        }

    /// <summary>
    /// Initializes a new instance of the <see cref="PositionsIndexClass"/> class.
    /// </summary>
    /// <param name="lvm">The LVM.</param>
    /// <param name="posIndex">Index of the position.</param>
    /// <param name="ae">The AE.</param>
    /// <param name="lbNumberIncluded">if set to <c>true</c> [lb number included].</param>
    /// <param name="selectedLb">The selected lb.</param>
    public PositionsIndexClass(ILvManagement lvm, string posIndex, AvaError ae,
                               bool lbNumberIncluded = true, Leistungsbuch? selectedLb = null)
    {
            // Where the first dot falls decides how many leading characters are group or
            // Leistungsbuch numbers; a string without a dot is read as groups plus a
            // Leistungsgruppe only.
            var index = posIndex.IndexOf('.');
            var s = posIndex;
            if (index == -1)
            {
                // With no dot and Hauptgruppen defined, the length decides: 2 chars are a
                // Hauptgruppe, 4 are a Hauptgruppe plus an Obergruppe, and 6 or more add a
                // Leistungsgruppe. Lengths 3 and 5 fall through to the checks below.
                if (lvm.Hauptgruppen.Count > 0 && posIndex.Length == 2)
                {
                    Hauptgruppe = lvm.Hauptgruppen.GetHauptgruppeByNumber(posIndex[..2]);
                    return;
                }
                if (lvm.Hauptgruppen.Count > 0 && posIndex.Length == 4)
                {
                    Hauptgruppe = lvm.Hauptgruppen.GetHauptgruppeByNumber(posIndex[..2]);
                    // The Obergruppe is looked up under the Hauptgruppe just found, and the
                    // Leistungsbuch is taken from that Obergruppe, so it stays null if no
                    // Obergruppe is found.
                    Obergruppe = lvm.Obergruppen.GetObergruppeByNumber(posIndex.Substring(2, 2), Hauptgruppe);
                    Leistungsbuch = Obergruppe?.Leistungsbuch;
                    return;
                }
                if (lvm.Hauptgruppen.Count > 0 && posIndex.Length >= 6)
                {
                    Hauptgruppe = lvm.Hauptgruppen.GetHauptgruppeByNumber(posIndex[..2]);
                    Obergruppe = lvm.Obergruppen.GetObergruppeByNumber(posIndex.Substring(2, 2), Hauptgruppe);
                    Leistungsgruppe = posIndex[4..];
                    Leistungsbuch = Obergruppe?.Leistungsbuch;
                    return;
                }
                // When no Hauptgruppe branch matched and Obergruppen exist, the first two chars
                // are an Obergruppe with no parent and any rest is the Leistungsgruppe. Example:
                // "0212" gives Obergruppe "02" and Leistungsgruppe "12".
                if (lvm.Obergruppen.Count > 0 && posIndex.Length == 2)
                {
                    Obergruppe = lvm.Obergruppen.GetObergruppeByNumber(posIndex[..2], null);
                    return;
                }
                if (lvm.Obergruppen.Count > 0 && posIndex.Length >= 4)
                {
                    Obergruppe = lvm.Obergruppen.GetObergruppeByNumber(posIndex[..2], null);
                    Leistungsgruppe = posIndex[2..];
                    return;
                }
                // With no Obergruppen, the handling depends on the Leistungsbuch number. Without
                // one, the whole string is parsed as a text index of selectedLb; with one, the
                // whole string is kept as the Leistungsgruppe. A string shorter than 2 chars
                // leaves the groups and text index unset.
                if (lvm.Obergruppen.Count == 0 && posIndex.Length >= 2)
                {
                    if (!lbNumberIncluded)
                    {
                        Leistungsbuch = selectedLb;
                        SetTextIndexFromString(s, false, Leistungsbuch, ae);
                        return;
                    }
                    Leistungsgruppe = posIndex;
                }
                return;
            }
        
            //Structure start
            if (index >= 7 || (!lbNumberIncluded && index >= 5))
            {
                // With the Leistungsbuch number included, a dot at 7 or later means Hauptgruppe in
                // chars 0–1, Obergruppe in chars 2–3 and Leistungsbuch in chars 4–5, then the
                // text. Without the number, a dot at 5 or later already means both groups are
                // present.
                Hauptgruppe = lvm.Hauptgruppen.GetHauptgruppeByNumber(posIndex[..2]);
                var numOg = posIndex.Substring(2, 2);
                // An Obergruppe slot of "##", the form PosIndex writes for a Hauptgruppe-only
                // position, ends parsing with only the Hauptgruppe set and no text index read.
                if (numOg == "##")
                    return; // used for "total" position or in missing context
                Obergruppe = lvm.Obergruppen.GetObergruppeByNumber(numOg, Hauptgruppe);
                // Here s still begins with the Leistungsbuch number when one is included, which is
                // why SetTextIndexFromString is given lbNumberIncluded.
                s = posIndex[4..];
                // When the Leistungsbuch is not in the string, it is taken from the Obergruppe;
                // an Obergruppe that is not found leaves it null.
                Leistungsbuch = lbNumberIncluded
                                    ? GetLeistungsbuch(posIndex.Substring(4, 2), lvm, true)
                                    : Obergruppe?.Leistungsbuch;
            }
            else if (index == 6 || index == 5 || (!lbNumberIncluded && index == 3))
            {
                // This branch handles an Obergruppe without a Hauptgruppe. With the number
                // included, the dot is at 5 or 6; without it, the dot is at 3, because 5 and above
                // were already taken by the branch above.
                var numOg = posIndex[..2];
                Obergruppe = lvm.Obergruppen.GetObergruppeByNumber(numOg, null);
                s = posIndex.Substring(2);
                Leistungsbuch = lbNumberIncluded ? GetLeistungsbuch(posIndex.Substring(2, 2), lvm, true) : Obergruppe?.Leistungsbuch;
            }
            else
            {
                // With no group prefix, the Leistungsbuch comes from the first two chars or from
                // selectedLb, and the whole string goes to SetTextIndexFromString.
                Leistungsbuch = lbNumberIncluded ? GetLeistungsbuch(posIndex[..2], lvm, true)
                                    : selectedLb;
            }
            SetTextIndexFromString(s, lbNumberIncluded, Leistungsbuch, ae);
            if (Leistungsbuch == null)
                return;
            // Any text left over after the full text-index width plus 3 is taken as the
            // Mehrfachkennzahl. This is only done when a Leistungsbuch is known.
            var posTextIndexStringLength = Leistungsbuch.Structure.GetStructureTotalLength(PosTyp.Folgeposition) + 3;
            // Example: a structure total length of 10 gives a limit of 13, so a 15-char s yields
            // its last 2 chars as the Mehrfachkennzahl. At 13 chars or fewer, nothing is split
            // off.
            if (s.Length > posTextIndexStringLength)
            {
                Mehrfachkennzahl = s.Substring(posTextIndexStringLength);
            }
        }

    /// <summary>
    /// Initializes a new instance of the <see cref="PositionsIndexClass"/> class.
    /// </summary>
    /// <param name="ti">The ti.</param>
    public PositionsIndexClass(TextIndexClass ti)
        : base(ti)
    {
        // The base constructor copies the text index part, and this instance starts with no groups
        // and an empty Mehrfachkennzahl.
        InitializeDefaultValues();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PositionsIndexClass"/> class.
    /// </summary>
    /// <param name="hauptgruppe">The hauptgruppe.</param>
    /// <param name="obergruppe">The obergruppe.</param>
    /// <param name="leistungsbuch">The leistungsbuch.</param>
    /// <param name="leistungsgruppe">The leistungsgruppe.</param>
    /// <param name="unterleistungsgruppe">The unterleistungsgruppe.</param>
    public PositionsIndexClass(Hauptgruppe hauptgruppe, Obergruppe obergruppe, Leistungsbuch leistungsbuch,
                               string leistungsgruppe = "", string unterleistungsgruppe = "")
    {
        Hauptgruppe = hauptgruppe;
        Obergruppe = obergruppe;
        Leistungsbuch = leistungsbuch;
        Leistungsgruppe = leistungsgruppe;
        Unterleistungsgruppe = unterleistungsgruppe;
        Mehrfachkennzahl = "";
    }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="PositionsIndexClass"/> class.
    /// </summary>
    /// <param name="pi">The position index.</param>
    public PositionsIndexClass(PositionsIndexClass pi) : base(pi)
    {
        // The copy refers to the same Obergruppe and Hauptgruppe objects as pi; the base
        // constructor copies the text index parts.
        Obergruppe = pi.Obergruppe;
        Hauptgruppe = pi.Hauptgruppe;
        Mehrfachkennzahl = pi.Mehrfachkennzahl;
    }

    private void InitializeDefaultValues()
    {
        Obergruppe = null;
        Hauptgruppe = null;
        Mehrfachkennzahl = "";
    }

    private PosTyp GetPosTypLp()
    {
            // The type follows the deepest filled part. Without a Leistungsgruppe it is Og, Hg or
            // None, depending on which groups are set; with one, the base class decides from the
            // text index parts. Example: a Hauptgruppe, no Obergruppe and an empty Leistungsgruppe
            // give PosTyp.Hg.
            PosTyp t;
            if (string.IsNullOrEmpty(Leistungsgruppe))
            {
                if (Obergruppe == null)
                    t = Hauptgruppe == null ? PosTyp.None : PosTyp.Hg;
                else
                    t = PosTyp.Og;
            }
            else
            {
                t = base.Typ;
            }
            return t;
        }

    /// <summary>
    /// Changes the pos number.
    /// </summary>
    /// <param name="pOld">The p old.</param>
    /// <param name="pNew">The p new.</param>
    public void ChangePosNumber(PositionsIndexClass pOld, PositionsIndexClass pNew)
    {
            // A change of Hauptgruppe or Obergruppe is handled on its own. Each group of this
            // position is replaced only if it equals the old one, and the text index and
            // Mehrfachkennzahl are left untouched.
            if (pOld.Hauptgruppe != pNew.Hauptgruppe || pOld.Obergruppe != pNew.Obergruppe)
            {
                if (Hauptgruppe == pOld.Hauptgruppe)
                    Hauptgruppe = pNew.Hauptgruppe;
                if (Obergruppe == pOld.Obergruppe)
                    Obergruppe = pNew.Obergruppe;
                return;
            }

            // Otherwise the base class renumbers the text index part. The Mehrfachkennzahl moves
            // to the new value only when that step reports a change and it matches the old value.
            if (!ChangeTextposNumber(pOld, pNew))
                return;
            if (Mehrfachkennzahl != pOld.Mehrfachkennzahl)
                return;
            Mehrfachkennzahl = pNew.Mehrfachkennzahl;
        }

    /// <summary>
    /// Prints the index of the text.
    /// </summary>
    public string PrintTextIndex()
    {
        // Calls the base implementation directly, bypassing the override below, so this class adds
        // neither group number.
        return base.PrintPosNumber(false);
    }

    /// <summary>
    /// Gets the positionboum as index string.
    /// </summary>
    public override string PrintPosNumber(bool unitedOg = false, string zusatzKz = "Z", bool withoutDots = false)
    {
        // Prints both groups and, by default, the Zusatz marker "Z", under the conditions of the
        // full overload.
        return PrintPosNumber(true, true, unitedOg, zusatzKz, withoutDots);
    }

    /// <summary>
    /// Gets the positionboum as index string without dots.
    /// </summary>
    public string PrintPosNumberWithoutDots()
    {
        // An empty zusatzKz suppresses both trailing markers: the Zusatz letter and the "+" for an
        // Ergaenzung.
        return PrintPosNumber(true, true, false, "", true);
    }

    /// <summary>
    /// Prints the position number.
    /// </summary>
    /// <param name="printHg">Print Hg</param>
    /// <param name="printOg">Print Og</param>
    /// <param name="ogUnited">Og united</param>
    /// <param name="zusatzKz">The KzZusatzposition</param>
    /// <param name="withoutDots">if set to <c>true</c> [without dots].</param>
    public string PrintPosNumber(bool printHg, bool printOg, bool ogUnited, string zusatzKz, bool withoutDots)
    {
            // Example with every Globals dot flag on: Hauptgruppe "01", Obergruppe "02",
            // Leistungsgruppe "12", Unterleistungsgruppe "34" and Grundpositionsnummer "56" print
            // "01.02.12.34.56". With withoutDots the same position prints "0102123456".
            var positionIndex = new StringBuilder();
            if (Hauptgruppe != null & printHg)
            {
                positionIndex.Append(Hauptgruppe.Nummer);
                // The dot after the Hauptgruppe is written only when an Obergruppe follows and
                // Globals.PosNumberDotAfterSuper2 is set.
                if (Obergruppe != null &!withoutDots)
                    positionIndex.Append(Globals.PosNumberDotAfterSuper2 ? "." : "");
            }
            if (Obergruppe != null & printOg)
            {
                // A united print, or an Obergruppe numbered "__", writes two blanks instead of the
                // number. In that case the PosNumberDotAfterSuper1 dot is added even without a
                // Leistungsgruppe.
                if (!ogUnited && Obergruppe.Nummer != "__")
                {
                    positionIndex.Append(Obergruppe.Nummer);
                    if (!string.IsNullOrEmpty(Leistungsgruppe) && !withoutDots)
                        positionIndex.Append(Globals.PosNumberDotAfterSuper1 ? "." : "");
                }
                else
                {
                    positionIndex.Append(withoutDots ? "  " : ("  " + (Globals.PosNumberDotAfterSuper1 ? "." : "")));
                }
            }
            if (!string.IsNullOrEmpty(Leistungsgruppe))
            {
                positionIndex.Append(Leistungsgruppe);
                // The dot after the Leistungsgruppe is written only when a later part is present,
                // so a bare Leistungsgruppe has no trailing dot. The same rule applies after the
                // Unterleistungsgruppe under PosNumberDotAfterSub2.
                if (!withoutDots && Globals.PosNumberDotAfterSub1)
                {
                    if (!string.IsNullOrEmpty(Unterleistungsgruppe)
                        || !string.IsNullOrEmpty(UUnterleistungsgruppe)
                        || !string.IsNullOrEmpty(UuUnterleistungsgruppe)
                        || !string.IsNullOrEmpty(UuuUnterleistungsgruppe)
                        || !string.IsNullOrEmpty(Grundpositionsnummer)
                        || !string.IsNullOrEmpty(Folgepositionsnummer))
                        positionIndex.Append('.');
                }
            }
            if (!string.IsNullOrEmpty(Unterleistungsgruppe))
            {
                positionIndex.AppendFormat(Unterleistungsgruppe);
                if (!withoutDots && Globals.PosNumberDotAfterSub2)
                {
                    if (!string.IsNullOrEmpty(UUnterleistungsgruppe)
                        || !string.IsNullOrEmpty(UuUnterleistungsgruppe)
                        || !string.IsNullOrEmpty(UuuUnterleistungsgruppe)
                        || !string.IsNullOrEmpty(Grundpositionsnummer)
                        || !string.IsNullOrEmpty(Folgepositionsnummer))
                        positionIndex.Append('.');
                }
            }
            // The deeper subgroups and the position numbers are joined without any separator.
            if (!string.IsNullOrEmpty(UUnterleistungsgruppe))
            {
                positionIndex.Append(UUnterleistungsgruppe);
            }
            if (!string.IsNullOrEmpty(UuUnterleistungsgruppe))
            {
                positionIndex.Append(UuUnterleistungsgruppe);
            }
            if (!string.IsNullOrEmpty(UuuUnterleistungsgruppe))
            {
                positionIndex.Append(UuuUnterleistungsgruppe);
            }
            if (!string.IsNullOrEmpty(Grundpositionsnummer))
            {
                positionIndex.Append(Grundpositionsnummer);
            }
            if (!string.IsNullOrEmpty(Folgepositionsnummer))
            {
                positionIndex.Append(Folgepositionsnummer);
            }
            if (!string.IsNullOrEmpty(Mehrfachkennzahl))
            {
                // The Mehrfachkennzahl is set apart by one space, or by nothing in the dot-free
                // form.
                positionIndex.AppendFormat("{0}{1}", withoutDots ? "": " ", Mehrfachkennzahl);
            }
            
            // The zusatzKz marker, after two spaces, needs a Zusatzposition whose Leistungsbuch
            // exists and is not freely formulated. An Ergaenzung instead gets "  +" whenever
            // zusatzKz is non-empty, and both markers can appear together.
            if (IsZusatzposition && !string.IsNullOrEmpty(zusatzKz) && Leistungsbuch != null && !Leistungsbuch.IsFreiFormuliert())  positionIndex.AppendFormat("  {0}", zusatzKz);
            if (Herkunft==PosHerkunft.Ergaenzung && !string.IsNullOrEmpty(zusatzKz)) 
                positionIndex.AppendFormat("  +");
            return positionIndex.ToString();
        }

    /// <summary>
    /// Gets the base position.
    /// </summary>
    /// <param name="targetType">Type of the target.</param>
    public virtual PositionsIndexClass? GetBasePosition(PosTyp targetType)
    {
            // The copy drops the Mehrfachkennzahl before any check, so even a same-type result
            // differs from this instance in that part.
            var p = new PositionsIndexClass(this) { Mehrfachkennzahl = "" };
            // Comparisons use PosTyp order, with deeper types having higher values; a target
            // deeper than this position returns null.
            if (targetType > Typ) return null;
            if (targetType == Typ) return p;
            // Clears each part below the target, working up from Folgepositionsnummer. Example: a
            // Grundposition cut to PosTyp.Ulg keeps Hauptgruppe, Obergruppe, Leistungsgruppe and
            // Unterleistungsgruppe and clears everything else.
            if (targetType < PosTyp.Folgeposition)
                p.Folgepositionsnummer = "";
            if (targetType < PosTyp.Grundposition)
                p.Grundpositionsnummer = "";
            if (targetType < PosTyp.UuuUlg)
                p.UuuUnterleistungsgruppe = "";
            if (targetType < PosTyp.UuUlg)
                p.UuUnterleistungsgruppe = "";
            if (targetType < PosTyp.UUlg)
                p.UUnterleistungsgruppe = "";
            if (targetType < PosTyp.Ulg)
                p.Unterleistungsgruppe = "";
            if (targetType < PosTyp.Lg)
                p.Leistungsgruppe = "";
            // Below Og, the Leistungsbuch is cleared along with the Obergruppe. The Hauptgruppe is
            // never cleared, so a target of Hg keeps it.
            if (targetType < PosTyp.Og)
            {
                p.Obergruppe = null;
                p.Leistungsbuch = null;
            }
            return p;
        }

    /// <summary>
    /// Gets the base position.
    /// </summary>
    /// <param name="targetLevel">Target Level</param>
    public PositionsIndexClass? GetBasePosition(int targetLevel)
    {
            // Strips parts from the bottom one at a time and returns once GetLevel equals
            // targetLevel. Clearing an empty part leaves the level unchanged.
            var p = new PositionsIndexClass(this) { Mehrfachkennzahl = "" };
            if (targetLevel > p.GetLevel()) return null;
            if (targetLevel == p.GetLevel()) return p;
            // Grund and Folge count as a single level, so clearing Folge alone lowers the level
            // only when Grund is empty. Example: Obergruppe, Leistungsgruppe,
            // Unterleistungsgruppe, Grund and Folge are level 4; a target of 3 returns after Grund
            // is cleared.
            p.Folgepositionsnummer = "";
            if (targetLevel == p.GetLevel()) return p;
            p.Grundpositionsnummer = "";
            if (targetLevel == p.GetLevel()) return p;
            p.UuuUnterleistungsgruppe = "";
            if (targetLevel == p.GetLevel()) return p;
            p.UuUnterleistungsgruppe = "";
            if (targetLevel == p.GetLevel()) return p;
            p.UUnterleistungsgruppe = "";
            if (targetLevel == p.GetLevel()) return p;
            p.Unterleistungsgruppe = "";
            if (targetLevel == p.GetLevel()) return p;
            p.Leistungsgruppe = "";
            if (targetLevel == p.GetLevel()) return p;
            // If no step matched, the Obergruppe and Leistungsbuch are cleared and the copy is
            // returned anyway. Because the Hauptgruppe is kept, a target of 0 on a position with a
            // Hauptgruppe yields level 1.
            p.Obergruppe = null;
            p.Leistungsbuch = null;
            return p;
        }

    /// <summary>
    /// Updates the by text index.
    /// </summary>
    /// <param name="ti">The ti.</param>
    public void UpdateByTextIndex(TextIndexClass ti)
    {
            // Replaces every text index part from ti but keeps this position's Hauptgruppe,
            // Obergruppe and Mehrfachkennzahl.
            Leistungsbuch = ti.Leistungsbuch;
            Leistungsgruppe = ti.Leistungsgruppe;
            Unterleistungsgruppe = ti.Unterleistungsgruppe;
            UUnterleistungsgruppe = ti.UUnterleistungsgruppe;
            UuUnterleistungsgruppe = ti.UuUnterleistungsgruppe;
            UuuUnterleistungsgruppe = ti.UuuUnterleistungsgruppe;
            Grundpositionsnummer = ti.Grundpositionsnummer;
            Folgepositionsnummer = ti.Folgepositionsnummer;
            Herkunft = ti.Herkunft;
            // A Zusatz origin is stored as Projektzusatz; every other origin is copied unchanged.
            if (ti.Herkunft == PosHerkunft.Zusatz)
                Herkunft = PosHerkunft.Projektzusatz;
            UngeteiltePosition = ti.UngeteiltePosition;
        }

    /// <summary>
    /// Gets the base position position index string.
    /// </summary>
    /// <param name="targetType">Type of the target.</param>
    public string GetBasePositionPosIndexString(PosTyp targetType)
    {
            // Returns an empty string when the target is deeper than this position.
            var bp = GetBasePosition(targetType);
            return bp?.PosIndex ?? "";
        }

    /// <summary>
    /// Gets the level.
    /// </summary>
    public override int GetLevel()
    {
            // Counts the present parts, giving the position numbers one level at most. Example: a
            // Hauptgruppe, a Leistungsgruppe and a Grundpositionsnummer give 3.
            var level = 0;
            if (Hauptgruppe != null)
                level++;
            if (Obergruppe != null)
                level++;
            if (!string.IsNullOrEmpty(Leistungsgruppe))
                level++;
            if (!string.IsNullOrEmpty(Unterleistungsgruppe))
                level++;
            if (!string.IsNullOrEmpty(UUnterleistungsgruppe))
                level++;
            if (!string.IsNullOrEmpty(UuUnterleistungsgruppe))
                level++;
            if (!string.IsNullOrEmpty(UuuUnterleistungsgruppe))
                level++;
            if (!string.IsNullOrEmpty(Grundpositionsnummer) || !string.IsNullOrEmpty(Folgepositionsnummer))
                level++;
            return level;
        }

    /// <summary>
    /// Gets the index.
    /// </summary>
    public override string Index => PosIndex;

    /// <summary>
    /// Determines whether [is equal] [the specified item].
    /// </summary>
    /// <param name="item">The item.</param>
    public override bool IsEqual(IAvaCollectionItem item)
    {
            // Only another PositionsIndexClass can be equal, and only through its PosIndex string,
            // so any part PosIndex leaves out is not compared.
            if (item is not PositionsIndexClass position)
                return false;
            return PosIndex == position.PosIndex;
        }

    /// <summary>
    /// Determines whether [is og united index] [the specified index].
    /// </summary>
    /// <param name="index">The index.</param>
    public static bool IsOgUnitedIndex(string index)
    {
        // Finds the "##" marker anywhere in the string, not only in the Obergruppe slot.
        return index.Contains("##");
    }
}
