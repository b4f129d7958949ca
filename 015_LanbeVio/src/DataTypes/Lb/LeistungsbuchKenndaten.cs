/*
 * Describes the identifying data of a Leistungsbuch, such as its name, its code, its version
 * number and date, and its publisher. FindSuitableLb resolves a position book's Kenndaten to an
 * available Leistungsbuch. It searches the local collection and then Globals.LbDictionary, first
 * for an exact match and then with ever looser date matching. Each successful step goes through
 * FoundLb, which replaces the caller's currentLb and reports a warning for the looser matches. The
 * private comparison helpers define those looser levels, while IsEqual checks every field exactly.
 */
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.Properties;
using System.Linq;
using System.Text;

namespace LanbeVio.DataTypes.Lb
{
  [Serializable]
  public class LeistungsbuchKenndaten
  {
    public string Bezeichnung;
    public string BezTeilausgabe;
    public string DownloadUrl;
    public ContactInfoFirma HerausgeberFirma;
    public ContactInfoPerson HerausgeberPerson;
    public string LbKennung;
    public AvaDateTime VersionsDatum;
    public int VersionsNummer;

    public LeistungsbuchKenndaten()
    {
      Bezeichnung = "";
      BezTeilausgabe = "";
      DownloadUrl = "";
      HerausgeberFirma = new ContactInfoFirma();
      HerausgeberPerson = new ContactInfoPerson();
      LbKennung = "";
      VersionsDatum = new AvaDateTime(false);
      VersionsNummer = 0;
    }

    public LeistungsbuchKenndaten(LeistungsbuchKenndaten lk)
    {
      Bezeichnung = lk.Bezeichnung;
      BezTeilausgabe = lk.BezTeilausgabe;
      DownloadUrl = lk.DownloadUrl;
      HerausgeberFirma = new ContactInfoFirma(lk.HerausgeberFirma);
      HerausgeberPerson = new ContactInfoPerson(lk.HerausgeberPerson);
      LbKennung = lk.LbKennung;
      VersionsDatum = new AvaDateTime(lk.VersionsDatum);
      VersionsNummer = lk.VersionsNummer;
    }

    /// <summary>
    /// BezTeilausgabe, DownloadUrl, VersionsNummer and VersionsDatum do not count toward emptiness.
    /// </summary>
    public bool IsEmpty()
    {
      return string.IsNullOrEmpty(Bezeichnung) && HerausgeberFirma.IsEmpty() && HerausgeberPerson.IsEmpty() && string.IsNullOrEmpty(LbKennung);
    }

    /// <summary>
    /// The first match ends the search, so the order of the checks sets their priority. An
    /// explicitly assigned book wins without a warning. Next come exact matches that include a
    /// non-empty supplement. After that, local exact matches that have no supplement are preferred
    /// over any local exact match, and the same order is used for the dictionary. Only then does
    /// the date tolerance widen to month, to year, and finally to no date at all.
    /// </summary>
    public static bool FindSuitableLb(LeistungsbuchCollection lbLocalCol, Leistungsbuch assignedLb, ref Leistungsbuch currentLb, bool b2063, AvaError ae)
    {
      // The Kenndaten are captured before any FoundLb call can reassign currentLb, so every later
      // predicate compares against the original book.
      LeistungsbuchKenndaten lbKd = currentLb.Kenndaten;
      if (assignedLb != null)
        return FoundLb(assignedLb, ref currentLb, ae);
      if (!currentLb.KenndatenErgaenzungsLb.IsEmpty())
      {
        LeistungsbuchKenndaten lbKdE = currentLb.KenndatenErgaenzungsLb;
        // check for matching LBs in local storage LBs
        if (FoundLb(lbLocalCol.FirstOrDefault(lbLocal => lbLocal.Kenndaten.CompareTo(lbKd, false) && lbLocal.KenndatenErgaenzungsLb.CompareTo(lbKdE, false)), ref currentLb))
          return true;
        // check for matching LBs in static storage LBs
        if (FoundLb(Globals.LbDictionary.FirstOrDefault(lb => lb.Kenndaten.CompareTo(lbKd, false) && lb.KenndatenErgaenzungsLb.CompareTo(lbKdE, false)), ref currentLb))
          return true;
        // check if Data is outdated
        if (FoundLb(Globals.LbDictionary.FirstOrDefault(lb => lb.Kenndaten.CompareToIgnoreDay(lbKd) && lb.KenndatenErgaenzungsLb.CompareToIgnoreDay(lbKdE)), ref currentLb))
          return true;
      }
      // check for matching LBs in local storage LBs
      if (FoundLb(lbLocalCol.FirstOrDefault(lbLocal => lbLocal.KenndatenErgaenzungsLb.IsEmpty() && lbLocal.Kenndaten.CompareTo(lbKd, false)), ref currentLb))
        return true;
      // This fallback accepts local books whatever their supplement is, once no supplement-free
      // local book has matched.
      if (FoundLb(lbLocalCol.FirstOrDefault(lbLocal => lbLocal.Kenndaten.CompareTo(lbKd, false)), ref currentLb))
        return true;
      // check for matching LBs in static storage LBs
      if (FoundLb(Globals.LbDictionary.FirstOrDefault(lb => lb.KenndatenErgaenzungsLb.IsEmpty() && lb.Kenndaten.CompareTo(lbKd, false)), ref currentLb))
        return true;
      // Dictionary fallback: accept any supplement, once no supplement-free dictionary book has
      // matched.
      if (FoundLb(Globals.LbDictionary.FirstOrDefault(lb => lb.Kenndaten.CompareTo(lbKd, false)), ref currentLb))
        return true;
      // check if Data is outdated
      if (FoundLb(Globals.LbDictionary.FirstOrDefault(lb => lb.Kenndaten.CompareToIgnoreDay(lbKd)), ref currentLb, ae,
        b2063 ? "" : string.Format(Resources.LeistungsbuchKenndaten_FindSuitableLb_NoExactMatchForXxxLbYJustDiffersInDate, lbKd.Bezeichnung, lbKd.LbKennung, lbKd.VersionsNummer, currentLb.Nummer, currentLb.Kenndaten.Bezeichnung)))
        return true;
      // check if Data is outdated
      if (FoundLb(Globals.LbDictionary.FirstOrDefault(lb => lb.Kenndaten.CompareToIgnoreDayMonth(lbKd)), ref currentLb, ae, 
        string.Format(Resources.LeistungsbuchKenndaten_FindSuitableLb_NoExactMatchForXxxLbYJustDiffersInDate, lbKd.Bezeichnung, lbKd.LbKennung, lbKd.VersionsNummer, currentLb.Nummer, currentLb.Kenndaten.Bezeichnung)))
        return true;
      // check if Data is outdated
      if (FoundLb(Globals.LbDictionary.FirstOrDefault(lb => lb.Kenndaten.CompareToIgnoreDate(lbKd)), ref currentLb, ae,
        string.Format(Resources.LeistungsbuchKenndaten_FindSuitableLb_NoExactMatchForXxxLbYJustDiffersInDate, lbKd.Bezeichnung, lbKd.LbKennung, lbKd.VersionsNummer, currentLb.Nummer, currentLb.Kenndaten.Bezeichnung)))
        return true;
      // When nothing matches, currentLb is left unchanged, because FoundLb only assigns a non-null
      // book.
      return false;
    }

