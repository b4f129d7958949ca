/*
 * Shows the entries of the AvaError passed in, in an error grid, and lets the user choose whether
 * to run auto-correction. The OK button closes the dialog with DialogResult.Yes. The no button is
 * the form's CancelButton and closes it with Cancel. The protocol button opens a report preview of
 * the same error list without closing the dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using System.Windows.Forms;
using LanbeVio.Logics;
using LanbeVio.UiControls.DataGrid;


namespace LanbeVio.FileOperations.Dtr
{
    public partial class FormExportAutoCorrection : AvaForm
    {

        private readonly AvaError _ae;

        public FormExportAutoCorrection(DataControl dc, AvaError ae) : base(dc)
        {
            _ae = ae;
            InitializeComponent();
        }


        private void FormExportAutoCorrection_Load(object sender, EventArgs e)
        {
            dataGridViewError.InitializeControl(Dc, Dc.ConfigPrg.UiP);
            // The warning icon is shown if any entry has type Error or Warning; a list holding
            // neither type gets the information icon.
            if (_ae.ErrorList.Count(ed => ed.Type == ErrorType.Error || ed.Type == ErrorType.Warning) == 0)
            {
                pictureBox1.Image = SystemIcons.Information.ToBitmap();
            }
            else
            {
                pictureBox1.Image = SystemIcons.Warning.ToBitmap();
            }
            dataGridViewError.SetErrorGrid(_ae.ErrorList.ToList<IErrorContent>());
        }

        private void buttonProtocol_Click(object sender, EventArgs e)
        {
            // TopMost is turned off so the report preview window can come in front of this dialog.
            TopMost = false;
            // This separate AvaError collects failures from building the report, so they are not
            // mixed into _ae, whose list is being printed.
            AvaError ae = new AvaError("Error-Report-Error");
            ReportHandler.LaunchReportPreview(Dc, ReportHandler.PrintErrorProtocol(Dc, "Fehlerprotokoll - " + _ae.Title, _ae.ErrorList.ToList<IErrorContent>(), Dc.Config, ae), "");
            if (!ae.IsSuccessful(false))
            {
                FormUtils.ShowMessageBoxError(ae.PrintToString());
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }
    }
}
