/*
 * Converts project data between the LV form (LvProjectData) and the Abre form (AbreProjectData)
 * and back, and carries the Zusatzauftrag quantity history across each conversion.
 * LvDataToAbreData builds Abre positions, Kenndaten and price indices from an LV project, then
 * replays a stored ZusatzauftragsInfoCollection onto the new positions. AbreDataToLvProjectData
 * goes the other way and keeps only active Zusatzaufträge. AbreDataToZusatzauftragInfo writes the
 * history that the replay later reads, so both must agree on the order of changes and on PosIndex
 * keys. Both position builders copy the Haupt- and Obergruppen and then point every position at
 * the copies through FixReferences.
 */
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using System;
using System.Collections.Generic;
using System.Linq;
using Obergruppe = LanbeVio.DataTypes.Pos.Structure.Obergruppe;

namespace LanbeVio.DataTypes.Abre;

public static class AbreDataLvDataAdapter
{

    /// <summary>
    /// Builds a new Abre project from lvData, taking its collections through ItemCopy. Positions
    /// are built first because rounding, the Zusatzauftrag replay and the price index all work on
    /// result.Positions. currentVg decides which positions become Normalpositionen, preisbasis can
    /// override the Preisbasis date, and replay errors are reported through ae.
    /// </summary>
    public static AbreProjectData LvDataToAbreData(LvProjectData lvData,
        ProjectConfig config, AvaDateTime preisbasis, ZusatzauftragsInfoCollection zaInfoCol, 
        Variantengruppe? currentVg, bool uniteOgs, AvaError ae)
    {
            
        // The local bidder supplies the contractor contact data, currency, discounts and the
        // project prices used below.
        BieterClass bieter = lvData.LocalBieter;
            
        AbreProjectData result =
            new AbreProjectData
            {
                Id = new ProjectName(lvData.Id),
                Kenndaten = LvKenndatenToAbreKenndaten(lvData.Kenndaten, bieter),
                Positions = InitAbrePositionenFromLvPositionen(lvData, config, out HauptgruppeCollection hgs, out ObergruppeCollection ogs, currentVg, null, uniteOgs),
                Hauptgruppen = hgs,
                Obergruppen = ogs,
                LocalLBs = (LeistungsbuchCollection) lvData.LocalLBs.ItemCopy(),
                AkzCol = (AuswertungsKennZeichenCollection) lvData.AkzCol.ItemCopy(),
                Discounts = (NachlassCollection) bieter.Discounts.ItemCopy(),
                
                Zusatzpositionen = (PositionstextCollection) lvData.Zusatzpositionen.ItemCopy(),
                ZusatzpositionenTrashBin = (PositionstextCollection) lvData.ZusatzpositionenTrashBin.ItemCopy(),
                UnknownStandardPositions = (PositionstextCollection) lvData.UnknownStandardPositions.ItemCopy(),
                Leistungsteile = (LeistungsteilCollection) lvData.Leistungsteile.ItemCopy(),
                IsOgUnitedProject = false,
                SelectedLb = lvData.SelectedLb,
                
            };
            // Rounding uses the project's rounding settings and runs before the history replay;
            // quantities written by the replay afterwards do not go through this call.
            result.Positions.ApplyRounding(config.Mro);
            
            // Zusatzaufträge rekonstruieren
            DoZusatzauftragReConstruction(zaInfoCol, result, ae);
            

            // The indexed prices refer to result.Positions, so this must come after the positions
            // are built; OriginalAbrePreise keeps a plain copy of the bidder's prices next to
            // them.
            result.AbrePreise = PositionPreisIndexed.InitIndexPositionPreise(bieter.ProjectPreise, result.Positions);
            result.OriginalAbrePreise = (PositionPreisCollection) bieter.ProjectPreise.ItemCopy();

            // With null, the Preisbasis date copied from the LV Kenndaten stays in place.
            if(preisbasis != null)
            {
                result.Kenndaten.PreisbasisDate = preisbasis;
            }

            return result;
    }
        
