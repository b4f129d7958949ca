/*
 * A WinForms user control that summarizes a data-exchange file picked for import: source and norm,
 * creator, type and structure, and a content line with counts. Callers first pass the data objects
 * and a mode through InitControl, then call ShowShortInfo for each file; the mode decides which
 * ShortInfo fields fill the boxes. When the import parameters carry GAEB pre-import details, a
 * separate path writes a multiline report from resource strings, and the DPI hook keeps its
 * stretched layout. The LB-assignment button opens a dialog on the stored parameters and redraws
 * the summary when that dialog signals a change.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.UiControls;
using AVALibrary.LbUi;
using AVALibrary.Properties;

namespace AVALibrary.ExchangeUi
{
    public class ShortInfoDtr : AvaUserControl
    {
        #region Custom Members und Methoden
        //----- Props, Vars 

        private DataControl _dc;
        /// <summary>
        /// Kept from InitControl only to be handed to the LB-assignment dialog, together with _dc.
        /// </summary>
        private ILvManagement _lvm;
        /// <summary>
        /// Last parameters shown; reused by the LB dialog, its refresh callback and the DPI hook,
        /// so it is null until ShowShortInfo has run.
        /// </summary>
        private ImportParams _ip;
        private Mode _mode;

        private readonly string _vocPreise = Resources.ShortInfoDisplay_ShortInfoDisplay_Preise;
        private readonly string _vocPositionen = Resources.ShortInfoDisplay_ShortInfoDisplay_Positionen;
        private readonly string _vocLines = "Rechenzeilen";
        /// <summary>
        /// Not readonly: ShowShortInfo replaces it with "Auftragssumme" in AbreLv mode, and the
        /// replacement stays for every later call on this instance.
        /// </summary>
        private string _vocAngebotspreis = Resources.ShortInfoDisplay_ShortInfoDisplay_Angebotspreis;

        //---- Common

        public ShortInfoDtr()
        {
            InitializeComponent();

            var res = new ComponentResourceManager(typeof(ShortInfoDtr));
            // The tooltip is added to the components container so Dispose releases it; the
            // container is created here if the designer left it null.
            var toolTip = new ToolTip(components ?? (components = new Container()));
            toolTip.SetToolTip(buttonFile, res.GetString("SelectOtherFile"));
            toolTip.SetToolTip(buttonEditLbDef, res.GetString("EditLbAssignment"));

            buttonFile.AccessibleName = res.GetString("SelectOtherFile");
            buttonEditLbDef.AccessibleName = res.GetString("EditLbAssignment");

            Clear();
        }

        /// <summary>
        /// ImportDtr and Simplified carry the same values as AbreLv and Lv, so every comparison
        /// against Lv or AbreLv also matches them.
        /// </summary>
        public enum Mode
        {
            Lv,
            Bgs,
            Onre,
            AbreLv,
            /// <summary>The billing module's names: its LV import, and the quantity import of an LV.</summary>
            ImportDtr = AbreLv,
            Simplified = Lv
        }

        /// <summary>
        /// Must run before ShowShortInfo and before the LB button is used; without it _mode stays
        /// at its default, which is Lv, and the dialog gets null data objects.
        /// </summary>
        public void InitControl(DataControl dc, ILvManagement lvm, Mode mode)
        {
            _dc = dc;
            _lvm = lvm;
            _mode = mode;
        }

        public void ShowShortInfo(ImportParams ip)
        {
            _ip = ip;

            // HINWEIS: Jede zusätzliche Anzeige erhöht die Unübersichtlichkeit des Datenträger-Info-Fensters.
            // Daher wurden hier Filterkriterien eingebaut
            buttonEditLbDef.Visible = ip.ImportLv && ip.FileFormat != DataExchangeFileFormat.Excel;

            bool isExcel = ip.FileFormat == DataExchangeFileFormat.Excel;
            // the GAEB content is written line by line, into the height its layout gives row 3
            var multiline = isExcel || ip.GaebPreImportInfo != null;
            textBoxContent.Multiline = multiline;
            textBoxContent.ScrollBars = multiline ? ScrollBars.Vertical : ScrollBars.None;
            textBoxContent.Dock = multiline ? DockStyle.Fill : DockStyle.None;
            textBoxContent.WordWrap = multiline;

            tableLayoutPanel.RowStyles[3].SizeType = multiline ? SizeType.Percent : SizeType.Absolute;
            // Row 3 holds textBoxContent and row 4 is a spacer. For Excel and GAEB, row 3 takes
            // all remaining height and row 4 collapses. Otherwise both are 30 px times the DPI
            // factor, e.g. 45 at 1.5.
            tableLayoutPanel.RowStyles[3].Height = multiline ? 100 : 30 * DpiLayout.ScaleFactor.Height;
            tableLayoutPanel.RowStyles[4].Height = multiline ? 0 : 30 * DpiLayout.ScaleFactor.Height;
            // Spanning two columns lets the Excel content use the button column, which is free
            // because the edit button is hidden for Excel.
            tableLayoutPanel.SetColumnSpan(textBoxContent, isExcel ? 2 : 1);

            // The GAEB path returns early and skips all ShortInfo fields as well as the
            // NoImportPossible marking below.
            if (ip.GaebPreImportInfo != null)
            {
                ShowGaebShortInfo(ip);
                return;
            }

            // The path and the norm are joined by a colon, e.g. a file path P and norm N give "P:
            // N".
            string dtr = ip.FilePath + ": " + ip.ShortInfo.Norm;
            textBoxDtr.Text = dtr;

            var sbErst = new StringBuilder();
            if (!string.IsNullOrEmpty(ip.ShortInfo.ProgramSystem))
            {
                sbErst.Append(ip.ShortInfo.ProgramSystem);
            }

            if (ip.ShortInfo.Datum != null)
            {
                if (sbErst.Length > 0)
                {
                    sbErst.Append(", ");
                }

                // With a program system the line reads "<system>, erstellt am <date>"; without one
                // it starts at "erstellt am".
                sbErst.Append($"erstellt am {ip.ShortInfo.Datum.ToShortDateString()}");
            }

            textBoxErsteller.Text = sbErst.ToString();

            var sbInfo = new StringBuilder();
            if (_mode == Mode.AbreLv)
                _vocAngebotspreis = "Auftragssumme";
            // A type T becomes "Ts-LV", and a Gliederung value is appended after a comma, e.g.
            // "Ts-LV, G".
            if (_mode == Mode.Lv || _mode == Mode.AbreLv)
            {
                if (!string.IsNullOrEmpty(ip.ShortInfo.LvType))
                {
                    if (sbInfo.Length > 0)
                    {
                        sbInfo.Append(' ');
                    }

                    sbInfo.Append($"{ip.ShortInfo.LvType}s-LV");
                }

                if (!string.IsNullOrEmpty(ip.ShortInfo.Gliederung))
                {
                    if (sbInfo.Length > 0)
                    {
                        sbInfo.Append(", ");
                    }

                    sbInfo.Append(ip.ShortInfo.Gliederung);
                }
            }
            else if (_mode == Mode.Bgs)
            {
                if (!string.IsNullOrEmpty(ip.ShortInfo.LvType))
                {
                    if (sbInfo.Length > 0)
                    {
                        sbInfo.Append(' ');
                    }

                    sbInfo.Append($"{ip.ShortInfo.LvType}s-LV");
                }

                if (!string.IsNullOrEmpty(ip.ShortInfo.Gliederung))
                {
                    if (sbInfo.Length > 0)
                    {
                        sbInfo.Append(", ");
                    }

                    sbInfo.Append(ip.ShortInfo.Gliederung);
                }
            }
            else if (_mode == Mode.Onre)
            {
                if (!string.IsNullOrEmpty(ip.ShortInfo.Rechnungsart))
                {
                    if (sbInfo.Length > 0)
                    {
                        sbInfo.Append(' ');
                    }

                    // Only final and partial final invoices add the invoice number after "Nr:";
                    // other invoice types show just their kind.
                    if (ip.RType == RechnungsartA2063.SchlussRechnung || ip.RType == RechnungsartA2063.TeilschlussRechnung)
                    {
                        sbInfo.Append($"{ip.ShortInfo.Rechnungsart}: Nr: {ip.ShortInfo.Rechnungsnummer}");
                    }
                    else
                    {
                        sbInfo.Append($"{ip.ShortInfo.Rechnungsart}");
                    }
                }

                if (!string.IsNullOrEmpty(ip.ShortInfo.Gliederung))
                {
                    if (sbInfo.Length > 0)
                    {
                        sbInfo.Append(", ");
                    }

                    sbInfo.Append(ip.ShortInfo.Gliederung);
                }
            }

            textBoxInfo.Text = sbInfo.ToString();

            var sbCount = new StringBuilder();
            // Positions are always counted; prices appear only when nonzero, and the offer or
            // order sum is added after a dash.
            if (_mode == Mode.Lv || _mode == Mode.AbreLv)
            {
                sbCount.Append($"{ip.ShortInfo.PosCount} {_vocPositionen}");

                if (ip.ShortInfo.PreisCount > 0)
                {
                    sbCount.Append($", {ip.ShortInfo.PreisCount} {_vocPreise}");
                }

                if (!string.IsNullOrEmpty(ip.ShortInfo.Angebotspreis))
                {
                    sbCount.Append($" - {_vocAngebotspreis}: {ip.ShortInfo.Angebotspreis}");
                }

                // Distinct compares whole map entries; the list branch then collapses the target
                // numbers themselves, so two entries with one shared target number print that
                // number once.
                if (ip.LbMap.Distinct().ToList().Count == 1)
                {
                    sbCount.Append($", verw. LB : {ip.LbMap.First().LbTarget.Nummer}");
                }
                else if (ip.LbMap.Count > 0)
                {
                    sbCount.Append($", verw. LBs : {string.Join(", ", ip.LbMap.ToList().Select(lb => lb.LbTarget.Nummer).Distinct())}");
                }
                else if (sbCount.Length == 0)
                {
                    sbCount = new StringBuilder("Keine Inhalte gefunden!");
                }
            }
            else if (_mode == Mode.Bgs)
            {
                // Each list count is shown only when nonzero; when both are zero the line becomes
                // "Keine Inhalte gefunden!".
                if (ip.ShortInfo.ParameterlistenCount > 0)
                {
                    sbCount.Append($"{ip.ShortInfo.ParameterlistenCount} Parameterlisten");
                }

                if (ip.ShortInfo.GliederungenCount > 0)
                {
                    if (sbCount.Length > 0)
                    {
                        sbCount.Append(", ");
                    }

                    sbCount.Append($"{ip.ShortInfo.GliederungenCount} Gliederungslisten");
                }

                if (sbCount.Length == 0)
                {
                    sbCount = new StringBuilder("Keine Inhalte gefunden!");
                }
            }
            else if (_mode == Mode.Onre)
            {
                sbCount.Append($"{ip.ShortInfo.PosCount} {_vocPositionen}");

                if (ip.ShortInfo.PreisCount > 0)
                {
                    sbCount.Append($", {ip.ShortInfo.PreisCount} {_vocPreise}");
                }

                if (ip.ShortInfo.LineCount > 0)
                {
                    sbCount.Append($", {ip.ShortInfo.LineCount} {_vocLines}");
                }

                if (!string.IsNullOrEmpty(ip.ShortInfo.Angebotspreis))
                {
                    sbCount.Append($" - {_vocAngebotspreis}: {ip.ShortInfo.Angebotspreis}");
                }

                if (ip.LbMap.Distinct().ToList().Count == 1)
                {
                    sbCount.Append($", verw. LB : {ip.LbMap.First().LbTarget.Nummer}");
                }
                else if (ip.LbMap.Count > 0)
                {
                    sbCount.Append($", verw. LBs : {string.Join(", ", ip.LbMap.ToList().Select(lb => lb.LbTarget.Nummer).Distinct())}");
                }
                else
                {
                    sbCount = new StringBuilder("Keine Inhalte gefunden!");
                }
            }
            textBoxContent.Text = sbCount.ToString();

            // A failed import turns the info and content boxes red and appends a marker after the
            // content text.
            if (ip.NoImportPossible)
            {
                textBoxInfo.ForeColor = System.Drawing.Color.Red;
                textBoxContent.ForeColor = System.Drawing.Color.Red;
                textBoxContent.AppendText(" [SCHWERWIEGENDER FEHLER]");
            }
            else
            {
                // The colors are reset because the same control is reused for the next file, which
                // may be importable.
                textBoxInfo.ForeColor = System.Drawing.SystemColors.WindowText;
                textBoxContent.ForeColor = System.Drawing.SystemColors.WindowText;
            }
        }

        /// <summary>
        /// After the base rescaling, a GAEB display gets back its stretched row 3 and collapsed row
        /// 4; other displays keep whatever the base layout sets.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            base.ApplyCustomDpiLayout();

            if (_ip?.GaebPreImportInfo == null) return;
            tableLayoutPanel.RowStyles[3].SizeType = SizeType.Percent;
            tableLayoutPanel.RowStyles[3].Height = 100;
            tableLayoutPanel.RowStyles[4].Height = 0;
        }

        /// <summary>
        /// Writes a GAEB XML summary in place of the ShortInfo fields, with one line per
        /// resource-formatted topic.
        /// </summary>
        private void ShowGaebShortInfo(ImportParams ip)
        {
            var res = new ComponentResourceManager(typeof(ShortInfoDtr));
            var info = ip.GaebPreImportInfo;
            // Text formats the resource string for a key with the given values; DisplayValue puts
            // the "not supplied" resource text in place of a blank value.
            string Text(string key, params object[] values) => string.Format(res.GetString(key), values);
            string DisplayValue(string value) => string.IsNullOrWhiteSpace(value) ? res.GetString("GaebNotSupplied") : value;

            // The declared version is shown when present, otherwise the namespace version.
            textBoxDtr.Text = "GAEB XML " + (info.Version ?? info.NamespaceVersion) + ": " + ip.FilePath;
            // Trim drops the spaces left at the ends by missing parts; gaps between parts stay.
            textBoxErsteller.Text = $"{info.ProgramSystem} {info.ProgramName} {info.Date} {info.Time}".Trim();
            // Only the non-blank names are joined with a middle dot, so if all four are blank the
            // box is empty.
            textBoxInfo.Text = string.Join(" · ",
                new[] { info.ProjectName, info.ProjectLabel, info.BoQName, info.BoQLabel }
                    .Where(s => !string.IsNullOrWhiteSpace(s)));

            var sb = new StringBuilder();
            // A missing extension phase shows "?", a missing namespace phase shows "–".
            sb.AppendLine(Text("GaebPhase", DisplayValue(info.DeclaredPhase),
                info.ExtensionPhase?.ToString() ?? "?", info.NamespacePhase?.ToString() ?? "–"));
            sb.AppendLine(Text("GaebItems", info.ItemCount, info.UnitPriceCount, info.ZeroUnitPriceCount,
                info.MissingUnitPriceCount));
            sb.AppendLine(Text("GaebQuantities", info.QuantityCount, info.UnitCount));
            sb.AppendLine(Text("GaebTexts", info.OutlineTextCount, info.DetailTextCount));
            // Each warning gets its own bulleted line, placed between the text counts and the
            // bidder line.
            foreach (var warning in info.Warnings) sb.AppendLine("• " + warning);
            sb.AppendLine(Text("GaebBidder", DisplayValue(info.BidderName)));
            sb.AppendLine(Text("GaebSpecialTexts", info.MediaItemCount, info.ReferenceItemCount, info.ComplementItemCount));
            sb.AppendLine(Text("GaebComponents", info.ComponentItemCount, info.ComponentCount, info.NotOfferedCount));
            sb.AppendLine(Text("GaebStructure", info.CategoryCount, DisplayValue(string.Join(" / ", info.Breakdown))));
            sb.AppendLine(Text("GaebOtherItems", info.MarkupItemCount, info.RemarkCount,
                info.PerformanceDescriptionCount, info.SubDescriptionCount));
            sb.AppendLine(Text("GaebCurrencies", DisplayValue(info.ProjectCurrency), DisplayValue(info.AwardCurrency)));
            // The source total appears only when the file supplied one, and the incomplete notice
            // comes last.
            if (!string.IsNullOrWhiteSpace(info.Total)) sb.AppendLine(Text("GaebSourceTotal", info.Total));
            if (!info.IsComplete) sb.AppendLine(res.GetString("GaebIncomplete"));

            textBoxContent.Text = sb.ToString();
            // Moving the caret to the start and scrolling to it keeps the top of a long report in
            // view.
            textBoxContent.SelectionStart = 0;
            textBoxContent.SelectionLength = 0;
            textBoxContent.ScrollToCaret();
            // Both boxes turn red when the GAEB information is incomplete and return to the window
            // text color otherwise.
            textBoxInfo.ForeColor = textBoxContent.ForeColor = info.IsComplete ? System.Drawing.SystemColors.WindowText : System.Drawing.Color.Red;
        }

        /// <summary>
        /// Blanks only AbisTextBox controls placed directly in the panel; labels and buttons keep
        /// their text.
        /// </summary>
        public void Clear()
        {
            foreach (var o in tableLayoutPanel.Controls)
            {
                if (o is AbisTextBox tb)
                {
                    tb.Text = "";
                }
            }
        }

        public event EventHandler ButtonFileClick;

        /// <summary>
        /// Forwards the click with this control as sender, so the host can offer another file.
        /// </summary>
        private void buttonFile_Click(object sender, EventArgs e)
        {
            ButtonFileClick?.Invoke(this, e);
        }

        private void buttonEditLbDef_Click(object sender, EventArgs e)
        {
            // The dialog works on the stored data objects and the parameters last shown, so
            // InitControl and ShowShortInfo must have run first.
            var fm = new FormLbAssign(_dc, _lvm, _ip);
            // The handler is attached before the modal ShowDialog, so updates raised while the
            // dialog is open redraw this summary.
            fm.UpdateShortInfo += FormLbOnUpdateShortInfo;
            fm.ShowDialog();
        }

        private void FormLbOnUpdateShortInfo(object sender, EventArgs e)
        {
            // Re-renders from the same parameters, which picks up any change the dialog made to
            // the LB map.
            ShowShortInfo(_ip);
        }

        #endregion


        #region Designer Member

        private IContainer components;

        /// <summary>
        /// Disposing the container also releases the tooltip created in the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds a three-column grid with an 86 px label column, a stretching text column and a 58
        /// px button column, plus five 30 px rows; ShowShortInfo later resizes rows 3 and 4.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ShortInfoDtr));
            labelDtr = new Label();
            labelErstelltAm = new Label();
            labelPreise = new Label();
            labelInfo = new Label();
            buttonEditLbDef = new AvaButton();
            tableLayoutPanel = new TableLayoutPanel();
            textBoxDtr = new AbisTextBox();
            textBoxErsteller = new AbisTextBox();
            textBoxContent = new AbisTextBox();
            textBoxInfo = new AbisTextBox();
            buttonFile = new AvaButton();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // labelDtr
            // 
            labelDtr.AutoSize = true;
            labelDtr.Dock = DockStyle.Fill;
            labelDtr.Location = new System.Drawing.Point(4, 0);
            labelDtr.Margin = new Padding(3, 0, 3, 0);
            labelDtr.Name = "labelDtr";
            labelDtr.Size = new System.Drawing.Size(78, 30);
            labelDtr.TabIndex = 0;
            labelDtr.Text = "Datenträger";
            labelDtr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelErstelltAm
            // 
            labelErstelltAm.AutoSize = true;
            labelErstelltAm.Dock = DockStyle.Fill;
            labelErstelltAm.Location = new System.Drawing.Point(4, 30);
            labelErstelltAm.Margin = new Padding(3, 0, 3, 0);
            labelErstelltAm.Name = "labelErstelltAm";
            labelErstelltAm.Size = new System.Drawing.Size(78, 30);
            labelErstelltAm.TabIndex = 5;
            labelErstelltAm.Text = "Ersteller";
            labelErstelltAm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPreise
            // 
            labelPreise.AutoSize = true;
            labelPreise.Dock = DockStyle.Fill;
            labelPreise.Location = new System.Drawing.Point(4, 90);
            labelPreise.Margin = new Padding(3, 0, 3, 0);
            labelPreise.Name = "labelPreise";
            labelPreise.Size = new System.Drawing.Size(78, 30);
            labelPreise.TabIndex = 7;
            labelPreise.Text = "Inhalt";
            labelPreise.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelInfo
            // 
            labelInfo.AutoSize = true;
            labelInfo.Dock = DockStyle.Fill;
            labelInfo.Location = new System.Drawing.Point(4, 60);
            labelInfo.Margin = new Padding(3, 0, 3, 0);
            labelInfo.Name = "labelInfo";
            labelInfo.Size = new System.Drawing.Size(78, 30);
            labelInfo.TabIndex = 9;
            labelInfo.Text = "Info";
            labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonEditLbDef
            // 
            buttonEditLbDef.Image = (System.Drawing.Image)resources.GetObject("buttonEditLbDef.Image");
            buttonEditLbDef.Location = new System.Drawing.Point(489, 93);
            buttonEditLbDef.Name = "buttonEditLbDef";
            buttonEditLbDef.Role = ButtonRole.Cancel;
            buttonEditLbDef.TabIndex = 11;
            buttonEditLbDef.UseVisualStyleBackColor = true;
            buttonEditLbDef.Click += buttonEditLbDef_Click;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 58F));
            tableLayoutPanel.Controls.Add(textBoxDtr, 1, 0);
            tableLayoutPanel.Controls.Add(labelDtr, 0, 0);
            tableLayoutPanel.Controls.Add(labelErstelltAm, 0, 1);
            tableLayoutPanel.Controls.Add(textBoxErsteller, 1, 1);
            tableLayoutPanel.Controls.Add(labelInfo, 0, 2);
            tableLayoutPanel.Controls.Add(textBoxContent, 1, 3);
            tableLayoutPanel.Controls.Add(textBoxInfo, 1, 2);
            tableLayoutPanel.Controls.Add(labelPreise, 0, 3);
            tableLayoutPanel.Controls.Add(buttonEditLbDef, 2, 3);
            tableLayoutPanel.Controls.Add(buttonFile, 2, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new Padding(3);
            tableLayoutPanel.MinimumSize = new System.Drawing.Size(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 5;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(544, 125);
            tableLayoutPanel.TabIndex = 12;
            // 
            // textBoxDtr
            // 
            textBoxDtr.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxDtr.Location = new System.Drawing.Point(90, 3);
            textBoxDtr.Margin = new Padding(3);
            textBoxDtr.Name = "textBoxDtr";
            textBoxDtr.ReadOnly = true;
            textBoxDtr.TabIndex = 1;
            // 
            // textBoxErsteller
            // 
            textBoxErsteller.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxErsteller.Location = new System.Drawing.Point(90, 33);
            textBoxErsteller.Margin = new Padding(3);
            textBoxErsteller.Name = "textBoxErsteller";
            textBoxErsteller.ReadOnly = true;
            textBoxErsteller.TabIndex = 2;
            // 
            // textBoxContent
            // 
            textBoxContent.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxContent.Location = new System.Drawing.Point(90, 93);
            textBoxContent.Margin = new Padding(3);
            textBoxContent.Name = "textBoxContent";
            textBoxContent.ReadOnly = true;
            textBoxContent.TabIndex = 4;
            // 
            // textBoxInfo
            // 
            textBoxInfo.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxInfo.Location = new System.Drawing.Point(90, 63);
            textBoxInfo.Margin = new Padding(3);
            textBoxInfo.Name = "textBoxInfo";
            textBoxInfo.ReadOnly = true;
            textBoxInfo.TabIndex = 8;
            // 
            // buttonFile
            // 
            buttonFile.Image = (System.Drawing.Image)resources.GetObject("buttonFile.Image");
            buttonFile.Location = new System.Drawing.Point(489, 3);
            buttonFile.Name = "buttonFile";
            buttonFile.Role = ButtonRole.Cancel;
            buttonFile.TabIndex = 13;
            buttonFile.UseVisualStyleBackColor = true;
            buttonFile.Click += buttonFile_Click;
            // 
            // ShortInfoDtr
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(3);
            MinimumSize = new System.Drawing.Size(0, 0);
            Name = "ShortInfoDtr";
            Size = new System.Drawing.Size(544, 125);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        private Label labelDtr;
        private AbisTextBox textBoxDtr;
        private AbisTextBox textBoxErsteller;
        private AbisTextBox textBoxContent;
        private Label labelErstelltAm;
        private Label labelPreise;
        private AbisTextBox textBoxInfo;
        private Label labelInfo;
        private AvaButton buttonEditLbDef;
        /// <summary>
        /// ShowShortInfo and ApplyCustomDpiLayout address this panel's rows by index, so row 3 is
        /// the content row and row 4 the spacer.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel;
        private AvaButton buttonFile;

        #endregion
    }
}
