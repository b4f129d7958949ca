/*
 * Loads the IDS file at the given path when the form opens and shows its text read-only. On Okay
 * it copies the chosen mode into Append and returns DialogResult.OK, so callers then read Data and
 * Append.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc.Ids;
using LanbeVio.Logics.Ifc.Ids;
using LanbeVio.UiControls;

using System.Windows.Forms;

namespace AVALibrary.Ifc.Ids
{
	public partial class FormIdsFileAddAppend : AvaForm
	{
		public LanbeVio.DataTypes.Ifc.Ids.Ids Data;
		public bool Append;
		private readonly string _filePath;

		public FormIdsFileAddAppend(DataControl dc, string filePath, bool append) : base(dc, null, false)
		{
			_filePath = filePath;
			Append = append;
			InitializeComponent();
		}

		private void FormIdsFileAddAppend_Load(object sender, System.EventArgs e)
		{
			radioButtonAppend.Checked = Append;
			AvaError error = new("IDS-Datei laden");
			try
			{
				Data = IdsXmlHandler.Load(_filePath, error);
			}
			catch (System.Exception ex)
			{
				error.OnError(ex, "", true);
			}
			// If this returns false, the form closes at once and DialogResult is never set to OK.
			if (!error.ShowReportWhenError(Dc, "Fehler beim Laden der IDS-Datei", true))
			{
				Close();
				return;
			}

			// A null Data leaves the box empty.
			textBoxContent.Text = Data?.ToString() ?? "";
		}

		private void buttonOkay_Click(object sender, System.EventArgs e)
		{
			Append = radioButtonAppend.Checked;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
