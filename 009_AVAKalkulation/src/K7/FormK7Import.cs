/*
 * Lets the user pick K7 lines from another calculation file and pass them on for a target
 * position. The constructor builds a file-open bar, a CalcImportControl in K7 mode, and an
 * insert/replace choice. On Load the form shows the calculation it was given, or else asks for a
 * file. OpenFile loads an .ACD file, builds its position collection and shows it, and ShowData
 * opens the sheet whose text index matches the target first. Import collects the ticked lines and
 * raises K7LinesSelectedForImport; the form changes no calculation itself and stays open
 * afterwards.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.DataTypes.Pos;
using LanbeVio.External.Eurobau;
using LanbeVio.FileOperations.Internal.Kalkulation;
using LanbeVio.UiControls;
using static AVAKalkulation.Import.LogicImport;

namespace AVAKalkulation.K7
{
    /// <summary>
    /// Selective import of K7 lines from another calculation file (.ACD): the file's positions
    /// and their lines are listed; the ticked lines are handed to the caller for the target
    /// position, inserted or replacing its lines.
    /// </summary>
    public class FormK7Import : AvaForm
    {
        private readonly KalkulationData _cd;
        private readonly CalcImportControl calcImportControl;
        private readonly Label labelTarget;
        private readonly RadioButton radioInsert;
        /// <summary>
        /// Set by SetTargetPosition and null until then; while it is null, ShowData opens no sheet
        /// in the detail grid.
        /// </summary>
        private Position? _target;

        /// <summary>
        /// Raised with the ticked lines when the user inserts them.
        /// </summary>
        public event EventHandler<CalcImportEventArgs>? K7LinesSelectedForImport;

        /// <summary>
        /// The calculation the lines come from; the one handed in or the file loaded here.
        /// </summary>
        public KalkulationData? ImportedData { get; private set; }

        public FormK7Import(DataControl dc, EurobauHandler? eh, KalkulationData cd, KalkulationData? importedData)
            : base(dc)
        {
            _cd = cd;
            ImportedData = importedData;
            Text = "K7-Zeilen aus Kalkulationsdatei einfügen";
            Size = new Size(1100, 700);
            StartPosition = FormStartPosition.CenterParent;

            labelTarget = new Label { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(3) };
            var buttonOpen = new Button { Text = "Datei öffnen...", AutoSize = true };
            buttonOpen.Click += (_, _) => OpenFile();
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.Add(buttonOpen);

            calcImportControl = new CalcImportControl { Dock = DockStyle.Fill };
            // Runs the grid in K7-line mode, the same function that Import later stamps on the
            // event args.
            calcImportControl.InitControl(dc, eh!, ImportFunction.K7Data);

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

            // WinForms docks controls from the last added to the first, so the bottom bar and
            // labelTarget take their edges first, the button bar sits below the label, and the
            // grid fills what is left.
            Controls.Add(calcImportControl);
            Controls.Add(top);
            Controls.Add(labelTarget);
            Controls.Add(bottom);

            Load += (_, _) =>
            {
                // Runs on Load, so a target set after construction but before the form is shown is
                // already in _target when ShowData looks for the matching sheet; without data the
                // file dialog opens at once.
                if (ImportedData != null)
                    ShowData();
                else
                    OpenFile();
            };
        }

        /// <summary>
        /// The position the lines go to; its sheet in the imported file, if there is one, is shown.
        /// </summary>
        public void SetTargetPosition(Position target, AvaError ae)
        {
            _target = target;
            // A null target gives an empty label.
            labelTarget.Text = target == null
                ? ""
                : "Zielposition: " + target.PrintPosNumber(false, "Z", false) + " " + target.Stichwort;
            // Reports the errors collected in ae under the form's title; the target is stored
            // either way.
            ae.ShowReportWhenError(Dc, Text, false);
        }

        private void OpenFile()
        {
            using var ofd = new OpenFileDialog
            {
                Filter = Properties.Resources.FormCalcMain_FileFilterAcd,
                Title = Properties.Resources.FormCalcMain_AcdLoadTitle,
                InitialDirectory = Globals.PathProjects
            };
            if (ofd.ShowDialog(this) != DialogResult.OK)
                return;

            var ae = new AvaError(Properties.Resources.FormCalcMain_AcdLoadTitle);
            KalkulationData? data = null;
            // Only a successful load that yields data replaces ImportedData; on failure the file
            // shown before stays in the grid.
            if (FileHandler.LoadCalcFile(ofd.FileName, ref data, ae) && data != null)
            {
                // The position collection is built from the loaded data before anything shows it.
                data.Cp = CalcPositionsCol.InitPositionsColFromCalcData(data);
                ImportedData = data;
                ShowData();
            }
            // Runs after success as well, so problems collected during a load that still succeeded
            // are reported too.
            ae.ShowReportWhenError(Dc, Properties.Resources.CalcLoadedError, false);
        }

        private void ShowData()
        {
            if (ImportedData == null)
                return;
            calcImportControl.SetDataGridMain(ImportedData);

            // The sheet of the same text in the other file is shown first.
            var same = _target == null ? null : ImportedData.K7Col.FirstOrDefault(k7 => k7.TextIndex == _target.TextIndex);
            // If the other file has no sheet with this text index, the detail grid is left as it
            // was.
            if (same != null)
                calcImportControl.SetDataGridDetailK7Intern(same);
        }

        private void Import()
        {
            var selected = calcImportControl.SelectedInSourceOrder;
            if (selected.Count == 0)
            {
                FormUtils.ShowMessageBoxWarning("Es sind keine Kalkulationszeilen gewählt!");
                return;
            }

            // Without a subscriber nothing happens; the form stays open either way, so several
            // imports can be made in a row.
            K7LinesSelectedForImport?.Invoke(this, new CalcImportEventArgs
            {
                Function = ImportFunction.K7Data,
                SelectedItems = selected,
                K7InsertMode = radioInsert.Checked ? K7InsertMode.Insert : K7InsertMode.Replace,
                UsedKalkulationData = ImportedData
            });
        }
    }
}
