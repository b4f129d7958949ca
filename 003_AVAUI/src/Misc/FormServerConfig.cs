/*
 * Edits the server configuration file "AvaServer.scfg" through a fixed dialog. On load it reads
 * the file from the application base directory, or starts from an empty config, and SetControl
 * copies the values onto the controls. On OK the user picks a target folder, SaveControl builds a
 * fresh ServerConfig from the controls, and FileSaver writes it there. A null value means "not
 * set": it maps to an unchecked option, the "not set" radio button or an indeterminate tri-state
 * checkbox. The reverse mapping turns each of these back into null.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics;
using LanbeVio.UiControls;

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AVAUI.Misc;

public class FormServerConfig : AvaForm
{
    #region Fields
    /// <summary>
    /// Owns the tooltip, so Dispose releases it through this container.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private TableLayoutPanel tableLayoutPanel1;
    private TableLayoutPanel tableLayoutAbrechnung;
    private TableLayoutPanel tableLayoutButtons;
    private GroupBox groupBox1;
    private Label labelSaveInfo;
    private CheckBox checkBoxSerialNumber;
    private CheckBox checkBoxRemoteProjectPath;
    private CheckBox checkBoxRemoteTextePath;
    private CheckBox checkBoxRemoteBkIndexPath;
    private CheckBox checkBoxSpecialVersion;
    private CheckBox checkBoxDisableLtAdapationFromOnre;
    private CheckBox checkBoxHideLbSimilarWarnings;
    private RadioButton radioButtonAbreNotSet;
    private RadioButton radioButtonAbrePreferOldAbre;
    private RadioButton radioButtonAbreUseNewAbre;
    private SydanixTextBox textBoxSerialnumber;
    private SydanixTextBox textBoxRemoteProjectPath;
    private SydanixTextBox textBoxRemoteTextePath;
    private SydanixTextBox textBoxRemoteBkIndexPath;
    private SydanixTextBox rextBoxSpecialVersion;
    private AvaButton buttonRemoteProjectPath;
    private AvaButton buttonRemoteTextePath;
    private AvaButton buttonRemoteBkIndexPath;
    private AvaButton buttonOkay;
    private AvaButton buttonCancel;
    /// <summary>
    /// Used only to choose the save folder; the browse buttons create their own dialog.
    /// </summary>
    private FolderBrowserDialog folderBrowserDialog;
    private ToolTip toolTip;
    #endregion

    /// <summary>
    /// Runs after InitializeComponent because the buttons and tooltip are created there. Each
    /// browse button gets both a 16x16 and a 32x32 image, so DpiLayout can choose one by scale.
    /// </summary>
    public FormServerConfig(DataControl dc) : base(dc, null, false)
    {
        InitializeComponent();
        Size iconSize = new(16, 16);
        DpiLayout.RegisterDpiAwareButtonImage(
            buttonRemoteProjectPath,
            Properties.Resources.OpenFile_16x16,
            Properties.Resources.OpenFile_32x32,
            iconSize);
        DpiLayout.RegisterDpiAwareButtonImage(
            buttonRemoteTextePath,
            Properties.Resources.OpenFile_16x16,
            Properties.Resources.OpenFile_32x32,
            iconSize);
        DpiLayout.RegisterDpiAwareButtonImage(
            buttonRemoteBkIndexPath,
            Properties.Resources.OpenFile_16x16,
            Properties.Resources.OpenFile_32x32,
            iconSize);

        // The resource manager in InitializeComponent is local, so a new one is needed here for
        // the shared tri-state tooltip text.
        System.ComponentModel.ComponentResourceManager resources = new(typeof(FormServerConfig));
        toolTip.SetToolTip(checkBoxHideLbSimilarWarnings, resources.GetString("ThreeState.ToolTip"));
        toolTip.SetToolTip(checkBoxDisableLtAdapationFromOnre, resources.GetString("ThreeState.ToolTip"));
    }

    /// <summary>
    /// The row and column indices must match the styles added in InitializeComponent, so reordering
    /// rows there means changing them here too.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        // The first five rows hold the option lines; row 5 holds the billing group (its three 26
        // pixel rows, the group's frame and its cell margin), and row 8 takes the remaining space.
        for (int i = 0; i < 5; i++)
            tableLayoutPanel1.RowStyles[i].Height = DpiLayout.ScaleHeight(30);
        foreach (RowStyle rowStyle in tableLayoutAbrechnung.RowStyles)
            rowStyle.Height = DpiLayout.ScaleHeight(26);
        // Worked out as 78 pixels (3 × 26) plus the group box's vertical chrome and cell margin,
        // then scaled, rather than scaling the designer's fixed 108.
        tableLayoutPanel1.RowStyles[5].Height = DpiLayout.ScaleHeight(3 * 26 + AvaLayout.GroupBoxVerticalChromeHeight + AvaLayout.GroupBoxCellMargin.Vertical);
        tableLayoutPanel1.ColumnStyles[2].Width = DpiLayout.ScaleWidth(
            AvaLayout.GetButtonCellWidth(ButtonRole.CompactLeadingAction));
        tableLayoutPanel1.RowStyles[6].Height = tableLayoutPanel1.RowStyles[7].Height = DpiLayout.ScaleHeight(26);
        tableLayoutPanel1.RowStyles[9].Height = DpiLayout.ScaleHeight(30);
        // Both button columns get the same width so OK and Cancel line up.
        tableLayoutButtons.ColumnStyles[1].Width = tableLayoutButtons.ColumnStyles[2].Width = DpiLayout.ScaleWidth(
            AvaLayout.GetButtonCellWidth(ButtonRole.PrimaryAccept));
    }
    #region Events

    /// <summary>
    /// A missing file gives a default config without any error. The null check covers a loader that
    /// returns null after logging to nError. The report is shown only after the controls are
    /// filled.
    /// </summary>
    private void FormServerConfig_Load(object sender, EventArgs e)
    {
        AvaError nError = new("ServerConfig laden");

        string avaServerPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AvaServer.scfg");
        ServerConfig serverConfig = File.Exists(avaServerPath) ? FileLoader.LoadServerConfig(avaServerPath, nError) : new();

        SetControl(serverConfig ?? new());

        nError.ShowReportWhenError(this.Dc, "Fehler beim Laden der ServerConfig");
    }

    private void buttonOkay_Click(object sender, EventArgs e)
    {
        // Starts in the base directory because Load reads the file only from there; a file saved
        // elsewhere is not picked up next time.
        folderBrowserDialog.SelectedPath = AppDomain.CurrentDomain.BaseDirectory;
        // Cancelling the folder choice writes nothing and leaves the dialog open.
        if (this.folderBrowserDialog.ShowDialog(this) != DialogResult.OK)
            return;

        string filePath = Path.Combine(folderBrowserDialog.SelectedPath, "AvaServer.scfg");

        AvaError nError = new("Server-Konfiguration schreiben");
        FileSaver.WriteServerConfig(filePath, SaveControl(), nError);

        // The form closes only when the report call returns true; otherwise it stays open so the
        // user can try again.
        if (nError.ShowReportConfirmationOrError(Dc, "Server-Konfiguration erfolgreich gespeichert!", "Beim Speichern der Server-Konfiguration sind Fehler aufgetreten", false))
        {
            this.Close();
        }
    }

    /// <summary>
    /// Shared by all five option checkboxes, as wired in InitializeComponent.
    /// </summary>
    private void checkBoxSerialNumber_CheckedChanged(object sender, EventArgs e)
    {
        UpdateEnabledControls();
    }
    #endregion

    #region Methoden
    /// <summary>
    /// A text box keeps its text while disabled, but SaveControl ignores it unless the checkbox is
    /// checked.
    /// </summary>
    private void UpdateEnabledControls()
    {
        textBoxSerialnumber.Enabled = checkBoxSerialNumber.Checked;
        textBoxRemoteProjectPath.Enabled = buttonRemoteProjectPath.Enabled = checkBoxRemoteProjectPath.Checked;
        textBoxRemoteTextePath.Enabled = buttonRemoteTextePath.Enabled = checkBoxRemoteTextePath.Checked;
        textBoxRemoteBkIndexPath.Enabled = buttonRemoteBkIndexPath.Enabled = checkBoxRemoteBkIndexPath.Checked;

        rextBoxSpecialVersion.Enabled = checkBoxSpecialVersion.Checked;
    }

    /// <summary>
    /// Any sender other than the project or texts button falls through to the BkIndex text box. The
    /// local dialog hides the field, is disposed by using, and opens at the current text. On cancel
    /// the text stays unchanged.
    /// </summary>
    private void buttonRemotePath_Click(object sender, EventArgs e)
    {
        SydanixTextBox tb = (sender == buttonRemoteProjectPath) ? textBoxRemoteProjectPath :
                         (sender == buttonRemoteTextePath) ? textBoxRemoteTextePath : textBoxRemoteBkIndexPath;

        using FolderBrowserDialog folderBrowserDialog = new() { SelectedPath = tb.Text };

        if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            tb.Text = folderBrowserDialog.SelectedPath;
    }

    /// <summary>
    /// A non-null value checks its option, so an empty string shows as checked with an empty box.
    /// The radio buttons map null to "not set", true to "prefer old" and false to "use new".
    /// </summary>
    private void SetControl(ServerConfig config)
    {
        checkBoxSerialNumber.Checked = config.Seriennummer != null;
        textBoxSerialnumber.Text = config.Seriennummer ?? "";

        checkBoxRemoteProjectPath.Checked = config.RemotePathProject != null;
        textBoxRemoteProjectPath.Text = config.RemotePathProject ?? "";

        checkBoxRemoteTextePath.Checked = config.RemotePathTexte != null;
        textBoxRemoteTextePath.Text = config.RemotePathTexte ?? "";

        checkBoxRemoteBkIndexPath.Checked = config.RemotePathBkIndex != null;
        textBoxRemoteBkIndexPath.Text = config.RemotePathBkIndex ?? "";

        checkBoxSpecialVersion.Checked = config.SpecialVersion != null;
        rextBoxSpecialVersion.Text = config.SpecialVersion ?? "";


        radioButtonAbreNotSet.Checked = config.AlwaysOldAbrechnung == null;
        radioButtonAbrePreferOldAbre.Checked = config.AlwaysOldAbrechnung == true;
        radioButtonAbreUseNewAbre.Checked = config.AlwaysOldAbrechnung == false;
        checkBoxDisableLtAdapationFromOnre.CheckState = ConvertUtils.BoolToCheckState(config.DisableImportLtAdaptation);
        checkBoxHideLbSimilarWarnings.CheckState = ConvertUtils.BoolToCheckState(config.HideSimilarLbWarning);


        // Needed because CheckedChanged fires only when a value actually changes. For example, an
        // all-null config leaves the checkboxes unchanged and would otherwise skip the enable
        // update.
        UpdateEnabledControls();
    }

    /// <summary>
    /// Reverses SetControl: an unchecked option yields null whatever its text, and a checked one
    /// with an empty box yields "". If neither the "not set" nor the "prefer old" radio button is
    /// selected, the result is false. An indeterminate tri-state checkbox yields null.
    /// </summary>
    private ServerConfig SaveControl()
    {
        ServerConfig config = new()
        {
            Seriennummer = checkBoxSerialNumber.Checked ? textBoxSerialnumber.Text : null,
            RemotePathProject = checkBoxRemoteProjectPath.Checked ? textBoxRemoteProjectPath.Text : null,
            RemotePathTexte = checkBoxRemoteTextePath.Checked ? textBoxRemoteTextePath.Text : null,
            RemotePathBkIndex = checkBoxRemoteBkIndexPath.Checked ? textBoxRemoteBkIndexPath.Text : null,
            SpecialVersion = checkBoxSpecialVersion.Checked ? rextBoxSpecialVersion.Text : null,

            AlwaysOldAbrechnung = radioButtonAbreNotSet.Checked ? null :
                radioButtonAbrePreferOldAbre.Checked ? true : false,
            DisableImportLtAdaptation = checkBoxDisableLtAdapationFromOnre.CheckState == CheckState.Indeterminate ? null : ConvertUtils.CheckStateToBool(checkBoxDisableLtAdapationFromOnre.CheckState),
            HideSimilarLbWarning = checkBoxHideLbSimilarWarnings.CheckState == CheckState.Indeterminate ? null : ConvertUtils.CheckStateToBool(checkBoxHideLbSimilarWarnings.CheckState),
        };

        return config;
    }
    #endregion

    /// <summary>
    /// The folder dialog was created without the container, so it is disposed separately from
    /// components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            components?.Dispose();
            folderBrowserDialog?.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Cancel closes the dialog through its DialogResult. OK has none, so only its click handler
    /// can close the form. Both tri-state checkboxes start indeterminate until SetControl runs.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormServerConfig));
        tableLayoutPanel1 = new TableLayoutPanel();
        tableLayoutAbrechnung = new TableLayoutPanel();
        tableLayoutButtons = new TableLayoutPanel();
        groupBox1 = new GroupBox();
        labelSaveInfo = new Label();
        checkBoxSerialNumber = new CheckBox();
        checkBoxRemoteProjectPath = new CheckBox();
        checkBoxRemoteTextePath = new CheckBox();
        checkBoxRemoteBkIndexPath = new CheckBox();
        checkBoxSpecialVersion = new CheckBox();
        checkBoxDisableLtAdapationFromOnre = new CheckBox();
        checkBoxHideLbSimilarWarnings = new CheckBox();
        radioButtonAbreNotSet = new RadioButton();
        radioButtonAbrePreferOldAbre = new RadioButton();
        radioButtonAbreUseNewAbre = new RadioButton();
        textBoxSerialnumber = new SydanixTextBox();
        textBoxRemoteProjectPath = new SydanixTextBox();
        textBoxRemoteTextePath = new SydanixTextBox();
        textBoxRemoteBkIndexPath = new SydanixTextBox();
        rextBoxSpecialVersion = new SydanixTextBox();
        buttonRemoteProjectPath = new AvaButton();
        buttonRemoteTextePath = new AvaButton();
        buttonRemoteBkIndexPath = new AvaButton();
        buttonOkay = new AvaButton();
        buttonCancel = new AvaButton();
        folderBrowserDialog = new FolderBrowserDialog();
        resources.ApplyResources(folderBrowserDialog, "folderBrowserDialog");
        toolTip = new ToolTip(components);
        tableLayoutPanel1.SuspendLayout();
        tableLayoutAbrechnung.SuspendLayout();
        tableLayoutButtons.SuspendLayout();
        groupBox1.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.ColumnCount = 3;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, AvaLayout.GetButtonCellWidth(ButtonRole.CompactLeadingAction)));
        tableLayoutPanel1.RowCount = 10;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 108F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Padding = new Padding(6);
        tableLayoutPanel1.Controls.Add(checkBoxSerialNumber, 0, 0);
        tableLayoutPanel1.Controls.Add(textBoxSerialnumber, 1, 0);
        tableLayoutPanel1.SetColumnSpan(textBoxSerialnumber, 2);
        tableLayoutPanel1.Controls.Add(checkBoxRemoteProjectPath, 0, 1);
        tableLayoutPanel1.Controls.Add(textBoxRemoteProjectPath, 1, 1);
        tableLayoutPanel1.Controls.Add(buttonRemoteProjectPath, 2, 1);
        tableLayoutPanel1.Controls.Add(checkBoxRemoteTextePath, 0, 2);
        tableLayoutPanel1.Controls.Add(textBoxRemoteTextePath, 1, 2);
        tableLayoutPanel1.Controls.Add(buttonRemoteTextePath, 2, 2);
        tableLayoutPanel1.Controls.Add(checkBoxRemoteBkIndexPath, 0, 3);
        tableLayoutPanel1.Controls.Add(textBoxRemoteBkIndexPath, 1, 3);
        tableLayoutPanel1.Controls.Add(buttonRemoteBkIndexPath, 2, 3);
        tableLayoutPanel1.Controls.Add(checkBoxSpecialVersion, 0, 4);
        tableLayoutPanel1.Controls.Add(rextBoxSpecialVersion, 1, 4);
        tableLayoutPanel1.SetColumnSpan(rextBoxSpecialVersion, 2);
        tableLayoutPanel1.Controls.Add(groupBox1, 0, 5);
        tableLayoutPanel1.SetColumnSpan(groupBox1, 3);
        tableLayoutPanel1.Controls.Add(checkBoxDisableLtAdapationFromOnre, 0, 6);
        tableLayoutPanel1.SetColumnSpan(checkBoxDisableLtAdapationFromOnre, 3);
        tableLayoutPanel1.Controls.Add(checkBoxHideLbSimilarWarnings, 0, 7);
        tableLayoutPanel1.SetColumnSpan(checkBoxHideLbSimilarWarnings, 3);
        tableLayoutPanel1.Controls.Add(labelSaveInfo, 0, 8);
        tableLayoutPanel1.SetColumnSpan(labelSaveInfo, 3);
        tableLayoutPanel1.Controls.Add(tableLayoutButtons, 0, 9);
        tableLayoutPanel1.SetColumnSpan(tableLayoutButtons, 3);
        // 
        // tableLayoutAbrechnung
        // 
        tableLayoutAbrechnung.Name = "tableLayoutAbrechnung";
        tableLayoutAbrechnung.AutoSize = true;
        tableLayoutAbrechnung.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        tableLayoutAbrechnung.ColumnCount = 1;
        tableLayoutAbrechnung.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutAbrechnung.RowCount = 3;
        tableLayoutAbrechnung.Dock = DockStyle.Fill;
        tableLayoutAbrechnung.Margin = new Padding(0);
        tableLayoutAbrechnung.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutAbrechnung.Controls.Add(radioButtonAbreNotSet, 0, 0);
        tableLayoutAbrechnung.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutAbrechnung.Controls.Add(radioButtonAbrePreferOldAbre, 0, 1);
        tableLayoutAbrechnung.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutAbrechnung.Controls.Add(radioButtonAbreUseNewAbre, 0, 2);
        // 
        // tableLayoutButtons
        // 
        tableLayoutButtons.Name = "tableLayoutButtons";
        tableLayoutButtons.TabIndex = 16;
        tableLayoutButtons.ColumnCount = 3;
        tableLayoutButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, AvaLayout.GetButtonCellWidth(ButtonRole.PrimaryAccept)));
        tableLayoutButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, AvaLayout.GetButtonCellWidth(ButtonRole.PrimaryAccept)));
        tableLayoutButtons.RowCount = 1;
        tableLayoutButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutButtons.Dock = DockStyle.Fill;
        tableLayoutButtons.Margin = new Padding(0);
        tableLayoutButtons.Controls.Add(buttonOkay, 1, 0);
        tableLayoutButtons.Controls.Add(buttonCancel, 2, 0);
        // 
        // labelSaveInfo
        // 
        labelSaveInfo.Name = "labelSaveInfo";
        labelSaveInfo.AutoSize = true;
        labelSaveInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        labelSaveInfo.Margin = AvaLayout.StandardMargin;
        labelSaveInfo.Text = string.Format(resources.GetString("labelSaveInfo.Text"), "AvaServer.scfg", ProductConfig.Instance.ProgramName);
        // 
        // groupBox1
        // 
        resources.ApplyResources(groupBox1, "groupBox1");
        groupBox1.Name = "groupBox1";
        groupBox1.TabIndex = 13;
        groupBox1.AutoSize = true;
        groupBox1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        groupBox1.Dock = DockStyle.Fill;
        groupBox1.Margin = AvaLayout.GroupBoxCellMargin;
        groupBox1.Padding = AvaLayout.GroupBoxContentPadding;
        groupBox1.TabStop = false;
        groupBox1.Controls.Add(tableLayoutAbrechnung);
        // 
        // checkBoxSerialNumber
        // 
        resources.ApplyResources(checkBoxSerialNumber, "checkBoxSerialNumber");
        checkBoxSerialNumber.Name = "checkBoxSerialNumber";
        checkBoxSerialNumber.TabIndex = 0;
        checkBoxSerialNumber.Anchor = AnchorStyles.Left;
        checkBoxSerialNumber.AutoSize = true;
        checkBoxSerialNumber.Margin = AvaLayout.OptionRowMargin;
        checkBoxSerialNumber.UseVisualStyleBackColor = true;
        checkBoxSerialNumber.CheckedChanged += checkBoxSerialNumber_CheckedChanged;
        // 
        // checkBoxRemoteProjectPath
        // 
        resources.ApplyResources(checkBoxRemoteProjectPath, "checkBoxRemoteProjectPath");
        checkBoxRemoteProjectPath.Name = "checkBoxRemoteProjectPath";
        checkBoxRemoteProjectPath.TabIndex = 2;
        checkBoxRemoteProjectPath.Anchor = AnchorStyles.Left;
        checkBoxRemoteProjectPath.AutoSize = true;
        checkBoxRemoteProjectPath.Margin = AvaLayout.OptionRowMargin;
        checkBoxRemoteProjectPath.UseVisualStyleBackColor = true;
        checkBoxRemoteProjectPath.CheckedChanged += checkBoxSerialNumber_CheckedChanged;
        // 
        // checkBoxRemoteTextePath
        // 
        resources.ApplyResources(checkBoxRemoteTextePath, "checkBoxRemoteTextePath");
        checkBoxRemoteTextePath.Name = "checkBoxRemoteTextePath";
        checkBoxRemoteTextePath.TabIndex = 5;
        checkBoxRemoteTextePath.Anchor = AnchorStyles.Left;
        checkBoxRemoteTextePath.AutoSize = true;
        checkBoxRemoteTextePath.Margin = AvaLayout.OptionRowMargin;
        checkBoxRemoteTextePath.UseVisualStyleBackColor = true;
        checkBoxRemoteTextePath.CheckedChanged += checkBoxSerialNumber_CheckedChanged;
        // 
        // checkBoxRemoteBkIndexPath
        // 
        resources.ApplyResources(checkBoxRemoteBkIndexPath, "checkBoxRemoteBkIndexPath");
        checkBoxRemoteBkIndexPath.Name = "checkBoxRemoteBkIndexPath";
        checkBoxRemoteBkIndexPath.TabIndex = 8;
        checkBoxRemoteBkIndexPath.Anchor = AnchorStyles.Left;
        checkBoxRemoteBkIndexPath.AutoSize = true;
        checkBoxRemoteBkIndexPath.Margin = AvaLayout.OptionRowMargin;
        checkBoxRemoteBkIndexPath.UseVisualStyleBackColor = true;
        checkBoxRemoteBkIndexPath.CheckedChanged += checkBoxSerialNumber_CheckedChanged;
        // 
        // checkBoxSpecialVersion
        // 
        resources.ApplyResources(checkBoxSpecialVersion, "checkBoxSpecialVersion");
        checkBoxSpecialVersion.Name = "checkBoxSpecialVersion";
        checkBoxSpecialVersion.TabIndex = 11;
        checkBoxSpecialVersion.Anchor = AnchorStyles.Left;
        checkBoxSpecialVersion.AutoSize = true;
        checkBoxSpecialVersion.Margin = AvaLayout.OptionRowMargin;
        checkBoxSpecialVersion.UseVisualStyleBackColor = true;
        checkBoxSpecialVersion.CheckedChanged += checkBoxSerialNumber_CheckedChanged;
        // 
        // checkBoxDisableLtAdapationFromOnre
        // 
        resources.ApplyResources(checkBoxDisableLtAdapationFromOnre, "checkBoxDisableLtAdapationFromOnre");
        checkBoxDisableLtAdapationFromOnre.Name = "checkBoxDisableLtAdapationFromOnre";
        checkBoxDisableLtAdapationFromOnre.TabIndex = 14;
        checkBoxDisableLtAdapationFromOnre.Anchor = AnchorStyles.Left;
        checkBoxDisableLtAdapationFromOnre.AutoSize = true;
        checkBoxDisableLtAdapationFromOnre.Margin = AvaLayout.OptionRowMargin;
        checkBoxDisableLtAdapationFromOnre.UseVisualStyleBackColor = true;
        checkBoxDisableLtAdapationFromOnre.ThreeState = true;
        checkBoxDisableLtAdapationFromOnre.CheckState = CheckState.Indeterminate;
        // 
        // checkBoxHideLbSimilarWarnings
        // 
        checkBoxHideLbSimilarWarnings.Name = "checkBoxHideLbSimilarWarnings";
        checkBoxHideLbSimilarWarnings.TabIndex = 15;
        checkBoxHideLbSimilarWarnings.Anchor = AnchorStyles.Left;
        checkBoxHideLbSimilarWarnings.AutoSize = true;
        checkBoxHideLbSimilarWarnings.Margin = AvaLayout.OptionRowMargin;
        checkBoxHideLbSimilarWarnings.UseVisualStyleBackColor = true;
        checkBoxHideLbSimilarWarnings.ThreeState = true;
        checkBoxHideLbSimilarWarnings.CheckState = CheckState.Indeterminate;
        checkBoxHideLbSimilarWarnings.Text = resources.GetString("checkBoxHideLbSimilarWarnings.Text");
        // 
        // radioButtonAbreNotSet
        // 
        resources.ApplyResources(radioButtonAbreNotSet, "radioButtonAbreNotSet");
        radioButtonAbreNotSet.Name = "radioButtonAbreNotSet";
        radioButtonAbreNotSet.TabIndex = 0;
        radioButtonAbreNotSet.Anchor = AnchorStyles.Left;
        radioButtonAbreNotSet.AutoSize = true;
        radioButtonAbreNotSet.Margin = AvaLayout.OptionRowMargin;
        radioButtonAbreNotSet.UseVisualStyleBackColor = true;
        radioButtonAbreNotSet.Checked = true;
        // 
        // radioButtonAbrePreferOldAbre
        // 
        resources.ApplyResources(radioButtonAbrePreferOldAbre, "radioButtonAbrePreferOldAbre");
        radioButtonAbrePreferOldAbre.Name = "radioButtonAbrePreferOldAbre";
        radioButtonAbrePreferOldAbre.TabIndex = 1;
        radioButtonAbrePreferOldAbre.Anchor = AnchorStyles.Left;
        radioButtonAbrePreferOldAbre.AutoSize = true;
        radioButtonAbrePreferOldAbre.Margin = AvaLayout.OptionRowMargin;
        radioButtonAbrePreferOldAbre.UseVisualStyleBackColor = true;
        // 
        // radioButtonAbreUseNewAbre
        // 
        resources.ApplyResources(radioButtonAbreUseNewAbre, "radioButtonAbreUseNewAbre");
        radioButtonAbreUseNewAbre.Name = "radioButtonAbreUseNewAbre";
        radioButtonAbreUseNewAbre.TabIndex = 2;
        radioButtonAbreUseNewAbre.Anchor = AnchorStyles.Left;
        radioButtonAbreUseNewAbre.AutoSize = true;
        radioButtonAbreUseNewAbre.Margin = AvaLayout.OptionRowMargin;
        radioButtonAbreUseNewAbre.UseVisualStyleBackColor = true;
        // 
        // textBoxSerialnumber
        // 
        resources.ApplyResources(textBoxSerialnumber, "textBoxSerialnumber");
        textBoxSerialnumber.Name = "textBoxSerialnumber";
        textBoxSerialnumber.TabIndex = 1;
        textBoxSerialnumber.Dock = DockStyle.None;
        textBoxSerialnumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxSerialnumber.Margin = AvaLayout.StandardMargin;
        // 
        // textBoxRemoteProjectPath
        // 
        resources.ApplyResources(textBoxRemoteProjectPath, "textBoxRemoteProjectPath");
        textBoxRemoteProjectPath.Name = "textBoxRemoteProjectPath";
        textBoxRemoteProjectPath.TabIndex = 3;
        textBoxRemoteProjectPath.Dock = DockStyle.None;
        textBoxRemoteProjectPath.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxRemoteProjectPath.Margin = AvaLayout.StandardMargin;
        // 
        // textBoxRemoteTextePath
        // 
        resources.ApplyResources(textBoxRemoteTextePath, "textBoxRemoteTextePath");
        textBoxRemoteTextePath.Name = "textBoxRemoteTextePath";
        textBoxRemoteTextePath.TabIndex = 6;
        textBoxRemoteTextePath.Dock = DockStyle.None;
        textBoxRemoteTextePath.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxRemoteTextePath.Margin = AvaLayout.StandardMargin;
        // 
        // textBoxRemoteBkIndexPath
        // 
        resources.ApplyResources(textBoxRemoteBkIndexPath, "textBoxRemoteBkIndexPath");
        textBoxRemoteBkIndexPath.Name = "textBoxRemoteBkIndexPath";
        textBoxRemoteBkIndexPath.TabIndex = 9;
        textBoxRemoteBkIndexPath.Dock = DockStyle.None;
        textBoxRemoteBkIndexPath.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxRemoteBkIndexPath.Margin = AvaLayout.StandardMargin;
        // 
        // rextBoxSpecialVersion
        // 
        resources.ApplyResources(rextBoxSpecialVersion, "rextBoxSpecialVersion");
        rextBoxSpecialVersion.Name = "rextBoxSpecialVersion";
        rextBoxSpecialVersion.TabIndex = 12;
        rextBoxSpecialVersion.Dock = DockStyle.None;
        rextBoxSpecialVersion.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        rextBoxSpecialVersion.Margin = AvaLayout.StandardMargin;
        // 
        // buttonRemoteProjectPath
        // 
        buttonRemoteProjectPath.Name = "buttonRemoteProjectPath";
        buttonRemoteProjectPath.TabIndex = 4;
        buttonRemoteProjectPath.Margin = AvaLayout.StandardMargin;
        buttonRemoteProjectPath.UseVisualStyleBackColor = true;
        buttonRemoteProjectPath.Role = ButtonRole.CompactLeadingAction;
        buttonRemoteProjectPath.Anchor = AnchorStyles.Left;
        buttonRemoteProjectPath.AccessibleName = resources.GetString("buttonRemoteProjectPath.AccessibleName");
        buttonRemoteProjectPath.Click += buttonRemotePath_Click;
        // 
        // buttonRemoteTextePath
        // 
        buttonRemoteTextePath.Name = "buttonRemoteTextePath";
        buttonRemoteTextePath.TabIndex = 7;
        buttonRemoteTextePath.Margin = AvaLayout.StandardMargin;
        buttonRemoteTextePath.UseVisualStyleBackColor = true;
        buttonRemoteTextePath.Role = ButtonRole.CompactLeadingAction;
        buttonRemoteTextePath.Anchor = AnchorStyles.Left;
        buttonRemoteTextePath.AccessibleName = resources.GetString("buttonRemoteTextePath.AccessibleName");
        buttonRemoteTextePath.Click += buttonRemotePath_Click;
        // 
        // buttonRemoteBkIndexPath
        // 
        buttonRemoteBkIndexPath.Name = "buttonRemoteBkIndexPath";
        buttonRemoteBkIndexPath.TabIndex = 10;
        buttonRemoteBkIndexPath.Margin = AvaLayout.StandardMargin;
        buttonRemoteBkIndexPath.UseVisualStyleBackColor = true;
        buttonRemoteBkIndexPath.Role = ButtonRole.CompactLeadingAction;
        buttonRemoteBkIndexPath.Anchor = AnchorStyles.Left;
        buttonRemoteBkIndexPath.AccessibleName = resources.GetString("buttonRemoteBkIndexPath.AccessibleName");
        buttonRemoteBkIndexPath.Click += buttonRemotePath_Click;
        // 
        // buttonOkay
        // 
        resources.ApplyResources(buttonOkay, "buttonOkay");
        buttonOkay.Name = "buttonOkay";
        buttonOkay.TabIndex = 0;
        buttonOkay.Margin = AvaLayout.StandardMargin;
        buttonOkay.UseVisualStyleBackColor = true;
        buttonOkay.Anchor = AnchorStyles.Right;
        buttonOkay.Click += buttonOkay_Click;
        // 
        // buttonCancel
        // 
        resources.ApplyResources(buttonCancel, "buttonCancel");
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 1;
        buttonCancel.Margin = AvaLayout.StandardMargin;
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Anchor = AnchorStyles.Right;
        buttonCancel.DialogResult = DialogResult.Cancel;
        // 
        // FormServerConfig
        // 
        resources.ApplyResources(this, "$this");
        AcceptButton = buttonOkay;
        CancelButton = buttonCancel;
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel1);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        KeyPreview = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FormServerConfig";
        Load += FormServerConfig_Load;
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        tableLayoutAbrechnung.ResumeLayout(false);
        tableLayoutAbrechnung.PerformLayout();
        tableLayoutButtons.ResumeLayout(false);
        tableLayoutButtons.PerformLayout();
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        ResumeLayout(false);
    }
    #endregion
}
