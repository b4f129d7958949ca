/*
 * Exports a project's bill of quantities to an A2063 data carrier. Run picks the schema and
 * document type, then hands a writer to the A2063 export routine, which calls back into the
 * interface methods below for header data, sums and each level of the structure. The Get methods
 * for group levels and positions all draw on one shared cursor over the project's positions. A
 * position is consumed only when it matches the requested level, so the export's call order sets
 * how the flat list maps onto nested groups. The static checks report whether the project needs
 * the 2015 or 2021 schema.
 */
using LanbeVio.Licensing;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using DalneTra;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LanbeVio.FileOperations.Dtr.A2063
{
    public class LvExportA2063 : LvExporter, Def.Export.OnLv.IExportLv
    {
        /// <summary>
        /// Set in Run before the export starts; later steps compare it to pick schema-dependent
        /// output, such as the parameter list's book argument and the supplement history.
        /// </summary>
        private Def.Schema.Version _schema;
        private LvTypeA2063 _lvType;
        /// <summary>
        /// Shared cursor over Project.Positions. It is advanced only by SwitchToNextPosition and
        /// read through _currentLp.
        /// </summary>
        private readonly IEnumerator<Position> _currentPosIt;
        /// <summary>
        /// Indexes of positions flagged as preliminary remarks, computed once in the constructor;
        /// SetPosition sets FlagVorbemerkung by membership in this list.
        /// </summary>
        private readonly List<string> _vbFlags;
        /// <summary>
        /// Position that the next GetPos call will offer. It stays pending until some level accepts
        /// it.
        /// </summary>
        private LeistungsPosition? _currentLp;
        private Hauptgruppe? _currentHauptgruppe;
        private Obergruppe? _currentObergruppe;
        /// <summary>
        /// Computed quantities keyed by position index, or united index when OgUnited is set. Null
        /// unless quantity calculation is exported and the project has one.
        /// </summary>
        private readonly SortedDictionary<string, BerechneteMengeCollection>? _mb;
        private readonly MbA2063Hilfsberechnung? _hb;
        /// <summary>
        /// One-based count of positions taken from the cursor so far. It stops the cursor from
        /// running past the end of the collection.
        /// </summary>
        private int _currentPosition;
        /// <summary>
        /// True once _currentLp has been written out, which allows the next SwitchToNextPosition to
        /// advance. It starts true so the first request fetches the first position.
        /// </summary>
        private bool _currentPosUsed;
        /// <summary>
        /// Book of the current upper group, set by GetLbKenndaten and read by GetLbSvb, SetPosition
        /// and the group sums.
        /// </summary>
        private Leistungsbuch? _currentLb;
        /// <summary>
        /// Counts gaps replaced by their gap text. SetPosition increments it by reference, and Run
        /// reports the total once.
        /// </summary>
        private int _lCountReplaced;

        public override void Run(LvType lvType)
        {
            // The second argument is true in trial or demo licence mode. The using block disposes
            // the writer after the whole export has finished.
            using (A2063Writer writer = new A2063Writer(FilePath, Dc.AccessControl.ProgramMode == AccessControlClass.LizenzMode.Probezeit || Dc.AccessControl.ProgramMode == AccessControlClass.LizenzMode.Demo, Ae))
            {
                // Must run before the export, because GetMetadaten reads this file name back
                // during Onlv.
                Project.MetaDaten.FileName = Path.GetFileName(FilePath);
                // The type and schema are set before Onlv because the callbacks branch on them
                // throughout.
                _lvType = LvTypeHelper.A2063LvTypeFromLvType(lvType);
                _schema = Ep.A2063Version;
                _lCountReplaced = 0;

                A2063.Def.Export.OnLv export = new A2063.Def.Export.OnLv(this, writer, _schema);
                export.Onlv();

                // A single summary message follows the export, rather than one message per
                // replaced gap.
                if (_lCountReplaced > 0)
                {
                    Ae.OnInformation("Ausschreiberlücken", "Es wurden {0} Ausschreiberlücken durch den Lückentext ersetzt!", _lCountReplaced);
                }
            }
        }

        /// <summary>
        /// Returns true at the first position that needs A2063:2021. That is either a multiple-use
        /// code made of exactly one letter, such as "A", or, in free structure, a printed number
        /// containing a hyphen. The message is suppressed when ForceSchema is set, but the result
        /// is still true.
        /// </summary>
        public static Boolean UsesA20632021Features(ExportParamsLv ep, LvProjectData project, AvaError ae, Boolean freeStructure)
        {
            foreach (Position pos in project.Positions)
            {
                if (pos.Mehrfachkennzahl.Length == 1 && Char.IsLetter(pos.Mehrfachkennzahl[0]))
                {
                    if (!ep.ForceSchema)
                    {
                        ae.OnInformation("XML-Schemaversion", "Datenträger muss aufgrund von Buchstaben in der Mehrfachverwendung nach A2063:2021 erstellt werden!");
                    }
                    return true;
                }
                if (freeStructure && pos.PrintPosNumber(false, "", true).Contains('-'))
                {
                    if (!ep.ForceSchema)
                    {
                        ae.OnInformation("XML-Schemaversion", "Datenträger muss aufgrund von Bindestrichen in den freien Positionsnummern nach A2063:2021 erstellt werden!");
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true if quantity-calculation variables have names over 10 characters, or if a
        /// position uses gaps with a parameter index or of type Bo or Rw. For example, a variable
        /// of 11 characters triggers the first test.
        /// </summary>
        public static Boolean UsesA20632015Features(ExportParamsLv ep, LvProjectData project, AvaError ae)
        {
            if (ep.WriteMengenberechnung && project.GetMb() != null)
            {
                FormulaVariableCollection vars = project.GetMb().GetCurrentVariables(-1, false, null);
                if (vars.Count > 0)
                {
                    if (vars.Any(var => var.Name.Length > 10))
                    {
                        if (!ep.ForceSchema)
                        {
                            ae.OnInformation("XML-Schemaversion", "Datenträger muss aufgrund langer Variablennamen in der Mengenberechnung mindestens nach Schema A2063:2015 erstellt werden!");
                        }
                        return true;
                    }
                }
            }

            // The scan stops at the first position with a qualifying gap. The message therefore
            // lists only that position's gaps, each as prefix plus gap number.
            PositionCollection col = project.Positions;
            if (col != null && col.Count > 0)
            {
                foreach (Position pos in project.Positions)
                {
                    if (pos is LeistungsPosition lp)
                    {
                        List<String> ziPosNumber = new List<String>();
                        foreach (var luecke in lp.Positionsluecken)
                        {
                            if (!String.IsNullOrEmpty(luecke.ParIndex) || luecke.Typ == LueckenType.Bo || luecke.Typ == LueckenType.Rw)
                            {
                                ziPosNumber.Add(lp.PrintPrefix(false, "Z") + " - " + luecke.TypeNum);
                            }
                        }
                        if (ziPosNumber.Count > 0)
                        {
                            if (!ep.ForceSchema)
                            {
                                ae.OnInformation("XML-Schemaversion", "Datenträger muss aufgrund der verwendeten Lückentypen mindestens nach Schema A2063:2015 erstellt werden! ({0})", String.Join(", ", ziPosNumber));
                            }
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public LvExportA2063(DataControl dc, LvProjectData project, CalculatedLeistungsverzeichnisProjekt clv, ExportParamsLv ep, AvaError ae) : base(dc, project, clv, ep, ae)
        {
            _vbFlags = LogicItemLoad.GetA2063VorbemerkungskennzeichenIndexes(project.Positions);
            // A second Reset right after GetEnumerator puts the cursor before the first element,
            // so the first MoveNext in SwitchToNextPosition lands on position one.
            _currentPosIt = Project.Positions.GetEnumerator();
            _currentPosUsed = true;
            _currentPosition = 1;
            _currentPosIt.Reset();

            // Recreates the temporary image folder empty for this export.
            Helper.DeleteTemporaryImageFolder();
            Helper.CreateTemporaryImageFolder();

            _mb = null;
            _hb = null;
            if (ep.WriteMengenberechnung && project.MbCol != null)
            {
                // The object from ItemCopy is the one reassembled and rewritten here, not the
                // instance the project returns from GetMb.
                Mengenberechnung? mb = project.GetMb();
                if (mb != null)
                {
                    Mengenberechnung newMb = (Mengenberechnung)mb.ItemCopy();
                    newMb.ReAssemble(ae);
                    newMb.ConvertAllLineRefsToVarRefs(ae);
                    // Line references become variable references before the position list and the
                    // helper calculation are built. ReplaceInvalidReferences then runs last,
                    // because it needs both _hb and _mb.
                    _mb = newMb.MbToPosList(ep.OgUnited, null, false);
                    _hb = Helper.ToA2063Hilfsberechnung(newMb);

                    newMb.ReplaceInvalidReferences(_hb, _mb, ae);
                }
            }
        }

        public Boolean MitPreisanteilen()
        {
            return Ep.Preisanteile != PreisanteileMode.KeinePreisanteile;
        }

        public LvKenndatenA2063 GetKenndaten()
        {
            return Helper.FromLvKenndaten(Project.Kenndaten, Ep, Project.LocalBieter, _lvType);
        }

        public MetadatenA2063 GetMetadaten()
        {
            return Helper.FromFileMetadaten(Dc, Project.MetaDaten.FileName);
        }

        /// <summary>
        /// Checks run in priority order: free structure wins, then main groups, then upper groups,
        /// and otherwise plain service groups.
        /// </summary>
        public LvGliederungA2063 GetLvGliederung()
        {
            if (Ep.A2063FreeStructure)
            {
                return LvGliederungA2063.GldFrei;
            }
            if (Project.Hauptgruppen.Count > 0)
            {
                return LvGliederungA2063.GldHg;
            }
            if (Project.Obergruppen.Count > 0)
            {
                return LvGliederungA2063.GldOg;
            }
            return LvGliederungA2063.GldLg;
        }

        public MbA2063Hilfsberechnung? GetGlobaleHilfsberechnung()
        {
            return _hb;
        }

        public ZugelasseneNachlaesseA2063? GetZugelasseneNachlaesse()
        {
            return Helper.FromAllowedNachlaesse(Project.Kenndaten.AllowedDiscounts, Project.LocalBieter.Discounts);
        }

        /// <summary>
        /// The level getters all delegate to GetPos with their level. The prefix arguments are not
        /// read; nesting follows from the order of positions on the shared cursor.
        /// </summary>
        public LvPositionA2063? GetHg()
        {
            return GetPos(PosTyp.Hg);
        }

        public LvPositionA2063? GetOg(LvPosNummerA2063 hgPrefix)
        {
            return GetPos(PosTyp.Og);
        }

        public LvPositionA2063? GetLg(LvPosNummerA2063 ogPrefix)
        {
            return GetPos(PosTyp.Lg);
        }

        public LvPositionA2063? GetULg(LvPosNummerA2063 lgPrefix)
        {
            return GetPos(PosTyp.Ulg);
        }

        public LvPositionA2063? GetPosition(LvPosNummerA2063 ulgPrefix)
        {
            return GetPos(PosTyp.Grundposition);
        }

        /// <summary>
        /// Sums are omitted for price comparisons and third-party offers. The probe position
        /// carries only the current main group, so the calculation totals that whole main group.
        /// </summary>
        public GruppenSummeTypeA2063? GetHgSumme(LvPositionA2063 hg)
        {
            if (_lvType == LvTypeA2063.Preisspiegel || _lvType == LvTypeA2063.AngebotDritter)
            {
                return null;
            }

            // _currentHauptgruppe comes from the last SetPosition, so this sum is only right after
            // the group's own positions have been written.
            LeistungsPosition lp = new LeistungsPosition(_currentHauptgruppe, null, null);
            ErgebnisPreis erg = Clv.GetSum(lp, new List<ICalcGroup?> { null });
            PreisClass? preis = Clv.GetDiscountPreis(Clv.GetCalculatedZusammenstellung((ICalcGroup)null), lp, false);
            Nachlass? nachlass = Clv.GetDiscount(lp);
            return Helper.FromPreisGruppenSumme(erg, preis, nachlass, false);
        }

        public GruppenSummeTypeA2063? GetOgSumme(LvPositionA2063 og)
        {
            if (_lvType == LvTypeA2063.Preisspiegel || _lvType == LvTypeA2063.AngebotDritter)
            {
                return null;
            }

            // The probe adds the upper group and current book. The sum is scoped to the upper
            // group within the main group last seen by SetPosition.
            LeistungsPosition lp = new LeistungsPosition(_currentHauptgruppe, _currentObergruppe, _currentLb);
            ErgebnisPreis erg = Clv.GetSum(lp, new List<ICalcGroup?> { null });
            PreisClass? preis = Clv.GetDiscountPreis(Clv.GetCalculatedZusammenstellung((ICalcGroup)null), lp, false);
            Nachlass? nachlass = Clv.GetDiscount(lp);
            return Helper.FromPreisGruppenSumme(erg, preis, nachlass, false);
        }

        public GruppenSummeTypeA2063? GetLgSumme(LvPositionA2063 lg)
        {
            if (_lvType == LvTypeA2063.Preisspiegel || _lvType == LvTypeA2063.AngebotDritter)
            {
                return null;
            }

            // The service group number from the passed header narrows the probe below the current
            // upper group.
            LeistungsPosition lp = new LeistungsPosition(_currentHauptgruppe, _currentObergruppe, _currentLb);
            lp.Leistungsgruppe = lg.Nummer.Lg;
            ErgebnisPreis erg = Clv.GetSum(lp, new List<ICalcGroup?> { null });
            PreisClass? preis = Clv.GetDiscountPreis(Clv.GetCalculatedZusammenstellung((ICalcGroup)null), lp, false);
            Nachlass? nachlass = Clv.GetDiscount(lp);
            return Helper.FromPreisGruppenSumme(erg, preis, nachlass, false);
        }

        public GruppenSummeTypeA2063? GetUlgSumme(LvPositionA2063 ulg)
        {
            if (_lvType == LvTypeA2063.Preisspiegel || _lvType == LvTypeA2063.AngebotDritter)
            {
                return null;
            }

            // Both the service group and the sub-group number come from the header passed in,
            // giving the narrowest group total.
            LeistungsPosition lp = new LeistungsPosition(_currentHauptgruppe, _currentObergruppe, _currentLb);
            lp.Leistungsgruppe = ulg.Nummer.Lg;
            lp.Unterleistungsgruppe = ulg.Nummer.Ulg;
            ErgebnisPreis erg = Clv.GetSum(lp, new List<ICalcGroup?> { null });
            PreisClass? preis = Clv.GetDiscountPreis(Clv.GetCalculatedZusammenstellung((ICalcGroup)null), lp, false);
            Nachlass? nachlass = Clv.GetDiscount(lp);
            return Helper.FromPreisGruppenSumme(erg, preis, nachlass, false);
        }

        public GruppenSummeTypeA2063? GetLvSumme()
        {
            // The whole-LV total uses the current variant group's summary, its end discount and
            // the discount for no position.
            return Helper.FromPreisGruppenSumme(Clv.GetCalculatedZusammenstellung(Project.CurrentVariantengruppe).AngebotspreisNetto, Clv.GetCalculatedZusammenstellung(Project.CurrentVariantengruppe).EndDiscount, Clv.GetDiscount(null), false);
        }

        public GesamtSummeA2063? GetSummeNormalAusfuehrung()
        {
            return Helper.FromZusammenstellungGesamtSumme(Clv.GetCalculatedZusammenstellung(Project.CurrentVariantengruppe), Dc.Config);
        }

        /// <summary>
        /// Returns null if no variant group is of summary type. Otherwise it builds one entry per
        /// summary group, numbered by the first character of the group's number.
        /// </summary>
        public List<VarianteA2063>? GetVarianten()
        {
            List<VarianteA2063>? erg = null;
            if (Project.Varianten != null)
            {
                if (Project.Varianten.Any(var => var.VarType == VarType.VarZusammenstellung))
                {
                    erg = new List<VarianteA2063>();
                    foreach (Variantengruppe vg in Project.Varianten.Where(var => var.VarType == VarType.VarZusammenstellung))
                    {
                        VarianteA2063 curr = new VarianteA2063()
                        {
                            Nr = new VariantenZusammenstellungsNummerA2063(vg.Nummer[0]),
                            Bezeichnung = vg.Bezeichnung,
                            ListVarZz = new List<VarianteA2063.VarZz>()
                        };
                        if (vg.ZzVarDictionary != null && vg.ZzVarDictionary.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> pair in vg.ZzVarDictionary)
                            {
                                VarianteA2063.VarZz entry = new VarianteA2063.VarZz()
                                {
                                    Zz = new ZuordnungKzA2063(pair.Key)
                                };
                                // An empty value leaves Variante unset, so only the assignment
                                // code is written. For example, "3" becomes variant 3.
                                if (!String.IsNullOrEmpty(pair.Value))
                                {
                                    entry.Variante = new VariantenNummerA2063((Byte)Convert.ToInt32(pair.Value));
                                }
                                curr.ListVarZz.Add(entry);
                            }
                        }
                        // The sum is filled only when calculation results are present.
                        if (Clv != null)
                        {
                            curr.Summe = Helper.FromZusammenstellungGesamtSumme(Clv.GetCalculatedZusammenstellung(vg), Dc.Config);
                        }
                        erg.Add(curr);
                    }
                }
            }
            return erg;
        }

        public List<TeilAngebotA2063>? GetTeilangebote()
        {
            return null;
        }

        /// <summary>
        /// Graphics from quantity calculation are included only when quantities are exported.
        /// Otherwise an empty list is merged with the project's images.
        /// </summary>
        public SortedDictionary<String, GrafikElementA2063>? GetGrafiken()
        {
            List<ImageAttributes> imgProject = ImageAttributeHandler.GetAllGrafikPathsFromProject(Dc, Project, Ae);
            List<ImageAttributes> imgMb = new List<ImageAttributes>();
            if (Ep.WriteMengenberechnung)
            {
                imgMb = ImageAttributeHandler.GetAllGrafikPathsFromMb(Project.GetMb());
            }
            return Helper.GetGrafikPathsFromList(imgProject, imgMb, Ae);
        }

        public List<AkzElementA2063>? GetAkz()
        {
            return Helper.FromAkzCollection(Project.AkzCol);
        }

        public List<LeistungsteilA2063>? GetLeistungsteile()
        {
            return Helper.FromLtCollection(Project.Leistungsteile);
        }

        public List<ZzGruppeA2063>? GetZzGruppen()
        {
            return Helper.FromZzList(Project.Zuordnungszeichen, Ae);
        }

        public List<Pl_Parameterliste>? GetKwParameterListe()
        {
            // The selected book is passed only for schema E20150715. An empty result becomes null.
            List<Pl_Parameterliste> list = Helper.ParListToPlParameterlisteCollection(Project.GetUsedParameters(Dc.Pvm), Dc.Pvm, Ae, _schema == Def.Schema.Version.E20150715 ? Project.SelectedLb : null);
            if (list.Count > 0)
            {
                return list;
            }

            return null;
        }

        public List<Pl_Parameterwert>? GetKwKennwerte()
        {
            List<Pl_Parameterwert> list = new List<Pl_Parameterwert>();
            // Fills the list through a reference argument, then maps an empty list to null, as the
            // parameter list does.
            Helper.VariablenCollectionToListPlParameterwertList(ref list, Project.Variables);
            if (list.Count > 0)
            {
                return list;
            }

            return null;
        }

        public PreisErstellungsVerfahrenA2063 GetPreisErstellungsVerfahren()
        {
            return PreisErstellungsVerfahrenA2063.Preisangebotsverfahren;
        }

        /// <summary>
        /// Besides its two out values, this sets _currentLb, which later positions and sums of this
        /// upper group depend on. Both outputs stay null when no book is found.
        /// </summary>
        public void GetLbKenndaten(LvPosNummerA2063 ogNum, out LbKenndaten? lbKd, out LbKenndaten? ergLbKd)
        {
            lbKd = null;
            ergLbKd = null;

            // With upper groups, the book is that of the group matching ogNum's Hg and Og. Without
            // them, it is the first book used by any position.
            _currentLb = Project.Obergruppen.Count > 0 ? Project.Obergruppen.GetObergruppeByNumber(ogNum.Og, Project.Hauptgruppen.GetHauptgruppeByNumber(ogNum.Hg)).Leistungsbuch : Project.Positions.GetUsedLBs().FirstOrDefault();
            if (_currentLb == null)
            {
                return;
            }

            if (_currentLb.IsFreiFormuliert())
            {
                //doing this to handle the "freiformulierte" dummy leistungsteilbuch correctly!
                _currentLb = new Leistungsbuch(_currentLb);
                _currentLb.InitFreiFormuliert();
            }

            // The supplement data is set only when some position of this book comes from a
            // supplement and that data is not empty.
            lbKd = Helper.FromLbKenndaten(_currentLb.Kenndaten, false);

            ergLbKd = null;
            if (Project.Positions.Any(lp => lp.Leistungsbuch == _currentLb && lp.Herkunft == PosHerkunft.Ergaenzung))
            {
                ergLbKd = _currentLb.KenndatenErgaenzungsLb.IsEmpty() ? null : Helper.FromLbKenndaten(_currentLb.KenndatenErgaenzungsLb, false);
            }
        }

        public LvPositionA2063? GetLbSvb(LvPosNummerA2063 ogNum)
        {
            return Helper.FromLbSvb(_currentLb);
        }

        /// <summary>
        /// Converts one project position into its A2063 form. It records the position's main and
        /// upper group as context for the group sums that follow.
        /// </summary>
        private LvPositionA2063 SetPosition(LeistungsPosition lp, Variantengruppe currentVg)
        {
            _currentHauptgruppe = lp.Hauptgruppe;
            _currentObergruppe = lp.Obergruppe;

            LvPositionA2063 lvPos = new LvPositionA2063(Helper.FromPosTyp(lp.Typ));
            lvPos.Nummer = Helper.ToLvPosNummer(lp, Ep.A2063FreeStructure);
            lvPos.Herkunft = Helper.FromPosHerkunft(lp.Herkunft, _currentLb);
            lvPos.Stw = new StichwortA2063();
            lvPos.Eh = new EinheitA2063(EinheitClass.ToString(lp.Einheit, Norm.A2063));
            lvPos.FlagVorbemerkung = _vbFlags.Contains(lp.PosIndex);
            lvPos.ListKw = new List<Pl_Parameterwert>();
            Helper.VariablenCollectionToListPlParameterwertList(ref lvPos.ListKw, lp.Variables);
            lvPos.ListKw = lvPos.ListKw.Count > 0 ? lvPos.ListKw : null;

            // Only types beyond the upper-group level have a full text. Higher headers, and
            // positions with no text found, carry just their keyword.
            if (lp.Typ > PosTyp.Og)
            {
                Positionstext? text = Dc.Ptm.GetPositionstext(Project, lp, Ae, true);
                if (text != null)
                {
                    Helper.SetLvPositionText(lp, text, lp.Positionsluecken, Ep, lvPos, ref _lCountReplaced);

                    if (Ep.WriteNotes && !string.IsNullOrEmpty(lp.Notiz))
                    {
                        lvPos.Notiz = new LargeStringA2063(lp.Notiz, new IRefItem(lp));
                    }
                }
                else
                {
                    lvPos.Stw.Text = lp.Stichwort;
                }
            }
            else
            {
                lvPos.Stw.Text = lp.Stichwort;
            }

            // Quantity, calculation, service part, assignment, prices and flags belong only to
            // entries with a unit. Text-only entries get none of these.
            if (!String.IsNullOrEmpty(lvPos.Eh))
            {
                lvPos.LvMenge = new MengeA2063(lp.GetSum(Dc.Config.Mro, currentVg));
                if (_mb != null)
                {
                    // With OgUnited, the united index is tried first, falling back to the
                    // position's own index.
                    if (Ep.OgUnited && _mb.TryGetValue(lp.UnitedPosIndex, out BerechneteMengeCollection? col))
                    {
                        lvPos.Bm = col;
                    }
                    else if (_mb.TryGetValue(lp.PosIndex, out col))
                    {
                        lvPos.Bm = col;
                    }
                }

                // A position inserted while no service part was chosen has none; it counts to the
                // project's first part, or 01, as the loader repairs such positions.
                lvPos.Leistungsteil = new LeistungsteilNummerA2063(Convert.ToInt16(string.IsNullOrEmpty(lp.Leistungsteil) ? Project.Leistungsteile.FirstOrDefault()?.Index ?? "01" : lp.Leistungsteil));
                // Same assignment data that SetZusatzangebotsInfo rebuilds for the history entry.
                lvPos.Pzzv = SetPvZz(lp);

                // Tender and draft exports carry no prices. Other types write a price only if the
                // local bidder priced this index.
                if (_lvType != LvTypeA2063.Ausschreibung && _lvType != LvTypeA2063.Entwurf && Project.LocalBieter.ProjectPreise.Contains(lp.PosIndex))
                {
                    PositionPreis pp = Project.LocalBieter.ProjectPreise[lp.PosIndex];

                    Helper.SetLvPositionPreis(pp, Ep.Preisanteile, lp.TaxId, lvPos);
                    // The total is the unit total times the quantity summed for the current
                    // variant group. For example, 12.50 times 8 gives 100.00.
                    lvPos.Pa.Pospreis = new GeldBetragA2063(pp.Gesamtpreis * lp.Menge.GetSum(lp.Einheit, Dc.Config.Mro, currentVg));
                }

                lvPos.FlagWesentlich = lp.IsWesentlichePosition;
                lvPos.FlagGarantierteAngebotsumme = lp.IsGarantiePosition;
            }

            SetZusatzangebotsInfo(lvPos, lp, Ep.ZusatzInfoCol);

            return lvPos;
        }

        /// <summary>
        /// Always replaces Zai with a fresh object, then fills it by document type. The two order
        /// types mark the entry as changed and copy its quantity and price.
        /// </summary>
        private void SetZusatzangebotsInfo(LvPositionA2063 lvPos, LeistungsPosition lp, ZusatzauftragsInfoCollection? zaInfoCol)
        {
            lvPos.Zai = new ZusatzangebotsInfoA2063();

            switch (_lvType)
            {
                case LvTypeA2063.Vertragsanpassung:
                    lvPos.Zai.Status = ZusatzangebotsInfoA2063.ZaiStatus.Genehmigt;
                    lvPos.Zai.Vertragsanpassungsnr = (Int16)Project.Kenndaten.ZusatzangebotsNumber;
                    lvPos.Zai.Geaendert = true;
                    lvPos.Zai.LvMenge = lvPos.LvMenge;
                    lvPos.Zai.Preis = lvPos.Pa?.Preis;
                    break;
                case LvTypeA2063.Zusatzangebot:
                    lvPos.Zai.Status = ZusatzangebotsInfoA2063.ZaiStatus.Beantragt;
                    lvPos.Zai.Zusatzangebotsnr = (Int16)Project.Kenndaten.ZusatzangebotsNumber;
                    lvPos.Zai.Geaendert = true;
                    lvPos.Zai.LvMenge = lvPos.LvMenge;
                    lvPos.Zai.Preis = lvPos.Pa?.Preis;
                    break;
                case LvTypeA2063.Abrechnung:
                    // For invoicing, stored order info replaces Zai entirely, but only up to
                    // schema E20150715.
                    if (zaInfoCol != null && zaInfoCol.Contains(lp.PosIndex) && _schema <= Def.Schema.Version.E20150715)
                    {
                        lvPos.Zai = Helper.FromZusatzauftragInfo(zaInfoCol[lp.PosIndex], Ep.A2063Version, Ae);
                    }
                    break;
            }

            if (Project.LocalBieter.ProjectPreise.Contains(lp.PosIndex))
            {
                // The bidder's unit price fills the price only where none was set above.
                lvPos.Zai.Preis ??= Helper.FromPreisEhPreis(Project.LocalBieter.ProjectPreise[lp.PosIndex]);
            }

            // From schema E20210301, order info is written as history instead.
            if (_schema >= Def.Schema.Version.E20210301 && zaInfoCol != null && zaInfoCol.Contains(lp.PosIndex))
            {
                lvPos.Hist = Helper.ZusatzauftragInfoToHistorie(zaInfoCol[lp.PosIndex], SetPvZz(lp));
            }
        }

        /// <summary>
        /// Checks run in this order: option position, contingency position, any variant value, and
        /// otherwise normal position. An option always gets variant and assignment, while
        /// contingency and normal positions get an assignment only if one is set. For example,
        /// variant "2" with no option flag gives a normal position with variant 2.
        /// </summary>
        private static PzzvA2063 SetPvZz(LeistungsPosition lp)
        {
            PzzvA2063 pzzv = new PzzvA2063();
            if (lp.Art == PosArt.Wahlposition)
            {
                pzzv.Art = PositionsArtA2063.WahlPos;
                pzzv.Variante = new VariantenNummerA2063((Byte)Convert.ToInt32(lp.Variante));
                pzzv.Zz = new ZuordnungKzA2063(lp.Zuordnungszeichen);
            }
            else if (lp.Art == PosArt.Eventualposition)
            {
                pzzv.Art = PositionsArtA2063.EventualPos;
                if (!String.IsNullOrEmpty(lp.Zuordnungszeichen))
                {
                    pzzv.Zz = new ZuordnungKzA2063(lp.Zuordnungszeichen);
                }
            }
            else if (!String.IsNullOrEmpty(lp.Variante))
            {
                pzzv.Art = PositionsArtA2063.NormalPosVar;
                pzzv.Variante = new VariantenNummerA2063((Byte)Convert.ToInt32(lp.Variante));
                pzzv.Zz = new ZuordnungKzA2063(lp.Zuordnungszeichen);
            }
            else
            {
                pzzv.Art = PositionsArtA2063.NormalPos;
                if (!String.IsNullOrEmpty(lp.Zuordnungszeichen))
                {
                    pzzv.Zz = new ZuordnungKzA2063(lp.Zuordnungszeichen);
                }
            }
            return pzzv;
        }

        private void SwitchToNextPosition()
        {
            // A pending, unused position is offered again rather than skipped.
            if (!_currentPosUsed) return;

            // After all positions have been taken, further requests get an empty position. For
            // example, with 3 positions, the fourth advance finds 4 > 3.
            if (_currentPosition <= Project.Positions.Count)
            {
                _currentPosition++;
                _currentPosIt.MoveNext();
                // Positions that are not service positions are also replaced by an empty one.
                _currentLp = _currentPosIt.Current as LeistungsPosition ?? new LeistungsPosition();
            }
            else
            {
                _currentLp = new LeistungsPosition();
            }
            _currentPosUsed = false;
        }

        /// <summary>
        /// Returns null without consuming when the pending position's type is below the requested
        /// level, which lets the export close that level. In free structure, every position is
        /// accepted at any level.
        /// </summary>
        private LvPositionA2063? GetPos(PosTyp type)
        {
            SwitchToNextPosition();

            if (_currentLp.Typ < type && !Ep.A2063FreeStructure)
            {
                return null;
            }

            _currentPosUsed = true;
            return SetPosition(_currentLp, Project.CurrentVariantengruppe);
        }
    }
}
