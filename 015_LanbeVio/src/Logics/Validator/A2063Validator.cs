using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Text.RegularExpressions;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Lb;

using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;

using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using static LanbeVio.FileOperations.Dtr.A2063.Def.Schema;
using Version = LanbeVio.FileOperations.Dtr.A2063.Def.Schema.Version;

namespace LanbeVio.Logics.Validator
{
    public partial class A2063Validator : Validator
    {
        /// <summary>
        /// Read by both CheckKurztext entry points: when true, every position type gets the
        /// Ungeteilte/Folgeposition length rules (50 characters with a '*', otherwise 60) instead
        /// of the per-type rules.
        /// </summary>
        public bool FreeForm;
        /// <summary>
        /// Set by CheckProject from CheckRenumberRequired, so it is only meaningful after a
        /// CheckProject call; it is true when at least one Zusatzposition overrides a standard
        /// position of a Leistungsbuch that is not freely formulated.
        /// </summary>
        public bool RenumberRequired;

        /// <summary>
        /// Leaves FreeForm at its default false and does not go through the base(dc, ae)
        /// constructor.
        /// </summary>
        public A2063Validator() 
        {
        }

        public A2063Validator(DataControl dc, AvaError ae) : base(dc, ae)
        {
            // Set explicitly so that Kurztext and Stichwort checks start with the per-type rules.
            FreeForm = false;
        }

        /// <summary>
        /// Reports every Zusatzposition that shadows a standard Leistungsbuch position and returns
        /// whether any was found. When the export parameters allow locally overridden positions, it
        /// returns false at once and adds no errors. Each offending position adds its own error, so
        /// two such positions produce two errors but still a single true.
        /// </summary>
        public bool CheckRenumberRequired(LvProjectData project, ExportParamsLv epLv, ErrorDataCollection veCol)
        {
            if (epLv.A2063AllowLocalOverridenPositions)
            {
                return false;
            }

            var requireRenumber = false;
            foreach (var p in project.Positions.ToList())
            {
                // A null stamm text means the position has no Leistungsbuch counterpart, so the
                // condition below fails and the position is never reported.
                var stammPt = Dc.Ptm.GetPositionstextStamm(p, Ae, true);
                // All four parts are needed. A Zusatzposition with no stamm text, a stamm text
                // that is itself a Zusatzposition, or a stamm text from a freely formulated
                // Leistungsbuch is accepted.
                if (p.IsZusatzposition && stammPt != null && !stammPt.IsZusatzposition && !stammPt.Leistungsbuch.IsFreiFormuliert())
                {
                    veCol.Add(new ValidationError("Zusatzposition überschreibt Standardposition und ist daher im Datenträger A2063 nicht gültig!", p.PrintPrefix(false, "Z"), ErrorType.Error, false));
                    requireRenumber = true;
                }
            }

            return requireRenumber;
        }

        public override ErrorDataCollection CheckProject(LvProjectData project, ExportParamsLv epLv)
        {
            // The base Validator result is the collection that every later check appends to, so
            // base errors come first in the output.
            ErrorDataCollection veCol = base.CheckProject(project, epLv);

            foreach (var p in project.Positions)
            {
                // Rejects, position by position, letter Mehrfachkennzahlen when the chosen A2063
                // version predates E20210301.
                AppendError(veCol, CheckMfvSchema(p, epLv.A2063Version));
            }

            var prefix = "LV A2063: ";
            // CheckLeistungsteile reassigns its own prefix to "LT n" for each Leistungsteil; this
            // prefix is only used for its empty-list message.
            AppendErrors(veCol, CheckLeistungsteile(project.Leistungsteile, epLv.ValMode, prefix));

            foreach (var zz in project.Zuordnungszeichen)
            {
                AppendErrors(veCol, CheckZuordnungszeichen(zz));
            }

            AppendErrors(veCol, CheckVariantengruppen(project.Varianten, project.Positions, prefix));
            AppendErrors(veCol, CheckLvKenndaten(project.Id, project.Kenndaten, epLv.LvType, prefix));
            // Passed by ref because in Correction mode CheckPreisanteile replaces
            // Dc.Config.PreisanteilNames with a new, corrected set of names.
            AppendError(veCol, CheckPreisanteile(ref Dc.Config.PreisanteilNames, Dc.Config.Preisanteile, prefix, Mode));
            AppendErrors(veCol, CheckBieter(project.LocalBieter, epLv.LvType, prefix, epLv));

            // Only the parameters that project.GetUsedParameters returns are checked, not every
            // defined parameter list.
            AppendErrors(veCol, CheckParameterlisten(project.GetUsedParameters(Dc.Pvm), prefix, Mode));

            // Check for items with the same stichwort
            var stichwortListe = new List<string>();
            var currentLg = ""; // initialized by the first LG
            var lastLastPosIdx = ""; // Erstellt Workaround damit Mehrfachkennzahlbuchungen etc. nicht als doppelte Stichwörter erkannt werden

            // With local overrides allowed, the ExportMap is emptied before the walk. The
            // null-conditional call skips projects that have no ExportMap.
            if (epLv.A2063AllowLocalOverridenPositions)
            {
                project.ExportMap?.Clear();
            }

            // Runs before the position walk, so its errors for overriding Zusatzpositionen appear
            // before the Stichwort and gap messages in veCol.
            RenumberRequired = CheckRenumberRequired(project, epLv, veCol);

            // Walks a list built by ToList, so the loop works on its own list rather than on
            // project.Positions itself; positions are removed from project.Positions only after
            // the loop.
            foreach (var p in project.Positions.ToList())
            {
                // HG and OG entries are skipped completely. They neither flush the Stichwort list,
                // nor update lastLastPosIdx, nor get a gap check.
                if (p.Typ == PosTyp.Hg || p.Typ == PosTyp.Og) continue;

                // Leistungsgruppen are handled specially because of
                // currentLg being used for stichwortluecke.
                if (p.Typ == PosTyp.Lg)
                {
                    // Each Leistungsgruppe first reports the duplicates gathered for the previous
                    // one, then becomes currentLg and starts an empty list. Example: "A", "B", "A"
                    // collected under LG 01 yield one warning for "A" when LG 02 is reached.
                    // Positions that come before the first LG are reported with an empty LG
                    // number.
                    currentLg = CheckStichwortlisteForDuplicates(stichwortListe, veCol, currentLg, p);
                }
                else if (!string.IsNullOrEmpty(p.Stichwort))
                {
                    // A Stichwort is collected only when the position has no Mehrfachkennzahl, or
                    // when its Stichwort contains '*' and its Stichwortlücke is filled. A plain
                    // Stichwort on a position with a Mehrfachkennzahl is never compared.
                    if (string.IsNullOrEmpty(p.Mehrfachkennzahl) ||
                       (p.Stichwort.Contains('*') && !string.IsNullOrEmpty(p.Stichwortluecke)))
                    {
                        // Mehrfachkennzahliges / Stichwortlückiges stichwort zu string  reduzieren
                        var kurztext = LogicItemLoad.GetKurztext(p, Dc.Ptm.GetPositionstext(project, p, Ae, false));
                        // lastLastPosIdx still holds the index of the previous non-HG/OG position
                        // here, with its Mehrfachkennzahl blanked. A Kurztext already in the list
                        // is skipped only when this position has the same base index. Example: two
                        // consecutive entries that differ only in Mehrfachkennzahl and share a
                        // Kurztext are counted once, but the same Kurztext on an unrelated
                        // position is added again and later reported.
                        if (!(stichwortListe.Contains(kurztext) &&
                            lastLastPosIdx == new PositionsIndexClass(p) {Mehrfachkennzahl = ""}.PosIndex))
                            stichwortListe.Add(kurztext);
                    }
                }

                // Updated for every position that reaches this point, including LGs and positions
                // without a Stichwort, so the comparison above always looks at the immediately
                // preceding entry.
                lastLastPosIdx = new PositionsIndexClass(p) {Mehrfachkennzahl = ""}.PosIndex;

                // Gap filling is not checked for Entwurf LVs. The second argument is true only for
                // LV types other than Ausschreibung and Kostenschaetzung when the local Bieter is
                // not virtual.
                if (epLv.LvType != LvType.Entwurf)
                {
                    CheckLueckeFilled(project, epLv.LvType != LvType.Ausschreibung &&
                         epLv.LvType !=  LvType.Kostenschaetzung &&
                         !project.LocalBieter.IsVirtualBieter, true, p, veCol);
                }
            }

            // The final flush with a null position reports duplicates of the last Leistungsgruppe.
            // currentLg is left unchanged and the return value is not needed.
            CheckStichwortlisteForDuplicates(stichwortListe, veCol, currentLg, null);

            // Removal is done here, after the walk, by deleting each position that
            // LogicProject.RemoveUnnecessaryProjectPositions returns from project.Positions. In
            // Validation mode positions are never removed.
            if (Mode == ValidatorMode.Correction)
            {
                var nichtMehrBenoetigtePositionen = LogicProject.RemoveUnnecessaryProjectPositions(
                    project.Positions,
                    epLv.RemoveUnusedPositions,
                    null,
                    Ae);

                foreach (var p in nichtMehrBenoetigtePositionen)
                {
                    project.Positions.Remove(p);
                }
            }

            // The Mengenberechnung is checked only when the export will write it.
            if (epLv.WriteMengenberechnung)
            {
                AppendErrors(veCol, CheckMengenberechnung(project.GetMb()));
            }

            // Leistungsteil names are only required from schema E20150715 on, so older versions
            // never get these errors or the automatic names.
            if (epLv.A2063Version >= Version.E20150715)
            {
                HandleLeistungsteilNames(project, veCol);
            }

            return veCol;
        }

        /// <summary>
        /// For every Leistungsteil with an empty Bezeichnung, builds the name "Leistungsteil
        /// {Number}" and uses it as the error prefix. Example: Leistungsteil 3 without a name gets
        /// the prefix "Leistungsteil 3". Validation adds the requirement as an error message.
        /// Correction writes the name into the Leistungsteil, lowers the entry to a Warning and
        /// records the new name.
        /// </summary>
        protected void HandleLeistungsteilNames(ILeistungsteilManagement ltm, ErrorDataCollection veCol)
        {
            foreach (var lt in ltm.Leistungsteile)
            {
                if (string.IsNullOrEmpty(lt.Bezeichnung))
                {
                    var autoBezeichnung = $"Leistungsteil {lt.Number}";
                    var vError = new ValidationError
                    {
                        IsAutoCorrectable = true,
                        Prefix = autoBezeichnung
                    };

                    if (Mode == ValidatorMode.Validation)
                    {
                        vError.AppendErrorMessage("Leistungsteil muss ab Schema A2063:2015 eine Bezeichnung haben!");
                    }

                    if (Mode == ValidatorMode.Correction)
                    {
                        lt.Bezeichnung = autoBezeichnung;
                        vError.Type = ErrorType.Warning;
                        vError.AppendMessage($"Leistungsteil-Bezeichnung wurde auf '{autoBezeichnung}' gesetzt");
                    }

                    AppendError(veCol, vError);
                }
            }
        }

        /// <summary>
        /// Reports each Stichwort that occurs more than once, once only. Grouping and skipping the
        /// first entry of each group leaves only the repeats, and Distinct folds them. Example:
        /// ["A","B","A","A"] gives group A = three entries, Skip(1) = ["A","A"], Distinct = "A",
        /// while "B" yields nothing. It then clears the list and returns the new current LG, taken
        /// from pos or kept as it is when pos is null.
        /// </summary>
        private static string CheckStichwortlisteForDuplicates(List<string> stwInLg,
            ErrorDataCollection veCol, string currentLg, Position pos)
        {
            foreach (var stw in stwInLg
                .GroupBy(s => s)
                .SelectMany(grp => grp.Skip(1).Distinct()))
            {
                AppendError(veCol,
                    new ValidationError($"Stichwort {stw} in Leistungsgruppe {currentLg} mehrfach vorhanden! [ÖNormA2063: 4.6]",
                        VersionSpecific.LgShort + " " + currentLg, ErrorType.Warning, true));
            }

            // A null pos is the end-of-project flush, where there is no next Leistungsgruppe to
            // switch to.
            if (pos != null) currentLg = pos.Leistungsgruppe;
            stwInLg.Clear();

            return currentLg;
        }

