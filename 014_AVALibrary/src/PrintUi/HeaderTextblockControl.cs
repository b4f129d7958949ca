/*
 * A user control that edits the left and right header text blocks, and where they print, held in a
 * HeaderTextblockInfo. SetControl copies an info object into the check boxes and text boxes, and
 * SaveControl writes them back into a caller-supplied object. The optional default object is the
 * source for loading and the target for saving a standard. Check-box handlers enable the matching
 * edit areas.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.Config;
using LanbeVio.DataTypes.Contact;
using System.Drawing;

namespace AVALibrary.PrintUi
{
	public partial class HeaderTextblockControl : LanbeVio.UiControls.AvaUserControl
	{

		public HeaderTextblockControl()
		{
			// Must run first, because the import buttons get their images here before those images
			// are registered for DPI scaling.
			InitializeComponent();

			// Button-Icons sind hart in px gesetzt (16x16) & bleiben bei hi-DPI sonst zu klein.
			DpiLayout.RegisterDpiAwareButtonImage(buttonImportLeft, buttonImportLeft.Image, null, new Size(16, 16));
			DpiLayout.RegisterDpiAwareButtonImage(buttonImportRight, buttonImportRight.Image, null, new Size(16, 16));
		}

		private HeaderTextblockInfo _htiDefault;
		public void SetControl(HeaderTextblockInfo hti, HeaderTextblockInfo htiDefault)
		{
			_htiDefault = htiDefault;
			// With no default, both standard buttons are hidden so neither click handler can pass
			// a null default.
			if (htiDefault == null)
				buttonSetStandard.Visible = buttonLoadStandard.Visible = false;

			SetControl(hti);
		}

		/// <summary>
		/// Adress-Quellen für die Import-Buttons. Import-Buttons werden nur angezeigt,
		/// wenn die jeweilige Adresse zugewiesen (nicht leer) ist.
		/// </summary>
		ContactInfoFirma _cfiLeft, _cfiRight;
		/// <summary>
		/// The import click handler reads these fields only through buttons made visible here.
		/// </summary>
		public void InitContactsImport(ContactInfoFirma cfiLeft, ContactInfoFirma cfiRight)
		{
			_cfiLeft = cfiLeft;
			_cfiRight = cfiRight;
			buttonImportLeft.Visible = _cfiLeft != null && !_cfiLeft.IsEmpty();
			buttonImportRight.Visible = _cfiRight != null && !_cfiRight.IsEmpty();
		}

		private void SetControl(HeaderTextblockInfo hti)
		{
			// Assigning Checked raises CheckedChanged when the value changes, so loading also
			// updates the Enabled state of the group box and text boxes.
			checkBoxTextblockAdressSummenblatt.Checked = hti.PrintOnSumSheet;
			checkBoxTextblockAdressRechnung.Checked = hti.PrintOnNormalPage;

			checkBoxAdressLeft.Checked = hti.PrintTextblockLeft;
			checkBoxAdressRight.Checked = hti.PrintTextblockRight;

			textBoxTextblockLeft.Lines = hti.HeaderTextblockLeft.ToArray();
			textBoxTextblockRight.Lines = hti.HeaderTextblockRight.ToArray();
		}

		/// <summary>
		/// Overwrites all six properties of the given object in place and returns nothing.
		/// </summary>
		public void SaveControl(HeaderTextblockInfo hti)
		{
			hti.PrintOnSumSheet = checkBoxTextblockAdressSummenblatt.Checked;
			hti.PrintOnNormalPage = checkBoxTextblockAdressRechnung.Checked;

			hti.PrintTextblockLeft = checkBoxAdressLeft.Checked;
			hti.PrintTextblockRight = checkBoxAdressRight.Checked;

			hti.HeaderTextblockLeft = textBoxTextblockLeft.Lines.ToList();
			hti.HeaderTextblockRight = textBoxTextblockRight.Lines.ToList();
		}

		private void checkBoxTextblockAdressSummenblatt_CheckedChanged(object sender, EventArgs e)
		{
			// Shared by both placement check boxes: the block area stays enabled while at least
			// one is checked.
			groupBoxTextblockAdresse.Enabled = checkBoxTextblockAdressSummenblatt.Checked ||
				checkBoxTextblockAdressRechnung.Checked;
		}

		private void checkBoxAdressLeft_CheckedChanged(object sender, EventArgs e)
		{
			textBoxTextblockLeft.Enabled = checkBoxAdressLeft.Checked;
		}

		private void checkBoxAdressRight_CheckedChanged(object sender, EventArgs e)
		{
			textBoxTextblockRight.Enabled = checkBoxAdressRight.Checked;
		}

		private void buttonLoadStandard_Click(object sender, EventArgs e)
		{
			SetControl(this._htiDefault);
		}

		private void buttonSetStandard_Click(object sender, EventArgs e)
		{
			SaveControl(this._htiDefault);
		}

		private void buttonImport_Click(object sender, EventArgs e)
		{
			// Import replaces the whole text of the matching box rather than appending to it.
			if (sender == buttonImportLeft)
				textBoxTextblockLeft.Text = _cfiLeft.ToRechnungHeaderTextblock(true, false, false, true, true, true);
			if (sender == buttonImportRight)
				textBoxTextblockRight.Text = _cfiRight.ToRechnungHeaderTextblock(true, false, false, true, true, true);
		}
	}
}
