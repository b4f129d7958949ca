/*
 * Provides the options panel for exporting Abrechnung data in A2063 form. SetForm takes an
 * ExportParamsAbrechnung, checks which A2063 schema features the project uses, and narrows the
 * schema combo box to the versions that can still hold them. It then fills the checkboxes, and
 * SaveForm writes them back to the same params object. SetFormLayout hides rows that do not apply
 * and subtracts their height from HeightPixel. _formIsLoading stops the change handlers from
 * calling ResetForm or raising A2063SchemaChanged while the code itself is setting values.
 */
namespace AVAAbrechnung.ImportExport
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using LanbeVio;
    using LanbeVio.Config.Settings;
    using LanbeVio.DataTypes;
    using LanbeVio.DataTypes.Error;
    using LanbeVio.DataTypes.Project.Export;
    using static LanbeVio.FileOperations.Dtr.A2063.Def.Schema;
    using Version = LanbeVio.FileOperations.Dtr.A2063.Def.Schema.Version;
    using LanbeVio.UiControls;
    using Logics.Validation;
    using Properties;
    using AvaExportOptionsControl = AVALibrary.ExchangeUi.Options.AvaExportOptionsControl;
    using DataControl = LanbeVio.DataControl;

    public class ReOeNormOptions : AvaExportOptionsControl
    {
        /// <summary>
        /// Verhindert einige EventHandler, solange der Form noch geladen wird.
        /// </summary>
        private bool _formIsLoading;
        /// <summary>
        /// These are set only when the file format is A2063Dt. After such a check, at most one of
        /// them is true.
        /// </summary>
        private bool _usesA20632015Features;
        private bool _usesA20632021Features;
        /// <summary>
        /// When true, SetForm does not report analysis errors. Each SetForm pass clears it again at
        /// the end.
        /// </summary>
        private bool _silent;
        /// <summary>
        /// SetForm assigns this, and SaveForm does nothing while it is still null.
        /// </summary>
        private ExportParamsAbrechnung _ep;
        /// <summary>
        /// This list is bound to comboBoxSchema. HandleA2063SchemaComboBox rebuilds it on each
        /// SetForm.
        /// </summary>
        private List<AvaEnumType> _cbDataSource;

        private System.ComponentModel.IContainer components = null;
        private CheckBox checkBoxFreieGliederung;
        private CheckBox checkBoxOgsUnited;
        private TableLayoutPanel tableLayoutPanel;
        private CheckBox checkBoxForceSchema;
        private AvaComboBox comboBoxSchema;

        public ReOeNormOptions()
        {
            InitializeComponent();

            CaptureDesignerLayoutBaseline();
            this._cbDataSource = new List<AvaEnumType>();
        }

        public event EventHandler A2063SchemaChanged;

        #region Form

        public override void SaveForm()
        {
            if (this._ep == null)
                return;

            this._ep.A2063FreeStructure = this.checkBoxFreieGliederung.Checked;
            this._ep.OgUnited = this.checkBoxOgsUnited.Checked;

            // Without forcing, the oldest version that covers the used features is chosen. With no
            // flags the result is E20090601. With the 2015 flag it is E20150715. With the 2021
            // flag it is E20210301, because the later assignment wins.
            if (this.checkBoxForceSchema.Checked)
            {
                // Der ComboBox ist nur sichtbar wenn das Projekt einen A2063 implementiert.
                this._ep.A2063Version = (Version)this.comboBoxSchema.SelectedItem;
            }
            else
            {
                this._ep.A2063Version = Version.E20090601;
                if (this._usesA20632015Features) this._ep.A2063Version = Version.E20150715;
                if (this._usesA20632021Features) this._ep.A2063Version = Version.E20210301;
            }
            this._ep.ForceSchema = this.checkBoxForceSchema.Checked;
        }

        public override void SetForm(DataControl dc, ExportParams ep)
        {
            // This blocks re-entry while loading and ignores params that are not Abrechnung
            // params.
            if (this._formIsLoading || !(ep is ExportParamsAbrechnung epa))
                return;

            this._ep = epa;
            this._formIsLoading = true;

            AvaError ae = new AvaError("Projekt nach Norm analysieren");
            // The analysis runs before the controls are filled, so the combo box already holds the
            // filtered list when SelectedItem is set below.
            this.HandleA2063SchemaComboBox(ae);

            base.SetForm(dc, ep);
            // The box is checked only if the params ask for it and it is both enabled and visible.
            // A hidden row therefore always shows unchecked.
            this.checkBoxOgsUnited.Checked = ep.OgUnited && this.checkBoxOgsUnited.Enabled && this.checkBoxOgsUnited.Visible;
            // && binds before ||, so a disabled box is always checked. It is disabled when free
            // structure is required, whatever the params say.
            this.checkBoxFreieGliederung.Checked = ep.A2063FreeStructure && this.checkBoxFreieGliederung.Visible || !this.checkBoxFreieGliederung.Enabled;
            this.checkBoxForceSchema.Checked = ep.ForceSchema;
            this.comboBoxSchema.Enabled = this.checkBoxForceSchema.Checked;
            this.comboBoxSchema.SelectedItem = ep.A2063Version;

            // Errors from the analysis are shown only when not silent and only if any were
            // collected.
            if (!this._silent && !ae.IsEmpty())
            {
                base.CallReportAvaError(ae);
            }

            this._silent = false;
            this._formIsLoading = false;
        }

        /// <summary>
        /// Bestimmt die Datenquelle der ComboBox abhängig von benötigten
        /// Features, stellt die Auswahl wieder her und bestimmt über dessen
        /// Aktivierung.
        /// </summary>
        /// <param name="ae">Fehlerbehandlung</param>
        private void HandleA2063SchemaComboBox(AvaError ae)
        {
            // Alte Datenquelle aufräumen
            this._cbDataSource.Clear();

            // This replaces the list with every Version value. The earlier list was emptied above.
            this._cbDataSource = AvaEnumType.GetAllTypes(new Version());

            // For other formats the full list is kept and the feature flags keep their earlier
            // values.
            if (this._ep.FileFormat == DataExchangeFileFormat.A2063Dt)
            {
                // The 2021 check runs first. The 2015 check runs only when 2021 features are not
                // needed.
                this._usesA20632021Features = A2063ValidatorAbre.UsesA20632021Features(this._ep, ae);
                this._usesA20632015Features = false;
                if (!this._usesA20632021Features)
                {
                    this._usesA20632015Features = A2063ValidatorAbre.UsesA20632015Features(this._ep, ae);
                }
                
                // With 2015 features, E20090601 is removed. With 2021 features, E20150715 is
                // removed as well, leaving only the newer entries.
                if (this._usesA20632015Features || this._usesA20632021Features)
                {
                    this._cbDataSource.Remove(Version.E20090601);
                }

                if (this._usesA20632021Features)
                {
                    this._cbDataSource.Remove(Version.E20150715);
                }
                
                // Wenn erzwungen wird sollte die ComboBox auf dem letzten Stand
                // bleiben.
                if (!this.checkBoxForceSchema.Checked)
                {
                    // Die Auswahl der ComboBox ist keine Setting, daher ist das
                    // setzen des Flags hier zulässig.
                    bool wasLoading = this._formIsLoading;
                    // The flag is saved and restored so that handlers fired by ResetForm return
                    // early, and the caller's loading state survives.
                    this._formIsLoading = true;

                    // Übernimmt den gesetzten Wert ins Setting.
                    base.ResetForm();

                    // Listeners learn that the automatic schema may have changed.
                    this.A2063SchemaChanged?.Invoke(this, EventArgs.Empty);

                    this._formIsLoading = wasLoading;
                }
            }

            // The data source is assigned last, after all filtering.
            this.comboBoxSchema.DataSource = this._cbDataSource;
        }

        protected override void SetSettingSpecificStrings()
        {
            this.checkBoxOgsUnited.Text = string.Format(Resources.StructureUnited, VersionSpecific.OgPlural);
        }

        protected override void SetFormLayout()
        {
            // This starts from the designer baseline height. Each Set* call below subtracts the
            // height of the row it hides.
            this.HeightPixel = DpiLayout.GetControlBaselineHeight(this);

            this.SetOgZusammen(this._ep.IsOgZusammenVisible());
            this.SetFreieGliederung(this._ep.AllowFreeStructure, this._ep.GetOeNormFreieFormRequired());
            this.SetSchemaOption(this._ep.FileFormat == DataExchangeFileFormat.A2063Dt);
        }

        private void SetOgZusammen(bool set)
        {
            this.checkBoxOgsUnited.Visible = set;
            // Row indices follow InitializeComponent. Row 1 is the Obergruppen checkbox, row 2 is
            // free structure, and row 3 is the force-schema checkbox with the combo box.
            this.tableLayoutPanel.RowStyles[1]
                .Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(this.tableLayoutPanel, checkBoxOgsUnited) : 0;

            this.HeightPixel -= set ? 0 : DpiLayout.GetTableLayoutRowBaselineHeight(this.tableLayoutPanel, checkBoxOgsUnited);
        }

        private void SetFreieGliederung(bool set, bool req)
        {
            // The row is shown if free structure is allowed or required. If it is required, the
            // box is locked checked so the user cannot turn it off.
            this.checkBoxFreieGliederung.Visible = set | req;
            this.tableLayoutPanel.RowStyles[2]
                .Height = set | req ? DpiLayout.GetTableLayoutRowBaselineHeight(this.tableLayoutPanel, checkBoxFreieGliederung) : 0;

            this.HeightPixel -= set | req ? 0 : DpiLayout.GetTableLayoutRowBaselineHeight(this.tableLayoutPanel, checkBoxFreieGliederung);

            this.checkBoxFreieGliederung.Enabled = !req;
            if (req)
            {
                this.checkBoxFreieGliederung.Checked = true;
            }
        }

        private void SetSchemaOption(bool set)
        {
            this.checkBoxForceSchema.Visible = set;
            this.comboBoxSchema.Visible = set;

            this.tableLayoutPanel.RowStyles[3]
                .Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(this.tableLayoutPanel, this.checkBoxForceSchema) : 0;

            this.HeightPixel -= set ? 0 : DpiLayout.GetTableLayoutRowBaselineHeight(this.tableLayoutPanel, this.checkBoxForceSchema);
        }
        #endregion

        #region UI

        private void checkBoxForceSchema2015_CheckedChanged(object sender, EventArgs e)
        {
            if (this._formIsLoading)
                return;

            // The combo box can be chosen only while forcing is on. This handler does not raise
            // A2063SchemaChanged.
            this.comboBoxSchema.Enabled = this.checkBoxForceSchema.Checked;

            base.ResetForm();
        }

        private void comboBoxSchema_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._formIsLoading)
                return;

            base.ResetForm();

            // The combo box's own sender and args are passed on to listeners after the form is
            // reset.
            this.A2063SchemaChanged?.Invoke(sender, e);
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout has two columns, 146 px fixed and the rest, and five rows. Row 0 is a 12 px
        /// spacer. The control rows match the RowStyles indices that the Set* methods resize. Both
        /// change handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxFreieGliederung = new CheckBox();
            this.checkBoxOgsUnited = new CheckBox();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.checkBoxForceSchema = new CheckBox();
            this.comboBoxSchema = new AvaComboBox();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxFreieGliederung
            // 
            this.checkBoxFreieGliederung.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxFreieGliederung, 2);
            this.checkBoxFreieGliederung.Location = new System.Drawing.Point(4, 38);
            this.checkBoxFreieGliederung.Margin = new Padding(3, 0, 3, 0);
            this.checkBoxFreieGliederung.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxFreieGliederung.Name = "checkBoxFreieGliederung";
            this.checkBoxFreieGliederung.Size = new System.Drawing.Size(166, 19);
            this.checkBoxFreieGliederung.TabIndex = 56;
            this.checkBoxFreieGliederung.Text = "Freie Gliederung schreiben";
            this.checkBoxFreieGliederung.UseVisualStyleBackColor = true;
            // 
            // checkBoxOgsUnited
            // 
            this.checkBoxOgsUnited.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxOgsUnited, 2);
            this.checkBoxOgsUnited.Location = new System.Drawing.Point(4, 14);
            this.checkBoxOgsUnited.Margin = new Padding(3, 0, 3, 0);
            this.checkBoxOgsUnited.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxOgsUnited.Name = "checkBoxOgsUnited";
            this.checkBoxOgsUnited.Size = new System.Drawing.Size(195, 19);
            this.checkBoxOgsUnited.TabIndex = 54;
            this.checkBoxOgsUnited.Text = "Obergruppen zusammengefasst";
            this.checkBoxOgsUnited.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.checkBoxOgsUnited, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.checkBoxFreieGliederung, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.checkBoxForceSchema, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.comboBoxSchema, 1, 3);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(266, 212);
            this.tableLayoutPanel.TabIndex = 58;
            // 
            // checkBoxForceSchema
            // 
            this.checkBoxForceSchema.AutoSize = true;
            this.checkBoxForceSchema.Anchor = AnchorStyles.Left;
            this.checkBoxForceSchema.Location = new System.Drawing.Point(4, 62);
            this.checkBoxForceSchema.Margin = new Padding(3, 2, 3, 2);
            this.checkBoxForceSchema.Name = "checkBoxForceSchema";
            this.checkBoxForceSchema.Size = new System.Drawing.Size(138, 26);
            this.checkBoxForceSchema.TabIndex = 61;
            this.checkBoxForceSchema.Text = "Schema erzwingen";
            this.checkBoxForceSchema.UseVisualStyleBackColor = true;
            this.checkBoxForceSchema.CheckedChanged += new EventHandler(this.checkBoxForceSchema2015_CheckedChanged);
            // 
            // comboBoxSchema
            // 
            this.comboBoxSchema.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSchema.Enabled = false;
            this.comboBoxSchema.FormattingEnabled = true;
            this.comboBoxSchema.Location = new System.Drawing.Point(150, 63);
            this.comboBoxSchema.Margin = new Padding(3, 3, 3, 3);
            this.comboBoxSchema.Name = "comboBoxSchema";
            this.comboBoxSchema.Size = new System.Drawing.Size(112, 24);
            this.comboBoxSchema.TabIndex = 62;
            this.comboBoxSchema.SelectedIndexChanged += new EventHandler(this.comboBoxSchema_SelectedIndexChanged);
            // 
            // ReOeNormOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new Padding(3, 3, 3, 3);
            this.Name = "ReOeNormOptions";
            this.Size = new System.Drawing.Size(266, 212);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
