/*
 * Holds a position number as separate parts for up to five group levels, a base and a follow-up
 * position number, together with the book it belongs to and its origin. SetTextIndexFromString
 * cuts a string into these parts by the lengths the book's structure gives, and GetPosTyp derives
 * the kind from the deepest filled part. From the parts it builds the index string with book
 * number, a version without it, and a printable number with optional dots and an add-on marker.
 * GetBaseIndex and FillUpToTyp compare PosTyp values and rely on them rising from Lg to
 * Folgeposition.
 */
using System.Text;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Pos.Text;

/// <summary>
/// Individuelle Positionsnummer (textIndex). Kann auch Hauptgruppen- oder Obergruppenummer sein
/// </summary>
[Serializable]
public class TextIndexClass : IAvaCollectionItem {

  public string Folgepositionsnummer, Grundpositionsnummer;
  /// <summary>
  /// Hierarchie, falls Position eingefügt wurde, muss angegeben werden, von welchem LB die Position kommt (Standard-LV: Hochspringen zur nächsten Bauleistung)
  /// </summary>
  public PosHerkunft Herkunft;

  /// <summary>
  /// LB, in dem Text zu dieser Position im freien Zugriff steht (keine Zusatzpositionen)
  /// </summary>
  public Leistungsbuch? Leistungsbuch;

  public string Leistungsgruppe;
  /// <summary>
  /// Characters left over after parsing has filled every part; set by SetTextIndexFromString,
  /// otherwise empty.
  /// </summary>
  public string OverflowGarbage;
  /// <summary>
  /// Turns a filled base number into the UngeteiltePosition kind in GetPosTyp.
  /// </summary>
  public bool UngeteiltePosition;
  public string Unterleistungsgruppe;
  public string UUnterleistungsgruppe;
  public string UuUnterleistungsgruppe;
  public string UuuUnterleistungsgruppe;

  public TextIndexClass(Leistungsbuch? lb, string lg, string ulg, PosHerkunft herkunft, string uUlg = "", string uuUlg = "", string uuuUlg = "", string gPos = "", string fPos = "", bool ungeteiltePosition = false) {
    Folgepositionsnummer = fPos;
    Grundpositionsnummer = gPos;
    Herkunft = herkunft;
    Leistungsbuch = lb;
    Leistungsgruppe = lg;
    UngeteiltePosition = ungeteiltePosition;
    Unterleistungsgruppe = ulg;
    UUnterleistungsgruppe = uUlg;
    UuUnterleistungsgruppe = uuUlg;
    UuuUnterleistungsgruppe = uuuUlg;
    OverflowGarbage = "";
  }

  /// <summary>
  /// The Hg and Og branches apply only when a derived class overrides Typ, since GetPosTyp here
  /// never yields them. Example: book number "01", Lg "22", Ulg "01", base number "05" gives
  /// "0122.0105"; without Lg only the base number is returned, and with neither an empty string.
  /// </summary>
  public string TextIndex {
    get {
      StringBuilder sb = new();
      if (Typ == PosTyp.Hg) {
        return "####.";
      } else if (Typ == PosTyp.Og) {
        sb.Append(Leistungsbuch != null ? Leistungsbuch.Nummer : "##");
        sb.Append("##.");
      } else if (!string.IsNullOrEmpty(Leistungsgruppe)) {
        sb.Append(Leistungsbuch != null ? Leistungsbuch.Nummer : "##");
        sb.Append(Leistungsgruppe);
        sb.Append('.');
        sb.Append(Unterleistungsgruppe);
        sb.Append(UUnterleistungsgruppe);
        sb.Append(UuUnterleistungsgruppe);
        sb.Append(UuuUnterleistungsgruppe);
        sb.Append(Grundpositionsnummer);
        sb.Append(Folgepositionsnummer);
      } else if (!string.IsNullOrEmpty(Grundpositionsnummer)) {
        sb.Append(Grundpositionsnummer);
      }

      return sb.ToString();
    }
  }

