/*
 * Edits the general data of a GAEB export. SetForm must run before SaveForm or the button, since
 * it stores the export parameters' Kenndaten that they all use. SetForm fills the code, name, date
 * and extra-text controls from that object and validates them. SaveForm writes the control values
 * back into that same object.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.RichEdit;
using AVALibrary.RichTextEdit;

namespace AVALibrary.ExchangeUi.DataRecording.Gaeb;


public partial class X83GaebXml32 : AvaExportDataRecordingControl
{
	private LvKenndaten _lvKenndaten;

	public X83GaebXml32()
	{
		this.InitializeComponent();
		// Keeps only the first tab page. The other five pages, including the note editor, are
		// removed from the control.
		var tPage = tabControl.TabPages[0];
		tabControl.TabPages.Clear();
		tabControl.TabPages.Add(tPage);
	}

	public override void SetForm(ExportSpecificUi eid)
	{
		_lvKenndaten = eid.ParamsLv.Kenndaten;
		SetFormAllgemein();
	}

	public override void SaveForm()
	{
		SaveFormAllgemein();
	}

	public override bool HasError()
	{
		return false;
	}

	private void SetFormAllgemein()
	{
		//tabPageAllgemein
		textBoxLvCode.Text = _lvKenndaten.GaebData.LvName;
		textBoxLvBezeichnung.Text = _lvKenndaten.GaebData.LvBezeichnung;
		dateTimePickerLvDate.Value = _lvKenndaten.BearbeitungsstandDate.ToDateTime();
		textBoxLvZusatzinfo.Text = (string)_lvKenndaten.GaebData.ZusatzText;

		// Calling the handlers directly validates the loaded values, so error marks show before
		// the user types anything.
		textBoxLvBezeichnung_UserInputChanged(textBoxLvBezeichnung, EventArgs.Empty);
		textBoxLvCode_UserInputChanged(textBoxLvCode, EventArgs.Empty);
	}

	private void SaveFormAllgemein()
	{
		//tabPageAllgemein
		_lvKenndaten.GaebData.LvName = textBoxLvCode.Text;
		_lvKenndaten.GaebData.LvBezeichnung = textBoxLvBezeichnung.Text;
		_lvKenndaten.BearbeitungsstandDate = new AvaDateTime(dateTimePickerLvDate.Value);
		_lvKenndaten.GaebData.ZusatzText = (LargeString)textBoxLvZusatzinfo.Text;
	}

	private void buttonProjectData_Click(object sender, EventArgs e)
	{
		// Nothing happens when no handler is subscribed.
		CallGaebProjektdaten?.Invoke(this, new EventArgsTyped<LvKenndaten>(_lvKenndaten));
	}

	private void textBoxLvBezeichnung_UserInputChanged(object sender, EventArgs e)
	{
		// SetFormAllgemein passes the box itself as sender.
		var tBox = (TextBox)sender;
		avaErrorProvider.SetError(tBox, GaebValidator.CheckLvBezeichnung(tBox.Text, false, ""));
	}

	private void textBoxLvCode_UserInputChanged(object sender, EventArgs e)
	{
		var tBox = (TextBox)sender;
		avaErrorProvider.SetError(tBox, GaebValidator.CheckLvName(tBox.Text));
	}
}
