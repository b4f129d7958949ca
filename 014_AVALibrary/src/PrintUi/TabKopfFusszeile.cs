using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.UiControls;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations;
using LanbeVio.DataTypes.Pos.Text.Image;
using AVALibrary.RichTextEdit;

namespace AVALibrary.PrintUi
{
    public partial class TabKopfFusszeile : AvaUserControl
    {
        /// <summary>
        /// Raised only by the auto-fill check box when it is switched on, after the current values
        /// have been saved into _hfi.
        /// </summary>
        public event EventHandler UpdateHeader2;

        private LanbeVio.DataControl _dc;

        /// <summary>
        /// _currentLogo holds whichever logo field was current when a logo button was clicked;
        /// HandleLogoChange compares it by reference to decide which slot the new image fills.
        /// </summary>
        private ImageAttributes _currentLogo = null, _logoHeader = null, _logoFooter = null;
        private HeaderFooterInfo _hfi;

        /// <summary>
        /// Controls that UpdateContent detaches from the table and SetHeaderTextblock attaches
        /// again.
        /// </summary>
        private readonly Control[] _tbControls;

        public TabKopfFusszeile()
        {
            InitializeComponent();
            _tbControls = new Control[] { headerTextblockControl1 };
        }

        public void SetForm(DataControl dc, HeaderFooterInfo hfi, bool autoFillVisible, AvaError ae)
        {
            _hfi = hfi;
            _dc = dc;
            UpdateContent(hfi, ae);
            checkBoxHeader2AutomaticShort.Visible = autoFillVisible;
            // Set after UpdateContent has assigned _hfi, because checking the box fires
            // CheckedChanged, which writes into _hfi and raises UpdateHeader2; it is checked only
            // when the stored flag is set and the box is visible.
            checkBoxHeader2AutomaticShort.Checked = hfi.AutoFillHeader2 && autoFillVisible;
        }

        public void SetHeaderTextblock(HeaderTextblockInfo hti)
        {
            // Re-adds the text block control, so it stays hidden after each UpdateContent until
            // this method runs again.
            foreach (var c in _tbControls)
            {
                tableLayoutPanel1.Controls.Add(c);
            }
            headerTextblockControl1.SetControl(hti, _dc.Config.Srs.TextblockInfo);
        }


        public void SaveForm(HeaderFooterInfo hfi)
        {
            _hfi = hfi;
            hfi.Kopfzeile1 = textBoxKopfzeile1.Text;
            hfi.Kopfzeile2 = textBoxKopfzeile2.Text;
            hfi.Fusszeile1 = textBoxFusszeile1.Text;
            hfi.Fusszeile2 = textBoxFusszeile2.Text;
            // A removed logo is an empty ImageAttributes, not null, so removal is still written
            // back; a null field leaves the stored logo untouched.
            if( _logoHeader is not null )
                hfi.LogoHeader = _logoHeader;
            if( _logoFooter is not null )
                hfi.LogoFooter = _logoFooter;
            hfi.FactorOffsetFooter = textBoxFactorFooterOffset.DecimalValue;
            hfi.AutoFillHeader2 = checkBoxHeader2AutomaticShort.Checked;
        }

        public void SaveHeaderTextblock(HeaderTextblockInfo hti)
        {
            headerTextblockControl1.SaveControl(hti);
        }

        #region Logo