  /// <summary>
  /// Empty whenever Lg is empty, even if a base number is set; the example above gives "22.0105".
  /// </summary>
  public string TextIndexWithoutLb {
    get {
      StringBuilder sb = new();
      if (!string.IsNullOrEmpty(Leistungsgruppe)) {
        sb.Append(Leistungsgruppe);
        sb.Append('.');
        sb.Append(Unterleistungsgruppe);
        sb.Append(UUnterleistungsgruppe);
        sb.Append(UuUnterleistungsgruppe);
        sb.Append(UuuUnterleistungsgruppe);
        sb.Append(Grundpositionsnummer);
        sb.Append(Folgepositionsnummer);
      }

      return sb.ToString();
    }
  }

  /// <summary>
  /// Gibt zurück, welchen Typ die Position hat
  /// </summary>
  public virtual PosTyp Typ {
    get {
      return GetPosTyp();
    }
  }

  public TextIndexClass() : this(null, "", "", PosHerkunft.Standard) {
  }

  /// <summary>
  /// Erstellt neuen TI mit den Werten des als Argument übergebenen TI
  /// </summary>
  /// <param name="ti"></param>
  public TextIndexClass(TextIndexClass ti) : this(ti.Leistungsbuch, ti.Leistungsgruppe, ti.Unterleistungsgruppe, ti.Herkunft, ti.UUnterleistungsgruppe, ti.UuUnterleistungsgruppe, ti.UuuUnterleistungsgruppe, ti.Grundpositionsnummer, ti.Folgepositionsnummer, ti.UngeteiltePosition) {
    OverflowGarbage = ti.OverflowGarbage;
  }

  /// <summary>
  /// Erstellt neuen TI aus einem String
  /// </summary>
  /// <param name="textIndexString">String, aus dem der TI gelesen werden soll</param>
  /// <param name="lbNumberIncluded">true, wenn der String einen LB enthält</param>
  /// <param name="lb">LB, welchem der TI zugeordnet werden soll</param>
  /// <param name="ae">Fehlerobjekt, um im Fehlerfall die Ursache zu protokollieren</param>
  public TextIndexClass(string textIndexString, bool lbNumberIncluded, Leistungsbuch lb, AvaError ae) : this() {
    SetTextIndexFromString(textIndexString, lbNumberIncluded, lb, ae);
  }

  /// <summary>
  /// A null book leaves the object unchanged. With lbNumberIncluded the first two characters are
  /// skipped as the book number. Dots and spaces are removed first, so "01 22.0105" and "01220105"
  /// parse alike.
  /// </summary>
  public void SetTextIndexFromString(string textIndexString, bool lbNumberIncluded, Leistungsbuch lb, AvaError ae) {
    if (lb == null) {
      return;
    }
    int pos = lbNumberIncluded ? 2 : 0;
    textIndexString = textIndexString.Replace(".", string.Empty).Replace(" ", string.Empty);
    Leistungsbuch = lb;
    // Parts are read in fixed order; the first one that does not fit ends parsing and leaves it
    // and all later parts as they were. Example: for "012201" with Lg and Ulg of length 2, Lg gets
    // "22", Ulg gets "01", and a following part of positive length stops at position 6.
    if (!ProcessNextItem(textIndexString, ref Leistungsgruppe, lb.Structure.GetStructureLength(PosTyp.Lg), ref pos)) {
      return;
    }

    if (!ProcessNextItem(textIndexString, ref Unterleistungsgruppe, lb.Structure.GetStructureLength(PosTyp.Ulg), ref pos)) {
      return;
    }

    if (!ProcessNextItem(textIndexString, ref UUnterleistungsgruppe, lb.Structure.GetStructureLength(PosTyp.UUlg), ref pos)) {
      return;
    }

    if (!ProcessNextItem(textIndexString, ref UuUnterleistungsgruppe, lb.Structure.GetStructureLength(PosTyp.UuUlg), ref pos)) {
      return;
    }

    if (!ProcessNextItem(textIndexString, ref UuuUnterleistungsgruppe, lb.Structure.GetStructureLength(PosTyp.UuuUlg), ref pos)) {
      return;
    }

    if (!ProcessNextItem(textIndexString, ref Grundpositionsnummer, lb.Structure.GetStructureLength(PosTyp.Grundposition), ref pos)) {
      return;
    }

    if (!ProcessNextItem(textIndexString, ref Folgepositionsnummer, lb.Structure.GetStructureLength(PosTyp.Folgeposition), ref pos)) {
      return;
    }

    // Anything beyond the summed lengths is kept in OverflowGarbage and marks the book's structure
    // as wrong; the warning is skipped for books flagged as not existing.
    if (textIndexString.Length > pos) {
      OverflowGarbage = textIndexString[pos..];
      if (!lb.IsNotExisting) {
        ae.OnError("Positionsnummer", ErrorType.Warning, "LB {0}: TextIndex {1} zu lang, ignorierte(s) Zeichen {2}", Leistungsbuch.Nummer, textIndexString, OverflowGarbage);
      }

      lb.Structure.IsStructureWrong = true;
    }
  }

