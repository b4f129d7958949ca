/*
 * Re-imports an A2063 invoice data carrier into an existing billing project and builds a new
 * AbreProjectData from it. The constructor fills the import parameters and creates the result
 * object. ReadRechnung then runs the steps in a fixed order: header checks, Kenndaten, a walk over
 * the invoice structure (HG, OG, LG or free) that checks each position against the LV, the AKZ
 * list, and last the measurement sheets. Positions that the sheets reference but the LV lacks can
 * be collected in UnknownPositions and then inserted. Each sheet's lines are read twice, once into
 * the sheet itself and once into a combined "Total" sheet, so that a formula using a variable
 * defined on another sheet can be resolved through _referenceMap. The walkers share
 * _currentHg/_currentOg and the current HG, OG and LB fields on _ip. Every message goes through
 * SendError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations;
using LanbeVio.Logics;
using AVAAbrechnung.Logics;
using static LanbeVio.FileOperations.Dtr.ImportParams;
using static AVAAbrechnung.Logics.LogicAbrePos;

namespace AVAAbrechnung.FileOperations
{
    /// <summary>
    /// Binds one invoice carrier to the project data it is matched against. ReadRechnung fills
    /// _newAbreData and UnknownPositions, and nothing in this class resets them between calls on
    /// the same instance.
    /// </summary>
    public class ReImportA2063
    {
        /// <summary>
        /// Receives every message. SendError both reports to it and raises it through OnError.
        /// </summary>
        private readonly AvaError _ae;
        private readonly RechnungA2063 _rechnungA2063;
        private readonly LanbeVio.Config.ProjectConfig _prjConfig;
        /// <summary>
        /// The existing project (LV) data. Positions, groups, AKZ and LZ are looked up here first,
        /// and unknown positions are inserted here, not into the result.
        /// </summary>
        private readonly AbreProjectData _abreData;
        private readonly LanbeVio.Logics.Validator.A2063Validator _validator;
        private readonly ImportParamsRechnung _ip;
        private readonly LanbeVio.DataControl _dc;

        /// <summary>
        /// The result of ReadRechnung. It starts with the same AzCol and Leistungsteile collection
        /// objects as _abreData and an empty sheet collection.
        /// </summary>
        private readonly AbreProjectData _newAbreData;
        /// <summary>
        /// Positions that the sheets reference but that exist in neither data set. ToMblPosition
        /// adds to it only when ImportUnknownPositions is set, and the entries are AbrePosition
        /// objects.
        /// </summary>
        public readonly PositionCollection UnknownPositions;
        /// <summary>
        /// The HG and OG currently being walked. The lookups assign them only when the number is
        /// found, so an unknown number leaves the previous group in place.
        /// </summary>
        private Hauptgruppe _currentHg;
        private Obergruppe _currentOg;
        /// <summary>
        /// Maps each formula line of a sheet to the same input line read into the Total sheet. It
        /// is rebuilt in ReadListAmBl and read by ReplaceMissingVars.
        /// </summary>
        private Dictionary<IMblFormel,IMblFormel> _referenceMap;

        /// <summary>
        /// Uses the carrier's metadata, content and invoice type to fill the short info and RType
        /// of ip before any reading starts.
        /// </summary>
        public ReImportA2063(LanbeVio.DataControl dc, AbreProjectData abreData, ImportParamsRechnung ip, RechnungA2063 r, AvaError ae)
        {
            _rechnungA2063 = r;

            _ip = ip;
            _ip.ShortInfo.FromMetadata(r.md);
            _ip.ShortInfo.InhaltFromRechnung(r);
            _ip.RType = r.art;
            _dc = dc;
            _ae = ae;
            _validator = new LanbeVio.Logics.Validator.A2063Validator(_dc, _ae);

            // When ip has no ProjectConfig, ??= stores a new one in ip. ip and this instance then
            // hold the same object, and ToLvKenndaten later changes its Preisanteile settings.
            _prjConfig = _ip.ProjectConfig ??= new LanbeVio.Config.ProjectConfig(_dc.Config);
            UnknownPositions = new LanbeVio.DataTypes.Pos.PositionCollection();

            _abreData = abreData;

            // The new data shares the AzCol and Leistungsteile references with the LV data. Only
            // AmBlCol starts empty here.
            _newAbreData = new AbreProjectData()
            {
                AzCol = _abreData.AzCol,
                AmBlCol = new AbreAmBlCollection(),
                Leistungsteile = _abreData.Leistungsteile
            };
        }

        /// <summary>
        /// Uses the ip argument for the AZ check and the header values. The header check and the
        /// structure walkers read and write the _ip field set in the constructor. Every abort path
        /// returns null after an information message.
        /// </summary>
        public AbreProjectData ReadRechnung(ImportParamsRechnung ip)
        {
            if (ip.SelectedAz == null)
            {
                SendError(ip.FilePath, MsgTypeId.Information, "AZ muss ausgewählt werden!");
                return null;
            }

            // Only emits warnings or information and never stops the import. It may set
            // Angebotsbezug on the current _newAbreData.Kenndaten.
            ValidateOnReHeaderInfo();

            foreach (A2063ReservedVariables.Meldung a2063Msg in A2063ReservedVariables.Process(_rechnungA2063))
            {
                SendError(a2063Msg.Prefix, a2063Msg.Type, a2063Msg.Format, a2063Msg.Args);
            }

            // Keeps the Angebotsbezug that ValidateOnReHeaderInfo may have set, because the next
            // line replaces the whole Kenndaten object. For example, a differing Preisbasis sets
            // Angebotsfrist here, and that value survives on the new Kenndaten.
            var angebotsbezug = _newAbreData.Kenndaten.Angebotsbezug;
            _newAbreData.Kenndaten = ToLvKenndaten(_rechnungA2063.kd, _prjConfig);
            _newAbreData.Kenndaten.Angebotsbezug = angebotsbezug;

            // Only invoices with a body carry Leistungsteile, conversion percentages, header
            // dates, a structure and taxes. Otherwise the code skips straight to the AKZ and
            // sheets.
            if (_rechnungA2063 is RechnungA2063MitBody rechnung)
            {
                // Replaces the shared collection with the carrier's list, so from here on
                // _newAbreData no longer shares Leistungsteile with _abreData. This must run
                // before ToUmrechnungsprozente, which looks up and adds Leistungsteile in this
                // list.
                _newAbreData.Leistungsteile = Helper.ToLeistungsteilCollection(rechnung.hd.listLt, _prjConfig.Preisanteile);
                _newAbreData.Umrechnungsprozente = ToUmrechnungsprozente(rechnung.hd.listPP);

                // DateTime.MinValue in the carrier means no invoice date and becomes an empty
                // AvaDateTime.
                ip.RechnungsDatumDtr = (DateTime)rechnung.hd.rechnungsdatum != DateTime.MinValue ? new AvaDateTime((DateTime)rechnung.hd.rechnungsdatum) : new AvaDateTime();
                ip.RechnungsNumberIntern = rechnung.hd.rechnungsnummer;
                ip.RechnungsNumberExtern = rechnung.hd.fremdbelegnummer;
                ip.Kommentar = rechnung.hd.kommentar;

                // The warning applies only to Abschlags and Teilschluss invoices. It needs the AZ
                // to have an Abschlagsrechnung with a valid date that differs from the carrier
                // date.
                if ((ip.RType == RechnungsartA2063.AbschlagsRechnung || ip.RType == RechnungsartA2063.TeilschlussRechnung) && 
                    ip.SelectedAz.Abschlagsrechnung != null && ip.SelectedAz.Abschlagsrechnung.Rechnungsdatum.IsValid() && 
                    !ip.RechnungsDatumDtr.IsEqual(ip.SelectedAz.Abschlagsrechnung.Rechnungsdatum, false)
                    )
                {
                    SendError("Rechnungsdatum", MsgTypeId.Warning, "Das Rechnungsdatum {0} im Datenträger unterscheidet sich vom Rechnungsdatum des AZ ({1})",
                        ip.RechnungsDatumDtr.ToShortDateString(), ip.SelectedAz.Abschlagsrechnung.Rechnungsdatum.ToShortDateString());
                }

                // The carrier's structure must match the LV. HG needs Hauptgruppen. OG needs no
                // Hauptgruppen and at least one Obergruppe. LG needs neither. Frei is not checked.
                // A mismatch returns null before any position or sheet is read.
                if (rechnung.ri.gliederung == RechnungsGliederungA2063.Hg)
                {
                    if (_abreData.Hauptgruppen.Count == 0)
                    {
                        SendError(ip.FilePath, MsgTypeId.Information, "Rechnungsdatenträger hat HG-Gliederung, das LV aber keine Hauptgruppen!");
                        return null;
                    }

                    ReadHgRechnungsInhalt();
                }
                else if (rechnung.ri.gliederung == RechnungsGliederungA2063.Og)
                {
                    if (_abreData.Hauptgruppen.Count > 0)
                    {
                        SendError(ip.FilePath, MsgTypeId.Information, "Rechnungsdatenträger hat OG-Gliederung, das LV hat aber Hauptgruppen!");
                        return null;
                    }

                    if (_abreData.Obergruppen.Count == 0)
                    {
                        SendError(ip.FilePath, MsgTypeId.Information, "Rechnungsdatenträger hat OG-Gliederung, das LV aber keine Obergruppen!");
                        return null;
                    }

                    ReadOgRechnungsInhalt();
                }
                else if (rechnung.ri.gliederung == RechnungsGliederungA2063.Lg)
                {
                    if (_abreData.Hauptgruppen.Count > 0)
                    {
                        SendError(ip.FilePath, MsgTypeId.Information, "Rechnungsdatenträger hat LG-Gliederung, das LV hat aber Hauptgruppen!");
                        return null;
                    }

                    if (_abreData.Obergruppen.Count > 0)
                    {
                        SendError(ip.FilePath, MsgTypeId.Information, "Rechnungsdatenträger hat LG-Gliederung, das LV hat aber Obergruppen!");
                        return null;
                    }

                    ReadLgRechnungsInhalt();
                }
                else if (rechnung.ri.gliederung == RechnungsGliederungA2063.Frei)
                {
                    ReadPosFreiRechnungsInhalt();
                }

                _ip.ShortInfo.GliederungFromReGliederung(rechnung.ri.gliederung);

                // Replaces the AZ's global auxiliary calculation with the carrier's one, read with
                // an empty graphics table.
                if (rechnung.hd?.hb !=null)
                {
                    ip.SelectedAz.GlobalHilfsberechnung = FromHilfsberechnungA2063(rechnung.hd.hb, new SortedDictionary<string, GrafikElementA2063>(), new List<string>(), ip.SelectedAz, _ae);
                }

                if (_rechnungA2063 is TeilschlussRechnungA2063 tsr)
                {
                    _ip.Tsr = ToTeilschlussrechnung(tsr);
                }

                if (rechnung.ri.ustanteile != null)
                {
                    // Tax rates that appear in the carrier's ust shares are passed to
                    // Helper.AddMissingTaxes together with the project's tax list.
                    Helper.AddMissingTaxes(rechnung.ri.ustanteile, _prjConfig.Taxes, _dc.ConfigPrg.UiP, _ae);
                }
            }

            // Built for every invoice, with or without a body. It must exist before ReadListAmBl,
            // because ToMblPosition looks up AKZ in _newAbreData.AkzCol.
            _newAbreData.AkzCol = Helper.ToAkzCollection(_rechnungA2063.listAkz, _validator, _ae);
            // The sheets are read after the structure walk. UnknownPositions is filled only here,
            // so the insertion below must follow this call.
            _newAbreData.AmBlCol = ReadListAmBl(ip.SelectedAz);


            // Inserts the collected unknown positions into the LV data, then gives each one the
            // target Leistungsbuch mapped for its HG/OG numbers.
            if (_ip.ImportUnknownPositions)
            {
                PosInserterAbre pi = new PosInserterAbre(_dc, _ae, _abreData);
                foreach (Position unknownPosition in UnknownPositions)
                {
                    pi.InsertAbrePositionByAbrePosition(unknownPosition as AbrePosition, true);
                    unknownPosition.Leistungsbuch = _ip.LbMap[LbMapEntry.GetIndex(unknownPosition.Hauptgruppe?.Nummer, unknownPosition.Obergruppe?.Nummer)].LbTarget;
                }
            }

            return _newAbreData;
        }

        /// <summary>
        /// Turns the Teilschluss header into a Teilschlussrechnung: AR and TSR numbers plus three
        /// optional interval lists, each skipped when null. Every interval becomes a string pair.
        /// </summary>
        private Teilschlussrechnung ToTeilschlussrechnung(TeilschlussRechnungA2063 tsr)
        {
            Teilschlussrechnung tTsr = new Teilschlussrechnung(0, null, new LanbeVio.Config.Settings.SettingsRechnungStandard())
            {
                ArNumber = tsr.arnr,
                TsrNumber = tsr.nr
            };

            if (tsr.abgrenzungAkz != null)
            {
                foreach (TeilschlussRechnungA2063.AkzIntervall akzIntervall in tsr.abgrenzungAkz)
                {
                    tTsr.AkzPairs.Add(new Tuple<string, string>((string)akzIntervall.von, (string)akzIntervall.bis));
                }
            }

            if (tsr.abgrenzungLvPos != null)
            {
                foreach (TeilschlussRechnungA2063.LvPosIntervall lvPosIntervall in tsr.abgrenzungLvPos)
                {
                    // Position bounds become position indices without the Leistungsbuch part,
                    // built through ToPosIndexWithoutLb.
                    tTsr.PosIndexPairs.Add(new Tuple<string, string>(ToPosIndexWithoutLb(lvPosIntervall.von), ToPosIndexWithoutLb(lvPosIntervall.bis)));
                }
            }
            
            if (tsr.abgrenzungLZ != null)
            { 
                foreach (TeilschlussRechnungA2063.LeistungszeitraumIntervall leistungszeitraumIntervall in tsr.abgrenzungLZ)
                {
                    // Leistungszeitraum bounds are kept in their ToString6 text form.
                    tTsr.LzPairs.Add(new Tuple<string,string>(leistungszeitraumIntervall.von.ToString6(), leistungszeitraumIntervall.bis.ToString6()));
                }
            }

            return tTsr;
        }

        /// <summary>
        /// Resolves HG and OG by number in _newAbreData and passes null for either when it is not
        /// found. Missing LG, ULG and item numbers become empty strings.
        /// </summary>
        string ToPosIndexWithoutLb(LvPosNummerA2063 lvp)
        {
            Hauptgruppe hg = _newAbreData.Hauptgruppen.FirstOrDefault(h => h.Nummer == lvp.Hg);

            // An OG matches only if it has no parent HG or its parent has the requested HG number,
            // so equal OG numbers under different HGs are kept apart.
            Obergruppe og = _newAbreData.Obergruppen.FirstOrDefault(o => o.Nummer == lvp.Og && (o.HauptgruppeParent == null || o.HauptgruppeParent.Nummer == lvp.Hg));

            PositionsIndexClass pos = new PositionsIndexClass(hg, og, null, lvp.Lg ?? "", lvp.Ulg ?? "")
            {
                Grundpositionsnummer = lvp.Gtnr ?? "",
                Folgepositionsnummer = lvp.Ftnr ?? ""
            };
            return pos.PosIndexWithoutLb;
        }

        /// <summary>
        /// Produces one entry per pair of percentage block and Leistungsteil, each with its block's
        /// start date. A null list gives an empty collection. For example, two blocks each listing
        /// Leistungsteile 1 and 2 give four entries.
        /// </summary>
        private UmrechnungsprozenteCollection ToUmrechnungsprozente(List<PPA2063> ppList)
        {
            UmrechnungsprozenteCollection ppCol = new UmrechnungsprozenteCollection();

            if (ppList == null)
                return ppCol;

            foreach (PPA2063 pp in ppList)
            {
                foreach (PPA2063.Leistungsteil ppEntry in pp.leistungsteile)
                {
                    UmrechnungsprozenteEntry umrechnung = new UmrechnungsprozenteEntry
                    {
                        StartDate = new AvaDateTime((DateTime)pp.beginndatum)
                    };

                    // Leistungsteile are keyed by two-digit text, for example nr 3 becomes "03".
                    string ltNumber = ppEntry.nr.ToString("00");
                    // An unknown Leistungsteil is added as "Unbekannt" with a warning, so the
                    // indexer on the following line always finds it.
                    if (!_newAbreData.Leistungsteile.Contains(ltNumber))
                    {
                        _newAbreData.Leistungsteile.Add(new Leistungsteil(ppEntry.nr, "Unbekannt"));
                        SendError("Leistungsteile", MsgTypeId.Warning, "Umrechnungsprozente für unbekannten Leistungsteil {0} hinzugefügt!", ltNumber);
                    }

                    umrechnung.ReferenceLt = _newAbreData.Leistungsteile[ltNumber];
                    // Percentages are stored 1-based: up[0] goes to slot 1, up[1] to slot 2, and
                    // so on.
                    for (int i = 0; i < ppEntry.up.Length; i++)
                    {
                        umrechnung.SetUrProzent(i + 1, (decimal)ppEntry.up[i]);
                    }

                    ppCol.Add(umrechnung);
                }
            }
            return ppCol;
        }

        /// <summary>
        /// Compares the carrier's invoice numbers with the next free numbers of the LV data and
        /// compares the LV dates with the carrier dates. Everything here is a warning or
        /// information only.
        /// </summary>
        private void ValidateOnReHeaderInfo()
        {
            // Returns the next free number per invoice kind. The third kind is not checked here.
            LogicRechnung.GetNextRechnungCount(_abreData, out int abchlag, out int teilschluss, out _, out int regie);


            if (_rechnungA2063 is TeilschlussRechnungA2063 tsr)
            {
                // A Teilschluss invoice needs an existing Abschlagsrechnung in the selected AZ. If
                // there is none, only information is sent and reading goes on.
                if (_ip.SelectedAz.Abschlagsrechnung == null)
                {
                    SendError("Teilschlussrechnung", MsgTypeId.Information, "Teilschlussrechnung kann nicht eingelesen werden, da im aktuellen AZ noch keine Abschlagsrechnung existiert!");
                }
                else
                {
                    if (_ip.SelectedAz.Abschlagsrechnung.ArNumber != tsr.arnr)
                        SendError("Teilschlussrechnung", MsgTypeId.Warning, "Aktuelle Abschlagsrechnungsnummer ({0}) unterscheidet sich von Abschlagsrechnungsnummer der Teilschlussrechnung auf dem OnRe-Datenträger ({1})", _ip.SelectedAz.Abschlagsrechnung.ArNumber, tsr.arnr);
                }

                // A lower number than the next free one is reported as already present, a higher
                // one as different, and an equal one gives no message. For example, with next free
                // 3, carrier number 2 warns "bereits vorhanden" and carrier number 5 warns that it
                // differs.
                if (teilschluss != tsr.nr)
                {
                    if (tsr.nr < teilschluss)
                    {
                        SendError("Teilschlussrechnung", MsgTypeId.Warning, "Die Teilschlussrechnungsnummer vom OnRe-Datenträger ({0}) ist bereits vorhanden!", tsr.nr);
                    }
                    else
                    {
                        SendError("Teilschlussrechnung", MsgTypeId.Warning, "Die nächste freie Teilschlussrechnungsnummer ({0}) unterscheidet sich von Rechnungsnummer auf dem OnRe-Datenträger ({1})", teilschluss, tsr.nr);
                    }
                }
            }

            if (_rechnungA2063 is RegieRechnungA2063 regieRechnung && regieRechnung.nr != regie)
            {
                if (regieRechnung.nr < regie)
                {
                    SendError("Regierechnung", MsgTypeId.Warning, "Die Regierechnungsnummer vom OnRe-Datenträger ({0}) ist bereits vorhanden!", regieRechnung.nr);
                }
                else
                {
                    SendError("Regierechnung", MsgTypeId.Warning, "Die nächste freie Regierechnungsnummer ({0}) unterscheidet sich von Rechnungsnummer auf dem OnRe-Datenträger ({1})", regie, regieRechnung.nr);
                }
            }

            if (_rechnungA2063 is AbschlagsRechnungA2063 abschlag && abchlag != abschlag.nr)
            {
                if (abschlag.nr < abchlag)
                {
                    SendError("Abschlagsrechnung", MsgTypeId.Warning, "Die Abschlagsrechnungsnummer vom OnRe-Datenträger ({0}) ist bereits vorhanden!", abschlag.nr);
                }
                else
                {
                    SendError("Abschlagsrechnung", MsgTypeId.Warning, "Die nächste freie Abschlagsrechnungsnummer ({0}) unterscheidet sich von Rechnungsnummer auf dem OnRe-Datenträger ({1})", abchlag, abschlag.nr);
                }
            }

            if (_rechnungA2063 != null)
            {
                // Preisbasis is checked first. When it differs, Angebotsbezug becomes
                // Angebotsfrist and the method returns, so Angebotsfrist is then not compared at
                // all.
                DatumA2063 lvPriceDateInRechnung = _rechnungA2063.kd.Preisbasis;
                DatumZeitA2063 lvSendingDate = _rechnungA2063.kd.Angebotsfrist;

                if (!DatumA2063.IsEmpty(lvPriceDateInRechnung))
                {
                    // Compares against the LV date even when that date is not valid. The IsValid
                    // check below only chooses which message is sent.
                    if (((DateTime)lvPriceDateInRechnung).CompareTo(_abreData.Kenndaten.PreisbasisDate.ToDateTime()) != 0)
                    {
                        if (_abreData.Kenndaten.PreisbasisDate.IsValid())
                        {
                            SendError("Preisbasis", MsgTypeId.Warning, "Preisbasis LV ({0}) unterscheidet sich von Angabe aus OnRe-Datenträger ({1})",
                                _abreData.Kenndaten.PreisbasisDate.ToShortDateString(), ((DateTime)lvPriceDateInRechnung).ToShortDateString());
                        }
                        else
                        {
                            SendError("Preisbasis", MsgTypeId.Warning, "Angabe aus OnRe-Datenträger: {0}, im LV nicht gesetzt!",
                                ((DateTime)lvPriceDateInRechnung).ToShortDateString());
                        }

                        // _newAbreData.Kenndaten is only set later in ReadRechnung; this
                        // value is carried over to the new Kenndaten there.
                        _newAbreData.Kenndaten.Angebotsbezug = LvAngebotsbezug.Angebotsfrist;

                        return;
                    }
                }

                if (!DatumZeitA2063.IsEmpty(lvSendingDate))
                {
                    if (((DateTime)lvSendingDate).CompareTo(_abreData.Kenndaten.AngebotsfristDate.ToDateTime()) != 0)
                    {
                        if (_abreData.Kenndaten.AngebotsfristDate.IsValid())
                        {
                            SendError("Angebotsfrist", MsgTypeId.Warning, "Angebotsfrist von LV ({0}) unterscheidet sich von Angabe aus OnRe-Datenträger ({1})",
                                _abreData.Kenndaten.AngebotsfristDate.ToShortDateString(), ((DateTime)lvSendingDate).ToShortDateString());
                        }
                        else
                        {
                            SendError("Angebotsfrist", MsgTypeId.Warning, "Angabe aus OnRe-Datenträger: {0}, im LV nicht gesetzt!",
                                ((DateTime)lvSendingDate).ToShortDateString());
                        }

                        // Reached only if Preisbasis is empty or equal. A differing Angebotsfrist
                        // sets Angebotsbezug to Angebotsdatum. If neither date differs,
                        // Angebotsbezug is left untouched.
                        _newAbreData.Kenndaten.Angebotsbezug = LvAngebotsbezug.Angebotsdatum;
                    }
                }
            }
        }

        /// <summary>
        /// Returns quietly if the carrier is not an HG invoice. For each HG it sets the current HG
        /// number on _ip and the HG object when the LV has it, then walks that HG's OGs.
        /// </summary>
        private void ReadHgRechnungsInhalt()
        {
            if (_rechnungA2063 is not RechnungA2063MitBody rechnung || rechnung.ri is not HgRechnungA2063 hgRechnung)
                return;

            foreach (RechnungsHgA2063 rechnungsHg in hgRechnung.listHg)
            {
                _ip.CurrentHg = rechnungsHg.Nummer.Hg;
                string hgIdx = Hauptgruppe.GetIndex(_ip.CurrentHg);
                if (_abreData.Hauptgruppen.Contains(hgIdx))
                    _currentHg = _abreData.Hauptgruppen[hgIdx];

                ReadOgs(rechnungsHg.listOg);
            }
        }
        /// <summary>
        /// The OG walk starts without setting an HG, so _currentHg keeps whatever it held before,
        /// which is null on a fresh instance.
        /// </summary>
        private void ReadOgRechnungsInhalt()
        {
            if (_rechnungA2063 is not RechnungA2063MitBody rechnung || rechnung.ri is not OgRechnungA2063 ogRechnung)
                return;

            ReadOgs(ogRechnung.listOg);
        }
        /// <summary>
        /// The LG invoice has one header for all its LGs. The current Leistungsbuch comes from that
        /// header before the LGs are walked.
        /// </summary>
        private void ReadLgRechnungsInhalt()
        {
            if (_rechnungA2063 is not RechnungA2063MitBody rechnung || rechnung.ri is not LgRechnungA2063 lgRechnung)
                return;

            _ip.CurrentLb = Helper.LbKenndatenToCurrentLb(lgRechnung.hdr.lb, lgRechnung.hdr.elb, lgRechnung.hdr.svb, _ip, _ae);

            ReadLgs(lgRechnung.listLg, lgRechnung.hdr);
        }
        /// <summary>
        /// Free structure: the positions are checked directly. ReadPositions then picks the current
        /// Leistungsbuch by its fallback rule.
        /// </summary>
        private void ReadPosFreiRechnungsInhalt()
        {
            if (_rechnungA2063 is not RechnungA2063MitBody rechnung || rechnung.ri is not PosFreiRechnungA2063 lgRechnung)
                return;

            ReadPositions(lgRechnung.listPos);
        }

        /// <summary>
        /// For each OG, sets the current OG number on _ip and the OG object, looked up with an
        /// index that includes _currentHg, then walks its LGs with the OG's header.
        /// </summary>
        private void ReadOgs(List<RechnungsOgA2063> ogs)
        {
            foreach (RechnungsOgA2063 rechnungsOg in ogs)
            {
                _ip.CurrentOg = rechnungsOg.Nummer.Og;
                string ogIdx = Obergruppe.GetIndex(_currentHg, _ip.CurrentOg);
                if (_abreData.Obergruppen.Contains(ogIdx))
                    _currentOg = _abreData.Obergruppen[ogIdx];

                ReadLgs(rechnungsOg.listLg, rechnungsOg.hdr);
            }
        }
        /// <summary>
        /// Re-resolves _currentOg by number and current HG in _newAbreData.Obergruppen and takes
        /// the current Leistungsbuch from the header. It then checks the positions of every ULG of
        /// every LG.
        /// </summary>
        private void ReadLgs(List<RechnungsLgA2063> lgs, OgHeaderA2063 hdr)
        {
            _currentOg = _newAbreData.Obergruppen.GetObergruppeByNumber(_ip.CurrentOg, _currentHg);

            _ip.CurrentLb = Helper.LbKenndatenToCurrentLb(hdr.lb, hdr.elb, hdr.svb, _ip, _ae);

            foreach (RechnungsLgA2063 rechnungsLg in lgs)
            {
                foreach (RechnungsUlgA2063 rechnungsUlg in rechnungsLg.listUlg)
                {
                    ReadPositions(rechnungsUlg.listPos);
                }
            }
        }

        /// <summary>
        /// Checks each carrier position against the LV and counts it. It does not create positions
        /// itself.
        /// </summary>
        private void ReadPositions(List<RechnungsPositionA2063> positions)
        {

            // Fallback when no Leistungsbuch was set: the current OG's Leistungsbuch if an OG
            // number and OG object are both present, otherwise the first Leistungsbuch used by
            // previous positions (null if there are none).
            if (_ip.CurrentLb == null)
                _ip.CurrentLb = _ip.CurrentOg != null && _currentOg != null ? _currentOg.Leistungsbuch : _ip.PreviousPositions.GetUsedLBs().FirstOrDefault();

            foreach (RechnungsPositionA2063 rechnungsPosition in positions)
            {
                // Null when the LB map has no entry for the position's HG/OG numbers.
                PositionsIndexClass idx = GetPosIndexFromNummer(rechnungsPosition.Nummer);

                // Reports an error when the index cannot be built or the position exists neither
                // in the LV nor among the unknown positions, but reading continues. On a fresh
                // instance UnknownPositions is still empty at this point, because it is filled
                // only while the sheets are read afterwards.
                if (idx == null || (!_abreData.Positions.Contains(idx.PosIndex) && !UnknownPositions.Contains(idx)))
                    SendError(idx?.PrintPrefix(false, "Z") ?? rechnungsPosition.Nummer.ToString(), MsgTypeId.Error, "Position existiert nicht im LV!");

                if (idx != null && _abreData.Positions.Contains(idx.PosIndex))
                {
                    if (_abreData.Positions[idx.PosIndex] is AbrePosition abrePosition)
                    {
                        // Leistungsteile are compared as text. A difference is warned about and
                        // recorded in LeistungsteilAdaptionMap under the position index.
                        if (rechnungsPosition.Leistungsteil.ToString() != abrePosition.Leistungsteil)
                        {
                            SendError(idx.PrintPrefix(false, "Z"), MsgTypeId.Warning, "Leistungsteil im Datenträger geändert! LV: {0} / Datenträger: {1}",
                                abrePosition.Leistungsteil, rechnungsPosition.Leistungsteil.ToString());

                            _ip.LeistungsteilAdaptionMap.Add(idx.PosIndex, rechnungsPosition.Leistungsteil.ToString());
                        }
                    }
                }

                // Counts every position whose index could be built, including those missing from
                // the LV.
                if (idx != null)
                    _ip.ShortInfo.PosCount++;
            }
        }

        /// <summary>
        /// Builds one AbreAmBl per carrier sheet and, in parallel, a combined "Total" sheet that
        /// holds every sheet's lines in sequence. In a second pass it fills in formula variables
        /// that a sheet uses but only another sheet defines.
        /// </summary>
        private AbreAmBlCollection ReadListAmBl(AuswertungsZeitraum currentAz)
        {
            _referenceMap = new Dictionary<IMblFormel, IMblFormel>();
            AbreAmBlCollection abreAmBlCollection = new AbreAmBlCollection();

            AbreAmBl total = new AbreAmBl("Total", currentAz);
            // Sheet re-referencing reports into this local collector, not into _ae.
            AvaError referenceError = new AvaError("Reference Error");
            // Running line numbers in the Total sheet: yHilf for auxiliary calculations and yBl
            // for measurement lines. They carry on across all sheets, while each sheet's own
            // counter restarts at 1.
            int yHilf = 1;
            int yBl = 1;

            foreach (AMBLA2063 amblImport in _rechnungA2063.listAMBL)
            {
                AbreAmBl abreAmBl = new AbreAmBl(amblImport.nr, currentAz) { AmBlName = amblImport.bezeichnung };
                List<string> usedGrafiken = new List<string>();

                if (amblImport.hilfsberechnungen != null)
                {
                    int lineCounter = 1;
                    List<MbLine> amBrLines = ReadZeileList(amblImport.hilfsberechnungen, abreAmBl.Hilfsberechnung, amblImport.grafiktabelle, usedGrafiken, ref lineCounter);
                    // Reads the same input lines a second time into the Total sheet, with an empty
                    // graphics table and a throwaway used-graphics list.
                    List<MbLine> amBrLinesFlat = ReadZeileList(amblImport.hilfsberechnungen, total.AmBr, new SortedDictionary<string, GrafikElementA2063>(), new List<string>(), ref yHilf);

                    // Both calls walk the same input list with the same conversion, so index i
                    // names the same input line in both results. Each formula pair is stored for
                    // ReplaceMissingVars.
                    for (int i = 0; i < amBrLines.Count; i++)
                    {
                        if (amBrLines[i] is IMblFormel mf1 && amBrLinesFlat[i] is IMblFormel mf2)
                        {
                            _referenceMap.Add(mf1, mf2);
                        }
                    }
                }
                if (amblImport.p_zeilen != null)
                {
                    int lineCounter = 1;
                    foreach (AMBLA2063.P_Zeile pLine in amblImport.p_zeilen)
                    {
                        // Every path of TryReadMblPosition returns true. A duplicate position is
                        // merged and not added again, but its following lines are still read and
                        // appended.
                        if (TryReadMblPosition(pLine, abreAmBl, ref lineCounter))
                        {
                            // Position lines go only into the sheet. Their sub-lines go into the
                            // sheet and, continuing at yBl, into the Total sheet.
                            List<MbLine> amBrLines = ReadZeileList(pLine.zeilen, abreAmBl.AmBr, amblImport.grafiktabelle ?? new(), usedGrafiken, ref lineCounter);
                            List<MbLine> amBrLinesFlat = ReadZeileList(pLine.zeilen, total.AmBr, new SortedDictionary<string, GrafikElementA2063>(), new List<string>(), ref yBl);

                            for (int i = 0; i < amBrLines.Count; i++)
                            {
                                if (amBrLines[i] is IMblFormel mf1 && amBrLinesFlat[i] is IMblFormel mf2)
                                {
                                    _referenceMap.Add(mf1, mf2);
                                }
                            }
                        }
                    }
                    abreAmBl.AmBr.ReReference(referenceError);
                }

                abreAmBlCollection.Add(abreAmBl);

                //Correct unused grafiken: insert them at the start of the block:
                if (amblImport.grafiktabelle != null)
                {
                    foreach (KeyValuePair<string, GrafikElementA2063> grafikElement in Enumerable.Reverse(amblImport.grafiktabelle))
                    {
                        if (!usedGrafiken.Contains(grafikElement.Key))
                        {
                            SendError(grafikElement.Value.Bezeichnung, MsgTypeId.Information, "Grafik(en) wurde am Anfang des Aufmaßblattes {0} eingefügt", abreAmBl.AmBlNumber);
                            MblAbreKommentar mbal = new MblAbreKommentar
                            {
                                KType = MblKommentar.KommentarType.IndividuellerAnhang
                            };
                            mbal.Ia.SetFromGrafiklink(grafikElement.Value);
                            abreAmBl.GetMb(MbType.ZusammenstellungAbrechnungsmengen).InsertLine(mbal, 0, true);
                        }
                    }
                }
            }

            // The Total sheet is re-referenced and calculated before the second pass, so its lines
            // have results when variables are copied from it. Errors go to throwaway collectors.
            total.ReReference(new AvaError("silent"));
            total.ReAssembleCalculate(MbType.Abrechnung, new AvaError("silent"), true);

            foreach (AbreAmBl abreAmBl in abreAmBlCollection)
            {
                // Variables visible in the summary calculation are the starting set for checking
                // this sheet's auxiliary lines.
                FormulaVariableCollection currentVariables = abreAmBl.GetCurrentVariables(MbType.ZusammenstellungAbrechnungsmengen, false, new AvaError("silent"));

                foreach (var hbLine in abreAmBl.Hilfsberechnung)
                {
                    // Only free formulas are checked for missing variables and patched from the
                    // Total sheet.
                    if (hbLine is IMblFormel mf && mf.Formula is FormelFrei)
                    {
                        ReplaceMissingVars(mf, total.AmBr, currentVariables, MbType.ZusammenstellungAbrechnungsmengen, abreAmBl.AmBlNumber);
                    }

                    string var = hbLine.GetVar(false);

                    if (!string.IsNullOrEmpty(var))
                    {
                        // After each line its own variable is added or overwritten with its
                        // result, so later lines of the same sheet see it.
                        currentVariables[var] = new FormulaVariable(var, hbLine.GetResult(false));
                    }
                }

                abreAmBl.Hilfsberechnung.ReReference(new AvaError("silent"));
                // The same pass then runs over the measurement lines, starting with the variables
                // of the billing calculation.
                FormulaVariableCollection variablesAbr = abreAmBl.GetCurrentVariables(MbType.Abrechnung, false, new AvaError("silent"));

                foreach (var ambrLine in abreAmBl.AmBr)
                {
                    if (ambrLine is IMblFormel mf && mf.Formula is FormelFrei)
                    {
                        ReplaceMissingVars(mf, total.AmBr, variablesAbr, MbType.Abrechnung, abreAmBl.AmBlNumber);
                    }

                    string var = ambrLine.GetVar(false);

                    if (!string.IsNullOrEmpty(var))
                    {
                        variablesAbr[var] = new FormulaVariable(var, ambrLine.GetResult(false));
                    }
                }

                abreAmBl.AmBr.ReReference(new AvaError("silent"));
            }
            return abreAmBlCollection;
        }

        /// <summary>
        /// Checks if the formula stated in parameter mf references variables which do not exist in the mb and replaces them, if that's the case
        /// </summary>
        /// <param name="mf">The formula to check</param>
        /// <param name="mbWithVariables">The collection of mb lines that have variables associated with them</param>
        /// <param name="currentVariables">The current variables in the mb of the formula</param>
        /// <param name="mbType">The mb type of the formula</param>
        /// <param name="prefix">The prefix for logging</param>
        private void ReplaceMissingVars(IMblFormel mf, Mengenberechnung mbWithVariables, FormulaVariableCollection currentVariables, MbType mbType, string prefix)
        {
            // mfContent is kept in step with the formula text so that each replacement builds on
            // the previous one.
            string mfContent = mf.FormulaContent;
            AvaError localAe = new AvaError("formula calc silent");
            // Missing means used in the formula but absent from currentVariables.
            List<string> missingVars = LogicMb.FindMissingVariables(mfContent, currentVariables, localAe);
            
            if (missingVars.Count > 0)
            {
                // References in the sheet formula and in its Total counterpart are paired by
                // position. If the sheet formula's second reference is R and the Total formula's
                // second is R', then R maps to R'. mf must be a key of _referenceMap, and the
                // Dictionary indexer throws if it is not.
                List<string> rvsInHb = LogicMb.GetReferences(mfContent, localAe);
                List<string> rvsInFlatAmbr = LogicMb.GetReferences(_referenceMap[mf].FormulaContent, localAe);
                Dictionary<string, string> referenceMap = new Dictionary<string, string>();

                for (int i = 0; i < rvsInHb.Count; i++)
                {
                    referenceMap[rvsInHb[i]] = rvsInFlatAmbr[i];
                }

                // Variables defined up to the counterpart's line in the Total sheet, which
                // includes those from earlier sheets.
                FormulaVariableCollection variableCollection = mbWithVariables.GetCurrentVariables(_referenceMap[mf].LineNumber);
                
                foreach (string missingVar in missingVars)
                {
                    // Every missing name must be one of the references found above, otherwise this
                    // Dictionary lookup throws. Names with no matching Total variable are left
                    // unchanged.
                    string flatAmBrParentheses = referenceMap[missingVar];
                    
                    if (variableCollection.Contains(flatAmBrParentheses))
                    {

                        // A copy of the Total variable renamed to the local name, so the formula
                        // keeps its own variable name while taking the other sheet's value.
                        FormulaVariable newVar = new FormulaVariable(variableCollection[flatAmBrParentheses])
                        {
                            Name = missingVar
                        };

                        mf.FormulaContent = LogicMb.ReplaceSpecificVariable(MbLine.LineNumberToOutputString(mf.LineNumber, mbType), mfContent, mbType, newVar, true, localAe);
                        SendError(prefix + "|Z" + MbLine.LineNumberToOutputString(mf.LineNumber, mbType), MsgTypeId.Warning, "Variable {0} wurde eingesetzt, da sie in einem anderen Aufmaßblatt definiert wird!", flatAmBrParentheses);
                        mfContent = mf.FormulaContent;
                    }
                }
            }
        }

        /// <summary>
        /// Converts carrier lines of kind a, k, t and h and skips other kinds and lines the
        /// converter drops. Each kept line is added to amBl and to the returned list, which the
        /// caller uses for index pairing.
        /// </summary>
        private List<MbLine> ReadZeileList(List<AMBLA2063.Zeile> zeileList, LanbeVio.DataTypes.Abre.Mb.AusmassBerechnung amBl, SortedDictionary<string, GrafikElementA2063> grafikDic, List<string> usedGrafiken, ref int lNr)
        {
            List<MbLine> returnLines = new List<MbLine>();
            foreach (AMBLA2063.Zeile a2063Zeile in zeileList)
            {
                MbLine mbLine = null;
                if (a2063Zeile is AMBLA2063.Zeile_a a2063ZeileA)
                {
                    mbLine = ReadZeile(a2063ZeileA.a, a2063ZeileA.a_korrigiert, a2063ZeileA.a_ergebniskorrigiert, grafikDic, usedGrafiken, lNr);
                }
                else if (a2063Zeile is AMBLA2063.Zeile_k a2063ZeileK)
                {
                    // Comment lines have no result correction, so null is passed.
                    mbLine = ReadZeile(a2063ZeileK.k, a2063ZeileK.k_korrigiert, null, grafikDic, usedGrafiken, lNr);
                }
                else if (a2063Zeile is AMBLA2063.Zeile_t a2063ZeileT)
                {
                    mbLine = ReadZeile(a2063ZeileT.t, a2063ZeileT.t_korrigiert, a2063ZeileT.t_ergebniskorrigiert, grafikDic, usedGrafiken, lNr);
                }
                else if (a2063Zeile is AMBLA2063.Zeile_h a2063ZeileH)
                {
                    mbLine = ReadZeile(a2063ZeileH.h, a2063ZeileH.h_korrigiert, a2063ZeileH.h_ergebniskorrigiert, grafikDic, usedGrafiken, lNr);
                }

                if (mbLine != null)
                {
                    returnLines.Add(mbLine);
                    amBl.Add(mbLine);
                    _ip.ShortInfo.LineCount++;
                    // The next number follows the calculation's last line number, not just lNr +
                    // 1. Because lNr is by ref, the caller's counter advances as well.
                    lNr = amBl.GetLastMbLine(1) + 1;
                }
            }
            return returnLines;
        }

        /// <summary>
        /// Unwraps the corrected result value, which is null when the carrier has none.
        /// </summary>
        private static MbLine ReadZeile(MbA2063Item item, MbA2063Item itemKor, BMengeA2063 itemErgKor, SortedDictionary<string, GrafikElementA2063> grafikDic, List<string> usedGrafiken, int lineNr)
        {
            return MbItemToMbLineContent(item, itemKor, itemErgKor?.Value, grafikDic, usedGrafiken, lineNr);
        }

        /// <summary>
        /// Maps item types to line types. An Ergebnis or Hilfsergebnis that is not a formula
        /// result, and any other type, gives null, and ReadZeileList then drops it.
        /// </summary>
        private static MbLine MbItemToMbLineContent(MbA2063Item mbi, MbA2063Item mbiKor, decimal? resultKor, SortedDictionary<string, GrafikElementA2063> grafikDic, List<string> usedGrafiken, int line)
        {
            switch (mbi.Type)
            {
                case MbItemType.Teilergebnis:
                    return new MblAbreZwischensumme(mbi as MbA2063TeilErgebnis, mbiKor as MbA2063TeilErgebnis, resultKor, line);
                case MbItemType.Ergebnis when mbi is MbA2063FormelErgebnis fe:
                    return new MblAbreFormel(fe, mbiKor as MbA2063FormelErgebnis, resultKor, line);
                case MbItemType.Hilfsergebnis when mbi is MbA2063FormelErgebnis he:
                    return new MblAbreHilfsberechnung(he, mbiKor as MbA2063FormelErgebnis, resultKor, line);
                case MbItemType.Kommentar:
                    return new MblAbreKommentar(mbi as MbA2063Kommentar, mbiKor as MbA2063Kommentar, line, grafikDic, usedGrafiken);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Merges duplicates only when the line carries no correction. If the sheet's last position
        /// line has the same position index, LZ index and AKZ, no new line is added. For example,
        /// two consecutive uncorrected entries of the same position with the same month and AKZ
        /// become one line with a warning.
        /// </summary>
        private bool TryReadMblPosition(AMBLA2063.P_Zeile line, AbreAmBl abreAmBl, ref int lNr)
        {
            if (line.p_korrigiert == null && line.p_ergebniskorrigiert == null)
            {
                MblAbrePosition prevPos = abreAmBl.AmBr.OfType<MblAbrePosition>().LastOrDefault();

                if (prevPos != null)
                {
                    PositionsIndexClass posIndex = GetPosIndexFromNummer(line.p.posnr);
                    string lzIndex = new LeistungsZeitraum((int)line.p.lz.Jahr, (int)line.p.lz.Monat).Index;

                    if (posIndex != null)
                    {

                        if (prevPos.GetPosRef()?.PosIndex == posIndex.PosIndex && prevPos.GetLz() == lzIndex &&
                            prevPos.GetAkz() == (string)line.p.akz)
                        {
                            SendError(posIndex.PrintPrefix(false, "Z"), MsgTypeId.Warning, "Doppelter Positionseintrag im Aufmaßblatt erkannt und zusammengeführt (gleiche Position, LZ und AKZ)!");

                            return true;
                        }
                    }
                }
            }

            return ReadMblPosition(line.p, line.p_korrigiert, line.p_ergebniskorrigiert, abreAmBl, line.abrechnungsid, ref lNr);
        }

        /// <summary>
        /// Adds the converted position line to the sheet and advances the shared line counter by
        /// one.
        /// </summary>
        private bool ReadMblPosition(AMBLA2063.Positionsteilergebnis p, AMBLA2063.Positionsteilergebnis pKor,
            BMengeA2063 pErgKor, AbreAmBl abreAmBl, Guid id, ref int lNr)
        {
            var pos = ToMblAbrePosition(p, pKor, pErgKor, id, lNr);
            abreAmBl.AmBr.Add(pos);
            lNr++;

            return true;
        }

        /// <summary>
        /// The LB map is keyed by the HG/OG numbers. Without an entry there is no target
        /// Leistungsbuch, and null is returned.
        /// </summary>
        private PositionsIndexClass GetPosIndexFromNummer(LvPosNummerA2063 nummer)
        {
            string lbIndex = LbMapEntry.GetIndex(nummer.Hg, nummer.Og);

            if (_ip.LbMap.Contains(lbIndex))
            {
                Leistungsbuch lb = _ip.LbMap[lbIndex].LbTarget;
                return Helper.ToPositionNumber(new LvPositionA2063(PositionsTypA2063.Service) { Nummer = nummer }, lb);
            }
            return null;
        }

        /// <summary>
        /// Each message is reported and also raised through OnError with the matching ErrorType.
        /// Message types other than these four are only reported.
        /// </summary>
        private void SendError(string prefix, MsgTypeId mti, string msg, params object[] args)
        {
            _ae.Report(prefix, mti, msg, args);

            switch (mti)
            {
                case MsgTypeId.Information:
                    _ae.OnError(prefix, ErrorType.Information, msg, args);
                    break;
                case MsgTypeId.Warning:
                    _ae.OnError(prefix, ErrorType.Warning, msg, args);
                    break;
                case MsgTypeId.Error:
                    _ae.OnError(prefix, ErrorType.Error, msg, args);
                    break;
                case MsgTypeId.Fatal:
                    _ae.OnError(prefix, ErrorType.Fatal, msg, args);
                    break;
            }
        }

        public static LanbeVio.DataTypes.Abre.Mb.AusmassBerechnung FromHilfsberechnungA2063(MbA2063Hilfsberechnung hb, SortedDictionary<string, GrafikElementA2063> grafikDic, List<string> usedGrafiken, AuswertungsZeitraum az, AvaError ae)
        {
            LanbeVio.DataTypes.Abre.Mb.AusmassBerechnung ausmassBerechnung = new LanbeVio.DataTypes.Abre.Mb.AusmassBerechnung(MbType.AusmassBerechnung, az);
            int lastFixedIndex = 0;
            foreach (MbA2063Item mbItem in hb.Berechnung)
            {
                if (mbItem.Type == MbItemType.Kommentar)
                {
                    MblKommentar lineKom =
                        new MblKommentar(mbItem as MbA2063Kommentar, grafikDic, usedGrafiken)
                        {
                            LineNumber = 0,
                            LineExtender = lastFixedIndex
                        };
                    if (!lineKom.IsEmpty())
                    {
                        ausmassBerechnung.InsertLine(lineKom, 0, true);
                        lastFixedIndex++;
                    }
                }
                else if (mbItem.Type == MbItemType.Hilfsergebnis && mbItem is MbA2063FormelErgebnis formelErg)
                {


                    MblHilfsberechnung lineFe =
                        new MblHilfsberechnung(formelErg)
                        {
                            LineNumber = 0,
                            LineExtender = lastFixedIndex
                        };
                    if (!lineFe.IsEmpty())
                    {
                        ausmassBerechnung.InsertLine(lineFe, 0, true);
                        lastFixedIndex++;
                    }
                }
            }
            ausmassBerechnung.ReAssemble(ae);
            ausmassBerechnung.ReCalculate(ae);

            return ausmassBerechnung;
        }

        /// <summary>
        /// Copies the LV data and the four contact pairs into new Kenndaten. It also changes the
        /// passed project config: zero price shares gives none, and any other count gives two
        /// shares.
        /// </summary>
        public static AbreKenndaten ToLvKenndaten(LvKenndatenA2063 lvk, LanbeVio.Config.ProjectConfig prjConfig)
        {
            AbreKenndaten kd = new AbreKenndaten
            {
                LvCode = lvk.LvCode,
                AuftragsKenndaten =
                {
                    LvBezeichnung = lvk.Lvbezeichnung
                }
            };

            if (!DatumA2063.IsEmpty(lvk.Bearbeitungsstand))
            {
                kd.AuftragsKenndaten.BearbeitungsstandDate = Helper.ToAvaDateTime(lvk.Bearbeitungsstand);
            }

            kd.Vorhaben = lvk.Vorhaben;
            kd.Currency = lvk.Wkz;
            Tuple<ContactInfoFirma, ContactInfoPerson> ag = Helper.ToKontakt(lvk.Auftraggeber);
            kd.AuftraggeberFirma = ag.Item1;
            kd.AuftraggeberPerson = ag.Item2;
            Tuple<ContactInfoFirma, ContactInfoPerson> vSt = Helper.ToKontakt(lvk.Vergebendestelle);
            kd.VergebendeStelleFirma = vSt.Item1;
            kd.VergebendeStellePerson = vSt.Item2;
            Tuple<ContactInfoFirma, ContactInfoPerson> lver = Helper.ToKontakt(lvk.LvErsteller);
            kd.LvErstellerFirma = lver.Item1;
            kd.LvErstellerPerson = lver.Item2;
            Tuple<ContactInfoFirma, ContactInfoPerson> an = Helper.ToKontakt(lvk.BieterAuftragnehmer);
            kd.AuftragnehmerFirma = an.Item1;
            kd.AuftragnehmerPerson = an.Item2;

            if (lvk.Preisanteilmodell.AnzahlPreisanteil == 0)
            {
                prjConfig.Preisanteile = PreisanteileMode.KeinePreisanteile;
            }
            else
            {
                prjConfig.Preisanteile = PreisanteileMode.ZweiPreisanteile;
                // When the first share name is empty, both names fall back to the default A2063
                // names. Otherwise both names come from the carrier.
                if (string.IsNullOrEmpty(lvk.Preisanteilmodell.Bezeichnung[0]))
                {
                    prjConfig.PreisanteilNames[0] = A2063Names.A2063Preisanteil1;
                    prjConfig.PreisanteilNames[1] = A2063Names.A2063Preisanteil2;
                }
                else
                {
                    prjConfig.PreisanteilNames[0] = lvk.Preisanteilmodell.Bezeichnung[0];
                    prjConfig.PreisanteilNames[1] = lvk.Preisanteilmodell.Bezeichnung[1];
                }
            }

            kd.AuftragCode = lvk.Auftragcode;

            return kd;
        }

        /// <summary>
        /// The imported result takes the corrected result first, then the corrected position's
        /// result, then the original one. An empty Guid is replaced by a new one.
        /// </summary>
        public MblAbrePosition ToMblAbrePosition(AMBLA2063.Positionsteilergebnis pos, AMBLA2063.Positionsteilergebnis pKor,
            BMengeA2063 pErgKor, Guid id, int line)
        {
            MblAbrePosition res = new MblAbrePosition(ToMblPosition(pos, line))
            {
                AbrechnungsId = id,
                LineNumber = line
            };

            if (res.AbrechnungsId == Guid.Empty)
                res.AbrechnungsId = Guid.NewGuid();
            
            res.PosResultImported = pos.ergebnis.Value;

            if (pKor != null)
            {
                // A corrected position is kept as UpdatedPosition next to the original.
                res.UpdatedPosition = ToMblPosition(pKor, line);
                res.PosResultImported = pKor.ergebnis.Value;
            }

            if (pErgKor != null)
            {
                res.PosResultImported = pErgKor.Value;
            }
            
            return res;
        }

        /// <summary>
        /// Builds a position line from AKZ, LZ, variable and position reference. When the position
        /// index cannot be built, the warning goes straight to _ae.OnError without being reported,
        /// and the line has no reference.
        /// </summary>
        public MblPosition ToMblPosition(AMBLA2063.Positionsteilergebnis pos, int line)
        {
            MblPosition res = new MblPosition
            {
                LineNumber = line
            };

    
            AuswertungsKennZeichen akz = null;
            if (_abreData.AkzCol.Contains((string)pos.akz))
                akz = _abreData.AkzCol[(string)pos.akz];

            // An AKZ present in the newly imported collection wins over the LV's one.
            if (_newAbreData.AkzCol.Contains((string)pos.akz))
                akz = _newAbreData.AkzCol[(string)pos.akz];

            res.SetAkz(akz?.Number);
            LeistungsZeitraum lz = new LeistungsZeitraum((int)pos.lz.Jahr, (int)pos.lz.Monat);
            // An LZ unknown to the LV is added to the new data. Otherwise the LV's LZ index is
            // used.
            if (_abreData.LzCol.Contains(lz) == false)
            {
                _newAbreData.LzCol.Add(lz);
                res.SetLz(lz.Index);
            }
            else
            {
                res.SetLz(_abreData.LzCol[lz.Index].Index);
            }

            res.SetVar(pos.variable);
            PositionsIndexClass idx = GetPosIndexFromNummer(pos.posnr);

            if (idx == null)
            {
                _ae.OnError((pos.posnr).ToString(), ErrorType.Warning, "Position {0} existiert nicht im LV! (Obergruppe und Leistungsbuch unbekannt)", (pos.posnr).ToString());
                return res;
            }

            // Reference order: LV positions, new positions, already collected unknown positions,
            // then a new unknown position if allowed. Otherwise only the index is stored on the
            // line.
            if (_abreData.Positions.Contains(idx.PosIndex))
            {
                res.SetPosRef(_abreData.Positions[idx.PosIndex] as AbrePosition);
            }
            else if (_newAbreData.Positions.Contains(idx.PosIndex))
            {
                res.SetPosRef(_newAbreData.Positions[idx.PosIndex] as AbrePosition);
            }
            else if (UnknownPositions.Contains(idx.PosIndex))
            {
                res.SetPosRef(UnknownPositions[idx.PosIndex] as AbrePosition);
            }
            else if (_ip.ImportUnknownPositions)
            {
                AbrePosition abrePosition = new AbrePosition(idx)
                {
                    Einheit = new EinheitClass(pos.einheit),
                    Menge = new LanbeVio.DataTypes.Pos.Menge.MengeClass(),
                    Stichwort = pos.stichwort.Text
                };

                // This lookup uses the same HG/OG key that GetPosIndexFromNummer found, since idx
                // is not null here.
                abrePosition.Leistungsbuch = _ip.LbMap[LbMapEntry.GetIndex(pos.posnr.Hg, pos.posnr.Og)].LbTarget;

                AbrePosition p = abrePosition;
                UnknownPositions.Add(p);
                res.SetPosRef(p);
            }
            else
            {
                res.ImportedPositionIndex = idx.PosIndex;
            }

            return res;
        }
    }
}
