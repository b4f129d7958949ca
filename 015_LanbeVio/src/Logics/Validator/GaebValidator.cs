/*
 * Validates project data against the field limits of GAEB XML export. CheckProject runs the base
 * validator's project checks and then the GAEB characteristic data: the LV code and title, the
 * contacts that the chosen GAEB type requires, and the address of each contact. In correction
 * mode, missing address fields are filled in place rather than reported. The many static Check
 * methods each test one field's length or range through IsNormalizedTypeLengthString and return a
 * ValidationError that carries the prefix and any messages. Several position and Leistungsbuch
 * checks of the base class are overridden to return freshly constructed results without looking at
 * their input.
 */
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;
using LanbeVio.Config.Settings;
using System;
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System.Linq;
using Address = LanbeVio.DataTypes.Contact.Address;

namespace LanbeVio.Logics.Validator
{
    /// <summary>
    /// Mode, AppendError and AppendErrors come from the base Validator, as do the VAT ID, GLN, IBAN
    /// and BIC checks that the static methods below extend with GAEB length limits.
    /// </summary>
    public class GaebValidator : Validator
    {
        /// <summary>
        /// Both arguments go unchanged to the base constructor; this class keeps no state of its
        /// own.
        /// </summary>
        public GaebValidator(DataControl dc, AvaError ae) : base(dc, ae)
        {
        }

        /// <summary>
        /// The base checks run first, so their findings lead the returned collection; the GAEB
        /// characteristic data findings are appended after them.
        /// </summary>
        public override ErrorDataCollection CheckProject(LvProjectData project, ExportParamsLv epLv)
        {
            ErrorDataCollection errors = base.CheckProject(project, epLv);
            AppendErrors(errors, CheckKenndaten(project, epLv));
            return errors;
        }

        private ErrorDataCollection CheckKenndaten(LvProjectData project, ExportParamsLv epLv)
        {
            ErrorDataCollection ret = new();
            // Every check below reads from the GAEB block of the project's characteristic data; kd
            // is used without a null check, so project.Kenndaten.GaebData must be set.
            ProjektInfoGaeb kd = project.Kenndaten.GaebData;
            const string prefix = "LV-Kenndaten GAEB: ";
            // The LV code and title are mandatory here (optional is false), so a null or empty
            // value fails as well as one that is too long; for example, a 25-character code fails
            // the 20-character limit.
            AppendError(ret, CheckLvName(kd.LvName, false, prefix));
            AppendError(ret, CheckLvBezeichnung(kd.LvBezeichnung, false, prefix));
            // Both D84 and D86 exports need a bidder; D86 additionally needs a client, which is
            // checked next.
            if (epLv.GaebType == DP.D86 || epLv.GaebType == DP.D84)
            {
                // Presence is decided by IsEmpty on the contact; the bidder's address is checked
                // separately further down.
                if (kd.Bieter.IsEmpty())
                {
                    AppendError(ret, new ValidationError("Der Bieter muss definiert sein um diesen LV-Typ zu exportieren", prefix));
                }
            }
            if (epLv.GaebType == DP.D86)
            {
                if (kd.Auftraggeber.IsEmpty())
                {
                    AppendError(ret, new ValidationError("Der Auftraggeber muss definiert sein um diesen LV-Typ zu exportieren", prefix));
                }
            }
            // Address checks run for these contacts whatever the export type. CheckAddress returns
            // nothing for a contact with neither an address nor a name, so unused contacts add no
            // findings.
            AppendErrors(ret, CheckAddress(kd.Auftraggeber.Adressdaten, kd.Auftraggeber.Name, "LV-Kenndaten GAEB - Auftraggeber " + kd.Auftraggeber.Name));
            AppendErrors(ret, CheckAddress(kd.Bieter.Adressdaten, kd.Bieter.Name, "LV-Kenndaten GAEB - Bieter " + kd.Bieter.Name));
            // Each Bedarfsträger and each execution site is checked on its own, with its name in
            // the prefix, so a message shows which entry it refers to.
            foreach (BedarfstraegerGaeb bt in kd.Bedarfstraeger)
            {
                AppendErrors(ret, CheckAddress(bt.Adressdaten, bt.Name, "LV-Kenndaten GAEB - Bedarfsträger " + bt.Name));
            }
            foreach (SiteGaeb site in kd.Ausfuehrungsorte)
            {
                AppendErrors(ret, CheckAddress(site.Adressdaten, site.Name, "LV-Kenndaten GAEB - Ausführungsort " + site.Name));
            }
            AppendErrors(ret, CheckAddress(kd.Benachrichtungsort.Adressdaten, kd.Benachrichtungsort.Name, "LV-Kenndaten GAEB - Benachrichtungsort " + kd.Benachrichtungsort.Name));
            return ret;
        }