        /// <summary>
        /// Checks every Mengenberechnung line for comment length and variable names and returns its
        /// own collection, which is empty for a null Mengenberechnung. For lines whose updated form
        /// is a different object, the updated line's comment is checked as well. When a variable
        /// name is both longer than 30 characters and breaks the name pattern, the pattern error
        /// replaces the length error, so each variable adds at most one error.
        /// </summary>
        protected ErrorDataCollection CheckMengenberechnung(Mengenberechnung mb)
        {
            var vc = new ErrorDataCollection();

            if (mb == null) return vc;

            foreach (var l in mb)
            {
                var komm = l.GetKommentar(true);
                // Kommentar lines keep their text in Text rather than in the comment, so that text
                // is checked instead.
                if (l.LType == MbLineType.Kommentar)
                    komm = ((MblKommentar) l).Text;
                vc.AppendError(CheckAndCorrectMbKommentar(l, komm));

                var newMbl = l.GetUpdatedMbl();
                // ReferenceEquals means the updated line is checked only when GetUpdatedMbl
                // returns a different object, not when it returns the same line.
                if (!ReferenceEquals(newMbl, l))
                {
                    var neueKomm = newMbl.GetKommentar(false);
                    if (newMbl.LType == MbLineType.Kommentar)
                        neueKomm = ((MblKommentar) newMbl).Text;
                    vc.AppendError(CheckAndCorrectMbKommentar(newMbl, neueKomm));
                }

                var var = l.GetVar(false);
                if (!string.IsNullOrEmpty(var))
                {
                    ValidationError ve = null;

                    if (var.Length > 30)
                    {
                        ve = new ValidationError("Variablenbezeichnung in der Mengenberechnung darf maximal 30 Zeichen lang sein",
                                                   l.Prefix, ErrorType.Error, false);
                    }

                    // The pattern requires a first character of A–Z, a–z or '_', followed only by
                    // those characters or digits. Example: "_l2" passes, while "2l" and "Länge"
                    // fail, the latter because 'ä' is outside A–Z.
                    if (!VariablenBezeichnung().IsMatch(var))
                    {
                        ve = new ValidationError("Variablenbezeichnung in der Mengenberechnung muss mit einem Buchstaben oder '_' anfangen " +
                                                   ", und darf nur die 26 lateinischen Buchstaben und ansonsten Ziffern beinhalten",
                                                   l.Prefix, ErrorType.Error);
                    }
                    if (ve != null) vc.AppendError(ve);
                }
            }

            return vc;
        }

        /// <summary>
        /// Comments that are empty, at most 60 characters long, or start with "__IMG__" pass with
        /// an empty error. A longer comment is an error. In Correction the first 60 characters are
        /// written back through SetKommentar; if that succeeds the entry becomes a Warning showing
        /// the shortened text, and if it fails the entry stays an error that is no longer
        /// auto-correctable. Example: a 75-character comment keeps characters 1–60 and loses the
        /// last 15.
        /// </summary>
        private ValidationError CheckAndCorrectMbKommentar(MbLine mbl, string kommentar)
        {
            if (string.IsNullOrEmpty(kommentar) || kommentar.Length <= 60 || kommentar.StartsWith("__IMG__"))
            {
                return new ValidationError();
            }

            var ve = new ValidationError("Kommentar in der Mengenberechnung darf maximal 60 Zeichen lang sein",
                                           mbl.Prefix, ErrorType.Error, true);

            if (Mode == ValidatorMode.Correction)
            {
                if (mbl.SetKommentar(kommentar.Substring(0, 60)))
                {
                    ve.Type = ErrorType.Warning;
                    ve.AppendMessage("Kommentar wurde auf 60 Zeichen gekürzt [" + kommentar.Substring(0, 60) + "]");
                }
                else
                {
                    ve.IsAutoCorrectable = false;
                }
            }

            return ve;
        }

        /// <summary>
        /// Does nothing for an empty list. When positions are used but no Ergänzungs-Leistungsbuch
        /// Kenndaten exist, only Validation reports it; Correction adds nothing because there is no
        /// data to complete. Otherwise the Ergänzungs-Kenndaten get the full CheckLbKenndaten
        /// checks under the prefix "LB n / Ergänzung:".
        /// </summary>
        public override void CheckErgaenzungPositionen(List<Position> ergPosCol, Leistungsbuch lb, ErrorDataCollection veCol)
        {
            if (ergPosCol.Count == 0)
            {
                return;
            }

            if (lb.KenndatenErgaenzungsLb.IsEmpty())
            {
                if (Mode == ValidatorMode.Validation)
                {
                    AppendError(veCol, new ValidationError("Ergänzungspositionen werden verwendet, obwohl kein Ergänzungsleistungsbuch deklariert ist",
                                                             "LB " + lb.Nummer + " / Ergänzung:", ErrorType.Error, true));
                }
            }
            else
            {
                AppendErrors(veCol, CheckLbKenndaten(lb.KenndatenErgaenzungsLb, "LB " + lb.Nummer + " / Ergänzung:"));
            }
        }

        /// <summary>
        /// An LV without Leistungsteile is a single error in Validation mode; in Correction the
        /// loop simply runs zero times. For each Leistungsteil, the Bezeichnung is checked through
        /// the ref overload, so Correction shortens it in place. The price-share assignments are
        /// then checked as follows: Festpreise are skipped, Index entries need a Bezeichnung and a
        /// Kategorie, Warenkorb entries need a Bezeichnung, and any other type is ignored.
        /// </summary>
        private ErrorDataCollection CheckLeistungsteile(LeistungsteilCollection ltCol, ValidatorMode mode, string prefix)
        {
            var vc = new ErrorDataCollection();

            if (ltCol.Count == 0 && mode == ValidatorMode.Validation)
            {
                vc.Add(new ValidationError("LV beinhaltet keine Leistungsteile! Bitte erstellen Sie diese im Modul Ausschreibung unter Menüpunkt Bearbeiten->Leistungsteile", prefix));
                return vc;
            }

            foreach (var lt in ltCol)
            {
                prefix = $"LT {lt.Number}";
                // Number is formatted with two digits, so Leistungsteil 3 is checked under "LT
                // 03:".
                AppendError(vc, CheckLeistungsteilBezeichnung(lt.Number.ToString("00"), ref lt.Bezeichnung));

                // The int value of the configured Preisanteile mode is used as the number of price
                // shares, as in CheckPreisanteile, so only that many WarenkorbZ entries are
                // inspected.
                for (var j = 0; j < (int) Dc.Config.Preisanteile; j++)
                {
                    var wkZuordnung = lt.WarenkorbZ[j];

                    if (wkZuordnung.Type == WarenkorbTyp.Festpreise)
                    {
                        continue;
                    }

                    if (wkZuordnung.Type == WarenkorbTyp.Index)
                    {
                        var validationError = CheckLeistungsteilWkBezeichnung(wkZuordnung.Bezeichnung, wkZuordnung.Type, prefix);
                        if (!validationError.IsEmpty() && mode == ValidatorMode.Correction)
                        {
                            // "-" is a one-character value, so it meets the 1–80 length rule, and
                            // the error is replaced by an Information naming the price share as
                            // "PA j+1".
                            wkZuordnung.Bezeichnung = "-";
                            validationError = new ValidationError($"/ PA {j + 1}, Index-Bezeichnung auf {wkZuordnung.Bezeichnung} gesetzt", prefix,
                                ErrorType.Information);
                        }

                        AppendError(vc, validationError);
                        var validationError2 = CheckLeistungsteilKategorie(wkZuordnung.Kategorie, prefix);
                        if (!validationError2.IsEmpty() && mode == ValidatorMode.Correction)
                        {
                            wkZuordnung.Kategorie = "-";
                            validationError2 = new ValidationError($"/ PA {j + 1}, Index-Kategorie auf {wkZuordnung.Kategorie} gesetzt", prefix,
                                ErrorType.Information);
                        }

                        AppendError(vc, validationError2);

                        continue;
                    }

                    if (wkZuordnung.Type != WarenkorbTyp.Warenkorb)
                    {
                        continue;
                    }

                    var ve = CheckLeistungsteilWkBezeichnung(wkZuordnung.Bezeichnung, wkZuordnung.Type, prefix);
                    if (!ve.IsEmpty() && mode == ValidatorMode.Correction)
                    {
                        wkZuordnung.Bezeichnung = "-";
                        ve = new ValidationError($"/ PA {j + 1}, Warenkorb-Bezeichnung auf {wkZuordnung.Bezeichnung} gesetzt", prefix,
                            ErrorType.Information);
                    }
                    AppendError(vc, ve);
                }
            }

            return vc;
        }

        /// <summary>
        /// A Gruppen-Stichwort must be 1 to 60 characters long. In Correction an empty one becomes
        /// "-" and a longer one is cut to its first 60 characters; the Information entry then
        /// replaces the error. Example: a 75-character text keeps characters 1–60. The corrected
        /// value is written back through the ref parameter.
        /// </summary>
        public override ValidationError CheckGruppenStichwort(ref string stw, Position pos)
        {
            var vc = new ValidationError {Prefix = pos.PrintPrefix(false, "Z")};

            if (stw.Length < 1 || stw.Length > 60)
            {
                vc.AppendErrorMessage("Gruppenbezeichnung muss zwischen 1 und 60 Zeichen lang sein");

                if (Mode == ValidatorMode.Correction)
                {
                    if (stw.Length == 0)
                    {
                        stw = "-";
                        vc = new ValidationError("Stichwort wurde auf '-' gesetzt", pos.PrintPrefix(false, "Z"), ErrorType.Information);
                    }
                    else
                    {
                        stw = stw.Substring(0, 60);
                        vc = new ValidationError("Stichwort wurde auf 60 Zeichen verkürzt (" + stw + ")", pos.PrintPrefix(false, "Z"), ErrorType.Information);
                    }
                }
            }
            return vc;
        }

        /// <summary>
        /// An HG needs a Stichwort of 1 to 60 characters and a Nummer of exactly two characters
        /// that IsKeyString accepts. No Correction branch exists here, so Correction mode reports
        /// the same errors as Validation.
        /// </summary>
        protected override ErrorDataCollection CheckHgPosition(Position pos)
        {
            var vec = new ErrorDataCollection();

            if (!IsType60String(pos.Stichwort, false))
            {
                AppendError(vec, new ValidationError("HG - Bezeichnung muss zwischen 1 und 60 Zeichen lang sein", pos.PrintPrefix(false, "Z")));
            }

            if (!IsKeyString(pos.Hauptgruppe.Nummer) || pos.Hauptgruppe.Nummer.Length != 2)
            {
                AppendError(vec, new ValidationError("HG - Nummer muss 2 Zeichen lang sein und darf nur aus Großbuchstaben oder Ziffern bestehen!",
                                                       pos.PrintPrefix(false, "Z")));
            }

            return vec;
        }

        /// <summary>
        /// Same rules as for HG, applied to the Obergruppe Nummer: a 1–60 character Stichwort and a
        /// two-character key string.
        /// </summary>
        protected override ErrorDataCollection CheckOgPosition(Position pos)
        {
            var vec = new ErrorDataCollection();

            if (!IsType60String(pos.Stichwort, false))
            {
                AppendError(vec, new ValidationError("OG - Bezeichnung muss zwischen 1 und 60 Zeichen lang sein", pos.PrintPrefix(false, "Z")));
            }

            if (!IsKeyString(pos.Obergruppe.Nummer) || pos.Obergruppe.Nummer.Length != 2)
            {
                AppendError(vec, new ValidationError("OG - Nummer muss 2 Zeichen lang sein und darf nur aus Großbuchstaben oder Ziffern bestehen!",
                                                       pos.PrintPrefix(false, "Z")));
            }

            return vec;
        }

        /// <summary>
        /// pos is null when CheckLbPosition checks a bare Leistungsbuch text; the prefix then comes
        /// from pt and the Kurztext and pt numbering are checked instead of Mehrfachkennzahl,
        /// Stichwort and position number. For a project position with no text found, only a warning
        /// is added and the text checks are skipped. An LG text may have neither Lücken in its
        /// Langtext and Kommentar nor an Einheit.
        /// </summary>
        protected override ErrorDataCollection CheckLgPosition(ILvManagement lvm, Position pos, Positionstext pt, ICalcGroup vg)
        {
            var vec = new ErrorDataCollection();
            var prefix = pos?.PrintPrefix(false, "Z") ?? pt.PrintPrefix(false, "Z");

            if (pos != null)
            {
                AppendError(vec, CheckMfv(pos.Mehrfachkennzahl, pos));
                AppendError(vec, CheckPosStichwort(pos));
                AppendErrors(vec, CheckPosNumber(pos));
                if (pt == null)
                {
                    AppendError(vec, new ValidationError("Position nicht gefunden!", prefix, ErrorType.Warning));
                    return vec;
                }
            }
            else
            {
                AppendError(vec, CheckKurztext(pt, 0));
                AppendErrors(vec, CheckPosNumber(pt));
            }

            AppendError(vec, CheckLangtextWithoutLuecken(pt, pos));
            AppendError(vec, CheckKommentar(pt, pos));
            // Called with empty text and empty kind, so only the Lücken test on the empty text
            // runs; the changed-without-text warning cannot be reached from here.
            AppendError(vec, CheckAenderungskennzeichen("", prefix, ""));
            AppendError(vec, CheckHerkunftPos(pt.Herkunft, prefix));
            AppendError(vec, CheckIsInTeilausgabe());

            // Without a position the content id 0 is used. Since an LG is not Ungeteilte or
            // Folgeposition, CheckEinheit accepts only no Einheit at all.
            AppendError(vec, CheckEinheit(pt.Typ, pt.GetEinheit(pos?.ContentId ?? 0, ""), prefix));

            return vec;
        }