    /// <summary>
    /// Restores Zusatzaufträge and their quantity history onto result. It first adds one
    /// Zusatzauftrag, marked Applied, for each stored Kenndaten entry. Then, for each stored
    /// position info, it writes the base quantity and every change in stored order, and checks the
    /// outcome against the sum stored with the position.
    /// </summary>
    private static void DoZusatzauftragReConstruction(
        ZusatzauftragsInfoCollection zaInfoCol, 
        AbreProjectData result,
        AvaError ae)
    {
        // Without info entries nothing is added and the positions keep the quantities from the
        // conversion.
        if(zaInfoCol == null || zaInfoCol.Count == 0) { return; }

        // Kenndaten der Zusatzaufträge zurücksetzen
        if (zaInfoCol.KenndatenList != null)
        {
            foreach (ZusatzauftragKenndaten onDiskCa in zaInfoCol.KenndatenList)
            {
                // Each Zusatzauftrag starts from a copy of the main contract Kenndaten; only the
                // description and the processing date come from the stored entry.
                AbreKenndaten kd = new AbreKenndaten(result.Kenndaten)
                {
                    AuftragsKenndaten =
                    {
                        LvBezeichnung = onDiskCa.LvBezeichnung,
                        BearbeitungsstandDate = new AvaDateTime( onDiskCa.BearbeitungsstandDate)
                    }
                };
                
                result.ZusatzauftragCol.Add(new Zusatzauftrag(onDiskCa.Nummer, kd) {Applied = true, Title = onDiskCa.LvBezeichnung});
            }    
        }

        // Perform Reconstruction
        if (result.ZusatzauftragCol.Count > 0)
        {
            // Infos whose PosRef is null, or whose position index does not exist in result, are
            // skipped.
            foreach (ZusatzauftragsInfo zai in zaInfoCol)
            {
                if (zai.PosRef != null && result.Positions.Contains(zai.PosRef.PosIndex))
                {
                    Position pos = result.Positions[zai.PosRef.PosIndex];


                    // - Auftragsmenge als Basismenge anlegen
                    decimal mengeInDisk = zai.PosRef.GetSumNotRounded();
                    // The stored contract quantity becomes the Input quantity without a
                    // Zusatzauftrag. mengeInDisk is read from the stored reference, not from pos,
                    // so the check below compares against the stored value.
                    pos.SetMenge(MType.Input, zai.AuftragMenge);

                    // Nun die Menge aus der Historie
                    // - Die Mengen des Zusatzauftrags in korrekter Reihenfolge anlegen
                    foreach (ZusatzauftragsInfo.Change change in zai.Changes)
                    {
                        // A change is matched by the index derived from its Zusatzauftrag number;
                        // changes whose number was not restored above are dropped without an
                        // error.
                        string newIndex = Zusatzauftrag.GetIndex(change.Id);

                        if (result.ZusatzauftragCol.Contains(newIndex))
                        {
                            Zusatzauftrag za = result.ZusatzauftragCol[newIndex];
                            // Changes are applied in list order because
                            // AbreDataToZusatzauftragInfo writes them in the order of
                            // ZusatzauftragCol.
                            pos.SetMenge(MType.Input, change.Menge, za);
                        }
                    }

                    // prüfen, ob die Summen auf der Platte mit der
                    // errechneten Summe übereinstimmen (sollte es tun)
                    decimal sumMengeHist = pos.GetSum(
                        new MengenSelectParams() {CalcGroups = result.ZusatzauftragCol.GetActiveList(true)});

                    // Example: a stored sum of 12 and a replayed sum of 12 keep the history. A
                    // replayed sum of 11 logs an error and resets the position to a single Input
                    // entry of 12, which drops the split per Zusatzauftrag.
                    if (mengeInDisk != sumMengeHist)
                    {
                        ae.OnError(zai.PosRef.PrintPrefix(), ErrorType.Error,
                            "Menge aus Historie ({0}) passt nicht mit angegebener LV-Menge ({1}) zusammen!", sumMengeHist, mengeInDisk);

                        pos.Menge.Entries.Clear();
                        pos.SetMenge(MType.Input, mengeInDisk);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds an LV project from Abre data. Kenndaten, the bidder and the Kenndaten of the active
    /// Zusatzaufträge come back from one call as a tuple. Positions carry only the quantities of
    /// active Zusatzaufträge. Prices, discounts and Skonto are set after construction because they
    /// need the new positions and the bidder from the tuple.
    /// </summary>
    public static LvProjectData AbreDataToLvProjectData(AbreProjectData abreData)
    {
        var kenndatenInfo = AbreKenndatenToLvKenndaten(abreData.Kenndaten, abreData.ZusatzauftragCol);
            
        LvProjectData result = new LvProjectData((LeistungsbuchCollection) null, false)
        {
            Id = new ProjectName(abreData.Id),
            Kenndaten = kenndatenInfo.Item1,
            LocalBieter = kenndatenInfo.Item2,
            Positions = InitLvPositionenFromAbrePositionen(abreData, 
                out HauptgruppeCollection hgs, out ObergruppeCollection ogs, 
                abreData.ZusatzauftragCol),
        Hauptgruppen = hgs,
            Obergruppen = ogs,
            LocalLBs = (LeistungsbuchCollection) abreData.LocalLBs.ItemCopy(),
            AkzCol = (AuswertungsKennZeichenCollection) abreData.AkzCol.ItemCopy(),
            
            Zusatzpositionen = (PositionstextCollection) abreData.Zusatzpositionen.ItemCopy(),
            ZusatzpositionenTrashBin = (PositionstextCollection) abreData.ZusatzpositionenTrashBin.ItemCopy(),
            UnknownStandardPositions = (PositionstextCollection) abreData.UnknownStandardPositions.ItemCopy(),
            Leistungsteile = (LeistungsteilCollection) abreData.Leistungsteile.ItemCopy(),
            IsOgUnitedProject = false,
            SelectedLb = abreData.SelectedLb,
        };

        // Each price is reattached to the new position with the same index, so this must follow
        // position creation.
        result.LocalBieter.ProjectPreise = AbrePreiseToLvPreise(abreData.AbrePreise, result.Positions);
        result.LocalBieter.Discounts = (NachlassCollection) abreData.Discounts.ItemCopy();
        // Skonto is not taken from abreData; the bidder starts with a fresh one.
        result.LocalBieter.SkontoData = new Skonto();
        // Item3 holds only the Kenndaten of active Zusatzaufträge.
        result.Kenndaten.Zusatzauftraege = kenndatenInfo.Item3;

        return result;
    }
        
    /// <summary>
    /// Copies the prices and keeps only those whose parent index exists in positions, pointing each
    /// kept price at that new position object. Iterating over ToList allows removal from priceCol
    /// inside the loop. Example: prices for indices A and B with only A in positions return one
    /// price whose Parent is positions[A].
    /// </summary>
    private static PositionPreisCollection AbrePreiseToLvPreise(PositionPreisCollection pprCol, PositionCollection positions)
    {
        PositionPreisCollection priceCol = (PositionPreisCollection) pprCol.ItemCopy();

        foreach (PositionPreis pos in priceCol.ToList())
        {
            if (!positions.Contains(pos.Parent.Index))
            {
                priceCol.Remove(pos);
            }
            else
            {
                pos.Parent = positions[pos.Parent.Index];
            }
        }

        return priceCol;
    }

    // KENNDATEN
    public static AbreKenndaten LvKenndatenToAbreKenndaten(
        LvKenndaten lvKd, BieterClass bieter)
    {
        // LVCODE, VORHABEN, AUFTRAGCODE vorerst Kompatibilität, später dann
        // nur AUFTRAGCODE von den Kenndaten
        AbreKenndaten abreKd = new AbreKenndaten
        {
            LvCode = lvKd.LvCode,
            Vorhaben = lvKd.Vorhaben,
            AuftragCode = lvKd.AuftragCode,
            
            AuftraggeberFirma = new ContactInfoFirma(lvKd.AuftraggeberFirma),
            AuftraggeberPerson = new ContactInfoPerson(lvKd.AuftraggeberPerson),

            VergebendeStelleFirma = new ContactInfoFirma(lvKd.VergebendeStelleFirma),
            VergebendeStellePerson = new ContactInfoPerson(lvKd.VergebendeStellePerson),

            LvErstellerFirma = new ContactInfoFirma(lvKd.LvErstellerFirma),
            LvErstellerPerson = new ContactInfoPerson(lvKd.LvErstellerPerson),

            AuftragnehmerFirma = new ContactInfoFirma(bieter.Company),
            AuftragnehmerPerson = new ContactInfoPerson(bieter.Person),
            Currency = bieter.Currency,


            Angebotsbezug = lvKd.Angebotsbezug,
            AngebotsfristDate = lvKd.AngebotsfristDate,
            PreisbasisDate = new AvaDateTime(lvKd.PreisbasisDate),

            AuftragsKenndaten = LvKenndatenToAuftragskenndaten(lvKd)
        };
        // The contractor (Auftragnehmer) fields and the currency come from the bidder; the other
        // parties and the dates come from lvKd.
        return abreKd;
    }
        
    /// <summary>
    /// Moves the contract-level fields of the LV Kenndaten (description, processing date, note)
    /// into a new AuftragsKenndaten; the three constructor arguments stay at "" and null.
    /// </summary>
    public static AuftragsKenndaten LvKenndatenToAuftragskenndaten(LvKenndaten lvKd)
    {
        return new AuftragsKenndaten("", null, null)
        {
            LvBezeichnung = lvKd.LvBezeichnung,
            BearbeitungsstandDate = new AvaDateTime(lvKd.BearbeitungsstandDate),
            Notiz = LargeString.Copy(lvKd.Notiz)
        };
    }

    /// <summary>
    /// Converts a <see cref="AbreKenndaten"/> instance into LV data.
    /// </summary>
    /// <param name="abKd">The <see cref="AbreKenndaten"/> instance to convert.</param>
    /// <param name="zaCol">Collection of zusatzauftraege. Diese werden hinzugefügt.</param>
    /// <returns>
    /// A <see cref="Tuple{T1, T2,T3}"/> containing the converted <see cref="LvKenndaten"/>,
    /// <see cref="BieterClass"/>, and a list of
    /// <see cref="ZusatzauftragKenndaten"/> instances.
    /// </returns>
    public static Tuple<LvKenndaten, BieterClass, List<ZusatzauftragKenndaten>> AbreKenndatenToLvKenndaten(
        AbreKenndaten abKd, ZusatzAuftragCol zaCol)
    {
        // LVCODE, VORHABEN, AUFTRAGCODE vorerst Kompatibilität, später dann
        // nur AUFTRAGCODE von den Kenndaten
        LvKenndaten lvKd = new LvKenndaten
        {
            LvCode = abKd.LvCode,
            Vorhaben = abKd.Vorhaben,
            LvBezeichnung = abKd.AuftragsKenndaten.LvBezeichnung,
            AuftragCode = abKd.AuftragCode,
            Notiz = LargeString.Copy(abKd.AuftragsKenndaten.Notiz),

            AuftraggeberFirma = new ContactInfoFirma(abKd.AuftraggeberFirma),
            AuftraggeberPerson = new ContactInfoPerson(abKd.AuftraggeberPerson),

            VergebendeStelleFirma = new ContactInfoFirma(abKd.VergebendeStelleFirma),
            VergebendeStellePerson = new ContactInfoPerson(abKd.VergebendeStellePerson),

            LvErstellerFirma = new ContactInfoFirma(abKd.LvErstellerFirma),
            LvErstellerPerson = new ContactInfoPerson(abKd.LvErstellerPerson),

            Angebotsbezug = abKd.Angebotsbezug,
            AngebotsfristDate = abKd.AngebotsfristDate,
            PreisbasisDate = new AvaDateTime(abKd.PreisbasisDate),
            BearbeitungsstandDate = new AvaDateTime(abKd.AuftragsKenndaten.BearbeitungsstandDate),

        };
            
        // The bidder built here carries only contractor contact data and currency;
        // AbreDataToLvProjectData adds prices, discounts and Skonto afterwards.
        BieterClass bieter = new BieterClass
        {
            Company = new ContactInfoFirma(abKd.AuftragnehmerFirma),
            Person = new ContactInfoPerson(abKd.AuftragnehmerPerson),
            Currency = abKd.Currency
        };

        List<ZusatzauftragKenndaten> zas = [];
        foreach (Zusatzauftrag zaCa in zaCol)
        {
            // Inactive Zusatzaufträge are left out, so they do not reach the LV Kenndaten.
            if (zaCa.IsActive())
            {
                zas.Add(AbreKenndatenToZusatzauftragKenndaten(zaCa, zaCa.Kenndaten));
            }
        }
        
        return new Tuple<LvKenndaten, BieterClass, List<ZusatzauftragKenndaten>>(lvKd, bieter, zas);
    }

    /// <summary>
    /// Stores number and title from za and the processing date from ak;
    /// DoZusatzauftragReConstruction reads these three fields back.
    /// </summary>
    private static ZusatzauftragKenndaten AbreKenndatenToZusatzauftragKenndaten(
        Zusatzauftrag za,
        AuftragsKenndaten ak)
    {
        return new ZusatzauftragKenndaten()
        {
            Nummer = za.Number,
            LvBezeichnung = za.Title,
            BearbeitungsstandDate = new AvaDateTime(ak.BearbeitungsstandDate),
        };
    }

    /// <summary>
    /// Points positions at the copied group collections instead of the source project's groups,
    /// looking each one up by the index built from its number. The Hauptgruppe is rewired first so
    /// the Obergruppe's parent can then be set to the new Hauptgruppe. The Obergruppe lookup still
    /// uses the parent held by the old Obergruppe. Positions without a group, or called with a null
    /// collection, keep their reference.
    /// </summary>
    private static void FixReferences(PositionCollection positions, HauptgruppeCollection hgs, ObergruppeCollection ogs)
    {
        foreach (Position pos in positions)
        {
                
            // Hauptgruppe umverkabeln
            if (pos.Hauptgruppe != null && hgs != null)
            {
                pos.Hauptgruppe = hgs[Hauptgruppe.GetIndex(pos.Hauptgruppe.Nummer)];
            }

            // Obergruppe umverkabeln
            if (pos.Obergruppe != null && ogs != null)
            {
                pos.Obergruppe = ogs[Obergruppe.GetIndex(pos.Obergruppe.HauptgruppeParent, pos.Obergruppe.Nummer)];
                pos.Obergruppe.HauptgruppeParent = pos.Hauptgruppe;
            }
        }
    }

    /// <summary>
    /// Converts every LV position into an AbrePosition tied to za and returns copies of the group
    /// collections through hgs and ogs. With uniteOgs the Obergruppen are united first, and the
    /// copies are taken from the project afterwards.
    /// </summary>
    public static PositionCollection InitAbrePositionenFromLvPositionen(LvProjectData project, ProjectConfig config, 
        out HauptgruppeCollection hgs, out ObergruppeCollection ogs, Variantengruppe vg, Zusatzauftrag za, bool uniteOgs = false)
    {
        if (uniteOgs)
        {
            // Errors from uniting go to a new AvaError and are not passed back to the caller.
            LogicProject.UniteObergruppenForExport(config, ref project, config.Mro, new AvaError("silent"));
        }
            
        hgs = (HauptgruppeCollection) project.Hauptgruppen.ItemCopy();
        ogs = (ObergruppeCollection) project.Obergruppen.ItemCopy();
        PositionCollection posCol = new PositionCollection();

        foreach (Position pos in project.Positions)
        {
            AbrePosition ap = new AbrePosition(pos, za);
            if (vg != null)
            {
                // With a variant group, positions in it become Normalpositionen and all others
                // Eventualpositionen; without one, the Art set by the constructor stays.
                ap.Art = pos.IsPosInCalcGroup((ICalcGroup) vg) ? PosArt.Normalposition : PosArt.Eventualposition;
            }

            // Positions without a set unit keep the quantity from the AbrePosition constructor.
            if (EinheitClass.IsSet(ap.Einheit))
            {
                ap.Menge = new MengeClass(pos.Menge);

                ap.Menge = new MengeClass();
                // The quantity collapses to one Input entry: the LV sum in the position's unit for
                // calc group vg. For example, entries of 4 and 6 that both count for vg become a
                // single entry of 10.
                ap.Menge.Entries.Add(new MengenEntry(0, MType.Input, pos.Menge.GetSum(ap.Einheit, new MengenSelectParams()
                    {
                        CalcGroups = [vg]
                    })));
            }
                
            posCol.Add(ap);
        }
            
        FixReferences(posCol, hgs, ogs);
            
        return posCol;
    }

    /// <summary>
    /// Converts Abre positions back to LeistungsPositionen. Only quantity entries of active
    /// Zusatzaufträge are kept, together with entries that have no calc group.
    /// </summary>
    public static PositionCollection InitLvPositionenFromAbrePositionen(AbreProjectData abreData,
        out HauptgruppeCollection hgs, out ObergruppeCollection ogs, ZusatzAuftragCol zaCol)
    {
        hgs = (HauptgruppeCollection) abreData.Hauptgruppen.ItemCopy();
        ogs = (ObergruppeCollection) abreData.Obergruppen.ItemCopy();
        var activeZas = zaCol.GetActiveList(true);

        PositionCollection posCol = new PositionCollection();

        foreach (Position pos in abreData.Positions)
        {
            LeistungsPosition lvPos = new LeistungsPosition(pos);

            // Positions outside every active calc group become Eventualpositionen.
            if (!pos.IsPosInCalcGroup(activeZas))
            {
                lvPos.Art = PosArt.Eventualposition;
            }
                
            if (EinheitClass.IsSet(lvPos.Einheit))
            {
                lvPos.Menge = new MengeClass(pos.Menge);
                // Iterating over ToList allows removal inside the loop. Entries without a
                // CalcGroup (the base quantity) stay. Entries of inactive Zusatzaufträge are
                // removed, and each active one is enabled in AltPosInfo.
                foreach (MengenEntry me in lvPos.Menge.Entries.ToList())
                {
                    if(me.CalcGroup != null)
                    {
                        if (!activeZas.Contains(me.CalcGroup))
                        {
                            lvPos.Menge.Entries.Remove(me);
                        }
                        else
                        {
                            lvPos.AltPosInfo.SetEnabled(me.CalcGroup, true);
                        }
                    }
                }
            }

            lvPos.Positionsluecken = pos.Positionsluecken.Copy();
            posCol.Add(lvPos);
        }
            
        FixReferences(posCol, hgs, ogs);
            
        return posCol;
    }

    /// <summary>
    /// Builds the history that DoZusatzauftragReConstruction replays. It walks every applied
    /// Zusatzauftrag in collection order and, within it, every AbrePosition with a set unit, adding
    /// a Change when the conditions below hold. Entries are keyed by PosIndex, so one info per
    /// position collects the changes of all Zusatzaufträge in that order.
    /// </summary>
    public static ZusatzauftragsInfoCollection AbreDataToZusatzauftragInfo(AbreProjectData abreData, 
        PositionCollection positionsExport)
    {
        // Zusatzauftrag-Info anpassen! Andernfalls sind die Mengen in falscher Reihenfolge!
        // Es wichtig, dass die positionsExport-Collection verwendet wird, denn über deren PosRef
        // werden nach dem LV-Upload die exakten BasisMengen bestimmt!
        ZusatzauftragsInfoCollection zaInfoCol = new ZusatzauftragsInfoCollection();

        foreach (Zusatzauftrag za in abreData.ZusatzauftragCol)
        {
            if(za.Applied)
            {
                foreach(Position pos in abreData.Positions)
                {
                    if(!EinheitClass.IsSet(pos.Einheit)) { continue; }

                    AbrePosition ap = pos as AbrePosition;
                    if(ap != null)
                    {
                        // Example: 10 without za and 12 with za leave mengeAbre at 12, which
                        // becomes the change's Menge. 10 and 10 set mengeAbre to 0, so no quantity
                        // change is recorded.
                        decimal mengeAbre = ap.GetSum(SettingsMengenRounding.DefaultCalcRounding, za);
                        decimal mengeSolo = ap.GetSum(SettingsMengenRounding.DefaultCalcRounding);
                            
                        if(mengeAbre == mengeSolo) { mengeAbre = 0; }

                        PositionPreis abrePp = new PositionPreis(ap);
                        // The stored Abre price is used when one exists for the index; otherwise a
                        // new PositionPreis for the position.
                        if(abreData.AbrePreise.Contains(ap.Index))
                        {
                            abrePp = abreData.AbrePreise[ap.Index];
                        }

                        PreisClass zaPricePN = new PreisClass();
                        // A switch counts only when the position is not already a Normalposition
                        // and this Zusatzauftrag lists it as Normalposition.
                        bool zaPosArtChange =
                            ap.Art != PosArt.Normalposition &&
                            za.PosArtCol.ContainsKey(pos.PosIndex) &&
                            za.PosArtCol[pos.PosIndex] == PosArt.Normalposition;

                        if(mengeAbre != 0 || (!zaPricePN.IsEmpty() && !zaPricePN.IsEqual(abrePp)) || zaPosArtChange)
                        {
                            // The first qualifying Zusatzauftrag creates the info. Its
                            // AuftragMenge, the solo quantity, becomes the base Input on replay,
                            // and later Zusatzaufträge append to the same info. PosRef is looked
                            // up by the same PosIndex, so positionsExport must hold the same
                            // indices.
                            if(!zaInfoCol.Contains(ap.PosIndex))
                            {
                                zaInfoCol.Add(new ZusatzauftragsInfo()
                                {
                                    PosRef = positionsExport[ap.PosIndex],
                                    AuftragMenge = mengeSolo
                                });
                            }
                                    
                            ZusatzauftragsInfo zai = zaInfoCol[ap.PosIndex];
                            ZusatzauftragsInfo.Change change = new ZusatzauftragsInfo.Change()
                            {
                                Id = za.Number,
                                IsVertragsanpassung = za.ZaTyp == Zusatzauftrag.Typ.Vertragsanpassung
                            };

                            if(mengeAbre != 0)
                            {
                                change.Menge = mengeAbre;
                            }

                            if(!zaPricePN.IsEmpty() && !zaPricePN.IsEqual(abrePp))
                            {
                                change.Preis = zaPricePN;
                            }

                            if(zaPosArtChange)
                            {
                                change.ChangeToNormalposition = true;
                            }

                            // The status is set only on non-empty changes, and defaults to
                            // Genehmigt when the Zusatzauftrag holds no status for the position.
                            if(!change.IsEmpty())
                            {
                                // Stelle Zusatzauftrag-Status zur Position ein 
                                change.ZaStatus = za.PosStatusCol.GetValueOrDefault(pos.PosIndex, ZusatzauftragsInfo.Status.Genehmigt);
                            }

                            // Changes are appended in iteration order, which fixes the order the
                            // replay applies them in.
                            zai.Changes.Add(change);
                        }
                    }
                }
            }
        }

        return zaInfoCol;
    }


}