  /// <summary>
  /// Takes length characters at currentIndex, trimmed, and advances the index. A zero length
  /// succeeds with an empty part; a negative length or too short a source returns false and changes
  /// nothing.
  /// </summary>
  private static bool ProcessNextItem(string source, ref string target, int length, ref int currentIndex) {
    if (source.Length < currentIndex + length || length < 0) {
      return false;
    }

    target = source.Substring(currentIndex, length).Trim();
    currentIndex += length;
    return true;
  }

  /// <summary>
  /// The deepest filled part decides, so empty parts above it do not matter. Lg "__" marks the
  /// book's own rules.
  /// </summary>
  private PosTyp GetPosTyp() {
    PosTyp returnValue;
    if (!string.IsNullOrEmpty(Folgepositionsnummer)) {
      returnValue = PosTyp.Folgeposition;
    } else if (!string.IsNullOrEmpty(Grundpositionsnummer)) {
      returnValue = UngeteiltePosition ? PosTyp.UngeteiltePosition : PosTyp.Grundposition;
    } else if (!string.IsNullOrEmpty(UuuUnterleistungsgruppe)) {
      returnValue = PosTyp.UuuUlg;
    } else if (!string.IsNullOrEmpty(UuUnterleistungsgruppe)) {
      returnValue = PosTyp.UuUlg;
    } else if (!string.IsNullOrEmpty(UUnterleistungsgruppe)) {
      returnValue = PosTyp.UUlg;
    } else if (!string.IsNullOrEmpty(Unterleistungsgruppe)) {
      returnValue = PosTyp.Ulg;
    } else if (!string.IsNullOrEmpty(Leistungsgruppe)) {
      returnValue = PosTyp.Lg;
      if (Leistungsgruppe == "__") {
        returnValue = PosTyp.LbBestimmungen;
      }
    } else {
      returnValue = PosTyp.None;
    }

    return returnValue;
  }

  /// <summary>
  /// Gibt die übergeordnete textIndex Klasse zurück
  /// </summary>
  /// <param name="targetType">erforderlicher Typ zurück</param>
  /// <returns></returns>
  public TextIndexClass? GetBaseIndex(PosTyp targetType) {
    // Works on a copy, so this instance is never changed.
    TextIndexClass tic = new(this); //Neue Objekt, null-Setzung von Bestandteilen
    // A target deeper than the own kind has nothing to return; the same kind returns a plain copy.
    if (targetType > Typ) {
      return null;
    }

    if (targetType == Typ) {
      return tic;
    }

    // Each part deeper than the target is cleared. Example: a Folgeposition truncated to Ulg loses
    // its follow-up, base and three lower group parts and keeps Lg and Ulg.
    if (targetType < PosTyp.Folgeposition) {
      tic.Folgepositionsnummer = "";
    }

    if (targetType < PosTyp.Grundposition) {
      tic.Grundpositionsnummer = "";
    }

    if (targetType < PosTyp.UuuUlg) {
      tic.UuuUnterleistungsgruppe = "";
    }

    if (targetType < PosTyp.UuUlg) {
      tic.UuUnterleistungsgruppe = "";
    }

    if (targetType < PosTyp.UUlg) {
      tic.UUnterleistungsgruppe = "";
    }

    if (targetType < PosTyp.Ulg) {
      tic.Unterleistungsgruppe = "";
    }

    if (targetType < PosTyp.Lg) {
      tic.Leistungsgruppe = "";
    }

    return tic;
  }