        /// <summary>
        /// Applies the same rules as CheckLgPosition to an Unterleistungsgruppe. The only
        /// difference is that the Einheit check runs before the Änderungskennzeichen, Herkunft and
        /// Teilausgabe checks, which changes the order of the messages.
        /// </summary>
        protected override ErrorDataCollection CheckUlgPosition(ILvManagement lvm, Position pos, Positionstext pt, ICalcGroup vg)
        {
            var vec = new ErrorDataCollection();
            var prefix = pos?.PrintPrefix(false, "Z") ?? pt.PrintPrefix(false, "Z");

            if (pos != null)
            {
                AppendError(vec, CheckMfv(pos.Mehrfachkennzahl, pos));
                AppendError(vec, CheckPosStichwort(pos));
                AppendErrors(vec, CheckPosNumber(pos));

                if (pt == null)
                {
                    AppendError(vec, new ValidationError("Position nicht gefunden!", prefix, ErrorType.Warning));
                    return vec;
                }
            }
            else
            {
                AppendError(vec, CheckKurztext(pt, 0));
                AppendErrors(vec, CheckPosNumber(pt));
            }

            AppendError(vec, CheckLangtextWithoutLuecken(pt, pos));
            AppendError(vec, CheckKommentar(pt, pos));
            AppendError(vec, CheckEinheit(pt.Typ, pt.GetEinheit(pos?.ContentId ?? 0, ""), prefix));
            AppendError(vec, CheckAenderungskennzeichen("", prefix, ""));
            AppendError(vec, CheckHerkunftPos(pt.Herkunft, prefix));
            AppendError(vec, CheckIsInTeilausgabe());

            return vec;
        }

        /// <summary>
        /// A Grundposition may have neither a Stichwort nor an Einheit on the position. Its
        /// Langtext is checked for both Lücken and graphics, and unlike the other types it gets no
        /// Änderungskennzeichen or Teilausgabe check.
        /// </summary>
        protected override ErrorDataCollection CheckGrundposition(ILvManagement lvm, Position pos, Positionstext pt, ICalcGroup vg)
        {
            var vec = new ErrorDataCollection();
            var prefix = pos?.PrintPrefix(false, "Z") ?? pt.PrintPrefix(false, "Z");

            if (pos != null)
            {
                AppendError(vec, CheckMfv(pos.Mehrfachkennzahl, pos));
                if (!string.IsNullOrEmpty(pos.Stichwort))
                {
                    AppendError(vec, new ValidationError("Grundposition kann kein Stichwort haben!", pos.PrintPrefix(false, "Z")));
                }

                if (EinheitClass.IsSet(pos.Einheit))
                {
                    AppendError(vec, new ValidationError("Grundposition kann keine Einheit haben!", pos.PrintPrefix(false, "Z")));
                }

                AppendErrors(vec, CheckPosNumber(pos));
                if (pt == null)
                {
                    AppendError(vec, new ValidationError("Position nicht gefunden!", prefix, ErrorType.Warning));
                    return vec;
                }
            }
            else
            {
                AppendError(vec, CheckKurztext(pt, 0));
                AppendErrors(vec, CheckPosNumber(pt));
            }

            AppendError(vec, CheckLangtextWithoutLueckenWithoutGrafik(pt, pos));
            AppendError(vec, CheckKommentar(pt, pos));
            AppendError(vec, CheckHerkunftPos(pt.Herkunft, prefix));
            AppendError(vec, CheckEinheit(pt.Typ, pt.GetEinheit(pos?.ContentId ?? 0, ""), prefix));

            return vec;
        }

        /// <summary>
        /// Quantity and basis-data checks apply only when the position has an Einheit. The Menge is
        /// skipped for Entwurf and Kostenschaetzung projects, and when lvm is not an LvProjectData
        /// the sum is computed with a new SettingsMengenRounding instead of Dc.Config.Mro. The
        /// variable filling each Positionslücke is checked, and the Langtext may hold
        /// Ausschreiberlücken only for Standard and Ergänzung texts.
        /// </summary>
        protected override ErrorDataCollection CheckUngeteiltePosition(ILvManagement lvm, Position pos, Positionstext pt, ICalcGroup vg)
        {
            var vec = new ErrorDataCollection();
            var prefix = pos?.PrintPrefix(false, "Z") ?? pt.PrintPrefix(false, "Z");

            if (pos != null)
            {
                AppendError(vec, CheckMfv(pos.Mehrfachkennzahl, pos));
                AppendError(vec, CheckPosStichwort(pos));

                if (EinheitClass.IsSet(pos.Einheit))
                {
                    AppendError(vec, CheckForPositionInVorbemerkung(pos, pt));
                    AppendErrors(vec, CheckLvBasisDaten(pos));
                    // The pattern is true when lvm is not a project at all, or is a project of any
                    // type other than Entwurf and Kostenschaetzung. Example: an Entwurf project
                    // skips the Menge check, while a null lvm performs it.
                    if (lvm is not LvProjectData lvProj || (lvProj.LvType != LvType.Entwurf && lvProj.LvType != LvType.Kostenschaetzung))
                    {
                        AppendError(vec, CheckMenge(pos, pos.GetSum(lvm is LvProjectData ? Dc.Config.Mro : new SettingsMengenRounding(), vg, null, null, MType.None)));
                    }
                }

                AppendErrors(vec, CheckPosNumber(pos));

                // Each Positionslücke with a ParIndex is mapped to its variable index with
                // VariableItemPos.GetIndex. Lücken without a ParIndex, or whose index has no entry
                // in Variables, are skipped, so only filled variables are checked.
                if (pos is LeistungsPosition luecke) // Checks if the variable which fills the luecke is valid
                {
                    foreach (var posLu in luecke.Positionsluecken)
                    {
                        if (string.IsNullOrEmpty(posLu.ParIndex))
                            continue;

                        var posLueIdx = VariableItemPos.GetIndex(null, luecke, posLu.ParIndex);
                        if (!luecke.Variables.Contains(posLueIdx))
                            continue;

                        AppendErrors(vec, CheckPositionslueckenContent(luecke.Variables[posLueIdx], pos.PrintPrefix(false, "Z")));
                    }
                }

                if (pt == null)
                {
                    AppendError(vec, new ValidationError("Position nicht gefunden!", prefix, ErrorType.Warning));
                    return vec;
                }
            }
            else
            {
                AppendError(vec, CheckKurztext(pt, 0));
            }

            // Runs for both branches, so a project position gets both its own and its text's
            // number checks.
            AppendErrors(vec, CheckPosNumber(pt));
            AppendError(vec, CheckLangtext(pt.GetLangtext(pos?.ContentId ?? 0, ""), prefix, pt.Herkunft));
            AppendError(vec, CheckKommentar(pt, pos));
            AppendError(vec, CheckAenderungskennzeichen("", prefix, ""));
            AppendError(vec, CheckHerkunftPos(pt.Herkunft, prefix));
            // Unlike the other types, the Einheit is always read for content id 0, even for a
            // position with its own ContentId.
            AppendError(vec, CheckEinheit(pt.Typ, pt.GetEinheit(0, ""), prefix));
            AppendError(vec, CheckIsInTeilausgabe());

            return vec;
        }

        /// <summary>
        /// Same flow as CheckUngeteiltePosition, with these differences: the position number is
        /// checked only inside the Einheit branch, the Folgepositionsnummer must be exactly one
        /// character that IsGrossbuchstaben accepts, and the Langtext is not checked at all.
        /// </summary>
        protected override ErrorDataCollection CheckGeteiltePosition(ILvManagement lvm, Position pos, Positionstext pt, ICalcGroup vg)
        {
            var vec = new ErrorDataCollection();
            var prefix = pos?.PrintPrefix(false, "Z") ?? pt.PrintPrefix(false, "Z");

            if (pos != null)
            {
                AppendError(vec, CheckMfv(pos.Mehrfachkennzahl, pos));
                AppendError(vec, CheckPosStichwort(pos));

                if (EinheitClass.IsSet(pos.Einheit))
                {
                    AppendError(vec, CheckForPositionInVorbemerkung(pos, pt));
                    AppendErrors(vec, CheckLvBasisDaten(pos));
                    if (lvm is not LvProjectData lvProj || (lvProj.LvType != LvType.Entwurf && lvProj.LvType != LvType.Kostenschaetzung))
                    {
                        AppendError(vec, CheckMenge(pos, pos.GetSum(lvm is LvProjectData ? Dc.Config.Mro : new SettingsMengenRounding(), vg, null, null, MType.None)));
                    }

                    AppendErrors(vec, CheckPosNumber(pos));
                }

                if (pos is LeistungsPosition luecke) // Checks if the variable which fills the luecke is valid
                {
                    foreach (var posLu in luecke.Positionsluecken)
                    {
                        if (string.IsNullOrEmpty(posLu.ParIndex))
                            continue;

                        var posLueIdx = VariableItemPos.GetIndex(null, luecke, posLu.ParIndex);
                        if (!luecke.Variables.Contains(posLueIdx))
                            continue;

                        AppendErrors(vec, CheckPositionslueckenContent(luecke.Variables[posLueIdx], pos.PrintPrefix(false, "Z")));
                    }
                }

                if (!IsGrossbuchstaben(pos.Folgepositionsnummer) || pos.Folgepositionsnummer.Length != 1)
                {
                    // The Folgepositionsnummer error is reported only in Validation; Correction
                    // adds nothing for it and leaves the number unchanged.
                    if (Mode == ValidatorMode.Validation)
                    {
                        AppendError(vec, new ValidationError("Folgeposition - Nummer muss mindestens 1 Zeichen lang sein und darf nur aus Großbuchstaben bestehen!", prefix));
                    }
                }

                if (pt == null)
                {
                    AppendError(vec, new ValidationError("Position nicht gefunden!", prefix, ErrorType.Warning));
                    return vec;
                }
            }
            else
            {
                AppendError(vec, CheckKurztext(pt, 0));
            }

            AppendErrors(vec, CheckPosNumber(pt));
            AppendError(vec, CheckKommentar(pt, pos));
            AppendError(vec, CheckAenderungskennzeichen("", prefix, ""));
            AppendError(vec, CheckHerkunftPos(pt.Herkunft, prefix));
            AppendError(vec, CheckIsInTeilausgabe());
            AppendError(vec, CheckEinheit(pt.Typ, pt.GetEinheit(pos?.ContentId ?? 0, ""), prefix));

            return vec;
        }

        /// <summary>
        /// Warns if a position with a unit lies in a Leistungsgruppe or Unterleistungsgruppe "00",
        /// which should only contain Vorbemerkungen.
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="pt"></param>
        public static ValidationError CheckForPositionInVorbemerkung(
            Position pos, Positionstext pt)
        {
            // The check applies only when the text exists, its Leistungsbuch is not freely
            // formulated and it has an Einheit for the position's content id, which is 0 without a
            // position. Leistungsgruppe "00" is tested before Unterleistungsgruppe "00", so at
            // most one warning is returned. In every other case the result is an empty error.
            var ve = new ValidationError();

            if (pt != null 
                && !pt.Leistungsbuch.IsFreiFormuliert()
                && EinheitClass.IsSet(pt.GetEinheit(pos?.ContentId ?? 0, "")))
            {
                if (pt.Leistungsgruppe == "00")
                {
                    ve = new ValidationError(
                        $"Position ist in {VersionSpecific.Lg} {pt.GetBaseIndex(PosTyp.Lg).PrintPosNumber(false, "Z", false)} nicht erlaubt, da diese nur Vorbemerkungen enthalten soll! [ÖNormA2063: 4.5]",
                        pos?.PrintPrefix(false, "Z") ?? pt.PrintPrefix(false, "Z"), ErrorType.Warning);
                }
                else if (pt.Unterleistungsgruppe == "00")
                {
                    ve = new ValidationError(
                        $"Position ist in {VersionSpecific.Ulg} {pt.GetBaseIndex(PosTyp.Ulg).PrintPosNumber(false, "Z", false)} nicht erlaubt, da diese nur Vorbemerkungen enthalten soll! [ÖNormA2063: 4.5]",
                        pos?.PrintPrefix(false, "Z") ?? pt.PrintPrefix(false, "Z"), ErrorType.Warning);
                }
            }

            return ve;
        }

        /// <summary>
        /// Checks the Stichwort and, for a LeistungsPosition whose Stichwort contains '*', also its
        /// Stichwortlücke, merging both results into one entry. The Lücke is passed by ref, so a
        /// Correction-mode shortening is stored on the position.
        /// </summary>
        private ValidationError CheckPosStichwort(Position pos)
        {
            var ve = CheckStichwort(pos);

            if (pos is LeistungsPosition lPos &&
                lPos.Stichwort.Contains('*'))
            {
                var ive = CheckStichwortluecke(ref lPos.Stichwortluecke,
                    pos.PrintPrefix(false, "Z"), pos.Stichwort);
                ve.Merge(ive);
            }

            return ve;
        }

        /// <summary>
        /// An empty Lücke passes. One longer than 10 characters is an error; in Correction it is
        /// cut to its first 10 characters and the error is replaced by an Information. Example:
        /// "Beton C25/30" (12 characters) becomes "Beton C25/".
        /// </summary>
        public override ValidationError CheckStichwortluecke(ref string stwLuecke, string prefix, string stw)
        {
            var vc = new ValidationError { Prefix = prefix };

            if (!string.IsNullOrEmpty(stwLuecke) && stwLuecke.Length > 10)
            {
                vc.AppendErrorMessage("Stichwortlücke darf mit maximal 10 Zeichen ausgefüllt sein");

                if (Mode == ValidatorMode.Correction)
                {
                    switch (stwLuecke)
                    {
                        case var _ when stwLuecke.Length > 10:
                            {
                                stwLuecke = stwLuecke.Substring(0, 10);
                                vc = new ValidationError("Stichwortlücke wurde auf 10 Zeichen gekürzt", prefix, ErrorType.Information);
                                break;
                            }
                    }
                }
            }

            return vc;
        }

        //max 60ZL, erfordert ZL
        public override ValidationError CheckKurztext(Positionstext pt, int alt)
        {
            // The ref points at the Kurztext field of the content object for alt, so a
            // Correction-mode change is stored in that alternative's content.
            return CheckKurztext(ref pt.GetContentObject(alt).Kurztext,
                                 pt.PrintPrefix(false, "Z"),
                                 pt.Typ,
                                 FreeForm);
        }

