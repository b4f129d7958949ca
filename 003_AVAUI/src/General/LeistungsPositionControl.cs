/*
 * Shows and edits the type, flags, variant, assignment sign and cost group of the positions held
 * in Positions, and displays their quantities. The host calls InitControl once to wire the
 * selectors and hand over the quantity box, unit box and group-quantity button it owns. It then
 * calls InitData with the LV management, and SetControl and SetPosition whenever the selection
 * changes. Each edit handler walks the whole selection and changes only positions whose Einheit is
 * set, pushing each change through LogicPos.UpdatePosition into one AvaError report. It then
 * raises GridPositionsUpdated and shows the report if errors were collected. FormIsCurrentlySet is
 * the shared guard that stops handlers from writing to positions while the UI is being filled from
 * code.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.External;
using static LanbeVio.External.CadAvaMailSlot;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVAUI.Groups;
using AVAUI.Properties;
using AVALibrary.General;
using AVALibrary.GroupUi;
using AVALibrary.KgUi;

namespace AVAUI.General
{
    /// <summary>
    ///     Steuerelement, welches dauerhaft im Positionsbearbeitungsbereich angezeigt werden soll Muss in der Form von der
    ///     Klasse <see cref="PositionOptionsControlCoordinator" />  verwaltet werden.
    /// </summary>
    /// <seealso cref="AVALibrary.General.IPosOptionsDetailControl" />
    public class LeistungsPositionControl : AvaUserControl, IPosOptionsDetailControl
    {
        /// <summary>
        /// Static resource manager for this control's localized strings, shared by all instances;
        /// it supplies the CAD context menu text and the three reasons shown when Mengenberechnung
        /// is disabled.
        /// </summary>
        private static readonly ComponentResourceManager ComponentResources = new ComponentResourceManager(typeof(LeistungsPositionControl));

        /// <summary>
        /// Row visibility flags. SetPosition, SetKgRow and the variant handlers recompute them, and
        /// ApplyDynamicLayoutState turns them into visible or hidden table rows.
        /// </summary>
        private bool _elementMengenVisible = true;
        private bool _kostengruppeVisible = true;
        private bool _mengenberechnungVisible = true;
        private bool _varianteVisible = true;
        private AvaButton buttonMengenberechnung;
        private AvaButton buttonZZ;

        private AvaComboBox comboBoxZZ;
        private AvaErrorProvider avaErrorProvider;
        /// <summary>
        /// Set in InitControl; nearly every handler dereferences it, so InitControl must run before
        /// any user edit reaches this control.
        /// </summary>
        private DataControl _dc;

        // Variablen
        private ILvManagement _lvm;
        /// <summary>
        /// First selected position as a LeistungsPosition, refreshed by SetControl; it is null when
        /// the first selected entry is another position type. It is the reference for the flag
        /// comparison, the variant text and the combo selection.
        /// </summary>
        private LeistungsPosition _lp;
        /// <summary>
        /// True only when the Hauptgruppe's OG quantities are combined and exactly one position
        /// with a unit is selected; it shows ogSelector and the extended quantity text.
        /// </summary>
        private bool _ogMengenVisible;

        /// <summary>
        /// Container created by InitializeComponent. The context menu is created inside it, so
        /// Dispose releases both.
        /// </summary>
        private IContainer components;

        private TableLayoutPanel tableLayoutPanel;

        private CheckBox checkBoxWesentliche;
        private CheckBox checkBoxRegie;
        private CheckBox checkBoxGarantie;
        private RadioButton radioButtonNormal;
        private RadioButton radioButtonWahl;
        private RadioButton radioButtonEventual;
        private Label labelVariante;
        private Label label2;
        private Label labelMengeElemente;
        /// <summary>
        /// Not created by InitializeComponent: InitControl replaces this field with the host's box.
        /// SetPosition writes to it, so InitControl must have run first.
        /// </summary>
        private AbisMengenTextBox textBoxMenge;
        private AbisMengenTextBox textBoxMengeElement;
        private AbisMengenTextBox textBoxMengenberechnung;
        private AbisTextBox textBoxMengenberechnungExtend;
        private AbisTextBox textBoxVar;
        /// <summary>
        /// Supplied by the host through InitControl and may be null; SetPosition skips all button
        /// updates in that case.
        /// </summary>
        private Button _buttonObergruppenmengen;
        /// <summary>
        /// Like textBoxMenge, this comes from the host via InitControl and is only written by
        /// SetPosition.
        /// </summary>
        private AbisTextBox textBoxEinheit;
        private KgSelector kgSelector;
        private OgSelector ogSelector;
        private ToolTip toolTipMengenberechnung;

        /// <summary>
        ///     Initializes a new instance of the  class.
        /// </summary>
        public LeistungsPositionControl()
        {
            // Must come first, because every control used below is created here.
            InitializeComponent();
            
            // Mengenberechnung-Button verfügt immer über einen ToolTip, der im Normalfall leer ist, bei Bedarf jedoch einen
            // den Grund anzeigt, wieso die Funktionalität nicht zur Verfügung steht.
            FormUtils.ShowTooltipOnDisabledControl(tableLayoutPanel, buttonMengenberechnung, toolTipMengenberechnung,
                () => _mengenberechnungDisabledMessage);

            //Contextmenü des Zeichnungs-Buttons erstellen
            if (this.components == null)
                this.components = new Container();
            // Created in the components container so it is disposed together with the control.
            ContextMenuStrip contextMenuStrip1 = new ContextMenuStrip(this.components);
            // The single menu entry sends a new CAD selection built from the links between all of
            // the LV's Mb and the selected positions. It does nothing before InitData or without a
            // selection, and nothing is sent when M3dCadCom is null.
            contextMenuStrip1.Items.Add(ComponentResources.GetString("CadShow"), null,
                                        (_, _) =>
                                        {
                                            if (_lvm is null || Positions is null)
                                                return;
                            
                                            Guid[] guids = CadLinkSelection.ForPositions(_lvm.GetAllMb(), Positions);
                                            _dc.M3dCadCom?.SendSelection(guids, GuidOperation.New);
                                        });
            this.buttonMengenberechnung.ContextMenuStrip = contextMenuStrip1;
            
            // ContextMenu für das Steuerelement auf das Contextmenü des ZeichnungssButtons setzen
            // Bei einem rechtsklick öffnet das Contextmenü dann egal in welchem Bereich des Steuerelements
            ContextMenuStrip = contextMenuStrip1;

            // Called last, once InitializeComponent has built the table layout and the context
            // menu is attached.
            CaptureDesignerLayoutBaseline();
        }
        #region Methods - Events

        /// <summary>
        /// Fixed design height, equal to the sum of the seven designer row heights:
        /// 30+30+30+30+26+30+30 = 206. VisibleLayoutHeight instead drops the rows hidden by
        /// ApplyDynamicLayoutState.
        /// </summary>
        public int LogicalLayoutHeight => 206;

        public int VisibleLayoutHeight => DpiLayout.GetTableLayoutVisibleBaselineHeight(tableLayoutPanel);

        /// <summary>
        /// Resets the two buttons to the standard text font for the current DPI, then reapplies the
        /// current visibility flags to the table rows.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            buttonMengenberechnung.Font = AvaLayout.GetStandardTextFont(this);
            buttonZZ.Font = AvaLayout.GetStandardTextFont(this);
            ApplyDynamicLayoutState();
        }
        #endregion

        #region Eigenschaften

        /// <summary>
        /// While true, checkbox, radio button, variant and combo handlers leave the positions
        /// untouched. It is public so the host can fill the controls without writing back.
        /// </summary>
        public bool FormIsCurrentlySet { get; set; }
        /// <summary>
        /// Current selection. It must be set before SetControl, which takes its first entry as the
        /// reference position.
        /// </summary>
        public PositionCollection Positions { get; set; }
        /// <summary>
        /// Written only in SetPosition's branch without combined OG quantities, using the
        /// calculation rounding instead of the configured display rounding. The combined branch
        /// leaves the previous value in place.
        /// </summary>
        public decimal MengeNotRounded { get; set; }
        public bool InsertMode { get; set; }

        /// <summary>
        /// The cost group row is shown only while KostengruppenManager has a cost group file
        /// selected.
        /// </summary>
        private static bool KostengruppeVisible => KostengruppenManager.SelectedKgFile != null;

        /// <summary>
        /// Read lazily by the tooltip callback registered in the constructor; an empty string shows
        /// no reason.
        /// </summary>
        private string _mengenberechnungDisabledMessage = "";

        #endregion

        #region Ereignisse

        /// <summary>
        /// Raised by the Mengenberechnung button with the OG currently in ogSelector, which may be
        /// null.
        /// </summary>
        public event EventHandler<EventArgsTyped<Obergruppe>> CallMengenberechnungPos;
        /// <summary>
        /// InitControl adds this event's delegate to kgSelector.UpdateExistingKg. A field-like
        /// event used as a value yields the invocation list at that moment, so only handlers
        /// attached before InitControl are forwarded.
        /// </summary>
        public event EventHandler<EventArgsTypedUpdate<string>> ExistingKgUpdated;
        /// <summary>
        /// Raised after edits with the whole current selection, so the grid can redraw the changed
        /// positions.
        /// </summary>
        public event EventHandler<EventArgsTyped<PositionCollection>> GridPositionsUpdated;

        /// <summary>
        /// Explicit interface event with empty accessors: handlers attached through
        /// IPosOptionsDetailControl are dropped and never called.
        /// </summary>
        event EventHandler IPosOptionsDetailControl.PreisChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Attached to the ZZ dialog's UpdateItem only while that dialog is open in buttonZZ_Click.
        /// </summary>
        public event EventHandler<EventArgsTypedUpdate<ZuordnungsZeichen>> SelectedZzUpdated;
        #endregion

        #region Allgemein
        /// <summary>
        /// Call once. Each call subscribes the selector handlers again, and the handlers would then
        /// run once per call.
        /// </summary>
        public void InitControl(DataControl dc,
                                Button buttonOgMenge,
                                AbisMengenTextBox textBoxMenge,
                                AbisTextBox textBoxEinheit)
        {
            _dc = dc;

            kgSelector.InitializeKgSelector(dc);
            kgSelector.KgUpdated += KgSelectorOnKgUpdated;
            kgSelector.ProjectPositionsUpdated += KgSelectorOnProjectPositionsUpdated;
            kgSelector.UpdateExistingKg += ExistingKgUpdated;

            // Set before ogSelector.InitControl, overriding the designer value false.
            ogSelector.IgnoreOgZusammengefasst = true;
            ogSelector.InitControl(_dc);
            ogSelector.OgUpdated += OgSelectorOnOgUpdated;

            // Variablen
            _buttonObergruppenmengen = buttonOgMenge;
            // The host-owned boxes replace the fields, so SetPosition writes into the host's
            // layout and not into controls of this table.
            this.textBoxMenge = textBoxMenge;
            this.textBoxEinheit = textBoxEinheit;
        }

        /// <summary>
        /// Raises the guard while ogSelector is loaded. If that triggers OgSelectorOnOgUpdated, the
        /// handler returns without changing _lvm.SelectedOg or the quantity fields.
        /// </summary>
        public void InitData(ILvManagement lvm)
        {
            _lvm = lvm;
            FormIsCurrentlySet = true;
            ogSelector.InitData(lvm); // Es muss nicht sofort auch das LV SelOG gesetzt werden, weil eh das nächste TB das austeusch übernimmt
            ogSelector.SetObergruppe();
            FormIsCurrentlySet = false;
        }

        /// <summary>
        /// Re-raises kgSelector's project update as GridPositionsUpdated with the original sender
        /// and the current selection.
        /// </summary>
        private void KgSelectorOnProjectPositionsUpdated(object sender, EventArgs e)
        {
            GridPositionsUpdated?.Invoke(sender, new EventArgsTyped<PositionCollection>(Positions));
        }

        /// <summary>
        /// Copies the selector's cost group to every selected LeistungsPosition with a unit. When
        /// the event comes from elsewhere, the selector is first set to the event's value.
        /// </summary>
        private void KgSelectorOnKgUpdated(object sender, EventArgsTyped<Kostengruppe> e)
        {  
            // drawn the event to its original sender
            if (sender != kgSelector)
            {
                kgSelector.CurrentKg = e.Value;
            }

            // One report collects the errors of all positions, so the user sees a single message.
            var report = new AvaError("LV-Position bearbeiten");

            // Without a cost group file, nothing is written and no report is shown.
            if (KostengruppenManager.SelectedKgFile == null)
                return;

            bool anyPositionChanged = false;

            foreach (Position position in Positions)
            {
                if (position is LeistungsPosition pos)
                {
                    if (pos.Einheit.IsSet() && pos.Kostengruppe != kgSelector.SelectedKostengruppe)
                    {
                        // Null and empty count as the same value. For example, a position with
                        // Kostengruppe null and a selection of "" differ by reference but are both
                        // empty, so they are skipped and no update runs.
                        if (!string.IsNullOrEmpty(pos.Kostengruppe) || !string.IsNullOrEmpty(kgSelector.SelectedKostengruppe))
                        {
                            //durch die Abfrage auf IsSet() ist gesichert, dass hier kein Error auftritt.
                            pos.Kostengruppe = kgSelector.SelectedKostengruppe;

                            anyPositionChanged = true;

                            LogicPos.UpdatePosition(_dc.Project, pos, LogicPos.UpdateProperty.Kostengruppe, report);
                        }
                    }
                }
            }
            
            // The grid is notified only when at least one position really changed.
            if (anyPositionChanged)
                GridPositionsUpdated?.Invoke(this, new EventArgsTyped<PositionCollection>(Positions));

            report.ShowReportWhenError(_dc, "Fehler beim Editieren der Positionseigenschaften");
        }

        /// <summary>
        /// Fills the controls from the selection. When the first entry is not a LeistungsPosition,
        /// it returns and leaves every control as it was. The enabled flag applies to the three
        /// flag checkboxes, the cost group selector and the ZZ row.
        /// </summary>
        public void SetControl(bool enabled)
        {
            //Einschreiben + Anzeige Positionstyp
            _lp = Positions.FirstOrDefault() as LeistungsPosition;
            if (_lp == null) return;

            checkBoxRegie.Enabled = checkBoxGarantie.Enabled = this.checkBoxWesentliche.Enabled = enabled;
            textBoxVar.Text = _lp.Variante;
            // Setting Checked raises the radio button handlers. Unless FormIsCurrentlySet is true,
            // they write the type back into every selected position.
            if (_lp.Art == PosArt.Eventualposition)
            {
                radioButtonEventual.Checked = true;
            }
            else if (_lp.Art == PosArt.Wahlposition)
            {
                radioButtonWahl.Checked = true;
            }
            else
            {
                radioButtonNormal.Checked = true;
            }

            // Choosing Wahlposition and showing the variant field both need _lp to carry an
            // assignment sign.
            radioButtonWahl.Enabled = _varianteVisible = !string.IsNullOrEmpty(_lp.Zuordnungszeichen);
            SetVariantControlsVisible();

            // Flags Regie + Garantie + Wesentlich + Kg setzen bzw. löschen
            SetPositionFlags();
            // The row is shown only with a selected cost group file; enabled only controls whether
            // the selector can be used.
            SetKgRow(KostengruppeVisible, enabled);

            // ZuordnungsZeichen und Buttons setzen bzw. löschen
            SetZzRow(enabled);
        }

        /// <summary>
        /// Interface member with no work here: every edit is written to the positions as soon as
        /// its control changes.
        /// </summary>
        public void ManualLeave()
        {
        }

        #endregion

        #region Positionsart

        /// <summary>
        /// CheckedChanged also fires on the button being unchecked, so only the newly checked
        /// button's handler continues.
        /// </summary>
        private void radioButtonNormal_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioButtonNormal.Checked) return;

            if (_lp == null) return;

            // Validation runs against _lp before its type changes, and the result sits on the
            // variant box.
            avaErrorProvider.SetError(textBoxVar, Validator.CheckPosVarZz(_lp));
            _varianteVisible = !string.IsNullOrEmpty(_lp.Zuordnungszeichen);
            SetVariantControlsVisible();

            AvaError report = new AvaError("LV-Position bearbeiten");

            // While guarded, only the UI is adjusted and the positions stay unchanged.
            if (!FormIsCurrentlySet)
            {
                foreach (var position in Positions)
                {
                    if (position is LeistungsPosition pos && pos.Einheit.IsSet())
                    {
                        // A normal position keeps no variant, so the variant is cleared together
                        // with the type change.
                        pos.Variante = "";
                        pos.Art = PosArt.Normalposition;
                        // The type update comes before the variant update for every type change.
                        LogicPos.UpdatePosition(_dc.Project, pos, LogicPos.UpdateProperty.Art, report);
                        LogicPos.UpdatePosition(_dc.Project, pos, LogicPos.UpdateProperty.Variante, report);
                    }
                }

                GridPositionsUpdated?.Invoke(this, new EventArgsTyped<PositionCollection>(Positions));
            }
            // The variant box always mirrors _lp, the first selected position.
            textBoxVar.Text = _lp.Variante;
            report.ShowReportWhenError(_dc, "Fehler beim Editieren der Positionseigenschaften");
        }

        /// <summary>
        /// Turns every selected LeistungsPosition with a unit into a Wahlposition. Each one gets a
        /// number from LogicProject.GetNextVariantenNumber, which is called once per position.
        /// </summary>
        private void radioButtonWahl_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioButtonWahl.Checked) return;

            if (_lp == null)
                return;

            avaErrorProvider.SetError(textBoxVar, Validator.CheckPosVarZz(_lp));
            // The variant field is always shown for a Wahlposition, whether or not _lp has an
            // assignment sign.
            _varianteVisible = true;
            SetVariantControlsVisible();

            AvaError report = new AvaError("LV-Position bearbeiten");

            if (!FormIsCurrentlySet)
            {
                foreach (var position in Positions)
                {
                    if (position is LeistungsPosition pos && pos.Einheit.IsSet())
                    {
                        pos.Variante = LogicProject.GetNextVariantenNumber(_dc);
                        pos.Art = PosArt.Wahlposition;

                        LogicPos.UpdatePosition(_dc.Project, pos, LogicPos.UpdateProperty.Art, report);
                        LogicPos.UpdatePosition(_dc.Project, pos, LogicPos.UpdateProperty.Variante, report);
                    }
                }

                GridPositionsUpdated?.Invoke(this, new EventArgsTyped<PositionCollection>(Positions));
            }
            textBoxVar.Text = _lp.Variante;
            report.ShowReportWhenError(_dc, "Fehler beim Editieren der Positionsart");
        }

        /// <summary>
        /// Turns the selection into Eventualpositionen and clears their variants. As in the other
        /// type handlers, the type update is sent before the variant update.
        /// </summary>
        private void radioButtonEventual_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioButtonEventual.Checked)
                return;

            if (_lp == null)
                return;

            avaErrorProvider.SetError(textBoxVar, Validator.CheckPosVarZz(_lp));
            // Eventualpositionen carry no variant, so the field is hidden.
            _varianteVisible = false;
            SetVariantControlsVisible();

            AvaError report = new AvaError("LV-Position bearbeiten");

            if (!FormIsCurrentlySet)
            {
                foreach (var position in Positions)
                {
                    if (position is LeistungsPosition pos && pos.Einheit.IsSet())
                    {
                        pos.Art = PosArt.Eventualposition;
                        pos.Variante = "";

                        LogicPos.UpdatePosition(_dc.Project, pos, LogicPos.UpdateProperty.Art, report);
                        LogicPos.UpdatePosition(_dc.Project, pos, LogicPos.UpdateProperty.Variante, report);
                    }
                }

                GridPositionsUpdated?.Invoke(this, new EventArgsTyped<PositionCollection>(Positions));
            }
            textBoxVar.Text = _lp.Variante;
            report.ShowReportWhenError(_dc, "Fehler beim Editieren der Positionsart");
        }
        #endregion

        #region Positions-Flags

        /// <summary>
        /// Writes the checkbox state into every selected LeistungsPosition with a unit. In WinForms
        /// an Indeterminate box reports Checked as true, so if this runs unguarded while the box is
        /// mixed, every position becomes true.
        /// </summary>
        private void checkBoxWesentlich_CheckedChanged(object sender, EventArgs e)
        {
            if (FormIsCurrentlySet) return;

            if (_lp == null) return;

            AvaError report = new AvaError("LV-Position bearbeiten");

            foreach (var position in Positions)
            {
                if (position is LeistungsPosition pos && pos.Einheit.IsSet())
                {
                    //durch die Abfrage auf IsSet() ist gesichert, dass hier kein Error auftritt.
                    
                    pos.IsWesentlichePosition = checkBoxWesentliche.Checked;
                    LogicPos.UpdatePosition(_dc.Project, pos, LogicPos.UpdateProperty.IsWesentlichePosition, report);
                }
            }

            GridPositionsUpdated?.Invoke(this, new EventArgsTyped<PositionCollection>(Positions));
            report.ShowReportWhenError(_dc, "Fehler beim Editieren der Positionseigenschaft 'Wesentliche Position'");
        }

        /// <summary>
        /// Unlike the Wesentlich handler, this applies to every selected position with a unit,
        /// whatever its type, and it does not check _lp.
        /// </summary>
        private void checkBoxRegie_CheckedChanged(object sender, EventArgs e)
        {
            if (FormIsCurrentlySet) return;

            AvaError report = new AvaError("LV-Position bearbeiten");

            foreach (var pos in Positions)
            {
                if (pos.Einheit.IsSet())
                {
                    pos.IsRegiePosition = checkBoxRegie.Checked;
                    LogicPos.UpdatePosition(_dc.Project, pos, LogicPos.UpdateProperty.IsRegieposition, report);
                }
            }

            GridPositionsUpdated?.Invoke(this, new EventArgsTyped<PositionCollection>(Positions));
            report.ShowReportWhenError(_dc, "Fehler beim Editieren der Positionseigenschaften");
        }

        /// <summary>
        /// Same pattern as the Regie handler, for the Garantie flag.
        /// </summary>
        private void checkBoxGarantie_CheckedChanged(object sender, EventArgs e)
        {
            if (FormIsCurrentlySet) return;

            AvaError report = new AvaError("LV-Position bearbeiten");

            foreach (var pos in Positions)
            {
                if (pos.Einheit.IsSet())
                {
                    pos.IsGarantiePosition = checkBoxGarantie.Checked;
                    LogicPos.UpdatePosition(_dc.Project, pos, LogicPos.UpdateProperty.IsGarantiePosition, report);
                }
            }

            GridPositionsUpdated?.Invoke(this, new EventArgsTyped<PositionCollection>(Positions));
            report.ShowReportWhenError(_dc, "Fehler beim Editieren der Positionseigenschaften");
        }

        #endregion

        #region Variante & ZZ

        /// <summary>
        /// Errors are cleared even while guarded. For each LeistungsPosition with a unit, the new
        /// variant is set tentatively and validated. It is sent to LogicPos only when the error
        /// provider holds no error; otherwise the position's previous variant is put back.
        /// </summary>
        private void textBoxVar_TextChanged(object sender, EventArgs e)
        {
            avaErrorProvider.ClearError();

            if (FormIsCurrentlySet) return;

            AvaError report = new AvaError("LV-Position bearbeiten");

            foreach (var position in Positions)
            {
                if (position is LeistungsPosition pos)
                {
                    if (pos.Einheit.IsSet())
                    {
                        // Kept so that a rejected value can be restored on the position.
                        var previousVariante = pos.Variante;
                        pos.Variante = textBoxVar.Text;
                        avaErrorProvider.SetError(textBoxVar, Validator.CheckPosVarZz(pos));
                        if (avaErrorProvider.Count == 0)
                        {
                            LogicPos.UpdatePosition(_dc.Project, pos, LogicPos.UpdateProperty.Variante, report);
                        }
                        else
                        {
                            // The guard keeps this write to the box from re-entering the handler
                            // and writing the positions again.
                            FormIsCurrentlySet = true;
                            textBoxVar.Text = pos.Variante;
                            pos.Variante = previousVariante;
                            FormIsCurrentlySet = false;
                        }
                    }
                }
            }
            
            GridPositionsUpdated?.Invoke(this, new EventArgsTyped<PositionCollection>(Positions));
            report.ShowReportWhenError(_dc, "Fehler beim Editieren der Positionseigenschaften");

            // Stores the box text in _dc.LastVar at the end, also when validation rejected it.
            _dc.LastVar = textBoxVar.Text;
        }

        /// <summary>
        /// Stores the chosen OG in the LV management, then refreshes the quantity fields. The unit
        /// check is passed as SetPosition's determined flag.
        /// </summary>
        private void OgSelectorOnOgUpdated(object sender, EventArgsTyped<Obergruppe> e)
        {
            if (FormIsCurrentlySet)
                return;

            _lvm.SelectedOg = e.Value;

            // For example, two positions in m² with sums 10 and 10 give the first one. Sums of 10
            // and 12, or any position without a unit, give null, and SetPosition then receives
            // (null, false, false).
            Position pos = GetDeterminedMengePosition();

            // Falls die ausgewählten Positionen verschiedene Einheiten haben, sind die Elementmengen nicht ermittelbar
            bool enabled = true;
            foreach (Position position in Positions)
            {
                // All selected positions must share the reference position's unit; a null
                // reference makes the result false.
                enabled = enabled && pos != null && EinheitClass.IsEqual(position.Einheit, pos.Einheit);
            }

            SetPosition(pos, pos?.Einheit.IsSet() == true, enabled);
        }

        /// <summary>
        /// Bestimmt Position, deren Mengen in den Feldern angezeigt werden sollen. (Gesamtmengen in Management Mehrfachselektion)
        /// In den Feldern werden die Ergebnisse _pos zugewiesen.
        /// </summary>
        /// <returns>
        /// Position, bei der die Elementmengen noch gleich sind, sonst erste Position in aufsteigender Reihenfolge der Selektion.
        /// </returns>
        private Position GetDeterminedMengePosition()
        {
            // Without a selection there is no reference position.
            if (Positions == null)
                return null;
            decimal? elementMenge = null;
            // Varianten-Setting, damit Elementmenge korrekt ermittelt wird
            ICalcGroup varGroup = (_lvm as LvProjectData)?.CurrentVariantengruppe;

            foreach (var pos in Positions)
            {
                // One position without a unit makes the quantities undeterminable for the whole
                // selection.
                if (!pos.Einheit.IsSet())
                    return null;
                // Each position is summed in its own unit for the current variant group, and the
                // sums are compared as exact decimals.
                var menge = pos.Menge.GetSum(pos.Einheit, new MengenSelectParams { CalcGroups = [varGroup] });
                if (elementMenge == null)
                    elementMenge = menge;
                else if (menge != elementMenge)
                {
                    return null;
                }
            }

            // Position zuerst aus Selektion als Referenzposition
            return Positions.FirstOrDefault();
        }

        /// <summary>
        /// Legt fest, welche Positionsmenge für die Textboxen angezeigt werden sollen.
        /// Notwendig, um anzuzeigende Mengen zu übergeben, wenn TB gesperrt werden sollen (enabled = false).
        /// </summary>
        /// <param name="pos">Position, von der im Folgenden die Menge angezeigt werden soll</param>
        /// <param name="enabled">Legt fest, ob Steuerelement angezeigt werden. Wird von außen mit Zieleinheit matching überschrieben.</param>
        /// <param name="determined">Legt fest, wie Textbox für Menge angezeigt wird.</param>
        public void SetPosition(Position pos, bool enabled, bool determined)
        {
            // Null when _lvm is not an LvProjectData; in that case the quantity box is never
            // filled and Mengenberechnung stays disabled.
            var project = _lvm as LvProjectData;
            ICalcGroup varGroup = project?.CurrentVariantengruppe;
            // The entry with an empty number (the standard version) is treated as no group for all sums below.
            if (varGroup is Variantengruppe vg && string.IsNullOrEmpty(vg.Nummer))
                varGroup = null;

            // Sowohl die Einrückung als auch die Benennung kommt vom OG-Button. Daher verknüpft in dessen Positionsabfrage.
            bool ogUnitedMengen = _lvm.GetUnitedOg(pos?.Hauptgruppe);
            // The host button reflects the Hauptgruppe's combined-OG state in its text and style.
            if (_buttonObergruppenmengen != null)
            {
                _buttonObergruppenmengen.Enabled = enabled;
                _buttonObergruppenmengen.Text = ogUnitedMengen

                                                    // Hauptgruppe | Gesamtmengen in OGs zusammengefasst
                                                    ? string.Format(Properties.Resources.FormPositionOptions_VersionSpecifcMengen, VersionSpecific.OgShort)
                                                    : Properties.Resources.FormPositionOptions_Gesamtmenge;
                _buttonObergruppenmengen.FlatStyle = ogUnitedMengen
                                                         ? FlatStyle.Standard
                                                         : FlatStyle.Flat;
                // Overrides the assignment above: the button is usable only when the quantities
                // are determined, enabled and the OG quantities are combined.
                _buttonObergruppenmengen.Enabled = determined && enabled && ogUnitedMengen;
            }

            // With combined OG quantities, the total cannot be typed in directly.
            textBoxMenge.Enabled = !ogUnitedMengen && enabled;
            textBoxMenge.Text = "";
            // "vers." marks a mixed selection whose quantities could not be determined.
            textBoxEinheit.Text = !determined && enabled ? "vers." : "";

            bool singlePosition = pos != null && Positions.Count == 1;
            bool einheitAvailable = pos?.Einheit.IsSet() == true;
            bool mengenberechnungOwned = _dc.AccessControl.IsAnyModuleOwned(ProgramModule.Mengenermittlung);
            // This checks project.CurrentVariantengruppe itself and not varGroup, so a loaded
            // group with an empty number also disables Mengenberechnung.
            bool ausschreibungsvarianteAvailable = project != null && project.CurrentVariantengruppe == null; // Mengenberechnung darf nicht möglich sein, wenn Ausschreibungsvariante geladen ist.


            // Visibility needs only a single selected position; the button is usable only when all
            // four conditions hold.
            _mengenberechnungVisible = singlePosition;
            buttonMengenberechnung.Enabled = singlePosition
                                          && einheitAvailable
                                          && mengenberechnungOwned
                                          && ausschreibungsvarianteAvailable;
            // The message names the first failing reason, in the order unit, license, variant. A
            // multiple selection needs no message because the button is hidden then.
            _mengenberechnungDisabledMessage = GetMengenberechnungDisabledMessage(einheitAvailable, mengenberechnungOwned, ausschreibungsvarianteAvailable);

            textBoxMengenberechnung.Text = "";
            textBoxMengenberechnungExtend.Text = "";

            // Recomputes the element row flag from the project and the selection before the layout
            // is applied.
            HandleElementMengenControls(project);

            _ogMengenVisible = ogUnitedMengen && pos != null && pos.Einheit.IsSet() && Positions.Count == 1;
            // The layout is applied before the early return below, so row visibility is current
            // even when no quantities are shown.
            ApplyDynamicLayoutState();

            // In any of these cases the quantity fields stay cleared.
            if (!enabled || !determined || pos == null)
                return;

            // Menge Eh
            textBoxEinheit.Text = EinheitClass.ToString(pos.Einheit, _dc.ConfigPrg.EhAntiSuperscript);

            if (ogUnitedMengen)
            {
                // Combined mode: the selected position's quantities are added up over every OG of
                // its Hauptgruppe in which the same position exists.
                var allOgsByHg = Obergruppe.GetListOfOGsWithPosition(_lvm.Obergruppen, _lvm.Positions, pos);

                var positionsInThisHg = new PositionCollection();
                decimal aufmass = default;
                decimal mb25 = default;
                decimal mb26 = default;
                decimal mengeInThisOg = default;

                foreach (var og in allOgsByHg)
                {
                    if (og.HauptgruppeParent == pos.Hauptgruppe)
                    {
                        // Builds the index of the same position under another OG of the same
                        // Hauptgruppe.
                        string positionInHg = new PositionsIndexClass(pos) { Hauptgruppe = og.HauptgruppeParent, Obergruppe = og }.PosIndex;
                        if (_lvm.Positions.Contains(positionInHg))
                        {
                            var posSumOg = _lvm.Positions[positionInHg];
                            // For example, if the position exists under two OGs with
                            // Mengenberechnung sums 4 and 6, mb25 becomes 10.
                            aufmass += posSumOg.GetSum(SettingsMengenRounding.DefaultCalcRounding, varGroup, null, null, MType.Input);
                            mb25 += posSumOg.GetSum(SettingsMengenRounding.DefaultCalcRoundingMb, varGroup, null, null, MType.Mengenberechnung);
                            mb26 += posSumOg.GetSum(SettingsMengenRounding.DefaultCalcRoundingMb, varGroup, null, null, MType.Element);
                            positionsInThisHg.Add(posSumOg);
                        }
                    }
                }

                // Only the OG currently chosen in ogSelector contributes to the unrounded figure
                // in the extended text.
                if (ogSelector.Value != null)
                {
                    var sumIndex = new PositionsIndexClass(pos) { Obergruppe = ogSelector.Value };
                    if (_lvm.Positions.Contains(sumIndex.PosIndex))
                    {
                        mengeInThisOg = _lvm.Positions[sumIndex.PosIndex].GetSumNotRounded(varGroup, mType: MType.Mengenberechnung);
                    }
                }

                if (project != null)
                {
                    // When the LV quantity is 0, the Eventual quantity of the same positions is
                    // shown instead.
                    textBoxMenge.DecimalValue = LvProjectData.GetLvMenge(positionsInThisHg, varGroup, _dc.Config.Mro);
                    if (textBoxMenge.DecimalValue == 0)
                        textBoxMenge.DecimalValue = LvProjectData.GetLvMengeEventual(positionsInThisHg, varGroup, _dc.Config.Mro);
                }
                textBoxMengeElement.DecimalValue = mb26;
                textBoxMengenberechnung.DecimalValue = mb25;
                // For example, OG number 2 with 12.5 shows OgShort followed by "2: 12.5" in
                // parentheses; with no OG, only the prefix and the value appear.
                textBoxMengenberechnungExtend.Text = $"({VersionSpecific.OgShort}{ogSelector.Value?.Nummer ?? ""}: {mengeInThisOg})";
            }
            else
            {
                // The unrounded value uses the calculation rounding, while the box uses the
                // configured display rounding.
                MengeNotRounded = pos.GetSum(SettingsMengenRounding.DefaultCalcRounding, varGroup);
                textBoxMenge.DecimalValue = pos.GetSum(_dc.Config.Mro, varGroup);
                textBoxMengeElement.DecimalValue = pos.GetSum(SettingsMengenRounding.DefaultCalcRoundingMb, varGroup, mType: MType.Element);
                textBoxMengenberechnung.DecimalValue = pos.GetSum(SettingsMengenRounding.DefaultCalcRoundingMb, varGroup, mType: MType.Mengenberechnung);
                textBoxMengenberechnungExtend.Text = "";
            }
        }

        /// <summary>
        /// Returns the first applicable reason, checked in the order unit, license, variant; it
        /// returns an empty string when all conditions hold.
        /// </summary>
        private static string GetMengenberechnungDisabledMessage(bool einheitAvailable, bool mengenberechnungOwned, bool ausschreibungsvarianteAvailable)
        {
            if (!einheitAvailable)
            {
                // ResourceManager.GetString returns null for a missing key, so empty text is used
                // instead.
                return ComponentResources.GetString("MengenberechnungDisabledNoUnit") ?? "";
            }

            if (!mengenberechnungOwned)
            {
                return ComponentResources.GetString("MengenberechnungDisabledNoLicense") ?? "";
            }

            if (!ausschreibungsvarianteAvailable)
            {
                return ComponentResources.GetString("MengenberechnungDisabledVariant") ?? "";
            }

            return "";
        }

        /// <summary>
        /// The element row appears only when the project has inserted elements and at least one
        /// selected position has a unit.
        /// </summary>
        private void HandleElementMengenControls(LvProjectData project)
        {
            _elementMengenVisible = project is not null
                               && project.InsertedElementCol.Count > 0
                               && Positions.Any(pos => pos.Einheit.IsSet());
        }

        /// <summary>
        /// Turns the stored flags into control and row visibility. Row 0 holds Mengenberechnung and
        /// the OG controls, and it hides when neither is wanted. _dc may still be null here before
        /// InitControl, in which case the default module is used for the ZZ row check.
        /// </summary>
        public void ApplyDynamicLayoutState()
        {
            buttonMengenberechnung.Visible = textBoxMengenberechnung.Visible = _mengenberechnungVisible;
            ogSelector.Visible = textBoxMengenberechnungExtend.Visible = _ogMengenVisible;
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, 0, _mengenberechnungVisible || _ogMengenVisible);
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, [labelMengeElemente, textBoxMengeElement], _elementMengenVisible);
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, [kgSelector], _kostengruppeVisible);
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, [buttonZZ, comboBoxZZ], !VarZzUiVisibility.IsHidden(_dc, _dc?.CurrentModule ?? default));
            SetVariantControlsVisible();
        }

        /// <summary>
        /// The Wahl radio button stays visible while variants are hidden if a selected position
        /// already is a Wahlposition, so that the current type remains visible. Its Enabled value
        /// here overrides what callers set just before.
        /// </summary>
        private void SetVariantControlsVisible()
        {
            var variantenHidden = VarZzUiVisibility.IsHidden(_dc, _dc?.CurrentModule ?? default);

            labelVariante.Visible = textBoxVar.Visible = _varianteVisible && !variantenHidden;
            radioButtonWahl.Visible = !variantenHidden || Positions?.OfType<LeistungsPosition>().Any(position => position.Art == PosArt.Wahlposition) is true;
            radioButtonWahl.Enabled = !variantenHidden && !string.IsNullOrEmpty(_lp?.Zuordnungszeichen);
        }

        #endregion

        #region ZZ

        /// <summary>
        /// The combo text is "Zeichen Bezeichnung", or empty for the first item.
        /// </summary>
        private void comboBoxZZ_TextChanged(object sender, EventArgs e)
        {
            if (FormIsCurrentlySet)
                return;

            ApplyZuordnungszeichen(comboBoxZZ.Text);
        }

        /// <summary>
        /// Applies the first two characters as the assignment sign, for example "A1 Rohbau" gives
        /// "A1". Non-empty text shorter than two characters, or text matching no project sign, only
        /// resets the combo to _lp's sign. Empty text clears the sign and the variant of each
        /// position that had one.
        /// </summary>
        private void ApplyZuordnungszeichen(string zuordnungszeichen)
        {
            if (!string.IsNullOrEmpty(zuordnungszeichen))
            {
                if (zuordnungszeichen.Length < 2 || _dc.Project.Zuordnungszeichen.All(zz => zz.Zeichen != zuordnungszeichen.Substring(0, 2)))
                {
                    UpdateZzComboBox(this, EventArgs.Empty);
                    return;
                }
            }

            AvaError report = new AvaError("LV-Position bearbeiten");
            foreach (var position in Positions)
            {
                if (position.Einheit.IsSet())
                {
                    if (position is LeistungsPosition pos)
                    {
                        //durch die Abfrage auf IsSet() ist gesichert, dass hier kein Error auftritt.
                        
                        if (!string.IsNullOrEmpty(zuordnungszeichen) && zuordnungszeichen.Length >= 2)
                        {
                            pos.Zuordnungszeichen = zuordnungszeichen.Substring(0, 2);
                        }
                        else if (!string.IsNullOrEmpty(pos.Zuordnungszeichen) && string.IsNullOrEmpty(zuordnungszeichen))
                        {
                            pos.Zuordnungszeichen = "";
                            if (position.Art == PosArt.Wahlposition)
                            {
                                // A Wahlposition needs a sign. Checking Normal runs
                                // radioButtonNormal_CheckedChanged, which also clears variants and
                                // sets the type for the selection unless guarded.
                                radioButtonNormal.Checked = true;
                            }

                            pos.Variante = "";
                        }

                        // Recomputed from _lp on each pass, so the variant controls follow the
                        // first selected position.
                        radioButtonWahl.Enabled = _varianteVisible = !string.IsNullOrEmpty(_lp.Zuordnungszeichen);
                        SetVariantControlsVisible();
                        // Sent for every LeistungsPosition with a unit, even when its sign did not
                        // change.
                        LogicPos.UpdatePosition(_dc.Project, position, LogicPos.UpdateProperty.Zuordnungszeichen, report);
                    }
                }
            }

            GridPositionsUpdated?.Invoke(this, new EventArgsTyped<PositionCollection>(Positions));
            report.ShowReportWhenError(_dc, "Fehler beim Editieren der Positionseigenschaften");
        }
        
        /// <summary>
        /// Compares each selected LeistungsPosition with _lp, so _lp must be set, as SetControl
        /// does. For example, Regie true on one position and false on another turns the Regie box
        /// Indeterminate.
        /// </summary>
        public void SetPositionFlags()
        {
            // Positionsflags ermitteln
            bool garantieSameForAll = true;
            bool regieSameForAll = true;
            bool wesentlichSameForAll = true;
            foreach (var position in Positions)
            {
                if (position is LeistungsPosition pos)
                {
                    regieSameForAll = regieSameForAll && (pos.IsRegiePosition == _lp.IsRegiePosition);
                    garantieSameForAll = garantieSameForAll && (pos.IsGarantiePosition == _lp.IsGarantiePosition);
                    wesentlichSameForAll = wesentlichSameForAll && (pos.IsWesentlichePosition == _lp.IsWesentlichePosition);
                }
            }
            SetGarantie(garantieSameForAll);
            SetReggie(regieSameForAll);
            SetWesentlich(wesentlichSameForAll);
        }

        #region Positions-Flags setzen

        /// <summary>
        /// A mixed selection shows Indeterminate; otherwise the box mirrors _lp. Changing the state
        /// raises CheckedChanged, which is why callers need the guard.
        /// </summary>
        private void SetGarantie(bool sameForAll)
        {
            if (!sameForAll)
            {
                checkBoxGarantie.CheckState = CheckState.Indeterminate;
                return;
            }
            checkBoxGarantie.Checked = _lp.IsGarantiePosition;
        }

        /// <summary>
        /// Same rule as SetGarantie, for the Regie flag.
        /// </summary>
        private void SetReggie(bool sameForAll)
        {
            if (!sameForAll)
            {
                checkBoxRegie.CheckState = CheckState.Indeterminate;
                return;
            }
            checkBoxRegie.Checked = _lp.IsRegiePosition;
        }

        /// <summary>
        /// Same rule as SetGarantie, for the Wesentlich flag.
        /// </summary>
        private void SetWesentlich(bool sameForAll)
        {
            if (!sameForAll)
            {
                this.checkBoxWesentliche.CheckState = CheckState.Indeterminate;
                return;
            }
            this.checkBoxWesentliche.Checked = _lp.IsWesentlichePosition;
        }

        #endregion

        #region Zuordnungszeichen setzen

        /// <summary>
        /// UpdateZzComboBox enables the combo from _lp, and the enabled argument then overrides
        /// that. When disabled, the selection is cleared; if this changes the combo text,
        /// comboBoxZZ_TextChanged runs unless FormIsCurrentlySet is true.
        /// </summary>
        private void SetZzRow(bool enabled)
        {
            UpdateZzComboBox(this, EventArgs.Empty);
            buttonZZ.Enabled = comboBoxZZ.Enabled = enabled;
            if (!enabled)
                comboBoxZZ.SelectedIndex = -1;
        }

        /// <summary>
        /// Reads _lp.Kostengruppe, so it relies on SetControl having set _lp.
        /// </summary>
        private void SetKgRow(bool visible, bool enabled)
        {
            _kostengruppeVisible = visible;
            kgSelector.Enabled = enabled;
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, [kgSelector], _kostengruppeVisible);
            if (_kostengruppeVisible)
            {
                // Kostengruppe neu setzen
                kgSelector.CurrentKg = KostengruppenManager.GetKostengruppe(_lp.Kostengruppe);
            }
        }
        #endregion
        /// <summary>
        /// Opens the ZZ dialog modally. Its events are attached only for the dialog's lifetime and
        /// detached in reverse order afterwards.
        /// </summary>
        private void buttonZZ_Click(object sender, EventArgs e)
        {
            if (VarZzUiVisibility.IsHidden(_dc, _dc.CurrentModule))
                return;

            FormZuordnungszeichen f = new FormZuordnungszeichen(_dc, _lp.Zuordnungszeichen);
            // SelectedZzUpdated's handlers are taken as they stand at the time of the click.
            f.UpdateItem += SelectedZzUpdated;
            f.ValueChanged += FormZzOnValueChanged;
            f.ListUpdated += UpdateZzComboBox;
            f.ShowDialog();
            f.ListUpdated -= UpdateZzComboBox;
            f.ValueChanged -= FormZzOnValueChanged;
            f.UpdateItem -= SelectedZzUpdated;
        }

        /// <summary>
        /// Selects the matching combo item under the guard, so the longer item text is not applied
        /// through TextChanged. The plain sign is then applied once. A null value clears the sign.
        /// </summary>
        private void FormZzOnValueChanged(object sender, EventArgsTyped<ZuordnungsZeichen> e)
        {
            if (FormIsCurrentlySet) return;

            string zuordnungszeichen = e.Value?.Zeichen ?? "";
            var sourceFormIsSet = FormIsCurrentlySet;
            FormIsCurrentlySet = true;
            try
            {
                // FindString matches by prefix and returns -1 when nothing matches, which clears
                // the selection.
                comboBoxZZ.SelectedIndex = comboBoxZZ.FindString(zuordnungszeichen);
            }
            finally
            {
                FormIsCurrentlySet = sourceFormIsSet;
            }

            ApplyZuordnungszeichen(zuordnungszeichen);
        }

        /// <summary>
        /// Rebuilds the list with an empty first item, followed by "Zeichen Bezeichnung" for each
        /// project sign. It selects _lp's sign by prefix, or the empty item. The previous guard
        /// value is restored in finally, even if filling the list throws.
        /// </summary>
        public void UpdateZzComboBox(object sender, EventArgs e)
        {
            var sourceFormIsSet = FormIsCurrentlySet;
            FormIsCurrentlySet = true;
            try
            {
                //alle ZZ aktualisieren
                comboBoxZZ.Items.Clear();
                comboBoxZZ.Items.Add("");
                foreach (var zz in _dc.Project.Zuordnungszeichen)
                {
                    // The sign comes first in each item so that FindString and
                    // ApplyZuordnungszeichen can match on its leading characters.
                    comboBoxZZ.Items.Add(zz.Zeichen + " " + zz.Bezeichnung);
                }

                comboBoxZZ.Enabled = _lp != null;
                // For example, _lp sign "A1" with items "", "A1 Rohbau" selects index 1.
                comboBoxZZ.SelectedIndex = string.IsNullOrEmpty(_lp?.Zuordnungszeichen)
                    ? 0
                    : comboBoxZZ.FindString(_lp.Zuordnungszeichen);
            }
            finally
            {
                FormIsCurrentlySet = sourceFormIsSet;
            }
        }
        #endregion

        #region Mengenberechnung

        public void OnLoad()
        {
            // Fills the combo once the control is loaded; it needs _dc.Project to be available.
            UpdateZzComboBox(this, EventArgs.Empty);
        }
        #endregion

        private void buttonMengenberechnung_Click(object sender, EventArgs e)
        {
            // Passes ogSelector's value even while the selector is hidden, and that value may be
            // null.
            CallMengenberechnungPos?.Invoke(this, new EventArgsTyped<Obergruppe>(ogSelector.Value));
        }
        protected override void Dispose(bool disposing)
        {
            // Releases the container and with it the tooltip and the context menu created in the
            // constructor.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: 5 columns and 7 rows. Row 0 holds Mengenberechnung and OG, row 1 the
        /// element quantities, rows 2 to 4 the type, flags and variant, row 5 the ZZ controls, and
        /// row 6 the cost group; ApplyDynamicLayoutState hides rows by these contents.
        /// </summary>
        [SuppressMessage("Style", "IDE0051:Ungenutzte private Member entfernen", Justification = "Diese Methode wird vom WindowsForms-Designer genutzt.")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxMengeElement = new LanbeVio.UiControls.AbisMengenTextBox();
            this.ogSelector = new AVALibrary.GroupUi.OgSelector();
            this.textBoxMengenberechnung = new LanbeVio.UiControls.AbisMengenTextBox();
            this.buttonMengenberechnung = new LanbeVio.UiControls.AvaButton();
            this.radioButtonEventual = new System.Windows.Forms.RadioButton();
            this.comboBoxZZ = new LanbeVio.UiControls.AvaComboBox();
            this.checkBoxWesentliche = new System.Windows.Forms.CheckBox();
            this.buttonZZ = new LanbeVio.UiControls.AvaButton();
            this.checkBoxGarantie = new System.Windows.Forms.CheckBox();
            this.kgSelector = new AVALibrary.KgUi.KgSelector();
            this.checkBoxRegie = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxVar = new LanbeVio.UiControls.AbisTextBox();
            this.labelVariante = new System.Windows.Forms.Label();
            this.radioButtonWahl = new System.Windows.Forms.RadioButton();
            this.radioButtonNormal = new System.Windows.Forms.RadioButton();
            this.labelMengeElemente = new System.Windows.Forms.Label();
            this.textBoxMengenberechnungExtend = new LanbeVio.UiControls.AbisTextBox();
            this.avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
            this.toolTipMengenberechnung = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 5;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel.Controls.Add(this.textBoxMengeElement, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.ogSelector, 4, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxMengenberechnung, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonMengenberechnung, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.radioButtonEventual, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.comboBoxZZ, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.checkBoxWesentliche, 4, 2);
            this.tableLayoutPanel.Controls.Add(this.buttonZZ, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.checkBoxGarantie, 4, 4);
            this.tableLayoutPanel.Controls.Add(this.kgSelector, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.checkBoxRegie, 4, 3);
            this.tableLayoutPanel.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.textBoxVar, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.labelVariante, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.radioButtonWahl, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.radioButtonNormal, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.labelMengeElemente, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.textBoxMengenberechnungExtend, 2, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 7;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(534, 168);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // textBoxMengeElement
            // 
            this.textBoxMengeElement.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxMengeElement.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxMengeElement.DecimalDigits = 2;
            this.textBoxMengeElement.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.textBoxMengeElement.DelayedTextChangedTimeout = 3000;
            this.textBoxMengeElement.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            this.textBoxMengeElement.Location = new System.Drawing.Point(150, 33);
            this.textBoxMengeElement.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxMengeElement.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxMengeElement.Name = "textBoxMengeElement";
            this.textBoxMengeElement.ReadOnly = true;
            this.textBoxMengeElement.TabIndex = 73;
            // 
            // ogSelector
            // 
            this.ogSelector.AllowCreateNew = false;
            this.ogSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ogSelector.IgnoreOgZusammengefasst = false;
            this.ogSelector.Location = new System.Drawing.Point(413, 3);
            this.ogSelector.Name = "ogSelector";
            this.ogSelector.Size = new System.Drawing.Size(118, 24);
            this.ogSelector.TabIndex = 72;
            this.ogSelector.Visible = false;
            // 
            // textBoxMengenberechnung
            // 
            this.textBoxMengenberechnung.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxMengenberechnung.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxMengenberechnung.DecimalDigits = 3;
            this.textBoxMengenberechnung.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxMengenberechnung.DelayedTextChangedTimeout = 3000;
            this.textBoxMengenberechnung.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            this.textBoxMengenberechnung.Location = new System.Drawing.Point(151, 5);
            this.textBoxMengenberechnung.Margin = new System.Windows.Forms.Padding(3);
            this.textBoxMengenberechnung.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxMengenberechnung.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxMengenberechnung.Name = "textBoxMengenberechnung";
            this.textBoxMengenberechnung.ReadOnly = true;
            this.textBoxMengenberechnung.Size = new System.Drawing.Size(77, 24);
            this.textBoxMengenberechnung.TabIndex = 70;
            this.textBoxMengenberechnung.TabStop = false;
            // 
            // buttonMengenberechnung
            // 
            this.buttonMengenberechnung.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonMengenberechnung.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMengenberechnung.Location = new System.Drawing.Point(3, 3);
            this.buttonMengenberechnung.Name = "buttonMengenberechnung";
            this.buttonMengenberechnung.Role = LanbeVio.UiControls.ButtonRole.Settings;
            this.buttonMengenberechnung.TabIndex = 68;
            this.buttonMengenberechnung.Text = "Mengenberechnung";
            this.buttonMengenberechnung.UseCompatibleTextRendering = true;
            this.buttonMengenberechnung.UseVisualStyleBackColor = true;
            this.buttonMengenberechnung.Click += new System.EventHandler(this.buttonMengenberechnung_Click);
            // 
            // radioButtonEventual
            // 
            this.radioButtonEventual.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonEventual.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.radioButtonEventual, 3);
            this.radioButtonEventual.Location = new System.Drawing.Point(150, 108);
            this.radioButtonEventual.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonEventual.Name = "radioButtonEventual";
            this.radioButtonEventual.Size = new System.Drawing.Size(113, 19);
            this.radioButtonEventual.TabIndex = 3;
            this.radioButtonEventual.TabStop = true;
            this.radioButtonEventual.Text = "Eventualposition";
            this.radioButtonEventual.UseVisualStyleBackColor = true;
            this.radioButtonEventual.CheckedChanged += new System.EventHandler(this.radioButtonEventual_CheckedChanged);
            // 
            // comboBoxZZ
            // 
            this.comboBoxZZ.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel.SetColumnSpan(this.comboBoxZZ, 3);
            this.comboBoxZZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZZ.FormattingEnabled = true;
            this.comboBoxZZ.Location = new System.Drawing.Point(150, 132);
            this.comboBoxZZ.Name = "comboBoxZZ";
            this.comboBoxZZ.Size = new System.Drawing.Size(257, 24);
            this.comboBoxZZ.TabIndex = 11;
            this.comboBoxZZ.TextChanged += new System.EventHandler(this.comboBoxZZ_TextChanged);
            // 
            // checkBoxWesentliche
            // 
            this.checkBoxWesentliche.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxWesentliche.AutoSize = true;
            this.checkBoxWesentliche.Location = new System.Drawing.Point(413, 62);
            this.checkBoxWesentliche.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxWesentliche.Name = "checkBoxWesentliche";
            this.checkBoxWesentliche.Size = new System.Drawing.Size(118, 19);
            this.checkBoxWesentliche.TabIndex = 6;
            this.checkBoxWesentliche.Text = "Wesentliche Position";
            this.checkBoxWesentliche.UseVisualStyleBackColor = true;
            this.checkBoxWesentliche.CheckedChanged += new System.EventHandler(this.checkBoxWesentlich_CheckedChanged);
            // 
            // buttonZZ
            // 
            this.buttonZZ.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonZZ.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonZZ.Location = new System.Drawing.Point(3, 132);
            this.buttonZZ.Name = "buttonZZ";
            this.buttonZZ.Role = LanbeVio.UiControls.ButtonRole.Settings;
            this.buttonZZ.TabIndex = 10;
            this.buttonZZ.Text = "Zuordnungszeichen";
            this.buttonZZ.UseCompatibleTextRendering = true;
            this.buttonZZ.UseVisualStyleBackColor = true;
            this.buttonZZ.Click += new System.EventHandler(this.buttonZZ_Click);
            // 
            // checkBoxGarantie
            // 
            this.checkBoxGarantie.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxGarantie.AutoSize = true;
            this.checkBoxGarantie.Location = new System.Drawing.Point(413, 108);
            this.checkBoxGarantie.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxGarantie.Name = "checkBoxGarantie";
            this.checkBoxGarantie.Size = new System.Drawing.Size(107, 19);
            this.checkBoxGarantie.TabIndex = 8;
            this.checkBoxGarantie.Text = "Garantiemenge";
            this.checkBoxGarantie.UseVisualStyleBackColor = true;
            this.checkBoxGarantie.CheckedChanged += new System.EventHandler(this.checkBoxGarantie_CheckedChanged);
            // 
            // kgSelector
            // 
            this.tableLayoutPanel.SetColumnSpan(this.kgSelector, 5);
            this.kgSelector.CurrentKg = null;
            this.kgSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgSelector.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.kgSelector.Location = new System.Drawing.Point(3, 162);
            this.kgSelector.Name = "kgSelector";
            this.kgSelector.Size = new System.Drawing.Size(528, 24);
            this.kgSelector.TabIndex = 67;
            // 
            // checkBoxRegie
            // 
            this.checkBoxRegie.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxRegie.AutoSize = true;
            this.checkBoxRegie.Location = new System.Drawing.Point(413, 85);
            this.checkBoxRegie.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxRegie.Name = "checkBoxRegie";
            this.checkBoxRegie.Size = new System.Drawing.Size(98, 19);
            this.checkBoxRegie.TabIndex = 7;
            this.checkBoxRegie.Text = "Regieposition";
            this.checkBoxRegie.UseVisualStyleBackColor = true;
            this.checkBoxRegie.CheckedChanged += new System.EventHandler(this.checkBoxRegie_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(75, 60);
            this.label2.Name = "label2";
            this.tableLayoutPanel.SetRowSpan(this.label2, 3);
            this.label2.Size = new System.Drawing.Size(69, 69);
            this.label2.TabIndex = 26;
            this.label2.Text = "Positionsart";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxVar
            // 
            this.textBoxVar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxVar.Location = new System.Drawing.Point(351, 83);
            this.textBoxVar.Margin = new System.Windows.Forms.Padding(3);
            this.textBoxVar.MaxLength = 1;
            this.textBoxVar.Name = "textBoxVar";
            this.textBoxVar.Size = new System.Drawing.Size(40, 24);
            this.textBoxVar.TabIndex = 11;
            this.textBoxVar.TextChanged += new System.EventHandler(this.textBoxVar_TextChanged);
            // 
            // labelVariante
            // 
            this.labelVariante.AutoSize = true;
            this.labelVariante.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelVariante.Location = new System.Drawing.Point(351, 63);
            this.labelVariante.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.labelVariante.Name = "labelVariante";
            this.labelVariante.Size = new System.Drawing.Size(56, 18);
            this.labelVariante.TabIndex = 28;
            this.labelVariante.Text = "Variante";
            this.labelVariante.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // radioButtonWahl
            // 
            this.radioButtonWahl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonWahl.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.radioButtonWahl, 2);
            this.radioButtonWahl.Location = new System.Drawing.Point(150, 85);
            this.radioButtonWahl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonWahl.Name = "radioButtonWahl";
            this.radioButtonWahl.Size = new System.Drawing.Size(95, 19);
            this.radioButtonWahl.TabIndex = 2;
            this.radioButtonWahl.TabStop = true;
            this.radioButtonWahl.Text = "Wahlposition";
            this.radioButtonWahl.UseVisualStyleBackColor = true;
            this.radioButtonWahl.CheckedChanged += new System.EventHandler(this.radioButtonWahl_CheckedChanged);
            // 
            // radioButtonNormal
            // 
            this.radioButtonNormal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonNormal.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.radioButtonNormal, 2);
            this.radioButtonNormal.Location = new System.Drawing.Point(150, 62);
            this.radioButtonNormal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonNormal.Name = "radioButtonNormal";
            this.radioButtonNormal.Size = new System.Drawing.Size(108, 19);
            this.radioButtonNormal.TabIndex = 1;
            this.radioButtonNormal.TabStop = true;
            this.radioButtonNormal.Text = "Normalposition";
            this.radioButtonNormal.UseVisualStyleBackColor = true;
            this.radioButtonNormal.CheckedChanged += new System.EventHandler(this.radioButtonNormal_CheckedChanged);
            // 
            // labelMengeElemente
            // 
            this.labelMengeElemente.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelMengeElemente.AutoSize = true;
            this.labelMengeElemente.Location = new System.Drawing.Point(44, 36);
            this.labelMengeElemente.Margin = new System.Windows.Forms.Padding(3);
            this.labelMengeElemente.Name = "labelMengeElemente";
            this.labelMengeElemente.Size = new System.Drawing.Size(99, 15);
            this.labelMengeElemente.TabIndex = 69;
            this.labelMengeElemente.Text = "Element-Mengen";
            // 
            // textBoxMengenberechnungExtend
            // 
            this.textBoxMengenberechnungExtend.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel.SetColumnSpan(this.textBoxMengenberechnungExtend, 2);
            this.textBoxMengenberechnungExtend.DelayedTextChangedTimeout = 3000;
            this.textBoxMengenberechnungExtend.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            this.textBoxMengenberechnungExtend.Location = new System.Drawing.Point(236, 5);
            this.textBoxMengenberechnungExtend.Margin = new System.Windows.Forms.Padding(3);
            this.textBoxMengenberechnungExtend.Name = "textBoxMengenberechnungExtend";
            this.textBoxMengenberechnungExtend.ReadOnly = true;
            this.textBoxMengenberechnungExtend.TabIndex = 71;
            this.textBoxMengenberechnungExtend.TabStop = false;
            // 
            // avaErrorProvider
            // 
            this.avaErrorProvider.ContainerControl = this;
            // 
            // LeistungsPositionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "LeistungsPositionControl";
            this.Size = new System.Drawing.Size(534, 168);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