  /// <summary>
  /// Gibt den textIndex der Basis-Position zurück
  /// </summary>
  /// <param name="targetTyp">Typ der zurückzugebenden Position</param>
  /// <returns></returns>
  public string GetBaseIndexString(PosTyp targetTyp) {
    TextIndexClass? tic = GetBaseIndex(targetTyp);
    return tic == null ? "" : tic.TextIndex;
  }

  /// <summary>
  /// Drops the first two characters, the book number in TextIndex; a string shorter than two
  /// throws.
  /// </summary>
  public static string PrintTextIndex(string textIndex) => textIndex[2..];

  /// <summary>
  /// Gibt die Hierarchieebene der Position an. Die Hauptgruppe (0) zählt dabei nicht.
  /// 1=>Lg 5=>Uuu
  /// </summary>
  /// <returns></returns>
  public virtual int GetLevel() {
    // Counts filled parts, with base and follow-up number together counted once. Example: Lg, Ulg,
    // base and follow-up filled gives 3.
    var returnValue = 0;
    if (!string.IsNullOrEmpty(Leistungsgruppe)) {
      returnValue++;
    }

    if (!string.IsNullOrEmpty(Unterleistungsgruppe)) {
      returnValue++;
    }

    if (!string.IsNullOrEmpty(UUnterleistungsgruppe)) {
      returnValue++;
    }

    if (!string.IsNullOrEmpty(UuUnterleistungsgruppe)) {
      returnValue++;
    }

    if (!string.IsNullOrEmpty(UuuUnterleistungsgruppe)) {
      returnValue++;
    }

    if (!string.IsNullOrEmpty(Grundpositionsnummer) || !string.IsNullOrEmpty(Folgepositionsnummer)) {
      returnValue++;
    }

    return returnValue;
  }

  /// <summary>
  /// Fügt bei dem Text eines LeistungsPositionen die alten Zahlen
  /// durch neuen ersetzen
  /// </summary>
  /// <param name="tOld">Alte Positionsnummer</param>
  /// <param name="tNew">Neue Positionsnummer</param>
  public bool ChangeTextposNumber(TextIndexClass tOld, TextIndexClass tNew) {
    // Identical old and new indexes need no change.
    if (tOld.TextIndex == tNew.TextIndex) {
      return true;
    }

    // Origin and the unsplit flag are taken over only by the position that is exactly tOld.
    if (TextIndex == tOld.TextIndex) {
      Herkunft = tNew.Herkunft;
      UngeteiltePosition = tNew.UngeteiltePosition;
    }

    // Walks the levels from the book down: each part that equals tOld's is replaced by tNew's, and
    // the first that differs returns false. Parts above that point stay replaced, so a child of
    // tOld gets the new prefix yet returns false. Example: this Lg "22", Ulg "01", base "05" with
    // tOld Lg "22", Ulg "01" and tNew Lg "23", Ulg "01" ends as Lg "23", Ulg "01", base "05" and
    // returns false at the base number.
    if (Leistungsbuch != tOld.Leistungsbuch) {
      return false;
    }

    Leistungsbuch = tNew.Leistungsbuch;
    if (Leistungsgruppe != tOld.Leistungsgruppe) {
      return false;
    }

    Leistungsgruppe = tNew.Leistungsgruppe;
    if (Unterleistungsgruppe != tOld.Unterleistungsgruppe) {
      return false;
    }

    Unterleistungsgruppe = tNew.Unterleistungsgruppe;
    if (UUnterleistungsgruppe != tOld.UUnterleistungsgruppe) {
      return false;
    }

    UUnterleistungsgruppe = tNew.UUnterleistungsgruppe;
    if (UuUnterleistungsgruppe != tOld.UuUnterleistungsgruppe) {
      return false;
    }

    UuUnterleistungsgruppe = tNew.UuUnterleistungsgruppe;
    if (UuuUnterleistungsgruppe != tOld.UuuUnterleistungsgruppe) {
      return false;
    }

    UuuUnterleistungsgruppe = tNew.UuuUnterleistungsgruppe;
    if (Grundpositionsnummer != tOld.Grundpositionsnummer) {
      return false;
    }

    Grundpositionsnummer = tNew.Grundpositionsnummer;
    if (Folgepositionsnummer != tOld.Folgepositionsnummer) {
      return false;
    }

    Folgepositionsnummer = tNew.Folgepositionsnummer;
    return true;
  }