        //max 60ZL
        public override ValidationError CheckStichwort(Position pos)
        {
            // Reuses the Kurztext rules on the position's own Stichwort, keyed by the position's
            // type.
            return CheckKurztext(ref pos.Stichwort,
                                  pos.PrintPrefix(false, "Z"),
                                  pos.Typ, FreeForm);
        }

        /// <summary>
        /// For FreeForm texts, Ungeteilte positions and Folgepositionen, a text containing '*' is
        /// first held to 50 characters, and only if that passes is it held to 60. LG and ULG texts
        /// are held to 60 with a different third flag. A Grundposition must be empty. Any other
        /// type is an error. Example: "Mauerwerk *" is checked against the 50-character limit
        /// before the 60-character one.
        /// </summary>
        private ValidationError CheckKurztext(ref string text, string prefix, PosTyp typ, bool freeForm)
        {
            var vc = new ValidationError {Prefix = prefix};

            if (freeForm || typ == PosTyp.UngeteiltePosition || typ == PosTyp.Folgeposition)
            {
                if (text.Contains('*'))
                {
                    vc = HandleKurztext(ref text, prefix, 50, true, false);
                }

                if (vc.IsEmpty())
                {
                    vc = HandleKurztext(ref text, prefix, 60, true, false);
                }
            }
            else if (typ == PosTyp.Lg || typ == PosTyp.Ulg)
            {
                vc = HandleKurztext(ref text, prefix, 60, false, false);
            }
            else if (typ == PosTyp.Grundposition)
            {
                if (!string.IsNullOrEmpty(text))
                {
                    vc.AppendErrorMessage("Grundposition kann kein Stichwort haben!");
                }
            }
            else
            {
                vc.AppendErrorMessage("Stichwort - Ungültiger Positionstyp für A2063");
            }

            return vc;
        }

        /// <summary>
        /// Dispatches on the text's type. LG, ULG and Grundposition texts are checked without a
        /// position, so they always use content id 0; only Ungeteilte and Folgeposition texts use
        /// alt. Any other type is reported as invalid for A2063.
        /// </summary>
        public override ValidationError CheckLangtext(Positionstext pt, int alt)
        {
            var vc = new ValidationError { Prefix = pt.PrintPrefix(false, "Z") };
            if (pt.Typ == PosTyp.Lg || pt.Typ == PosTyp.Ulg)
            {
                vc = CheckLangtextWithoutLuecken(pt, null);
            }
            else if (pt.Typ == PosTyp.Grundposition)
            {
                //nicht: luecken
                //auch nicht: grafiken
                vc = CheckLangtextWithoutLueckenWithoutGrafik(pt, null);
            }
            else if (pt.Typ == PosTyp.UngeteiltePosition || pt.Typ == PosTyp.Folgeposition)
            {
                //alles ok
                vc = CheckLangtext(pt.GetLangtext(alt, ""), pt.PrintPrefix(false, "Z"), pt.Herkunft);
            }
            else
            {
                vc.AppendErrorMessage("Langtext - Ungültiger Positionstyp für A2063");
            }

            return vc;
        }

        /// <summary>
        /// The position's Leistungsteil must parse as a short between 1 and 99. Validation reports
        /// an auto-correctable error. Correction sets the Leistungsteil to "01" (1 formatted with
        /// two digits) and reports it as an Information.
        /// </summary>
        private ErrorDataCollection CheckLvBasisDaten(Position pos)
        {
            var ef = new ErrorDataCollection();

            var iv = CheckLeistungsteilNummer(pos.Leistungsteil, pos.PrintPrefix(false, "Z"));
            if (!iv.IsEmpty())
            {
                if (Mode == ValidatorMode.Validation)
                {
                    var vc = new ValidationError { IsAutoCorrectable = true, Prefix = pos.PrintPrefix(false, "Z") };
                    vc.AppendErrorMessage(iv.Message);

                    AppendError(ef, vc);
                }

                if (Mode == ValidatorMode.Correction)
                {
                    pos.Leistungsteil = 1.ToString("00");
                    iv = new ValidationError(
                        "Leistungsteil auf " + pos.Leistungsteil + " gesetzt!", pos.PrintPrefix(false, "Z"), ErrorType.Information);
                    iv.AppendErrorMessage(string.Format(pos.Leistungsteil));

                    AppendError(ef, iv);
                }
            }

            return ef;
        }

        /// <summary>
        /// For schemas older than E20210301, a one-character Mehrfachkennzahl that is a letter A–Z
        /// is an error. Digits, longer values and null pass. Example: "B" under the 2015 schema
        /// fails, while "1" passes. For E20210301 and later the result is always empty.
        /// </summary>
        public static ValidationError CheckMfvSchema(PositionsIndexClass pi, Version schema)
        {
            var ve = new ValidationError {Prefix = pi.PrintPrefix(false, "Z")};
            if (schema < Version.E20210301)
            {
                switch (pi.Mehrfachkennzahl)
                {
                    case not null when pi.Mehrfachkennzahl.Length == 1:
                    {
                        if (pi.Mehrfachkennzahl[0] is >= 'A' and <= 'Z')
                        {
                            ve.AppendErrorMessage(
                                "Buchstaben in der Mehrfachkennzahl erfordern ÖNORM A 2063:2021 und können nicht nach A 2063:2009/2015 ausgegeben werden!");
                        }

                        break;
                    }
                }
            }

            return ve;
        }

        /// <summary>
        /// After the base name check, the name with its extension replaced by ".onlv" must be 1 to
        /// 60 characters long. Example: "Projekt.xml" is measured as "Projekt.onlv". The error text
        /// reports the length of the name as passed in, not of the replaced one.
        /// </summary>
        public override ValidationError CheckDtrName(string dtrName, string prefix)
        {
            //A2063-Datenträger:    <EXPORTIERTE_OENORM-BEZEICHNUNG>.onlv
            var ve = base.CheckDtrName(dtrName, prefix);

            if (dtrName != null)
                ve.AppendErrorMessage(IsType60String(Path.ChangeExtension(dtrName, ".onlv")) ? "" :
                    $"Der Dateiname (inklusive Endung) muss zwischen 1 und 60 Zeichen lang sein. (Derzeit: {dtrName.Length} Zeichen)");

            return ve;
        }

        /// <summary>
        /// The structure array holds the digit count of each level: LG 2, ULG 2, the three further
        /// ULG levels 0, Grundposition 2 and Folgeposition 1. The messages give the cumulative
        /// widths: 2, 2+2=4, 4+2=6 and 6+1=7. A mismatch at any level adds its own error.
        /// </summary>
        public override ErrorDataCollection CheckLbGliederung(LbStructure gliederung, string prefix)
        {
            var veCol = new ErrorDataCollection();
            var g = gliederung.GetStructureArray();

            if (g[0] != 2)
            {
                AppendError(veCol, new ValidationError("Die Leistungsgruppe muss in der ÖNorm-A2063 2 Stellen haben!", prefix));
            }
            if (g[1] != 2)
            {
                AppendError(veCol, new ValidationError("Die Unterleistungsgruppe muss in der ÖNorm-A2063 4 Stellen haben!", prefix));
            }
            if (g[2] != 0 || g[3] != 0 || g[4] != 0)
            {
                AppendError(veCol, new ValidationError("Die 2., 3. und 4 Unterleistungsgruppen-Ebene können in der ÖNorm-A2063 nicht besetzt werden!", prefix));
            }
            if (g[5] != 2)
            {
                AppendError(veCol, new ValidationError("Die Grundposition muss in der ÖNorm-A2063 6 Stellen haben!", prefix));
            }
            if (g[6] != 1)
            {
                AppendError(veCol, new ValidationError("Das Folgeposition muss muss in der ÖNorm-A2063 7 Stelle haben!", prefix));
            }

            return veCol;
        }

        /// <summary>
        /// Unlike CheckErgaenzungPositionen, this checks the Ergänzungs Kenndaten for any non-empty
        /// text list, even when those Kenndaten are empty.
        /// </summary>
        public override void CheckErgPositionen(List<Positionstext> ergPosCol, Leistungsbuch lb, ErrorDataCollection lbVeCol)
        {
            if (ergPosCol.Count > 0)
            {
                AppendErrors(lbVeCol, CheckLbKenndaten(lb.KenndatenErgaenzungsLb, "LB " + lb.Nummer + " / Ergänzung:"));
            }
        }

        /// <summary>
        /// Ungeteilte positions and Folgepositionen must map to one of the 19 listed unit types.
        /// EinheitTyp.None is among them, so a position without a unit passes. Every other position
        /// type may only have a null Einheit or one that maps to None.
        /// </summary>
        public override ValidationError CheckEinheit(PosTyp typ, EinheitClass eh, string prefix)
        {
            var vc = new ValidationError { Prefix = prefix };

            if (typ == PosTyp.UngeteiltePosition || typ == PosTyp.Folgeposition)
            {
                if (!(EinheitClass.ToEinheitTyp(eh) == EinheitTyp.Cm ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.M ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.Km ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.Cm2 ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.M2 ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.Cm3 ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.M3 ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.L ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.G ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.Kg ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.T ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.Stk ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.Pa ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.H ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.D ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.Wo ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.Mo ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.Ve ||
                      EinheitClass.ToEinheitTyp(eh) == EinheitTyp.None
                    )
                )
                {
                    vc.AppendErrorMessage("Nicht Norm-gemäße Einheit");
                }
            }
            else if (eh != null && EinheitClass.ToEinheitTyp(eh) != EinheitTyp.None)
            {
                vc.AppendErrorMessage("Positionstyp darf keine Einheit haben");
            }

            return vc;
        }

        /// <summary>
        /// Each string and version field is passed by ref, so Correction writes defaults or
        /// shortened values straight into the Kenndaten. The Versionsdatum has no correction and is
        /// always an error when not valid.
        /// </summary>
        public override ErrorDataCollection CheckLbKenndaten(LeistungsbuchKenndaten lbKd, string prefix)
        {
            var vc = new ErrorDataCollection();

            AppendError(vc, CheckLeistungsbuchBezeichnung(ref lbKd.Bezeichnung, prefix));
            AppendErrors(vc, CheckHerausgeber(lbKd.HerausgeberFirma, lbKd.HerausgeberPerson, "Herausgeber " + prefix));
            AppendError(vc, CheckLeistungsbuchKennung(ref lbKd.LbKennung, prefix));
            AppendError(vc, CheckLeistungsbuchKenndatenVersionsnummer(ref lbKd.VersionsNummer, prefix));
            if (!lbKd.VersionsDatum.IsValid())
            {
                AppendError(vc, new ValidationError("Leistungsbuch Versionsdatum muss angegeben werden!", prefix));
            }

            AppendError(vc, CheckLeistungsbuchUrl());
            AppendError(vc, CheckLeistungsbuchBezTeilausgabe(lbKd.BezTeilausgabe, prefix));

            return vc;
        }

        /// <summary>
        /// A Bezeichnung that is empty or longer than 60 characters is an error in Validation. In
        /// Correction the guarded case comes first: a longer one is cut to 60 characters, and any
        /// other invalid one becomes "Unbenannt" with an Information. Example: a 70-character name
        /// keeps characters 1–60.
        /// </summary>
        public override ValidationError CheckLeistungsbuchBezeichnung(ref string s, string prefix)
        {
            var vc = new ValidationError { Prefix = prefix };

            if (!IsType60String(s))
            {
                switch (Mode)
                {
                    case ValidatorMode.Validation:
                        vc = new ValidationError("Bezeichnung muss zwischen 1 und 60 Zeichen lang sein", prefix, ErrorType.Error, true);
                        break;
                    case ValidatorMode.Correction when s.Length > 60:
                        s = s.Substring(0, 60);
                        vc.AppendMessage("Bezeichnung wurde auf 60 Zeichen gekürzt " + s);
                        break;
                    case ValidatorMode.Correction:
                        s = "Unbenannt";
                        vc = new ValidationError("Bezeichnung wurde auf " + s + " gesetzt", prefix, ErrorType.Information);
                        break;
                }
            }

            return vc;
        }

        /// <summary>
        /// Length is checked first: 1 to 10 characters, else an error in Validation, or in
        /// Correction truncation to 10 characters or the value "NA". Only a Kennung of valid length
        /// is then matched against the allowed characters, and that failure is not
        /// auto-correctable. Example: "LB-HB 22.1" passes, while "lb" fails the pattern.
        /// </summary>
        public override ValidationError CheckLeistungsbuchKennung(ref string s, string prefix)
        {
            var vc = new ValidationError { Prefix = prefix, IsAutoCorrectable = true };
            int len = s.Length;

            if (len < 1 || len > 10)
            {
                switch (Mode)
                {
                    case ValidatorMode.Validation:
                        vc = new ValidationError("Kennung muss zwischen 1 und 10 Zeichen lang sein", prefix, ErrorType.Error, true);
                        break;
                    case ValidatorMode.Correction when s.Length > 10:
                        s = s.Substring(0, 10);
                        vc.AppendMessage("Kennung wurde auf 10 Zeichen gekürzt " + s);
                        break;
                    case ValidatorMode.Correction:
                        s = "NA";
                        vc = new ValidationError("Kennung wurde auf " + s + " gesetzt", prefix, ErrorType.Information);
                        break;
                }
            }
            else
            {
                if (!GrossbuchstabeZahlBindePunkt().IsMatch(s))
                {
                    vc.AppendErrorMessage("Kennung darf nur aus folgenden Zeichen bestehen: A-Z, 0-9, Leerzeichen, Punkt und Bindestrich");
                }

                vc.IsAutoCorrectable = false;
            }

            return vc;
        }

