/*
 * Holds the calculation for one position of the Leistungsverzeichnis. It stores the position's
 * index, printed number, unit and quantity, plus a CalcLineCol of calculation lines. Lohn,
 * Sonstiges and Einheitspreis are not stored; they are summed from the Rechenzeile lines on every
 * read. Lines arrive by copying another K7Data, by inserting template lines, or by importing
 * Eurobau rows. On both insert paths, each resource a line refers to is matched against the
 * project's BmData: an existing one is reused, a missing one is added. After the lines change,
 * Calc is reassembled.
 */
using System.Collections.Generic;
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.External.Eurobau;
using AVAKalkulation.Import;

namespace AVAKalkulation.DataTypes
{
    public class K7Data : IAvaCollectionItem
    {
        /// <summary>
        /// Positionsnummer als Index der Position im Leistungsverzeichnis.
        /// </summary>
        public string PosIndex;

        /// <summary>
        /// Gedruckte Positionsnummer.
        /// </summary>
        public string PosNumber;

        /// <summary>
        /// Einheit der Position.
        /// </summary>
        public string Einheit;

        /// <summary>
        /// Menge der Position.
        /// </summary>
        public decimal Menge;

        /// <summary>
        /// The position index serves as this item's Index.
        /// </summary>
        [IgnoreProperty] 
        public string Index => PosIndex;

        /// <summary>
        /// Der Lohn der Position. Dieser wird berechnet von den eingefügten Kalkulationszeilen.
        /// </summary>
        public decimal Lohn
        {
            get
            {
                decimal val = default;
                // Only CalcLineRechenzeile lines carry costs; variables, comments and subtotals
                // are skipped. Two Rechenzeilen with Lohn 12 and 8.5 give 20.5.
                foreach (CalcLine item in Calc)
                {
                    if (item is CalcLineRechenzeile calcLineRz)
                        val += calcLineRz.Lohn;
                }
                return val;
            }
        }

        /// <summary>
        /// Die sonstigen Kosten der Position. Diese werden berechnet von den eingefügten Kalkulationszeilen.
        /// </summary>
        public decimal Sonstiges
        {
            get
            {
                decimal val = default;
                foreach (CalcLine item in Calc)
                {
                    if (item is CalcLineRechenzeile calcLineRz)
                        val += calcLineRz.Sonstiges;
                }
                return val;
            }
        }

        /// <summary>
        /// Der Gesamteinheitspreis der Position. Dieser wird berechnet von den eingefügten Kalkulationszeilen.
        /// </summary>
        public decimal Einheitspreis
        {
            get
            {
                // Each read walks the lines twice, once for Lohn and once for Sonstiges.
                return Lohn + Sonstiges;
            }
        }

        /// <summary>
        /// Der Titel der LV-Position. Wird genutzt, um bei Ausschreibungswechsel zu entscheiden, ob die K7-Kalkulation übernommen wird.
        /// </summary>
        public string Stichwort;

        /// <summary>
        /// Das <see cref="CalcLineCol"/> dieser K7.
        /// </summary>
        public CalcLineCol Calc;

        /// <summary>
        /// Eine <see cref="K7Data"/>. Initialisiert die Variable Calc.
        /// </summary>
        public K7Data()
        {
            // An empty PosIndex keeps IsEmpty true until InitPosInfo or a copy sets it.
            PosIndex = "";
            Calc = new CalcLineCol();
        }

        /// <summary>
        /// Eine <see cref="K7Data"/> anhand eines bestehenden Elements erstellen. 
        /// </summary>
        public K7Data(K7Data k7)
        {
            PosIndex = k7.PosIndex;
            PosNumber = k7.PosNumber;
            Einheit = k7.Einheit;
            Menge = k7.Menge;
            // The line collection is duplicated and then reassembled. Messages from that step go
            // to a throwaway AvaError and are dropped.
            Calc = (CalcLineCol)k7.Calc.ItemCopy();
            AvaError err = new("dummy");
            Calc.ReAssemble(err);
        }

