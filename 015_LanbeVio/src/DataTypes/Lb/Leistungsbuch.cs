/*
 * Models one service book (Leistungsbuch) that belongs to an AVA file, together with a collection
 * of all books of that file. A book holds its number and storage folder, structure, group list,
 * norm, identification data (Kenndaten), metadata, parameter list and free texts. Books are
 * created empty, from a texts path, or as deep copies through Update, and the collection's Copy
 * override uses that same copy path. Static helpers fill a group collection from position texts
 * and detect parameter gaps in texts. Instance checks classify the book from its Kenndaten, and
 * IsEqual compares all fields except IsNotExisting.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace LanbeVio.DataTypes.Lb
{
  [Serializable]
  public class Leistungsbuch : IAvaCollectionItem
  {
    #region initialize

    /// <summary>
    /// Update copies this flag, but IsEqual ignores it, so two books that differ only here compare
    /// equal.
    /// </summary>
    public bool IsNotExisting;
    public string Art;
    public string AvaTextePath;
    /// <summary>
    /// Serves as the collection Index and as the last segment of Path; a '#' anywhere in it makes
    /// IsLocalLb return true.
    /// </summary>
    public string Nummer;
    public LbStructure Structure;
    public LgUlgGroupCollection MemberLgUlg;
    public Norm BasedOnNorm;
    public LeistungsbuchKenndaten Kenndaten;
    public LeistungsbuchKenndaten KenndatenErgaenzungsLb;
    public LeistungsbuchKenndaten KenndatenErgaenzungsLbPrecede;
    public LeistungsbuchKenndaten KenndatenLbPrecede;
    public FileMetadaten MetadatenLb;
    public FileMetadaten MetadatenErgaenzungsLb;
    /// <summary>
    /// May be null: the parameterless constructor leaves it null and Update carries a null over,
    /// while the path constructor always creates one.
    /// </summary>
    public ParameterList ParameterList;
    public LargeString LbBestimmungen;
    public LargeString LbBestimmungenKommentar;
    public TextChangeLog LbChangeLog;
    public LargeString Notiz;


    /// <summary>
    /// Leaves every field at its default (null, false), so Path, IsEqual and the Kenndaten checks
    /// throw until the fields are filled, for example through Update.
    /// </summary>
    public Leistungsbuch()
    {     
    }

    // LB anlegen
    public Leistungsbuch(string textePath)
    {
      // Gives every reference field an empty, non-null value, so a book made here can be passed
      // straight to Update, IsEqual or the Kenndaten checks.
      IsNotExisting = false;
      Art = "";
      AvaTextePath = textePath;
      Nummer = "";
      Structure = new LbStructure();
      MemberLgUlg = new LgUlgGroupCollection();
      BasedOnNorm = Norm.None;
      Kenndaten = new LeistungsbuchKenndaten();
      KenndatenLbPrecede = new LeistungsbuchKenndaten();
      KenndatenErgaenzungsLb = new LeistungsbuchKenndaten();
      KenndatenErgaenzungsLbPrecede = new LeistungsbuchKenndaten();
      MetadatenLb = new FileMetadaten();
      MetadatenErgaenzungsLb = new FileMetadaten();
      ParameterList = new ParameterList();
      LbBestimmungen = "";
      LbBestimmungenKommentar = "";
      LbChangeLog = new TextChangeLog();
      Notiz = "";
    }

    /// <summary>
    /// Frei formulierte LB infos setzen
    /// </summary>
    public void InitFreiFormuliert()
    {
      // Writes exactly the values that IsFreiFormuliert and the first branch of IsOfficialLb test
      // for, so both return true afterwards; these literals must stay in sync with those checks.
      // Kenndaten and its HerausgeberFirma must already exist.
      BasedOnNorm = Norm.A2063;
      Kenndaten.LbKennung = "FF";
      Kenndaten.VersionsNummer = 999;
      Kenndaten.VersionsDatum = new AvaDateTime(2009, 6, 1);
      Kenndaten.Bezeichnung = "frei formuliert";
      Kenndaten.HerausgeberFirma.FirmenName = "frei formuliert";
    }

    /// <summary>
    /// Delegates to Update, so a copy-constructed book gets the same newly built nested objects as
    /// an updated one.
    /// </summary>
    public Leistungsbuch(Leistungsbuch l)
    {
      Update(l);
    }

    /// <summary>
    /// Overwrites every field of this book from l. Structure, the Kenndaten, the metadata and the
    /// change log are rebuilt through their copy constructors, and MemberLgUlg through ItemCopy,
    /// instead of taking l's references. Strings and enums are assigned directly. Only
    /// ParameterList is null-checked, so l.MemberLgUlg must not be null.
    /// </summary>
    public void Update(Leistungsbuch l)
    {
      IsNotExisting = l.IsNotExisting;
      Art = l.Art;
      AvaTextePath = l.AvaTextePath;
      Nummer = l.Nummer;
      Structure = new LbStructure(l.Structure);
      MemberLgUlg = (LgUlgGroupCollection)l.MemberLgUlg.ItemCopy();
      BasedOnNorm = l.BasedOnNorm;
      Kenndaten = new LeistungsbuchKenndaten(l.Kenndaten);
      KenndatenLbPrecede = new LeistungsbuchKenndaten(l.KenndatenLbPrecede);
      KenndatenErgaenzungsLb = new LeistungsbuchKenndaten(l.KenndatenErgaenzungsLb);
      KenndatenErgaenzungsLbPrecede = new LeistungsbuchKenndaten(l.KenndatenErgaenzungsLbPrecede);
      MetadatenLb = new FileMetadaten(l.MetadatenLb);
      MetadatenErgaenzungsLb = new FileMetadaten(l.MetadatenErgaenzungsLb);
      ParameterList = l.ParameterList != null ? new ParameterList(l.ParameterList) : null;
      LbBestimmungen = l.LbBestimmungen;
      LbBestimmungenKommentar = l.LbBestimmungenKommentar;
      LbChangeLog = new TextChangeLog(l.LbChangeLog);
      Notiz = l.Notiz;
    }

    #endregion

    #region methods

    #region paths

    /// <summary>
    /// Joins the texts folder and the book number. For example, AvaTextePath "C:\Texte" and Nummer
    /// "HB" give "C:\Texte\HB". A null part makes System.IO.Path.Combine throw.
    /// </summary>
    public string Path
    {
      get
      {
        return System.IO.Path.Combine(AvaTextePath, Nummer);
      }
    }

    /// <summary>
    /// Graphics subfolder inside the book folder, derived from Path, so it moves whenever
    /// AvaTextePath or Nummer changes.
    /// </summary>
    public string GrafikPath
    {
      get
      {
        return System.IO.Path.Combine(Path, "Grafik");
      }
    }

    /// <summary>
    /// Lock file name placed inside the book folder; it follows Path the same way.
    /// </summary>
    public string LockPath
    {
      get
      {
        return System.IO.Path.Combine(Path, ".lock");
      }
    }
    #endregion

    #region utils

    /// <summary>
    /// Feld eigene lb bool positiv?
    /// </summary>
    /// <returns></returns>
    public bool IsLocalLb()
    {
      // Tests for a '#' anywhere in the number, so "HB#1" counts as local and "HB" does not; a
      // null Nummer throws.
      return Nummer.Contains('#');
    }

    /// <summary>
    /// Fügt in einer Liste von LeistungsbuchGruppenfeld Objekten die Daten des Postionstextes hinzu.
    /// <param name="groupCol">Liste von noch nicht eingefügten Leistungsgruppen/Unterleistungsgruppen</param>
    /// <param name="pt">Positionstext</param>
    /// <param name="contentId">die Inhaltsalternative in Positionstext z.B. die .Inhalt(0 oder benötigte ContentId)</param>
    /// </summary>
    public static void InsertPosInLgGroupCollection(LgUlgGroupCollection groupCol, Positionstext pt, int contentId)
    {
      // A null position text is silently ignored; groupCol itself must not be null.
      if (pt == null) return;      

      // LG oder ULG, wenn vorhanden
      LgUlgGroupData g = new LgUlgGroupData(pt, contentId);
      // Entries are keyed by Index: an existing entry is updated with the new position data,
      // otherwise a new one is added, so no Index appears twice.
      if (groupCol.Contains(g.Index))
        groupCol.UpdateInfo(g);
      else
        groupCol.Add(g);

      // LG-Gruppe
      LgUlgGroupData lgGruppe = new LgUlgGroupData(g);
      // The copy with its sub-group cleared stands for the parent main group of the position.
      lgGruppe.Unterleistungsgruppe = "";
      // The parent is needed only when the position sits in a sub-group, and it is added only if
      // it is missing, without updating an existing entry. For example, a position in LG 01, ULG
      // 02 yields the 01/02 entry plus, if absent, a bare 01 entry.
      if (!String.IsNullOrEmpty(g.Unterleistungsgruppe))
      {
        if (!groupCol.Contains(lgGruppe.Index))
          groupCol.Add(lgGruppe);
      }
    }

    /// <summary>
    /// Prüft, ob aktueller LB im Bereich Eingabe zu ändern bzw. auf die Parameterliste reagieren kann or not
    /// </summary>
    public static bool UsesParameter(PositionstextCollection lbTexte)
    {
      // Checks each text's main content (index 0) first, then its alternatives, and returns true
      // at the first content with parameters; an empty collection yields false.
      foreach (Positionstext pt in lbTexte)
      {
        // Lb Datei
        if (UsesParameter(pt.GetContentObject(0)))
          return true;

        // alternatives
        foreach (PositionstextContent ptc in pt.GetContentAlternatives())
          if (UsesParameter(ptc))
            return true;
      }

      return false;
    }

    private static bool UsesParameter(PositionstextContent ptc)
    {
      // Texts without any gaps return false without parsing XML. Optional bidder gaps or
      // calculation values are enough to return true before the Langtext is examined.
      if (ptc.LangtextLueckenCount == 0)
        return false;

      // Rechenwert oder Positions/Bieterlücke (bl)
      if (ptc.OptionalBieterlueckenCount > 0 || ptc.RechenwertCount > 0)
        return true;

      // enthält Langtext Parameter (al und "ab")
      XDocument doc = XDocument.Parse("<lt>" + (string)ptc.Langtext + "</lt>");
      // The Langtext is wrapped in an <lt> root so a fragment with several top-level elements
      // still parses. Only al, bl or ab elements at any depth that carry a kennung attribute
      // count, matched by local name so prefixes do not matter. Malformed markup makes
      // XDocument.Parse throw rather than return false.
      if (doc.Descendants().Where(x =>
          x.Name.LocalName == "al"
          || x.Name.LocalName == "bl"
          || x.Name.LocalName == "ab")
        .Any(lueckenNode => lueckenNode.Attribute("kennung") != null))
        return true;

      return false;
    }

    #endregion utils

    #region LB-Identifikation
    /// <summary>
    /// Prüft nach bekannten Empfehlungen von Österreich
    /// </summary>
    /// <returns></returns>
    public bool IsOfficialLb()
    {
      // Matches Kenndaten against a fixed table. First comes the free-formulated signature, which
      // needs version 999 and ignores the publisher. Then each family is chosen by Bezeichnung
      // plus LbKennung, and it needs a listed version with its exact date and its trimmed
      // publisher name. For example, an HB book with version 21 and the right date but a different
      // publisher returns false.
      if (Kenndaten.Bezeichnung == "frei formuliert"
          && Kenndaten.LbKennung == "FF"
          && Kenndaten.VersionsNummer == 999
          && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2009, 6, 1), AvaDateTime.DateComparison.DateTime) == 0)
        return true;

      // HT family: versions 8 to 14 are accepted, each only with its own date and publisher.
      if (Kenndaten.Bezeichnung == "Leistungsbeschreibung Haustechnik" &&
          Kenndaten.LbKennung == "HT")
      {
        if (Kenndaten.VersionsNummer == 8
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2009, 11, 17), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Bundesministerium f. Wirtschaft, Familie und Jugend (BMWFJ)")
          return true;
        else
        if (Kenndaten.VersionsNummer == 9
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2012, 2, 15), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Bundesministerium f. Wirtschaft, Familie und Jugend (BMWFJ)")
          return true;
        else
        if (Kenndaten.VersionsNummer == 10
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2013, 5, 6), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Bundesministerium f. Wirtschaft, Familie und Jugend (BMWFJ)")
          return true;
        else
        if (Kenndaten.VersionsNummer == 11
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2016, 4, 30), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Bundesministerium für Wissenschaft, Forschung und Wirtschaft")
          return true;
        else
        if (Kenndaten.VersionsNummer == 12
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2018, 12, 31), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Bundesministerium f. Digitalisierung u. Wirtschaftsstandort")
          return true;
        else
        if (Kenndaten.VersionsNummer == 13
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2021, 12, 31), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Bundesministerium f. Digitalisierung u. Wirtschaftsstandort")
          return true;
        else
        if (Kenndaten.VersionsNummer == 14
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2025, 12, 31), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Bundesministerium f. Wirtschaft, Energie und Tourismus")
          return true;
      }
      else
      if (Kenndaten.Bezeichnung == "Leistungsbeschreibung Hochbau" &&
          Kenndaten.LbKennung == "HB")
      {
        // HB family: versions 18 to 23, again each tied to one date and one publisher.
        if (Kenndaten.VersionsNummer == 18
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2009, 11, 30), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Bundesministerium f. Wirtschaft, Familie und Jugend (BMWFJ)")
          return true;
        else
        if (Kenndaten.VersionsNummer == 19
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2012, 5, 15), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Bundesministerium f. Wirtschaft, Familie und Jugend (BMWFJ)")
          return true;
        else
        if (Kenndaten.VersionsNummer == 20
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2015, 5, 30), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Bundesministerium f. Wissenschaft, Forschung und Wirtschaft")
          return true;
        else
        if (Kenndaten.VersionsNummer == 21
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2018, 12, 31), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Bundesministerium f. Digitalisierung u. Wirtschaftsstandort")
          return true;
        else
        if (Kenndaten.VersionsNummer == 22
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2021, 12, 31), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Bundesministerium f. Digitalisierung u. Wirtschaftsstandort")
          return true;
        else
        if (Kenndaten.VersionsNummer == 23
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2025, 12, 31), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Bundesministerium f. Wirtschaft, Energie und Tourismus")
          return true;
      }
      else
      if ((Kenndaten.Bezeichnung == "Leistungsbeschreibung Verkehrsinfrastruktur" ||
           Kenndaten.Bezeichnung == "Leistungsbeschreibung Verkehr und Infrastruktur") && // Bezeichnung im Leistungsbuch Verkehr und Infrastruktur Version 2021.01
          Kenndaten.LbKennung == "FSV-VI")
      {
        // VI family, entered with either Bezeichnung spelling: versions 2 to 7, all with the same
        // publisher but each with its own date.
        if (Kenndaten.VersionsNummer == 2
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2010, 10, 1), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Forschungsgesellschaft Straße - Schiene - Verkehr")
          return true;
        else
        if (Kenndaten.VersionsNummer == 3
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2013, 7, 1), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Forschungsgesellschaft Straße - Schiene - Verkehr")
          return true;
        else
        if (Kenndaten.VersionsNummer == 4
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2015, 5, 1), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Forschungsgesellschaft Straße - Schiene - Verkehr")
          return true;
        else
        if (Kenndaten.VersionsNummer == 5
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2018, 9, 1), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Forschungsgesellschaft Straße - Schiene - Verkehr")
          return true;
        else
        if (Kenndaten.VersionsNummer == 6
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2021, 5, 1), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Forschungsgesellschaft Straße - Schiene - Verkehr")
          return true;
        else
        if (Kenndaten.VersionsNummer == 6
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2021, 5, 1), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Forschungsgesellschaft Straße - Schiene - Verkehr")
          return true;
        else
        if (Kenndaten.VersionsNummer == 7
            && Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2023, 5, 1), AvaDateTime.DateComparison.DateTime) == 0
            && Kenndaten.HerausgeberFirma.FirmenName.Trim() == "Forschungsgesellschaft Straße - Schiene - Verkehr")
          return true;
      }
      // Reached when no family matched, including when Bezeichnung fits but LbKennung differs, or
      // when the version is not listed.
      return false;
    }

    /// <summary>
    /// Frei formulierte LB positiv Prüfung
    /// </summary>
    /// <returns></returns>
    public bool IsFreiFormuliert()
    {
      // Looser than the free-formulated case in IsOfficialLb: version 99 is accepted as well, and
      // Bezeichnung and publisher are ignored. So an FF book with version 99 is free-formulated
      // but not official.
      if (Kenndaten.LbKennung == "FF" &&
          (Kenndaten.VersionsNummer == 999 ||
            Kenndaten.VersionsNummer == 99) &&
          Kenndaten.VersionsDatum.CompareTo(new AvaDateTime(2009, 6, 1), AvaDateTime.DateComparison.DateTime) == 0)
        return true;

      return false;
    }
    #endregion

    #region Freie Struktur A2063
    public void InitA2063FreeStructure()
    {
      // Version 1 makes this free structure fail both IsFreiFormuliert and IsOfficialLb, although
      // LbKennung is "FF". It sets HerausgeberFirma.Name rather than FirmenName and leaves
      // BasedOnNorm unchanged.
      Kenndaten.LbKennung = "FF";
      Kenndaten.VersionsNummer = 1;
      Kenndaten.VersionsDatum = new AvaDateTime(DateTime.Now, false);
      // The label embeds the current Structure.Gliederung, so it must be called after the
      // structure is set up.
      Kenndaten.Bezeichnung = "Freie Struktur (" + Structure.Gliederung + ")";
      Kenndaten.HerausgeberFirma.Name = "SYDANIX AVA";
    }
    #endregion
    #region "Validator Type"
    /// <summary>
    /// Gibt den Validator Type auf basis der Norm zurück
    /// </summary>
    /// <returns></returns>
    public ValidatorType GetValType()
    {
      // Only A2063, B2063 and GaebXml32 map to a validator; every other norm, including Norm.None,
      // yields KeineValidierung.
      ValidatorType valType = ValidatorType.KeineValidierung;
      if (BasedOnNorm == Norm.A2063)
        valType = ValidatorType.A2063;
      else if (BasedOnNorm == Norm.B2063)
        valType = ValidatorType.B2063;
      else if (BasedOnNorm == Norm.GaebXml32)
        valType = ValidatorType.GaebXml32;

      return valType;
    }
    #endregion
    #endregion

    #region IAvaCollectionItem

    public string Index
    {
      get
      {
        // Books are identified by number alone, so two books with the same Nummer share an Index
        // even if their other fields differ.
        return Nummer;
      }
    }

    public bool IsEqual(IAvaCollectionItem item)
    {
      // A null item or one of another type is never equal. Texts are compared culture-sensitively,
      // and the nested fields of this instance must be non-null.
      Leistungsbuch l = item as Leistungsbuch;
      if (l == null) return false;

      return
        Art == l.Art &&
        AvaTextePath == l.AvaTextePath &&
        Nummer == l.Nummer &&
        Structure.IsEqual(l.Structure) &&
        MemberLgUlg.IsEqual(l.MemberLgUlg) &&
        BasedOnNorm == l.BasedOnNorm &&
        Kenndaten.IsEqual(l.Kenndaten) &&
        KenndatenLbPrecede.IsEqual(l.KenndatenLbPrecede) &&
        KenndatenErgaenzungsLb.IsEqual(l.KenndatenErgaenzungsLb) &&
        KenndatenErgaenzungsLbPrecede.IsEqual(l.KenndatenErgaenzungsLbPrecede) &&
        MetadatenLb.IsEqual(l.MetadatenLb) &&
        MetadatenErgaenzungsLb.IsEqual(l.MetadatenErgaenzungsLb) &&
        LargeString.IsEqual(LbBestimmungen, l.LbBestimmungen, StringComparison.CurrentCulture) &&
        LargeString.IsEqual(LbBestimmungenKommentar, l.LbBestimmungenKommentar, StringComparison.CurrentCulture) &&
        LbChangeLog.IsEqual(l.LbChangeLog) &&
        LargeString.IsEqual(Notiz, l.Notiz, StringComparison.CurrentCulture) &&
        ((ParameterList == null && l.ParameterList == null) || (ParameterList != null && ParameterList.IsEqual(l.ParameterList)));
    }

    #endregion
  }

  #region LeistungsbuchCollection

  /// <summary>
  /// Liste von alle(n) Lbs einer AVA-Datei.
  /// 
  /// Die einzelne Lb werden als "Leistungsbuch" abgespeichert.
  /// </summary>
  public class LeistungsbuchCollection : AvaCollection<Leistungsbuch>
  {
    public LeistungsbuchCollection() : base(true)
    {
    }

    #region Fields and Properties

    /// <summary>
    /// Returns the wider of the widest position number and the column header text, both measured in
    /// the main window font, so the header never gets cut off.
    /// </summary>
    public int GetMaxPosNumberDisplayLength(ParamsUi uip, PosTyp typ, Lb.Leistungsbuch lb, string colHeader)
    {
      return Math.Max(GetMaxPosNumberDisplayLength(uip.FMainWindow.Font, typ, lb), PrintUtils.GetStringLengthDisplay(colHeader, uip.FMainWindow.Font));
    }

    public int GetMaxPosNumberDisplayLength(System.Drawing.Font f, PosTyp typ, Lb.Leistungsbuch lb)
    {
      // 70 is the minimum result. With lb null the maximum is taken over every book in the
      // collection, otherwise only over lb. For example, widths 40 and 95 give 95, while widths
      // all below 70 give 70.
      int maxCount = 70;

      if (lb == null)
      {
        foreach (Leistungsbuch l in this.Dictionary.Values)
        {
          if (l.Structure.GetPosNumberDisplayLength(f, typ) > maxCount)
          {
            maxCount = l.Structure.GetPosNumberDisplayLength(f, typ);
          }
        }
      }
      else
      {
        maxCount = Math.Max(maxCount, lb.Structure.GetPosNumberDisplayLength(f, typ));
      }

      return maxCount;
    }
    #endregion
    #region IAvaCollection Members
    protected override AvaCollection<Leistungsbuch> GetCollectionConstructor()
    {
      // Lets the base class create empty instances of this derived collection type.
      return new LeistungsbuchCollection();
    }

    protected override Leistungsbuch Copy(Leistungsbuch item)
    {
      // Copies go through the Leistungsbuch copy constructor, so each copied item gets newly built
      // nested objects via Update.
      return new Leistungsbuch(item);
    }
    #endregion
  }
  #endregion
}
