/*
 * Dialog for entering one price history entry for new, edit or copy use. The constructor works on
 * a copy of the given collection, and in Edit mode removes the edited entry from it, so the
 * duplicate check does not match the entry against itself. On Load the grid is first reduced to
 * the configured number of price shares and then filled from the initial entry. Every close writes
 * the fields into CurrentItem and validates it. Cancelling with changes asks whether to keep them;
 * in Edit mode the result is copied back into the passed entry.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.Properties;
using DialogResult = System.Windows.Forms.DialogResult;

namespace AVALibrary.PreistabelleUi;

public partial class FormPreisHistoryEntry : AvaForm
{
	public enum Mode
	{
		New,
		Edit,
		Copy
	}

	private readonly PreisHistory _initialItem;
	private readonly PreisanteileMode _paMode;
	private readonly Mode _mode;
	public PreisHistory CurrentItem;
	private readonly PreisHistoryCollection _phCol;

	private decimal _initialEinheitspreisIndex;

	public FormPreisHistoryEntry(DataControl dc, PreisHistory? ph, PreisHistoryCollection? phCol, Mode mode, PreisanteileMode paMode) : base(dc,
		"WsFormPreisHistoryEntry")
	{
		InitializeComponent();
		textBoxPa1.UserInputChanged += TextBoxOnUserInputChanged;
		textBoxPa2.UserInputChanged += TextBoxOnUserInputChanged;
		textBoxPa3.UserInputChanged += TextBoxOnUserInputChanged;
		_paMode = paMode;
		_mode = mode;
		_initialItem = ph ?? new PreisHistory { DataType = PreisHistory.Type.ManualInput };
		// The copy lets the edited entry be removed for validation without changing the caller's
		// collection.
		_phCol = (PreisHistoryCollection)phCol!.ItemCopy();
		if (mode == Mode.Edit) _phCol.Remove(ph!); // remove for Validation of doublettes
		// CurrentItem starts as a separate copy so FormClosing can compare it with _initialItem to
		// detect changes.
		CurrentItem = new PreisHistory(_initialItem);
	}

	private void TextBoxOnUserInputChanged(object? sender, EventArgs e)
	{
		// The unit price is the sum of the shares, e.g. 10.50 + 4.25 + 0 gives 14.75.
		textBoxEhPreis.DecimalValue = textBoxPa1.DecimalValue + textBoxPa2.DecimalValue + textBoxPa3.DecimalValue;
	}

	#region general

	private void FormPreisHistoryEntry_Load(object sender, EventArgs e)
	{
		SetLayoutPreisanteile();
		SetForm(_initialItem);
	}

	private void SetLayoutPreisanteile()
	{
		if (_paMode == PreisanteileMode.KeinePreisanteile)
		{
			// Without shares, the unit price moves up to row 3 and becomes editable, and rows 4
			// and 5 collapse to zero height.
			Control[] controlsToRemove = [textBoxPa1, labelPa1, textBoxPa2, labelPa2, textBoxPi2, labelPi2, textBoxPa3, labelPa3, textBoxPi3, labelPi3];
			foreach (var control in controlsToRemove) tableLayoutPanel.Controls.Remove(control);
			tableLayoutPanel.SetRow(labelEhPreis, 3);
			tableLayoutPanel.SetRow(textBoxEhPreis, 3);
			tableLayoutPanel.RowStyles[4].Height = tableLayoutPanel.RowStyles[5].Height = 0;
			labelPi1.Text = new ComponentResourceManager(typeof(FormPreisHistoryEntry)).GetString("labelPreisIndex.Text");

			textBoxEhPreis.ReadOnly = false;
			textBoxEhPreis.TabIndex = 5;
			textBoxPi1.TabIndex = 6;
		}
		else if (_paMode == PreisanteileMode.ZweiPreisanteile)
		{
			Control[] controlsToRemove = [textBoxPa3, labelPa3, textBoxPi3, labelPi3];
			foreach (var control in controlsToRemove) tableLayoutPanel.Controls.Remove(control);
			// Only row 5 is collapsed because the third share's row stays in the grid empty.
			tableLayoutPanel.RowStyles[5].Height = 0;
		}
	}

	private void SetForm(PreisHistory? ph)
	{
		if (ph is null) return;
		textBoxProject.Text = ph.ProjektName;
		textBoxLv.Text = ph.LvName;
		textBoxBieter.Text = ph.BieterName;
		dateTimePickerPreisDate.Value = ph.PreisDate.ToDateTime();
		textBoxPa1.DecimalValue = ph.Preis.GetPreisanteil(1, 2);
		textBoxPa2.DecimalValue = ph.Preis.GetPreisanteil(2, 2);
		textBoxPa3.DecimalValue = ph.Preis.GetPreisanteil(3, 2);
		textBoxEhPreis.DecimalValue = ph.Preis.Gesamtpreis;
		// With no shares one combined index is shown as the mean of the first two, e.g. 100 and
		// 110 give 105.
		textBoxPi1.DecimalValue = _paMode == PreisanteileMode.KeinePreisanteile ? (ph.PreisIndex[0] + ph.PreisIndex[1]) / 2 : ph.PreisIndex[0];
		// Kept so SaveForm can tell whether the user changed the averaged index.
		_initialEinheitspreisIndex = textBoxPi1.DecimalValue;
		textBoxPi2.DecimalValue = ph.PreisIndex[1];
		textBoxPi3.DecimalValue = ph.PreisIndex[2];
		textBoxMinPreisFaktor.DecimalValue = ph.MinPreisFactor;
	}

	private void SaveForm()
	{
		CurrentItem.ProjektName = textBoxProject.Text;
		CurrentItem.LvName = textBoxLv.Text;
		CurrentItem.BieterName = textBoxBieter.Text;
		CurrentItem.PreisDate = new AvaDateTime(dateTimePickerPreisDate.Value, false);
		CurrentItem.Preis.SetPreisanteil(1, textBoxPa1.DecimalValue);
		CurrentItem.Preis.SetPreisanteil(2, textBoxPa2.DecimalValue);
		CurrentItem.Preis.SetPreisanteil(3, textBoxPa3.DecimalValue);
		if (_paMode == PreisanteileMode.KeinePreisanteile)
		{
			CurrentItem.Preis.SetEinheitspreis(textBoxEhPreis.DecimalValue, null);
			// Both indices are overwritten only on a real change, so differing original values
			// such as 100 and 110 survive an untouched 105.
			if (textBoxPi1.DecimalValue != _initialEinheitspreisIndex)
				CurrentItem.PreisIndex[0] = CurrentItem.PreisIndex[1] = textBoxPi1.DecimalValue;
		}
		else
		{
			CurrentItem.PreisIndex[0] = textBoxPi1.DecimalValue;
			CurrentItem.PreisIndex[1] = textBoxPi2.DecimalValue;
			CurrentItem.PreisIndex[2] = textBoxPi3.DecimalValue;
		}
		CurrentItem.MinPreisFactor = textBoxMinPreisFaktor.DecimalValue;
	}

	private void buttonOkay_Click(object sender, EventArgs e)
	{
		// Setting OK before Close makes FormClosing skip the save prompt and accept the entry
		// after validation.
		DialogResult = DialogResult.OK;
		Close();
	}

	private void buttonCancel_Click(object sender, EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// A validation error closes silently on Cancel but otherwise shows a warning and keeps the
	/// dialog open.
	/// </summary>
	private void FormPreisHistoryEntry_FormClosing(object sender, FormClosingEventArgs e)
	{
		SaveForm();
		var validationError = Validator.CheckPreisHistoryEntry(CurrentItem, _phCol, "");
		if (!validationError.IsEmpty())
		{
			if (DialogResult == DialogResult.Cancel) return;
			FormUtils.ShowMessageBoxWarning(validationError.Message);
			e.Cancel = true;
			return;
		}
		if (!_initialItem.IsEqual(CurrentItem) && DialogResult == DialogResult.Cancel)
		{
			// Yes keeps the edits and falls through to OK, No restores the initial entry, and
			// Cancel keeps the dialog open.
			var dlgResult = AvaMessageBox.Show(Resources.Default_QSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
			if (dlgResult == DialogResult.Cancel)
			{
				e.Cancel = true;
				return;
			}
			if (dlgResult == DialogResult.No)
			{
				CurrentItem = _initialItem;
				return;
			}
		}
		// Edit mode writes the result into the object the caller passed in.
		if (_mode == Mode.Edit) _initialItem.Update(CurrentItem);
		DialogResult = DialogResult.OK;
	}
	#endregion // general
}