        /// <summary>
        /// Only street, town and postcode are tested. In Check mode, a single error covers all
        /// three fields at once. In Correction mode, each missing field is set to "-" on the passed
        /// address object, which changes the caller's data, and one information entry is added per
        /// field. In any other mode, the result stays empty.
        /// </summary>
        public ErrorDataCollection CheckAddress(Address adr, string? name, string? prefix)
        {
            ErrorDataCollection ret = new ErrorDataCollection();
            // A contact counts as unused only when both the address and the name are empty; a name
            // alone is enough to require a full address.
            if (adr.IsEmpty() && string.IsNullOrEmpty(name))
            {
                return ret;
            }
            if (Mode == ValidatorMode.Check)
            {
                if (string.IsNullOrEmpty(adr.Strasse) || string.IsNullOrEmpty(adr.Ort) || string.IsNullOrEmpty(adr.Postleitzahl))
                {
                    ret.Add(new ValidationError("Strasse, PLZ und Ort müssen laut GAEB für eine gültige Kontaktangabe ausgefüllt sein!", prefix, ErrorType.Error, true));
                }
            }
            if (Mode == ValidatorMode.Correction)
            {
                if (string.IsNullOrEmpty(adr.Strasse))
                {
                    // Writing "-" makes the field non-empty, so a later Check-mode run over the
                    // same address no longer reports it.
                    adr.Strasse = "-";
                    ret.Add(new ValidationError("Strasse wurde auf '-' gesetzt!", prefix, ErrorType.Information));
                }
                if (string.IsNullOrEmpty(adr.Ort))
                {
                    adr.Ort = "-";
                    ret.Add(new ValidationError("Ort wurde auf '-' gesetzt!", prefix, ErrorType.Information));
                }
                if (string.IsNullOrEmpty(adr.Postleitzahl))
                {
                    adr.Postleitzahl = "-";
                    ret.Add(new ValidationError("Postleitzahl wurde auf '-' gesetzt!", prefix, ErrorType.Information));
                }
            }
            return ret;
        }

        /// <summary>
        /// The overrides from here down to CheckLbVorbemerkungen each return a newly constructed
        /// result without reading their arguments, and the ref parameters are left unchanged, which
        /// replaces the base checks for these fields.
        /// </summary>
        public override ValidationError CheckKurztext(Positionstext pt, int alt)
        {
            return new ValidationError();
        }

        public override ValidationError CheckStichwort(Position pos)
        {
            return new ValidationError();
        }

        public override ValidationError CheckEinheit(PosTyp typ, EinheitClass eh, string posNumber)
        {
            return new ValidationError();
        }

        public override ValidationError CheckLangtext(Positionstext pt, int alt)
        {
            return new ValidationError();
        }

        public override ErrorDataCollection CheckLbKenndaten(LeistungsbuchKenndaten lbKd, string prefix)
        {
            return new ErrorDataCollection();
        }

        public override ValidationError CheckLeistungsbuchBezeichnung(ref string s, string prefix)
        {
            return new ValidationError();
        }

