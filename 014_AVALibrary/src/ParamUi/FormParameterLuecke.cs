/*
 * A modal picker that lets the user choose one parameter from the project's parameter lists
 * together with those of a single Leistungsbuch. The constructor only stores its inputs. The Load
 * handler passes them to the embedded selector control, seeds SelectedParameter with the
 * preselected value, and only then listens for selection changes. Okay closes with OK only when a
 * parameter is chosen; Cancel closes with Cancel.
 */
using LanbeVio;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.UiControls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AVALibrary.ParamUi
{
    public class FormParameterLuecke : AvaForm
    {
        /// <summary>
        /// Null until the form loads; afterwards it mirrors the selector control. It is non-null
        /// whenever the dialog closes through buttonOkay_Click, because that handler refuses to
        /// close otherwise.
        /// </summary>
        public ParameterDef? SelectedParameter { get; private set; }

        private readonly ParameterListCol _projectParameterLists;
        private readonly ParameterDef? _preSelectedParameter;
        private readonly Leistungsbuch _lb;

        #region Construktor

        /// <summary>
        /// Nothing reaches the selector control here; its data is supplied in the Load handler.
        /// </summary>
        public FormParameterLuecke(DataControl dc, ParameterListCol projectParameterLists, Leistungsbuch lb, ParameterDef? selectedParameter) : base(dc)
        {
            _lb = lb;
            _projectParameterLists = projectParameterLists;
            _preSelectedParameter = selectedParameter;
            InitializeComponent();
        }
        #endregion

        #region Events
        private void buttonOkay_Click(object sender, EventArgs e)
        {
            // Because buttonOkay is also the AcceptButton, pressing Enter with nothing selected
            // also ends here: a warning is shown and the dialog stays open.
            if (SelectedParameter == null)
            {
                FormUtils.ShowMessageBoxWarning("Bitte wählen Sie einen Parameter aus!");
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void FormParameterLuecke_Load(object sender, EventArgs e)
        {
            parameterlistenSelectorControl.InitControl(Dc);
            // The single Leistungsbuch is wrapped in a one-element collection expression.
            parameterlistenSelectorControl.SetData(_projectParameterLists, [_lb], _preSelectedParameter);
            // Seeding means accepting without touching the selection returns the preselected
            // parameter. A null preselection keeps Okay blocked until the user picks one.
            SelectedParameter = _preSelectedParameter;
            // Subscribed after SetData, so selection events raised while the control is being
            // filled do not reach the handler.
            parameterlistenSelectorControl.SelectionChanged += ParameterlistenSelectorControl1OnSelectionChanged;
        }
        #endregion

        private void ParameterlistenSelectorControl1OnSelectionChanged(object? sender, EventArgs e)
        {
            SelectedParameter = parameterlistenSelectorControl.SelectedParameter;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer? components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOkay = new LanbeVio.UiControls.AvaButton();
            this.buttonCancel = new LanbeVio.UiControls.AvaButton();
            this.parameterlistenSelectorControl = new AVALibrary.ParamUi.ParameterlistenSelectorControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.Controls.Add(this.buttonOkay, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.parameterlistenSelectorControl, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(800, 450);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // buttonOkay
            // 
            this.buttonOkay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOkay.Location = new System.Drawing.Point(591, 423);
            this.buttonOkay.Name = "buttonOkay";
            this.buttonOkay.TabIndex = 0;
            this.buttonOkay.Text = "Okay";
            this.buttonOkay.UseVisualStyleBackColor = true;
            this.buttonOkay.Click += new System.EventHandler(this.buttonOkay_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(697, 423);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // parameterlistenSelectorControl
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.parameterlistenSelectorControl, 2);
            this.parameterlistenSelectorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parameterlistenSelectorControl.Editable = false;
            this.parameterlistenSelectorControl.Location = new System.Drawing.Point(4, 3);
            this.parameterlistenSelectorControl.Margin = new System.Windows.Forms.Padding(3);
            this.parameterlistenSelectorControl.Name = "parameterlistenSelectorControl";
            this.parameterlistenSelectorControl.ShowDetailPanel = true;
            this.parameterlistenSelectorControl.Size = new System.Drawing.Size(792, 414);
            this.parameterlistenSelectorControl.TabIndex = 2;
            // 
            // FormParameterLuecke
            // 
            this.AcceptButton = this.buttonOkay;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 300);
            this.Name = "FormParameterLuecke";
            this.Text = "Parameter wählen";
            this.Load += new System.EventHandler(this.FormParameterLuecke_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private TableLayoutPanel tableLayoutPanel1;
        private AvaButton buttonOkay;
        private AvaButton buttonCancel;
        private ParameterlistenSelectorControl parameterlistenSelectorControl;
        #endregion

        #endregion
    }
}