    /// <summary>
    /// The warning goes to ae only when both are given. The message arguments are evaluated before
    /// this call, so they name the original currentLb and not its replacement.
    /// </summary>
    private static bool FoundLb(Leistungsbuch lb, ref Leistungsbuch currentLb, AvaError ae = null, string warning = "")
    {
      if (lb == null) return false;
      currentLb = lb;
      if (ae != null && !string.IsNullOrEmpty(warning))
        ae.OnError("LB-Zuordnung", ErrorType.Warning, warning);
      return true;
    }

    /// <summary>
    /// The name and the code are trimmed and compared ordinally. With the default date6String
    /// false, the date is compared at DateTime precision, while true compares by days.
    /// </summary>
    public bool CompareTo(LeistungsbuchKenndaten lbk, bool date6String = false)
    {
      return 
        string.CompareOrdinal(Bezeichnung.Trim(), lbk.Bezeichnung.Trim()) == 0 &&
        string.CompareOrdinal(LbKennung.Trim(), lbk.LbKennung.Trim()) == 0 &&
        VersionsNummer == lbk.VersionsNummer &&
        VersionsDatum.CompareTo(lbk.VersionsDatum, date6String ? AvaDateTime.DateComparison.Days : AvaDateTime.DateComparison.DateTime) == 0;
    }

    /// <summary>
    /// Drops the name check and compares the date only by month, so, for example, dates in the same
    /// month on different days still match.
    /// </summary>
    private bool CompareToIgnoreDay(LeistungsbuchKenndaten lbk)
    {
      return string.CompareOrdinal(LbKennung.Trim(), lbk.LbKennung.Trim()) == 0 &&
        VersionsNummer == lbk.VersionsNummer &&
        VersionsDatum.CompareTo(lbk.VersionsDatum, AvaDateTime.DateComparison.Months) == 0;
    }

    // Used for the case, when neither 'day' nor 'month' of the VersionsDatum matches
    private bool CompareToIgnoreDayMonth(LeistungsbuchKenndaten lbk)
    {
      return string.CompareOrdinal(LbKennung.Trim(), lbk.LbKennung.Trim()) == 0 &&
        VersionsNummer == lbk.VersionsNummer &&
        VersionsDatum.CompareTo(lbk.VersionsDatum, AvaDateTime.DateComparison.Years) == 0; // only the year is needed for a match
    }

    // Used for the case, when the date of the VersionsDatum doesn't match
    private bool CompareToIgnoreDate(LeistungsbuchKenndaten lbk)
    {
      // The code and version number alone decide the match.
      return string.CompareOrdinal(LbKennung.Trim(), lbk.LbKennung.Trim()) == 0 &&
        VersionsNummer == lbk.VersionsNummer;
      // i.e. VERSIONSDATUM will NOT be checked
    }

    /// <summary>
    /// Unlike CompareTo, nothing is trimmed here, and the publisher data and URL are included.
    /// </summary>
    public bool IsEqual(LeistungsbuchKenndaten lbKd)
    {
      return
        Bezeichnung == lbKd.Bezeichnung &&
        BezTeilausgabe == lbKd.BezTeilausgabe &&
        DownloadUrl == lbKd.DownloadUrl &&
        HerausgeberFirma.IsEqual(lbKd.HerausgeberFirma) &&
        HerausgeberPerson.IsEqual(lbKd.HerausgeberPerson) &&
        LbKennung == lbKd.LbKennung &&
        VersionsDatum.IsEqual(lbKd.VersionsDatum, false) &&
        VersionsNummer == lbKd.VersionsNummer;
    }

    /// <summary>
    /// Example: LbKennung "AB" with version 5 gives "AB [05]". Version 1, version 99 or an empty
    /// code returns the code alone.
    /// </summary>
    public string ToKennungVersion()
    {
      var sb = new StringBuilder(LbKennung);
      int vnr = VersionsNummer;
      if (vnr > 1 && vnr < 99 && sb.Length > 0)
      {
        sb.Append(" [");
        sb.Append(VersionsNummer.ToString("00"));
        sb.Append("]");
      }
      return sb.ToString();
    }
  }
}
