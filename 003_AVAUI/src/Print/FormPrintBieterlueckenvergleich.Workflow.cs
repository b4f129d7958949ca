/*
 * Runs the print dialog's lifecycle. Loading fills the four tabs from the working copy `_dp`. The
 * preview button writes the tab state back into `_dp`, checks the page format, commits `_dp` to
 * the config, renders on a background task and opens a preview when the error report allows it.
 * Closing compares `_dp` with the committed copy and asks whether to save.
 */
using System.ComponentModel;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using AVAUI.Properties;

namespace AVAUI.Print;

partial class FormPrintBieterlueckenvergleich
{
	/// <summary>
	/// Reads a loading-step caption from the form's resources by key; the `!` assumes every key
	/// used here exists.
	/// </summary>
	private static string LoadingText(string key) =>
		new ComponentResourceManager(typeof(FormPrintBieterlueckenvergleich)).GetString(key)!;

	/// <summary>
	/// Every step gives its tab the same working copy `_dp` and error collector `_ae`, so errors
	/// from all tabs are reported together in the last step.
	/// </summary>
	protected override async Task LoadContentAsync(AvaLoadingContext loading)
	{
		await loading.RunUiStepAsync(LoadingText("LoadingSettings"), () =>
		{
			tabPrintBieterlueckenvergleich.SetForm(Dc, _dp!, _ae);
		});

		await loading.RunUiStepAsync(LoadingText("LoadingFormat"), () =>
		{
			tabFormatBieterlueckenvergleich.SetForm(Dc, _dp!, _ae);
		});

		await loading.RunUiStepAsync(LoadingText("LoadingPage"), () =>
		{
			tabSeitenformat.SetForm(Dc, _dp!, _ae);
		});

		await loading.RunUiStepAsync(LoadingText("LoadingTexts"), () =>
		{
			tabDrucktexte.SetForm(Dc, _dp!, _ae);
		});

		await loading.RunUiStepAsync(LoadingText("LoadingFinish"), () =>
		{
			AvaError.ShowReportWhenError(Dc, "Fehler beim Laden der Druckeinstellungen", _ae, true);
		});
	}

	protected override void OnFormClosed(FormClosedEventArgs e)
	{
		// Closing while still loading discards any pending text data of the print-texts tab.
		if (IsLoading)
			TabDrucktexte.CancelCommitData();

		base.OnFormClosed(e);
	}

	/// <summary>
	/// Copies control state into `_dp`; it must run before validating, committing or checking
	/// `IsDirty`.
	/// </summary>
	private void SaveForm()
	{
		tabPrintBieterlueckenvergleich.SaveForm(_dp!, _ae);
		tabFormatBieterlueckenvergleich.SaveForm(_dp!, _ae);
		tabSeitenformat.SaveForm(_dp!, _ae);
		tabDrucktexte.SaveForm(_dp!, _ae);
		// The variant group chosen on the content tab becomes the one printed.
		_currentVg = tabPrintBieterlueckenvergleich.CurrentVg;
	}

	private void CommitChanges()
	{
		TabDrucktexte.CommitData();

		// `_dpOrg` takes the committed object and `_dp` becomes a fresh copy, so later edits leave
		// the config untouched and `IsDirty` compares against what was saved.
		Dc.Config.DpBieterLueckenVergleich = _dp!;
		_dpOrg = _dp;
		_dp = new DruckParamsPositionLvBieterLueckenVergleich(_dp!);

		// The format tab is rebound to the new copy.
		tabFormatBieterlueckenvergleich.ReInit(_dp, _ae);
	}

	private async void buttonPdf_Click(object sender, EventArgs e)
	{
		// Blocks a second print while one is running.
		if (_lengthyOp != null)
		{
			FormUtils.ShowMessageBoxWarning("Operation bereits im Gange!");
			return;
		}

		SaveForm();

		if (!ValidateInput())
			return;

		CommitChanges();

		_lengthyOp = new LengthyOperation(Dc, _ae, "");
		_lengthyOp.Show();
		try
		{
			// Printing runs off the UI thread; exceptions are logged into `_ae`, so the report
			// below covers them.
			await Task.Run(() =>
			{
				PrintBieterlueckenvergleich();
			});
		}
		catch (Exception ex)
		{
			_ae.OnError(ex, "", true);
		}

		_lengthyOp.Close();
		_lengthyOp = null;

		if (AvaError.ShowReportWhenError(Dc, "Fehler beim Drucken des Bieterlückenvergleichs", _ae, true))
			_reportHandler.LaunchReportPreview("Bieterlückenvergleich");
	}

	private bool ValidateInput()
	{
		var aePrint = new AvaError("Druckeinstellungen");

		if (!_dp!.IsPageFormatValid())
			aePrint.OnError("Ausdruck Bieterlückenvergleich", ErrorType.Error, "Ungültiges Seitenformat!");

		if (!AvaError.ShowReportWhenError(Dc, "Probleme bei den Druckeinstellungen", aePrint, true))
			return false;

		return true;
	}

	private void buttonCancel_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void FormPrintMittelpreisDeviation_FormClosing(object? sender, FormClosingEventArgs e)
	{
		SaveForm();
		// Yes commits and No discards without committing; in both cases closing continues. Cancel
		// keeps the form open.
		if (IsDirty)
		{
			var result = AvaMessageBox.Show(AVAUI.Properties.Resources.QSaveChangesPrintOptions,
				ProductConfig.Instance.ProgramName,
				MessageBoxButtons.YesNoCancel);
			if (result == DialogResult.Yes)
				CommitChanges();
			else if (result == DialogResult.Cancel)
			{
				e.Cancel = true;
				return;
			}
		}

		TabDrucktexte.CancelCommitData();
	}
}
