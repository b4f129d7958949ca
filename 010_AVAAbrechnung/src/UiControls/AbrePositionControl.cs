/*
 * Provides the editing panel for one or more selected positions of a billing project: position
 * type (normal or eventual), the Regie and Garantie flags, an estimated target quantity, the
 * Zusatzauftrag assignment and the price parts. The host calls InitControl first, then InitData,
 * then sets Positions and calls SetControl and SetPosition; SetPosition does nothing until
 * InitData has received an AbreProjectData. The quantity button and the quantity and unit text
 * boxes belong to the host form, and this control only writes their state. Edit handlers loop over
 * every entry in Positions and finish by raising GridPositionsUpdated. FormIsCurrentlySet lets
 * code change the inputs without those handlers writing back to the positions.
 */
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using AVALibrary.General;
using AVALibrary.PreisUi;
using AVALibrary.Selectors;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAAbrechnung.UiControls
{
    public class AbrePositionControl : AvaUserControl, IPosOptionsDetailControl
    {
        /// <summary>
        /// Kept exactly as passed to InitData; _abreData below is the same object cast to
        /// AbreProjectData, or null when the cast fails.
        /// </summary>
        private ILvManagement _lvm;
        private AbreProjectData _abreData;
        /// <summary>
        /// The host's quantity button and the two text boxes after it are handed in by InitControl;
        /// SetPosition sets their text, enabled state and read-only state.
        /// </summary>
        private System.Windows.Forms.Button _buttonObergruppenmengen;
        private LanbeVio.UiControls.SydanixMengenTextBox _textBoxMenge;
        private LanbeVio.UiControls.SydanixTextBox _textBoxEinheit;
        /// <summary>
        /// Starts true and is set by SetPosition from whether the position has a unit;
        /// ApplyDynamicLayoutState shows or hides the Zusatzauftrag and price rows from it.
        /// </summary>
        private bool _positionDetailsVisible = true;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private AvaErrorProvider avaErrorProvider;
        private System.Windows.Forms.CheckBox checkBoxRegie;
        private System.Windows.Forms.CheckBox checkBoxGarantie;
        private System.Windows.Forms.RadioButton radioButtonNormal;
        private System.Windows.Forms.RadioButton radioButtonEventual;
        private System.Windows.Forms.Label label2;
        private SydanixMengenTextBox textBoxSollMengeEstimated;
        private ZusatzauftragSelector zusatzauftragSelector;
        private System.Windows.Forms.Label labelZusatzauftrag;
        private System.Windows.Forms.CheckBox checkBoxSollMengeEstimated;
        private PreisInputControl preisInputControl;
        private System.Windows.Forms.Label labelAuftragpreis;

        public AbrePositionControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because tableLayoutPanel and its row and column
            // styles must exist first.
            CaptureDesignerLayoutBaseline();
        }

        /// <summary>
        /// Reapplies the column alignment and row visibility whenever the base class redoes its DPI
        /// layout.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            ApplyDynamicLayoutState();
        }

        public event EventHandler<EventArgsTyped<LanbeVio.DataTypes.Pos.PositionCollection>> GridPositionsUpdated;
        public event EventHandler PreisChanged;
        /// <summary>
        /// The accessors are empty, so subscribing or unsubscribing has no effect and no handler is
        /// ever called through this event.
        /// </summary>
        public event EventHandler<EventArgsTyped<Obergruppe>> CallMengenberechnungPos
        {
            add { }
            remove { }
        }
        private DataControl _dc;
        /// <summary>
        /// First selected position as an AbrePosition, set by SetControl; SetPositionFlags and
        /// ZusatzauftragSelectorOnUpdatePositions compare every other position against it, and
        /// SetPositionFlags dereferences it.
        /// </summary>
        private AbrePosition _ap;

        /// <summary>
        /// While true, the Regie, Garantie and estimated-quantity handlers return at once, and the
        /// two type radio handlers skip writing. The handlers also set it themselves while they
        /// revert a checkbox, so that change does not feed back in.
        /// </summary>
        public bool FormIsCurrentlySet { get; set; }

        public LanbeVio.DataTypes.Pos.PositionCollection Positions { get; set; }

        /// <summary>
        /// Sum computed in SetPosition with the default calculation rounding over the active
        /// Zusatzauftrag groups, before the text box formats it.
        /// </summary>
        public decimal MengeNotRounded { get; set; }

        /// <summary>
        /// When true, a Regie change skips ValidateChangeRegieposition and is written directly.
        /// </summary>
        public bool InsertMode { get; set; }

        /// <summary>
        /// Matches the designer height of 307 for the control and its table.
        /// </summary>
        public int LogicalLayoutHeight => 307;

        public int VisibleLayoutHeight => DpiLayout.GetTableLayoutVisibleBaselineHeight(tableLayoutPanel);

        /// <summary>
        /// Must run before SetPosition, which reads _dc and the three host controls. Each call
        /// subscribes the selector and price handlers again.
        /// </summary>
        public void InitControl(DataControl dc,
            System.Windows.Forms.Button buttonOgMenge, AbisMengenTextBox textBoxMenge,
            AbisTextBox textBoxEinheit)
        {
            _dc = dc;
            zusatzauftragSelector.InitControl(dc);
            zusatzauftragSelector.UpdatePositions += ZusatzauftragSelectorOnUpdatePositions;
            preisInputControl.LohnUpdated += PreisInputControlOnPreisUpdated;
            preisInputControl.SonstigesUpdated += PreisInputControlOnPreisUpdated;
            _buttonObergruppenmengen = buttonOgMenge;
            _textBoxMenge = textBoxMenge;
            _textBoxEinheit = textBoxEinheit;
        }

        /// <summary>
        /// For each position that has a unit: if no price is stored under its Index, a new entry is
        /// built from the whole Price. Otherwise part 1 is set to Lohn and part 2 to Sonstiges. The
        /// stored Gesamtpreis is then written back into Gesamt, so with several positions the field
        /// ends up showing the last position's total.
        /// </summary>
        private void PreisInputControlOnPreisUpdated(object sender, EventArgs e)
        {
            foreach (LanbeVio.DataTypes.Pos.Position pos in Positions)
            {
                if (EinheitClass.IsSet(pos.Einheit))
                {
                    if (!_abreData.AbrePreise.Contains(pos.Index))
                    {
                        _abreData.AbrePreise.Add(new PositionPreisIndexed(new PositionPreis(preisInputControl.Price, pos)));
                    }                
                    else
                    {
                        _abreData.AbrePreise[pos.Index].SetPreisanteil(1, preisInputControl.Lohn);
                        _abreData.AbrePreise[pos.Index].SetPreisanteil(2, preisInputControl.Sonstiges);                    }
                    preisInputControl.Gesamt=_abreData.AbrePreise[pos.Index].Gesamtpreis;
                }
            }
            // Raised once after the loop, even when no position had a unit.
            PreisChanged?.Invoke(this,EventArgs.Empty);
        }

        public void InitData(ILvManagement lvm)
        {
            _lvm = lvm;
            _abreData = _lvm as AbreProjectData;
            if (_abreData == null)
            {
                return;
            }

            // The collection of Zusatzauftrag entries comes from the project data, which is why an
            // LV that is not AbreProjectData returns before this point.
            zusatzauftragSelector.InitData(_abreData.ZusatzauftragCol, String.Empty);
        }

        /// <summary>
        /// Returns early when Positions is empty or its first item is not an AbrePosition; _ap is
        /// then null and the checkboxes keep their previous state.
        /// </summary>
        public void SetControl(bool enabled)
        {
            _ap = Positions.FirstOrDefault() as AbrePosition;
            if (_ap == null)
            {
                return;
            }
            // Garantie and Regie can only be edited when the first position has a unit.
            checkBoxGarantie.Enabled = checkBoxRegie.Enabled = EinheitClass.IsSet(_ap.Einheit);
            // Setting Checked raises the radio CheckedChanged handlers. Unless FormIsCurrentlySet
            // is true, they write this type to every position that has a unit.
            if (_ap.Art == PosArt.Eventualposition)
            {
                radioButtonEventual.Checked = true;
            }
            else
            {
                radioButtonNormal.Checked = true;
            }

            // Must follow the assignment of _ap, since SetPositionFlags compares against it.
            SetPositionFlags();

            zusatzauftragSelector.SetCurrentPosition(_ap,Positions);
        }

        /// <summary>
        /// determined is false when the selected positions do not share one unit. enabled turns all
        /// inputs on or off. Returns at once while InitData has not received an AbreProjectData.
        /// </summary>
        public void SetPosition(LanbeVio.DataTypes.Pos.Position pos, bool enabled, bool determined)
        {
            if (_abreData == null)
            {
                return;
            }
            List<ICalcGroup> calcGroups = _abreData.ZusatzauftragCol.GetActiveList(true);
            bool ogUnited = _lvm.GetUnitedOg(pos?.Hauptgruppe);

            if (_buttonObergruppenmengen != null)
            {
                _buttonObergruppenmengen.Enabled = enabled;
                _buttonObergruppenmengen.Text = ogUnited
                    ? string.Format(Resources.FormPositionOptions_VersionSpecifcMengen, VersionSpecific.OgShort)
                    : Resources.FormPositionOptions_Gesamtmenge;

                _buttonObergruppenmengen.FlatStyle = ogUnited
                    ? FlatStyle.Standard
                    : FlatStyle.Flat;

                // This second assignment replaces the one above. The button works only when the
                // units agree, editing is allowed and the Obergruppe quantities are united.
                _buttonObergruppenmengen.Enabled = determined && enabled && ogUnited;
            }

            // Quantities of positions with a unit show 2 decimals; positions without a unit show
            // 0.
            _textBoxMenge.DecimalDigits = EinheitClass.IsSet(pos?.Einheit) ? 2 : 0;
            _textBoxMenge.Enabled = !ogUnited && enabled;
            // Only AbrePositions that are not custom inserts become read-only, and only when the
            // configuration does not allow editing target quantities of the main order. Any other
            // position type stays editable.
            _textBoxMenge.ReadOnly = pos is AbrePosition { IsCustomInsert: false } &&
                                     !_dc.ConfigPrg.EnableEditSollMengenHauptauftrag;
            // Cleared first, because DecimalValue below is set only when the position has a Menge;
            // otherwise the previous position's value would remain.
            _textBoxMenge.Text = "";

            // Example: determined false with enabled true shows "vers."; in all other cases the
            // unit text is shown, or empty when there is none.
            _textBoxEinheit.Text = determined || !enabled ? pos?.Einheit?.ToString() ?? "" : "vers.";

            checkBoxSollMengeEstimated.Enabled = textBoxSollMengeEstimated.Enabled = enabled;
            radioButtonEventual.Enabled = radioButtonNormal.Enabled = checkBoxGarantie.Enabled =
                checkBoxRegie.Enabled = zusatzauftragSelector.Enabled = enabled;

            if (_dc.Config.Preisanteile == PreisanteileMode.KeinePreisanteile)
            {
                preisInputControl.SetSinglePricePart();
            }
            else
            {
                preisInputControl.SetNormalMode();
            }

            // Positions without a unit hide the Zusatzauftrag and price rows.
            bool positionVisible = EinheitClass.IsSet(pos?.Einheit);
            _positionDetailsVisible = positionVisible;
            ApplyDynamicLayoutState();

            // Loads the stored price parts for this position; when no entry exists, Lohn,
            // Sonstiges and Gesamt are all shown as 0.
            if (_abreData.AbrePreise.Contains(pos.PosIndex))
            {
                var preis = _abreData.AbrePreise[pos.PosIndex];
                preisInputControl.Lohn = preis.GetPreisanteil(1, 2);
                preisInputControl.Sonstiges = preis.GetPreisanteil(2, 2);
                preisInputControl.Gesamt = preis.Gesamtpreis;
            }
            else
            {
                preisInputControl.Lohn = 0;
                preisInputControl.Sonstiges = 0;
                preisInputControl.Gesamt = 0;
            }

            if (pos?.Menge != null)
            {
                MengeNotRounded = pos.Menge.GetSum(pos.Einheit,
                    SettingsMengenRounding.DefaultCalcRounding, calcGroups);
                _textBoxMenge.DecimalValue = MengeNotRounded;
            }

            if (pos is AbrePosition abrePos)
            {
                // Setting Checked raises checkBoxSollmengeEstimated_CheckedChanged. With
                // FormIsCurrentlySet false, that handler would save this value to every selected
                // position.
                if (abrePos.SollMengeEstimated.HasValue)
                {
                    checkBoxSollMengeEstimated.Checked = true;
                    textBoxSollMengeEstimated.DecimalValue = abrePos.SollMengeEstimated.Value;
                }
                else
                {
                    checkBoxSollMengeEstimated.Checked = false;
                    textBoxSollMengeEstimated.DecimalValue = 0;
                }
                // Prices can be edited for custom-inserted positions, or for any position when the
                // configuration allows editing billing prices.
                preisInputControl.Enabled = abrePos.IsCustomInsert || _dc.ConfigPrg.EnableEditAbrePreise;
            }
        }

        public void FocusInput()
        {
            zusatzauftragSelector.FocusInput();
        }

        /// <summary>
        /// When the host's quantity box sits in a TableLayoutPanel, this control's first column
        /// copies that table's first-column width and its margin, so the labels line up with the
        /// host. Row 3 holds the Zusatzauftrag label, row 4 is the percent row the selector spans
        /// into, row 5 is a 3-pixel gap and row 6 holds the price input.
        /// </summary>
        public void ApplyDynamicLayoutState()
        {
            if (_textBoxMenge?.Parent is TableLayoutPanel menuTable)
            {
                tableLayoutPanel.ColumnStyles[0].Width = menuTable.ColumnStyles[0].Width;
                textBoxSollMengeEstimated.Margin = _textBoxMenge.Margin;
            }

            labelAuftragpreis.Visible = preisInputControl.Visible = zusatzauftragSelector.Visible = labelZusatzauftrag.Visible = _positionDetailsVisible;

            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, 3, _positionDetailsVisible);
            // Row 4 is a percent row, so it is restored at 100 percent instead of a fixed height.
            DpiLayout.SetTableLayoutPercentRowVisible(tableLayoutPanel, 4, _positionDetailsVisible, 100f);
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, 5, _positionDetailsVisible);
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, 6, _positionDetailsVisible);
        }

        /// <summary>
        /// posEnabled stays true only if every position has the same unit as _ap. Example: units m
        /// and m2 give false, so SetPosition shows "vers." and disables the quantity button. The
        /// editing flag passed to SetPosition is whether _ap has a unit.
        /// </summary>
        private void ZusatzauftragSelectorOnUpdatePositions(object sender, EventArgs e)
        {
            bool posEnabled = true;
            foreach (LanbeVio.DataTypes.Pos.Position pos in Positions)
            {
                posEnabled = posEnabled && EinheitClass.IsEqual(_ap?.Einheit, pos.Einheit);
            }
            SetPosition(_ap, EinheitClass.IsSet(_ap?.Einheit), posEnabled);
            GridPositionsUpdated?.Invoke(this, new EventArgsTyped<LanbeVio.DataTypes.Pos.PositionCollection>(Positions));
        }

        private void radioButtonNormal_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for both the button being cleared and the button being
            // selected, so only the selected one acts.
            if (!radioButtonNormal.Checked)
            {
                return;
            }
            AvaError error = new AvaError("LV-Position bearbeiten");

            if (!FormIsCurrentlySet)
            {
                foreach (LanbeVio.DataTypes.Pos.Position pos in Positions)
                {
                    if (pos is AbrePosition abrePosition && EinheitClass.IsSet(pos.Einheit))
                    {
                        pos.Art = PosArt.Normalposition;
                        // Only AbrePositions that have a unit are changed; the store is updated
                        // through LogicAbrePos for the Art property only.
                        LogicAbrePos.UpdateAbrePosition(_dc.AbreData, abrePosition,
                            LogicAbrePos.UpdateProperty.Art);
                    }
                }

                GridPositionsUpdated?.Invoke(this, new EventArgsTyped<LanbeVio.DataTypes.Pos.PositionCollection>(Positions));
            }

            // Runs even when FormIsCurrentlySet skipped the loop.
            error.ShowReportWhenError(_dc, "Fehler beim Editieren Normalpositionen");
        }

        private void radioButtonEventual_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors radioButtonNormal_CheckedChanged, setting Eventualposition instead.
            if (!radioButtonEventual.Checked)
            {
                return;
            }
            AvaError error = new AvaError("LV-Position bearbeiten");

            if (!FormIsCurrentlySet)
            {
                foreach (LanbeVio.DataTypes.Pos.Position pos in Positions)
                {
                    if (pos is AbrePosition abrePosition && EinheitClass.IsSet(pos.Einheit))
                    {
                        pos.Art = PosArt.Eventualposition;
                        LogicAbrePos.UpdateAbrePosition(_dc.AbreData, abrePosition,
                            LogicAbrePos.UpdateProperty.Art);
                    }
                }

                GridPositionsUpdated?.Invoke(this, new EventArgsTyped<LanbeVio.DataTypes.Pos.PositionCollection>(Positions));
            }

            error.ShowReportWhenError(_dc, "Fehler beim Editieren Eventualposition");
        }

        private void checkBoxRegie_CheckedChanged(object sender, EventArgs e)
        {
            if (FormIsCurrentlySet)
            {
                return;
            }

            AvaError error = new AvaError("LV-Position bearbeiten");
            // Captured before the loop because a rejected position flips the checkbox back inside
            // the loop.
            bool regie = checkBoxRegie.Checked;


            foreach (LanbeVio.DataTypes.Pos.Position pos in Positions)
            {
                if (EinheitClass.IsSet(pos.Einheit))
                {
                    // Outside insert mode, each position with a unit is checked against the
                    // project's AzCol. On rejection, the checkbox is reverted under
                    // FormIsCurrentlySet so this handler does not run again. Positions later in
                    // the loop still use the captured regie value.
                    if (!InsertMode &&
                        !LogicAbreProject.ValidateChangeRegieposition(_abreData.AzCol,
                            pos as AbrePosition))
                    {
                        FormIsCurrentlySet = true;
                        checkBoxRegie.Checked = !regie;
                        FormIsCurrentlySet = false;
                    }
                    else
                    {
                        pos.IsRegiePosition = regie;
                        LogicAbrePos.UpdateAbrePosition(_dc.AbreData, pos as AbrePosition,
                            LogicAbrePos.UpdateProperty.IsRegieposition);
                    }
                }
            }

            GridPositionsUpdated?.Invoke(this, new EventArgsTyped<LanbeVio.DataTypes.Pos.PositionCollection>(Positions));

            error.ShowReportWhenError(_dc, "Fehler beim Editieren der Regieposition");
        }

        private void checkBoxGarantie_CheckedChanged(object sender, EventArgs e)
        {
            if (FormIsCurrentlySet)
            {
                return;
            }
            AvaError error = new AvaError("LV-Position bearbeiten");


            foreach (LanbeVio.DataTypes.Pos.Position pos in Positions)
            {
                if (EinheitClass.IsSet(pos.Einheit))
                {
                    // Positions whose actual quantity is not at most the target quantity are never
                    // changed. When checking the box, such a position also adds an information
                    // message and resets the checkbox.
                    if (pos is AbrePosition { IstMenge: not null } abrePosition
                        && (!abrePosition.IstMengeLessEqualSollMenge(_abreData)))
                    {
                        if (checkBoxGarantie.Checked)
                        {
                            error.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Information,
                                "Position kann nicht auf garantierte Menge gesetzt werden, da die IST-Menge die SOLL-Menge bereits überschreitet!");
                            FormIsCurrentlySet = true;
                            // A single selection goes to Unchecked; a multiple selection goes to
                            // Indeterminate. In WinForms Checked stays true for Indeterminate, so
                            // later positions in the loop are still set to Garantie.
                            checkBoxGarantie.CheckState =
                                Positions.Count == 1
                                    ? CheckState.Unchecked
                                    : CheckState.Indeterminate;
                            FormIsCurrentlySet = false;
                        }
                    }
                    else
                    {
                        pos.IsGarantiePosition = checkBoxGarantie.Checked;
                        LogicAbrePos.UpdateAbrePosition(_dc.AbreData, pos as AbrePosition,
                            LogicAbrePos.UpdateProperty.IsGarantiePosition);
                    }
                }
            }

            GridPositionsUpdated?.Invoke(this, new EventArgsTyped<LanbeVio.DataTypes.Pos.PositionCollection>(Positions));

            error.ShowReportWhenError(_dc, "Fehler beim Editieren Garantiemenge");
        }

        /// <summary>
        /// Needs _ap to be set by SetControl. Example: two AbrePositions with different
        /// IsRegiePosition values make regie false, and the Regie checkbox becomes Indeterminate.
        /// Non-AbrePositions are ignored in the comparison.
        /// </summary>
        public void SetPositionFlags()
        {
            bool garantie = true;
            bool regie = true;
            foreach (LanbeVio.DataTypes.Pos.Position pos in Positions)
            {
                if (pos is AbrePosition ap)
                {
                    regie = regie && ap.IsRegiePosition == _ap.IsRegiePosition;
                    garantie = garantie && ap.IsGarantiePosition == _ap.IsGarantiePosition;
                }
            }

            SetGarantie(garantie);
            SetRegie(regie);
        }

        private void SetGarantie(bool flag)
        {
            if (!flag)
            {
                checkBoxGarantie.CheckState = CheckState.Indeterminate;
            }
            else
            {
                checkBoxGarantie.Checked = _ap.IsGarantiePosition;
            }
        }

        private void SetRegie(bool flag)
        {
            if (!flag)
            {
                checkBoxRegie.CheckState = CheckState.Indeterminate;
            }
            else
            {
                checkBoxRegie.Checked = _ap.IsRegiePosition;
            }
        }

        public void OnLoad()
        {
        }

        /// <summary>
        /// The quantity box is editable only while the checkbox is ticked; every toggle saves to
        /// all positions at once.
        /// </summary>
        private void checkBoxSollmengeEstimated_CheckedChanged(object sender, EventArgs e)
        {
            if (FormIsCurrentlySet)
            {
                return;
            }
            textBoxSollMengeEstimated.ReadOnly = !checkBoxSollMengeEstimated.Checked;
            SaveEstimatedSollMengen();
        }

        private void textBoxSollMengeEstimated_UserInputChanged(object sender, EventArgs e)
        {
            if (FormIsCurrentlySet)
            {
                return;
            }
            SaveEstimatedSollMengen();
        }

        /// <summary>
        /// Writes SollMengeEstimated directly on every AbrePosition, without
        /// LogicAbrePos.UpdateAbrePosition. Unticked clears it to null, and ticked copies the text
        /// box value to all of them.
        /// </summary>
        private void SaveEstimatedSollMengen()
        {
            foreach (LanbeVio.DataTypes.Pos.Position pos in Positions)
            {
                if (pos is AbrePosition abrePosition)
                {
                    if (!checkBoxSollMengeEstimated.Checked)
                    {
                        abrePosition.SollMengeEstimated = null;
                    }
                    else
                    {
                        abrePosition.SollMengeEstimated = textBoxSollMengeEstimated.DecimalValue;
                    }
                }
            }

            GridPositionsUpdated?.Invoke(this, new EventArgsTyped<LanbeVio.DataTypes.Pos.PositionCollection>(Positions));
        }

        public void ManualLeave()
        {
            zusatzauftragSelector.LeaveGrid();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 4-column, 8-row grid. Row 0 holds the estimated quantity, row 1 the type, row 2
        /// the flags, rows 3 and 4 the selector, row 6 the price, and rows 5 and 7 are gaps. The
        /// fixed rows total 30+30+26+30+3+115+3 = 237, so the percent row gets the remaining 70 of
        /// the 307 height.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButtonEventual = new System.Windows.Forms.RadioButton();
            this.radioButtonNormal = new System.Windows.Forms.RadioButton();
            this.checkBoxRegie = new System.Windows.Forms.CheckBox();
            this.checkBoxGarantie = new System.Windows.Forms.CheckBox();
            this.textBoxSollMengeEstimated = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.zusatzauftragSelector = new AVALibrary.Selectors.ZusatzauftragSelector();
            this.labelZusatzauftrag = new System.Windows.Forms.Label();
            this.checkBoxSollMengeEstimated = new System.Windows.Forms.CheckBox();
            this.preisInputControl = new AVALibrary.PreisUi.PreisInputControl();
            this.labelAuftragpreis = new System.Windows.Forms.Label();
            this.avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.radioButtonEventual, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.radioButtonNormal, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.checkBoxRegie, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.checkBoxGarantie, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.textBoxSollMengeEstimated, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.zusatzauftragSelector, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.labelZusatzauftrag, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.checkBoxSollMengeEstimated, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.preisInputControl, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.labelAuftragpreis, 0, 6);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 8;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(534, 307);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(4, 31);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(162, 24);
            this.label2.TabIndex = 26;
            this.label2.Text = "Positionsart";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // radioButtonEventual
            // 
            this.radioButtonEventual.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.radioButtonEventual, 2);
            this.radioButtonEventual.Location = new System.Drawing.Point(298, 33);
            this.radioButtonEventual.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonEventual.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonEventual.Name = "radioButtonEventual";
            this.radioButtonEventual.Size = new System.Drawing.Size(113, 19);
            this.radioButtonEventual.TabIndex = 3;
            this.radioButtonEventual.TabStop = true;
            this.radioButtonEventual.Text = "Eventualposition";
            this.radioButtonEventual.UseVisualStyleBackColor = true;
            this.radioButtonEventual.CheckedChanged += new System.EventHandler(this.radioButtonEventual_CheckedChanged);
            // 
            // radioButtonNormal
            // 
            this.radioButtonNormal.AutoSize = true;
            this.radioButtonNormal.Location = new System.Drawing.Point(174, 33);
            this.radioButtonNormal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonNormal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonNormal.Name = "radioButtonNormal";
            this.radioButtonNormal.Size = new System.Drawing.Size(108, 19);
            this.radioButtonNormal.TabIndex = 1;
            this.radioButtonNormal.TabStop = true;
            this.radioButtonNormal.Text = "Normalposition";
            this.radioButtonNormal.UseVisualStyleBackColor = true;
            this.radioButtonNormal.CheckedChanged += new System.EventHandler(this.radioButtonNormal_CheckedChanged);
            // 
            // checkBoxRegie
            // 
            this.checkBoxRegie.AutoSize = true;
            this.checkBoxRegie.Location = new System.Drawing.Point(174, 57);
            this.checkBoxRegie.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxRegie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxRegie.Name = "checkBoxRegie";
            this.checkBoxRegie.Size = new System.Drawing.Size(98, 19);
            this.checkBoxRegie.TabIndex = 7;
            this.checkBoxRegie.Text = "Regieposition";
            this.checkBoxRegie.UseVisualStyleBackColor = true;
            this.checkBoxRegie.CheckedChanged += new System.EventHandler(this.checkBoxRegie_CheckedChanged);
            // 
            // checkBoxGarantie
            // 
            this.checkBoxGarantie.AutoSize = true;
            this.checkBoxGarantie.Location = new System.Drawing.Point(298, 57);
            this.checkBoxGarantie.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxGarantie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxGarantie.Name = "checkBoxGarantie";
            this.checkBoxGarantie.Size = new System.Drawing.Size(107, 19);
            this.checkBoxGarantie.TabIndex = 8;
            this.checkBoxGarantie.Text = "Garantiemenge";
            this.checkBoxGarantie.UseVisualStyleBackColor = true;
            this.checkBoxGarantie.CheckedChanged += new System.EventHandler(this.checkBoxGarantie_CheckedChanged);
            // 
            // textBoxSollMengeEstimated
            // 
            this.textBoxSollMengeEstimated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSollMengeEstimated.DecimalDigits = 2;
            this.textBoxSollMengeEstimated.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.textBoxSollMengeEstimated.Location = new System.Drawing.Point(174, 5);
            this.textBoxSollMengeEstimated.Margin = new System.Windows.Forms.Padding(3);
            this.textBoxSollMengeEstimated.Name = "textBoxSollMengeEstimated";
            this.textBoxSollMengeEstimated.ReadOnly = true;
            this.textBoxSollMengeEstimated.Size = new System.Drawing.Size(116, 24);
            this.textBoxSollMengeEstimated.TabIndex = 78;
            this.textBoxSollMengeEstimated.TabStop = false;
            this.textBoxSollMengeEstimated.UserInputChanged += new System.EventHandler(this.textBoxSollMengeEstimated_UserInputChanged);
            // 
            // zusatzauftragSelector
            // 
            this.tableLayoutPanel.SetColumnSpan(this.zusatzauftragSelector, 3);
            this.zusatzauftragSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zusatzauftragSelector.EnableAddRemove = false;
            this.zusatzauftragSelector.EnableColumnActive = false;
            this.zusatzauftragSelector.EnableMengenControls = true;
            this.zusatzauftragSelector.HauptauftragCanBeActivated = false;
            this.zusatzauftragSelector.Location = new System.Drawing.Point(98, 82);
            this.zusatzauftragSelector.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.zusatzauftragSelector.Name = "zusatzauftragSelector";
            this.tableLayoutPanel.SetRowSpan(this.zusatzauftragSelector, 2);
            this.zusatzauftragSelector.Size = new System.Drawing.Size(431, 101);
            this.zusatzauftragSelector.TabIndex = 81;
            // 
            // labelZusatzauftrag
            // 
            this.labelZusatzauftrag.AutoSize = true;
            this.labelZusatzauftrag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelZusatzauftrag.Location = new System.Drawing.Point(4, 79);
            this.labelZusatzauftrag.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelZusatzauftrag.Name = "labelZusatzauftrag";
            this.labelZusatzauftrag.Size = new System.Drawing.Size(85, 33);
            this.labelZusatzauftrag.TabIndex = 82;
            this.labelZusatzauftrag.Text = "Zusatzauftrag";
            this.labelZusatzauftrag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxSollMengeEstimated
            // 
            this.checkBoxSollMengeEstimated.AutoSize = true;
            this.checkBoxSollMengeEstimated.Location = new System.Drawing.Point(4, 6);
            this.checkBoxSollMengeEstimated.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxSollMengeEstimated.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxSollMengeEstimated.Name = "checkBoxSollMengeEstimated";
            this.checkBoxSollMengeEstimated.Size = new System.Drawing.Size(142, 19);
            this.checkBoxSollMengeEstimated.TabIndex = 83;
            this.checkBoxSollMengeEstimated.Text = "Geschätzte Sollmenge";
            this.checkBoxSollMengeEstimated.UseVisualStyleBackColor = true;
            this.checkBoxSollMengeEstimated.CheckedChanged += new System.EventHandler(this.checkBoxSollmengeEstimated_CheckedChanged);
            // 
            // preisInputControl
            // 
            this.tableLayoutPanel.SetColumnSpan(this.preisInputControl, 3);
            this.preisInputControl.DecimalDigits = 2;
            this.preisInputControl.Gesamt = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.preisInputControl.Location = new System.Drawing.Point(98, 192);
            this.preisInputControl.Lohn = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.preisInputControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.preisInputControl.Name = "preisInputControl";
            this.preisInputControl.ReadOnly = false;
            this.preisInputControl.Size = new System.Drawing.Size(239, 106);
            this.preisInputControl.Sonstiges = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.preisInputControl.TabIndex = 84;
            // 
            // labelAuftragpreis
            // 
            this.labelAuftragpreis.AutoSize = true;
            this.labelAuftragpreis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAuftragpreis.Location = new System.Drawing.Point(4, 189);
            this.labelAuftragpreis.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelAuftragpreis.Name = "labelAuftragpreis";
            this.labelAuftragpreis.Size = new System.Drawing.Size(85, 115);
            this.labelAuftragpreis.TabIndex = 85;
            this.labelAuftragpreis.Text = "Auftragspreis";
            this.labelAuftragpreis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // avaErrorProvider
            // 
            this.avaErrorProvider.ContainerControl = this;
            // 
            // AbrePositionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "AbrePositionControl";
            this.Size = new System.Drawing.Size(534, 307);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
