/*
 * A WinForms options panel that shows the general settings of an LV export and writes each change
 * straight into the ExportParamsLv passed to InitControl. Those settings are the LV type, the
 * variant, the price source, the price table, the price indexes, an optional group restriction
 * and, in the Abrechnung module, the Zusatzauftrag selection. InitControl must run first: it fills
 * every selector from the DataControl and the export parameters, and the _formIsLoading flag keeps
 * the change handlers out during that time. After a type or price-source change, UpdateLayout
 * shows or collapses table rows, stores the summed row height in HeightPixel and raises
 * HeightChanged so the host can resize.
 */
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.UiControls;
using AVALibrary.PreistabelleUi;
using AVALibrary.Selectors;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using Version = LanbeVio.FileOperations.Dtr.A2063.Def.Schema.Version;

namespace AVALibrary.ExchangeUi.Options
{
    public class LvGeneralOptions : AvaUserControl
    {
        #region public Felder
        /// <summary>
        /// Sum of the stored heights of the AutoSize table rows, set at the end of every layout
        /// pass; hosts read it when HeightChanged fires.
        /// </summary>
        public int HeightPixel;
        #endregion

        #region private Felder
        private DataControl _dc;
        private ILvManagement _lvm;

        /// <summary>
        /// Shared export parameters: the handlers below write into this object directly rather than
        /// into a copy. It is null until InitControl runs.
        /// </summary>
        private ExportParamsLv _ep;

        /// <summary>
        /// True only inside InitControl; while it is set, the type, variant, price-source and
        /// restriction handlers return at once, so filling the selectors does not write back or
        /// relayout.
        /// </summary>
        private bool _formIsLoading;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanelBasicSettings;
        private ComboBoxPreisSelector comboBoxPreisSelector;
        private PreisIndexControl preisIndexControl;
        private Label labelPreisquelle;
        private ComboBoxVariante comboBoxVariante;
        private Label labelType;
        private Label labelVariante;
        private PreistabelleSelector priceTableSelector;
        private ComboBoxLvType comboBoxLvType;
        private GroupSelector groupSelector;
        private CheckBox checkBoxRestriction;
        private ComboBoxZusatzauftrag comboBoxZusatzauftrag;
        #endregion

        #region Ereignisdeklarationen
        /// <summary>
        /// Tritt ein, wenn der Type des Lv verändert wird.
        /// </summary>
        public event EventHandler<EventArgsTyped<LvType>> LvTypeChanged;

        /// <summary>
        /// Tritt ein, wenn die Lv-Variante verändert wird.
        /// </summary>
        public event EventHandler VarianteChanged;

        /// <summary>
        /// Tritt ein, wenn die Preisquelle verändert wird.
        /// </summary>
        public event EventHandler<EventArgsTyped<PreisSelectorUi>> PreisSourceChanged;

        /// <summary>
        /// Tritt ein, wenn die Höhe des Controls angepasst wird.
        /// </summary>
        public event EventHandler HeightChanged;
        #endregion

        #region Konstruktor

        /// <summary>
        /// The Layout handler copies the type combo's margin onto the variant and price-source
        /// combos on every layout pass, so the three stay aligned. The ValueChanged handlers are
        /// attached only after InitializeComponent.
        /// </summary>
        public LvGeneralOptions()
        {
            InitializeComponent();
            tableLayoutPanelBasicSettings.Layout += (_, _) =>
                                                    {
                                                        comboBoxVariante.Margin     = comboBoxLvType.Margin;
                                                        comboBoxPreisSelector.Margin = comboBoxLvType.Margin;
                                                    };
            CaptureDesignerLayoutBaseline();
            comboBoxLvType.ValueChanged += ComboBoxLvTypeOnValueChanged;
            comboBoxVariante.ValueChanged += ComboBoxVarianteOnValueChanged;
            comboBoxPreisSelector.ValueChanged += ComboBoxPreisSelectorOnValueChanged;
            comboBoxZusatzauftrag.ValueChanged += ComboBoxZusatzauftrag_ValueChanged;
        }

        /// <summary>
        /// Relayouts only after InitControl has set _dc and _ep, because UpdateLayout reads both.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            if (_dc != null && _ep != null)
                UpdateLayout();
        }

        #endregion
        #region Public Methoden
        #region Initialisierung

