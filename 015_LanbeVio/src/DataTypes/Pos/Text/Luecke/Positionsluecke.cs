/*
 * Describes one gap in a position text, identified by its kind and its per-kind number, and holds
 * the entered text and a parameter reference given by list and key. The Access enum and
 * IsLueckeAvailable decide which kinds each side may fill, and IsBieterluecke uses the same bidder
 * set. The static GetShortDisplay overloads load the position text for a TextIndexClass, pick its
 * content object and condense its gap state into a few marker characters.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using System.Text;

namespace LanbeVio.DataTypes.Pos.Text.Luecke;

/// <summary>
/// Ein Kennwert, welcher über IDs im Text eingebunden werden kann.
/// </summary>
[Serializable]
public class Positionsluecke : IAvaCollectionItem {

  public string ParKennung;

  public string ParListe;

  public LargeString Text;

  public LueckenType Typ;
  
  public int Number;

  public string ParIndex => ParameterDef.GetIndex(ParListe, ParKennung);

  public string TypeNum => GetLueckeTypeNum(Typ, Number);

  /// <summary>
  /// Kind tag plus the number padded to at least two digits: Bl with 12 gives "BL12", with 123
  /// "BL123".
  /// </summary>
  public static string GetLueckeTypeNum(LueckenType lt, int number) => lt.ShortDisplay + number.ToString("00");

  /// <summary>
  /// Strings start empty rather than null, so ParIndex and IsEmpty never see null; Typ and Number
  /// keep their defaults.
  /// </summary>
  private Positionsluecke() {
    Text = "";
    ParListe = "";
    ParKennung = "";
  }

  public Positionsluecke(LueckenType lueckenTyp, int number) : this() {
    Typ = lueckenTyp;
    Number = number;
  }

  /// <summary>
  /// Erstellt eine Kopie eines Parameters
  /// </summary>
  /// <param name="pl">Parameter, welcher kopiert werden soll</param>
  public Positionsluecke(Positionsluecke pl) : this(pl.Typ, pl.Number) {
    Text = pl.Text;
    ParListe = pl.ParListe;
    ParKennung = pl.ParKennung;
  }

  /// <summary>
  /// Empty only when there is no parameter index and no text; Typ and Number play no part.
  /// </summary>
  public bool IsEmpty() => string.IsNullOrEmpty(ParIndex) && LargeString.IsEmpty(Text);

  /// <summary>
  /// Values 1 and 2 add up to All (3); Open is an alias of All, not a further value.
  /// </summary>
  public enum Access {

    None = 0,
    Ausschreiberluecken = 1,
    Bieterluecken = 2,
    All = 3,

      // Names the billing module (010) uses.
      Open = All,
  }

  /// <summary>
  /// Ab is available to both sides, Al and Rw only to the author, Bl and Bo only to bidders; All
  /// allows every kind, while None or any other value allows none.
  /// </summary>
  public bool IsLueckeAvailable(Access la) {
    bool returnValue;
    switch (la) {
      case Access.Ausschreiberluecken:
        returnValue = Typ == LueckenType.Ab || Typ == LueckenType.Al || Typ == LueckenType.Rw;
        break;
      case Access.Bieterluecken:
        returnValue = Typ == LueckenType.Ab || Typ == LueckenType.Bl || Typ == LueckenType.Bo;
        break;
      case Access.All:
        returnValue = true;
        break;
      default:
        returnValue = false;
        break;
    }

    return returnValue;
  }

  /// <summary>
  /// Gibt einen Positionstext gekürzt mit Stern für gefüllt und A/B/O für offen zurück
  /// </summary>
  /// <param name="dc">Controller</param>
  /// <param name="ti">Dabei zu bewertende Position</param>
  /// <param name="origin">Ursprung des Textes. Wenn "None" wird geprüft, welcher Text verwendet wird.</param>
  public static string GetShortDisplay(DataControl dc, TextIndexClass ti, ContentOrigin origin, PositionslueckenList? plList, AvaError ae) {
    // Positions that are not a LeistungsPosition give lp null and content id 0, so only the open
    // markers can appear.
    var lp = ti as LeistungsPosition;

    var ptx = origin == ContentOrigin.None
      ? dc.Ptm.GetPositionstext(dc.Project, ti, ae)
      : Positionstext.GetContentFromOrigin(dc.Ptm, dc.Project, ti, ti.Leistungsbuch, origin, ae);
    return ptx == null
      ? ""
      : GetShortDisplay(ptx.GetContentObject(lp?.ContentId ?? 0), lp, plList);
  }

  public static string GetShortDisplay(PositionstextContent content) => GetShortDisplay(content, null, null);

  /// <summary>
  /// Builds up to three characters: author gaps '*' when filled else 'A', mandatory bidder gaps 'x'
  /// else 'B', optional bidder gaps 'Ø' else 'O'. The author check uses the position's own gaps,
  /// the bidder checks use plList. Example: author gaps filled, mandatory bidder gaps open and no
  /// optional ones gives "*B"; with lp null every group present shows its letter.
  /// </summary>
  private static string GetShortDisplay(PositionstextContent ptc, LeistungsPosition? lp, PositionslueckenList? plList) {
    StringBuilder sb = new();
    if (ptc.ContainsAusschreiberluecken) {
      if (lp != null && lp.AreAllLueckenFilled(Access.Ausschreiberluecken, ptc, lp.Positionsluecken)) {
        sb.Append('*');
      } else {
        sb.Append('A');
      }
    }

    if (ptc.ContainsBieterluecken) {
      if (ptc.ContainsBieterlueckenMandatory) {
        if (lp != null && lp.AreAllLueckenFilled(Access.Bieterluecken, ptc, plList) && ptc.ContainsBieterlueckenMandatory) {
          sb.Append('x');
        } else {
          sb.Append('B');
        }
      }

      if (ptc.OptionalBieterlueckenCount > 0) {
        if (lp != null && lp.AreAllLueckenFilled(Access.Bieterluecken, ptc, plList, true)) {
          sb.Append('Ø');
        } else {
          sb.Append('O');
        }
      }
    }

    return sb.ToString();
  }

  public string Index => TypeNum;

  /// <summary>
  /// Compares kind, number and text under the current culture; parameter list and key are not
  /// compared.
  /// </summary>
  public bool IsEqual(IAvaCollectionItem item) =>
    item is not Positionsluecke newPl ? false : Typ == newPl.Typ && Number == newPl.Number && LargeString.IsEqual(Text, newPl.Text, StringComparison.CurrentCulture);

  public bool IsBieterluecke => Typ == LueckenType.Bl || Typ == LueckenType.Bo || Typ == LueckenType.Ab;
}
