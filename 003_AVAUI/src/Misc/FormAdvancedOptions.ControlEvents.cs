/*
 * Event handlers for the advanced options dialog write user choices into _prgConfig, _sysConfig
 * and _projectConfig. A main-window font change is compared with the font in Dc.ConfigPrg to
 * decide whether the main form and the _lpAuswahl view need refreshing. The KeyDown and KeyUp
 * handlers keep held letter keys in boolean fields, so some checkboxes are enabled only while
 * particular key combinations are held. Holding H and L and pressing Space toggles hardlock
 * loading. Dispose also releases the font dialog.
 */
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;
using AVAUI.Misc.LueckenFormat;
using System;
using System.Windows.Forms;
using AVAUI.Properties;

namespace AVAUI.Misc
{
	public partial class FormAdvancedOptions : AvaForm
	{
		private void buttonFontMainWindows_Click(object sender, EventArgs e)
		{
			// A null result means no font was picked, and the setting is left as it was.
			var newFont = HandleFontSelection(_prgConfig.UiP.FMainWindow, false);
			if (newFont == null) return;

			_prgConfig.UiP.FMainWindow = newFont;
			// The hash keys compare the new font with the live configuration's font, so picking
			// the font that is already in use sets no refresh flags. The flags are only ever set
			// here, never cleared, so an earlier change stays flagged.
			var newFontKey = Md5Hasher.GenerateKey(_prgConfig.UiP.FMainWindow);
			var currentFontKey = Md5Hasher.GenerateKey(Dc.ConfigPrg.UiP.FMainWindow);
			if (newFontKey != currentFontKey){
				_mainFormNeedsUpdate = true;
				_lpAuswahlNeedsUpdate = true;
			}

			return;
		}

		private void buttonLueckenFormat_Click(object sender, EventArgs e)
		{
			using (var fDialog = new FormLueckenFormat(Dc, _prgConfig))
			{
				fDialog.ShowDialog();
			}
		}

		private void checkBoxTabHintergrund_CheckedChanged(object sender, EventArgs e)
		{
			colorPickEditHg.Enabled = checkBoxHgColor.Checked;
			colorPickEditOg.Enabled = checkBoxOgColor.Checked;
			colorPickEditLg.Enabled = checkBoxLgColor.Checked;
			colorPickEditUlg.Enabled = checkBoxUlgColor.Checked;
		}

		private void buttonFontLangtextWindows_Click(object sender, EventArgs e)
		{
			// The long-text font is stored without comparing it to the live font, so no refresh
			// flag is raised.
			var newFont = HandleFontSelection(_prgConfig.UiP.FLangtext, true);
			if (newFont == null) return;
			_prgConfig.UiP.FLangtext = newFont;
		}

		private void FormAdvancedOptions_KeyDown(object sender, KeyEventArgs e)
		{
			// A is tested in its own if, so it is recorded even when it falls through to the
			// else-if chain below. Space toggles LoadHardlock only while H and L are both held.
			if (e.KeyCode == Keys.A)
				_aKeyPressed = true;
			if (e.KeyCode == Keys.S)
				_sKeyPressed = true;
			else if (e.KeyCode == Keys.T)
				_tKeyPressed = true;
			else if (e.KeyCode == Keys.H)
				_hKeyPressed = true;
			else if (e.KeyCode == Keys.L)
				_lKeyPressed = true;
			else if (e.KeyCode == Keys.Space)
				if (_hKeyPressed && _lKeyPressed)
				{
					//switch between loading hardlock or not
					_sysConfig.LoadHardlock = !_sysConfig.LoadHardlock;
					FormUtils.ShowMessageBoxInformation(string.Format(Resources.FormAdvancedOptions_LoadingHardlock, _sysConfig.LoadHardlock));
				}

			if (_tKeyPressed)
				if (_sKeyPressed)
				{
					// These two checkboxes stay enabled only while T and S are held together.
					// KeyUp disables them again once either key is released.
					checkBoxEditStandardPositions.Enabled = true;
					checkBoxEditStandardLbs.Enabled = true;
				}



			if (_aKeyPressed)
				if (_tKeyPressed)
				{
					// Enabled only while A and T are both held.
					checkBoxEnableEditClosedAz.Enabled = true;
				}
		}