        public override ValidationError CheckLeistungsbuchKennung(ref string s, string prefix)
        {
            return new ValidationError();
        }

        public override ValidationError CheckStichwortluecke(ref string content, string posNumnber, string stw)
        {
            return new ValidationError();
        }

        public override ValidationError CheckLeistungsbuchKenndatenVersionsnummer(ref int lbVersion, string prefix)
        {
            return new ValidationError();
        }

        public override ValidationError CheckLbVorbemerkungen(string vorbemerkungen, string prefix)
        {
            return new ValidationError();
        }

        /// <summary>
        /// The optional flag only decides whether null or empty passes and which message is used;
        /// the 20-character limit holds either way.
        /// </summary>
        public static ValidationError CheckLvName(string? name, bool optional, string prefix)
        {
            // The prefix is set up front so that messages appended later carry it; when the check
            // passes, this ValidationError is returned with no message appended.
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(name, 20, optional))
            {
                r.AppendErrorMessage(optional ? "LV-Code darf laut GAEB XML aus maximal 20 Zeichen bestehen" :
                    "LV-Code muss laut GAEB XML zwischen 1 und 20 Zeichen lang sein");
            }

            return r;
        }

        /// <summary>
        /// Same rule as CheckLvName but with a 60-character limit; CheckKenndaten calls it as
        /// mandatory.
        /// </summary>
        public static ValidationError CheckLvBezeichnung(string? name, bool optional, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(name, 60, optional))
            {
                r.AppendErrorMessage(optional ? "LV-Bezeichnung darf laut GAEB XML aus maximal 60 Zeichen bestehen" :
                                                "LV-Bezeichnung muss laut GAEB XML zwischen 1 und 60 Zeichen lang sein");
            }
            return r;
        }

        /// <summary>
        /// The project name and, in the next method, the project description are optional: null or
        /// empty passes, and only a length above 60 or 100 characters respectively is reported.
        /// </summary>
        public static ValidationError CheckProjectNameGaeb(string? name, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(name, 60, true))
            {
                r.AppendErrorMessage("Projektname darf laut GAEB XML aus maximal 60 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckProjectBezeichnungGaeb(string? bezeichnung, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(bezeichnung, 100, true))
            {
                r.AppendErrorMessage("Projekt-Bezeichnung darf laut GAEB XML aus maximal 100 Zeichen bestehen");
            }
            return r;
        }

        /// <summary>
        /// name must not be null, because Split is called on it directly. Empty lines are dropped
        /// before counting, so "A\n\nB" counts as two lines. With more than four lines, one error
        /// is added and only the first four lines are length-checked, each against 40 characters.
        /// </summary>
        public static ValidationError CheckKontaktName(string name, string prefix = "")
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            string[] lines = name.Split('\n', StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length > 4)
            {
                r.AppendErrorMessage("Kontakt Name darf aus maximal 4 Zeilen bestehen");
                lines = lines.Take(4).ToArray();
            }
            foreach (string str in lines)
            {
                if (!IsNormalizedTypeLengthString(str, 40, true))
                {
                    r.AppendErrorMessage("Kontakt Zeile darf aus maximal 40 Zeichen bestehen");
                }
            }
            return r;
        }

        /// <summary>
        /// The address and contact field checks from here on follow one pattern: null or empty
        /// passes, and only a value longer than the limit adds the message.
        /// </summary>
        public static ValidationError CheckStrasse(string strasse, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(strasse, 40, true))
            {
                r.AppendErrorMessage("Strasse darf laut GAEB XML aus maximal 40 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckLand(string land, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(land, 40, true))
            {
                r.AppendErrorMessage("Land darf laut GAEB XML aus maximal 40 Zeichen bestehen");
            }
            return r;
        }

        /// <summary>
        /// Postcode, telephone and fax share a 20-character limit, while street, country and town
        /// allow 40.
        /// </summary>
        public static ValidationError CheckPlz(string plz, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(plz, 20, true))
            {
                r.AppendErrorMessage("Postleitzahl darf laut GAEB XML aus maximal 20 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckOrt(string ort, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(ort, 40, true))
            {
                r.AppendErrorMessage("Ort darf laut GAEB XML aus maximal 40 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckTelefon(string telefon, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(telefon, 20, true))
            {
                r.AppendErrorMessage("Telefonnummer darf laut GAEB XML aus maximal 20 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckFax(string fax, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(fax, 20, true))
            {
                r.AppendErrorMessage("Faxnummer darf laut GAEB XML aus maximal 20 Zeichen bestehen");
            }
            return r;
        }

        /// <summary>
        /// Unlike the surrounding checks, optional is false here, so a null or empty email address
        /// also adds the message.
        /// </summary>
        public static ValidationError CheckEmail(string email, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(email, 256, false))
            {
                r.AppendErrorMessage("Email darf laut GAEB XML aus maximal 256 Zeichen bestehen");
            }
            return r;
        }

        /// <summary>
        /// Hides the base static CheckVatId with new; it starts from the base result and adds the
        /// 80-character GAEB limit, so the caller gets both sets of messages in one
        /// ValidationError.
        /// </summary>
        public static new ValidationError CheckVatId(string? vatId, string prefix)
        {
            ValidationError r = Validator.CheckVatId(vatId, prefix);
            if (!IsNormalizedTypeLengthString(vatId, 80, true))
            {
                r.AppendErrorMessage("VatID darf laut GAEB XML aus maximal 80 Zeichen bestehen");
            }
            return r;
        }

        /// <summary>
        /// Starts from the base GLN check and adds the 20-character GAEB limit to the same
        /// ValidationError.
        /// </summary>
        public static ValidationError CheckGlnGaeb(string? gln, string prefix)
        {
            ValidationError r = Validator.CheckGln(gln, prefix);
            if (!IsNormalizedTypeLengthString(gln, 20, true))
            {
                r.AppendErrorMessage("ILN/GLN darf laut GAEB XML aus maximal 20 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckBlz(string blz, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(blz, 30, true))
            {
                r.AppendErrorMessage("BLZ darf laut GAEB XML aus maximal 30 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckKontonummer(string kontonummer, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(kontonummer, 20, true))
            {
                r.AppendErrorMessage("Kontonummer darf laut GAEB XML aus maximal 30 Zeichen bestehen");
            }
            return r;
        }

        /// <summary>
        /// Starts from the base IBAN check. The value is upper-cased before IsKeyString, so
        /// lowercase letters are judged like uppercase ones; the length check then allows null and
        /// up to 34 characters.
        /// </summary>
        public static ValidationError CheckIban(string? iban, string prefix)
        {
            ValidationError r = Validator.CheckIban(iban, prefix);
            // A null IBAN skips the character check.
            if (iban != null && !IsKeyString(iban.ToUpper()))
            {
                r.AppendErrorMessage("IBAN darf nur aus alpha-numerische Zeichen bestehen");
            }
            if (!IsNormalizedTypeLengthString(iban, 34, true))
            {
                r.AppendErrorMessage("IBAN darf nur aus alpha-numerische Zeichen bestehen");
            }
            return r;
        }

        /// <summary>
        /// Hides the base static CheckBic and adds a 12-character limit on top of the base result.
        /// </summary>
        public static new ValidationError CheckBic(string bic, string prefix)
        {
            ValidationError r = Validator.CheckBic(bic, prefix);
            if (!IsNormalizedTypeLengthString(bic, 12, true))
            {
                r.AppendErrorMessage("BIC darf laut GAEB XML aus maximal 12 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckAnsprechpartner(string? ansprechperson, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(ansprechperson, 256, true))
            {
                r.AppendErrorMessage("Ansprechpartner darf laut GAEB XML aus maximal 40 Zeichen bestehen");
            }
            return r;
        }

        /// <summary>
        /// The bank name allows up to 80 characters, like the VAT ID.
        /// </summary>
        public static ValidationError CheckBankName(string bankName, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(bankName, 80, true))
            {
                r.AppendErrorMessage("Banklname darf laut GAEB XML aus maximal 80 Zeichen bestehen");
            }
            return r;
        }

        /// <summary>
        /// The GUID test runs first and passes an empty message when IsGuid accepts the value; the
        /// 36-character limit is then added, which is the length of the usual hyphenated text form
        /// of a GUID.
        /// </summary>
        public static ValidationError CheckLvGuid(string? lvgguid, string prefix)
        {
            ValidationError r = new ValidationError(IsGuid(lvgguid) ? "" : "Der Eintrag ist keine gültige GUID", prefix);
            if (!IsNormalizedTypeLengthString(lvgguid, 36, true))
            {
                r.AppendErrorMessage("LV-Globally Unique Indentifier darf laut GAEB XML aus maximal 36 Zeichen bestehen");
            }
            return r;
        }

        /// <summary>
        /// Descriptive texts such as Abgabeort, Abnahmeart, Vergabenummer and DV-Nummer are limited
        /// to 60 characters; identifiers and numbers such as Auftragsnummer mostly to 20.
        /// </summary>
        public static ValidationError CheckAbgabeOrt(string abgabeort, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(abgabeort, 60, true))
            {
                r.AppendErrorMessage("Abgabeort darf laut GAEB XML aus maximal 60 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckAuftragsnummer(string auftragsnummer, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(auftragsnummer, 20, true))
            {
                r.AppendErrorMessage("Auftragsnummer darf laut GAEB XML aus maximal 20 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckAbnahmeart(string abnahmeart, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(abnahmeart, 60, true))
            {
                r.AppendErrorMessage("Art der Abnahme darf laut GAEB XML aus maximal 60 Zeichen bestehen");
            }
            return r;
        }

        /// <summary>
        /// The bounds are inclusive: 0 and 99 pass, while -1 and 100 fail.
        /// </summary>
        public static ValidationError CheckDauerGewaehrleistung(int gewaehrleistungsDauer, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (gewaehrleistungsDauer < 0 || 99 < gewaehrleistungsDauer)
            {
                r.AppendErrorMessage("Gewährleistungsdauer muss laut GAEB XML eine Zahl von 0 bis 99 sein");
            }
            return r;
        }

        /// <summary>
        /// The text is parsed with ConvertUtils.StringToDecimal. A failed parse and any value
        /// outside 0 to 999 inclusive produce the same message; for example, "1000" parses but
        /// fails on range.
        /// </summary>
        public static ValidationError CheckBuergschaftInput(string input, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            decimal value = ConvertUtils.StringToDecimal(input, out bool ok, null);
            if (!ok || value < 0 || value > 999)
            {
                r.AppendErrorMessage("Bürgschaft muss laut GAEB XML eine Zahl von 0 bis 999, mit bis zu 6 Nachkommastellen sein");
            }
            return r;
        }

        /// <summary>
        /// Same parse-and-range rule as CheckBuergschaftInput, from 0 to 999 inclusive.
        /// </summary>
        public static ValidationError CheckSkonto(string input, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            decimal value = ConvertUtils.StringToDecimal(input, out bool ok, null);
            if (!ok || value < 0 || value > 999)
            {
                r.AppendErrorMessage("Skonto muss laut GAEB XML eine Zahl von 0 bis 999, mit bis zu 3 Nachkommastellen sein");
            }
            return r;
        }

        /// <summary>
        /// Execution-site and notification-site identifiers allow 20 characters, and their names
        /// 60.
        /// </summary>
        public static ValidationError CheckAusfuehrungsortId(string ausfuehrungsOrtId, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(ausfuehrungsOrtId, 20, true))
            {
                r.AppendErrorMessage("Ausführungsort darf laut GAEB XML aus maximal 20 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckAusfuehrungsortName(string ausfuehrungsOrtName, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(ausfuehrungsOrtName, 60, true))
            {
                r.AppendErrorMessage("Ausführungsort darf laut GAEB XML aus maximal 60 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckBenachrichtungsorttId(string benachrichtigungsOrtId, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(benachrichtigungsOrtId, 20, true))
            {
                r.AppendErrorMessage("Benachrichtigungsort darf laut GAEB XML aus maximal 20 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckBenachrichtungsortName(string benachrichtigungsOrtName, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(benachrichtigungsOrtName, 60, true))
            {
                r.AppendErrorMessage("Benachrichtigungsort darf laut GAEB XML aus maximal 60 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckVergabenummer(string vergabenummer, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(vergabenummer, 60, true))
            {
                r.AppendErrorMessage("Vergabenummer darf laut GAEB XML aus maximal 60 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckDvNummer(string dvNummer, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(dvNummer, 60, true))
            {
                r.AppendErrorMessage("DV-Nummer darf laut GAEB XML aus maximal 60 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckDebitorennummer(string debitorennummer, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(debitorennummer, 20, true))
            {
                r.AppendErrorMessage("Debitorennummer darf laut GAEB XML aus maximal 20 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckBedarfstraegerName(string bedarfstraegerName, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(bedarfstraegerName, 60, true))
            {
                r.AppendErrorMessage("Bedarfstr#ger-Name darf laut GAEB XML aus maximal 60 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckBedarfstraegerId(string bedarfstraegerId, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(bedarfstraegerId, 20, true))
            {
                r.AppendErrorMessage("Bedarfstr#ger-Name darf laut GAEB XML aus maximal 20 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckKreditorennummer(string kreditorennummer, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(kreditorennummer, 20, true))
            {
                r.AppendErrorMessage("Kreditorennummer darf laut GAEB XML aus maximal 20 Zeichen bestehen");
            }
            return r;
        }

        /// <summary>
        /// The bidder number has the tightest text limit in this class, 8 characters.
        /// </summary>
        public static ValidationError CheckBieternummer(string bieternummer, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(bieternummer, 8, true))
            {
                r.AppendErrorMessage("Bieternummer darf laut GAEB XML aus maximal 8 Zeichen bestehen");
            }
            return r;
        }

        /// <summary>
        /// The professional association's name allows 60 characters; its membership number, in the
        /// next method, allows 20.
        /// </summary>
        public static ValidationError CheckBerufsgenossenschaftName(string name, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(name, 60, true))
            {
                r.AppendErrorMessage("Name Berufsgenossenschaft darf laut GAEB XML aus maximal 60 Zeichen bestehen");
            }
            return r;
        }

        public static ValidationError CheckBerufsgenossenschaftMitgliedsnummer(string name, string prefix)
        {
            ValidationError r = new ValidationError { Prefix = prefix };
            if (!IsNormalizedTypeLengthString(name, 20, true))
            {
                r.AppendErrorMessage("Mitgliedsnummer Berufsgenossenschaft darf laut GAEB XML aus maximal 20 Zeichen bestehen");
            }
            return r;
        }
        /// <summary>
        /// Central length rule for the checks above. Null passes only when optional; otherwise the
        /// value must have at most length characters and, unless optional, at least one. With
        /// length 20: null and not optional gives false, "" and optional gives true, "" and not
        /// optional gives false, and a 21-character string gives false either way.
        /// </summary>
        private static bool IsNormalizedTypeLengthString(string? s, int length, bool optional)
        {
            bool isEmpty = s == null;
            return isEmpty ? optional : (s!.Length >= 1 || optional) && s.Length <= length;
        }
    }
}