  /// <summary>
  /// Gibt zurück, ob die Position aus Standard- oder Zuzugsleistungsverzeichnis stammt
  /// </summary>
  public bool IsStandardPos => Herkunft == PosHerkunft.Ergaenzung || Herkunft == PosHerkunft.Standard;

  /// <summary>
  /// Gibt zurück, ob die Position aus zusätzlichem Leistungsverzeichnis stammt
  /// </summary>
  public bool IsZusatzposition => Herkunft == PosHerkunft.Projektzusatz || Herkunft == PosHerkunft.Zusatz;

  /// <summary>
  /// This base version ignores printUnitedOg.
  /// </summary>
  public virtual string PrintPosNumber(bool printUnitedOg = false, string zusatzKennzeichen = "Z", bool withoutDots = false) =>
    PrintPosNumber(zusatzKennzeichen, withoutDots);

  public string PrintPrefix(bool printUnitedOg = false, string zusatzKennzeichen = "Z") => PrintPrefix(PrintPosNumber(printUnitedOg, zusatzKennzeichen));
  
  public static string PrintPrefix (string content) => "Pos. " + content;

  /// <summary>
  /// Dots after Lg and Ulg appear only if the matching global switch is on, withoutDots is false
  /// and a deeper part follows. Example: Lg "22", Ulg "01", base "05" gives "22.01.05" with both
  /// switches on and "220105" with withoutDots.
  /// </summary>
  private string PrintPosNumber(string zusatzKz, bool withoutDots) {
    StringBuilder sb = new();
    if (!string.IsNullOrEmpty(Leistungsgruppe)) {
      sb.Append(Leistungsgruppe);
      if (!withoutDots && Globals.PosNumberDotAfterSub1) {
        if (!string.IsNullOrEmpty(Unterleistungsgruppe) || !string.IsNullOrEmpty(UUnterleistungsgruppe) || !string.IsNullOrEmpty(UuUnterleistungsgruppe) || !string.IsNullOrEmpty(UuuUnterleistungsgruppe) || !string.IsNullOrEmpty(Grundpositionsnummer) || !string.IsNullOrEmpty(Folgepositionsnummer)) {
          sb.Append('.');
        }
      }
    }

    if (!string.IsNullOrEmpty(Unterleistungsgruppe)) {
      sb.Append($"{Unterleistungsgruppe}");
      if (!withoutDots && Globals.PosNumberDotAfterSub2) {
        if (!string.IsNullOrEmpty(UUnterleistungsgruppe) || !string.IsNullOrEmpty(UuUnterleistungsgruppe) || !string.IsNullOrEmpty(UuuUnterleistungsgruppe) || !string.IsNullOrEmpty(Grundpositionsnummer) || !string.IsNullOrEmpty(Folgepositionsnummer)) {
          sb.Append('.');
        }
      }
    }

    if (!string.IsNullOrEmpty(UUnterleistungsgruppe)) {
      sb.Append(UUnterleistungsgruppe);
    }

    if (!string.IsNullOrEmpty(UuUnterleistungsgruppe)) {
      sb.Append(UuUnterleistungsgruppe);
    }

    if (!string.IsNullOrEmpty(UuuUnterleistungsgruppe)) {
      sb.Append(UuuUnterleistungsgruppe);
    }

    if (!string.IsNullOrEmpty(Grundpositionsnummer)) {
      sb.Append(Grundpositionsnummer);
    }

    if (!string.IsNullOrEmpty(Folgepositionsnummer)) {
      sb.Append(Folgepositionsnummer);
    }

    // Add-on positions get two spaces and the marker, for example "22.01.05  Z", unless the marker
    // is empty or the book is missing or freely formulated.
    if (IsZusatzposition && !string.IsNullOrEmpty(zusatzKz) && Leistungsbuch != null && !Leistungsbuch.IsFreiFormuliert()) {
      sb.Append($"  {zusatzKz}");
    }

    return sb.ToString();
  }

