/*
 * Shows each program module's licence usage and lets the user pick a module to switch to or leave
 * the program, or, in information-only mode, just view the counts. Load reserves for Undefined and
 * then fills the rows through SetForm and SetModuleInfo. Shown either clicks a button itself when
 * only Baukoordination is owned, or widens and reveals the dialog. A module click tries to reserve
 * a licence for that module: on success it closes with OK, and on failure it refreshes the rows.
 * FormClosed then raises LeaveApplication for Cancel or ModuleSwitch with the previous and chosen
 * modules.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.Misc;

public class FormLicense : AvaForm
{
    /// <summary>
    /// Module active when the dialog opened; marks the "previous" row and is the old value passed
    /// in ModuleSwitch.
    /// </summary>
    private readonly ProgramModule _currentModule;
    /// <summary>
    /// Starts as the requested target and is overwritten by a module click; it is the new value
    /// passed in ModuleSwitch.
    /// </summary>
    private ProgramModule _chosenModule;
    /// <summary>
    /// When true, module buttons stay disabled, no licence is released, clicks do nothing and
    /// closing raises no event.
    /// </summary>
    private readonly bool _informationOnly;

    private IContainer components;
    private AvaButton buttonAusschreibung;
    private AvaButton buttonAnbotlegung;
    private AvaButton buttonKostenschaetzung;
    private AvaButton buttonPreisspiegel;
    private Label labelAusschreibung;
    private Label labelAngebotslegung;
    private Label labelKostenschaetzung;
    private Label labelPreisspiegel;
    private Label labelAbrechnung;
    private AvaButton buttonAbrechnung;
    private AvaButton buttonRefresh;
    private AvaButton buttonLeaveProgram;
    private Label labelAbrechnungStatus;
    private Label labelPreisspiegelStatus;
    private Label labelKostenschaetzungStatus;
    private Label labelAngebotslegungStatus;
    private Label labelAusschreibungStatus;
    private TableLayoutPanel tableLayoutPanel;
    private TableLayoutPanel tableLayoutPanelActionBar;
    private Label labelBaukoordination;
    private Label labelMengenberechnung;
    private Label labelKostenkontrolle;
    private Label labelKostenkontrolleStatus;
    private AvaButton buttonBaukoordination;
    private AvaButton buttonKostenkontrolle;
    private AvaButton buttonMengenberechnung;
    private AvaButton buttonStatusKostenkontrolle;
    private AvaButton buttonStatusAbrechnung;
    private AvaButton buttonStatusPreisspiegel;
    private AvaButton buttonStatusKostenschaetzung;
    private AvaButton buttonStatusAngebotslegung;
    private AvaButton buttonStatusAusschreibung;

    #region Konstruktion

    public FormLicense(DataControl dc, ProgramModule nextModule, bool informationOnly = false)
        : base(dc, null, false)
    {
        _informationOnly = informationOnly;
        _currentModule = dc.CurrentModule;
        _chosenModule = nextModule;

        InitializeComponent();

        if (_informationOnly)
        {
            buttonLeaveProgram.Text = new ComponentResourceManager(typeof(FormLicense)).GetString("CloseInformation");
            // The designer's title is the module switch's, whose target module has no free licence.
            Text = new ComponentResourceManager(typeof(FormLicense)).GetString("TitleInformation");
        }

        // Kept invisible until Shown decides whether the user sees the dialog at all.
        Opacity = 0;
    }

    #endregion

    #region Interne Methoden

    /// <summary>
    /// Refreshes all eight rows; Baukoordination and Mengenberechnung get no status label, so they
    /// show owned or not owned instead of usage counts.
    /// </summary>
    private void SetForm()
    {
        SetModuleInfo(labelAusschreibung, buttonAusschreibung, labelAusschreibungStatus, ProgramModule.Ausschreibung);
        SetModuleInfo(labelAngebotslegung, buttonAnbotlegung, labelAngebotslegungStatus, ProgramModule.Angebotslegung);
        SetModuleInfo(labelKostenschaetzung, buttonKostenschaetzung, labelKostenschaetzungStatus, ProgramModule.Kostenschaetzung);
        SetModuleInfo(labelPreisspiegel, buttonPreisspiegel, labelPreisspiegelStatus, ProgramModule.Preisspiegel);
        SetModuleInfo(labelAbrechnung, buttonAbrechnung, labelAbrechnungStatus, ProgramModule.Abrechnung);
        SetModuleInfo(labelKostenkontrolle, buttonKostenkontrolle, labelKostenkontrolleStatus, ProgramModule.Kostenkontrolle);
        SetModuleInfo(labelBaukoordination, buttonBaukoordination, null, ProgramModule.Baukoordination);
        SetModuleInfo(labelMengenberechnung, buttonMengenberechnung, null, ProgramModule.Mengenberechnung);
    }

    #endregion

    #region Ereignisbehandlung

    /// <summary>
    /// SetForm runs after the reservation so the counts it reads come after that call.
    /// </summary>
    private void FormLicence_Load(object sender, EventArgs e)
    {
        if (!_informationOnly)
        {
            Dc.AccessControl.ReserveLicForModule(ProgramModule.Undefined); //Lizenz freigeben
        }

        SetForm();
    }

    /// <summary>
    /// Example for the widening: a preferred table width of 460 against 420 adds 40; a preferred
    /// width below the current one adds 0, so the dialog never shrinks.
    /// </summary>
    private void FormLicence_Shown(object sender, EventArgs e)
    {
        // With only Baukoordination owned there is nothing to choose: the dialog leaves if that
        // module is already current, otherwise it switches to it, and opacity stays 0.
        if (!_informationOnly && Dc.AccessControl.OnlyBaukoordinationOwned())
        {
            if (_currentModule == ProgramModule.Baukoordination)
            {
                buttonLeaveProgram.PerformClick();
            }
            else
            {
                buttonBaukoordination.PerformClick();
            }
        }
        else
        {
            // The first and the last column take their widest texts; the dialog widens by what the
            // table then needs beyond its width.
            Width += Math.Max(0, tableLayoutPanel.GetPreferredSize(Size.Empty).Width - tableLayoutPanel.Width);
            Opacity = 100;
        }
    }

    /// <summary>
    /// Writes one row: with a status label, the licence label shows the active and total counts;
    /// without one, it shows whether the module is owned at all.
    /// </summary>
    private void SetModuleInfo(Label labelLicence, Button button, Label labelStatus, ProgramModule pm)
    {
        Dc.AccessControl.IsModuleAvailable(pm, out int licCount, out int activLics);
        if (labelStatus != null)
        {
            labelLicence.Text = String.Format(Resources.FormLicense_XFromYLicensesInUse, activLics, licCount);
        }
        else if (Dc.AccessControl.IsAnyModuleOwned(pm)) //if no computer information, check if at least modul is owned
        {
            labelLicence.Text = String.Format(Resources.FormLicense_XAvailable, FormUtils.NameFromProgramModule(pm));
        }
        else
        {
            labelLicence.Text = String.Format(Resources.FormLicense_XNotAvailable, FormUtils.NameFromProgramModule(pm));
        }

        // Example: 3 licences with 3 active disables the button; 3 with 2 active enables it.
        button.Enabled = !_informationOnly && (licCount != activLics);

        //Aktuelles Modul?
        if (labelStatus == null)
        {
            return;
        }

        // Hidden first so a refresh clears a stale marker; if the current and chosen modules are
        // the same, "previous" wins.
        labelStatus.Visible = false;
        if (_currentModule == pm)
        {
            labelStatus.Text = Resources.FormLicense_Previous;
            labelStatus.Visible = true;
        }
        else if (_chosenModule == pm)
        {
            labelStatus.Text = Resources.FormLicense_Target;
            labelStatus.Visible = true;
        }
    }

    /// <summary>
    /// Maps the clicked button to its module; any other sender leaves the earlier choice in place.
    /// Baukoordination also sets it as the current module before the reservation.
    /// </summary>
    private void Module_ButtonClick(object sender, EventArgs e)
    {
        if (_informationOnly)
        {
            return;
        }

        var button = sender as Button;
        if (sender as Button == buttonAusschreibung)
        {
            _chosenModule = ProgramModule.Ausschreibung;
        }

        if (button == buttonAnbotlegung)
        {
            _chosenModule = ProgramModule.Angebotslegung;
        }

        if (button == buttonKostenschaetzung)
        {
            _chosenModule = ProgramModule.Kostenschaetzung;
        }

        if (button == buttonPreisspiegel)
        {
            _chosenModule = ProgramModule.Preisspiegel;
        }

        if (button == buttonAbrechnung)
        {
            _chosenModule = ProgramModule.Abrechnung;
        }

        if (button == buttonKostenkontrolle)
        {
            _chosenModule = ProgramModule.Kostenkontrolle;
        }

        if (button == buttonBaukoordination)
        {
            Dc.CurrentModule = ProgramModule.Baukoordination;
            _chosenModule = ProgramModule.Baukoordination;
        }

        if (button == buttonMengenberechnung)
        {
            _chosenModule = ProgramModule.Mengenberechnung;
        }

        // A failed reservation keeps the dialog open with fresh counts so the user can pick again.
        if (!Dc.AccessControl.ReserveLicForModule(_chosenModule))
        {
            SetForm();
        }
        else
        {            
            // Must be set before Close, because FormClosed picks which event to raise from this
            // value.
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    private void buttonLeaveProgram_Click(object sender, EventArgs e)
    {
        // When shown modally, closing without a result gives DialogResult.Cancel, which FormClosed
        // turns into LeaveApplication.
        Close();
    }

    private void buttonRefresh_Click(object sender, EventArgs e)
    {
        SetForm();
    }

    private void FormLicence_FormClosing(object sender, FormClosingEventArgs e)
    {
        Visible = false;
    }

    private void FormLicence_FormClosed(object sender, FormClosedEventArgs e)
    {
        if (_informationOnly)
        {
            return;
        }

        // Cancel means the user chose to leave rather than to switch.
        if (DialogResult == DialogResult.Cancel)
        {
            LeaveApplication?.Invoke(this, new LeaveApplicationEventArgs());           
            return;
        }

        ModuleSwitch?.Invoke(this, new EventArgsTypedUpdate<ProgramModule>(_currentModule, _chosenModule));
    }

    /// <summary>
    /// Maps the icon button to its module; an unmatched sender queries Undefined.
    /// </summary>
    private void buttonStatus_Click(object sender, EventArgs e)
    {
        var mode = ProgramModule.Undefined;
        if (sender == buttonStatusAusschreibung)
        {
            mode = ProgramModule.Ausschreibung;
        }

        if (sender == buttonStatusAngebotslegung)
        {
            mode = ProgramModule.Angebotslegung;
        }

        if (sender == buttonStatusPreisspiegel)
        {
            mode = ProgramModule.Preisspiegel;
        }

        if (sender == buttonStatusKostenschaetzung)
        {
            mode = ProgramModule.Kostenschaetzung;
        }

        if (sender == buttonStatusAbrechnung)
        {
            mode = ProgramModule.Abrechnung;
        }

        if (sender == buttonStatusKostenkontrolle)
        {
            mode = ProgramModule.Kostenkontrolle;
        }

        // The header depends on whether any user is listed; each user is then appended on its own
        // line.
        var sb = new StringBuilder(Dc.AccessControl.GetUsersOfCurrentModule(mode).Count > 0 ? "Folgende Lizenzen sind vergeben:\r\n" : "Kein Benutzer in diesem Modul!");
        foreach (var user in Dc.AccessControl.GetUsersOfCurrentModule(mode))
        {
            sb.AppendLine(user);
        }

        FormUtils.ShowMessageBoxInformation(sb.ToString());
    }

    #endregion

    #region Von AvaForm überschriebene Methoden

    /// <summary>
    /// Disposes the designer container before the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion

    #region Designer

    /// <summary>
    /// Builds a four-column grid of module name, module button, status icon and status label. Rows
    /// 0 to 5 hold the counted modules, rows 6 and 7 hold Baukoordination and Mengenberechnung
    /// without status controls, row 8 absorbs spare height, and row 9 holds the action bar spanning
    /// all columns.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(FormLicense));
        buttonAusschreibung = new AvaButton();
        buttonAnbotlegung = new AvaButton();
        buttonKostenschaetzung = new AvaButton();
        buttonPreisspiegel = new AvaButton();
        labelAusschreibung = new Label();
        labelAngebotslegung = new Label();
        labelKostenschaetzung = new Label();
        labelPreisspiegel = new Label();
        labelAbrechnung = new Label();
        buttonAbrechnung = new AvaButton();
        buttonRefresh = new AvaButton();
        buttonLeaveProgram = new AvaButton();
        labelAbrechnungStatus = new Label();
        labelPreisspiegelStatus = new Label();
        labelKostenschaetzungStatus = new Label();
        labelAngebotslegungStatus = new Label();
        labelAusschreibungStatus = new Label();
        tableLayoutPanel = new TableLayoutPanel();
        buttonBaukoordination = new AvaButton();
        tableLayoutPanelActionBar = new TableLayoutPanel();
        labelBaukoordination = new Label();
        labelMengenberechnung = new Label();
        labelKostenkontrolle = new Label();
        labelKostenkontrolleStatus = new Label();
        buttonKostenkontrolle = new AvaButton();
        buttonMengenberechnung = new AvaButton();
        buttonStatusAusschreibung = new AvaButton();
        buttonStatusAngebotslegung = new AvaButton();
        buttonStatusKostenschaetzung = new AvaButton();
        buttonStatusPreisspiegel = new AvaButton();
        buttonStatusAbrechnung = new AvaButton();
        buttonStatusKostenkontrolle = new AvaButton();
        tableLayoutPanel.SuspendLayout();
        tableLayoutPanelActionBar.SuspendLayout();
        SuspendLayout();
        // 
        // buttonAusschreibung
        // 
        buttonAusschreibung.Location = new Point(163, 3);
        buttonAusschreibung.Name = "buttonAusschreibung";
        buttonAusschreibung.TabIndex = 0;
        buttonAusschreibung.Text = "Ausschreibung";
        buttonAusschreibung.UseVisualStyleBackColor = true;
        buttonAusschreibung.Click += Module_ButtonClick;
        // 
        // buttonAnbotlegung
        // 
        buttonAnbotlegung.Location = new Point(163, 30);
        buttonAnbotlegung.Name = "buttonAnbotlegung";
        buttonAnbotlegung.TabIndex = 1;
        buttonAnbotlegung.Text = "Anbotslegung";
        buttonAnbotlegung.UseVisualStyleBackColor = true;
        buttonAnbotlegung.Click += Module_ButtonClick;
        // 
        // buttonKostenschaetzung
        // 
        buttonKostenschaetzung.Location = new Point(163, 57);
        buttonKostenschaetzung.Name = "buttonKostenschaetzung";
        buttonKostenschaetzung.Role = ButtonRole.Secondary;
        buttonKostenschaetzung.TabIndex = 2;
        buttonKostenschaetzung.Text = "Kostenschätzung";
        buttonKostenschaetzung.UseVisualStyleBackColor = true;
        buttonKostenschaetzung.Click += Module_ButtonClick;
        // 
        // buttonPreisspiegel
        // 
        buttonPreisspiegel.Location = new Point(163, 84);
        buttonPreisspiegel.Name = "buttonPreisspiegel";
        buttonPreisspiegel.TabIndex = 3;
        buttonPreisspiegel.Text = "Angebotsprüfung";
        buttonPreisspiegel.UseVisualStyleBackColor = true;
        buttonPreisspiegel.Click += Module_ButtonClick;
        // 
        // labelAusschreibung
        // 
        labelAusschreibung.AutoSize = true;
        labelAusschreibung.Dock = DockStyle.Fill;
        labelAusschreibung.Location = new Point(3, 3);
        labelAusschreibung.Margin = new Padding(3);
        labelAusschreibung.Name = "labelAusschreibung";
        labelAusschreibung.Size = new Size(154, 21);
        labelAusschreibung.TabIndex = 4;
        labelAusschreibung.Text = "Ausschreibung";
        labelAusschreibung.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // labelAngebotslegung
        // 
        labelAngebotslegung.AutoSize = true;
        labelAngebotslegung.Dock = DockStyle.Fill;
        labelAngebotslegung.Location = new Point(3, 30);
        labelAngebotslegung.Margin = new Padding(3);
        labelAngebotslegung.Name = "labelAngebotslegung";
        labelAngebotslegung.Size = new Size(154, 21);
        labelAngebotslegung.TabIndex = 5;
        labelAngebotslegung.Text = "Anbotslegung";
        labelAngebotslegung.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // labelKostenschaetzung
        // 
        labelKostenschaetzung.AutoSize = true;
        labelKostenschaetzung.Dock = DockStyle.Fill;
        labelKostenschaetzung.Location = new Point(3, 57);
        labelKostenschaetzung.Margin = new Padding(3);
        labelKostenschaetzung.Name = "labelKostenschaetzung";
        labelKostenschaetzung.Size = new Size(154, 21);
        labelKostenschaetzung.TabIndex = 6;
        labelKostenschaetzung.Text = "Kostenschätzung";
        labelKostenschaetzung.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // labelPreisspiegel
        // 
        labelPreisspiegel.AutoSize = true;
        labelPreisspiegel.Dock = DockStyle.Fill;
        labelPreisspiegel.Location = new Point(3, 84);
        labelPreisspiegel.Margin = new Padding(3);
        labelPreisspiegel.Name = "labelPreisspiegel";
        labelPreisspiegel.Size = new Size(154, 21);
        labelPreisspiegel.TabIndex = 7;
        labelPreisspiegel.Text = "Angebotsprüfung";
        labelPreisspiegel.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // labelAbrechnung
        // 
        labelAbrechnung.AutoSize = true;
        labelAbrechnung.Dock = DockStyle.Fill;
        labelAbrechnung.Location = new Point(3, 111);
        labelAbrechnung.Margin = new Padding(3);
        labelAbrechnung.Name = "labelAbrechnung";
        labelAbrechnung.Size = new Size(154, 21);
        labelAbrechnung.TabIndex = 8;
        labelAbrechnung.Text = "Abrechnung";
        labelAbrechnung.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // buttonAbrechnung
        // 
        buttonAbrechnung.Location = new Point(163, 111);
        buttonAbrechnung.Name = "buttonAbrechnung";
        buttonAbrechnung.TabIndex = 9;
        buttonAbrechnung.Text = "Abrechnung";
        buttonAbrechnung.UseVisualStyleBackColor = true;
        buttonAbrechnung.Click += Module_ButtonClick;
        // 
        // buttonRefresh
        // 
        buttonRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonRefresh.Location = new Point(199, 3);
        buttonRefresh.Name = "buttonRefresh";
        buttonRefresh.TabIndex = 10;
        buttonRefresh.Text = "Aktualisieren";
        buttonRefresh.UseVisualStyleBackColor = true;
        buttonRefresh.Click += buttonRefresh_Click;
        // 
        // buttonLeaveProgram
        // 
        buttonLeaveProgram.Location = new Point(297, 3);
        buttonLeaveProgram.Name = "buttonLeaveProgram";
        buttonLeaveProgram.Role = ButtonRole.CommandWide;
        buttonLeaveProgram.TabIndex = 11;
        buttonLeaveProgram.Text = "Programm verlassen";
        buttonLeaveProgram.UseVisualStyleBackColor = true;
        buttonLeaveProgram.Click += buttonLeaveProgram_Click;
        // 
        // labelAbrechnungStatus
        // 
        labelAbrechnungStatus.AutoSize = true;
        labelAbrechnungStatus.Dock = DockStyle.Fill;
        labelAbrechnungStatus.Location = new Point(293, 111);
        labelAbrechnungStatus.Margin = new Padding(3);
        labelAbrechnungStatus.Name = "labelAbrechnungStatus";
        labelAbrechnungStatus.Size = new Size(124, 21);
        labelAbrechnungStatus.TabIndex = 16;
        labelAbrechnungStatus.Text = "Abre_Status";
        labelAbrechnungStatus.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // labelPreisspiegelStatus
        // 
        labelPreisspiegelStatus.AutoSize = true;
        labelPreisspiegelStatus.Dock = DockStyle.Fill;
        labelPreisspiegelStatus.Location = new Point(293, 84);
        labelPreisspiegelStatus.Margin = new Padding(3);
        labelPreisspiegelStatus.Name = "labelPreisspiegelStatus";
        labelPreisspiegelStatus.Size = new Size(124, 21);
        labelPreisspiegelStatus.TabIndex = 15;
        labelPreisspiegelStatus.Text = "PS_Status";
        labelPreisspiegelStatus.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // labelKostenschaetzungStatus
        // 
        labelKostenschaetzungStatus.AutoSize = true;
        labelKostenschaetzungStatus.Dock = DockStyle.Fill;
        labelKostenschaetzungStatus.Location = new Point(293, 57);
        labelKostenschaetzungStatus.Margin = new Padding(3);
        labelKostenschaetzungStatus.Name = "labelKostenschaetzungStatus";
        labelKostenschaetzungStatus.Size = new Size(124, 21);
        labelKostenschaetzungStatus.TabIndex = 14;
        labelKostenschaetzungStatus.Text = "Kos_Status";
        labelKostenschaetzungStatus.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // labelAngebotslegungStatus
        // 
        labelAngebotslegungStatus.AutoSize = true;
        labelAngebotslegungStatus.Dock = DockStyle.Fill;
        labelAngebotslegungStatus.Location = new Point(293, 30);
        labelAngebotslegungStatus.Margin = new Padding(3);
        labelAngebotslegungStatus.Name = "labelAngebotslegungStatus";
        labelAngebotslegungStatus.Size = new Size(124, 21);
        labelAngebotslegungStatus.TabIndex = 13;
        labelAngebotslegungStatus.Text = "Anb_Status";
        labelAngebotslegungStatus.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // labelAusschreibungStatus
        // 
        labelAusschreibungStatus.AutoSize = true;
        labelAusschreibungStatus.Dock = DockStyle.Fill;
        labelAusschreibungStatus.Location = new Point(293, 3);
        labelAusschreibungStatus.Margin = new Padding(3);
        labelAusschreibungStatus.Name = "labelAusschreibungStatus";
        labelAusschreibungStatus.Size = new Size(124, 21);
        labelAusschreibungStatus.TabIndex = 12;
        labelAusschreibungStatus.Text = "Aus_Status";
        labelAusschreibungStatus.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 4;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanel.Controls.Add(buttonStatusKostenkontrolle, 2, 5);
        tableLayoutPanel.Controls.Add(buttonStatusAbrechnung, 2, 4);
        tableLayoutPanel.Controls.Add(buttonStatusPreisspiegel, 2, 3);
        tableLayoutPanel.Controls.Add(buttonStatusKostenschaetzung, 2, 2);
        tableLayoutPanel.Controls.Add(buttonStatusAngebotslegung, 2, 1);
        tableLayoutPanel.Controls.Add(buttonBaukoordination, 1, 6);
        tableLayoutPanel.Controls.Add(labelAusschreibung, 0, 0);
        tableLayoutPanel.Controls.Add(tableLayoutPanelActionBar, 0, 9);
        tableLayoutPanel.Controls.Add(labelAbrechnungStatus, 3, 4);
        tableLayoutPanel.Controls.Add(labelAngebotslegung, 0, 1);
        tableLayoutPanel.Controls.Add(labelPreisspiegelStatus, 3, 3);
        tableLayoutPanel.Controls.Add(labelKostenschaetzung, 0, 2);
        tableLayoutPanel.Controls.Add(labelKostenschaetzungStatus, 3, 2);
        tableLayoutPanel.Controls.Add(labelPreisspiegel, 0, 3);
        tableLayoutPanel.Controls.Add(labelAngebotslegungStatus, 3, 1);
        tableLayoutPanel.Controls.Add(labelAbrechnung, 0, 4);
        tableLayoutPanel.Controls.Add(labelAusschreibungStatus, 3, 0);
        tableLayoutPanel.Controls.Add(buttonAusschreibung, 1, 0);
        tableLayoutPanel.Controls.Add(buttonAnbotlegung, 1, 1);
        tableLayoutPanel.Controls.Add(buttonKostenschaetzung, 1, 2);
        tableLayoutPanel.Controls.Add(buttonAbrechnung, 1, 4);
        tableLayoutPanel.Controls.Add(buttonPreisspiegel, 1, 3);
        tableLayoutPanel.Controls.Add(labelBaukoordination, 0, 6);
        tableLayoutPanel.Controls.Add(labelMengenberechnung, 0, 7);
        tableLayoutPanel.Controls.Add(labelKostenkontrolle, 0, 5);
        tableLayoutPanel.Controls.Add(labelKostenkontrolleStatus, 3, 5);
        tableLayoutPanel.Controls.Add(buttonKostenkontrolle, 1, 5);
        tableLayoutPanel.Controls.Add(buttonMengenberechnung, 1, 7);
        tableLayoutPanel.Controls.Add(buttonStatusAusschreibung, 2, 0);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 10;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.Size = new Size(420, 273);
        tableLayoutPanel.TabIndex = 17;
        // 
        // buttonBaukoordination
        // 
        buttonBaukoordination.Location = new Point(163, 165);
        buttonBaukoordination.Name = "buttonBaukoordination";
        buttonBaukoordination.Role = ButtonRole.Secondary;
        buttonBaukoordination.Anchor = AnchorStyles.Left;
        buttonBaukoordination.TabIndex = 24;
        buttonBaukoordination.Text = "Baukoordination";
        buttonBaukoordination.UseVisualStyleBackColor = true;
        buttonBaukoordination.Click += Module_ButtonClick;
        // 
        // tableLayoutPanelActionBar
        // 
        tableLayoutPanelActionBar.ColumnCount = 2;
        tableLayoutPanel.SetColumnSpan(tableLayoutPanelActionBar, 4);
        tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146F));
        tableLayoutPanelActionBar.Controls.Add(buttonLeaveProgram, 1, 0);
        tableLayoutPanelActionBar.Controls.Add(buttonRefresh, 0, 0);
        tableLayoutPanelActionBar.Dock = DockStyle.Fill;
        tableLayoutPanelActionBar.Location = new Point(0, 243);
        tableLayoutPanelActionBar.Margin = new Padding(0);
        tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
        tableLayoutPanelActionBar.RowCount = 1;
        tableLayoutPanelActionBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelActionBar.Size = new Size(420, 30);
        tableLayoutPanelActionBar.TabIndex = 18;
        // 
        // labelBaukoordination
        // 
        labelBaukoordination.AutoSize = true;
        labelBaukoordination.Dock = DockStyle.Fill;
        labelBaukoordination.Location = new Point(3, 162);
        labelBaukoordination.Name = "labelBaukoordination";
        labelBaukoordination.Size = new Size(154, 27);
        labelBaukoordination.TabIndex = 19;
        labelBaukoordination.Text = "Baukoordination";
        labelBaukoordination.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // labelMengenberechnung
        // 
        labelMengenberechnung.AutoSize = true;
        labelMengenberechnung.Dock = DockStyle.Fill;
        labelMengenberechnung.Location = new Point(3, 189);
        labelMengenberechnung.Name = "labelMengenberechnung";
        labelMengenberechnung.Size = new Size(154, 27);
        labelMengenberechnung.TabIndex = 20;
        labelMengenberechnung.Text = "Mengenberechnung";
        labelMengenberechnung.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // labelKostenkontrolle
        // 
        labelKostenkontrolle.AutoSize = true;
        labelKostenkontrolle.Dock = DockStyle.Fill;
        labelKostenkontrolle.Location = new Point(3, 138);
        labelKostenkontrolle.Margin = new Padding(3);
        labelKostenkontrolle.Name = "labelKostenkontrolle";
        labelKostenkontrolle.Size = new Size(154, 21);
        labelKostenkontrolle.TabIndex = 21;
        labelKostenkontrolle.Text = "Kostenkontrolle";
        labelKostenkontrolle.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // labelKostenkontrolleStatus
        // 
        labelKostenkontrolleStatus.AutoSize = true;
        labelKostenkontrolleStatus.Dock = DockStyle.Fill;
        labelKostenkontrolleStatus.Location = new Point(293, 138);
        labelKostenkontrolleStatus.Margin = new Padding(3);
        labelKostenkontrolleStatus.Name = "labelKostenkontrolleStatus";
        labelKostenkontrolleStatus.Size = new Size(124, 21);
        labelKostenkontrolleStatus.TabIndex = 22;
        labelKostenkontrolleStatus.Text = "KK_Status";
        labelKostenkontrolleStatus.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // buttonKostenkontrolle
        // 
        buttonKostenkontrolle.Location = new Point(163, 138);
        buttonKostenkontrolle.Name = "buttonKostenkontrolle";
        buttonKostenkontrolle.Role = ButtonRole.Secondary;
        buttonKostenkontrolle.Anchor = AnchorStyles.Left;
        buttonKostenkontrolle.TabIndex = 23;
        buttonKostenkontrolle.Text = "Kostenkontrolle";
        buttonKostenkontrolle.UseVisualStyleBackColor = true;
        buttonKostenkontrolle.Click += Module_ButtonClick;
        // 
        // buttonMengenberechnung
        // 
        buttonMengenberechnung.Location = new Point(163, 192);
        buttonMengenberechnung.Name = "buttonMengenberechnung";
        buttonMengenberechnung.Role = ButtonRole.CommandWide;
        buttonMengenberechnung.Anchor = AnchorStyles.Left;
        buttonMengenberechnung.TabIndex = 25;
        buttonMengenberechnung.Text = "Mengenberechnung";
        buttonMengenberechnung.UseVisualStyleBackColor = true;
        buttonMengenberechnung.Click += Module_ButtonClick;
        // 
        // buttonStatusAusschreibung
        // 
        buttonStatusAusschreibung.Image = (Image)resources.GetObject("buttonStatusAusschreibung.Image");
        buttonStatusAusschreibung.Location = new Point(267, 1);
        buttonStatusAusschreibung.Margin = new Padding(1);
        buttonStatusAusschreibung.Name = "buttonStatusAusschreibung";
        buttonStatusAusschreibung.Role = ButtonRole.Icon;
        buttonStatusAusschreibung.TabIndex = 26;
        buttonStatusAusschreibung.UseVisualStyleBackColor = true;
        buttonStatusAusschreibung.Click += buttonStatus_Click;
        // 
        // buttonStatusAngebotslegung
        // 
        buttonStatusAngebotslegung.Image = (Image)resources.GetObject("buttonStatusAngebotslegung.Image");
        buttonStatusAngebotslegung.Location = new Point(267, 28);
        buttonStatusAngebotslegung.Margin = new Padding(1);
        buttonStatusAngebotslegung.Name = "buttonStatusAngebotslegung";
        buttonStatusAngebotslegung.Role = ButtonRole.Icon;
        buttonStatusAngebotslegung.TabIndex = 27;
        buttonStatusAngebotslegung.UseVisualStyleBackColor = true;
        buttonStatusAngebotslegung.Click += buttonStatus_Click;
        // 
        // buttonStatusKostenschaetzung
        // 
        buttonStatusKostenschaetzung.Image = (Image)resources.GetObject("buttonStatusKostenschaetzung.Image");
        buttonStatusKostenschaetzung.Location = new Point(267, 55);
        buttonStatusKostenschaetzung.Margin = new Padding(1);
        buttonStatusKostenschaetzung.Name = "buttonStatusKostenschaetzung";
        buttonStatusKostenschaetzung.Role = ButtonRole.Icon;
        buttonStatusKostenschaetzung.TabIndex = 28;
        buttonStatusKostenschaetzung.UseVisualStyleBackColor = true;
        buttonStatusKostenschaetzung.Click += buttonStatus_Click;
        // 
        // buttonStatusPreisspiegel
        // 
        buttonStatusPreisspiegel.Image = (Image)resources.GetObject("buttonStatusPreisspiegel.Image");
        buttonStatusPreisspiegel.Location = new Point(267, 82);
        buttonStatusPreisspiegel.Margin = new Padding(1);
        buttonStatusPreisspiegel.Name = "buttonStatusPreisspiegel";
        buttonStatusPreisspiegel.Role = ButtonRole.Icon;
        buttonStatusPreisspiegel.TabIndex = 29;
        buttonStatusPreisspiegel.UseVisualStyleBackColor = true;
        buttonStatusPreisspiegel.Click += buttonStatus_Click;
        // 
        // buttonStatusAbrechnung
        // 
        buttonStatusAbrechnung.Image = (Image)resources.GetObject("buttonStatusAbrechnung.Image");
        buttonStatusAbrechnung.Location = new Point(267, 109);
        buttonStatusAbrechnung.Margin = new Padding(1);
        buttonStatusAbrechnung.Name = "buttonStatusAbrechnung";
        buttonStatusAbrechnung.Role = ButtonRole.Icon;
        buttonStatusAbrechnung.TabIndex = 30;
        buttonStatusAbrechnung.UseVisualStyleBackColor = true;
        buttonStatusAbrechnung.Click += buttonStatus_Click;
        // 
        // buttonStatusKostenkontrolle
        // 
        buttonStatusKostenkontrolle.Image = (Image)resources.GetObject("buttonStatusKostenkontrolle.Image");
        buttonStatusKostenkontrolle.Location = new Point(267, 136);
        buttonStatusKostenkontrolle.Margin = new Padding(1);
        buttonStatusKostenkontrolle.Name = "buttonStatusKostenkontrolle";
        buttonStatusKostenkontrolle.Role = ButtonRole.Icon;
        buttonStatusKostenkontrolle.TabIndex = 31;
        buttonStatusKostenkontrolle.UseVisualStyleBackColor = true;
        buttonStatusKostenkontrolle.Click += buttonStatus_Click;
        // 
        // FormLicense
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(420, 273);
        ControlBox = false;
        Controls.Add(tableLayoutPanel);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FormLicense";
        Text = "Kann Zielmodul nicht lizenzieren ...";
        TopMost = true;
        FormClosing += FormLicence_FormClosing;
        FormClosed += FormLicence_FormClosed;
        Load += FormLicence_Load;
        Shown += FormLicence_Shown;
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        tableLayoutPanelActionBar.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion

    #region Events

    /// <summary>
    /// signalisiert das beendens des Programms
    /// </summary>
    public event EventHandler<LeaveApplicationEventArgs> LeaveApplication;

    /// <summary>
    /// signalisiert, daß ein Modul gewechselt wird
    /// </summary>
    public event EventHandler<EventArgsTypedUpdate<ProgramModule>> ModuleSwitch;

    #endregion
}
