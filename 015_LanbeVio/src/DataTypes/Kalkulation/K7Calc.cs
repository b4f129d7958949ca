/*
 * Holds the per-position unit-price calculation sheets (K7) and the project-wide calculation data
 * they draw on, and resolves the links between calculation lines and the resources and surcharge
 * tables. A K7Data either copies another sheet, receives selected lines from another sheet, or is
 * built from Eurobau calculation rows; each path makes sure that every resource a row points at
 * lives in the target KalkulationData.Bm and is not a foreign instance. KalkulationReferences does
 * the lookups: an existing entry with the same Index wins, and a missing one is either copied in
 * (import) or dropped with a warning. Each build path finishes by calling ReAssemble, and some
 * also call ReCalculate, before the totals are read.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.External.Eurobau;
using LanbeVio.FileOperations.Internal.Kalkulation;
using static LanbeVio.Logics.Calculations.CalcEnums;
using DevExpress.XtraReports.UI;

namespace LanbeVio.DataTypes.Kalkulation
{
    /// <summary>
    /// One position's calculation sheet: position identity and quantity plus the CalcLineCol whose
    /// calculation rows (CalcLineRechenzeile) give the wage and other price parts. Rows of other
    /// line types count toward none of the sums below.
    /// </summary>
    public class K7Data : IAvaCollectionItem
    {
        public string PosIndex;
        public string TextIndex;
        public string PosNumber;
        public string Einheit;
        public decimal Menge;
        public string Stichwort;

        public CalcLineCol Calc;

        /// <summary>
        /// Drops the first two characters, so TextIndex must be set and at least two characters
        /// long; shorter values throw ArgumentOutOfRangeException and null throws
        /// NullReferenceException.
        /// </summary>
        public string TextIndexWithoutLb => TextIndex.Substring(2);
        public string Index => PosIndex;

        /// <summary>
        /// Sums PreisLohn over all calculation rows; with kosten set, each row's ZuschlagLohn is
        /// taken off, giving the cost without surcharges. Example: rows 50/10 and 30/6
        /// (price/surcharge) give 80, or 64 with kosten. The result is per unit, not multiplied by
        /// Menge.
        /// </summary>
        public decimal GetLohn(bool kosten)
        {
            decimal lohn = 0;
            foreach(CalcLine line in Calc)
            {
                if(line is CalcLineRechenzeile row)
                {
                    lohn = lohn + row.PreisLohn;
                    if (kosten)
                    {
                        lohn -= row.ZuschlagLohn;
                    }
                }
            }
            return lohn;
        }

        /// <summary>
        /// Same scheme as GetLohn for the non-wage share: PreisSonstiges summed, less
        /// ZuschlagSonstiges per row when kosten is true.
        /// </summary>
        public decimal GetSonstiges(bool kosten)
        {
            decimal sonstiges = 0;
            foreach (CalcLine line in Calc)
            {
                if (line is CalcLineRechenzeile row)
                {
                    sonstiges = sonstiges + row.PreisSonstiges;
                    if (kosten)
                    {
                        sonstiges -= row.ZuschlagSonstiges;
                    }
                }
            }
            return sonstiges;
        }

        /// <summary>
        /// Unit price of the position, with or without surcharges, as the sum of the wage and other
        /// parts; GetGesamtsumme passes false, so surcharges are included there.
        /// </summary>
        public decimal GetPreis(bool kosten)
        {
            return GetLohn(kosten) + GetSonstiges(kosten);
        }

        /// <summary>
        /// Per-unit wage surcharge summed over calculation rows; equals GetLohn(false) minus
        /// GetLohn(true).
        /// </summary>
        public decimal ZuschlagLohn
        {
            get
            {
                decimal zuschlag = 0;
                foreach (CalcLine line in Calc)
                {
                    if (line is CalcLineRechenzeile row)
                    {
                        zuschlag = zuschlag + row.ZuschlagLohn;
                    }
                }
                return zuschlag;
            }
        }
        public decimal ZuschlagSonstiges
        {
            get
            {
                decimal zuschlag = 0;
                foreach (CalcLine line in Calc)
                {
                    if (line is CalcLineRechenzeile row)
                    {
                        zuschlag = zuschlag + row.ZuschlagSonstiges;
                    }
                }
                return zuschlag;
            }
        }
        public decimal ZuschlagGesamt
        {
            get
            {
                return ZuschlagLohn + ZuschlagSonstiges;
            }
        }

        /// <summary>
        /// Unlike the price getters, hours are scaled by the position quantity: rows of 0.5 and
        /// 0.25 hours with Menge 4 give 3 hours.
        /// </summary>
        public decimal LohnStunden
        {
            get
            {
                decimal stunden = 0;
                foreach (CalcLine line in Calc)
                {
                    if (line is CalcLineRechenzeile row)
                    {
                        stunden = stunden + (row.LohnStunden * Menge);
                    }
                }
                return stunden;
            }
        }
        /// <summary>
        /// Hours per wage resource, keyed by the BmLohn Index and scaled by Menge; rows that point
        /// at the same worker add into one entry. Rows with another resource type or no resource
        /// are left out.
        /// </summary>
        public Dictionary<string, decimal> LohnComponents
        {
            get
            {
                Dictionary<string, decimal> components = new Dictionary<string, decimal>();
                foreach(CalcLine line in this.Calc)
                {
                    if(line is CalcLineRechenzeile row && row.BmRef is BmLohn worker)
                    {
                        // TryAdd seeds a zero only the first time a key appears, so the += below
                        // accumulates instead of overwriting.
                        components.TryAdd(worker.Index, 0);
                        components[worker.Index] += row.LohnStunden * this.Menge;
                    }
                }
                return components;
            }
        }

        /// <summary>
        /// Formula result per resource Index over all resource types, not scaled by Menge. Reading
        /// this property recalculates the sheet first, so it changes Calc state, and errors from
        /// that recalculation go to a throwaway AvaError.
        /// </summary>
        public Dictionary<string, decimal> AllComponents
        {
            get
            {
                Dictionary<string, decimal> components = new Dictionary<string, decimal>();
                Calc.ReCalculate(new AvaError(""));
                foreach (CalcLine line in this.Calc) 
                {
                    if (line is CalcLineRechenzeile row && row.BmRef is Bm bm)
                    {
                        components.TryAdd(bm.Index, 0);
                        components[bm.Index] += row.FormulaResult;
                    }
                }
                return components;
            }
        }

        /// <summary>
        /// Starts with an empty PosIndex and an empty sheet, which IsEmpty reports as empty.
        /// </summary>
        public K7Data()
        {
            PosIndex = "";
            Calc = new CalcLineCol();
        }

        /// <summary>
        /// Copy constructor used by K7DataCol.Copy: scalar fields are copied and the line
        /// collection is duplicated with ItemCopy. ReAssemble then runs on the copy, and errors go
        /// to a local AvaError that is not passed on.
        /// </summary>
        public K7Data(K7Data k7)
        {
            PosIndex = k7.PosIndex;
            TextIndex = k7.TextIndex;
            PosNumber = k7.PosNumber;
            Stichwort = k7.Stichwort;
            Einheit = k7.Einheit;
            Menge = k7.Menge;
            Calc = (CalcLineCol)k7.Calc.ItemCopy();
            AvaError dummy = new AvaError("dummy");
            Calc.ReAssemble(dummy);
        }

        /// <summary>
        /// Takes identity, display number and unit text from the position and the quantity summed
        /// with the given rounding settings; Calc is left as it is.
        /// </summary>
        public void InitPosInfo(Pos.Position lp, SettingsMengenRounding smr)
        {
            PosIndex = lp.PosIndex;
            TextIndex = lp.TextIndex;
            PosNumber = lp.PrintPosNumber(false, "Z", false);
            Stichwort = lp.Stichwort;
            Einheit = EinheitClass.ToString(lp.Einheit, false);
            Menge = lp.Menge.GetSum(lp.Einheit, smr);
        }

        /// <summary>
        /// Two sheets count as equal when their line collections match; position identity and
        /// quantity are not compared.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not K7Data ki)
            {
                return false;
            }
            return Calc.IsEqual(ki.Calc);
        }

        /// <summary>
        /// Empty when no position is assigned or the sheet has no lines, for example after the
        /// Eurobau constructor stops early on a duplicate variable.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(PosIndex) || Calc.Count == 0;
        }

        /// <summary>
        /// Copies the given lines to the end of this sheet (Replace clears it first), rebinds the
        /// resources of calculation rows into cdProject, then reassembles the sheet and refreshes
        /// all resource references of the project. All variable names are checked before anything
        /// is changed, so a duplicate leaves the sheet untouched.
        /// </summary>
        public void InsertSelectedCalcLines(List<CalcLine> selectedCalcLines, KalkulationData cdProject, K7InsertMode insertMode, AvaError ae)
        {
            // Case-insensitive, so "Abc" and "ABC" count as the same variable. In Replace mode the
            // existing names are not collected because those lines are about to be removed.
            HashSet<string> existingVariables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (insertMode != K7InsertMode.Replace)
            {
                foreach (CalcLine line in Calc)
                {
                    if (line is CalcLineVariable variableLine && !string.IsNullOrEmpty(variableLine.Variable))
                    {
                        existingVariables.Add(variableLine.Variable);
                    }
                }
            }

            foreach (CalcLine line in selectedCalcLines)
            {
                // HashSet.Add returns false for a name already present, which catches both clashes
                // with the sheet and repeats inside the selection.
                if (line is CalcLineVariable variableLine
                    && !string.IsNullOrEmpty(variableLine.Variable)
                    && !existingVariables.Add(variableLine.Variable))
                {
                    ae.OnError(
                        variableLine.Variable,
                        ErrorType.Error,
                        "Variable mehrfach vorhanden. Benennen Sie die Variable in der Quellkalkulation vor dem Import eindeutig um.");
                    return;
                }
            }

            // Clearing happens only after validation succeeds, so a failed Replace does not lose
            // the current lines.
            if (insertMode == K7InsertMode.Replace)
            {
                Calc.Clear();
            }

            for (long i = 0; i < selectedCalcLines.Count; i++)
            {
                // Each line is inserted relative to the current last calculation line, which is
                // read again on every pass, so the selection keeps its order at the end of the
                // sheet.
                CalcLineCol.InsertParams ip = new CalcLineCol.InsertParams(
                    Calc,
                    selectedCalcLines[(int)i].LType,
                    Calc.GetLastCalcLine(1)
                );
                // A copy is inserted, so the source sheet's line objects are not shared with this
                // sheet.
                ip.NewItem = CalcLine.Copy(selectedCalcLines[(int)i]);
                var Einfuegeposition = this.Calc.InsertLine(ip);
                if (selectedCalcLines[(int)i].LType == CalcLineType.Rechenzeile)
                {
                    // The copied row still points at the source calculation's resource; it is
                    // swapped for the matching or newly imported resource in cdProject.
                    HandleBmReference(cdProject, ae, Einfuegeposition);
                }
            }
            // Reassembly and reference refresh run once after all insertions rather than per line.
            this.Calc.ReAssemble(ae);
            cdProject.Bm.RefreshAllRefs(cdProject, ae);
        }

        /// <summary>
        /// Replaces a calculation row's resource with the target's resource of the same Index, or
        /// imports a copy when none exists; other line types and rows without a resource are left
        /// alone.
        /// </summary>
        public static void HandleBmReference(KalkulationData cd, AvaError ae, CalcLine line)
        {
            if (line is not CalcLineRechenzeile row || row.BmRef == null)
            {
                return;
            }

            row.BmRef = KalkulationReferences.Import(row.BmRef, cd, ae);
        }

        /// <summary>
        /// Builds a sheet from Eurobau calculation rows for the given position: position info
        /// first, then a duplicate-variable check, then one CalcLine per recognised row, and
        /// finally reassembly and recalculation. Resources missing from cd.Bm are added to it from
        /// the Eurobau catalogues as a side effect.
        /// </summary>
        public K7Data(
            DataControl dc,
            EurobauHandler eh,
            KalkulationData cd,
            EurobauKalkulationszeilenCol calcLineList,
            Pos.Position pos,
            AvaError ae)
        {
            InitPosInfo(pos, dc.Config.Mro);
            Calc = new CalcLineCol();
            HashSet<string> eurobauVariables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (EurobauKalkulationszeilen wik in calcLineList)
            {
                // Rows with Stamm "#" are variables; a repeated name (case-insensitive) reports an
                // error and returns before any line is built, leaving Calc empty.
                if (wik.Stamm == "#" && !string.IsNullOrEmpty(wik.Nr) && !eurobauVariables.Add(wik.Nr))
                {
                    ae.OnError(
                        wik.Nr,
                        ErrorType.Error,
                        "Variable mehrfach vorhanden. Wählen Sie Quellpositionen mit eindeutigen Variablennamen.");
                    return;
                }
            }

            EurobauLohnCol eurobauLc = eh.Data.LohnCol;
            EurobauMaterialCol eurobauMc = eh.Data.MaterialCol;
            EurobauGeraetCol eurobauGc = eh.Data.GeraetCol;
            EurobauNachunternehmerCol eurobauNc = eh.Data.NachunternehmerCol;
            // Line numbers start at 1 and are advanced only when a line is actually created.
            int line = 1;
            foreach (EurobauKalkulationszeilen wik in calcLineList)
            {
                line = CreateCalcLineFromWeb(cd, ae, wik, eurobauLc, eurobauMc, eurobauGc, eurobauNc, line);
            }
            Calc.ReAssemble(ae);
            Calc.ReCalculate(ae);
        }

        /// <summary>
        /// Do not use this function directly
        /// </summary>
        /// <returns>next line</returns>
        private int CreateCalcLineFromWeb(KalkulationData cd, AvaError ae, EurobauKalkulationszeilen wik, EurobauLohnCol lc, EurobauMaterialCol mc, EurobauGeraetCol gc, EurobauNachunternehmerCol nc, int line)
        {
            CalcLine cl = null;
            switch (wik.Stamm)
            {
                // Variables take over the formula, the computed result and the name as given.
                case "#":
                    // Variable (hier final)
                    cl = new CalcLineVariable
                    {
                        FormelAnsatz = wik.Ansatz,
                        Value = wik.Result,
                        Variable = wik.Nr,
                        Bezeichnung = wik.Text
                    };
                    break;

                // Both Z and T rows become subtotal lines that carry the row's number as their
                // variable.
                case "Z":
                case "T":
                    // Überschrift
                    cl = new CalcLineZwischensumme
                    {
                        Title = wik.Text,
                        Variable = wik.Nr
                    };
                    break;

                // These codes keep only the text, as comment lines.
                case "E":
                case "I":
                case "V":
                case "P":
                    cl = new CalcLineKommentar
                    {
                        Kommentar = wik.Text
                    };
                    break;

                // Wage resource lookup order: existing project wage list by typed index, then the
                // Eurobau wage catalogue, then the subcontractor catalogue. When nothing matches,
                // the row keeps a null resource but still gets its formula.
                case "L":
                    cl = new CalcLineRechenzeile();

                    Bm bm_Lohn = null;
                    var ikey_Lohn = Bm.GetIndex(BmType.Lohn, wik.Nr);
                    if (cd.Bm.LohnList.Contains(ikey_Lohn))
                    {
                        // The "as" cast yields null if the entry under this key is not a BmLohn.
                        bm_Lohn = cd.Bm.LohnList[ikey_Lohn] as BmLohn;
                    }
                    else if (lc.Contains(wik.Nr))
                    {
                        bm_Lohn = new BmLohn(lc[wik.Nr]);
                        cd.Bm.AddItem(bm_Lohn);
                        ae.OnError(
                            wik.Nr,
                            ErrorType.Information,
                            "Lohn zu den Betriebsmitteln hinzugefügt");
                    }
                    else if (nc.Contains(wik.Nr))
                    {
                        // The subcontractor entry is built first only to get its Index; an
                        // existing project resource with that Index is used in preference, and the
                        // new one is added only when none exists.
                        Bm bm_Nu = new BmNachunternehmer(nc[wik.Nr]);
                        bm_Lohn = cd.Bm.GetBm(bm_Nu.Index);
                        if (bm_Lohn == null)
                        {
                            bm_Lohn = bm_Nu;
                            cd.Bm.AddItem(bm_Lohn);
                            ae.OnError(
                                wik.Nr,
                                ErrorType.Information,
                                "Lohn zu den Betriebsmitteln hinzugefügt");
                        }
                    }

                    ((CalcLineRechenzeile)cl).BmRef = bm_Lohn;

                    ((CalcLineRechenzeile)cl).FormelAnsatz = wik.Ansatz;

                    break;
                // Material follows the same pattern with two sources: project material list, then
                // Eurobau material catalogue; a number found in neither leaves BmRef null.
                case "M":
                    cl = new CalcLineRechenzeile();

                    BmMaterial bm_Material = null;
                    var ikey_Material = Bm.GetIndex(BmType.Material, wik.Nr);
                    if (cd.Bm.MaterialList.Contains(ikey_Material))
                    {
                        bm_Material = cd.Bm.MaterialList[ikey_Material] as BmMaterial;
                    }
                    else if (mc.Contains(wik.Nr))
                    {
                        bm_Material = new BmMaterial(mc[wik.Nr]);
                        cd.Bm.AddItem(bm_Material);
                        ae.OnError(
                            wik.Nr,
                            ErrorType.Information,
                            "Material zu den Betriebsmitteln hinzugefügt");
                    }
                    ((CalcLineRechenzeile)cl).BmRef = bm_Material;
                    ((CalcLineRechenzeile)cl).FormelAnsatz = wik.Ansatz;

                    break;
                // Equipment uses the project equipment list, then the Eurobau equipment catalogue.
                case "G":
                    cl = new CalcLineRechenzeile();

                    BmGeraet bm_Geraet = null;
                    var ikey_Geraet = Bm.GetIndex(BmType.Geraet, wik.Nr);
                    if (cd.Bm.GeraetList.Contains(ikey_Geraet))
                    {
                        bm_Geraet = cd.Bm.GeraetList[ikey_Geraet] as BmGeraet;
                    }
                    else if (gc.Contains(wik.Nr))
                    {
                        bm_Geraet = new BmGeraet(gc[wik.Nr]);
                        cd.Bm.AddItem(bm_Geraet);
                        ae.OnError(
                            wik.Nr,
                            ErrorType.Information,
                            "Gerät zu den Betriebsmitteln hinzugefügt");
                    }
                    ((CalcLineRechenzeile)cl).BmRef = bm_Geraet;
                    ((CalcLineRechenzeile)cl).FormelAnsatz = wik.Ansatz;

                    break;
            }

            if (cl == null)
            {
                return line;
            }

            // Numbering, appending and incrementing happen only for recognised rows, so numbers
            // stay gap-free.
            cl.LineNumber = line;
            Calc.Add(cl);
            line++;
            return line;
        }
    }

    /// <summary>
    /// Collection of K7 sheets; copies go through the K7Data copy constructor, so each copy is
    /// reassembled.
    /// </summary>
    public class K7DataCol : AvaCollection<K7Data>
    {
        public K7DataCol() : base(true)
        {
        }

        protected override AvaCollection<K7Data> GetCollectionConstructor()
        {
            return new K7DataCol();
        }

        protected override K7Data Copy(K7Data item)
        {
            return (K7Data) new K7Data(item);
        }

        /// <summary>
        /// Total over all sheets whose position still exists in the project: unit price with
        /// surcharges times the quantity for the given variant group, each product rounded to
        /// DigitsK7Preis before being added. Sheets for missing positions add nothing, and an empty
        /// collection yields 0.
        /// </summary>
        public decimal GetGesamtsumme(Project.LvProjectData project, Project.Spiegel.Variantengruppe vg, SettingsMengenRounding mro)
        {
            decimal summe = 0;
            foreach (K7Data k7 in this)
            {
                if (project.Positions.Contains(k7.PosIndex))
                {
                    summe = summe + KalkGlobals.ApplyRounding((k7.GetPreis(false)
                    * project.Positions[k7.PosIndex].Menge.GetSum(
                        project.Positions[k7.PosIndex].Einheit,
                        mro,
                        vg)), KalkGlobals.DigitsK7Preis);
                }
            }
            return summe;
        }
        /// <summary>
        /// Reassembles every sheet in turn, all reporting into the same AvaError.
        /// </summary>
        public void ReassembleAll(AvaError ae)
        {
            foreach (K7Data k7 in this)
            {
                k7.Calc.ReAssemble(ae);
            }
        }
    }

    public class GeraeteKosten
    {
        public string Index;
        public string Bezeichnung;
        public string Art;
        public decimal Av;
        public decimal RepLohn;
        public decimal RepMaterial;
        public decimal Gesamt;
    }
    
    /// <summary>
    /// Whole calculation file for one project: surcharge tables (K2), staff cost sheets (K3),
    /// material (K4) and equipment (K6) surcharges, resources (Bm), K7 sheets and print header.
    /// Change tracking compares a saved hash with a freshly computed one.
    /// </summary>
    public class KalkulationData
    {
        public Project.LvProjectData ProjectRef;

        public CalcPositionsCol Cp = new CalcPositionsCol();
        public K2Data K2 = new K2Data();
        public K3DataCol K3Col = new K3DataCol();
        public K3Data SelectedK3;
        public K4Data K4 = new K4Data();
        public K6Data K6 = new K6Data();
        public BmData Bm = new BmData();
        public K7DataCol K7Col = new K7DataCol();
        public CalcPrintHeaderData PrintHeader = new CalcPrintHeaderData();

        ///File Info, wird nicht gespeichert und überreicht die Werte von CalcFileInfo, um die Datei zu schreiben.
        ///ProjektAvaFileInfo überschreibt FilePath und Hash
        public bool ProjectFromAva;
        public string FileName; //AVA-Name der Kalkulationsdatei mit Customizing oder dem Dateinamen inkl. .ACD
        public const string FileExtension = ".ACD";
        public string CleanHash;

        /// <summary>
        /// Seeds one default K2 line and one default K3 sheet.
        /// </summary>
        public void AddDefaultValues()
        {
            K2.Lines.Add(K2Line.InitDefaultK2Line());
            AddDefaultValuesK3();
        }

        /// <summary>
        /// SelectedK3 becomes the first K3 in the collection, which is the new default only when
        /// the collection was empty; the 66.66 share is set on that selected sheet.
        /// </summary>
        public void AddDefaultValuesK3()
        {
            K3Col.Add(K3Data.InitDefaultK3());
            SelectedK3 = K3Col.First();
            SelectedK3.L12DirektePersonalnebenkostenAnteil = 66.66M;
        }

        /// <summary>
        /// Re-points every K2 reference in K3, K4, K6 and the resources at this calculation's K2
        /// line with the same Index, without importing. A reference whose K2 line no longer exists
        /// becomes null with a warning.
        /// </summary>
        public void RefreshAllK2Refs(AvaError ae)
        {
            foreach (K3Data k3 in K3Col)
            {
                if (k3.K2Ref != null)
                {
                    // The value is read and written back while the old K2 reference is still
                    // assigned, before that reference is replaced; the same order is kept for K4
                    // and K6 below.
                    k3.L20GesamtzuschlagAnteil = k3.L20GesamtzuschlagAnteil;
                    k3.K2Ref = KalkulationReferences.K2(k3.K2Ref, this, ae);
                }
            }
            foreach (K4Line line in K4.Lines)
            {
                if (line.K2Ref != null)
                {
                    line.ZpZuschlag = line.ZpZuschlag;
                    line.K2Ref = KalkulationReferences.K2(line.K2Ref, this, ae);
                }
            }
            foreach (K6Line line in K6.Lines)
            {
                // K6 lines are processed even when their references are null; K2 with a null
                // source simply returns null.
                line.ZmGesamtzuschlagLohn = line.ZmGesamtzuschlagLohn;
                line.ZmGesamtzuschlagSonstiges = line.ZmGesamtzuschlagSonstiges;
                line.K2RefLohn = KalkulationReferences.K2(line.K2RefLohn, this, ae);
                line.K2RefSonstiges = KalkulationReferences.K2(line.K2RefSonstiges, this, ae);
            }
            Bm.RefreshAllK2Refs(this, ae);
        }

        /// <summary>
        /// Dirty when no clean hash was recorded, when it holds the "dirty" marker, when hashing
        /// fails, or when the current hash differs. Setting false stores the current hash as clean;
        /// setting true stores the marker so that every later read reports dirty until the next
        /// false.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                if (string.IsNullOrEmpty(CleanHash) || CleanHash == "dirty") return true;

                string currentHash = GetHash();
                if (currentHash == "dirty") return true;

                return currentHash != CleanHash;
            }
            set
            {
                if (value)
                    // if IsDirty is set to true, we need to reset the clean hash
                    CleanHash = "dirty";
                else
                    // if IsDirty is set to false, we need to set the current hash as the clean hash
                    CleanHash = GetHash();
            }
        }

        /// <summary>
        /// Hash of the data as computed by the saver; any exception gives "dirty", which IsDirty
        /// always treats as changed.
        /// </summary>
        public string GetHash()
        {
            try
            {
                return CalcSaver.ComputeHash(this);
            }
            catch
            {
                return "dirty";
            }
        }

        /// <summary>
        /// Development builds always use the fixed demo file in the calculation folder; otherwise
        /// the project's working file path gets the .ACD extension, for example "plan.xyz" becomes
        /// "plan.ACD" in the same folder.
        /// </summary>
        public static string GetFilePath(Project.LvProjectData project, bool isDevBuild)
        {
            if (isDevBuild)
            {
                return Path.Combine(Globals.PathCalculation, "calcdemo.ACD");
            }
            return Path.ChangeExtension(project.ProjektFilePathWork, FileExtension);
        }
    }

    /// <summary>
    /// Resolves references from calculation objects to entries of a target KalkulationData by
    /// Index, either reusing the target's entry, copying the source in (import), or dropping the
    /// link.
    /// </summary>
    public static class KalkulationReferences
    {
        /// <summary>
        /// Cases: null source gives null; an entry with the same Index in the target is returned,
        /// with a warning on import when it differs; on import a copy is added and the index
        /// rebuilt; without import the link is reported and null is returned, so the caller's
        /// stored values remain as manual input.
        /// </summary>
        private static T? Resolve<T>(T? source, AvaCollection<T> target, Func<T, T> copy, AvaError ae, bool import) where T : class, IAvaCollectionItem
        {
            if (source == null)
            {
                return null;
            }

            if (target.Contains(source.Index))
            {
                T existing = target[source.Index];
                if (import && !existing.IsEqual(source))
                {
                    ae.OnError(
                        source.Index,
                        ErrorType.Warning,
                        "Abweichende Definition vorhanden; die Definition der Zielkalkulation wird verwendet.");
                }
                return existing;
            }

            if (import)
            {
                T copied = copy(source);
                target.Add(copied);
                target.UpdateIndex();
                return copied;
            }

            ae.OnError(
                source.Index,
                ErrorType.Warning,
                "Verknüpfung nicht mehr vorhanden; aktuelle Werte bleiben als manuelle Eingabe erhalten.");
            return null;
        }

        public static K2Line? K2(K2Line? source, KalkulationData target, AvaError ae, bool import = false)
        {
            return Resolve(source, target.K2.Lines, x => new K2Line(x), ae, import);
        }

        public static K3Data? K3(K3Data? source, KalkulationData target, AvaError ae, bool import = false)
        {
            // Copying a K3 sheet also imports the K2 line it refers to, always with import true,
            // so the copy never points into the source calculation.
            return Resolve(source, target.K3Col, x => new K3Data(x) { K2Ref = K2(x.K2Ref, target, ae, true) }, ae, import);
        }

        public static K4Line? K4(K4Line? source, KalkulationData target, AvaError ae, bool import = false)
        {
            return Resolve(source, target.K4.Lines, x => new K4Line(x) { K2Ref = K2(x.K2Ref, target, ae, true) }, ae, import);
        }

        public static K6Line? K6(K6Line? source, KalkulationData target, AvaError ae, bool import = false)
        {
            return Resolve(source, target.K6.Lines, x => new K6Line(x)
            {
                K2RefLohn = K2(x.K2RefLohn, target, ae, true),
                K2RefSonstiges = K2(x.K2RefSonstiges, target, ae, true)
            }, ae, import);
        }

        /// <summary>
        /// Re-resolves all references of one resource against the target: its values are pulled
        /// from the current references, surcharges are read and written back, both K2 links and the
        /// type-specific K3/K4/K6 link are resolved, and values are pulled again from the resolved
        /// references.
        /// </summary>
        public static void Refresh(Bm bm, KalkulationData target, AvaError ae, bool import = false)
        {
            bm.UpdateValuesFromRef();
            bm.ZuschlagLohn = bm.ZuschlagLohn;
            bm.ZuschlagSonstiges = bm.ZuschlagSonstiges;
            bm.K2RefLohn = K2(bm.K2RefLohn, target, ae, import);
            bm.K2RefSonstiges = K2(bm.K2RefSonstiges, target, ae, import);
            // BmNachunternehmer and other types match no case and keep only the K2 links.
            switch (bm)
            {
                case BmLohn lohn:
                    lohn.K3Ref = K3(lohn.K3Ref, target, ae, import);
                    break;
                case BmMaterial material:
                    material.K4Ref = K4(material.K4Ref, target, ae, import);
                    break;
                case BmGeraet geraet:
                    geraet.K6Ref = K6(geraet.K6Ref, target, ae, import);
                    break;
            }
            bm.UpdateValuesFromRef();
        }

        /// <summary>
        /// Returns the target's resource with the same Index when present, warning if it differs;
        /// otherwise a copy is added whose references are all imported into the target too.
        /// </summary>
        public static Bm Import(Bm source, KalkulationData target, AvaError ae)
        {
            Bm? existing = target.Bm.GetBm(source.Index);
            if (existing != null)
            {
                if (!existing.IsEqual(source))
                {
                    ae.OnError(
                        source.Index,
                        ErrorType.Warning,
                        "Abweichendes Betriebsmittel vorhanden; die Definition der Zielkalkulation wird verwendet.");
                }
                return existing;
            }

            Bm copied = Bm.Copy(source);
            Refresh(copied, target, ae, import: true);
            target.Bm.AddItem(copied);
            return copied;
        }

        /// <summary>
        /// Deletes a resource only when no K7 sheet, and no passed working sheet, has a calculation
        /// row pointing at it; otherwise the blocking positions are listed in one error and false
        /// is returned. Positions are named by display number, or by index when the number is
        /// empty, each name listed once.
        /// </summary>
        public static bool TryRemoveBetriebsmittel(KalkulationData data, Bm resource, AvaError ae, CalcLineCol? workingCalculation = null)
        {
            if (resource is null)
            {
                return false;
            }

            var dependentPositions = data.K7Col
                .Where(k7 => Uses(k7.Calc))
                .Select(k7 => string.IsNullOrEmpty(k7.PosNumber) ? k7.PosIndex : k7.PosNumber)
                .Distinct()
                .ToList();

            if (workingCalculation is not null && Uses(workingCalculation))
            {
                dependentPositions.Add("aktuelles K7-Blatt (noch nicht übernommen)");
            }

            if (dependentPositions.Count > 0)
            {
                ae.OnError(
                    resource.Name,
                    ErrorType.Error,
                    $"Das Betriebsmittel wird in folgenden K7-Positionen verwendet und kann nicht gelöscht werden: {string.Join(", ", dependentPositions)}");
                return false;
            }

            // After removal, the index of each of the four typed resource lists is rebuilt.
            data.Bm.RemoveItem(resource);
            data.Bm.LohnList.UpdateIndex();
            data.Bm.MaterialList.UpdateIndex();
            data.Bm.GeraetList.UpdateIndex();
            data.Bm.NachunternehmerList.UpdateIndex();
            return true;

            // A row counts as using the resource when it holds the same instance or an Index equal
            // ignoring case, which also catches copies from other calculations.
            bool Uses(CalcLineCol lines)
            {
                return lines.Any(line => line is CalcLineRechenzeile row
                    && row.BmRef is Bm bm
                    && (ReferenceEquals(bm, resource)
                        || string.Equals(bm.Index, resource.Index, StringComparison.InvariantCultureIgnoreCase)));
            }
        }

        /// <summary>
        /// Makes every calculation row point at the resource with the same Index in target.Bm, so
        /// the rows share the target's instances. A resource missing from the target is added as a
        /// copy with its current values and then reassembled and recalculated per sheet.
        /// </summary>
        public static void RebindCalculations(KalkulationData target, AvaError ae)
        {
            foreach (K7Data k7 in target.K7Col)
            {
                foreach (CalcLine line in k7.Calc)
                {
                    if (line is not CalcLineRechenzeile row || row.BmRef is null)
                    {
                        continue;
                    }

                    // A catalogue resource that is missing from the target is materialised as a detached manual Bm,
                    // with every catalogue reference set to null.
                    Bm? local = target.Bm.GetBm(row.BmRef.Index);
                    if (local is null)
                    {
                        local = Bm.Copy(row.BmRef);
                        local.UpdateValuesFromRef();
                        // Surcharges are written back after the values are pulled from the
                        // references and before those references are cleared.
                        local.ZuschlagLohn = local.ZuschlagLohn;
                        local.ZuschlagSonstiges = local.ZuschlagSonstiges;
                        local.K2RefLohn = local.K2RefSonstiges = null;
                        if (local is BmLohn lohn)
                        {
                            lohn.K3Ref = null;
                        }
                        else if (local is BmMaterial material)
                        {
                            material.K4Ref = null;
                        }
                        else if (local is BmGeraet geraet)
                        {
                            geraet.K6Ref = null;
                        }
                        target.Bm.AddItem(local);
                        ae.OnError(
                            local.Name,
                            ErrorType.Warning,
                            "Verwendetes Betriebsmittel mit aktuellen manuellen Werten beibehalten.");
                    }
                    row.BmRef = local;
                }
                k7.Calc.ReAssemble(ae);
                k7.Calc.ReCalculate(ae);
            }
        }
    }
}
