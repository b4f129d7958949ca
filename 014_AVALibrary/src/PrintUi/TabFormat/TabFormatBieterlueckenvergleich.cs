/*
 * Binds a print-parameter object of type DruckParamsPositionLvBieterLueckenVergleich to the tab's
 * controls. SetForm copies its values into the controls, and SaveForm writes them back. Both
 * reject any other DruckParams type with a fatal error. The start page is the exception: the text
 * box's change handler writes it straight into the same parameter object rather than waiting for
 * SaveForm. The constructor adds a position-number format control as an extra left-column row and
 * resizes that row whenever the control's required height changes.
 */
using LanbeVio;
using static LanbeVio.Config.Datatypes.PrintFormatObject;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.Reporting.Logics;
using LanbeVio.UiControls.FontDialog;
using AVALibrary.PrintUi.TabFormat.Components;
using AVALibrary.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace AVALibrary.PrintUi.TabFormat
{
    public partial class TabFormatBieterlueckenvergleich : LanbeVio.UiControls.AvaUserControl, IPrintOptionsInterface
    {
        /// <summary>
        /// Stored by SetForm so that ReInit can rerun SetForm with the same data control.
        /// </summary>
        private DataControl? _dc;
        /// <summary>
        /// Stays null until SetForm or SaveForm receives the matching parameter type. The
        /// start-page change handler dereferences it without a check.
        /// </summary>
        private DruckParamsPositionLvBieterLueckenVergleich? _dp;
        private readonly PositionNumberFormatControl _positionNumberFormatControl;
        public bool FormIsLoading { get; set; }

        public TabFormatBieterlueckenvergleich()
        {
            InitializeComponent();

            _positionNumberFormatControl = new PositionNumberFormatControl
            {
                Dock = DockStyle.Fill
            };

            // The designer fills left-column rows 0 and 1, so growing RowCount from 2 to 3 gives
            // the new control row index 2, with a fixed height taken from the control.
            tableLayoutPanelLeftCol.RowCount++;
            tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, _positionNumberFormatControl.RequiredHeight));
            tableLayoutPanelLeftCol.Controls.Add(_positionNumberFormatControl, 0, 2);

            // Keeps row 2 in step with the control's height; the index must match the row used in
            // the constructor.
            _positionNumberFormatControl.RequiredHeightChanged += (_, _) => UpdatePositionNumberFormatHeight();
        }

        private void UpdatePositionNumberFormatHeight()
        {
            _positionNumberFormatControl.ApplyRequiredHeight(tableLayoutPanelLeftCol, 2);
        }

        public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
        {
            _dc = dc;
            _dp = dp as DruckParamsPositionLvBieterLueckenVergleich;

            // On a wrong type, the method reports the error and returns before any control is
            // touched, and FormIsLoading keeps its previous value.
            if (_dp == null)
            {
                ae.OnError(
                    "Tab Format",
                    ErrorType.Fatal,
                    Resources.Params_WrongParamLoaded
                );
                return;
            }

            FormIsLoading = true;

            FontDialog = new AvaFontDialog(dc);

            checkBoxStichwortGrossbuchstaben.Checked = _dp.StichwortCapitalized;

            // tableLayoutPanelTextFormat
            textBoxZusatzpositionkennzeichen.Text = _dp.ZusatzpositionsKennzeichen;

            // groupBoxStartseite
            textBoxStartseite.Text = _dp.Startseite.ToString();

            // tableLayoutPanelSchriftarten, Font-Objekte werden in InitFonts erzeugt
            InitFonts();
            fontControl.SetControl(_dc, dc.ConfigPrg.UiP);

            // tableLayoutPanelRightCol
            numberSeparatorControlMengen.SetControl(_dp.NfpMengen);

            _positionNumberFormatControl.SetControl(
                _dp,
                new PosNumberPrintStructure(dc.Project.Positions, _dp.PrintOgUnited),
                dc.Project
            );

            FormIsLoading = false;
        }

        public void SaveForm(DruckParams dp, AvaError ae)
        {
            _dp = dp as DruckParamsPositionLvBieterLueckenVergleich;

            if (_dp == null)
            {
                ae.OnError(
                    "Tab Format",
                    ErrorType.Fatal,
                    Resources.Params_WrongParamLoaded
                );
                return;
            }

            _dp.StichwortCapitalized = checkBoxStichwortGrossbuchstaben.Checked;
            _dp.ZusatzpositionsKennzeichen = textBoxZusatzpositionkennzeichen.Text;

            // The start page is not saved here, because the change handler has already stored it
            // in the parameter object.
            _positionNumberFormatControl.SaveControl(_dp);

            numberSeparatorControlMengen.SaveControl(_dp.NfpMengen);
        }

        private void InitFonts()
        {
            // Every entry wraps a font from the current parameter object under ids 1 to 6, so this
            // must run only after _dp has passed the null check.
            fontControl.InitFonts(new FontControl.PrintFormObjectUiCollection
            {
                new FontControl.PrintFormatObjectUi(1, _dp.FStandard, FontType.Normal) { Name = "Standard" },
                new FontControl.PrintFormatObjectUi(2, _dp.FPositionsnummer, FontType.Normal) { Name = "Positionsnummer" },
                new FontControl.PrintFormatObjectUi(3, _dp.FStichwort, FontType.Normal) { Name = "Stichwort" },
                new FontControl.PrintFormatObjectUi(4, _dp.FMengeEinheit, FontType.Normal) {Name = "Menge / Einheit"},
                new FontControl.PrintFormatObjectUi(5, _dp.FLangtext, FontType.Normal) {Name = "Langtext"},
                new FontControl.PrintFormatObjectUi(6, _dp.FLueckenContent, FontType.Normal) {Name = "Lückeninhalt"}
            });
        }


        /// <summary>
        /// Needs an earlier SetForm call, because _dc is only assigned there.
        /// </summary>
        public void ReInit(DruckParamsPositionLvBieterLueckenVergleich dp, AvaError ae)
        {
            _dp = dp;
            SetForm(_dc!, _dp, ae);
        }

        private void textBoxStartseite_TextChanged(object sender, EventArgs e)
        {
            // Text that does not parse, such as "" or "abc", is replaced with "1". That
            // replacement raises this handler again, which then parses 1 and stores Startseite =
            // 1.
            if (int.TryParse(textBoxStartseite.Text, out _))
                _dp!.Startseite = Convert.ToInt32(textBoxStartseite.Text);
            else
                textBoxStartseite.Text = @"1";
        }
    }
}