        private void HandleLogoChange(object sender, ImageAttributeEventArgs e)
        {
            // An empty source leaves previews, paths and fields unchanged.
            if (string.IsNullOrEmpty(e.Tia.Source))
                return;
            Image image = null;
            try
            {
                // Copying into a new Bitmap lets both streams be disposed, since an image from
                // Image.FromStream needs its stream kept open; the file is therefore not held
                // open.
                using (var fs = new System.IO.FileStream(e.Tia.Source, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                using (var img = Image.FromStream(fs))
                    image = new Bitmap(img);
            }
            catch
            {
                FormUtils.ShowMessageBoxWarning("Laden des Bildes fehlgeschlagen!");
            }
            // A failed load has already warned the user, so the current logo state stays as it
            // was.
            if (image is null)
                return;

            // Routes by reference identity: the field that matches the snapshot taken in
            // buttonLogo_Click receives the image, its attributes and its path.
            if (_currentLogo == _logoHeader)
            {
                pictureBoxLogoHeader.Image = image;
                _logoHeader = e.Tia;
                textBoxLogoPathHeader.Text = e.Tia.Source;
                buttonRemoveLogoHeader.Visible = true;
            }
            else if (_currentLogo == _logoFooter)
            {
                pictureBoxLogoFooter.Image = image;
                _logoFooter = e.Tia;
                textBoxLogoPathFooter.Text = e.Tia.Source;
                buttonRemoveLogoFooter.Visible = true;
                textBoxFactorFooterOffset.Enabled = true;
            }
        }

        private void buttonLogo_Click(object sender, EventArgs e)
        {
            // Reset first, so a sender that is neither logo button leaves the dialog with no
            // preset.
            _currentLogo = null;
            if (sender == buttonLogoHeader)
                _currentLogo = _logoHeader;
            if (sender == buttonLogoFooter)
                _currentLogo = _logoFooter;

            var ae = new AvaError("Bild einfügen");
            using (var fin = new FormImageAttributes(_dc, _currentLogo, _dc.ConfigSys.PathTemplates))
            {
                // The handler is attached before ShowDialog, so HandleLogoChange runs while the
                // modal dialog is still open.
                fin.UpdateImageAttributes += HandleLogoChange;
                fin.ShowDialog();
            }
            ae.ShowReportMessages(_dc, "Bild einfügen", "Fehler beim Bild einfügen");
        }

        private void buttonRemoveLogoHeader_Click(object sender, EventArgs e)
        {
            // An empty ImageAttributes rather than null, so SaveForm stores the removal.
            _logoHeader = new ImageAttributes();
            pictureBoxLogoHeader.Image = null;
            textBoxLogoPathHeader.Text = "";
            buttonRemoveLogoHeader.Visible = false;
        }
        private void buttonRemoveLogoFooter_Click(object sender, EventArgs e)
        {
            _logoFooter = new ImageAttributes();
            pictureBoxLogoFooter.Image = null;
            textBoxLogoPathFooter.Text = "";
            buttonRemoveLogoFooter.Visible = false;
            // The footer offset factor can be edited only while a footer logo is present.
            textBoxFactorFooterOffset.Enabled = false;
        }

        private void checkBoxHeader2Automatic_CheckedChanged(object sender, EventArgs e)
        {
            textBoxKopfzeile2.Enabled = !checkBoxHeader2AutomaticShort.Checked;
            _hfi.AutoFillHeader2 = checkBoxHeader2AutomaticShort.Checked;
            if (!textBoxKopfzeile2.Enabled)
            {
                SaveForm(_hfi);
                UpdateHeader2?.Invoke(this, new EventArgs());
            }
        }

        #endregion

        public void UpdateContent(HeaderFooterInfo hfi, AvaError ae)
        {
            _hfi = hfi;
            _logoHeader = hfi.LogoHeader;
            _logoFooter = hfi.LogoFooter;
            textBoxKopfzeile1.Text = hfi.Kopfzeile1;
            textBoxKopfzeile2.Text = hfi.Kopfzeile2;
            textBoxFusszeile1.Text = hfi.Fusszeile1;
            textBoxFusszeile2.Text = hfi.Fusszeile2;
            // Hides the text block control until SetHeaderTextblock adds it back.
            foreach (var c in _tbControls)
            {
                tableLayoutPanel1.Controls.Remove(c);
            }
            try
            {
                // Load failures go into ae instead of being thrown, so the footer logo and offset
                // are still processed; if the file is not found, the preview, path and remove
                // button are left as they were.
                if (FileHandler.FileExistsWithTimeOut(_logoHeader.Source, 300))
                {
                    using (var fs = new System.IO.FileStream(_logoHeader.Source, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    using (var img = Image.FromStream(fs))
                        pictureBoxLogoHeader.Image = new Bitmap(img);
                    textBoxLogoPathHeader.Text = _logoHeader.Source;
                    buttonRemoveLogoHeader.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ae.OnError(_logoHeader.Source, ErrorType.Error, ex.Message, System.Array.Empty<object>());
            }
            try
            {
                if (FileHandler.FileExistsWithTimeOut(_logoFooter.Source, 300))
                {
                    using (var fs = new System.IO.FileStream(_logoFooter.Source, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    using (var img = Image.FromStream(fs))
                        pictureBoxLogoFooter.Image = new Bitmap(img);
                    textBoxLogoPathFooter.Text = _logoFooter.Source;
                    buttonRemoveLogoFooter.Visible = true;
                    textBoxFactorFooterOffset.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ae.OnError(_logoFooter.Source, ErrorType.Error, ex.Message, System.Array.Empty<object>());
            }
            // Assigned whether or not a footer logo was loaded.
            textBoxFactorFooterOffset.DecimalValue = hfi.FactorOffsetFooter;
        }
    }
}