        /// <summary>
        /// When neither a company nor a person is given, Validation reports it and every other mode
        /// sets the company Name to "Keine Angabe". Otherwise each non-empty contact gets its own
        /// name and address checks.
        /// </summary>
        private ErrorDataCollection CheckHerausgeber(ContactInfoFirma kf, ContactInfoPerson kp, string prefix)
        {
            var vc = new ErrorDataCollection();

            if (kf.IsEmpty() && kp.IsEmpty())
            {
                switch (Mode)
                {
                    case ValidatorMode.Validation:
                        vc.Add(new ValidationError("Es muss eine Kontaktperson oder eine Firma angegeben werden", prefix, ErrorType.Error, true));
                        break;
                    default:
                        kf.Name = "Keine Angabe";
                        vc.Add(new ValidationError("Herausgeber wurde auf " + kf.Name + " gesetzt", prefix, ErrorType.Information));
                        break;
                }
            }
            else
            {
                AppendErrors(vc, CheckKontaktFirma(kf, prefix));
                AppendErrors(vc, CheckKontaktPerson(kp, prefix));
            }

            return vc;
        }

        /// <summary>
        /// A null or invalid date is an error in Validation. In Correction it is replaced by the
        /// current date through the ref parameter and reported with its eight-character date
        /// string.
        /// </summary>
        public override ValidationError CheckLbDatum(ref AvaDateTime lbDatum, string prefix)
        {
            var vc = new ValidationError { Prefix = prefix };

            if (lbDatum == null || !lbDatum.IsValid())
            {
                switch (Mode)
                {
                    case ValidatorMode.Validation:
                        vc = new ValidationError("Versionsdatum muss angegeben werden", prefix, ErrorType.Error, true);
                        break;
                    case ValidatorMode.Correction:
                        lbDatum = new AvaDateTime(DateTime.Now);
                        vc = new ValidationError("Versionsdatum wurde auf " + lbDatum.ToDateString8() + " gesetzt", prefix, ErrorType.Information);
                        break;
                }
            }

            return vc;
        }

        /// <summary>
        /// No URL rule is applied; the result is always an empty error.
        /// </summary>
        public static ValidationError CheckLeistungsbuchUrl()
        {
            return new ValidationError();
        }

        public static ValidationError CheckLeistungsbuchBezTeilausgabe(string s, string prefix)
        {
            // The Teilausgabe name may be empty but not longer than 60 characters.
            return new ValidationError(IsType60String(s, true) ? "" : "Bezeichnung Teilausgabe darf maximal 60 Zeichen lang sein", prefix);
        }

        /// <summary>
        /// The version number must lie in 1..999. Correction resets any out-of-range value to 1.
        /// Example: 1200 and 0 both become 1.
        /// </summary>
        public override ValidationError CheckLeistungsbuchKenndatenVersionsnummer(ref int lbVersion, string prefix)
        {
            var vc = new ValidationError {Prefix = prefix, IsAutoCorrectable = true};

            if (lbVersion > 999 || lbVersion < 1)
            {
                switch (Mode)
                {
                    case ValidatorMode.Validation:
                        vc = new ValidationError("Versionsnummer darf nur zwischen 1-999 liegen", prefix, ErrorType.Error, true);
                        break;
                    case ValidatorMode.Correction:
                        lbVersion = 1;
                        vc = new ValidationError($"Versionsnummer wurde auf {lbVersion} gesetzt", prefix, ErrorType.Information);
                        break;
                }
            }

            return vc;
        }

        public override ValidationError CheckLbVorbemerkungen(string vorbemerkungen, string prefix)
        {
            var veCol = new ValidationError { Prefix = prefix };

            // The same ValidationError is passed by ref to the Lücken test, which may add to it
            // before the general invalid-content message is appended.
            if (!IsLangtextWithoutLuecken(vorbemerkungen, "Lb-Bestimmungen", ref veCol))
            {
                veCol.AppendErrorMessage("Lb-Vorbemerkungen: ungültiger Inhalt");
            }

            return veCol;
        }

        /// <summary>
        /// Checks one Leistungsbuch text without a project position by dispatching on its type to
        /// the matching per-type check with null lvm, position and calc group. Any other type
        /// yields a single invalid-type error.
        /// </summary>
        public override ErrorDataCollection CheckLbPosition(Positionstext pt, int altPos)
        {
            if (altPos != 0)
            {
                // The per-type checks read content id 0 when no position is given, so for an
                // alternative a new Positionstext built from pt gets that alternative's content
                // object placed at slot 0.
                var ptCopy = new Positionstext(pt);
                ptCopy.SetContent(pt.GetContentObject(altPos), 0);
                pt = ptCopy;
            }

            var veCol = new ErrorDataCollection();

            if (pt.Typ == PosTyp.Lg)
            {
                AppendErrors(veCol, CheckLgPosition(null, null, pt, null));
            }
            else if (pt.Typ == PosTyp.Ulg)
            {
                AppendErrors(veCol, CheckUlgPosition(null, null, pt, null));
            }
            else if (pt.Typ == PosTyp.Grundposition)
            {
                AppendErrors(veCol, CheckGrundposition(null, null, pt, null));
            }
            else if (pt.Typ == PosTyp.UngeteiltePosition)
            {
                AppendErrors(veCol, CheckUngeteiltePosition(null, null, pt, null));
            }
            else if (pt.Typ == PosTyp.Folgeposition)
            {
                AppendErrors(veCol, CheckGeteiltePosition(null, null, pt, null));
            }
            else
            {
                AppendError(veCol, new ValidationError("Ungültiger Positionstyp (" + pt.Typ.FullDisplay + ") für A2063!", pt.PrintPrefix(false, "Z")));
            }

            return veCol;
        }

        /// <summary>
        /// Only texts whose Herkunft is neither Standard nor Ergänzung are searched for
        /// Ausschreiberlücken. A match is reported as a DebugWarning, not as an error.
        /// </summary>
        private ValidationError CheckLangtext(string langtext, string prefix, PosHerkunft herkunft)
        {
            var vc = new ValidationError();

            if (herkunft != PosHerkunft.Standard && herkunft != PosHerkunft.Ergaenzung && !IsLangtextWithoutAusschreiberluecken(langtext, prefix))
            {
                vc = new ValidationError("Ausschreiberlücken sind in Zusatzpositionen nicht erlaubt!", prefix, ErrorType.DebugWarning);
            }

            return vc;
        }

        /// <summary>
        /// If the Langtext for the position's content id, or 0 without a position, contains Lücken,
        /// the result of HandleLangtextLuecken replaces whatever the Lücken test put into vc. In
        /// Correction that call also removes the Lücken.
        /// </summary>
        private ValidationError CheckLangtextWithoutLuecken(Positionstext pt, Position pos)
        {
            var vc = new ValidationError();
            if (!IsLangtextWithoutLuecken(pt.GetLangtext(pos?.ContentId ?? 0, ""), "Pos. " + pt.PrintPosNumber(false, "Z", false) + ": ", ref vc))
            {
                vc = HandleLangtextLuecken(pt, pos);
            }

            return vc;
        }

        /// <summary>
        /// The block is entered when there is no position, when the Langtext has Lücken, or when it
        /// has graphics; each condition is then tested again for the content id, which is 0 without
        /// a position. Lücken are handled before graphics. If both occur, the graphics message is
        /// appended to the Lücken result instead of replacing it.
        /// </summary>
        private ValidationError CheckLangtextWithoutLueckenWithoutGrafik(Positionstext pt, Position pos)
        {
            var vc = new ValidationError { Prefix = pt.PrintPrefix(false, "Z") };

            if (pos == null ||
                !IsLangtextWithoutLuecken(pt.GetLangtext(pos.ContentId, ""), pt.PrintPrefix(false, "Z"), ref vc) ||
                !IsLangtextWithoutGrafik(pt.GetLangtext(pos.ContentId, "")))
            {
                if (!IsLangtextWithoutLuecken(pt.GetLangtext(pos?.ContentId ?? 0, ""), pt.PrintPrefix(false, "Z"), ref vc))
                {
                    vc = HandleLangtextLuecken(pt, pos);
                }

                if (!IsLangtextWithoutGrafik(pt.GetLangtext(pos?.ContentId ?? 0, "")))
                {
                    // The ref points at the Langtext field of the same content object, so removing
                    // images in Correction changes the stored text.
                    var svc = HandleLangtextGrafiken(ref pt.GetContentObject(pos?.ContentId ?? 0).Langtext, pt, pos);
                    if (!vc.IsEmpty())
                    {
                        vc.AppendMessage(svc.Message);
                    }
                    else
                    {
                        vc = svc;
                    }
                }
            }

            return vc;
        }

        /// <summary>
        /// The reference item comes from the position when one exists, otherwise from the text, and
        /// its string form is the prefix. In Correction all Lücken are removed from the Langtext of
        /// the matching content object, and the error is replaced by an Information.
        /// </summary>
        private ValidationError HandleLangtextLuecken(Positionstext pt, Position pos)
        {
            var vpi = pos != null ? new IRefItem(pos) : new IRefItem(pt);
            var vc = new ValidationError("Es sind keine Lücken im Langtext zulässig! [ÖNormA2063: 4.8]", vpi.ToString(), ErrorType.Error, pos?.IsZusatzposition ?? false);
            if (Mode == ValidatorMode.Correction)
            {
                RemoveAllLuecken(ref pt.GetContentObject(pos?.ContentId ?? 0).Langtext, vpi);

                vc = new ValidationError("Lücken wurden entfernt! [ÖNormA2063: 4.8]", vpi.ToString(), ErrorType.Information);
            }

            return vc;
        }

        private ValidationError HandleKommentarLuecken(Positionstext pt, Position pos)
        {
            var vpi = pos != null ? new IRefItem(pos) : new IRefItem(pt);

            var vc = new ValidationError("Es sind keine Lücken im Kommentar zulässig!", vpi.ToString(),
                ErrorType.Error, pos?.IsZusatzposition ?? false);

            // Validation reports one error for the whole comment. In Correction the Pre and Post
            // parts are cleaned separately, because the comment is read and written back per part.
            if (Mode == ValidatorMode.Correction)
            {
                var preKommentar = (LargeString) pt.GetKommentar(Kommentar.Mode.Pre, pos?.ContentId ?? 0, "");
                // The gaps are removed from copies of the pre and post comments, which are then
                // written back to pt.
                RemoveAllLuecken(ref preKommentar, vpi);
                pt.SetKommentar(preKommentar, Kommentar.Mode.Pre, pos?.ContentId ?? 0);

                var postKommentar = (LargeString) pt.GetKommentar(Kommentar.Mode.Post, pos?.ContentId ?? 0, "");
                RemoveAllLuecken(ref postKommentar, vpi);
                pt.SetKommentar(postKommentar, Kommentar.Mode.Post, pos?.ContentId ?? 0);

                vc = new ValidationError("Lücken im Kommentar wurden entfernt!", vpi.ToString(), ErrorType.Information);
            }

            return vc;
        }

        /// <summary>
        /// In Correction every image is removed from the referenced Langtext and the error is
        /// replaced by an Information. The text's type is shown in the Validation message.
        /// </summary>
        private ValidationError HandleLangtextGrafiken(ref LargeString text, Positionstext pt, Position pos)
        {
            var vpi = pos != null ? new IRefItem(pos) : new IRefItem(pt);
            var vc = new ValidationError($"Es sind keine Grafiken im Langtext zulässig! [Typ:{pt.Typ}]", vpi.ToString(), ErrorType.Error, pos?.IsZusatzposition ?? false);
            if (Mode == ValidatorMode.Correction)
            {
                RemoveImages(ref text, vpi);
                vc = new ValidationError("Grafiken wurden entfernt", vpi.ToString(), ErrorType.Information);
            }

            return vc;
        }

        private ValidationError CheckKommentar(Positionstext pt, Position pos)
        {
            var vc = new ValidationError();

            // The Full comment is tested, so Lücken in either the Pre or the Post part trigger the
            // per-part handling.
            if (!IsLangtextWithoutLuecken(pt.GetKommentar(Kommentar.Mode.Full, pos?.ContentId ?? 0, ""), pos?.PrintPrefix(false, "Z") ?? pt.PrintPrefix(false, "Z"), ref vc))
            {
                vc = HandleKommentarLuecken(pt, pos);
            }

            return vc;
        }

        /// <summary>
        /// A kind of "geringfuegig" or "geaendert" with no change text is a DebugWarning, and the
        /// change text itself must be free of Lücken. Every caller in this class passes empty
        /// strings for both, so only the Lücken test on an empty text runs.
        /// </summary>
        private static ValidationError CheckAenderungskennzeichen(string aenderungen, string prefix, string kz)
        {
            var vc = new ValidationError { Prefix = prefix };

            if ((kz == "geringfuegig" || kz == "geaendert") && string.IsNullOrEmpty(aenderungen))
            {
                vc = new ValidationError("Die Position wurde als geändert markiert, es sind aber keine Änderungen angegeben", prefix, ErrorType.DebugWarning);
            }

            if (!IsLangtextWithoutLuecken(aenderungen, prefix, ref vc))
            {
                vc.AppendErrorMessage("Änderungstext hat ungültigen Inhalt");
            }

            return vc;
        }

