using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Pos;
using LanbeVio.External.Eurobau;
using LanbeVio.FileOperations.Internal.Kalkulation;
using LanbeVio.UiControls;
using AVAKalkulation.K7;
using static AVAKalkulation.Import.LogicImport;

namespace AVAKalkulation.Import
{
    /// <summary>
    /// Import of calculation lines from the Eurobau online database (its address is the setting
    /// of EurobauWebService): the lines of the database's positions are listed, those of the
    /// target position's text first; the ticked lines are handed to the caller. When the service
    /// gives no answer, the form says so.
    /// </summary>
    public class FormEurobauImport : AvaForm
    {
        public enum Mode
        {
            K7Import
        }

        private readonly EurobauHandler _eh;
        private readonly KalkulationData _cd;
        private readonly Mode _mode;
        private readonly CalcImportControl calcImportControl;
        private readonly Label labelState;
        private readonly RadioButton radioInsert;

        /// <summary>
        /// Raised with the ticked lines when the user takes them over.
        /// </summary>
        public event EventHandler<CalcImportEventArgs>? CalcImport;

        public FormEurobauImport(DataControl dc, EurobauHandler eh, KalkulationData cd, Mode mode)
            : base(dc)
        {
            _eh = eh;
            _cd = cd;
            _mode = mode;
            Text = "Kalkulationszeilen von eurobau.com";
            Size = new Size(1100, 700);
            StartPosition = FormStartPosition.CenterParent;

            labelState = new Label { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(3) };
            calcImportControl = new CalcImportControl { Dock = DockStyle.Fill };
            calcImportControl.InitControl(dc, eh, ImportFunction.EurobauK7);

            radioInsert = new RadioButton { Text = "Einfügen", Checked = true, AutoSize = true };
            var radioReplace = new RadioButton { Text = "Ersetzen", AutoSize = true };
            var buttonImport = new Button { Text = "Übernehmen", AutoSize = true };
            var buttonClose = new Button { Text = "Schließen", AutoSize = true, DialogResult = DialogResult.Cancel };
            buttonImport.Click += (_, _) => Import();
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            bottom.Controls.Add(buttonClose);
            bottom.Controls.Add(buttonImport);
            bottom.Controls.Add(radioReplace);
            bottom.Controls.Add(radioInsert);
            CancelButton = buttonClose;

            Controls.Add(calcImportControl);
            Controls.Add(labelState);
            Controls.Add(bottom);
        }

        /// <summary>
        /// Fetches the database's lines for the LB of the target position and selects the
        /// position of the same text. Errors (no such LB, no answer from the service) go to ae.
        /// </summary>
        public void GetK7Pos(Position target, AvaError ae)
        {
            var lbVersion = _eh.FromLbKenndaten(target.Leistungsbuch);
            if (lbVersion == null)
            {
                ae.OnError("eurobau.com", ErrorType.Error, "Es wurde kein passendes LB {0}/{1} in der Datenbank gefunden!",
                    target.Leistungsbuch?.Kenndaten.LbKennung, target.Leistungsbuch?.Kenndaten.VersionsNummer);
                return;
            }

            try
            {
                if (_eh.Data == null || lbVersion.ToString() != _eh.Data.LbVersionString)
                    Task.Run(() => _eh.LoadData(_eh.Data?.DataVersionString, lbVersion.ToString(), ae)).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                ae.OnError("eurobau.com", ErrorType.Error, "Der Dienst {0} gibt keine Antwort: {1}", EurobauWebService.ServerAddress, ex.Message);
            }

            if (_eh.Data == null || !ae.IsSuccessful())
            {
                labelState.Text = "Der Dienst " + EurobauWebService.ServerAddress + " gibt keine Antwort.";
                return;
            }

            calcImportControl.SetDataGridMain(_cd);
            calcImportControl.SelectSourcePosition(target.TextIndexWithoutLb);
            labelState.Text = "Zielposition: " + target.PrintPosNumber(false, "Z", false) + " " + target.Stichwort;
        }

        private void Import()
        {
            var selected = calcImportControl.SelectedInSourceOrder;
            if (selected.Count == 0)
            {
                FormUtils.ShowMessageBoxWarning("Es sind keine Kalkulationszeilen gewählt!");
                return;
            }

            CalcImport?.Invoke(this, new CalcImportEventArgs
            {
                Function = ImportFunction.EurobauK7,
                SelectedItems = selected,
                SourceUnits = calcImportControl.SelectedSourceUnits,
                K7InsertMode = radioInsert.Checked ? K7InsertMode.Insert : K7InsertMode.Replace,
                UsedKalkulationData = _cd,
                FromAiSuggestion = calcImportControl.FromAiSuggestion
            });
        }
    }
}