        /// <summary>
        /// Die Positionsinformationen werden eingefügt.
        /// </summary>
        /// <param name="lp"><see cref="Position"/> mit zu kalkulierendem Eintrag.</param>
        /// <param name="smr">Mengenrundung</param>
        public void InitPosInfo(Position lp, SettingsMengenRounding smr)
        {
            PosIndex = lp.PosIndex;
            PosNumber = lp.PrintPosNumber(false, "Z", false);
            Stichwort = lp.Stichwort;
            Einheit = EinheitClass.ToString(lp.Einheit, false);
            // The quantity is the position's summed Menge, rounded according to the given
            // settings.
            Menge = lp.Menge.GetSum(lp.Einheit, smr);
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not K7Data k7) return false;
            // Only the calculation lines are compared; position data such as Menge or Einheit does
            // not count.
            return Calc.IsEqual(k7.Calc);
        }

        /// <summary>
        /// Überprüft, ob Positionsindex und Kalkulationszeilen belegt sind.
        /// </summary>
        /// <returns>true für leere, false für belegte <see cref="K7Data"/></returns>
        public bool IsEmpty()
        {
            // No position assigned or no lines both count as empty.
            return string.IsNullOrEmpty(PosIndex) || Calc.Count == 0;
        }

        public void InsertSelectedCalcLines(List<CalcLine> selectedCalcLines, CalcData cdProject,
            LogicImport.K7InsertMode insertMode, AvaError ae)
        {
            // In Replace mode existing lines are removed first; otherwise the copies are appended
            // after the current lines.
            if (insertMode == LogicImport.K7InsertMode.Replace)
                Calc.Clear();
            foreach (CalcLine item in selectedCalcLines)
            {
                // A copy is inserted so the template's line object stays untouched.
                var newItem = CalcLine.Copy(item);
                var insertParams = new CalcLineCol.InsertParams(
                    location: Calc, type: item.LType, ins: Calc.GetLastCalcLine(1))
                {
                    NewItem = newItem
                };
                Calc.InsertLine(insertParams);

                //Check for Betriebsmittel && assign same object
                if (item.LType != CalcLineType.Rechenzeile ||
                    newItem is not CalcLineRechenzeile calcLineRz || calcLineRz.BmRef == null) continue;
                Bm bm = cdProject.Bm.GetBm(calcLineRz.BmRef.Index);
                if (bm == null)
                {
                    // The resource is unknown to the project, so a copy is added there, the line
                    // is pointed at that copy, and an information message names its type.
                    Bm newBm = Bm.Copy(calcLineRz.BmRef);
                    cdProject.Bm.AddItem(newBm);
                    calcLineRz.BmRef = newBm;
                    ae.OnError(newBm.Name, ErrorType.Information,
                        "{0} zu den Betriebsmitteln hinzugefügt",
                        newBm.Typ.ToString());
                }
                else
                {
                    // The project's existing resource wins even when it differs from the
                    // template's; a warning reports the mismatch.
                    if (!bm.IsEqual(calcLineRz.BmRef))
                        ae.OnError(bm.Name, ErrorType.Warning,
                            "Betriebsmittel ist bereits definiert, aber anderes als in der Vorlage!");
                    calcLineRz.BmRef = bm;
                }
            }
            // Reassembly and the reference refresh run once after all lines are in, not per line.
            Calc.ReAssemble(ae);
            cdProject.Bm.RefreshAllRefs(cdProject, ae);
        }

        public K7Data(DataControl dc, EurobauHandler eh, CalcData cd,
            List<EbwsImportKalkulationszeilen> calcLineList, Position pos, AvaError ae)
        {
            // Position data comes first, using the project's quantity rounding from the config.
            InitPosInfo(pos, dc.Config.Mro);
            Calc = new CalcLineCol();
            var lc = eh.LohnCol;
            var mc = eh.MaterialCol;
            var gc = eh.GeraetCol;
            const int lineStart = 1;

            // Numbering starts at 1 and advances only for rows that produce a line.
            int lineNumber = lineStart;
            foreach (EbwsImportKalkulationszeilen wik in calcLineList)
            {
                lineNumber = CreateCalclineFromWeb(cd, ae, wik, lc, mc, gc, lineNumber);
            }

            // The lines are first reassembled, then recalculated, so values are current right
            // after import.
            Calc.ReAssemble(ae);
            Calc.ReCalculate(ae);
        }