  /// <summary>
  /// Index der Position im TI-Format
  /// </summary>
  public virtual string Index => TextIndex;

  /// <summary>
  /// Gibt an, ob es sich um den gleichen TI wie der übergebene handelt
  /// </summary>
  /// <param name="item"></param>
  /// <returns></returns>
  public virtual bool IsEqual(IAvaCollectionItem item) => !(item is TextIndexClass newTi) ? false : newTi.TextIndex == TextIndex;

  /// <summary>
  /// Upper-cases every filled part with the current culture; book, origin and leftover characters
  /// stay unchanged.
  /// </summary>
  public void ToUpper() {
    if (!string.IsNullOrEmpty(Leistungsgruppe)) {
      Leistungsgruppe = Leistungsgruppe.ToUpper();
    }

    if (!string.IsNullOrEmpty(Unterleistungsgruppe)) {
      Unterleistungsgruppe = Unterleistungsgruppe.ToUpper();
    }

    if (!string.IsNullOrEmpty(UUnterleistungsgruppe)) {
      UUnterleistungsgruppe = UUnterleistungsgruppe.ToUpper();
    }

    if (!string.IsNullOrEmpty(UuUnterleistungsgruppe)) {
      UuUnterleistungsgruppe = UuUnterleistungsgruppe.ToUpper();
    }

    if (!string.IsNullOrEmpty(UuuUnterleistungsgruppe)) {
      UuuUnterleistungsgruppe = UuuUnterleistungsgruppe.ToUpper();
    }

    if (!string.IsNullOrEmpty(Grundpositionsnummer)) {
      Grundpositionsnummer = Grundpositionsnummer.ToUpper();
    }

    if (!string.IsNullOrEmpty(Folgepositionsnummer)) {
      Folgepositionsnummer = Folgepositionsnummer.ToUpper();
    }
  }

  /// <summary>
  /// Passes each part from Lg down to pt through FillNumber of that level's structure item, handing
  /// fillFront on.
  /// </summary>
  public void FillUpToTyp(LbStructure structure, PosTyp pt, bool fillFront) {
    if (pt >= PosTyp.Lg) {
      Leistungsgruppe = structure.GetItem(PosTyp.Lg).FillNumber(Leistungsgruppe, fillFront);
    }

    if (pt >= PosTyp.Ulg) {
      Unterleistungsgruppe = structure.GetItem(PosTyp.Ulg).FillNumber(Unterleistungsgruppe, fillFront);
    }

    if (pt >= PosTyp.UUlg) {
      UUnterleistungsgruppe = structure.GetItem(PosTyp.UUlg).FillNumber(UUnterleistungsgruppe, fillFront);
    }

    if (pt >= PosTyp.UuUlg) {
      UuUnterleistungsgruppe = structure.GetItem(PosTyp.UuUlg).FillNumber(UuUnterleistungsgruppe, fillFront);
    }

    if (pt >= PosTyp.UuuUlg) {
      UuuUnterleistungsgruppe = structure.GetItem(PosTyp.UuuUlg).FillNumber(UuuUnterleistungsgruppe, fillFront);
    }

    if (pt >= PosTyp.Grundposition) {
      Grundpositionsnummer = structure.GetItem(PosTyp.Grundposition).FillNumber(Grundpositionsnummer, fillFront);
      // An unsplit target sets the flag only when no follow-up number exists.
      if (pt == PosTyp.UngeteiltePosition && string.IsNullOrEmpty(Folgepositionsnummer)) {
        UngeteiltePosition = true;
      }
    }

    if (pt >= PosTyp.Folgeposition) {
      Folgepositionsnummer = structure.GetItem(PosTyp.Folgeposition).FillNumber(Folgepositionsnummer, fillFront);
    }
  }
}