        /// <summary>
        /// The loading flag is raised before any selector is filled and cleared last. This method
        /// does not lay out the rows itself; that happens through UpdateLayout or SetForm.
        /// </summary>
        public void InitControl(DataControl dc, ILvManagement lvm, ExportParamsLv ep)
        {
            _dc = dc;
            _lvm = lvm;
            _ep = ep;

            _formIsLoading = true;
            // The type list depends on the file format and on whether the A2063 version is at
            // least E20150715.
            comboBoxLvType.InitControl(
                                       ep.FileFormat,
                                       ep.A2063Version >= Version.E20150715);
            comboBoxLvType.InitializeComboBox(_ep.LvType);
            comboBoxVariante.InitializeComboBox(Variantengruppe.GetVariantenItems(_dc.Project,
                                                                                  VarType.All,
                                                                                  true, false),
                                                false, _ep.CurrentVg);
            preisIndexControl.InitPreisIndexEingabe(ep.PreisanteilNames, _ep.PreisIndexes, ep.Preisanteile);
            priceTableSelector.InitControl(_dc, Preistabelle.Type.KalkuliertePreise,
                                           _dc.Prt.GetSelectedPreistabelle(Preistabelle.Type.KalkuliertePreise));

            var psList = PreisSelectorUi.GetPreisSelectorItems(_dc);
            // Preselects the entry whose Value equals the current bidder; FirstOrDefault gives
            // null when none matches.
            comboBoxPreisSelector.InitializeComboBox(psList, false, psList.FirstOrDefault(x => x.Value == _ep.CurrentBieter));

            // Runs while the loading flag is set, so the CheckedChanged handler's save step
            // returns early and the stored group index is not cleared.
            checkBoxRestriction.Checked = !string.IsNullOrEmpty(_ep.PosRestrictionGroupIndex);
            groupSelector.InitControl(lvm, GroupSelector.Mode.AllGroups, ogUnitedFromProject: lvm.IsOgUnitedProject);

            // In Abrechnung, rows 1 to 4 (variant, price source, price table, price indexes)
            // collapse to zero height, row 5 gets the Zusatzauftrag baseline height, and their
            // controls leave the panel. In every other module, row 5 and its combo go instead.
            if (_dc.CurrentModule == ProgramModule.Abrechnung)
            {
                comboBoxZusatzauftrag.InitializeComboBox(_dc.AbreData.ZusatzauftragCol.GetPrintSelectorList(), true);
                tableLayoutPanelBasicSettings.RowStyles[1].Height = 0;
                tableLayoutPanelBasicSettings.RowStyles[2].Height = 0;
                tableLayoutPanelBasicSettings.RowStyles[3].Height = 0;
                tableLayoutPanelBasicSettings.RowStyles[4].Height = 0;
                tableLayoutPanelBasicSettings.RowStyles[5].SizeType = SizeType.AutoSize;
                tableLayoutPanelBasicSettings.RowStyles[5].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelBasicSettings, comboBoxZusatzauftrag);

                foreach (var c in new Control[] {preisIndexControl, comboBoxPreisSelector, comboBoxVariante, priceTableSelector, labelPreisquelle, labelVariante})
                    tableLayoutPanelBasicSettings.Controls.Remove(c);
            }
            else
            {
                tableLayoutPanelBasicSettings.RowStyles[5].Height = 0;
                tableLayoutPanelBasicSettings.Controls.Remove(comboBoxZusatzauftrag);
            }

            // These module-specific selections replace the bidder-based preselection made above.
            if (_dc.CurrentModule == ProgramModule.WeSpe)
                comboBoxPreisSelector.SelectAngebotslegung();

            if (_dc.CurrentModule == ProgramModule.Kostenschaetzung)
                comboBoxPreisSelector.SelectKostenschaetzung();

            // The selection above happened with the handler suppressed, so the Kostenschaetzung
            // flag on the bidder is synced here by hand.
            if (_ep.CurrentBieter != null && comboBoxPreisSelector.Value != null)
                _ep.CurrentBieter.FromKostenschaetzung = comboBoxPreisSelector.Value.PsType == PreisSelectorUi.PreisSourceType.Kostenschaetzung;