        private static ValidationError CheckHerkunftPos(PosHerkunft posHerkunft, string prefix)
        {
            var vc = new ValidationError { Prefix = prefix };

            // Exactly four origins are accepted: Ergänzung, Standard, Zusatz and Projektzusatz.
            if (posHerkunft != PosHerkunft.Ergaenzung && posHerkunft != PosHerkunft.Standard && posHerkunft != PosHerkunft.Zusatz &&
                posHerkunft != PosHerkunft.Projektzusatz)
            {
                vc.AppendErrorMessage("Ungültige Herkunft");
            }

            return vc;
        }

        private static ValidationError CheckIsInTeilausgabe()
        {
            // No Teilausgabe rule is applied; the result is always empty.
            return new ValidationError();
        }

        /// <summary>
        /// An empty person is skipped entirely. The Nachname must be 1 to 60 characters and the
        /// Vorname at most 60. Validation adds the check's error, while other modes replace it with
        /// the result of CorrectToTypeXString, which gets the flag false for the required Nachname
        /// and true for the optional Vorname. The address is checked in both cases.
        /// </summary>
        protected ErrorDataCollection CheckKontaktPerson(ContactInfoPerson kp, string prefix)
        {
            var vc = new ErrorDataCollection();

            if (kp.IsEmpty())
            {
                return vc;
            }

            var ve = CheckKontaktPersonNachname(kp.Nachname, prefix);
            if (!ve.IsEmpty())
            {
                AppendError(vc, Mode == ValidatorMode.Validation ? ve : CorrectToTypeXString(prefix, ref kp.Nachname, false, 60));
            }

            ve = CheckKontaktPersonVorname(kp.Vorname, prefix);
            if (!ve.IsEmpty())
            {
                AppendError(vc, Mode == ValidatorMode.Validation ? ve : CorrectToTypeXString(prefix, ref kp.Vorname, true, 60));
            }

            AppendErrors(vc, CheckKommunikation(kp.Adressdaten, prefix));

            return vc;
        }

        public override ValidationError CheckKontaktPersonNachname(string s, string prefix)
        {
            // A required name: empty or longer than 60 characters fails.
            return new ValidationError(IsType60String(s) ? "" : "Nachname muss zwischen 1 und 60 Zeichen lang sein", prefix, ErrorType.Error, true);
        }

        public override ValidationError CheckKontaktPersonVorname(string s, string prefix)
        {
            // An optional name: only a length above 60 characters fails.
            return new ValidationError(IsType60String(s, true) ? "" : "Vorname darf maximal 60 Zeichen lang sein", prefix, ErrorType.Error, true);
        }

        /// <summary>
        /// An empty company is skipped. Otherwise the Firmenname must be 1 to 60 characters,
        /// followed by the address checks.
        /// </summary>
        protected ErrorDataCollection CheckKontaktFirma(ContactInfoFirma kf, string prefix)
        {
            var vc = new ErrorDataCollection();

            if (kf.IsEmpty()) { return vc; }

            AppendError(vc, CheckKontaktFirmaFirmenName(kf.FirmenName, prefix));
            AppendErrors(vc, CheckKommunikation(kf.Adressdaten, prefix));

            return vc;
        }

        public override ValidationError CheckKontaktFirmaFirmenName(string s, string prefix)
        {
            return new ValidationError(IsType60String(s) ? "" : "Firmenname muss zwischen 1 und 60 Zeichen lang sein", prefix);
        }

        /// <summary>
        /// The postal fields are checked only when at least one of Strasse, Ort, Postleitzahl or
        /// Land is set. Passing false for addressRequired then makes an empty Ort, Postleitzahl or
        /// Land an error. Example: an address with only a Postleitzahl gets Ort and Land errors.
        /// Telefon, Fax, E-Mail, website and Zusatzinfo are checked whether or not a postal address
        /// is given.
        /// </summary>
        private ErrorDataCollection CheckKommunikation(Address k, string prefix)
        {
            var vc = new ErrorDataCollection();

            if (!string.IsNullOrEmpty(k.Strasse)
                || !string.IsNullOrEmpty(k.Ort)
                || !string.IsNullOrEmpty(k.Postleitzahl)
                || !string.IsNullOrEmpty(k.Land))
            {
                var ve = CheckKommunikationOrt(k.Ort, false, prefix);
                if (!ve.IsEmpty())
                {
                    AppendError(vc, Mode == ValidatorMode.Validation ? ve : CorrectToTypeXString(prefix + "Ort", ref k.Ort, false, 60));
                }

                ve = CheckKommunikationPostleitzahl(k.Postleitzahl, false, prefix);
                if (!ve.IsEmpty())
                {
                    AppendError(vc, Mode == ValidatorMode.Validation ? ve : CorrectToTypeXString(prefix + "PLZ", ref k.Postleitzahl, false, 10));
                }

                ve = CheckKommunikationLand(k.Land, false, prefix);
                if (!ve.IsEmpty())
                {
                    if (Mode == ValidatorMode.Validation)
                    {
                        AppendError(vc, ve);
                    }
                    else
                    {
                        // The Land is set to the three-letter code "AUT", which satisfies
                        // CheckKommunikationLand's length rule.
                        k.Land = "AUT";
                        AppendError(vc, new ValidationError("Land wurde auf 'Österreich' gesetzt", prefix, ErrorType.Information));
                    }
                }

                ve = CheckKommunikationStrasse(k.Strasse, prefix);
                if (!ve.IsEmpty())
                {
                    AppendError(vc, Mode == ValidatorMode.Validation ? ve : CorrectToTypeXString(prefix + "Strasse", ref k.Strasse, true, 60));
                }
            }

            var ive = CheckKommunikationTelefonnummer(k.TelefonNummer, prefix);
            if (!ive.IsEmpty())
            {
                // Invalid telephone and fax numbers are removed in Correction rather than
                // shortened, since cutting them would not make them valid numbers.
                AppendError(vc, Mode == ValidatorMode.Validation ? ive : RemoveString(prefix + "Telefonnummer", ref k.TelefonNummer));
            }

            ive = CheckKommunikationFaxNummer(k.FaxNummer, prefix);
            if (!ive.IsEmpty())
            {
                AppendError(vc, Mode == ValidatorMode.Validation ? ive : RemoveString(prefix + "Faxnummer", ref k.FaxNummer));
            }

            ive = CheckKommunikationEmailAdresse(k.EmailAdresse, prefix);
            if (!ive.IsEmpty())
            {
                AppendError(vc, Mode == ValidatorMode.Validation ? ive : CorrectToTypeXString(prefix + "EmailAdresse", ref k.EmailAdresse, true, 80));
            }

            ive = CheckKommunikationWebsite(k.WebsiteAdresse, prefix);
            if (!ive.IsEmpty())
            {
                AppendError(vc, Mode == ValidatorMode.Validation ? ive : CorrectToTypeXString(prefix + "Website", ref k.WebsiteAdresse, true, 256));
            }

            ive = CheckKommunikationZusatzinfo(k.Zusatzinfo, prefix);
            if (!ive.IsEmpty())
            {
                AppendError(vc, Mode == ValidatorMode.Validation ? ive : CorrectToTypeXString(prefix + "Zusatzinfo", ref k.Zusatzinfo, true, 80));
            }

            return vc;
        }

        public override ValidationError CheckKommunikationStrasse(string s, string prefix)
        {
            // The Strasse is optional; only a length above 60 characters fails.
            if (!IsType60String(s, true))
            {
                return new ValidationError("Strasse darf maximal 60 Zeichen lang sein", prefix, ErrorType.Error, true);
            }

            return new ValidationError();
        }

        public override ValidationError CheckKommunikationOrt(string s, bool addressRequired, string prefix)
        {
            // Distinguishes an empty Ort, which is needed to complete the address, from one longer
            // than 60 characters.
            if (!IsType60String(s, addressRequired))
            {
                return string.IsNullOrEmpty(s) ? new ValidationError("Es muss ein Ort angegeben werden um die Adressdaten zu vervollständigen!", prefix, ErrorType.Error, true) : new ValidationError("Ort darf maximal 60 Zeichen lang sein", prefix, ErrorType.Error, true);
            }

            return new ValidationError();
        }

        public override ValidationError CheckKommunikationPostleitzahl(string s, bool addressRequired, string prefix)
        {
            // A Postleitzahl may have at most 10 characters; the error text reads the same limit
            // from l.
            var l = 10;
            if (!IsTypeXString(s, addressRequired, l))
            {
                return string.IsNullOrEmpty(s) ? new ValidationError("Es muss eine Postleitzahl angegeben werden um die Adressdaten zu vervollständigen!", prefix, ErrorType.Error, true) : new ValidationError($"Postleitzahl darf maximal {l} Zeichen lang sein", prefix, ErrorType.Error, true);
            }
            return new ValidationError();
        }

        public override ValidationError CheckKommunikationLand(string s, bool addressRequired, string prefix)
        {
            // With addressRequired false, an empty Land is an error. When set, it must be exactly
            // three characters. Example: "AUT" passes, "AT" fails.
            if (!addressRequired && string.IsNullOrEmpty(s))
            {
                return new ValidationError("Es muss ein Land angegeben werden um die Adressdaten zu vervollständigen!", prefix, ErrorType.Error, true);
            }

            return !string.IsNullOrEmpty(s) && s.Length != 3 ? new ValidationError("Dreibuchstabiges Länderkürzel nach ISO 3166-1 benötigt!", prefix, ErrorType.Error, true) : new ValidationError();
        }

        public override ValidationError CheckKommunikationTelefonnummer(string s, string prefix)
        {
            const int maxLength = 30;
            var vc = new ValidationError { IsAutoCorrectable = true };

            // An empty number passes with an empty result that is still marked auto-correctable.
            if (string.IsNullOrEmpty(s)) return vc;

            if (!IsTypeXString(s, true, maxLength)) vc.AppendErrorMessage("Telefonnummer darf maximal " + maxLength + " Zeichen lang sein");

            // A number fails if it does not match TelephoneNumberRx or has three or fewer
            // characters, so "123" fails even when it matches. Both this and the length message
            // can be appended to the same entry.
            if (TelephoneNumberRx().IsMatch(s) == false || s.Length <= 3)
            {
                vc.AppendErrorMessage(s + " ist keine gültige Telefonnummer!");
            }

            return vc;
        }

        public override ValidationError CheckKommunikationFaxNummer(string s, string prefix)
        {
            const int maxLength = 30;
            // The base check runs first and its result is returned unchanged for an empty number;
            // only a non-empty number gets the A2063 length and pattern rules, which are the same
            // as for Telefonnummern.
            var vc = base.CheckKommunikationFaxNummer(s, prefix);

            if (string.IsNullOrEmpty(s)) return vc;

            vc.IsAutoCorrectable = true;
            if (!IsTypeXString(s, true, maxLength)) vc.AppendErrorMessage("Faxnummer darf maximal " + maxLength + " Zeichen lang sein");

            if (TelephoneNumberRx().IsMatch(s) == false || s.Length <= 3)
            {
                vc.AppendErrorMessage(s + " ist keine gültige Faxnummer!");
            }

            return vc;
        }

        public override ValidationError CheckKommunikationEmailAdresse(string s, string prefix)
        {
            const int maxLength = 80;
            // Only the A2063 length limit of 80 characters is added to the base check, and only
            // for a non-empty address.
            var vc = base.CheckKommunikationEmailAdresse(s, prefix);
            if (string.IsNullOrEmpty(s)) return vc;

            vc.IsAutoCorrectable = true;
            if (!IsTypeXString(s, true, maxLength)) vc.AppendErrorMessage("Email-Adresse darf maximal " + maxLength + " Zeichen lang sein");

            return vc;
        }

        public override ValidationError CheckKommunikationWebsite(string s, string prefix)
        {
            const int maxLength = 256;
            // Unlike the other contact checks, this marks the result auto-correctable even for an
            // empty value. The length limit is 256 characters.
            var vc = base.CheckKommunikationWebsite(s, prefix);
            vc.IsAutoCorrectable = true;
            if (!IsTypeXString(s, true, maxLength)) vc.AppendErrorMessage("Website-Adresse darf maximal " + maxLength + " Zeichen lang sein");

            // An address that IsValidUri rejects only gets a plain message appended, not an error
            // message.
            if (!string.IsNullOrEmpty(s) && !IsValidUri(s))
                vc.AppendMessage("Website-Adresse wurde nicht als korrekte Uri erkannt");

            return vc;
        }

        public override ValidationError CheckKommunikationZusatzinfo(string s, string prefix)
        {
            const int maxLength = 80;
            if (!IsTypeXString(s, true, maxLength))
            {
                return new ValidationError("Zusatzinfo darf maximal " + maxLength + " Zeichen lang sein", prefix, ErrorType.Error, true);
            }

            return new ValidationError();
        }

