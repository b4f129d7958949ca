/*
 * Validates invoice data for A2063 export and, in export mode, repairs some fields in place.
 * CheckRechnung sets the validator mode first, then checks each position, the invoice header data
 * and each measurement sheet, and gathers all results in one collection. In export mode most
 * repairable problems are fixed on the passed objects, and the error is replaced by an information
 * entry or downgraded to a warning. Two static methods look at the export parameters for features
 * that need the A2063:2021 or A2063:2015 schema.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.Logics.Validator;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Project;
using static LanbeVio.FileOperations.Dtr.A2063.Def.Schema;
using Version = LanbeVio.FileOperations.Dtr.A2063.Def.Schema.Version;

namespace AVAAbrechnung.Logics.Validation
{
    /// <summary>
    /// Prüfung für die Abrechnungssoftware
    /// </summary>
    public class A2063ValidatorAbre : A2063Validator
    {
        /// <summary>Capital letters, digits and '.'; an empty number passes, its own check follows.</summary>
        private static bool IsKeyStringPunkt(string s) => s == null || s.All(c => c is >= 'A' and <= 'Z' or >= '0' and <= '9' or '.');

        /// <summary>
        /// Prüft die einzelnen RE-Kenndatensätze sowie das gesamt Projekt (z.B. Mehrere gleiche Mehrfachkennzahlen)
        /// </summary>
        /// <param name="abreData">Ein komplettes Pre_AbreProjektdaten -objekt</param>
        /// <param name="ep">Exportparameter</param>
        /// <returns>Die aufgetretenen Fehler oder Warnungen</returns>
        public ErrorDataCollection CheckRechnung(AbreProjectData abreData, ExportParamsAbrechnung ep)
        {
            // Set this first, because CheckAbreKenndaten and CheckAmBl branch on Mode and only
            // change the data in Export mode. Mode is instance state, so it keeps this value after
            // the call returns.
            Mode = ep.ValMode;
            ErrorDataCollection ret = new();
            // Each position gets two checks: one on its Mehrfachkennzahl and one against the
            // chosen schema version. AppendError adds both results to the same collection.
            foreach (Position pos in ep.Positions)
            {
                AppendError(ret, CheckMfv(pos.Mehrfachkennzahl, pos, null));
                AppendError(ret, CheckMfvSchema(pos, ep.A2063Version));
            }
            // "RE 2063" is the prefix that locates messages from the invoice header data.
            ret.AppendError(CheckAbreKenndaten(abreData.Id, abreData.Kenndaten, "RE 2063"));
            // CheckAmBl returns an empty collection for a null sheet, so null entries add nothing
            // here.
            foreach (AbreAmBl ambl in abreData.AmBlCol)
            {
                ret.AppendError(CheckAmBl(ambl));
            }

            // Leistungsteil names are only handled from the 2015-07 schema on.
            // UsesA20632015Features also reports that the 2009 format cannot carry them.
            if (ep.A2063Version >= Version.E20150715)
            {
                HandleLeistungsteilNames(abreData, ret);
            }

            return ret;
        }

        /// <summary>
        /// Prüft die Kenndaten einer Rechnung
        /// </summary>
        /// <param name="pn">Projektname</param>
        /// <param name="aKd">Rechnungskenndaten</param>
        /// <param name="prefix">Präfix für die Fehlermeldung</param>
        /// <returns>Fehlerobjekt</returns>
        private ErrorDataCollection CheckAbreKenndaten(ProjectName pn, AbreKenndaten aKd, string prefix)
        {
            ErrorDataCollection ret = new();

            // Each header field follows one pattern: check it, mark the error as auto-correctable,
            // and in Export mode fill it and replace the error with an information entry. Outside
            // Export mode the original error is kept.
            ValidationError errLvCode = CheckLvKenndatenLvCode(aKd.LvCode, prefix);
            errLvCode.IsAutoCorrectable = true;
            if (!errLvCode.IsEmpty() && Mode == ValidatorMode.Export)
            {
                // The default is also written back to the project name. The LV-Bezeichnung step
                // below then finds "LV" already set and reuses it.
                if (string.IsNullOrEmpty(pn.LeistungsverzeichnisName))
                {
                    pn.LeistungsverzeichnisName = "LV";
                }
                if (string.IsNullOrEmpty(aKd.LvCode))
                {
                    aKd.LvCode = pn.LeistungsverzeichnisName;
                }
                if (aKd.LvCode.Length > 60)
                {
                    // Only the first 60 characters are kept, so a 75-character code loses its last
                    // 15.
                    aKd.LvCode = aKd.LvCode[..60];
                }

                // The error is replaced by an Information entry, so in Export mode the corrected
                // field is only reported.
                errLvCode = new ValidationError($"LV - Code wurde auf {aKd.LvCode} gesetzt ", prefix, ErrorType.Information);
            }

            AppendError(ret, errLvCode);

            ValidationError errVorhaben = CheckLvKenndatenVorhaben(aKd.Vorhaben, prefix);
            errVorhaben.IsAutoCorrectable = true;
            if (!errVorhaben.IsEmpty() && Mode == ValidatorMode.Export)
            {
                // Vorhaben uses the same scheme as the LV code: the project name is the source,
                // "Projekt" is the default, and 60 characters is the limit.
                if (string.IsNullOrEmpty(pn.Name))
                {
                    pn.Name = "Projekt";
                }
                if (string.IsNullOrEmpty(aKd.Vorhaben))
                {
                    aKd.Vorhaben = pn.Name;
                }
                if (aKd.Vorhaben.Length > 60)
                {
                    aKd.Vorhaben = aKd.Vorhaben[..60];
                }

                errVorhaben = new ValidationError($"Vorhaben wurde auf {aKd.Vorhaben} gesetzt ", prefix, ErrorType.Information);
            }

            AppendError(ret, errVorhaben);

            // The LV-Bezeichnung lives in the order data, but it falls back to the same project LV
            // name as the LV code.
            ValidationError errBezeichnung = CheckLvKenndatenBezeichnung(aKd.AuftragsKenndaten.LvBezeichnung, prefix);
            errBezeichnung.IsAutoCorrectable = true;
            if (!errBezeichnung.IsEmpty() && Mode == ValidatorMode.Export)
            {
                if (string.IsNullOrEmpty(pn.LeistungsverzeichnisName))
                {
                    pn.LeistungsverzeichnisName = "LV";
                }
                if (string.IsNullOrEmpty(aKd.AuftragsKenndaten.LvBezeichnung))
                {
                    aKd.AuftragsKenndaten.LvBezeichnung = pn.LeistungsverzeichnisName;
                }
                if (aKd.AuftragsKenndaten.LvBezeichnung.Length > 60)
                {
                    aKd.AuftragsKenndaten.LvBezeichnung = aKd.AuftragsKenndaten.LvBezeichnung[..60];
                }

                errBezeichnung = new ValidationError($"LV - Bezeichnung wurde auf {aKd.AuftragsKenndaten.LvBezeichnung} gesetzt ", prefix, ErrorType.Information);
            }
            AppendError(ret, errBezeichnung);

            ValidationError errAuftraggeber = CheckAuftraggeber(aKd.AuftraggeberFirma, aKd.AuftraggeberPerson, prefix);
            errAuftraggeber.IsAutoCorrectable = true;
            if (!errAuftraggeber.IsEmpty() && Mode == ValidatorMode.Export)
            {
                // Only the company name is overwritten, whatever the check found. The person entry
                // is left as it is.
                aKd.AuftraggeberFirma.FirmenName = "Keine Angabe";

                errAuftraggeber = new ValidationError($"LV - Auftraggeber Firma wurde auf {aKd.AuftraggeberFirma.FirmenName} gesetzt ", prefix, ErrorType.Information);
            }

            AppendError(ret, errAuftraggeber);

            ValidationError errAuftragnehmer = CheckAuftragnehmer(aKd.AuftragnehmerFirma, aKd.AuftragnehmerPerson, prefix);
            errAuftragnehmer.IsAutoCorrectable = true;
            if (!errAuftragnehmer.IsEmpty() && Mode == ValidatorMode.Export)
            {
                // The contractor is corrected the same way as the client, with "Keine Angabe" as
                // the company name.
                aKd.AuftragnehmerFirma.FirmenName = "Keine Angabe";

                errAuftragnehmer = new ValidationError($"LV - Auftragnehmer Firma wurde auf {aKd.AuftragnehmerFirma.FirmenName} gesetzt ", prefix, ErrorType.Information);
            }


            AppendError(ret, errAuftragnehmer);

            // The contact checks run after the name fixes, so a company filled with "Keine Angabe"
            // in Export mode is checked with that name. Their results are never auto-corrected
            // here.
            AppendErrors(ret, CheckKontaktFirma(aKd.AuftraggeberFirma, "LV - Auftraggeber Firma : "));
            AppendErrors(ret, CheckKontaktPerson(aKd.AuftraggeberPerson, "LV - Auftraggeber Person : "));

            AppendErrors(ret, CheckKontaktFirma(aKd.VergebendeStelleFirma, "LV - Vergebende Stelle Firma : "));
            AppendErrors(ret, CheckKontaktPerson(aKd.VergebendeStellePerson, "LV - Vergebende Stelle Person : "));

            AppendErrors(ret, CheckKontaktFirma(aKd.LvErstellerFirma, "LV - Ersteller Firma : "));
            AppendErrors(ret, CheckKontaktPerson(aKd.LvErstellerPerson, "LV - Ersteller Person : "));

            AppendErrors(ret, CheckKontaktFirma(aKd.AuftragnehmerFirma, "LV - Ersteller Firma : "));
            AppendErrors(ret, CheckKontaktPerson(aKd.AuftragnehmerPerson, "LV - Ersteller Person : "));

            // The check gets an empty prefix, but the replacing information entry uses the prefix.
            // In Export mode any failing order code becomes "-".
            ValidationError errAuftragscode = CheckAuftragscode(aKd.AuftragCode, true, "");
            errAuftragscode.IsAutoCorrectable = true;
            if (!errAuftragscode.IsEmpty() && Mode == ValidatorMode.Export)
            {
                aKd.AuftragCode = "-";
                errAuftragscode = new ValidationError("Auftragscode wurde auf - gesetzt", prefix, ErrorType.Information);
            }
            AppendError(ret, errAuftragscode);
            return ret;
        }

        /// <summary>
        /// Prüft ein einzelnes Aufmaßblatt
        /// </summary>
        /// <param name="amBl">Aufmaßblatt</param>
        /// <returns>Fehlerobjekt</returns>
        public ErrorDataCollection CheckAmBl(AbreAmBl amBl)
        {
            ErrorDataCollection ret = new();
            if (amBl == null)
            {
                return ret;
            }
            // A sheet with no measurement rows and no helper calculations only gets a warning, and
            // the checks below are skipped. The message says such a sheet is not written to the
            // data carrier.
            if (amBl.AmBr.Count == 0 && amBl.Hilfsberechnung.Count == 0)
            {
                ret.AppendError(new ValidationError($"Aufmaßblatt {amBl.AmBlNumber} ist leer und wird nicht in den Datenträger geschrieben!",
                    amBl.Index, ErrorType.Warning));
                return ret;
            }

            // The regular measurements and the helper calculations are checked separately, and
            // both results go into this sheet's collection.
            ret.AppendError(CheckMengenberechnung(amBl.GetMb(MbType.Abrechnung)));
            ret.AppendError(CheckMengenberechnung(amBl.GetMb(MbType.AbrechnungHilfsberechnung)));

            //A2063 => 25 Stelligkeit 
            string amBlNr = amBl.AmBlNumber;
            // Only the first matching reason is reported: invalid characters, then empty, then too
            // long. IsKeyStringPunkt accepts null, so an empty number reaches the empty branch. A
            // number like "AB-1" or "ab1" fails on its characters, and that case is not
            // auto-corrected.
            if (!IsKeyStringPunkt(amBlNr) || !IsTypeXString(amBlNr, false, 25))
            {
                if (!IsKeyStringPunkt(amBlNr))
                {
                    ret.AppendError(new ValidationError("Aufmaßblattnummer beinhaltet ungültige Zeichen! (Erlaubt : Großbuchstaben, Ziffern, '.'" +
                        "", amBl.Index, ErrorType.Error, false));
                }
                else if (string.IsNullOrEmpty(amBlNr))
                {
                    ValidationError err = new("Aufmaßblattnummer darf nicht leer sein", amBl.Index,
                        ErrorType.Error, true);
                    if (Mode == ValidatorMode.Export)
                    {
                        // The sheet's Index becomes the number, and it also locates the error.
                        // Because the data was repaired, the error becomes a warning.
                        amBl.AmBlNumber = amBl.Index;
                        err.Type = ErrorType.Warning;
                        err.AppendMessage($"Aufmaßblattnummer wurde auf [{amBl.AmBlNumber}] gesetzt");
                    }
                    ret.AppendError(err);
                }
                else if (amBlNr.Length > 25)
                {
                    ValidationError err = new("Aufmaßblattnummer darf maximal 25 Zeichen lang sein",
                        amBl.Index, ErrorType.Error, true);
                    if (Mode == ValidatorMode.Export)
                    {
                        // A 30-character number keeps its first 25 characters, and the error
                        // becomes a warning.
                        amBl.AmBlNumber = amBlNr[..25]; // Abgeschnitten
                        err.Type = ErrorType.Warning;
                        err.AppendMessage($"Aufmaßblattnummer wurde auf 25 Zeichen gekürzt [{amBl.AmBlNumber}]");
                    }
                    ret.AppendError(err);
                }
            }

            //A2063 => 60 Stelligkeit 
            string amBlName = amBl.AmBlName;
            // The sheet name uses the same empty and too-long scheme with a limit of 60 and no
            // character check.
            if (!IsType60String(amBlName, false))
            {
                if (string.IsNullOrEmpty(amBlName))
                {
                    ValidationError err = new("Aufmaßblattbezeichnnung darf nicht leer sein", amBl.Index,
                        ErrorType.Error, true);
                    if (Mode == ValidatorMode.Export)
                    {
                        amBl.AmBlName = amBl.Index;
                        err.Type = ErrorType.Warning;
                        err.AppendMessage($"Aufmaßblattbezeichnnung wurde auf [{amBl.AmBlName}] gesetzt");
                    }
                    ret.AppendError(err);
                }
                else if (amBlName.Length > 60)
                {
                    ValidationError err = new("Aufmaßblattbezeichnnung darf maximal 60 Zeichen lang sein",
                        amBl.Index, ErrorType.Error, true);
                    if (Mode == ValidatorMode.Export)
                    {
                        amBl.AmBlName = amBlName[..60]; // Abgeschnitten
                        err.Type = ErrorType.Warning;
                        err.AppendMessage($"Aufmaßblattbezeichnnung wurde auf 60 Zeichen gekürzt [{amBl.AmBlName}]");
                    }
                    ret.AppendError(err);
                }
            }
            return ret;
        }

        /// <summary>
        /// Prüfung ob in einem Datenpaket die Funktionen der A2063:2021-05 verwendet werden.
        /// </summary>
        /// <param name="ep">Exportparameter</param>
        /// <param name="ae">Fehler die beim Erkennen des Features entstanden sind (FreiePositionsnummern und Buchstaben bei der Mehrfachverwendung)</param>
        /// <returns>Prüfung ob mindestens ein verwendetes Feature nur in der A2063:2021 vorkommt</returns>
        public static bool UsesA20632021Features(ExportParamsAbrechnung ep, AvaError ae)
        {
            // Returns at the first position that needs the 2021 schema. It returns true even when
            // ForceSchema suppresses the message.
            foreach (Position pos in ep.Positions)
            {
                // Only a Mehrfachkennzahl of exactly one letter counts. "A" triggers; "1" and "AB"
                // do not.
                if (pos.Mehrfachkennzahl.Length == 1 && char.IsLetter(pos.Mehrfachkennzahl[0]))
                {
                    if (!ep.ForceSchema)
                    {
                        ae.OnInformation("XML-Schemaversion", "Datenträger muss aufgrund von Buchstaben in der Mehrfachverwendung nach A2063:2021 erstellt werden!");
                    }
                    return true;
                }

                // A hyphen counts only with free position numbers, for example a printed number
                // "01-02".
                if (ep.A2063FreeStructure && pos.PrintPosNumber(false, "", true).Contains('-'))
                {
                    if (!ep.ForceSchema)
                    {
                        ae.OnInformation("XML-Schemaversion", "Datenträger muss aufgrund von Bindestrichen in den freien Positionsnummern nach A2063:2021 erstellt werden!");
                    }
                    return true;
                }
            }

            // Also reached when there are no positions.
            return false;
        }

        /// <summary>
        /// Prüfung ob in einem Datenpaket die Funktionen der A2063:2015-07 verwendet werden.
        /// </summary>
        /// <param name="ep">Exportparameter</param>
        /// <param name="ae">Fehler die beim Erkennen des Features entstanden sind (Lückentypen, lange Variablennamen)</param>
        /// <returns>Prüfung ob mindestens ein verwendetes Feature nur in der A2063:2015 vorkommt</returns>
        public static bool UsesA20632015Features(ExportParamsAbrechnung ep, AvaError ae)
        {
            // A final invoice alone requires the 2015 schema, and no information message is
            // produced.
            if (ep.RechnungsTyp == ReType.Schlussrechnung)
            {
                return true;
            }

            if (ep.UsedVariables.Count > 0)
            {
                // Any variable name longer than 10 characters requires 2015. An 11-character name
                // triggers it; a 10-character name does not.
                if (ep.UsedVariables.Any(var => var.Name.Length > 10))
                {
                    if (!ep.ForceSchema)
                    {
                        ae.OnInformation("XML-Schemaversion", "Datenträger muss aufgrund langer Variablennamen in der Mengenberechnung mindestens nach Schema A2063:2015 erstellt werden!");
                    }
                    return true;
                }
            }

            if (ep.Positions != null && ep.Positions.Count > 0)
            {
                foreach (Position pos in ep.Positions)
                {
                    // Only invoice positions have gaps to inspect; other position types are passed
                    // over.
                    if (pos is AbrePosition abrePos)
                    {
                        List<string> founds = new();

                        foreach (Positionsluecke pln in abrePos.Positionsluecken)
                        {
                            // A gap counts if it has a ParIndex or is of type Bo or Rw. The whole
                            // position is collected first, so the message lists all of its
                            // matching gaps as "prefix - TypeNum".
                            if (!string.IsNullOrEmpty(pln.ParIndex) || pln.Typ == LueckenType.Bo || pln.Typ == LueckenType.Rw)
                            {
                                founds.Add(
                                        abrePos.PrintPrefix(false, "Z") + " - " + pln.TypeNum);
                            }
                        }
                        if (founds.Count > 0)
                        {
                            if (!ep.ForceSchema)
                            {
                                ae.OnInformation("XML-Schemaversion", "Datenträger muss aufgrund der verwendeten Lückentypen mindestens nach " +
                                    "Schema A2063:2015 erstellt werden! ({0})", string.Join(", ", founds));
                            }
                            // Returns at the first position that has such gaps; later positions
                            // are not listed.
                            return true;
                        }
                    }
                }
            }
            // Leistungsteil names produce a message at most once and do not change the result.
            // This message is shown even when the schema is forced.
            foreach (Leistungsteil lsT in ep.Leistungsteile)
            {
                if (!string.IsNullOrEmpty(lsT.Bezeichnung))
                {
                    ae.OnInformation("XML-Schemaversion", "In den Datenträger der Version 2009 können keine Leistungsteilbezeichnungen geschrieben werden," +
                        " wollen Sie diese ausgeben, verwenden Sie mindestens das Schema A2063:2015");
                    break;
                }
            }
            // False means no feature was found that requires 2015, so the caller may stay with the
            // 2009 format.
            return false;
        }
    }
}