            _formIsLoading = false;
        }

        private void ComboBoxVarianteOnValueChanged(object                                sender,
                                                    EventArgsTyped<Variantengruppe>       e)
        {
            if (_formIsLoading)
                return;

            _ep.CurrentVg = e.Value;

            VarianteChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Stores the type and the GAEB type derived from it, notifies listeners, then relayouts
        /// with an error collector; its report is shown only if errors were recorded.
        /// </summary>
        private void ComboBoxLvTypeOnValueChanged(object                               sender,
                                                  EventArgsTyped<LvType>               e)
        {
            if (_formIsLoading)
                return;

            _ep.LvType   = e.Value;
            _ep.GaebType = LvTypeHelper.LvTypeToGaeb(e.Value);
            LvTypeChanged?.Invoke(this, e);

            var ae = new AvaError("Optionen laden");
            SetForm(ae);
            ae.ShowReportWhenError(_dc, "Fehler beim Laden der Exportoptionen");
        }

        /// <summary>
        /// The selected entry's Value may be null; the Kostenschaetzung flag is set only on a real
        /// bidder. The relayout, including HeightChanged, runs before PreisSourceChanged is raised.
        /// </summary>
        private void ComboBoxPreisSelectorOnValueChanged(object sender, EventArgsTyped<PreisSelectorUi> e)
        {
            if (_formIsLoading)
                return;

            _ep.CurrentBieter        = e.Value.Value;
            if (_ep.CurrentBieter != null)
                _ep.CurrentBieter.FromKostenschaetzung = e.Value.PsType == PreisSelectorUi.PreisSourceType.Kostenschaetzung;

            var ae = new AvaError("Optionen laden");
            SetForm(ae);
            ae.ShowReportWhenError(_dc, "Fehler beim Laden der Exportoptionen");

            PreisSourceChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Unlike the parameterless UpdateLayout, this has no null guard, so it needs InitControl
        /// to have run.
        /// </summary>
        public void SetForm(AvaError ae)
        {
            UpdateLayout(ae);
        }

        /// <summary>
        /// Passes no error collector, so the stored restriction group is not reselected in the
        /// group selector.
        /// </summary>
        public void UpdateLayout()
        {
            if (_dc == null || _ep == null)
                return;

            UpdateLayout(null);
        }

        /// <summary>
        /// Price rows appear only for the listed offer, contract and tender types, and never in
        /// Abrechnung. Example: type Angebot, module WeSpe, and a Kostenschaetzung price source
        /// show the price-source row and both price-table rows. The same case with a bidder as
        /// source shows only the price-source row. Any type not listed hides all three.
        /// </summary>
        private void UpdateLayout(AvaError ae)
        {
            SetFormVariante();

            switch (_ep.LvType)
            {
                case LvType.Kostenschaetzung:
                case LvType.Angebot:
                case LvType.Abaenderungsangebot:
                case LvType.Alternativangebot:
                case LvType.Zusatzangebot:
                case LvType.Ausschreibung:
                case LvType.Vertrag:
                case LvType.Vertragsanpassung:
                    SetPriceSource(_dc.CurrentModule != ProgramModule.Abrechnung);
                    SetPriceTable(_dc.CurrentModule != ProgramModule.Abrechnung && comboBoxPreisSelector.Value?.PsType == PreisSelectorUi.PreisSourceType.Kostenschaetzung);
                    break;
                default:
                    SetPriceSource(false);
                    SetPriceTable(false);
                    break;
            }

            groupSelector.Enabled = checkBoxRestriction.Checked;

            // The stored group is reselected only on the SetForm path and only when an index is
            // stored.
            if (ae != null && !string.IsNullOrEmpty(_ep.PosRestrictionGroupIndex))
                groupSelector.SelectPosition(new PositionsIndexClass(_lvm, _ep.PosRestrictionGroupIndex, ae));

            HeightPixel = GetVisibleLayoutHeight();
            HeightChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
        #endregion
        #region private Methoden
        /// <summary>
        /// Only enabled or disabled; the variant row keeps its height either way.
        /// </summary>
        private void SetFormVariante()
        {
            comboBoxVariante.Enabled = labelVariante.Enabled = _dc.Project.Varianten.Count > 0;
        }

        /// <summary>
        /// A row is hidden by setting its height to 0; when shown, it gets the baseline height that
        /// DpiLayout computes for its control.
        /// </summary>
        private void SetPriceSource(bool set)
        {
            comboBoxPreisSelector.Visible = set;
            labelPreisquelle.Visible = set;
            tableLayoutPanelBasicSettings.RowStyles[2].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelBasicSettings, comboBoxPreisSelector) : 0;
        }

        /// <summary>
        /// Row 3 holds the price-table selector and row 4 the price-index input; both rows switch
        /// together.
        /// </summary>
        private void SetPriceTable(bool set)
        {
            priceTableSelector.Visible = set;
            preisIndexControl.Visible = set;
            tableLayoutPanelBasicSettings.RowStyles[3].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelBasicSettings, priceTableSelector) : 0;
            tableLayoutPanelBasicSettings.RowStyles[4].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelBasicSettings, preisIndexControl) : 0;
        }

        /// <summary>
        /// Adds the stored Height of AutoSize rows above 0, not their rendered size. Example
        /// outside Abrechnung with a bidder source and a price-source baseline of 30: 30 + 30 + 30
        /// + 0 + 0 + 0 + 26 + 52 = 168.
        /// </summary>
        private int GetVisibleLayoutHeight()
        {
            var height = 0;
            foreach (RowStyle rowStyle in tableLayoutPanelBasicSettings.RowStyles)
            {
                if (rowStyle.SizeType == SizeType.AutoSize && rowStyle.Height > 0)
                    height += (int)rowStyle.Height;
            }

            return height;
        }

        /// <summary>
        /// Only PreistabelleEst selections are stored; any other table type leaves the previous
        /// value.
        /// </summary>
        private void priceTableSelector_UpdatePreistabelle(object sender, EventArgsTyped<Preistabelle> e)
        {
            if (e.Value is PreistabelleEst pte)
                _ep.Preistabelle = pte;
        }

        private void preisIndexControl_PreisIndexChanged(object sender, EventArgs e)
        {
            _ep.PreisIndexes = preisIndexControl.Value;
        }

        private void groupSelector_SelectedPosChanged(object sender, EventArgs e)
        {
            SaveRestrictionOptions();
        }

        /// <summary>
        /// When checked, the index is saved only if a Position is selected; other selections keep
        /// the old value. Unchecking stores an empty string, which InitControl reads as "no
        /// restriction".
        /// </summary>
        private void SaveRestrictionOptions()
        {
            if (_formIsLoading)
                return;

            if (checkBoxRestriction.Checked)
            {
                if (groupSelector.SelectedPos is Position pos)
                    _ep.PosRestrictionGroupIndex = pos.PosIndexWithoutLb;
            }
            else
                _ep.PosRestrictionGroupIndex = "";
        }

        /// <summary>
        /// Enables the group selector before saving, so unchecking clears the stored index at once.
        /// </summary>
        private void checkBoxRestriction_CheckedChanged(object sender, EventArgs e)
        {
            groupSelector.Enabled = checkBoxRestriction.Checked;
            SaveRestrictionOptions();
        }

        /// <summary>
        /// Has no loading guard; each change rebuilds the whole selected list from the
        /// Zusatzauftrag collection.
        /// </summary>
        private void ComboBoxZusatzauftrag_ValueChanged(object                                    sender,
                                                        EventArgsTyped<Zusatzauftrag>             e)
        {
            _ep.SelectedAuftraege = comboBoxZusatzauftrag.GetSelectedAuftragListFromPrintList(_dc.AbreData.ZusatzauftragCol);
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Table rows by index: 0 type, 1 variant, 2 price source, 3 price table, 4 price indexes,
        /// 5 Zusatzauftrag, 6 restriction checkbox, 7 group selector. InitControl, SetPriceSource
        /// and SetPriceTable address RowStyles by these numbers, so reordering rows here would
        /// break them.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanelBasicSettings = new TableLayoutPanel();
            comboBoxPreisSelector = new ComboBoxPreisSelector();
            preisIndexControl = new PreisIndexControl();
            labelPreisquelle = new Label();
            comboBoxVariante = new ComboBoxVariante();
            labelType = new Label();
            labelVariante = new Label();
            priceTableSelector = new PreistabelleSelector();
            comboBoxLvType = new ComboBoxLvType();
            groupSelector = new GroupSelector();
            checkBoxRestriction = new CheckBox();
            comboBoxZusatzauftrag = new ComboBoxZusatzauftrag();
            tableLayoutPanelBasicSettings.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelBasicSettings
            // 
            tableLayoutPanelBasicSettings.ColumnCount = 2;
            tableLayoutPanelBasicSettings.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanelBasicSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelBasicSettings.Controls.Add(comboBoxPreisSelector, 1, 2);
            tableLayoutPanelBasicSettings.Controls.Add(preisIndexControl, 0, 4);
            tableLayoutPanelBasicSettings.Controls.Add(labelPreisquelle, 0, 2);
            tableLayoutPanelBasicSettings.Controls.Add(comboBoxVariante, 1, 1);
            tableLayoutPanelBasicSettings.Controls.Add(labelType, 0, 0);
            tableLayoutPanelBasicSettings.Controls.Add(labelVariante, 0, 1);
            tableLayoutPanelBasicSettings.Controls.Add(priceTableSelector, 0, 3);
            tableLayoutPanelBasicSettings.Controls.Add(comboBoxLvType, 1, 0);
            tableLayoutPanelBasicSettings.Controls.Add(groupSelector, 0, 7);
            tableLayoutPanelBasicSettings.Controls.Add(checkBoxRestriction, 0, 6);
            tableLayoutPanelBasicSettings.Controls.Add(comboBoxZusatzauftrag, 0, 5);
            tableLayoutPanelBasicSettings.Dock = DockStyle.Fill;
            tableLayoutPanelBasicSettings.Location = new Point(0, 0);
            tableLayoutPanelBasicSettings.Margin = new Padding(0);
            tableLayoutPanelBasicSettings.Name = "tableLayoutPanelBasicSettings";
            tableLayoutPanelBasicSettings.RowCount = 8;
            tableLayoutPanelBasicSettings.RowStyles.Add(new RowStyle(SizeType.AutoSize, 30F));
            tableLayoutPanelBasicSettings.RowStyles.Add(new RowStyle(SizeType.AutoSize, 30F));
            tableLayoutPanelBasicSettings.RowStyles.Add(new RowStyle(SizeType.AutoSize, 30F));
            tableLayoutPanelBasicSettings.RowStyles.Add(new RowStyle(SizeType.AutoSize, 30F));
            tableLayoutPanelBasicSettings.RowStyles.Add(new RowStyle(SizeType.AutoSize, 55F));
            tableLayoutPanelBasicSettings.RowStyles.Add(new RowStyle(SizeType.AutoSize, 30F));
            tableLayoutPanelBasicSettings.RowStyles.Add(new RowStyle(SizeType.AutoSize, 26F));
            tableLayoutPanelBasicSettings.RowStyles.Add(new RowStyle(SizeType.AutoSize, 52F));
            tableLayoutPanelBasicSettings.Size = new Size(257, 324);
            tableLayoutPanelBasicSettings.TabIndex = 59;
            // 
            // comboBoxPreisSelector
            // 
            comboBoxPreisSelector.Dock = DockStyle.Fill;
            comboBoxPreisSelector.Location = new Point(93, 63);
            comboBoxPreisSelector.Margin = new Padding(3);
            comboBoxPreisSelector.Name = "comboBoxPreisSelector";
            comboBoxPreisSelector.Size = new Size(159, 24);
            comboBoxPreisSelector.TabIndex = 48;
            comboBoxPreisSelector.Value = null;
            // 
            // preisIndexControl
            // 
            tableLayoutPanelBasicSettings.SetColumnSpan(preisIndexControl, 2);
            preisIndexControl.Dock = DockStyle.Fill;
            preisIndexControl.Location = new Point(4, 120);
            preisIndexControl.Margin = new Padding(4, 0, 4, 3);
            preisIndexControl.Name = "preisIndexControl";
            preisIndexControl.Size = new Size(249, 52);
            preisIndexControl.TabIndex = 49;
            preisIndexControl.PreisIndexChanged += preisIndexControl_PreisIndexChanged;
            // 
            // labelPreisquelle
            // 
            labelPreisquelle.AutoSize = true;
            labelPreisquelle.Dock = DockStyle.Fill;
            labelPreisquelle.Location = new Point(3, 63);
            labelPreisquelle.Margin = new Padding(3);
            labelPreisquelle.Name = "labelPreisquelle";
            labelPreisquelle.Size = new Size(82, 24);
            labelPreisquelle.TabIndex = 47;
            labelPreisquelle.Text = "Preisquelle:";
            labelPreisquelle.TextAlign = ContentAlignment.MiddleRight;
            // 
            // comboBoxVariante
            // 
            comboBoxVariante.Dock = DockStyle.Fill;
            comboBoxVariante.Location = new Point(93, 33);
            comboBoxVariante.Margin = new Padding(3);
            comboBoxVariante.Name = "comboBoxVariante";
            comboBoxVariante.Size = new Size(159, 24);
            comboBoxVariante.TabIndex = 45;
            comboBoxVariante.Value = null;
            // 
            // labelType
            // 
            labelType.AutoSize = true;
            labelType.Dock = DockStyle.Fill;
            labelType.Location = new Point(3, 3);
            labelType.Margin = new Padding(3);
            labelType.Name = "labelType";
            labelType.Size = new Size(82, 24);
            labelType.TabIndex = 40;
            labelType.Text = "Typ:";
            labelType.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelVariante
            // 
            labelVariante.AutoSize = true;
            labelVariante.Dock = DockStyle.Fill;
            labelVariante.Location = new Point(3, 33);
            labelVariante.Margin = new Padding(3);
            labelVariante.Name = "labelVariante";
            labelVariante.Size = new Size(82, 24);
            labelVariante.TabIndex = 44;
            labelVariante.Text = "LV-Variante:";
            labelVariante.TextAlign = ContentAlignment.MiddleRight;
            // 
            // priceTableSelector
            // 
            priceTableSelector.AllowCreateNew = false;
            tableLayoutPanelBasicSettings.SetColumnSpan(priceTableSelector, 2);
            priceTableSelector.Dock = DockStyle.Fill;
            priceTableSelector.Location = new Point(3, 93);
            priceTableSelector.Name = "priceTableSelector";
            priceTableSelector.Size = new Size(251, 27);
            priceTableSelector.TabIndex = 50;
            priceTableSelector.Value = null;
            priceTableSelector.UpdatePreistabelle += priceTableSelector_UpdatePreistabelle;
            // 
            // comboBoxLvType
            // 
            comboBoxLvType.BackColor = SystemColors.Control;
            comboBoxLvType.Dock = DockStyle.Fill;
            comboBoxLvType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLvType.HideArrowOnReadonly = true;
            comboBoxLvType.Location = new Point(91, 3);
            comboBoxLvType.Name = "comboBoxLvType";
            comboBoxLvType.ReadOnly = false;
            comboBoxLvType.Size = new Size(163, 25);
            comboBoxLvType.TabIndex = 51;
            // 
            // groupSelector
            // 
            tableLayoutPanelBasicSettings.SetColumnSpan(groupSelector, 2);
            groupSelector.Dock = DockStyle.Top;
            groupSelector.EnableUlg = false;
            groupSelector.HideStichwort = true;
            groupSelector.Location = new Point(2, 229);
            groupSelector.Margin = new Padding(2, 0, 2, 2);
            groupSelector.Name = "groupSelector";
            groupSelector.Size = new Size(253, 55);
            groupSelector.TabIndex = 52;
            groupSelector.SelectedPosChanged += groupSelector_SelectedPosChanged;
            // 
            // checkBoxRestriction
            // 
            checkBoxRestriction.AutoSize = true;
            tableLayoutPanelBasicSettings.SetColumnSpan(checkBoxRestriction, 2);
            checkBoxRestriction.Location = new Point(4, 207);
            checkBoxRestriction.Margin = new Padding(4, 0, 4, 0);
            checkBoxRestriction.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxRestriction.Name = "checkBoxRestriction";
            checkBoxRestriction.Size = new Size(144, 20);
            checkBoxRestriction.TabIndex = 53;
            checkBoxRestriction.Text = "Inhalte einschränken";
            checkBoxRestriction.UseVisualStyleBackColor = true;
            checkBoxRestriction.CheckedChanged += checkBoxRestriction_CheckedChanged;
            // 
            // comboBoxZusatzauftrag
            // 
            tableLayoutPanelBasicSettings.SetColumnSpan(comboBoxZusatzauftrag, 2);
            comboBoxZusatzauftrag.Dock = DockStyle.Fill;
            comboBoxZusatzauftrag.Location = new Point(5, 178);
            comboBoxZusatzauftrag.Margin = new Padding(3);
            comboBoxZusatzauftrag.Name = "comboBoxZusatzauftrag";
            comboBoxZusatzauftrag.Size = new Size(247, 24);
            comboBoxZusatzauftrag.TabIndex = 54;
            comboBoxZusatzauftrag.Value = null;
            // 
            // LvGeneralOptions
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelBasicSettings);
            Font = new Font("Segoe UI", 9.5F);
            Margin = new Padding(3);
            Name = "LvGeneralOptions";
            Size = new Size(257, 324);
            tableLayoutPanelBasicSettings.ResumeLayout(false);
            tableLayoutPanelBasicSettings.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