        /// <summary>
        /// Ausschreibung, Kostenschaetzung and Entwurf LVs skip all Bieter checks. A Bieter without
        /// person and company is an error; Correction sets the company's FirmenName to "Keine
        /// Angabe". Discount lists that A2063 cannot express are then reported as warnings about
        /// how they will be converted.
        /// </summary>
        private ErrorDataCollection CheckBieter(BieterClass b, LvType lvType, string prefix, ExportParams ep)
        {
            var vc = new ErrorDataCollection();

            switch (lvType)
            {
                case LvType.Ausschreibung:
                case LvType.Kostenschaetzung:
                case LvType.Entwurf:
                    return vc;
            }

            if (b.Person.IsEmpty() && b.Company.IsEmpty())
            {
                var ve = new ValidationError("Für den Bieter muss eine Kontaktperson oder eine Firma angegeben werden", prefix, ErrorType.Error, true);
                if (Mode == ValidatorMode.Correction)
                {
                    b.Company.FirmenName = "Keine Angabe";
                    ve = new ValidationError("Bieter Firma wurde auf '" + b.Company.FirmenName + "' gesetzt ", prefix, ErrorType.Information);
                }

                AppendError(vc, ve);
            }
            else
            {
                AppendErrors(vc, CheckKontaktFirma(b.Company, "LV - Bieter Firma : "));
                AppendErrors(vc, CheckKontaktPerson(b.Person, "LV - Bieter Person : "));
            }

            // A list is reported when it has more than one entry, or a single entry that is
            // absolute. Example: a single relative entry is not reported, while two relative
            // entries or one absolute entry are.
            foreach (var nl in b.Discounts.Where(n => n.Entries.Count > 1 || (n.Entries.Count == 1 && n.Entries[0].IsAbsolut)))
            {
                if (nl.Entries.Any(e => e.IsAbsolut))
                {
                    if (b.IsVirtualBieter)
                    {
                        // For a virtual Bieter, absolute discounts are announced as one global
                        // surcharge or discount, computed by summarizing the list against an
                        // ErgebnisPreis of 100. The prefix is the parent's position number, or
                        // "Gesamtsumme" when the list has no parent.
                        AppendError(vc,
                            new ValidationError(string.Format(
                                    "Der virtuelle Bieter wird  global '{0}' Aufschlag/Nachlass ausgegeben um den Rundungsfehler zwischen Summierung der mittleren Positionspreise und dem Mittelwert der Gesamtsumme zu verkleinern!",
                                    new Nachlass(nl.Parent, nl.SummarizeNachlassToOneRelativeNachlass(new ErgebnisPreis(100))).PrintNachlass(ep.PreisanteilNames, ep.Currency, false)),
                                nl.Parent?.PrintPosNumber(false, "Z", false) ?? "Gesamtsumme", ErrorType.Warning));
                    }
                    else
                    {
                        AppendError(vc,
                            new ValidationError($"Nachlass '{nl.PrintNachlass(ep.PreisanteilNames, ep.Currency, true)}' ist in der ÖNorm A2063 nicht möglich und wird für den Export auf einen relativen Nachlass umgerechnet!",
                                nl.Parent?.PrintPosNumber(false, "Z", false) ?? "Gesamtsumme", ErrorType.Warning));
                    }
                }
                else
                {
                    // A list of relative entries only is shown together with the single relative
                    // discount it will be converted to, derived from the same summary against a
                    // price of 100.
                    AppendError(vc,
                        new ValidationError(
                            $"Nachlass '{nl.PrintNachlass(ep.PreisanteilNames, ep.Currency, true)}' ist in der ÖNorm A2063 nicht möglich und wird für den Export auf '{new Nachlass(nl.Parent, nl.SummarizeNachlassToOneRelativeNachlass(new ErgebnisPreis(100))).PrintNachlass(ep.PreisanteilNames, ep.Currency, false)}' umgerechnet!",
                            nl.Parent?.PrintPosNumber(false, "Z", false) ?? "Gesamtsumme", ErrorType.Warning));
                }
            }

            return vc;
        }

        /// <summary>
        /// LvCode, Vorhaben and LvBezeichnung must each be 1 to 60 characters long. In Correction
        /// an empty value is taken from the project name fields, which are themselves first
        /// defaulted to "LV" or "Projekt", and the result is cut to 60 characters. The contacts of
        /// Auftraggeber, vergebende Stelle and Ersteller are checked next, then Angebotsbezug,
        /// Auftragscode, Zusatzangebotsnummer and the configured currency code.
        /// </summary>
        private ErrorDataCollection CheckLvKenndaten(ProjectName pn, LvKenndaten lvKd, LvType lvType, string prefix)
        {
            var vc = new ErrorDataCollection();

            var ve = CheckLvKenndatenLvCode(lvKd.LvCode, prefix);
            ve.IsAutoCorrectable = true;
            if (!ve.IsEmpty() && Mode == ValidatorMode.Correction)
            {
                // The project name is written too. Example: with an empty LvCode and an empty
                // LeistungsverzeichnisName, both become "LV".
                if (string.IsNullOrEmpty(pn.LeistungsverzeichnisName)) pn.LeistungsverzeichnisName = "LV";
                if (string.IsNullOrEmpty(lvKd.LvCode)) lvKd.LvCode = pn.LeistungsverzeichnisName;
                if (lvKd.LvCode.Length > 60) lvKd.LvCode = lvKd.LvCode.Substring(0, 60);
                ve = new ValidationError("LV - Code wurde auf " + lvKd.LvCode + " gesetzt ", prefix, ErrorType.Information);
            }
            AppendError(vc, ve);

            ve = CheckLvKenndatenVorhaben(lvKd.Vorhaben, prefix);
            ve.IsAutoCorrectable = true;
            if (!ve.IsEmpty() && Mode == ValidatorMode.Correction)
            {
                if (string.IsNullOrEmpty(pn.Name)) pn.Name = "Projekt";
                if (string.IsNullOrEmpty(lvKd.Vorhaben)) lvKd.Vorhaben = pn.Name;
                if (lvKd.Vorhaben.Length > 60) lvKd.Vorhaben = lvKd.Vorhaben.Substring(0, 60);
                ve = new ValidationError("Vorhaben wurde auf " + lvKd.Vorhaben + " gesetzt ", prefix, ErrorType.Information);
            }
            AppendError(vc, ve);

            ve = CheckLvKenndatenBezeichnung(lvKd.LvBezeichnung, prefix);
            ve.IsAutoCorrectable = true;
            if (!ve.IsEmpty() && Mode == ValidatorMode.Correction)
            {
                if (string.IsNullOrEmpty(pn.LeistungsverzeichnisName)) pn.LeistungsverzeichnisName = "LV";
                if (string.IsNullOrEmpty(lvKd.LvBezeichnung)) lvKd.LvBezeichnung = pn.LeistungsverzeichnisName;
                if (lvKd.LvBezeichnung.Length > 60) lvKd.LvBezeichnung = lvKd.LvBezeichnung.Substring(0, 60);
                ve = new ValidationError("LV - Bezeichnung wurde auf " + lvKd.LvBezeichnung + " gesetzt ", prefix, ErrorType.Information);
            }
            AppendError(vc, ve);

            ve = CheckAuftraggeber(lvKd.AuftraggeberFirma, lvKd.AuftraggeberPerson, prefix);
            ve.IsAutoCorrectable = true;
            if (!ve.IsEmpty() && Mode == ValidatorMode.Correction)
            {
                lvKd.AuftraggeberFirma.FirmenName = "Keine Angabe";
                ve = new ValidationError("LV - Auftraggeber Firma wurde auf " + lvKd.AuftraggeberFirma.FirmenName + " gesetzt ", prefix, ErrorType.Information);
            }
            AppendError(vc, ve);

            AppendErrors(vc, CheckKontaktFirma(lvKd.AuftraggeberFirma, "LV - Auftraggeber Firma : "));
            AppendErrors(vc, CheckKontaktPerson(lvKd.AuftraggeberPerson, "LV - Auftraggeber Person : "));

            AppendErrors(vc, CheckKontaktFirma(lvKd.VergebendeStelleFirma, "LV - Vergebende Stelle Firma : "));
            AppendErrors(vc, CheckKontaktPerson(lvKd.VergebendeStellePerson, "LV - Vergebende Stelle Person : "));

            AppendErrors(vc, CheckKontaktFirma(lvKd.LvErstellerFirma, "LV - Ersteller Firma : "));
            AppendErrors(vc, CheckKontaktPerson(lvKd.LvErstellerPerson, "LV - Ersteller Person : "));

            // For LV types other than Kostenschaetzung and Entwurf, the chosen Angebotsbezug needs
            // its matching valid date, and Keiner is not allowed.
            if (lvType != LvType.Kostenschaetzung && lvType != LvType.Entwurf)
            {
                if ((lvKd.Angebotsbezug == LvAngebotsbezug.Preisbasis && !lvKd.PreisbasisDate.IsValid())
                    || (lvKd.Angebotsbezug == LvAngebotsbezug.Angebotsfrist && !lvKd.AngebotsfristDate.IsValid()))
                {
                    AppendError(vc, new ValidationError("Preisbasis oder Angebotsfrist fehlt", prefix));
                }

                if (lvKd.Angebotsbezug == LvAngebotsbezug.Keiner)
                {
                    AppendError(vc, new ValidationError("Es muss entweder eine Preisbasis oder eine Angebotsfrist angegeben werden!", prefix));
                }
            }

            // The Auftragscode is required only for Vertragsanpassung and Zusatzangebot.
            // Correction sets it to "-".
            ve = CheckAuftragscode(lvKd.AuftragCode,
                lvType == LvType.Vertragsanpassung || lvType == LvType.Zusatzangebot, "");
            ve.IsAutoCorrectable = true;
            if (!ve.IsEmpty() && Mode == ValidatorMode.Correction)
            {
                lvKd.AuftragCode = "-";
                ve = new ValidationError("Auftragscode wurde auf - gesetzt", prefix, ErrorType.Information);
            }

            AppendError(vc, ve);

            var ive = new ValidationError();
            // For Vertragsanpassung and Zusatzangebot the number must lie in 1..999. For every
            // other type a non-zero number is reset to 0 in either mode and reported as an
            // Information.
            if (lvType == LvType.Vertragsanpassung || lvType == LvType.Zusatzangebot)
                ive = CheckZusatzangebotsLvNummer(lvKd.ZusatzangebotsNumber.ToString(), "");
            else if (lvKd.ZusatzangebotsNumber != 0)
            {
                lvKd.ZusatzangebotsNumber = 0;
                ive = new ValidationError("Zusatzangebotsnummer wurde auf 0 gesetzt", prefix, ErrorType.Information);
            }

            AppendError(vc, ive);

            AppendError(vc, CheckCurrencyKennzeichen(
                LocalizationManager.GetCurrencyById(Dc.Config.Currency).Kennzeichen, prefix));
            return vc;
        }

        protected static ValidationError CheckLvKenndatenLvCode(string s, string prefix)
        {
            return new ValidationError(IsType60String(s) ? "" : "LV - Code muss zwischen 1 und 60 Zeichen lang sein", prefix);
        }

        protected static ValidationError CheckLvKenndatenVorhaben(string s, string prefix)
        {
            return new ValidationError(IsType60String(s) ? "" : "Vorhaben muss zwischen 1 und 60 Zeichen lang sein", prefix);
        }

        protected static ValidationError CheckLvKenndatenBezeichnung(string s, string prefix)
        {
            return new ValidationError(IsType60String(s) ? "" : "Bezeichnung muss zwischen 1 und 60 Zeichen lang sein", prefix);
        }

        protected static ValidationError CheckAuftraggeber(ContactInfoFirma kf, ContactInfoPerson kp, string prefix)
        {
            return new ValidationError(kf.IsEmpty() && kp.IsEmpty() ? "Für den Auftraggeber muss eine Kontaktperson oder eine Firma angegeben werden" : "", prefix);
        }

        protected static ValidationError CheckAuftragnehmer(ContactInfoFirma kf, ContactInfoPerson kp, string prefix)
        {
            return new ValidationError(kf.IsEmpty() && kp.IsEmpty() ? "Für den Auftragnehmer muss eine Kontaktperson oder eine Firma angegeben werden" : "", prefix);
        }

        protected static ValidationError CheckAuftragscode(string s, bool required, string prefix)
        {
            var vc = new ValidationError { Prefix = prefix };

            // Both operands of the non-short-circuit & are evaluated, but the result is the same
            // as with &&: an error only when the code is empty and required.
            if (string.IsNullOrEmpty(s) & required)
            {
                vc.AppendErrorMessage("Auftrags - Code fehlt!");
            }

            return vc;
        }

        /// <summary>
        /// The text must parse as an int between 1 and 999. Example: "0" and "1000" fail, "12"
        /// passes, and a value that is not a number fails at the parse.
        /// </summary>
        public static ValidationError CheckZusatzangebotsLvNummer(string n, string prefix)
        {
            var vc = new ValidationError { Prefix = prefix };
            var failed = !int.TryParse(n, out var i);
            if (!failed) failed = i is < 1 or > 999;
            if (failed) vc.AppendErrorMessage("Zusatzangebots-LV-Nummer ungültig!");

            return vc;
        }

