/*
 * Serialises measurement formulas into A2063-tagged elements through a shared A2063Writer.
 * formel_type opens a Formel element, switches on the formula number, casts the object to the
 * matching FormelNNN class and hands it to the FormelNNN writer together with the matching tag.
 * Each writer opens its tag and emits its parameters in a fixed order through formelwert_type
 * (decimals), formelwert_type_int (integers) and winkelwert_type (angles). A formula and its
 * variants often share a GroupFormelNNN helper, and each writer closes its tag at the end. Writer
 * and Schemaversion are public fields that the caller must set before any call, and problems are
 * passed to OnError on Writer.Ae instead of being thrown.
 */
using System;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Export
{
  /// <summary>
  /// Holds no state beyond the two public fields. The per-formula writers and the basic value
  /// writers are protected so a derived exporter can reuse them, while the _opt variants, the
  /// GroupFormel and the SubFormel helpers are private.
  /// </summary>
  public class OnFormel
  {
    #region members or properties

    /// <summary>
    /// Passed as the third argument to DecimalToString in DecimalAufbereiten, so every decimal and
    /// angle value written by this class goes through the same setting.
    /// </summary>
    private const short NachkMinimum = 3;
    /// <summary>
    /// Selects the variable-name length limit in variablenbezeichner_type. Nothing in this class
    /// assigns it, so the caller must set it before writing.
    /// </summary>
    public Schema.Version Schemaversion;

    /// <summary>
    /// Shared output target for every method here. A null Writer makes the first write throw a
    /// NullReferenceException, so it must be assigned before formel_type is called.
    /// </summary>
    public A2063Writer Writer;

    #endregion members or properties

    #region constructor

    #endregion constructor

    #region public functions

    /// <summary>
    /// Single formatting point for all DecimalMb and WinkelMb values written here, combining the
    /// internal default number parameters with NachkMinimum. Changing it changes every numeric text
    /// in the output at once.
    /// </summary>
    protected static string DecimalAufbereiten(decimal value)
    {
      return value.DecimalToString(NumberFormatParams.DefaultInternalFormatParams(), NachkMinimum);
    }

    /// <summary>
    /// The length limit depends on the schema: 30 characters from E20150715 onward, 10 before. For
    /// example, an 11-character name passes under the newer schema but is reported as an error
    /// under the older one. The error does not stop output, and the name is written in full either
    /// way.
    /// </summary>
    protected void variablenbezeichner_type(A2063 tag, string varBez)
    {
      if (varBez.Length > (Schemaversion >= Schema.Version.E20150715 ? 30 : 10))
        Writer.Ae.OnError("Variablenname", DataTypes.Error.ErrorType.Error, "Variablenbezeichner {0} zu lang!", varBez);

      // Called from the value writers while their element's attribute section is open, that is,
      // between BeginElementAttribs and EndAttribs.
      Writer.XsString(tag, varBez);
    }

    /// <summary>
    /// Writes one decimal parameter. It opens the tag with attributes, adds a varref naming the
    /// variable if the value is bound to one, closes the attributes, then writes the formatted
    /// number as content. The varref must be written before EndAttribs, so the step order here
    /// cannot be changed.
    /// </summary>
    protected void formelwert_type(A2063 tag, DecimalMb wert)
    {
      // An unset value only raises a warning keyed by the tag name. The element is still written
      // with whatever CValue holds, so a required parameter never silently disappears from the
      // output.
      if (!wert.IsSet)
      {
        Writer.Ae.OnError(tag.ToString(), DataTypes.Error.ErrorType.Warning, "Benötigter Wert ist nicht gesetzt!");
      }

      Writer.BeginElementAttribs(tag);
      // A value with a null or empty variable id gets no varref at all.
      if (!String.IsNullOrEmpty(wert.VariableId))
      {
        variablenbezeichner_type(A2063.varref, wert.VariableId);
      }
      Writer.EndAttribs();

      // CValue is written even when the value is unset, as described for the warning above.
      Writer.WriteDataBuffer(DecimalAufbereiten(wert.CValue));
      Writer.EndElement(tag);
    }

    /// <summary>
    /// Optional counterpart of formelwert_type. It writes nothing for a null reference or an unset
    /// value, so an absent optional parameter such as Multi causes no warning.
    /// </summary>
    private void formelwert_type_opt(A2063 tag, DecimalMb wert)
    {
      if (wert is { IsSet: true }) formelwert_type(tag, wert);
    }

    /// <summary>
    /// Integer counterpart used for counts and indices. It has no IsSet check and no warning, and
    /// writes CValue via ToString, so an unset count is written as whatever CValue holds.
    /// </summary>
    protected void formelwert_type_int(A2063 tag, IntMb wert)
    {
      Writer.BeginElementAttribs(tag);
      if (!String.IsNullOrEmpty(wert.VariableId))
      {
        variablenbezeichner_type(A2063.varref, wert.VariableId);
      }
      Writer.EndAttribs();

      Writer.WriteDataBuffer(wert.CValue.ToString());
      Writer.EndElement(tag);
    }

    /// <summary>
    /// Writes an angle with the same varref handling as formelwert_type plus a winkeleh unit
    /// attribute, followed by the formatted number. Unlike formelwert_type, it never warns about an
    /// unset value.
    /// </summary>
    protected void winkelwert_type(A2063 tag, WinkelMb wert)
    {
      Writer.BeginElementAttribs(tag);
      if (!String.IsNullOrEmpty(wert.VariableId))
      {
        variablenbezeichner_type(A2063.varref, wert.VariableId);
      }

      // Altgrad gives "AG" and Neugrad gives "NG". Any other enum value falls back to "AG", so
      // every angle element carries a unit attribute.
      switch (wert.Einheit)
      {
        case WinkelMb.WinkelEinheit.Altgrad:
          Writer.XsString(A2063.winkeleh, "AG");
          break;
        case WinkelMb.WinkelEinheit.Neugrad:
          Writer.XsString(A2063.winkeleh, "NG");
          break;
        default:
          Writer.XsString(A2063.winkeleh, "AG");
          break;
      }
      Writer.EndAttribs();

      Writer.WriteDataBuffer(DecimalAufbereiten(wert.CValue));
      Writer.EndElement(tag);
    }

    /// <summary>
    /// Skips unset angles. It reads IsSet directly instead of using the null-tolerant pattern in
    /// formelwert_type_opt, so it expects a non-null WinkelMb.
    /// </summary>
    private void winkelwert_type_opt(A2063 tag, WinkelMb wert)
    {
      if (wert.IsSet) winkelwert_type(tag, wert);
    }

    /// <summary>
    /// Returns true for the formula numbers listed here, which are the same numbers formel_type has
    /// cases for. For example, 7 returns false and 380 returns true; formel_type writes an empty
    /// Formel element for any number outside this list.
    /// </summary>
    protected static bool is_katalog_formel(int formelNummer) => formelNummer switch
    {
      1 or 2 or 3 or 4 or 5 or 6 or
      10 or 11 or 12 or 13 or 14 or 15 or
      20 or 21 or 22 or 23 or 27 or
      30 or 31 or 32 or 33 or
      40 or 41 or 42 or 43 or 46 or 47 or 48 or 49 or
      50 or 51 or 52 or 53 or 56 or 57 or 58 or 59 or
      60 or 61 or 62 or 63 or 66 or 67 or 68 or 69 or
      70 or 71 or 72 or 73 or 76 or 77 or 78 or 79 or
      80 or 81 or 82 or 83 or 86 or 87 or 88 or 89 or
      90 or 91 or 92 or 93 or 96 or 97 or 98 or 99 or
      100 or 101 or 102 or 103 or
      110 or 111 or 112 or 113 or
      120 or 121 or 122 or 126 or 127 or 128 or 129 or
      136 or 141 or 142 or 143 or 144 or 145 or 146 or
      150 or 151 or 160 or 161 or
      170 or 171 or 172 or 173 or 174 or 180 or 181 or
      190 or 191 or 200 or 201 or 210 or 211 or 212 or 213 or
      220 or 221 or 230 or 231 or 240 or 241 or 246 or 250 or 251 or
      260 or 261 or 270 or 271 or 280 or 281 or 290 or 291 or 293 or
      300 or 301 or 310 or 311 or 380 or 390 or
      401 or 402 or 403 or 404 or 405 or 411 or 412 or 413 or 421 or 431 or 432 or
      500 or 501 or 502 or 503 or 511 or 520 or 530 or 531 or 532 or 533 or 536 or
      550 or 551 or 560 or 561 or 571 or 572 or 580 or 581 => true,
      _ => false
    };

    /// <summary>
    /// Wraps one formula in a Formel element and dispatches on Nummer. Each case casts to the
    /// concrete class for that number, so a Formel whose runtime type does not match its Nummer
    /// throws InvalidCastException. A number with no case leaves the Formel element empty.
    /// </summary>
    protected void formel_type(Formel formel)
    {
      Writer.BeginElement(A2063.Formel);
      // The case list here and the list in is_katalog_formel hold the same numbers. A new formula
      // number needs an entry in both, plus its own FormelNNN writer and tag.
      switch (formel.Nummer)
      {
        case 1:
          Formel1(A2063.Formel1, (Formel1)formel);
          break;
        case 2:
          Formel2(A2063.Formel2, (Formel2)formel);
          break;
        case 3:
          Formel3(A2063.Formel3, (Formel3)formel);
          break;
        case 4:
          Formel4(A2063.Formel4, (Formel4)formel);
          break;
        case 5:
          Formel5(A2063.Formel5, (Formel5)formel);
          break;
        case 6:
          Formel6(A2063.Formel6, (Formel6)formel);
          break;
        case 10:
          Formel10(A2063.Formel10, (Formel10)formel);
          break;
        case 11:
          Formel11(A2063.Formel11, (Formel11)formel);
          break;
        case 12:
          Formel12(A2063.Formel12, (Formel12)formel);
          break;
        case 13:
          Formel13(A2063.Formel13, (Formel13)formel);
          break;
        case 14:
          Formel14(A2063.Formel14, (Formel14)formel);
          break;
        case 15:
          Formel15(A2063.Formel15, (Formel15)formel);
          break;
        case 20:
          Formel20(A2063.Formel20, (Formel20)formel);
          break;
        case 21:
          Formel21(A2063.Formel21, (Formel21)formel);
          break;
        case 22:
          Formel22(A2063.Formel22, (Formel22)formel);
          break;
        case 23:
          Formel23(A2063.Formel23, (Formel23)formel);
          break;
        case 27:
          Formel27(A2063.Formel27, (Formel27)formel);
          break;
        case 30:
          Formel30(A2063.Formel30, (Formel30)formel);
          break;
        case 31:
          Formel31(A2063.Formel31, (Formel31)formel);
          break;
        case 32:
          Formel32(A2063.Formel32, (Formel32)formel);
          break;
        case 33:
          Formel33(A2063.Formel33, (Formel33)formel);
          break;
        case 40:
          Formel40(A2063.Formel40, (Formel40)formel);
          break;
        case 41:
          Formel41(A2063.Formel41, (Formel41)formel);
          break;
        case 42:
          Formel42(A2063.Formel42, (Formel42)formel);
          break;
        case 43:
          Formel43(A2063.Formel43, (Formel43)formel);
          break;
        case 46:
          Formel46(A2063.Formel46, (Formel46)formel);
          break;
        case 47:
          Formel47(A2063.Formel47, (Formel47)formel);
          break;
        case 48:
          Formel48(A2063.Formel48, (Formel48)formel);
          break;
        case 49:
          Formel49(A2063.Formel49, (Formel49)formel);
          break;
        case 50:
          Formel50(A2063.Formel50, (Formel50)formel);
          break;
        case 51:
          Formel51(A2063.Formel51, (Formel51)formel);
          break;
        case 52:
          Formel52(A2063.Formel52, (Formel52)formel);
          break;
        case 53:
          Formel53(A2063.Formel53, (Formel53)formel);
          break;
        case 56:
          Formel56(A2063.Formel56, (Formel56)formel);
          break;
        case 57:
          Formel57(A2063.Formel57, (Formel57)formel);
          break;
        case 58:
          Formel58(A2063.Formel58, (Formel58)formel);
          break;
        case 59:
          Formel59(A2063.Formel59, (Formel59)formel);
          break;
        case 60:
          Formel60(A2063.Formel60, (Formel60)formel);
          break;
        case 61:
          Formel61(A2063.Formel61, (Formel61)formel);
          break;
        case 62:
          Formel62(A2063.Formel62, (Formel62)formel);
          break;
        case 63:
          Formel63(A2063.Formel63, (Formel63)formel);
          break;
        case 66:
          Formel66(A2063.Formel66, (Formel66)formel);
          break;
        case 67:
          Formel67(A2063.Formel67, (Formel67)formel);
          break;
        case 68:
          Formel68(A2063.Formel68, (Formel68)formel);
          break;
        case 69:
          Formel69(A2063.Formel69, (Formel69)formel);
          break;
        case 70:
          Formel70(A2063.Formel70, (Formel70)formel);
          break;
        case 71:
          Formel71(A2063.Formel71, (Formel71)formel);
          break;
        case 72:
          Formel72(A2063.Formel72, (Formel72)formel);
          break;
        case 73:
          Formel73(A2063.Formel73, (Formel73)formel);
          break;
        case 76:
          Formel76(A2063.Formel76, (Formel76)formel);
          break;
        case 77:
          Formel77(A2063.Formel77, (Formel77)formel);
          break;
        case 78:
          Formel78(A2063.Formel78, (Formel78)formel);
          break;
        case 79:
          Formel79(A2063.Formel79, (Formel79)formel);
          break;
        case 80:
          Formel80(A2063.Formel80, (Formel80)formel);
          break;
        case 81:
          Formel81(A2063.Formel81, (Formel81)formel);
          break;
        case 82:
          Formel82(A2063.Formel82, (Formel82)formel);
          break;
        case 83:
          Formel83(A2063.Formel83, (Formel83)formel);
          break;
        case 86:
          Formel86(A2063.Formel86, (Formel86)formel);
          break;
        case 87:
          Formel87(A2063.Formel87, (Formel87)formel);
          break;
        case 88:
          Formel88(A2063.Formel88, (Formel88)formel);
          break;
        case 89:
          Formel89(A2063.Formel89, (Formel89)formel);
          break;
        case 90:
          Formel90(A2063.Formel90, (Formel90)formel);
          break;
        case 91:
          Formel91(A2063.Formel91, (Formel91)formel);
          break;
        case 92:
          Formel92(A2063.Formel92, (Formel92)formel);
          break;
        case 93:
          Formel93(A2063.Formel93, (Formel93)formel);
          break;
        case 96:
          Formel96(A2063.Formel96, (Formel96)formel);
          break;
        case 97:
          Formel97(A2063.Formel97, (Formel97)formel);
          break;
        case 98:
          Formel98(A2063.Formel98, (Formel98)formel);
          break;
        case 99:
          Formel99(A2063.Formel99, (Formel99)formel);
          break;
        case 100:
          Formel100(A2063.Formel100, (Formel100)formel);
          break;
        case 101:
          Formel101(A2063.Formel101, (Formel101)formel);
          break;
        case 102:
          Formel102(A2063.Formel102, (Formel102)formel);
          break;
        case 103:
          Formel103(A2063.Formel103, (Formel103)formel);
          break;
        case 110:
          Formel110(A2063.Formel110, (Formel110)formel);
          break;
        case 111:
          Formel111(A2063.Formel111, (Formel111)formel);
          break;
        case 112:
          Formel112(A2063.Formel112, (Formel112)formel);
          break;
        case 113:
          Formel113(A2063.Formel113, (Formel113)formel);
          break;
        case 120:
          Formel120(A2063.Formel120, (Formel120)formel);
          break;
        case 121:
          Formel121(A2063.Formel121, (Formel121)formel);
          break;
        case 122:
          Formel122(A2063.Formel122, (Formel122)formel);
          break;
        case 126:
          Formel126(A2063.Formel126, (Formel126)formel);
          break;
        case 127:
          Formel127(A2063.Formel127, (Formel127)formel);
          break;
        case 128:
          Formel128(A2063.Formel128, (Formel128)formel);
          break;
        case 129:
          Formel129(A2063.Formel129, (Formel129)formel);
          break;
        case 136:
          Formel136(A2063.Formel136, (Formel136)formel);
          break;
        case 141:
          Formel141(A2063.Formel141, (Formel141)formel);
          break;
        case 142:
          Formel142(A2063.Formel142, (Formel142)formel);
          break;
        case 143:
          Formel143(A2063.Formel143, (Formel143)formel);
          break;
        case 144:
          Formel144(A2063.Formel144, (Formel144)formel);
          break;
        case 145:
          Formel145(A2063.Formel145, (Formel145)formel);
          break;
        case 146:
          Formel146(A2063.Formel146, (Formel146)formel);
          break;
        case 150:
          Formel150(A2063.Formel150, (Formel150)formel);
          break;
        case 151:
          Formel151(A2063.Formel151, (Formel151)formel);
          break;
        case 160:
          Formel160(A2063.Formel160, (Formel160)formel);
          break;
        case 161:
          Formel161(A2063.Formel161, (Formel161)formel);
          break;
        case 170:
          Formel170(A2063.Formel170, (Formel170)formel);
          break;
        case 171:
          Formel171(A2063.Formel171, (Formel171)formel);
          break;
        case 172:
          Formel172(A2063.Formel172, (Formel172)formel);
          break;
        case 173:
          Formel173(A2063.Formel173, (Formel173)formel);
          break;
        case 174:
          Formel174(A2063.Formel174, (Formel174)formel);
          break;
        case 180:
          Formel180(A2063.Formel180, (Formel180)formel);
          break;
        case 181:
          Formel181(A2063.Formel181, (Formel181)formel);
          break;
        case 190:
          Formel190(A2063.Formel190, (Formel190)formel);
          break;
        case 191:
          Formel191(A2063.Formel191, (Formel191)formel);
          break;
        case 200:
          Formel200(A2063.Formel200, (Formel200)formel);
          break;
        case 201:
          Formel201(A2063.Formel201, (Formel201)formel);
          break;
        case 210:
          Formel210(A2063.Formel210, (Formel210)formel);
          break;
        case 211:
          Formel211(A2063.Formel211, (Formel211)formel);
          break;
        case 212:
          Formel212(A2063.Formel212, (Formel212)formel);
          break;
        case 213:
          Formel213(A2063.Formel213, (Formel213)formel);
          break;
        case 220:
          Formel220(A2063.Formel220, (Formel220)formel);
          break;
        case 221:
          Formel221(A2063.Formel221, (Formel221)formel);
          break;
        case 230:
          Formel230(A2063.Formel230, (Formel230)formel);
          break;
        case 231:
          Formel231(A2063.Formel231, (Formel231)formel);
          break;
        case 240:
          Formel240(A2063.Formel240, (Formel240)formel);
          break;
        case 241:
          Formel241(A2063.Formel241, (Formel241)formel);
          break;
        case 246:
          Formel246(A2063.Formel246, (Formel246)formel);
          break;
        case 250:
          Formel250(A2063.Formel250, (Formel250)formel);
          break;
        case 251:
          Formel251(A2063.Formel251, (Formel251)formel);
          break;
        case 260:
          Formel260(A2063.Formel260, (Formel260)formel);
          break;
        case 261:
          Formel261(A2063.Formel261, (Formel261)formel);
          break;
        case 270:
          Formel270(A2063.Formel270, (Formel270)formel);
          break;
        case 271:
          Formel271(A2063.Formel271, (Formel271)formel);
          break;
        case 280:
          Formel280(A2063.Formel280, (Formel280)formel);
          break;
        case 281:
          Formel281(A2063.Formel281, (Formel281)formel);
          break;
        case 290:
          Formel290(A2063.Formel290, (Formel290)formel);
          break;
        case 291:
          Formel291(A2063.Formel291, (Formel291)formel);
          break;
        case 293:
          Formel293(A2063.Formel293, (Formel293)formel);
          break;
        case 300:
          Formel300(A2063.Formel300, (Formel300)formel);
          break;
        case 301:
          Formel301(A2063.Formel301, (Formel301)formel);
          break;
        case 310:
          Formel310(A2063.Formel310, (Formel310)formel);
          break;
        case 311:
          Formel311(A2063.Formel311, (Formel311)formel);
          break;
        case 380:
          Formel380(A2063.Formel380, (Formel380)formel);
          break;
        case 390:
          Formel390(A2063.Formel390, (Formel390)formel);
          break;
        case 401:
          Formel401(A2063.Formel401, (Formel401)formel);
          break;
        case 402:
          Formel402(A2063.Formel402, (Formel402)formel);
          break;
        case 403:
          Formel403(A2063.Formel403, (Formel403)formel);
          break;
        case 404:
          Formel404(A2063.Formel404, (Formel404)formel);
          break;
        case 405:
          Formel405(A2063.Formel405, (Formel405)formel);
          break;
        case 411:
          Formel411(A2063.Formel411, (Formel411)formel);
          break;
        case 412:
          Formel412(A2063.Formel412, (Formel412)formel);
          break;
        case 413:
          Formel413(A2063.Formel413, (Formel413)formel);
          break;
        case 421:
          Formel421(A2063.Formel421, (Formel421)formel);
          break;
        case 431:
          Formel431(A2063.Formel431, (Formel431)formel);
          break;
        case 432:
          Formel432(A2063.Formel432, (Formel432)formel);
          break;
        case 500:
          Formel500(A2063.Formel500, (Formel500)formel);
          break;

        case 501:
          Formel501(A2063.Formel501, (Formel501)formel);
          break;

        case 502:
          Formel502(A2063.Formel502, (Formel502)formel);
          break;

        case 503:
          Formel503(A2063.Formel503, (Formel503)formel);
          break;

        case 511:
          Formel511(A2063.Formel511, (Formel511)formel);
          break;

        case 520:
          Formel520(A2063.Formel520, (Formel520)formel);
          break;

        case 530:
          Formel530(A2063.Formel530, (Formel530)formel);
          break;

        case 531:
          Formel531(A2063.Formel531, (Formel531)formel);
          break;

        case 532:
          Formel532(A2063.Formel532, (Formel532)formel);
          break;
        case 533:
          Formel533(A2063.Formel533, (Formel533)formel);
          break;

        case 536:
          Formel536(A2063.Formel536, (Formel536)formel);
          break;

        case 550:
          Formel550(A2063.Formel550, (Formel550)formel);
          break;

        case 551:
          Formel551(A2063.Formel551, (Formel551)formel);
          break;

        case 560:
          Formel560(A2063.Formel560, (Formel560)formel);
          break;

        case 561:
          Formel561(A2063.Formel561, (Formel561)formel);
          break;

        case 571:
          Formel571(A2063.Formel571, (Formel571)formel);
          break;

        case 572:
          Formel572(A2063.Formel572, (Formel572)formel);
          break;

        case 580:
          Formel580(A2063.Formel580, (Formel580)formel);
          break;

        case 581:
          Formel581(A2063.Formel581, (Formel581)formel);
          break;
      }

      // Closed with the explicit tag, so it matches the BeginElement at the top whichever branch
      // ran.
      Writer.EndElement(A2063.Formel);
    }

    #endregion public functions

    #region formel functions

    #region Formel_380

    /// <summary>
    /// Writes a profile made of consecutive segments. Typ holds one code per segment, and each code
    /// opens a Gerade, Kreissegment or Parabelsegment element with its own x/y point. Circle and
    /// parabola segments take further data from their own arrays. Three counters keep the arrays in
    /// step: i advances on every segment, zae1 only on circle segments and zae2 only on parabola
    /// segments.
    /// </summary>
    protected void Formel380(A2063 tag, Formel380 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type_int(A2063.n, formel.n);
      formelwert_type_int(A2063.k, formel.k);
      formelwert_type_int(A2063.l, formel.l);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      // For example, Typ "GKPK" uses x/y indices 0 to 3, circle data at zae1 = 0 and 1, and
      // parabola data at zae2 = 0. The circle arrays therefore need one entry per K and the
      // parabola arrays one per P, not one per segment.
      int i = 0, zae1 = 0, zae2 = 0;
      // Starts as Gerade. A code other than G, K or P leaves the previous segment type in place,
      // so an unknown first code is written as a straight line.
      A2063 elementeTag = A2063.Gerade;
      foreach (var elemt in formel.Typ)
      {
        if (elemt.Value == 'G')
        {
          elementeTag = A2063.Gerade;
        }
        else if (elemt.Value == 'K')
        {
          elementeTag = A2063.Kreissegment;
        }
        else if (elemt.Value == 'P')
        {
          elementeTag = A2063.Parabelsegment;
        }
        Writer.BeginElement(elementeTag);
        formelwert_type(A2063.x, formel.x[i]);
        formelwert_type(A2063.y, formel.y[i]);
        // Only x and y are indexed by i, so it is advanced right after them and before the
        // type-specific part.
        i++;
        switch (elementeTag)
        {
          case A2063.Kreissegment:

            // Centre coordinates are optional for each circle segment.
            formelwert_type_opt(A2063.Xm, formel.Xm[zae1]);
            formelwert_type_opt(A2063.Ym, formel.Ym[zae1]);
            // Side code: only L and R produce a KZS value; any other character writes nothing.
            switch (formel.k_KZS[zae1].Value)
            {
              case 'L':
                Writer.XsString(A2063.KZS, "L");
                break;

              case 'R':
                Writer.XsString(A2063.KZS, "R");
                break;

            }
            // Kind code: F, R, T and M are passed through, and any other character writes no KZK.
            switch (formel.k_KZK[zae1].Value)
            {
              case 'F':
                Writer.XsString(A2063.KZK, "F");
                break;
              case 'R':
                Writer.XsString(A2063.KZK, "R");
                break;
              case 'T':
                Writer.XsString(A2063.KZK, "T");
                break;
              case 'M':
                Writer.XsString(A2063.KZK, "M");
                break;
            }


            // For kind M, no width is written and KZM is written as an empty string. For the other
            // kinds, the width b follows and KZM carries L or R.
            if (formel.k_KZK[zae1].Value != 'M')
            {
              formelwert_type(A2063.b, formel.k_b[zae1]);
              switch (formel.k_KZM[zae1].Value)
              {
                case 'L':
                  Writer.XsString(A2063.KZM, "L");
                  break;

                case 'R':
                  Writer.XsString(A2063.KZM, "R");
                  break;
              }
            }
            else
            {
              Writer.XsString(A2063.KZM, "");
            }
            // Advanced only here, so the next circle segment reads the next entry in the circle
            // arrays.
            zae1++;
            break;

          case A2063.Parabelsegment:
            // A parabola segment carries a side (L/R), a kind (F/T) and a width b from the p_
            // arrays, indexed by zae2; other characters in the codes write nothing.
            switch (formel.p_KZS[zae2].Value)
            {
              case 'L':
                Writer.XsString(A2063.KZS, "L");
                break;

              case 'R':
                Writer.XsString(A2063.KZS, "R");
                break;
            }
            switch (formel.p_KZP[zae2].Value)
            {
              case 'F':
                Writer.XsString(A2063.KZP, "F");
                break;

              case 'T':
                Writer.XsString(A2063.KZP, "T");
                break;

            }
            formelwert_type(A2063.b, formel.p_b[zae2]);
            zae2++;
            break;
        }
        // Closes whichever element type was opened for this segment.
        Writer.EndElement(elementeTag);
      }
      Writer.EndElement(tag);
    }

    #endregion Formel_380

    #region SubFormel HF6 usw.

    /// <summary>
    /// Block of three heights, H1 to H3, used by formulas 46, 56, 66, 76, 86 and 96, each of which
    /// writes it after its group.
    /// </summary>
    private void SubFormelx6(SubFormelx6 s)
    {
      formelwert_type(A2063.H1, s.H1);
      formelwert_type(A2063.H2, s.H2);
      formelwert_type(A2063.H3, s.H3);
    }

    /// <summary>
    /// Single Hs value. Formulas 47, 57, 67, 77, 87 and 97 write it before their group, unlike the
    /// other sub-blocks, which follow the group.
    /// </summary>
    private void SubFormelx7(SubFormelx7 s)
    {
      formelwert_type(A2063.Hs, s.Hs);
    }

    /// <summary>
    /// Six values, z1 to z3 and z_1 to z_3, all written through formelwert_type, so each unset one
    /// raises a warning.
    /// </summary>
    private void SubFormelx8(SubFormelx8 s)
    {
      formelwert_type(A2063.z1, s.z1);
      formelwert_type(A2063.z2, s.z2);
      formelwert_type(A2063.z3, s.z3);
      formelwert_type(A2063.z_1, s.z_1);
      formelwert_type(A2063.z_2, s.z_2);
      formelwert_type(A2063.z_3, s.z_3);
    }

    /// <summary>
    /// The zs and z_s pair used by formulas 49, 59, 69, 79, 89 and 99.
    /// </summary>
    private void SubFormelx9(SubFormelx9 s)
    {
      formelwert_type(A2063.zs, s.zs);
      formelwert_type(A2063.z_s, s.z_s);
    }

    #endregion SubFormel HF6 usw.

    #region Formel_1

    /// <summary>
    /// X1 is required, while X2 to X4 and the multiplier are written only when set. Formulas 2 to 4
    /// have the same shape with a different set of required X values.
    /// </summary>
    protected void Formel1(A2063 tag, Formel1 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.X1, formel.X1);
      formelwert_type_opt(A2063.X2, formel.X2);
      formelwert_type_opt(A2063.X3, formel.X3);
      formelwert_type_opt(A2063.X4, formel.X4);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      // Every Begin inside has been matched by its End, so this parameterless close pairs with the
      // BeginElement(tag) at the top.
      Writer.EndElement();
    }

    #endregion Formel_1

    #region Formel_2

    /// <summary>
    /// Both X1 and X2 are required here.
    /// </summary>
    protected void Formel2(A2063 tag, Formel2 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.X1, formel.X1);
      formelwert_type(A2063.X2, formel.X2);
      formelwert_type_opt(A2063.X3, formel.X3);
      formelwert_type_opt(A2063.X4, formel.X4);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_2

    #region Formel_3

    /// <summary>
    /// X1 and X3 are required and X2 and X4 are optional; Formel4 writes the same fields in the
    /// same way.
    /// </summary>
    protected void Formel3(A2063 tag, Formel3 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.X1, formel.X1);
      formelwert_type_opt(A2063.X2, formel.X2);
      formelwert_type(A2063.X3, formel.X3);
      formelwert_type_opt(A2063.X4, formel.X4);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_3

    #region Formel_4

    protected void Formel4(A2063 tag, Formel4 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.X1, formel.X1);
      formelwert_type_opt(A2063.X2, formel.X2);
      formelwert_type(A2063.X3, formel.X3);
      formelwert_type_opt(A2063.X4, formel.X4);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_4

    #region Formel_5

    /// <summary>
    /// Two required values a and b plus the optional multiplier; Formel10 has the same layout under
    /// its own tag.
    /// </summary>
    protected void Formel5(A2063 tag, Formel5 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_5

    #region Formel_6

    /// <summary>
    /// Writes exactly one of a or b, preferring a when both are set. If neither is set, both are
    /// left out without a warning, while c is always written.
    /// </summary>
    protected void Formel6(A2063 tag, Formel6 formel)
    {
      Writer.BeginElement(tag);
      if (formel.a.IsSet)
      {
        formelwert_type(A2063.a, formel.a);
      }
      else if (formel.b.IsSet)
      {
        formelwert_type(A2063.b, formel.b);
      }
      formelwert_type(A2063.c, formel.c);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_6

    #region Formel_10

    protected void Formel10(A2063 tag, Formel10 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_10

    #region Formel_11

    /// <summary>
    /// H comes first, then a and b; Formel12 is identical apart from the tag. A leading H followed
    /// by the base formula's fields is the pattern for most variants below.
    /// </summary>
    protected void Formel11(A2063 tag, Formel11 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_11

    #region Formel_12

    protected void Formel12(A2063 tag, Formel12 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_12

    #region Formel_13

    /// <summary>
    /// Like Formel12 plus at most one of a2 or b2, with a2 taking precedence.
    /// </summary>
    protected void Formel13(A2063 tag, Formel13 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
      if (formel.a2.IsSet)
      {
        formelwert_type(A2063.a2, formel.a2);
      }
      else if (formel.b2.IsSet)
      {
        formelwert_type(A2063.b2, formel.b2);
      }
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_13

    #region Formel_14

    /// <summary>
    /// Here a2 is required, unlike in Formel13.
    /// </summary>
    protected void Formel14(A2063 tag, Formel14 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
      formelwert_type(A2063.a2, formel.a2);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_14

    #region Formel_15

    /// <summary>
    /// All five values are required.
    /// </summary>
    protected void Formel15(A2063 tag, Formel15 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
      formelwert_type(A2063.a2, formel.a2);
      formelwert_type(A2063.b2, formel.b2);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_15

    #region Formel_20

    /// <summary>
    /// Shared a, c, h block for formulas 20 to 27. Because it takes a Formel20, the variant classes
    /// passed to it must be convertible to Formel20.
    /// </summary>
    private void GroupFormel20(Formel20 formel)
    {
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.c, formel.c);
      formelwert_type(A2063.h, formel.h);
    }

    /// <summary>
    /// Base layout: the group followed by the optional multiplier; variants 21 and 22 put H in
    /// front.
    /// </summary>
    protected void Formel20(A2063 tag, Formel20 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel20(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_20

    #region Formel_21

    protected void Formel21(A2063 tag, Formel21 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      // In every H variant, H comes before the group. The output layout depends on this order, so
      // the calls cannot be reordered without changing the file structure.
      GroupFormel20(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_21

    #region Formel_22

    protected void Formel22(A2063 tag, Formel22 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel20(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_22

    #region Formel_23

    /// <summary>
    /// a2, c2 and h2 are each optional on their own, so any combination can appear, always in that
    /// order. Formel33, by contrast, writes only the first set value.
    /// </summary>
    protected void Formel23(A2063 tag, Formel23 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel20(formel);
      if (formel.a2.IsSet)
      {
        formelwert_type(A2063.a2, formel.a2);
      }
      if (formel.c2.IsSet)
      {
        formelwert_type(A2063.c2, formel.c2);
      }
      if (formel.h2.IsSet)
      {
        formelwert_type(A2063.h2, formel.h2);
      }
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_23

    #region Formel_27

    /// <summary>
    /// Same fields as Formel23, but all three second values are required.
    /// </summary>
    protected void Formel27(A2063 tag, Formel27 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel20(formel);
      formelwert_type(A2063.a2, formel.a2);
      formelwert_type(A2063.c2, formel.c2);
      formelwert_type(A2063.h2, formel.h2);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_27

    #region Formel_30

    /// <summary>
    /// Four required values a to d. Formulas 30 to 33 write no multiplier.
    /// </summary>
    private void GroupFormel30(Formel30 formel)
    {
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
      formelwert_type(A2063.c, formel.c);
      formelwert_type(A2063.d, formel.d);
    }

    protected void Formel30(A2063 tag, Formel30 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel30(formel);
      Writer.EndElement();
    }

    #endregion Formel_30

    #region Formel_31

    protected void Formel31(A2063 tag, Formel31 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel30(formel);
      Writer.EndElement();
    }

    #endregion Formel_31

    #region Formel_32

    protected void Formel32(A2063 tag, Formel32 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel30(formel);
      Writer.EndElement();
    }

    #endregion Formel_32

    #region Formel_33

    /// <summary>
    /// Only the first set value in the order a2, b2, c2, d2 is written; later ones are dropped even
    /// if set.
    /// </summary>
    protected void Formel33(A2063 tag, Formel33 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel30(formel);
      if (formel.a2.IsSet)
      {
        formelwert_type(A2063.a2, formel.a2);
      }
      else if (formel.b2.IsSet)
      {
        formelwert_type(A2063.b2, formel.b2);
      }
      else if (formel.c2.IsSet)
      {
        formelwert_type(A2063.c2, formel.c2);
      }
      else if (formel.d2.IsSet)
      {
        formelwert_type(A2063.d2, formel.d2);
      }
      Writer.EndElement();
    }

    #endregion Formel_33

    #region Formel_40

    /// <summary>
    /// Base values g and h for formulas 40 to 49.
    /// </summary>
    private void GroupFormel40(Formel40 formel)
    {
      formelwert_type(A2063.g, formel.g);
      formelwert_type(A2063.h, formel.h);
    }

    protected void Formel40(A2063 tag, Formel40 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel40(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_40

    #region Formel_41

    protected void Formel41(A2063 tag, Formel41 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel40(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_41

    #region Formel_42

    protected void Formel42(A2063 tag, Formel42 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel40(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_42

    #region Formel_43

    /// <summary>
    /// At most one of g2 or h2, with g2 checked first.
    /// </summary>
    protected void Formel43(A2063 tag, Formel43 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel40(formel);
      if (formel.g2.IsSet)
      {
        formelwert_type(A2063.g2, formel.g2);
      }
      else if (formel.h2.IsSet)
      {
        formelwert_type(A2063.h2, formel.h2);
      }
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_43

    #region Formel_46

    /// <summary>
    /// The three heights follow the group; the same order holds for 56, 66, 76, 86 and 96.
    /// </summary>
    protected void Formel46(A2063 tag, Formel46 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel40(formel);
      SubFormelx6(formel.sx6);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_46

    #region Formel_47

    /// <summary>
    /// Hs comes before g and h here, while the x6, x8 and x9 variants put their sub-block after the
    /// group.
    /// </summary>
    protected void Formel47(A2063 tag, Formel47 formel)
    {
      Writer.BeginElement(tag);
      SubFormelx7(formel.sx7);
      GroupFormel40(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_47

    #region Formel_48

    protected void Formel48(A2063 tag, Formel48 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel40(formel);
      SubFormelx8(formel.sx8);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_48

    #region Formel_49

    protected void Formel49(A2063 tag, Formel49 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel40(formel);
      SubFormelx9(formel.sx9);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_49

    #region Formel_50

    /// <summary>
    /// Base values a, b and c for formulas 50 to 59.
    /// </summary>
    private void GroupFormel50(Formel50 formel)
    {
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
      formelwert_type(A2063.c, formel.c);
    }

    protected void Formel50(A2063 tag, Formel50 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel50(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_50

    #region Formel_51

    protected void Formel51(A2063 tag, Formel51 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel50(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_51

    #region Formel_52

    protected void Formel52(A2063 tag, Formel52 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel50(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_52

    #region Formel_53

    /// <summary>
    /// Chooses at most one of a2, b2 and c2, in that order of precedence.
    /// </summary>
    protected void Formel53(A2063 tag, Formel53 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel50(formel);
      if (formel.a2.IsSet)
      {
        formelwert_type(A2063.a2, formel.a2);
      }
      else if (formel.b2.IsSet)
      {
        formelwert_type(A2063.b2, formel.b2);
      }
      else if (formel.c2.IsSet)
      {
        formelwert_type(A2063.c2, formel.c2);
      }
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_53

    #region Formel_56

    protected void Formel56(A2063 tag, Formel56 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel50(formel);
      SubFormelx6(formel.sx6);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_56

    #region Formel_57

    protected void Formel57(A2063 tag, Formel57 formel)
    {
      Writer.BeginElement(tag);
      SubFormelx7(formel.sx7);
      GroupFormel50(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_57

    #region Formel_58

    protected void Formel58(A2063 tag, Formel58 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel50(formel);
      SubFormelx8(formel.sx8);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_58

    #region Formel_59

    protected void Formel59(A2063 tag, Formel59 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel50(formel);
      SubFormelx9(formel.sx9);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_59

    #region Formel_60

    /// <summary>
    /// a, b and the angle Gamma for formulas 60 to 69; Gamma always gets a unit attribute through
    /// winkelwert_type.
    /// </summary>
    private void GroupFormel60(Formel60 formel)
    {
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
      winkelwert_type(A2063.Gamma, formel.Gamma);
    }

    protected void Formel60(A2063 tag, Formel60 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel60(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_60

    #region Formel_61

    protected void Formel61(A2063 tag, Formel61 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel60(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_61

    #region Formel_62

    protected void Formel62(A2063 tag, Formel62 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel60(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_62

    #region Formel_63

    /// <summary>
    /// At most one of a2 or b2, with a2 first.
    /// </summary>
    protected void Formel63(A2063 tag, Formel63 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel60(formel);
      if (formel.a2.IsSet)
      {
        formelwert_type(A2063.a2, formel.a2);
      }
      else if (formel.b2.IsSet)
      {
        formelwert_type(A2063.b2, formel.b2);
      }
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_63

    #region Formel_66

    protected void Formel66(A2063 tag, Formel66 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel60(formel);
      SubFormelx6(formel.sx6);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_66

    #region Formel_67

    protected void Formel67(A2063 tag, Formel67 formel)
    {
      Writer.BeginElement(tag);
      SubFormelx7(formel.sx7);
      GroupFormel60(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_67

    #region Formel_68

    protected void Formel68(A2063 tag, Formel68 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel60(formel);
      SubFormelx8(formel.sx8);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_68

    #region Formel_69

    protected void Formel69(A2063 tag, Formel69 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel60(formel);
      SubFormelx9(formel.sx9);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_69

    #region Formel_70

    /// <summary>
    /// a, b and the angle Alpha for formulas 70 to 79.
    /// </summary>
    private void GroupFormel70(Formel70 formel)
    {
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
      winkelwert_type(A2063.Alpha, formel.Alpha);
    }

    protected void Formel70(A2063 tag, Formel70 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel70(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_70

    #region Formel_71

    protected void Formel71(A2063 tag, Formel71 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel70(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_71

    #region Formel_72

    protected void Formel72(A2063 tag, Formel72 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel70(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_72

    #region Formel_73

    protected void Formel73(A2063 tag, Formel73 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel70(formel);
      if (formel.a2.IsSet)
      {
        formelwert_type(A2063.a2, formel.a2);
      }
      else if (formel.b2.IsSet)
      {
        formelwert_type(A2063.b2, formel.b2);
      }
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_73

    #region Formel_76

    protected void Formel76(A2063 tag, Formel76 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel70(formel);
      SubFormelx6(formel.sx6);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_76

    #region Formel_77

    protected void Formel77(A2063 tag, Formel77 formel)
    {
      Writer.BeginElement(tag);
      SubFormelx7(formel.sx7);
      GroupFormel70(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_77

    #region Formel_78

    protected void Formel78(A2063 tag, Formel78 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel70(formel);
      SubFormelx8(formel.sx8);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_78

    #region Formel_79

    protected void Formel79(A2063 tag, Formel79 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel70(formel);
      SubFormelx9(formel.sx9);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_79

    #region Formel_80

    /// <summary>
    /// b together with the two angles Gamma and Alpha for formulas 80 to 89.
    /// </summary>
    private void GroupFormel80(Formel80 formel)
    {
      formelwert_type(A2063.b, formel.b);
      winkelwert_type(A2063.Gamma, formel.Gamma);
      winkelwert_type(A2063.Alpha, formel.Alpha);
    }

    protected void Formel80(A2063 tag, Formel80 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel80(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_80

    #region Formel_81

    protected void Formel81(A2063 tag, Formel81 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel80(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_81

    #region Formel_82

    protected void Formel82(A2063 tag, Formel82 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel80(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_82

    #region Formel_83

    /// <summary>
    /// b2 is required and is written after the group.
    /// </summary>
    protected void Formel83(A2063 tag, Formel83 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel80(formel);
      formelwert_type(A2063.b2, formel.b2);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_83

    #region Formel_86

    protected void Formel86(A2063 tag, Formel86 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel80(formel);
      SubFormelx6(formel.sx6);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_86

    #region Formel_87

    protected void Formel87(A2063 tag, Formel87 formel)
    {
      Writer.BeginElement(tag);
      SubFormelx7(formel.sx7);
      GroupFormel80(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_87

    #region Formel_88

    protected void Formel88(A2063 tag, Formel88 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel80(formel);
      SubFormelx8(formel.sx8);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_88

    #region Formel_89

    protected void Formel89(A2063 tag, Formel89 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel80(formel);
      SubFormelx9(formel.sx9);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_89

    #region Formel_90

    /// <summary>
    /// a together with the angles Gamma and Alpha for formulas 90 to 99.
    /// </summary>
    private void GroupFormel90(Formel90 formel)
    {
      formelwert_type(A2063.a, formel.a);
      winkelwert_type(A2063.Gamma, formel.Gamma);
      winkelwert_type(A2063.Alpha, formel.Alpha);
    }

    protected void Formel90(A2063 tag, Formel90 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel90(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_90

    #region Formel_91

    protected void Formel91(A2063 tag, Formel91 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel90(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_91

    #region Formel_92

    protected void Formel92(A2063 tag, Formel92 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel90(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_92

    #region Formel_93

    /// <summary>
    /// Adds a required a2 after the group.
    /// </summary>
    protected void Formel93(A2063 tag, Formel93 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel90(formel);
      formelwert_type(A2063.a2, formel.a2);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_93

    #region Formel_96

    protected void Formel96(A2063 tag, Formel96 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel90(formel);
      SubFormelx6(formel.sx6);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_96

    #region Formel_97

    protected void Formel97(A2063 tag, Formel97 formel)
    {
      Writer.BeginElement(tag);
      SubFormelx7(formel.sx7);
      GroupFormel90(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_97

    #region Formel_98

    protected void Formel98(A2063 tag, Formel98 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel90(formel);
      SubFormelx8(formel.sx8);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_98

    #region Formel_99

    protected void Formel99(A2063 tag, Formel99 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel90(formel);
      SubFormelx9(formel.sx9);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_99

    #region Formel_100

    /// <summary>
    /// r, the angle Alpha and n for formulas 100 to 103. Here n goes through the decimal writer
    /// rather than formelwert_type_int, so it is formatted like the other decimals.
    /// </summary>
    private void GroupFormel100(Formel100 formel)
    {
      formelwert_type(A2063.r, formel.r);
      winkelwert_type(A2063.Alpha, formel.Alpha);
      formelwert_type(A2063.n, formel.n);
    }

    protected void Formel100(A2063 tag, Formel100 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel100(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_100

    #region Formel_101

    protected void Formel101(A2063 tag, Formel101 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel100(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_101

    #region Formel_102

    protected void Formel102(A2063 tag, Formel102 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel100(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_102

    #region Formel_103

    /// <summary>
    /// r2 is required and comes after the group.
    /// </summary>
    protected void Formel103(A2063 tag, Formel103 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel100(formel);
      formelwert_type(A2063.r2, formel.r2);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_103

    #region Formel_110

    /// <summary>
    /// r and a decimal n for formulas 110 to 113.
    /// </summary>
    private void GroupFormel110(Formel110 formel)
    {
      formelwert_type(A2063.r, formel.r);
      formelwert_type(A2063.n, formel.n);
    }

    protected void Formel110(A2063 tag, Formel110 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel110(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_110

    #region Formel_111

    protected void Formel111(A2063 tag, Formel111 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel110(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_111

    #region Formel_112

    protected void Formel112(A2063 tag, Formel112 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel110(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_112

    #region Formel_113

    protected void Formel113(A2063 tag, Formel113 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel110(formel);
      formelwert_type(A2063.r2, formel.r2);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_113

    #region Formel_120

    /// <summary>
    /// Point list: a Punkte element holding the count n, followed by x and y for each index below
    /// n. An unset coordinate is left out on its own, so a point may appear with only one
    /// coordinate. If n.Value is null, the comparison is false and no points are written.
    /// </summary>
    private void GroupFormel120(Formel120 formel)
    {
      Writer.BeginElement(A2063.Punkte);
      formelwert_type_int(A2063.n, formel.n);
      // x and y are read for every index below n, so they need at least that many entries.
      for (int i = 0; i < formel.n.Value; i++)
      {
        if (formel.x[i].IsSet)
          formelwert_type(A2063.x, formel.x[i]);
        if (formel.y[i].IsSet)
          formelwert_type(A2063.y, formel.y[i]);
      }

      Writer.EndElement();
    }

    protected void Formel120(A2063 tag, Formel120 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel120(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_120

    #region Formel_121

    protected void Formel121(A2063 tag, Formel121 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel120(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_121

    #region Formel_122

    protected void Formel122(A2063 tag, Formel122 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel120(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_122

    #region Formel_126

    /// <summary>
    /// Integer indices k, l and m, then a point list with the same layout as GroupFormel120 written
    /// inline, then the heights. No multiplier is written.
    /// </summary>
    protected void Formel126(A2063 tag, Formel126 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type_int(A2063.k, formel.k);
      formelwert_type_int(A2063.l, formel.l);
      formelwert_type_int(A2063.m, formel.m);
      Writer.BeginElement(A2063.Punkte);
      formelwert_type_int(A2063.n, formel.n);
      for (int i = 0; i < formel.n.Value; i++)
      {
        if (formel.x[i].IsSet)
          formelwert_type(A2063.x, formel.x[i]);
        if (formel.y[i].IsSet)
          formelwert_type(A2063.y, formel.y[i]);
      }

      Writer.EndElement();
      // The heights Hk, Hl and Hm follow the closed Punkte element as siblings inside the formula
      // element.
      formelwert_type(A2063.Hk, formel.Hk);
      formelwert_type(A2063.Hl, formel.Hl);
      formelwert_type(A2063.Hm, formel.Hm);
      Writer.EndElement();
    }

    #endregion Formel_126

    #region Formel_127

    /// <summary>
    /// Three lists: Grundflaeche with n points x/y, Deckflaeche with m points x_/y_, and Kanten
    /// with N integer pairs K/K_. Each list writes its count first, loops up to that count and
    /// skips unset entries.
    /// </summary>
    protected void Formel127(A2063 tag, Formel127 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      Writer.BeginElement(A2063.Grundflaeche);
      formelwert_type_int(A2063.n, formel.n);
      for (int i = 0; i < formel.n.Value; i++)
      {
        if (formel.x[i].IsSet)
          formelwert_type(A2063.x, formel.x[i]);
        if (formel.y[i].IsSet)
          formelwert_type(A2063.y, formel.y[i]);
      }

      Writer.EndElement();
      Writer.BeginElement(A2063.Deckflaeche);
      formelwert_type_int(A2063.m, formel.m);
      for (int i = 0; i < formel.m.Value; i++)
      {
        if (formel.x_[i].IsSet)
          formelwert_type(A2063.x_, formel.x_[i]);
        if (formel.y_[i].IsSet)
          formelwert_type(A2063.y_, formel.y_[i]);
      }

      Writer.EndElement();
      Writer.BeginElement(A2063.Kanten);
      // Edge entries are integers and go through formelwert_type_int, which has no unset check of
      // its own. The IsSet tests in this loop are what keep unset entries out.
      formelwert_type_int(A2063.N, formel.N);
      for (int i = 0; i < formel.N.Value; i++)
      {
        if (formel.K[i].IsSet)
          formelwert_type_int(A2063.K, formel.K[i]);
        if (formel.K_[i].IsSet)
          formelwert_type_int(A2063.K_, formel.K_[i]);
      }

      Writer.EndElement();
      // The multiplier comes after all three lists.
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_127

    #region Formel_128

    protected void Formel128(A2063 tag, Formel128 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel120(formel);
      formelwert_type(A2063.ai, formel.ai);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_128

    #region Formel_129

    /// <summary>
    /// Point list plus ai and the angles Betai and Gammai. Unlike Formel128, no multiplier is
    /// written.
    /// </summary>
    protected void Formel129(A2063 tag, Formel129 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel120(formel);
      formelwert_type(A2063.ai, formel.ai);
      winkelwert_type(A2063.Betai, formel.Betai);
      winkelwert_type(A2063.Gammai, formel.Gammai);
      Writer.EndElement();
    }

    #endregion Formel_129

    #region Formel_136

    /// <summary>
    /// Points have three coordinates here. They are followed by a Prismen list of m integer
    /// triples, written from K1 to K3 under the tags Kj1 to Kj3.
    /// </summary>
    protected void Formel136(A2063 tag, Formel136 formel)
    {
      Writer.BeginElement(tag);
      Writer.BeginElement(A2063.Punkte);
      formelwert_type_int(A2063.n, formel.n);
      for (int i = 0; i < formel.n.Value; i++)
      {
        if (formel.x[i].IsSet)
          formelwert_type(A2063.x, formel.x[i]);
        if (formel.y[i].IsSet)
          formelwert_type(A2063.y, formel.y[i]);
        if (formel.z[i].IsSet)
          formelwert_type(A2063.z, formel.z[i]);
      }

      Writer.EndElement();
      Writer.BeginElement(A2063.Prismen);
      formelwert_type_int(A2063.m, formel.m);
      for (int i = 0; i < formel.m.Value; i++)
      {
        if (formel.K1[i].IsSet)
          formelwert_type_int(A2063.Kj1, formel.K1[i]);
        if (formel.K2[i].IsSet)
          formelwert_type_int(A2063.Kj2, formel.K2[i]);
        if (formel.K3[i].IsSet)
          formelwert_type_int(A2063.Kj3, formel.K3[i]);
      }

      Writer.EndElement();
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_136

    #region Formel_141

    /// <summary>
    /// b, m, n1 and n, then H or l: H when set, otherwise l when set, otherwise neither. Formulas
    /// 142 to 144 leave out some of the leading values but keep this choice.
    /// </summary>
    protected void Formel141(A2063 tag, Formel141 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.b, formel.b);
      formelwert_type(A2063.m, formel.m);
      formelwert_type(A2063.n1, formel.n1);
      formelwert_type(A2063.n, formel.n);
      if (formel.H.IsSet)
      {
        formelwert_type(A2063.H, formel.H);
      }
      else if (formel.l.IsSet)
      {
        formelwert_type(A2063.l, formel.l);
      }
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_141

    #region Formel_142

    protected void Formel142(A2063 tag, Formel142 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.b, formel.b);
      formelwert_type(A2063.m, formel.m);
      formelwert_type(A2063.n1, formel.n1);
      if (formel.H.IsSet)
      {
        formelwert_type(A2063.H, formel.H);
      }
      else if (formel.l.IsSet)
      {
        formelwert_type(A2063.l, formel.l);
      }
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_142

    #region Formel_143

    protected void Formel143(A2063 tag, Formel143 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.b, formel.b);
      formelwert_type(A2063.m, formel.m);
      formelwert_type(A2063.n, formel.n);
      if (formel.H.IsSet)
      {
        formelwert_type(A2063.H, formel.H);
      }
      else if (formel.l.IsSet)
      {
        formelwert_type(A2063.l, formel.l);
      }
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_143

    #region Formel_144

    protected void Formel144(A2063 tag, Formel144 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.b, formel.b);
      formelwert_type(A2063.m, formel.m);
      if (formel.H.IsSet)
      {
        formelwert_type(A2063.H, formel.H);
      }
      else if (formel.l.IsSet)
      {
        formelwert_type(A2063.l, formel.l);
      }
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_144

    #region Formel_145

    /// <summary>
    /// H is required here and l is not written at all; Formel146 adds l as optional.
    /// </summary>
    protected void Formel145(A2063 tag, Formel145 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.b, formel.b);
      formelwert_type(A2063.m, formel.m);
      formelwert_type(A2063.n, formel.n);
      formelwert_type(A2063.H, formel.H);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_145

    #region Formel_146

    protected void Formel146(A2063 tag, Formel146 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.b, formel.b);
      formelwert_type(A2063.m, formel.m);
      formelwert_type(A2063.n, formel.n);
      formelwert_type(A2063.H, formel.H);
      formelwert_type_opt(A2063.l, formel.l);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_146

    #region Formel_150

    /// <summary>
    /// a, then a Rechtecke list with a count n and one b per index, skipping unset ones; shared by
    /// 150 and 151.
    /// </summary>
    private void GroupFormel150(Formel150 formel)
    {
      formelwert_type(A2063.a, formel.a);
      Writer.BeginElement(A2063.Rechtecke);
      formelwert_type_int(A2063.n, formel.n);
      for (int i = 0; i < formel.n.Value; i++)
      {
        if (formel.b[i].IsSet)
          formelwert_type(A2063.b, formel.b[i]);
      }

      Writer.EndElement();
    }

    protected void Formel150(A2063 tag, Formel150 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel150(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_150

    #region Formel_151

    protected void Formel151(A2063 tag, Formel151 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel150(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_151

    #region Formel_160

    /// <summary>
    /// Same shape as GroupFormel150 but under Breiten; GroupFormel180 repeats it for 180 and 181.
    /// </summary>
    private void GroupFormel160(Formel160 formel)
    {
      formelwert_type(A2063.a, formel.a);
      Writer.BeginElement(A2063.Breiten);
      formelwert_type_int(A2063.n, formel.n);
      for (int i = 0; i < formel.n.Value; i++)
      {
        if (formel.b[i].IsSet)
          formelwert_type(A2063.b, formel.b[i]);
      }

      Writer.EndElement();
    }

    protected void Formel160(A2063 tag, Formel160 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel160(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_160

    #region Formel_161

    protected void Formel161(A2063 tag, Formel161 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel160(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_161

    #region Formel_170

    /// <summary>
    /// Breiten list that writes n as its count, but the loop covers only n - 1 pairs of b and a.
    /// The last width is then written separately as bn from b[n - 1]. For example, n = 4 writes b
    /// and a for indices 0 to 2, then bn from b[3]. b needs n entries and a needs n - 1, and
    /// because the count comes from CValue, n must be at least 1 for the bn read.
    /// </summary>
    private void GroupFormel170(Formel170 formel)
    {
      Writer.BeginElement(A2063.Breiten);
      formelwert_type_int(A2063.n, formel.n);
      var n = formel.n.CValue - 1;
      for (int i = 0; i < n; i++)
      {
        if (formel.b[i].IsSet) 
          formelwert_type(A2063.b, formel.b[i]);
        if (formel.a[i].IsSet) 
          formelwert_type(A2063.a, formel.a[i]);
      }

      // The tag bn, rather than b, marks the last width.
      formelwert_type(A2063.bn, formel.b[n]);
      Writer.EndElement();
    }

    protected void Formel170(A2063 tag, Formel170 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel170(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_170

    #region Formel_171

    protected void Formel171(A2063 tag, Formel171 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel170(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_171

    #region Formel_172

    /// <summary>
    /// Stationen list with a b and an s per index, used by 172 and 173; Formel174 writes the same
    /// list inline and adds an H per station.
    /// </summary>
    private void GroupFormel172(Formel172 formel)
    {
      Writer.BeginElement(A2063.Stationen);
      formelwert_type_int(A2063.n, formel.n);
      for (int i = 0; i < formel.n.Value; i++)
      {
        if (formel.b[i].IsSet)
          formelwert_type(A2063.b, formel.b[i]);
        if (formel.s[i].IsSet)
          formelwert_type(A2063.s, formel.s[i]);
      }

      Writer.EndElement();
    }

    protected void Formel172(A2063 tag, Formel172 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel172(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_172

    #region Formel_173

    protected void Formel173(A2063 tag, Formel173 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel172(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_173

    #region Formel_174

    /// <summary>
    /// Each station carries b, s and its own H, each skipped when unset, followed by the
    /// multiplier.
    /// </summary>
    protected void Formel174(A2063 tag, Formel174 formel)
    {
      Writer.BeginElement(tag);
      Writer.BeginElement(A2063.Stationen);
      formelwert_type_int(A2063.n, formel.n);
      for (int i = 0; i < formel.n.Value; i++)
      {
        if (formel.b[i].IsSet)
          formelwert_type(A2063.b, formel.b[i]);
        if (formel.s[i].IsSet)
          formelwert_type(A2063.s, formel.s[i]);
        if (formel.H[i].IsSet)
          formelwert_type(A2063.H, formel.H[i]);
      }

      Writer.EndElement();
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_174

    #region Formel_180

    private void GroupFormel180(Formel180 formel)
    {
      formelwert_type(A2063.a, formel.a);
      Writer.BeginElement(A2063.Breiten);
      formelwert_type_int(A2063.n, formel.n);
      for (int i = 0; i < formel.n.Value; i++)
      {
        if (formel.b[i].IsSet)
          formelwert_type(A2063.b, formel.b[i]);
      }

      Writer.EndElement();
    }

    protected void Formel180(A2063 tag, Formel180 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel180(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_180

    #region Formel_181

    protected void Formel181(A2063 tag, Formel181 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel180(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_181

    #region Formel_190

    /// <summary>
    /// The angle Alpha, then an Abstaende list of n distances r.
    /// </summary>
    private void GroupFormel190(Formel190 formel)
    {
      winkelwert_type(A2063.Alpha, formel.Alpha);
      Writer.BeginElement(A2063.Abstaende);
      formelwert_type_int(A2063.n, formel.n);
      for (int i = 0; i < formel.n.Value; i++)
      {
        if (formel.r[i].IsSet) 
          formelwert_type(A2063.r, formel.r[i]);
      }

      Writer.EndElement();
    }

    protected void Formel190(A2063 tag, Formel190 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel190(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_190

    #region Formel_191

    protected void Formel191(A2063 tag, Formel191 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel190(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_191

    #region Formel_200

    /// <summary>
    /// Abstaende list holding n - 1 pairs of r and Alpha plus a closing rn. n is written first with
    /// its full value, then n.Value is lowered by one for the loop and raised again afterwards, so
    /// the Formel200 object ends with the same count. For example, n = 3 writes n = 3, pairs at
    /// indices 0 and 1, then rn, and n is 3 again. A null count stays null through both steps and
    /// writes no pairs.
    /// </summary>
    private void GroupFormel200(Formel200 formel)
    {
      Writer.BeginElement(A2063.Abstaende);
      formelwert_type_int(A2063.n, formel.n);
      // The decrement must come after the n element is written; done earlier, it would write the
      // reduced count.
      formel.n.Value = formel.n.Value - 1;
      for (int i = 0; i < formel.n.Value; i++)
      {
        if (formel.r[i].IsSet)
          formelwert_type(A2063.r, formel.r[i]);
        if (formel.Alpha[i].IsSet)
          winkelwert_type(A2063.Alpha, formel.Alpha[i]);
      }

      // rn is a separate required field written after the pairs, not an entry of the r list.
      formelwert_type(A2063.rn, formel.rn);

      // Restores the original count. Nothing between the decrement and this line may return early,
      // or the object keeps the reduced value.
      formel.n.Value = formel.n.Value + 1;
      Writer.EndElement();
    }

    protected void Formel200(A2063 tag, Formel200 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel200(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_200

    #region Formel_201

    protected void Formel201(A2063 tag, Formel201 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel200(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_201

    #region Formel_210

    /// <summary>
    /// Single radius r for formulas 210 to 213.
    /// </summary>
    private void GroupFormel210(Formel210 formel)
    {
      formelwert_type(A2063.r, formel.r);
    }

    protected void Formel210(A2063 tag, Formel210 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel210(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_210

    #region Formel_211

    protected void Formel211(A2063 tag, Formel211 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel210(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_211

    #region Formel_212

    protected void Formel212(A2063 tag, Formel212 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel210(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_212

    #region Formel_213

    protected void Formel213(A2063 tag, Formel213 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel210(formel);
      formelwert_type(A2063.r2, formel.r2);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_213

    #region Formel_220

    /// <summary>
    /// Required angle Phi and r; GroupFormel240, GroupFormel260 and GroupFormel280 write the same
    /// pair.
    /// </summary>
    private void GroupFormel220(Formel220 formel)
    {
      winkelwert_type(A2063.Phi, formel.Phi);
      formelwert_type(A2063.r, formel.r);
    }

    protected void Formel220(A2063 tag, Formel220 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel220(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_220

    #region Formel_221

    protected void Formel221(A2063 tag, Formel221 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel220(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_221

    #region Formel_230

    /// <summary>
    /// Here Phi is optional and written only when set; the required radii r1 and r2 follow it.
    /// </summary>
    private void GroupFormel230(Formel230 formel)
    {
      winkelwert_type_opt(A2063.Phi, formel.Phi);
      formelwert_type(A2063.r1, formel.r1);
      formelwert_type(A2063.r2, formel.r2);
    }

    protected void Formel230(A2063 tag, Formel230 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel230(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_230

    #region Formel_231

    protected void Formel231(A2063 tag, Formel231 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel230(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_231

    #region Formel_240

    private void GroupFormel240(Formel240 formel)
    {
      winkelwert_type(A2063.Phi, formel.Phi);
      formelwert_type(A2063.r, formel.r);
    }

    protected void Formel240(A2063 tag, Formel240 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel240(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_240

    #region Formel_241

    protected void Formel241(A2063 tag, Formel241 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel240(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_241

    #region Formel_246

    /// <summary>
    /// H, an optional Phi and r, written inline rather than through a group.
    /// </summary>
    protected void Formel246(A2063 tag, Formel246 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      winkelwert_type_opt(A2063.Phi, formel.Phi);
      formelwert_type(A2063.r, formel.r);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_246

    #region Formel_250

    /// <summary>
    /// a and f for formulas 250 and 251.
    /// </summary>
    private void GroupFormel250(Formel250 formel)
    {
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.f, formel.f);
    }

    protected void Formel250(A2063 tag, Formel250 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel250(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_250

    #region Formel_251

    protected void Formel251(A2063 tag, Formel251 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel250(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_251

    #region Formel_260

    private void GroupFormel260(Formel260 formel)
    {
      winkelwert_type(A2063.Phi, formel.Phi);
      formelwert_type(A2063.r, formel.r);
    }

    protected void Formel260(A2063 tag, Formel260 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel260(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_260

    #region Formel_261

    protected void Formel261(A2063 tag, Formel261 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel260(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_261

    #region Formel_270

    /// <summary>
    /// a and b for 270 and 271; GroupFormel290 holds the same pair for 290 and 291.
    /// </summary>
    private void GroupFormel270(Formel270 formel)
    {
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
    }

    protected void Formel270(A2063 tag, Formel270 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel270(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_270

    #region Formel_271

    protected void Formel271(A2063 tag, Formel271 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel270(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_271

    #region Formel_280

    private void GroupFormel280(Formel280 formel)
    {
      winkelwert_type(A2063.Phi, formel.Phi);
      formelwert_type(A2063.r, formel.r);
    }

    protected void Formel280(A2063 tag, Formel280 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel280(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_280

    #region Formel_281

    protected void Formel281(A2063 tag, Formel281 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel280(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_281

    #region Formel_290

    private void GroupFormel290(Formel290 formel)
    {
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
    }

    protected void Formel290(A2063 tag, Formel290 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel290(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_290

    #region Formel_291

    protected void Formel291(A2063 tag, Formel291 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel290(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_291

    #region Formel_293

    /// <summary>
    /// H, a, b, a2 and b2, all required, and no multiplier.
    /// </summary>
    protected void Formel293(A2063 tag, Formel293 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
      formelwert_type(A2063.a2, formel.a2);
      formelwert_type(A2063.b2, formel.b2);
      Writer.EndElement();
    }

    #endregion Formel_293

    #region Formel_300

    /// <summary>
    /// a, b and an optional decimal N; GroupFormel310 is the same for 310 and 311.
    /// </summary>
    private void GroupFormel300(Formel300 formel)
    {
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
      formelwert_type_opt(A2063.N, formel.N);
    }

    protected void Formel300(A2063 tag, Formel300 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel300(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_300

    #region Formel_301

    protected void Formel301(A2063 tag, Formel301 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel300(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_301

    #region Formel_310

    private void GroupFormel310(Formel310 formel)
    {
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
      formelwert_type_opt(A2063.N, formel.N);
    }

    protected void Formel310(A2063 tag, Formel310 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel310(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_310

    #region Formel_311

    protected void Formel311(A2063 tag, Formel311 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel310(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_311

    #region Formel_390

    /// <summary>
    /// Writes n and k, a Neigung code, the angle Alpha in the unit that code selects, and the
    /// multiplier. It then writes n + k rows of Nr, Typ, r, Azimut and an optional Zenit. Here the
    /// multiplier comes before the rows, not last as in most formulas.
    /// </summary>
    protected void Formel390(A2063 tag, Formel390 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type_int(A2063.n, formel.n);
      formelwert_type_int(A2063.k, formel.k);
      Writer.BeginElement(A2063.Neigung);
      // This unit applies when the code is P or any other character; only A switches to Altgrad.
      var einheit = WinkelMb.WinkelEinheit.Neugrad;
      int? Nold;
      // A and P are written as element content. Any other character leaves Neigung empty and keeps
      // Neugrad.
      switch (formel.Neigung.Value)
      {
        case 'A':
          Writer.WriteDataBuffer("A", true);
          einheit = WinkelMb.WinkelEinheit.Altgrad;
          break;
        case 'P':
          Writer.WriteDataBuffer("P", true);
          break;
      }
      Writer.EndElement();
      // Alpha is wrapped in a new WinkelMb with the unit chosen from Neigung, so the winkeleh
      // attribute follows that code.
      winkelwert_type_opt(A2063.Alpha, new WinkelMb(formel.Alpha, einheit));
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      // n.Value is temporarily set to n + k to drive the loop and restored from Nold afterwards;
      // the n element above was already written with the original value. For example, n = 2 and k
      // = 3 writes n = 2 and k = 3, then five rows for indices 0 to 4, and n is 2 again
      // afterwards. If either count is null, the sum is null and no rows are written.
      Nold = formel.n.Value;
      formel.n.Value = formel.n.Value + formel.k.Value;
      for (int i = 0; i < formel.n.Value; i++)
      {
        // Nr, Typ, r, Azimut and Zenit are read for every index below n + k, so each needs at
        // least that many entries.
        formelwert_type_int(A2063.Nr, formel.Nr[i]);
        Writer.BeginElement(A2063.Typ);
        // The Typ content is a single space unless the row's code is H; for H, the text Writer.Tt
        // gives for A2063.H is written.
        Writer.WriteDataBuffer(formel.Typ[i].Value != 'H' ? " " : Writer.Tt.ToString(A2063.H));
        Writer.EndElement();
        formelwert_type(A2063.r, formel.r[i]);
        // Azimut is required on each row and Zenit is optional.
        winkelwert_type(A2063.Azimut, formel.Azimut[i]);
        winkelwert_type_opt(A2063.Zenit, formel.Zenit[i]);
      }

      // Restores the count. The loop must not be left early, or the object keeps n + k.
      formel.n.Value = Nold;
      Writer.EndElement();
    }

    #endregion Formel_390

    #region Formel_401/2/3/4/5

    /// <summary>
    /// r, h, a, b and an optional Phi. Formulas 401 to 405 write no multiplier; 402 keeps only a
    /// and 403 only b.
    /// </summary>
    protected void Formel401(A2063 tag, Formel401 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.r, formel.r);
      formelwert_type(A2063.h, formel.h);
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
      winkelwert_type_opt(A2063.Phi, formel.Phi);
      Writer.EndElement();
    }

    protected void Formel402(A2063 tag, Formel402 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.r, formel.r);
      formelwert_type(A2063.h, formel.h);
      formelwert_type(A2063.a, formel.a);
      winkelwert_type_opt(A2063.Phi, formel.Phi);
      Writer.EndElement();
    }

    protected void Formel403(A2063 tag, Formel403 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.r, formel.r);
      formelwert_type(A2063.h, formel.h);
      formelwert_type(A2063.b, formel.b);
      winkelwert_type_opt(A2063.Phi, formel.Phi);
      Writer.EndElement();
    }

    /// <summary>
    /// At most one of xa or ya, with xa preferred, then an optional Phi and a point list laid out
    /// like GroupFormel120's, written inline.
    /// </summary>
    protected void Formel404(A2063 tag, Formel404 formel)
    {
      Writer.BeginElement(tag);
      if (formel.xa.IsSet)
      {
        formelwert_type(A2063.xa, formel.xa);
      }
      else if (formel.ya.IsSet)
      {
        formelwert_type(A2063.ya, formel.ya);
      }
      winkelwert_type_opt(A2063.Phi, formel.Phi);
      Writer.BeginElement(A2063.Punkte);
      formelwert_type_int(A2063.n, formel.n);
      for (int i = 0; i < formel.n.Value; i++)
      {
        if (formel.x[i].IsSet)
          formelwert_type(A2063.x, formel.x[i]);
        if (formel.y[i].IsSet)
          formelwert_type(A2063.y, formel.y[i]);
      }

      Writer.EndElement();
      Writer.EndElement();
    }

    /// <summary>
    /// rm and r, both required, then an optional Phi.
    /// </summary>
    protected void Formel405(A2063 tag, Formel405 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.rm, formel.rm);
      formelwert_type(A2063.r, formel.r);
      winkelwert_type_opt(A2063.Phi, formel.Phi);
      Writer.EndElement();
    }

    #endregion Formel_401/2/3/4/5

    #region Formel_411/2/3

    protected void Formel411(A2063 tag, Formel411 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.r, formel.r);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    /// <summary>
    /// H when set, otherwise r1 when set, then the required r.
    /// </summary>
    protected void Formel412(A2063 tag, Formel412 formel)
    {
      Writer.BeginElement(tag);
      if (formel.H.IsSet)
      {
        formelwert_type(A2063.H, formel.H);
      }
      else if (formel.r1.IsSet)
      {
        formelwert_type(A2063.r1, formel.r1);
      }
      formelwert_type(A2063.r, formel.r);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    /// <summary>
    /// H when set, otherwise r when set; r1 and r2 are both required after that choice.
    /// </summary>
    protected void Formel413(A2063 tag, Formel413 formel)
    {
      Writer.BeginElement(tag);
      if (formel.H.IsSet)
      {
        formelwert_type(A2063.H, formel.H);
      }
      else if (formel.r.IsSet)
      {
        formelwert_type(A2063.r, formel.r);
      }
      formelwert_type(A2063.r1, formel.r1);
      formelwert_type(A2063.r2, formel.r2);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_411/2/3

    #region Formel_421

    /// <summary>
    /// Three required values a, b and c plus the optional multiplier.
    /// </summary>
    protected void Formel421(A2063 tag, Formel421 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
      formelwert_type(A2063.c, formel.c);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_421

    #region Formel_431/2

    protected void Formel431(A2063 tag, Formel431 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      formelwert_type(A2063.r, formel.r);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    /// <summary>
    /// H with two required values D1 and D2.
    /// </summary>
    protected void Formel432(A2063 tag, Formel432 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      formelwert_type(A2063.D1, formel.D1);
      formelwert_type(A2063.D2, formel.D2);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_431/2

    #region Formel_500/1/2/3

    /// <summary>
    /// a and b, shared by 500 and 501.
    /// </summary>
    private void GroupFormel500(Formel500 formel)
    {
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
    }

    protected void Formel500(A2063 tag, Formel500 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel500(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    protected void Formel501(A2063 tag, Formel501 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel500(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    /// <summary>
    /// a, c and h, shared by 502 and 503; these are the same fields as GroupFormel20 but on the
    /// Formel502 type.
    /// </summary>
    private void GroupFormel502(Formel502 formel)
    {
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.c, formel.c);
      formelwert_type(A2063.h, formel.h);
    }

    protected void Formel502(A2063 tag, Formel502 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel502(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    protected void Formel503(A2063 tag, Formel503 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel502(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_500/1/2/3

    #region Formel_511

    /// <summary>
    /// H and a1 are required and a2 to a4 are optional; no multiplier is written.
    /// </summary>
    protected void Formel511(A2063 tag, Formel511 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      formelwert_type(A2063.a1, formel.a1);
      formelwert_type_opt(A2063.a2, formel.a2);
      formelwert_type_opt(A2063.a3, formel.a3);
      formelwert_type_opt(A2063.a4, formel.a4);
      Writer.EndElement();
    }

    #endregion Formel_511

    #region Formel_520

    /// <summary>
    /// Only a point list and the multiplier.
    /// </summary>
    protected void Formel520(A2063 tag, Formel520 formel)
    {
      Writer.BeginElement(tag);
      Writer.BeginElement(A2063.Punkte);
      formelwert_type_int(A2063.n, formel.n);
      for (int i = 0; i < formel.n.Value; i++)
      {
        if (formel.x[i].IsSet)
          formelwert_type(A2063.x, formel.x[i]);
        if (formel.y[i].IsSet)
          formelwert_type(A2063.y, formel.y[i]);
      }
      Writer.EndElement();
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_520

    #region Formel_530/1/2/3/6
    
    /// <summary>
    /// Optional Phi, then r; used by formulas 530 to 536, with Formel533 adding r2.
    /// </summary>
    private void GroupFormel530(Formel530 formel)
    {
      winkelwert_type_opt(A2063.Phi, formel.Phi);
      formelwert_type(A2063.r, formel.r);
    }

    protected void Formel530(A2063 tag, Formel530 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel530(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    protected void Formel531(A2063 tag, Formel531 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel530(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    protected void Formel532(A2063 tag, Formel532 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel530(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    protected void Formel533(A2063 tag, Formel533 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel530(formel);
      formelwert_type(A2063.r2, formel.r2);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    protected void Formel536(A2063 tag, Formel536 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel530(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_530/1/2/3

    #region F550/1

    /// <summary>
    /// a and b for 550 and 551; GroupFormel560 holds the same pair for 560 and 561.
    /// </summary>
    private void GroupFormel550(Formel550 formel)
    {
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
    }

    protected void Formel550(A2063 tag, Formel550 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel550(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    protected void Formel551(A2063 tag, Formel551 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel550(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion F550/1

    #region F560/1

    private void GroupFormel560(Formel560 formel)
    {
      formelwert_type(A2063.a, formel.a);
      formelwert_type(A2063.b, formel.b);
    }

    protected void Formel560(A2063 tag, Formel560 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel560(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    protected void Formel561(A2063 tag, Formel561 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      GroupFormel560(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion F560/1

    #region Formel_571/2

    protected void Formel571(A2063 tag, Formel571 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.r, formel.r);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    /// <summary>
    /// H, then either r alone or the pair r1 and r2. r wins when set, r2 is written only together
    /// with a set r1, and if neither r nor r1 is set, no radius is written.
    /// </summary>
    protected void Formel572(A2063 tag, Formel572 formel)
    {
      Writer.BeginElement(tag);
      formelwert_type(A2063.H, formel.H);
      if (formel.r.IsSet)
      {
        formelwert_type(A2063.r, formel.r);
      }
      else if (formel.r1.IsSet)
      {
        formelwert_type(A2063.r1, formel.r1);
        formelwert_type(A2063.r2, formel.r2);
      }
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_571/2

    #region Formel_580/1

    /// <summary>
    /// H, r, a decimal n and a required Phi. Because H sits inside this group, Formel580 and
    /// Formel581 write the same elements and differ only in their tag.
    /// </summary>
    private void GroupFormel580(Formel580 formel)
    {
      formelwert_type(A2063.H, formel.H);
      formelwert_type(A2063.r, formel.r);
      formelwert_type(A2063.n, formel.n);
      winkelwert_type(A2063.Phi, formel.Phi);
    }

    protected void Formel580(A2063 tag, Formel580 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel580(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    protected void Formel581(A2063 tag, Formel581 formel)
    {
      Writer.BeginElement(tag);
      GroupFormel580(formel);
      formelwert_type_opt(A2063.Multi, formel.Multiplikator);
      Writer.EndElement();
    }

    #endregion Formel_580/1

    #endregion formel functions
  }
}
