/*
 * Edits one GAEB site of the project info in a dialog: either the first execution site in its list
 * or its notification site. The constructor picks which kind by comparing the passed site with the
 * notification site, then builds a new SiteGaeb from it to work on. Load fills the contact control
 * and two text boxes from that working site. On closing, the controls are written back into it,
 * and it is stored in the project info only when it differs from what is held there, after asking
 * the user if the dialog was cancelled. Text box edits are validated per kind, and any pending
 * error blocks saving.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.Properties;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static LanbeVio.UiControls.AvaMessageBox;

namespace AVALibrary.ExchangeUi.SubForms;

public class FormGaebSite : AvaForm
{
    private readonly SiteGaebType _siteType;
    private readonly SiteGaeb _currentSite;
    private readonly ProjektInfoGaeb _proInfo;
    private IContainer? components;
    private AVALibrary.ContactUi.ContactControlGaeb contactControlGaeb1;
    private TableLayoutPanel tableLayoutPanel1;
    private Label labelOrtsbezeichnung;
    private Label labelIdNumber;
    private TableLayoutPanel tableLayoutPanel2;
    private AvaButton buttonOk;
    private AvaButton buttonCancel;
    private SydanixTextBox textBoxOrtsId;
    private SydanixTextBox textBoxOrtsbezeichnung;
    private AvaErrorProvider avaErrorProv;

    public FormGaebSite(DataControl dc, ProjektInfoGaeb proInfo, SiteGaeb curentSite) : base(dc)
    {
        // Any site for which == with proInfo.Benachrichtungsort is false is treated as an
        // execution site.
        _siteType = (curentSite == proInfo.Benachrichtungsort) ? SiteGaebType.Benachrichtungsort : SiteGaebType.Ausfuehrungsort;
        // Edits go to this separate SiteGaeb; the project info changes only in CommitData.
        _currentSite = new SiteGaeb(curentSite);
        _proInfo = proInfo;
        InitializeComponent();
    }

    /// <summary>
    /// With no execution site yet in the list, the form always counts as dirty, so closing adds the
    /// site.
    /// </summary>
    private bool IsDirty => _siteType switch
    {
        SiteGaebType.Ausfuehrungsort => _proInfo.Ausfuehrungsorte.FirstOrDefault() is not { } site || !site.IsEqual(_currentSite),
        SiteGaebType.Benachrichtungsort => !_proInfo.Benachrichtungsort.IsEqual(_currentSite),
        _ => false
    };

    private void FormGaebAusfuehrungsort_Load(object? sender, EventArgs e)
    {
        SetForm();
    }

    private void FormGaebSite_FormClosing(object? sender, FormClosingEventArgs e)
    {
        // SaveForm fails on a contact control error or any entry in the error provider. Closing is
        // then blocked with a warning, except after Cancel, where the form closes and the edits
        // are dropped.
        if (!SaveForm())
        {
            if (DialogResult != DialogResult.Cancel)
            {
                e.Cancel = true;
                FormUtils.ShowMessageBoxWarning("Fehler in den Ortsdaten");
            }
            return;
        }

        if (IsDirty)
        {
            // After Cancel, Yes commits, No closes without committing, and Cancel keeps the dialog
            // open; OK commits without asking.
            if (DialogResult == DialogResult.Cancel)
            {
                var result = MessageBox.Show(this, Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName,
                                  MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (result == DialogResult.Cancel)
                    e.Cancel = true;

                if (result != DialogResult.Yes)
                    return;
            }

            CommitData();
        }
    }

    private void SetForm()
    {
        Text = _siteType switch
        {
            SiteGaebType.Ausfuehrungsort => Resources.FormGaebSite_FormTitle_Ausführungsort,
            SiteGaebType.Benachrichtungsort => Resources.FormGaebSite_FormTitle_Benachrichtungsort,
            _ => Text
        };

        contactControlGaeb1.SetForm(Dc, _currentSite);
        textBoxOrtsId.Text = _currentSite.SiteId;
        textBoxOrtsbezeichnung.Text = _currentSite.SiteName;
    }

    private bool SaveForm()
    {
        // The contact control writes into _currentSite before the error count is checked, so the
        // working site can be partly updated even when false is returned.
        if (!contactControlGaeb1.SaveForm(_currentSite) || avaErrorProv.Count != 0)
            return false;

        _currentSite.SiteId = textBoxOrtsId.Text;
        _currentSite.SiteName = textBoxOrtsbezeichnung.Text;
        return true;
    }

    private void CommitData()
    {
        switch (_siteType)
        {
            case SiteGaebType.Ausfuehrungsort:
                // Only the first execution site is replaced; any further entries in the list are
                // kept.
                if (_proInfo.Ausfuehrungsorte.Count is 0)
                    _proInfo.Ausfuehrungsorte.Add(_currentSite);
                else
                    _proInfo.Ausfuehrungsorte[0] = _currentSite;
                break;

            case SiteGaebType.Benachrichtungsort:
                _proInfo.Benachrichtungsort = _currentSite;
                break;
        }
    }

    private void textBoxOrtsId_UserInputChanged(object? sender, EventArgs e)
    {
        if (sender is not SydanixTextBox tb) return;

        // The validator result is set as this box's error, and SaveForm refuses while
        // avaErrorProv.Count is not zero.
        switch (_siteType)
        {
            case SiteGaebType.Ausfuehrungsort:
                avaErrorProv.SetError(tb,
                    GaebValidator.CheckAusfuehrungsortId(tb.Text, ""));
                break;

            case SiteGaebType.Benachrichtungsort:
                avaErrorProv.SetError(tb,
                   GaebValidator.CheckBenachrichtungsorttId(tb.Text, ""));
                break;
        }
    }

    private void textBoxOrtsbezeichnung_UserInputChanged(object? sender, EventArgs e)
    {
        if (sender is not SydanixTextBox tb) return;

        switch (_siteType)
        {
            case SiteGaebType.Ausfuehrungsort:
                avaErrorProv.SetError(tb,
                   GaebValidator.CheckAusfuehrungsortName(tb.Text, ""));
                break;

            case SiteGaebType.Benachrichtungsort:
                avaErrorProv.SetError(tb,
                   GaebValidator.CheckBenachrichtungsortName(tb.Text, ""));
                break;
        }
    }

    private void buttonOk_Click(object? sender, EventArgs e)
    {
        // DialogResult is set before Close so FormClosing can tell OK from Cancel.
        DialogResult = DialogResult.OK;
        Close();
    }

    private void buttonCancel_Click(object? sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    /// <summary>
    /// Which of the two project sites the dialog edits, fixed in the constructor.
    /// </summary>
    public enum SiteGaebType
    {
        Ausfuehrungsort,
        Benachrichtungsort
    }

    #region Windows Form Designer generated code

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        contactControlGaeb1 = new AVALibrary.ContactUi.ContactControlGaeb();
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        buttonOk = new LanbeVio.UiControls.AvaButton();
        buttonCancel = new LanbeVio.UiControls.AvaButton();
        labelOrtsbezeichnung = new System.Windows.Forms.Label();
        labelIdNumber = new System.Windows.Forms.Label();
        textBoxOrtsId = new LanbeVio.UiControls.SydanixTextBox();
        textBoxOrtsbezeichnung = new LanbeVio.UiControls.SydanixTextBox();
        avaErrorProv = new LanbeVio.UiControls.AvaErrorProvider();
        tableLayoutPanel1.SuspendLayout();
        tableLayoutPanel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)avaErrorProv).BeginInit();
        SuspendLayout();

        // contactControlGaeb1
        tableLayoutPanel1.SetColumnSpan(contactControlGaeb1, 4);
        contactControlGaeb1.Dock = System.Windows.Forms.DockStyle.Fill;
        contactControlGaeb1.Location = new System.Drawing.Point(0, 0);
        contactControlGaeb1.Margin = new System.Windows.Forms.Padding(0);
        contactControlGaeb1.MinimumSize = new System.Drawing.Size(0, 0);
        contactControlGaeb1.Name = "contactControlGaeb1";
        contactControlGaeb1.Size = new System.Drawing.Size(620, 253);
        contactControlGaeb1.TabIndex = 1;

        // tableLayoutPanel1 
        tableLayoutPanel1.ColumnCount = 5;
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 4);
        tableLayoutPanel1.Controls.Add(labelOrtsbezeichnung, 0, 2);
        tableLayoutPanel1.Controls.Add(labelIdNumber, 0, 1);
        tableLayoutPanel1.Controls.Add(contactControlGaeb1, 0, 0);
        tableLayoutPanel1.Controls.Add(textBoxOrtsId, 1, 1);
        tableLayoutPanel1.Controls.Add(textBoxOrtsbezeichnung, 1, 2);
        tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 5;
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 253F));
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel1.Size = new System.Drawing.Size(623, 352);
        tableLayoutPanel1.TabIndex = 41;

        // tableLayoutPanel2
        tableLayoutPanel2.ColumnCount = 3;
        tableLayoutPanel1.SetColumnSpan(tableLayoutPanel2, 5);
        tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanel2.Controls.Add(buttonOk, 1, 0);
        tableLayoutPanel2.Controls.Add(buttonCancel, 2, 0);
        tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel2.Location = new System.Drawing.Point(0, 322);
        tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanel2.Name = "tableLayoutPanel2";
        tableLayoutPanel2.RowCount = 1;
        tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel2.Size = new System.Drawing.Size(623, 30);
        tableLayoutPanel2.TabIndex = 42;

        // buttonOk
        buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Left;
        buttonOk.Location = new System.Drawing.Point(414, 3);
        buttonOk.Name = "buttonOk";
        buttonOk.TabIndex = 4;
        buttonOk.Text = "Okay";
        buttonOk.UseVisualStyleBackColor = true;
        buttonOk.Click += buttonOk_Click;

        // buttonCancel
        buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
        buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        buttonCancel.Location = new System.Drawing.Point(520, 3);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 5;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += buttonCancel_Click;

        // labelOrtsbezeichnung
        labelOrtsbezeichnung.AutoSize = true;
        labelOrtsbezeichnung.Dock = System.Windows.Forms.DockStyle.Fill;
        labelOrtsbezeichnung.Location = new System.Drawing.Point(4, 283);
        labelOrtsbezeichnung.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        labelOrtsbezeichnung.Name = "labelOrtsbezeichnung";
        labelOrtsbezeichnung.Size = new System.Drawing.Size(98, 30);
        labelOrtsbezeichnung.TabIndex = 42;
        labelOrtsbezeichnung.Text = "Ortsbezeichnung";
        labelOrtsbezeichnung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        // labelIdNumber
        labelIdNumber.AutoSize = true;
        labelIdNumber.Dock = System.Windows.Forms.DockStyle.Fill;
        labelIdNumber.Location = new System.Drawing.Point(4, 253);
        labelIdNumber.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        labelIdNumber.Name = "labelIdNumber";
        labelIdNumber.Size = new System.Drawing.Size(98, 30);
        labelIdNumber.TabIndex = 43;
        labelIdNumber.Text = "Orts-ID";
        labelIdNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        // textBoxOrtsId
        tableLayoutPanel1.SetColumnSpan(textBoxOrtsId, 3);
        textBoxOrtsId.DelayedTextChangedTimeout = 3000;
        textBoxOrtsId.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxOrtsId.InputMask = LanbeVio.UiControls.TextBoxInputMask.NONE;
        textBoxOrtsId.Location = new System.Drawing.Point(110, 256);
        textBoxOrtsId.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        textBoxOrtsId.Name = "textBoxOrtsId";
        textBoxOrtsId.TabIndex = 2;
        textBoxOrtsId.UserInputChanged += textBoxOrtsId_UserInputChanged;

        // textBoxOrtsbezeichnung
        tableLayoutPanel1.SetColumnSpan(textBoxOrtsbezeichnung, 3);
        textBoxOrtsbezeichnung.DelayedTextChangedTimeout = 3000;
        textBoxOrtsbezeichnung.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxOrtsbezeichnung.InputMask = LanbeVio.UiControls.TextBoxInputMask.NONE;
        textBoxOrtsbezeichnung.Location = new System.Drawing.Point(110, 286);
        textBoxOrtsbezeichnung.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        textBoxOrtsbezeichnung.Name = "textBoxOrtsbezeichnung";
        textBoxOrtsbezeichnung.TabIndex = 3;
        textBoxOrtsbezeichnung.UserInputChanged += textBoxOrtsbezeichnung_UserInputChanged;

        // avaErrorProv
        avaErrorProv.ContainerControl = this;

        // FormGaebSite
        AcceptButton = buttonOk;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new System.Drawing.Size(623, 352);
        Controls.Add(tableLayoutPanel1);
        Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        MinimizeBox = false;
        MinimumSize = new System.Drawing.Size(639, 391);
        Name = "FormGaebSite";
        Text = "Ort";
        FormClosing += FormGaebSite_FormClosing;
        Load += FormGaebAusfuehrungsort_Load;
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        tableLayoutPanel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)avaErrorProv).EndInit();
        ResumeLayout(false);
    }


    #endregion
}