        /// <summary>
        /// Only KeinePreisanteile and ZweiPreisanteile are accepted; any other mode returns a fixed
        /// error at once. A null name set passes. For every index below the mode's int value,
        /// Validation requires a name of 1 to 10 characters. Correction builds a new name set,
        /// turning an empty name into "P" and cutting a longer one to 10 characters, and assigns it
        /// back through the ref parameter.
        /// </summary>
        public static ValidationError CheckPreisanteile(ref PreisanteilNames pas, PreisanteileMode pm, string prefix, ValidatorMode mode = ValidatorMode.Validation)
        {
            if (pm != PreisanteileMode.KeinePreisanteile && pm != PreisanteileMode.ZweiPreisanteile)
            {
                return new ValidationError($"Bei dieser Norm sind nur keine, oder zwei Preisanteile möglich", "ÖNORM A2063 Einschränkung: ", ErrorType.Error);
            }

            //Ignore Overflow err ohne PAs
            var vc = new ValidationError { Prefix = prefix };
            if (pas == null)
            {
                return vc;
            }

            //Validation Mode
            for (var i = 0; i < pas.Length; i++)
            {
                if ((int) pm > i)
                {
                    vc.IsAutoCorrectable = true;
                    vc.AppendErrorMessage(string.IsNullOrEmpty(pas[i]) || pas[i].Length > 10 ? $"Preisanteil ´{i + 1} muss zwischen 1 und 10 Zeichen lang sein" : "");
                }
            }

            //Correction Mode
            if (mode == ValidatorMode.Correction)
            {
                var pa = new PreisanteilNames();
                for (var i = 0; i < pas.Length; i++)
                {
                    // Names at or above the mode's count are copied unchanged into the new set.
                    var pa_tmp = pas[i];
                    if ((int) pm > i)
                    {
                        if (pas[i].Length == 0)
                        {
                            pa_tmp = "P";
                            // Each correction replaces vc, so only the last corrected name is
                            // reported. Example: names "" and "Lohnanteil_X" become "P" and
                            // "Lohnanteil", and only the shortening is reported.
                            vc = new ValidationError(
                                "Die leere Preisanteilbezeichnung wurde auf 'P' gesetzt!",
                                prefix, ErrorType.Information);
                        }
                        else if (pas[i].Length > 10)
                        {
                            pa_tmp = pas[i].Substring(0, 10);
                            vc = new ValidationError($"Die Preisanteilbezeichnung {pas[i]} wurde auf {pa_tmp} verkürzt!",
                                prefix, ErrorType.Information);
                        }
                    }

                    pa[i] = pa_tmp;
                }

                pas = pa;
            }

            return vc;
        }

        protected static ValidationError CheckCurrencyKennzeichen(string s, string prefix)
        {
            // The currency code must be exactly three characters long.
            return new ValidationError((string.IsNullOrEmpty(s) || s.Length != 3) ? "Dreibuchstabiges Währungskürzel nach ISO 4217 benötigt!" : "", prefix);
        }

        /// <summary>
        /// Zuordnungszeichen on any LeistungsPosition require at least one Variantengruppe. Each
        /// Variantenzusammenstellung needs a Bezeichnung of 1 to 60 characters, which Correction
        /// sets to the group's Nummer when empty or cuts to 60. A group without assignments is an
        /// error, and in Correction it is removed.
        /// </summary>
        private ErrorDataCollection CheckVariantengruppen(VariantengruppeCollection vgList, PositionCollection projectPositions, string prefix)
        {
            var vc = new ErrorDataCollection();
            var removeVg = new VariantengruppeCollection();

            if (vgList.Count == 0 && projectPositions.Any(pos => pos is LeistungsPosition {Zuordnungszeichen.Length: > 0}))
            {
                AppendError(vc,
                    new ValidationError(
                        "Es müssen Variantengruppen definiert werden, da Sie Zuordnungszeichen in der Ausschreibung verwenden. Sie können dies im Modul Ausschreibung unter 'Bearbeiten -> Variantenzusammenstellungen' tun. Alternativ wählen Sie 'Variantengruppen ignorieren'!",
                        prefix));
            }

            foreach (var vg in vgList.Where(v => v.VarType == VarType.VarZusammenstellung))
            {
                var ve = CheckVariantengruppenBezeichnungVarZz(vg.Bezeichnung, prefix);
                ve.IsAutoCorrectable = true;
                if (!ve.IsEmpty())
                {
                    if (Mode == ValidatorMode.Correction)
                    {
                        if (string.IsNullOrEmpty(vg.Bezeichnung))
                        {
                            vg.Bezeichnung = vg.Nummer;
                            ve = new ValidationError($"Die Bezeichnung der Variantengruppenzusammenstellung {vg.Nummer} wurde auf {vg.Nummer} gesetzt!", prefix, ErrorType.Information);
                        }
                        else if (vg.Bezeichnung.Length > 60)
                        {
                            vg.Bezeichnung = vg.Bezeichnung.Substring(0, 60);
                            ve = new ValidationError("Die Bezeichnung der Variantengruppenzusammenstellung " + vg.Nummer + " wurde auf 60 Zeichen verkürzt!", prefix, ErrorType.Information);

                        }
                    }
                    AppendError(vc, ve);
                }

                //remove wenn keine varianten
                if (vg.ZzVarDictionary.Count == 0)
                {
                    var ive = new ValidationError("Variantengruppe " + vg.Nummer + " hat keine Zuordnungen!", prefix, ErrorType.Error, true);
                    if (Mode == ValidatorMode.Correction)
                    {
                        // Groups are only collected here and removed after the loop, so vgList is
                        // not changed while the Where over it is being enumerated.
                        removeVg.Add(vg);
                        ive = new ValidationError("Variantengruppe " + vg.Nummer + " wurde entfernt!", prefix, ErrorType.Information);
                    }

                    AppendError(vc, ive);
                }
            }

            foreach (var vg in removeVg)
            {
                vgList.Remove(vg);
            }

            return vc;
        }

        public override ValidationError CheckVariantengruppenBezeichnungVarZz(string bezeichnung, string prefix)
        {
            return new ValidationError(IsType60String(bezeichnung) ? "" : "Variantengruppen-Bezeichnung muss zwischen 1 und 60 Zeichen lang sein", prefix);
        }

        public override ValidationError CheckLeistungsteilNummer(string ltNr, string prefix)
        {
            var vc = new ValidationError { Prefix = prefix };

            // The Leistungsteil must parse as a short between 1 and 99. Example: "07" passes,
            // "100" is out of range, and "A" is not a number.
            if (!short.TryParse(ltNr, out var i))
            {
                vc.AppendErrorMessage("Leistungsteil muss eine Zahl sein!");
            }
            else if (i > 99 || i < 1)
            {
                vc.AppendErrorMessage("Leistungsteil muss zwischen 1 und 99 liegen!");
            }

            return vc;
        }

        public override ValidationError CheckLeistungsteilBezeichnung(string bezeichnung, string prefix)
        {
            var vc = new ValidationError { IsAutoCorrectable = true, Prefix = prefix };

            // The Bezeichnung is optional; only a length above 60 characters fails.
            if (!IsType60String(bezeichnung, true))
            {
                vc.AppendErrorMessage("Leistungsteilbezeichnung darf maximal 60 Zeichen beinhalten");
            }

            return vc;
        }

        /// <summary>
        /// In Correction a Bezeichnung longer than 60 characters is cut to 60 through the ref
        /// parameter and an Information is returned. In Validation the check is delegated to the
        /// two-argument overload. The Leistungsteil number appears in the prefix in both cases.
        /// </summary>
        public ValidationError CheckLeistungsteilBezeichnung(string ltNr, ref string bezeichnung)
        {
            var vc = new ValidationError();
            var pref = "LT " + ltNr + ":";

            if (Mode == ValidatorMode.Correction)
            {
                vc.Type = ErrorType.Information;
                switch (bezeichnung)
                {
                    case var _ when bezeichnung != null && bezeichnung.Length > 60:
                    {
                        bezeichnung = bezeichnung.Substring(0, 60);
                        vc = new ValidationError($"Leistungsteilbezeichnung wurde auf {60} Zeichen gesetzt ({bezeichnung})", pref, ErrorType.Information);
                        break;
                    }
                }
            }

            if (Mode == ValidatorMode.Validation)
            {
                vc = CheckLeistungsteilBezeichnung(bezeichnung, "LT " + ltNr + ": ");
            }

            return vc;
        }

        private static ValidationError CheckLeistungsteilWkBezeichnung(string s, WarenkorbTyp wt, string prefix)
        {
            var prefixText = "";
            // Festpreise need no Bezeichnung. All other types need 1 to 80 characters. The
            // returned entry is always built, with empty text when the value passes.
            if (wt != WarenkorbTyp.Festpreise && !IsType80String(s))
            {
                prefixText = "Warenkorb/Indexbezeichnung muss zwischen 1 und 80 Zeichen lang sein";
            }

            return new ValidationError(prefixText, prefix, ErrorType.Error, true);
        }

        private static ValidationError CheckLeistungsteilKategorie(string s, string prefix)
        {
            // The Kategorie is optional; only a length above 80 characters fails.
            return new ValidationError(IsType80String(s, true) ? "" : "Index-Kategorie darf maximal 80 Zeichen lang sein", prefix);
        }

        /// <summary>
        /// Checks the Zeichen and Bezeichnung of one Zuordnungszeichen, then the number and
        /// Bezeichnung of each of its Varianten, all under the prefix "ZZ xx: ".
        /// </summary>
        private ErrorDataCollection CheckZuordnungszeichen(ZuordnungsZeichen zz)
        {
            var vc = new ErrorDataCollection();
            var prefix = "ZZ " + zz.Zeichen + ": ";

            AppendError(vc, CheckZuordnungszeichenZeichen(zz.Zeichen, prefix));
            AppendError(vc, CheckZuordnungszeichenBezeichnung(zz.Bezeichnung, prefix));

            foreach (var variante in zz.Varianten)
            {
                AppendError(vc, CheckVariantennummer(variante.Number, VariantenNummerValidationMode.WahlPosVar, prefix));
                AppendError(vc, CheckVariantengruppenZeichenVarZusammenstellung(variante.Bezeichnung, prefix));
            }

            return vc;
        }

        public override ValidationError CheckZuordnungszeichenZeichen(string zz, string prefix)
        {
            var vc = new ValidationError { Prefix = prefix };

            // The Zeichen must have exactly two characters and pass IsKeyString. Both messages can
            // be added to the same entry. Example: "A1" passes.
            if (string.IsNullOrEmpty(zz) || zz.Length != 2)
            {
                vc.AppendErrorMessage("Zuordnungszeichen muss 2 Zeichen lang sein");
            }

            if (!IsKeyString(zz))
            {
                vc.AppendErrorMessage("Zuordnungszeichen darf nur Großbuchstaben und Ziffern beinhalten");
            }

            return vc;
        }

        public override ValidationError CheckZuordnungszeichenBezeichnung(string zzBezeichnung, string prefix)
        {
            return new ValidationError(IsType60String(zzBezeichnung, true) ? "" : "Die Bezeichnung des Zuordnungszeichen darf aus maximal 60 Zeichen bestehen", prefix);
        }

        public override ValidationError CheckAkzNumber(string number, string prefix)
        {
            // After the base check, the number may contain only the characters
            // IsKeyStringPunktBindestrich accepts and must be 1 to 30 characters long.
            var vc = base.CheckAkzNumber(number, prefix);
            const int length = 30;
            if (!IsKeyStringPunktBindestrich(number))
            {
                vc.AppendErrorMessage("Nummer darf nur Großbuchstaben, '-' , '.' und Zahlen beinhalten ");
            }

            if (number.Length is < 1 or > length)
            {
                vc.AppendErrorMessage($"Nummer muss zwischen 1 und {length} Zeichen lang sein!");
            }

            return vc;
        }

        public override ValidationError CheckAkzBezeichnung(string text, string prefix)
        {
            var vc = new ValidationError { Prefix = prefix };

            // The Bezeichnung is required and may have at most 60 characters.
            if (!IsType60String(text))
            {
                vc.AppendErrorMessage("Bezeichnung muss zwischen 1 und 60 Zeichen lang sein!");
            }

            return vc;
        }

        private static bool IsLangtextWithoutGrafik(string s)
        {
            var doc = new XmlDocument();
            // Wrapping the text in an <x> element lets a fragment with several top-level nodes
            // parse as one document. The text must be well-formed XML once wrapped, otherwise
            // setting InnerXml throws an XmlException.
            doc.InnerXml = "<x>" + s + "</x>";
            // The //img path finds an image at any depth, so one image anywhere makes the text
            // fail.
            var allImages = doc.SelectSingleNode("//img");

            return allImages == null;
        }

        private static bool IsValidUri(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return false;

            if (Uri.TryCreate(s, UriKind.Absolute, out var u))
            {
                if (u.Scheme == Uri.UriSchemeHttp || u.Scheme == Uri.UriSchemeHttps)
                {
                    return true;
                }
            }

            if (!s.Contains("://") && Uri.TryCreate("http://" + s, UriKind.Absolute, out u))
            {
                if (u.Scheme == Uri.UriSchemeHttp || u.Scheme == Uri.UriSchemeHttps)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Created once and shared by all calls; the accessor below is how CheckMengenberechnung
        /// reaches it.
        /// </summary>
        private static readonly Regex VariablenBezeichnungRegex = new("^[A-Za-z_][0-9A-Za-z_]*$");
        private static Regex VariablenBezeichnung() => VariablenBezeichnungRegex;

        /// <summary>
        /// Accepts one or more characters that are uppercase A–Z, digits, space, dot or hyphen;
        /// used for Leistungsbuch Kennungen.
        /// </summary>
        private static readonly Regex GrossbuchstabeZahlBindePunktRegex = new("^[A-Z0-9 .-]+$");
        private static Regex GrossbuchstabeZahlBindePunkt() => GrossbuchstabeZahlBindePunktRegex;
    }
}
