/*
 * Checks Leistungsbuch, project, position and discount data against the limits of the ÖNorm B2063
 * format, and in correction mode repairs some of it. The checks override those of the base
 * Validator, and the inherited Mode property chooses the behaviour: Export mode reports an error,
 * while Correction mode overwrites the value through a ref parameter and reports an information
 * message instead. CheckProject first runs the base project checks, then the B2063 header and
 * bidder fields, the discounts, the Leistungsbuch of the Obergruppen in each Hauptgruppe and the
 * gap filling of every LeistungsPosition. A 43-character limit recurs for names, short texts and
 * keyword plus gap text.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;

namespace LanbeVio.Logics.Validator
{
    /// <summary>
    /// Adds the B2063 limits on top of the base Validator; callers collect the returned
    /// ValidationError and ErrorDataCollection objects rather than catching exceptions.
    /// </summary>
    public class B2063Validator : Validator
    {
        public B2063Validator(DataControl dc, AvaError ae) : base(dc, ae)
        {
        }

        /// <summary>
        /// Overridden to false for this format; how the flag is used is decided by the base class.
        /// </summary>
        protected override bool AllowsAlphabeticMfv
        {
            get { return false; }
        }

        /// <summary>
        /// Runs the name, subject-area and version checks in that order and gathers their results.
        /// The fields are passed by ref, so in Correction mode the repaired values are written
        /// straight back into lbKd.
        /// </summary>
        public override ErrorDataCollection CheckLbKenndaten(LeistungsbuchKenndaten lbKd, string prefix)
        {
            var errorCol = new ErrorDataCollection();

            AppendError(errorCol, CheckLeistungsbuchBezeichnung(ref lbKd.Bezeichnung, prefix));
            AppendError(errorCol, CheckLeistungsbuchKennung(ref lbKd.LbKennung, prefix));
            AppendError(errorCol, CheckLeistungsbuchKenndatenVersionsnummer(ref lbKd.VersionsNummer, prefix));
            return errorCol;
        }

        /// <summary>
        /// Allows 1 to 43 characters. In Correction mode a name outside that range is replaced
        /// completely rather than cut: a 50-character name becomes "Unbekannt". In any other mode
        /// the returned error stays empty. A null string throws on Length.
        /// </summary>
        public override ValidationError CheckLeistungsbuchBezeichnung(ref string s, string prefix)
        {
            var ve = new ValidationError();
            if (s.Length < 1 || s.Length > 43)
            {
                if (Mode == ValidatorMode.Export)
                {
                    ve = new ValidationError("Bezeichnung muss zwischen 1 und 43 Zeichen lang sein", prefix, ErrorType.Error, true);
                }
                if (Mode == ValidatorMode.Correction)
                {
                    s = "Unbekannt";
                    ve = new ValidationError("Bezeichnung wurde auf " + s + " gesetzt", prefix, ErrorType.Information, true);
                }
            }

            return ve;
        }

        /// <summary>
        /// The identifier must have exactly two characters, all of them A–Z or 0–9. For example,
        /// "A1" passes, "a1" fails the character test and "ABC" fails the length test. In
        /// Correction mode either failure resets the value to "NA".
        /// </summary>
        public override ValidationError CheckLeistungsbuchKennung(ref string s, string prefix)
        {
            var ve = new ValidationError();
            if (string.IsNullOrEmpty(s) || s.Length != 2)
            {
                if (Mode == ValidatorMode.Export)
                {
                    ve = new ValidationError("Sachgebiet muss 2 Stellen haben!", prefix, ErrorType.Error, true);
                }
                if (Mode == ValidatorMode.Correction)
                {
                    s = "NA";
                    ve = new ValidationError("Sachgebiet wurde auf " + s + " gesetzt", prefix, ErrorType.Information, true);
                }
            }
            else if (!IsAlphanumericLimited(s))
            {
                if (Mode == ValidatorMode.Export)
                {
                    ve = new ValidationError("Für das Feld Sachgebiet sind nur Großbuchstaben (ohne Umlaute) und Ziffern erlaubt", prefix, ErrorType.Error, true);
                }
                if (Mode == ValidatorMode.Correction)
                {
                    s = "NA";
                    ve = new ValidationError("Sachgebiet wurde auf " + s + " gesetzt", prefix, ErrorType.Information, true);
                }
            }
            return ve;
        }

        /// <summary>
        /// The accepted range is 0 to 99 inclusive. In Correction mode an out-of-range value such
        /// as 100 or -1 is reset to 0, not clamped to the nearest bound.
        /// </summary>
        public override ValidationError CheckLeistungsbuchKenndatenVersionsnummer(ref int lbVersion, string prefix)
        {
            var ve = new ValidationError();
            if (lbVersion > 99 || lbVersion < 0)
            {
                if (Mode == ValidatorMode.Export)
                {
                    ve = new ValidationError("LB-Versionsnummer muss zwischen (0-99)", prefix,
                        ErrorType.Error, true);
                }
                else if (Mode == ValidatorMode.Correction)
                {
                    lbVersion = 0;
                    ve = new ValidationError("LB - Versionsnummer wurde auf " + lbVersion + " gesetzt", prefix,
                        ErrorType.Information, true);
                }
            }
            return ve;
        }

        /// <summary>
        /// Always returns an empty result, so this format places no rule on the preliminary
        /// remarks.
        /// </summary>
        public override ValidationError CheckLbVorbemerkungen(string vorbemerkungen, string prefix)
        {
            return new ValidationError();
        }

        /// <summary>
        /// Reads the digit counts from the structure array. The first entry must be exactly 2.
        /// Entries 1, 2, 5 and 6, which the message names as the two sub-group levels plus base and
        /// follow-up text, may add up to at most 5. For example, 2+1+1+1 = 5 passes, but 2+2+1+1 =
        /// 6 adds an error. Both failures can be reported together.
        /// </summary>
        public override ErrorDataCollection CheckLbGliederung(LbStructure gliederung, string prefix)
        {
            var ec = new ErrorDataCollection();
            var gldArray = gliederung.GetStructureArray();
            if (gldArray[0] != 2)
            {
                AppendError(ec,
                    new ValidationError("Die Leistungsgruppe muss 2 Stellen haben!", prefix,
                        ErrorType.Error));
            }
            if ((gldArray[1] + gldArray[2] + gldArray[5] + gldArray[6]) > 5)
            {
                ec.AppendError(
                    new ValidationError(
                        $"Die Summe der Ziffern von {VersionSpecific.UlgShort} + {VersionSpecific.Ulg2Short} + Grund- + Folgetext darf nicht größer als 5 sein!", prefix, ErrorType.Error));
            }

            return ec;
        }

        /// <summary>
        /// Always returns an Error-typed result; its message is empty when the date is set and
        /// valid. The null test comes first, so IsValid is never called on null.
        /// </summary>
        public override ValidationError CheckLbDatum(ref AvaDateTime lbDatum, string prefix)
        {
            return new ValidationError(lbDatum == null || !lbDatum.IsValid() ? "LB - Versionsdatum muss angegeben werden" : "", prefix, ErrorType.Error);
        }

        /// <summary>
        /// The prefix changes once, so that the bidder-related messages are grouped under their own
        /// label. The static helpers cannot see the Mode property, so Mode is passed to them
        /// explicitly. The Bieternummer and Auftragsbezeichnung fields go by ref, so truncation in
        /// Correction mode changes the project data itself.
        /// </summary>
        public override ErrorDataCollection CheckProject(LvProjectData project, ExportParamsLv epLv)
        {
            var errorCol = base.CheckProject(project, epLv);
            var prefix = "LV-Kenndaten B2063: ";
            AppendError(errorCol, CheckAuftraggeber(project.Kenndaten.B2063Data.Ausschreiber, prefix));
            AppendError(errorCol, CheckAngebotsfrist(project.Kenndaten.AngebotsfristDate, prefix));
            AppendError(errorCol, CheckLvVersion(project.Kenndaten.B2063Data.AusschreiberDate, prefix));
            AppendError(errorCol, CheckBauvorhaben(project.Kenndaten.B2063Data.Bauvorhaben, prefix));
            AppendError(errorCol, CheckBieter(epLv.LvType, project.Kenndaten.B2063Data.Bieter, prefix));

            prefix = "LV-Kenndaten B2063 [BIETER]: ";
            AppendError(errorCol, CheckBieternummer(ref project.Kenndaten.B2063Data.BieterNummer, Mode, prefix));
            AppendError(errorCol, CheckAuftragsbezeichnung(ref project.Kenndaten.B2063Data.Auftragsbezeichnung, Mode, prefix));
            AppendError(errorCol, CheckAlternativangebot(project.Kenndaten.B2063Data.Alternativangebot, prefix));
            AppendErrors(errorCol, CheckDiscounts(project.LocalBieter.Discounts, prefix, epLv));

            // Inside each Hauptgruppe, each Obergruppe's Leistungsbuch is compared with that of
            // the Obergruppe before it. Every change adds one error, so the sequence A, B, A
            // yields two errors. tempLb starts at null for each Hauptgruppe, so Obergruppen in
            // different Hauptgruppen are never compared with each other.
            foreach (var hauptgruppe in project.Hauptgruppen)
            {
                Leistungsbuch tempLb = null;
                var currentHg = hauptgruppe;
                foreach (var og in project.Obergruppen.Where(og => og.HauptgruppeParent == currentHg))
                {
                    if (tempLb != null && tempLb != og.Leistungsbuch)
                    {
                        AppendError(errorCol,
                            new ValidationError(VersionSpecific.OgPlural + " mit verschiedenen Leistungsbüchern können in dieser Norm nicht in der selben " + VersionSpecific.Hg + " sein", "Struktur nicht kompatibel: ",
                                ErrorType.Error));
                    }
                    tempLb = og.Leistungsbuch;
                }
            }

            // Only LeistungsPosition entries are checked for filled gaps. The second argument is
            // true only when the LV is not an Ausschreibung and the local bidder is not virtual.
            foreach (var pos in project.Positions)
            {
                var lp = pos as LeistungsPosition;
                if (lp != null)
                {
                    CheckLueckeFilled(project, epLv.LvType != LvType.Ausschreibung && !project.LocalBieter.IsVirtualBieter, true, lp, errorCol);
                }
            }

            return errorCol;
        }

        /// <summary>
        /// Sorts each discount into one of three cases. A discount whose parent is a Ulg gets an
        /// Error under the given prefix. A discount with any absolute entry gets a warning that it
        /// will be converted to a relative one. Every other discount is summarised into one
        /// relative discount against a base price of 100, so the warning can show the value used
        /// for the export. The last two cases use the parent's position number as prefix, or
        /// "Gesamtsumme" when there is no parent.
        /// </summary>
        private static ErrorDataCollection CheckDiscounts(NachlassCollection nCol, string prefix, ExportParamsLv epLv)
        {
            var errorCol = new ErrorDataCollection();
            foreach (var n in nCol)
            {
                if (n.Parent != null && n.Parent.Typ == PosTyp.Ulg)
                {
                    AppendError(errorCol,
                        new ValidationError(
                            "Aufschläge/Nachlässe für " + VersionSpecific.UlgPlural + " sind in dieser Norm nicht möglich und werden ignoriert. Passen Sie gegebenenfalls ihre Preise an!",
                            prefix, ErrorType.Error, true));
                }
                else if (n.Entries.Any(e => e.IsAbsolut))
                {
                    AppendError(errorCol,
                        new ValidationError(
                            "Nachlass '" + n.PrintNachlass(epLv.PreisanteilNames, epLv.Currency) +
                            "' ist in der ÖNorm B2063 nicht möglich und wird für den Export auf einen relativen Nachlass umgerechnet!",
                            n.Parent?.PrintPosNumber(false, "Z") ?? "Gesamtsumme", ErrorType.Warning));
                }
                else
                {
                    var relNachlass = new Nachlass(n.Parent, n.SummarizeNachlassToOneRelativeNachlass(new ErgebnisPreis(100)));
                    AppendError(errorCol,
                        new ValidationError(
                            $"Nachlass '{n.PrintNachlass(epLv.PreisanteilNames, epLv.Currency)}' ist in der ÖNorm B2063 nicht möglich und wird für den Export auf '{relNachlass.PrintNachlass(epLv.PreisanteilNames, epLv.Currency, false)}' umgerechnet!",
                            n.Parent?.PrintPosNumber(false, "Z") ?? "Gesamtsumme", ErrorType.Warning));
                }
            }

            return errorCol;
        }

        /// <summary>
        /// The error is built first in every mode and replaced only in Correction mode. There, an
        /// empty text becomes "-" and a longer one keeps its first 43 characters. For example, 50
        /// characters are cut to 43. A null text throws on Length.
        /// </summary>
        public override ValidationError CheckGruppenStichwort(ref string stw, Position pos)
        {
            var ve = new ValidationError();
            if (stw.Length < 1 || stw.Length > 43)
            {
                ve = new ValidationError("Gruppenbezeichnung muss zwischen 1 und 43 Zeichen lang sein", pos.PrintPrefix(false, "Z"),
                    ErrorType.Error, true);
                if (Mode == ValidatorMode.Correction)
                {
                    if (stw.Length == 0)
                    {
                        stw = "-";
                        ve = new ValidationError("Gruppenbezeichnung wurde auf '-' gesetzt",
                            pos.PrintPrefix(false, "Z"), ErrorType.Information);
                    }
                    else
                    {
                        stw = stw.Remove(43);
                        ve = new ValidationError("Gruppenbezeichnung wurde auf 43 Zeichen verkürzt (" + stw + ")",
                            pos.PrintPrefix(false, "Z"), ErrorType.Information);
                    }
                }
            }

            return ve;
        }

        /// <summary>
        /// Passes the short-text field of alternative alt by ref, so a correction made by the
        /// shared check is stored in that content object.
        /// </summary>
        public override ValidationError CheckKurztext(Positionstext pt, int alt)
        {
            return this.CheckKurztext(ref pt.GetContentObject(alt).Kurztext, pt.PrintPrefix(false, "Z"), pt.Typ);
        }

        /// <summary>
        /// For a LeistungsPosition, each '*' is replaced with the gap text before the length check,
        /// so the limit applies to the full displayed keyword. stw is a local copy, so changes that
        /// the check makes in Correction mode do not reach pos.Stichwort.
        /// </summary>
        public override ValidationError CheckStichwort(Position pos)
        {
            var stw = pos.Stichwort;
            if (pos.Stichwort.Contains('*'))
            {
                var lp = pos as LeistungsPosition;
                if (lp != null)
                {
                    stw = pos.Stichwort.Replace("*", lp.Stichwortluecke);
                }
            }
            return this.CheckKurztext(ref stw, pos.PrintPrefix(false, "Z"), pos.Typ);
        }

        /// <summary>
        /// Chooses the rule by position type. Lg and Ulg use a 43-character limit. Grundposition
        /// must have no text, and Correction mode clears it silently without a message.
        /// UngeteiltePosition and Folgeposition also use 43, but with the third flag set to true.
        /// Any other type gets an error message.
        /// </summary>
        private ValidationError CheckKurztext(ref string text, string prefix, PosTyp typ)
        {
            var ve = new ValidationError { Prefix = prefix };
            if (typ == PosTyp.Lg || typ == PosTyp.Ulg)
            {
                ve = this.HandleKurztext(ref text, prefix, 43, false, false);
            }
            else if (typ == PosTyp.Grundposition)
            {
                if (Mode == ValidatorMode.Export && !string.IsNullOrEmpty(text))
                {
                    ve = new ValidationError("Grundposition kann kein Stichwort haben!", prefix,
                        ErrorType.Error, true);
                }
                if (Mode == ValidatorMode.Correction)
                {
                    text = "";
                }
            }
            else if (typ == PosTyp.UngeteiltePosition || typ == PosTyp.Folgeposition)
            {
                ve = this.HandleKurztext(ref text, prefix, 43, true, false);
            }
            else
            {
                ve.AppendErrorMessage("Stichwort - Ungültiger Positionstyp für B2062");
            }

            return ve;
        }

        /// <summary>
        /// A unit that is not set passes without further checks. Otherwise, the units Cm, Cm2, Cm3,
        /// G and Custom are rejected, and group types cannot carry any unit. Both messages are
        /// added to the same result, so a Ulg with the unit cm gets two messages.
        /// </summary>
        public override ValidationError CheckEinheit(PosTyp typ, EinheitClass eh, string prefix)
        {
            var ve = new ValidationError { Prefix = prefix };
            if (!EinheitClass.IsSet(eh))
            {
                return ve;
            }

            switch (EinheitClass.ToEinheitTyp(eh))
            {
                case EinheitTyp.Cm:
                case EinheitTyp.Cm2:
                case EinheitTyp.Cm3:
                case EinheitTyp.G:
                case EinheitTyp.Custom:
                    {
                        ve.AppendErrorMessage("Ungültige Einheit (" + EinheitClass.ToString(eh, Norm.B2063) + ")");
                        break;
                    }
            }

            if (typ == PosTyp.Lg || typ == PosTyp.Ulg || typ == PosTyp.UUlg)
            {
                ve.AppendErrorMessage("Position kann keine Einheit beinhalten!");
            }

            return ve;
        }
        /// <summary>
        /// Gaps in the long text are an error only for the group types Lg, Ulg and UUlg. All other
        /// types may contain gaps.
        /// </summary>
        public override ValidationError CheckLangtext(Positionstext pt, int alt)
        {
            var ve = new ValidationError();
            if (pt.GetContentObject(alt).LangtextLueckenCount > 0)
            {
                if (pt.Typ == PosTyp.Lg || pt.Typ == PosTyp.Ulg || pt.Typ == PosTyp.UUlg)
                {
                    ve = new ValidationError("Positionstyp " + pt.Typ.FullDisplay + " kann keine Lücken beinhalten!", pt.PrintPrefix(false, "Z"),
                        ErrorType.Error);
                }
            }

            return ve;
        }
        /// <summary>
        /// The gap may use whatever the keyword leaves of the 43 characters, and never less than
        /// zero. A 30-character keyword leaves room for 13, and a keyword of 43 or more leaves room
        /// for none.
        /// </summary>
        public override ValidationError CheckStichwortluecke(ref string stwLuecke, string prefix, string stw)
        {
            var ve = new ValidationError { Prefix = prefix };
            var maxLueckeLength = Math.Max(0, 43 - stw.Length);
            if (!string.IsNullOrEmpty(stwLuecke) && stwLuecke.Length > maxLueckeLength)
            {
                ve.AppendErrorMessage(
                    $"Stichwortlücke darf mit maximal {maxLueckeLength} Zeichen ausgefüllt sein, da der ganze Kurztext maximal 43 Zeichen haben darf");

                if (Mode == ValidatorMode.Correction && stwLuecke != null && stwLuecke.Length > 10)
                {
                    // Only cuts when the gap text is longer than 10 characters; a shorter gap that
                    // still exceeds the limit keeps the error message and stays unchanged. If stw
                    // has 43 or more characters, maxLueckeLength is zero and the gap is emptied.
                    stwLuecke = stwLuecke.Remove(maxLueckeLength);
                    ve = new ValidationError(
                        $"Stichwortlücke wurde auf {maxLueckeLength} Zeichen gekürzt", prefix, ErrorType.Information);
                }
            }

            return ve;
        }

        /// <summary>
        /// Requires at least one character, and every character must be an ASCII capital letter or
        /// a digit. An empty string, lowercase letters and umlauts all fail.
        /// </summary>
        private static bool IsAlphanumericLimited(string s)
        {
            return Regex.IsMatch(s, "^[A-Z0-9]+$");
        }

        /// <summary>
        /// This check and the three below it report only a Warning. An empty or null name fails
        /// here.
        /// </summary>
        public static ValidationError CheckAuftraggeber(string auftraggeber, string prefix)
        {
            var ve = new ValidationError();
            if (string.IsNullOrEmpty(auftraggeber))
            {
                ve = new ValidationError("Auftraggeber darf nicht leer sein", prefix, ErrorType.Warning, true);
            }

            return ve;
        }

        /// <summary>
        /// Calls IsValid directly, so the date object must not be null.
        /// </summary>
        public static ValidationError CheckAngebotsfrist(AvaDateTime angebotsfrist, string prefix)
        {
            var ve = new ValidationError();
            if (!angebotsfrist.IsValid())
            {
                ve = new ValidationError("Es muss eine gültige Angebotsfrist angegeben werden", prefix, ErrorType.Warning, true);
            }

            return ve;
        }

        public static ValidationError CheckLvVersion(AvaDateTime lvVersion, string prefix)
        {
            var ve = new ValidationError();
            if (!lvVersion.IsValid())
            {
                ve = new ValidationError("Es muss eine LV-Versionsdatum angegeben werden", prefix, ErrorType.Warning, true);
            }

            return ve;
        }

        public static ValidationError CheckBauvorhaben(string bauvorhaben, string prefix)
        {
            var ve = new ValidationError();
            if (string.IsNullOrEmpty(bauvorhaben))
            {
                ve = new ValidationError("Bauvorhaben darf nicht leer sein", prefix, ErrorType.Warning, true);
            }

            return ve;
        }

        /// <summary>
        /// The bidder name is required only when the LV type is Angebot; for all other types it may
        /// be empty.
        /// </summary>
        public static ValidationError CheckBieter(LvType lvType, string bieter, string prefix)
        {
            var ve = new ValidationError();
            if (lvType == LvType.Angebot && string.IsNullOrEmpty(bieter))
            {
                ve = new ValidationError("Projektverfasser darf nicht leer sein", prefix, ErrorType.Warning, true);
            }
            return ve;
        }

        /// <summary>
        /// An empty number is allowed. A number longer than 10 characters is cut to 10 in
        /// Correction mode, for example "12345678901" becomes "1234567890", and the truncated value
        /// is not checked for its characters. A number of 10 characters or fewer must pass the
        /// capital-letter-and-digit test, so "ab12" fails.
        /// </summary>
        public static ValidationError CheckBieternummer(ref string bieterNummer, ValidatorMode mode, string prefix)
        {
            var ve = new ValidationError { Prefix = prefix };
            if (string.IsNullOrEmpty(bieterNummer))
            {
                return ve;
            }
            if (bieterNummer.Length > 10)
            {
                if (mode == ValidatorMode.Correction)
                {
                    bieterNummer = bieterNummer.Remove(10);
                    ve = new ValidationError("Bieternummer wurde auf 10 Zeichen gekürzt", prefix,
                        ErrorType.Information);
                }
                else
                {
                    ve.AppendErrorMessage("Bieternummer kann maximal 10 Zeichen lang sein");
                }
            }
            else if (!IsAlphanumericLimited(bieterNummer))
            {
                ve.AppendErrorMessage("Bieternummer darf nur Zahlen und Großbuchstaben beinhalten");
            }

            return ve;
        }

        /// <summary>
        /// An empty value is allowed; otherwise it must be a single capital letter or digit.
        /// </summary>
        public static ValidationError CheckAlternativangebot(string alternativangebot, string prefix)
        {
            var ve = new ValidationError { Prefix = prefix };
            if (string.IsNullOrEmpty(alternativangebot))
            {
                return ve;
            }
            if (alternativangebot.Length > 1)
            {
                ve.AppendErrorMessage("Alternativangebot kann maximal 1 Zeichen lang sein");
            }
            else if (!IsAlphanumericLimited(alternativangebot))
            {
                ve.AppendErrorMessage("Alternativangebot darf nur Zahlen und Großbuchstaben beinhalten");
            }

            return ve;
        }

        /// <summary>
        /// A text over 20 characters is cut to 20 in Correction mode without any message; in other
        /// modes an error is added instead. A null text throws on Length.
        /// </summary>
        public static ValidationError CheckAuftragsbezeichnung(ref string auftragsbezeichnung, ValidatorMode mode, string prefix)
        {
            var ve = new ValidationError { Prefix = prefix };
            if (auftragsbezeichnung.Length > 20)
            {
                if (mode == ValidatorMode.Correction)
                {
                    auftragsbezeichnung = auftragsbezeichnung.Remove(20);
                }
                else
                {
                    ve.AppendErrorMessage("Auftragsbezeichnung kann maximal 20 Zeichen lang sein");
                }
            }

            return ve;
        }
    }
}