        private int CreateCalclineFromWeb(CalcData cd, AvaError ae, EbwsImportKalkulationszeilen wik, EbwsImportLohnCol lc, EbwsImportMaterialCol mc, EwbsImportGeraetCol gc, int line)
        {
            CalcLine newLine = null;
            // The Stamm code picks the line kind: "#" makes a variable, E/I/P/V a comment, L/M/G a
            // Rechenzeile with a resource, T/Z a subtotal. "A" and any other code produce no line.
            switch (wik.Stamm)
            {
                case "A":
                    break;
                case "#":
                    newLine = new CalcLineVariable
                    {
                        FormelAnsatz = wik.Ansatz,
                        Value = wik.Result,
                        Variable = wik.Nr,
                        Bezeichnung = wik.Text
                    };
                    break;
                case "E":
                case "I":
                case "P":
                case "V":
                    newLine = new CalcLineKommentar
                    {
                        Kommentar = wik.Text,
                    };
                    break;
                case "L":
                {
                    BmLohn bmLohn = null;
                    string lohnIndex = Bm.GetIndex(BmType.Lohn, wik.Nr);
                    // The project's own Lohn list is checked first, by GetIndex key, before the
                    // import collection, by raw number. If neither has it, the line is still
                    // created with a null BmRef.
                    if (cd.Bm.LohnList.Contains(lohnIndex))
                    {
                        bmLohn = cd.Bm.LohnList[lohnIndex] as BmLohn;
                    }
                    else if (lc.Contains(wik.Nr))
                    {
                        bmLohn = new BmLohn(lc[wik.Nr]);
                        cd.Bm.AddItem(bmLohn);
                        ae.OnError(wik.Nr, ErrorType.Information, "Lohn zu den Betriebsmitteln hinzugefügt");
                    }
                    newLine = new CalcLineRechenzeile
                    {
                        BmRef = bmLohn,
                        FormelAnsatz = wik.Ansatz
                    };
                    break;
                }
                case "M":
                {
                    BmMaterial bmMaterial = null;
                    string materialIndex = Bm.GetIndex(BmType.Material, wik.Nr);
                    if (cd.Bm.MaterialList.Contains(materialIndex))
                    {
                        bmMaterial = cd.Bm.MaterialList[materialIndex] as BmMaterial;
                    }
                    else if (mc.Contains(wik.Nr))
                    {
                        bmMaterial = new BmMaterial(mc[wik.Nr]);
                        cd.Bm.AddItem(bmMaterial);
                        ae.OnError(wik.Nr, ErrorType.Information, "Material zu den Betriebsmitteln hinzugefügt");
                    }
                    newLine = new CalcLineRechenzeile
                    {
                        BmRef = bmMaterial,
                        FormelAnsatz = wik.Ansatz
                    };
                    break;
                }
                case "G":
                {
                    BmGeraet bmGeraet = null;
                    string geraetIndex = Bm.GetIndex(BmType.Geraet, wik.Nr);
                    if (cd.Bm.GeraetList.Contains(geraetIndex))
                    {
                        bmGeraet = cd.Bm.GeraetList[geraetIndex] as BmGeraet;
                    }
                    else if (gc.Contains(wik.Nr))
                    {
                        bmGeraet = new BmGeraet(gc[wik.Nr]);
                        cd.Bm.AddItem(bmGeraet);
                        ae.OnError(wik.Nr, ErrorType.Information, "Gerät zu den Betriebsmitteln hinzugefügt");
                    }
                    newLine = new CalcLineRechenzeile
                    {
                        BmRef = bmGeraet,
                        FormelAnsatz = wik.Ansatz
                    };
                    break;
                }
                case "T":
                case "Z":
                    newLine = new CalcLineZwischensumme()
                    {
                        Title = wik.Text,
                        Variable = wik.Nr
                    };
                    break;
            }
            if (newLine == null)
                return line;

            newLine.LineNumber = line;
            Calc.Add(newLine);
            line++;
            return line;
        }
    }
}
