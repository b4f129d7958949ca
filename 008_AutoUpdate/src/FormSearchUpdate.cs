/*
 * Shows a modal dialog for choosing how often to check for updates and whether beta versions are
 * allowed, backed by the AutoUpdate object passed in. On Load, SetForm copies the stored flag and
 * beta setting into the controls, and SaveForm validates the controls and writes both values back
 * through that same object. Okay and the check-now button both run SaveForm first, so an invalid
 * interval blocks both of them. Cancel closes without saving.
 */
using System.ComponentModel;
using System.Runtime.Versioning;
using AutoUpdate.Properties;

#pragma warning disable CA1416

#nullable enable

namespace AutoUpdate;

[SupportedOSPlatform("windows")]
public class FormSearchUpdate : Form
{
    private readonly AutoUpdate _au;
    /// <summary>
    /// Shared by SetForm and SaveForm. If no radio button is checked, SaveForm writes back the
    /// value SetForm loaded.
    /// </summary>
    private int _updateFlag;

    private IContainer? components;
    private GroupBox groupBox;
    private TableLayoutPanel tableLayoutOptions;
    private Button buttonUpdNow;
    private Label labelUpdSpecifiedDayEnd;
    private TextBox textBoxUpdSpecifiedDay;
    private RadioButton radioButtonUpdSpecifiedDay;
    private RadioButton radioButtonUpdEveryday;
    private RadioButton radioButtonUpdAlways;
    private RadioButton radioButtonUpdNever;
    private Button buttonOkay;
    private Button buttonCancel;
    private TableLayoutPanel tableLayoutPanel;
    private CheckBox checkBoxAllowBeta;

    public FormSearchUpdate(AutoUpdate au, string? helpPath = null)
    {
        _au = au;
        InitializeComponent();
        StartPosition = FormStartPosition.CenterScreen;
        // If no help path was given, e stays unhandled, so the default help handling still runs.
        HelpRequested += (_, e) =>
        {
            if (string.IsNullOrEmpty(helpPath))
            {
                return;
            }

            Help.ShowHelp(this, helpPath, HelpNavigator.TopicId, "75");
            e.Handled = true;
        };
    }

    private void buttonUpdNow_Click(object? sender, EventArgs e)
    {
        // den letzten Änderungen speichern
        if (!SaveForm())
        {
            // An invalid interval keeps the dialog open and starts no check.
            return;
        }

        // Hauptprogramm auffordern die Updateprüfung zu starten
        DialogResult = _au.TestUpdate_Manuell() ? DialogResult.OK : DialogResult.Cancel;
    }

    private void SearchUpdate_Load(object? sender, EventArgs e) => SetForm();

    private void SetForm()
    {
        checkBoxAllowBeta.Checked = _au.AllowBetaVersions;
        // The field is passed by ref so AutoUpdate can fill it before the range check below.
        _au.GetUpdateFlag(ref _updateFlag);

        //updateFlag=-1 -> Param beim Programmaufruf wird nie nachgeschaut
        //updateFlag=0 ->  Param wird bei jedem Programmaufruf nachgeschaut
        //updateFlag=n -> Param wird vor Ablauf von n Tagen nachgeschaut
        if (_updateFlag < (int)AutoUpdCheckFlag.UpdCheckError)
        {
            // Any value below UpdCheckError is shown as "never" instead of falling into the
            // default branch.
            _updateFlag = (int)AutoUpdCheckFlag.UpdCheckError;
        }

        switch (_updateFlag)
        {
            case (int)AutoUpdCheckFlag.UpdCheckError:
                radioButtonUpdNever.Checked = true;
                break;

            case (int)AutoUpdCheckFlag.UpdCheckStart:
                radioButtonUpdAlways.Checked = true;
                break;

            // A stored 1 maps to the daily option. Values of 2 and up select the custom interval,
            // for example 14 shows "14" in the box.
            case 1:
                radioButtonUpdEveryday.Checked = true;
                break;

            default:
                radioButtonUpdSpecifiedDay.Checked = true;
                textBoxUpdSpecifiedDay.Text = _updateFlag.ToString();
                break;
        }
    }