		private void FormAdvancedOptions_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.A)
				_aKeyPressed = false;
			else if (e.KeyCode == Keys.S)
				_sKeyPressed = false;
			else if (e.KeyCode == Keys.T)
				_tKeyPressed = false;
			else if (e.KeyCode == Keys.H)
				_hKeyPressed = false;
			else if (e.KeyCode == Keys.L)
				_lKeyPressed = false;

			// After every release the held-key state is checked again, so releasing one key of a
			// pair disables that pair's checkboxes.
			if ((!_tKeyPressed) || (!_sKeyPressed))
			{
				checkBoxEditStandardPositions.Enabled = false;
				checkBoxEditStandardLbs.Enabled = false;
			}

			if ((!_aKeyPressed) || (!_tKeyPressed))
				checkBoxEnableEditClosedAz.Enabled = false;
		}

		private void radioButtonOutputPrint_CheckedChanged(object sender, EventArgs e)
		{
			// The chained assignment enables both the browse button and the path box only when the
			// custom-path option is checked.
			buttonOutputPathPrintSelect.Enabled = textBoxOutputPathPrintCustom.Enabled = radioButtonOutputPathPrintCustom.Checked;
		}

		private void radioButtonOutputDtr_CheckedChanged(object sender, EventArgs e)
		{
			buttonOutputPathDtrSelect.Enabled = textBoxOutputPathDtrCustom.Enabled = radioButtonOutputPathDtrCustom.Checked;
		}

		private void buttonOutputPathSelect_Click(object sender, EventArgs e)
		{
			if (folderBrowserDialogOutputPathSelect.ShowDialog() == DialogResult.OK)
			{
				textBoxOutputPathPrintCustom.Text = folderBrowserDialogOutputPathSelect.SelectedPath;
			}
		}
		private void buttonOutputPathDtrSelect_Click(object sender, EventArgs e)
		{
			if (folderBrowserDialogOutputPathSelect.ShowDialog() == DialogResult.OK)
			{
				textBoxOutputPathDtrCustom.Text = folderBrowserDialogOutputPathSelect.SelectedPath;
			}
		}
		
		private void buttonResetSpiegelAuswertungColWidths_Click(object sender, EventArgs e)
		{
			_projectConfig.Ssa.ResetColWidths();
		}

		private void CheckBoxClosedXmlApiCheckedChanged(object sender, EventArgs e)
		{

		}

		private void buttonResetWarnings_Click(object sender, EventArgs e)
		{
			// Both delete warnings are enabled again.
			_prgConfig.DisableMbPosDeleteWarning = false;
			_prgConfig.DisableAmBlPosDeleteWarning = false;

			FormUtils.ShowMessageBoxInformation("Warnungen zurückgesetzt!");
		}

		private void textBoxRoundMultiplier_UserInputChanged(object sender, EventArgs e)
		{
			// Rounds the entry up to the next power of ten between 0.01 and 10000, for example 0.5
			// becomes 1 and 250 becomes 1000. Anything above 1000 becomes 10000.
			if (textBoxRoundMultiplier.DecimalValue <= 0.01m)
			{
				textBoxRoundMultiplier.DecimalValue = 0.01m;
			}
			else if (textBoxRoundMultiplier.DecimalValue <= 0.1m)
			{
				textBoxRoundMultiplier.DecimalValue = 0.1m;
			}
			else if (textBoxRoundMultiplier.DecimalValue <= 1m)
			{
				textBoxRoundMultiplier.DecimalValue = 1m;
			}
			else if (textBoxRoundMultiplier.DecimalValue <= 10m)
			{
				textBoxRoundMultiplier.DecimalValue = 10m;
			}
			else if (textBoxRoundMultiplier.DecimalValue <= 100m)
			{
				textBoxRoundMultiplier.DecimalValue = 100m;
			}
			else if (textBoxRoundMultiplier.DecimalValue <= 1000m)
			{
				textBoxRoundMultiplier.DecimalValue = 1000m;
			}
			else
			{
				textBoxRoundMultiplier.DecimalValue = 10000m;
			}

			// The track bar shows the exponent of the snapped value, so 1000 gives 3 and 0.1 gives
			// -1.
			trackBarRoundTeilwert.Value = (int)Math.Log10((double)textBoxRoundMultiplier.DecimalValue);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				// The font dialog is released here together with the designer components.
				if (_fontDialog != null)
				{
					_fontDialog.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