    private bool SaveForm()
    {
        // Updatemodus setzen
        if (radioButtonUpdNever.Checked)
        {
            _updateFlag = (int)AutoUpdCheckFlag.UpdCheckError;
        }

        if (radioButtonUpdAlways.Checked)
        {
            _updateFlag = (int)AutoUpdCheckFlag.UpdCheckStart;
        }

        if (radioButtonUpdEveryday.Checked)
        {
            _updateFlag = 1;
        }

        if (radioButtonUpdSpecifiedDay.Checked)
        {
            // With MaxLength 2 the accepted range is 2 to 99. "1" is rejected here because the
            // daily option covers it, and "x" is rejected because it does not parse.
            if (!int.TryParse(textBoxUpdSpecifiedDay.Text, out var day) || day < 2)
            {
                var resources = new ComponentResourceManager(typeof(FormSearchUpdate));
                AvaMessageBoxBridge.Show(resources.GetString("InvalidInterval"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxUpdSpecifiedDay.Focus();
                return false;
            }
            _updateFlag = day;
        }
        // Reached only after validation succeeds, so a rejected interval saves neither the flag
        // nor the beta checkbox.
        _au.SetUpdateFlag(_updateFlag);
        _au.AllowBetaVersions = checkBoxAllowBeta.Checked;
        return true;
    }

    private void buttonOkay_Click(object? sender, EventArgs e)
    {
        // Die einzelnen Änderungen im Dialog werden übertragen / gespeichert
        if (!SaveForm())
        {
            // None cancels the close, so the user can correct the interval that SaveForm focused.
            DialogResult = DialogResult.None;
            return;
        }
        // damit wird das Suchmaske mit Ok beendet
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// No SaveForm call here, and the designer gives this button DialogResult.Cancel, so ShowDialog
    /// returns Cancel.
    /// </summary>
    private void buttonCancel_Click(object? sender, EventArgs e)
    {
        // damit wird das Suchmaske mit Cancel beendet
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    // Initialisierungsroutinen ---------------------------------------------------------
    #region /* private void InitializeComponent() */
    private void InitializeComponent()
    {
        groupBox = new GroupBox();
        tableLayoutOptions = new TableLayoutPanel();
        radioButtonUpdNever = new RadioButton();
        radioButtonUpdAlways = new RadioButton();
        radioButtonUpdEveryday = new RadioButton();
        radioButtonUpdSpecifiedDay = new RadioButton();
        textBoxUpdSpecifiedDay = new TextBox();
        labelUpdSpecifiedDayEnd = new Label();
        buttonUpdNow = new Button();
        checkBoxAllowBeta = new CheckBox();
        buttonOkay = new Button();
        buttonCancel = new Button();
        tableLayoutPanel = new TableLayoutPanel();
        groupBox.SuspendLayout();
        tableLayoutOptions.SuspendLayout();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
            
        // groupBox
        tableLayoutPanel.SetColumnSpan(groupBox, 2);
        groupBox.Controls.Add(tableLayoutOptions);
        groupBox.Dock = DockStyle.Fill;
        groupBox.Location = new Point(3, 3);
        groupBox.Margin = new Padding(3, 3, 3, 3);
        groupBox.Name = "groupBox";
        groupBox.Padding = new Padding(3, 3, 3, 3);
        groupBox.Size = new Size(206, 186);
        groupBox.TabIndex = 0;
        groupBox.TabStop = false;
        groupBox.Text = "Im Internet nach Updates suchen";
            
        // tableLayoutOptions
        tableLayoutOptions.ColumnCount = 4;
        tableLayoutOptions.ColumnStyles.Add(new ColumnStyle());
        tableLayoutOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 34F));
        tableLayoutOptions.ColumnStyles.Add(new ColumnStyle());
        tableLayoutOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutOptions.Controls.Add(radioButtonUpdNever, 0, 0);
        tableLayoutOptions.Controls.Add(radioButtonUpdAlways, 0, 1);
        tableLayoutOptions.Controls.Add(radioButtonUpdEveryday, 0, 2);
        tableLayoutOptions.Controls.Add(radioButtonUpdSpecifiedDay, 0, 3);
        tableLayoutOptions.Controls.Add(textBoxUpdSpecifiedDay, 1, 3);
        tableLayoutOptions.Controls.Add(labelUpdSpecifiedDayEnd, 2, 3);
        tableLayoutOptions.Controls.Add(buttonUpdNow, 0, 4);
        tableLayoutOptions.Controls.Add(checkBoxAllowBeta, 0, 5);
        tableLayoutOptions.Dock = DockStyle.Fill;
        tableLayoutOptions.Location = new Point(3, 19);
        tableLayoutOptions.Margin = new Padding(0);
        tableLayoutOptions.Name = "tableLayoutOptions";
        tableLayoutOptions.RowCount = 6;
        tableLayoutOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutOptions.Size = new Size(200, 164);
        tableLayoutOptions.TabIndex = 0;
            
        // radioButtonUpdNever
        radioButtonUpdNever.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left));
        radioButtonUpdNever.AutoSize = true;
        tableLayoutOptions.SetColumnSpan(radioButtonUpdNever, 4);
        radioButtonUpdNever.Location = new Point(3, 3);
        radioButtonUpdNever.Margin = new Padding(3, 0, 3, 0);
        radioButtonUpdNever.Name = "radioButtonUpdNever";
        radioButtonUpdNever.Size = new Size(44, 19);
        radioButtonUpdNever.TabIndex = 0;
        radioButtonUpdNever.TabStop = true;
        radioButtonUpdNever.Text = "Nie";
        radioButtonUpdNever.UseVisualStyleBackColor = true;
            
        // radioButtonUpdAlways
        radioButtonUpdAlways.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left));
        radioButtonUpdAlways.AutoSize = true;
        tableLayoutOptions.SetColumnSpan(radioButtonUpdAlways, 4);
        radioButtonUpdAlways.Location = new Point(3, 29);
        radioButtonUpdAlways.Margin = new Padding(3, 0, 3, 0);
        radioButtonUpdAlways.Name = "radioButtonUpdAlways";
        radioButtonUpdAlways.Size = new Size(167, 19);
        radioButtonUpdAlways.TabIndex = 1;
        radioButtonUpdAlways.TabStop = true;
        radioButtonUpdAlways.Text = "bei jedem Programmaufruf";
        radioButtonUpdAlways.UseVisualStyleBackColor = true;
            
        // radioButtonUpdEveryday
        radioButtonUpdEveryday.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left));
        radioButtonUpdEveryday.AutoSize = true;
        tableLayoutOptions.SetColumnSpan(radioButtonUpdEveryday, 4);
        radioButtonUpdEveryday.Location = new Point(3, 55);
        radioButtonUpdEveryday.Margin = new Padding(3, 0, 3, 0);
        radioButtonUpdEveryday.Name = "radioButtonUpdEveryday";
        radioButtonUpdEveryday.Size = new Size(59, 19);
        radioButtonUpdEveryday.TabIndex = 2;
        radioButtonUpdEveryday.TabStop = true;
        radioButtonUpdEveryday.Text = "täglich";
        radioButtonUpdEveryday.UseVisualStyleBackColor = true;
            
        // radioButtonUpdSpecifiedDay
        radioButtonUpdSpecifiedDay.Anchor = AnchorStyles.Left;
        radioButtonUpdSpecifiedDay.AutoSize = true;
        radioButtonUpdSpecifiedDay.Location = new Point(3, 83);
        radioButtonUpdSpecifiedDay.Margin = new Padding(3, 2, 3, 2);
        radioButtonUpdSpecifiedDay.Name = "radioButtonUpdSpecifiedDay";
        radioButtonUpdSpecifiedDay.Size = new Size(56, 19);
        radioButtonUpdSpecifiedDay.TabIndex = 3;
        radioButtonUpdSpecifiedDay.TabStop = true;
        radioButtonUpdSpecifiedDay.Text = "jeden";
        radioButtonUpdSpecifiedDay.UseVisualStyleBackColor = true;
            
        // textBoxUpdSpecifiedDay
        textBoxUpdSpecifiedDay.Anchor = AnchorStyles.Left;
        textBoxUpdSpecifiedDay.Location = new Point(65, 81);
        textBoxUpdSpecifiedDay.MaxLength = 2;
        textBoxUpdSpecifiedDay.Name = "textBoxUpdSpecifiedDay";
        textBoxUpdSpecifiedDay.Size = new Size(28, 23);
        textBoxUpdSpecifiedDay.TabIndex = 4;
        textBoxUpdSpecifiedDay.Text = "7";
            
        // labelUpdSpecifiedDayEnd
        labelUpdSpecifiedDayEnd.Anchor = AnchorStyles.Left;
        labelUpdSpecifiedDayEnd.AutoSize = true;
        labelUpdSpecifiedDayEnd.Location = new Point(99, 85);
        labelUpdSpecifiedDayEnd.Name = "labelUpdSpecifiedDayEnd";
        labelUpdSpecifiedDayEnd.Size = new Size(32, 15);
        labelUpdSpecifiedDayEnd.TabIndex = 5;
        labelUpdSpecifiedDayEnd.Text = ". Tag";
            
        // buttonUpdNow
        buttonUpdNow.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
        tableLayoutOptions.SetColumnSpan(buttonUpdNow, 4);
        buttonUpdNow.Location = new Point(3, 111);
        buttonUpdNow.Name = "buttonUpdNow";
        buttonUpdNow.Size = new Size(194, 24);
        buttonUpdNow.TabIndex = 6;
        buttonUpdNow.Text = "Jetzt nach Updates suchen ...";
        buttonUpdNow.UseVisualStyleBackColor = true;
        buttonUpdNow.Click += buttonUpdNow_Click;
            
        // checkBoxAllowBeta
        checkBoxAllowBeta.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left));
        checkBoxAllowBeta.AutoSize = true;
        tableLayoutOptions.SetColumnSpan(checkBoxAllowBeta, 4);
        checkBoxAllowBeta.Location = new Point(3, 141);
        checkBoxAllowBeta.Margin = new Padding(3, 0, 3, 0);
        checkBoxAllowBeta.Name = "checkBoxAllowBeta";
        checkBoxAllowBeta.Size = new Size(169, 19);
        checkBoxAllowBeta.TabIndex = 7;
        checkBoxAllowBeta.Text = "Beta-Versionen zulassen";
        checkBoxAllowBeta.UseVisualStyleBackColor = true;
            
        // buttonOkay
        buttonOkay.Anchor = AnchorStyles.Right;
        buttonOkay.Location = new Point(3, 195);
        buttonOkay.Name = "buttonOkay";
        buttonOkay.Size = new Size(100, 24);
        buttonOkay.TabIndex = 1;
        buttonOkay.Text = "Okay";
        buttonOkay.UseVisualStyleBackColor = true;
        buttonOkay.Click += buttonOkay_Click;
            
        // buttonCancel
        buttonCancel.Anchor = AnchorStyles.Left;
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new Point(109, 195);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.Size = new Size(100, 24);
        buttonCancel.TabIndex = 2;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += buttonCancel_Click;
            
        // tableLayoutPanel
        tableLayoutPanel.ColumnCount = 2;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.Controls.Add(groupBox, 0, 0);
        tableLayoutPanel.Controls.Add(buttonCancel, 1, 1);
        tableLayoutPanel.Controls.Add(buttonOkay, 0, 1);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 2;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 192F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.Size = new Size(212, 222);
        tableLayoutPanel.TabIndex = 0;
            
        // FormSearchUpdate
        AcceptButton = buttonOkay;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(212, 222);
        Controls.Add(tableLayoutPanel);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FormSearchUpdate";
        Text = "Nach Updates suchen";
        Load += SearchUpdate_Load;
        groupBox.ResumeLayout(false);
        tableLayoutOptions.ResumeLayout(false);
        tableLayoutOptions.PerformLayout();
        tableLayoutPanel.ResumeLayout(false);
        ResumeLayout(false);
    }
    #endregion
}
