/*
 * Copies the program-wide default print fonts, gap display settings and number formats into the
 * per-printout settings of a project. The constructor creates working NumberFormatParams objects
 * from the defaults. InitializeComponent builds the designer layout and ends in
 * InitializeStandardLayout, which moves the printout checkboxes and command buttons into table and
 * flow panels. On Load the font, gap and number controls are filled from the defaults. Apply
 * checks that an enabled printout is ticked, asks for confirmation, and runs ApplyFonts, which
 * compares each default with each ticked printout, copies the differences into the ProjectConfig
 * and logs every change. Closing the form writes the two number formats back into the program
 * defaults.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintFormatObject;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;

using AVAUI.Properties;

using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabFormat.Components;
using static AVALibrary.PrintUi.TabFormat.Components.FontControl;
using AvaButton = LanbeVio.UiControls.AvaButton;

namespace AVAUI.Misc
{
    public partial class FormAdvancedOptionsPrint : AvaForm
    {
        /// <summary>
        /// Rebuilt by InitFonts on each Load and handed to fontControl. Its entries wrap the same
        /// DefaultFontSettings members that ApplyFonts later copies into the printouts.
        /// </summary>
        private PrintFormObjectUiCollection _fonts;
        /// <summary>
        /// Project whose per-printout settings (DpAusschreibung, DpAngebot and the rest) ApplyFonts
        /// changes. The reference itself is fixed; the objects behind it are replaced through ref
        /// parameters or edited member by member.
        /// </summary>
        private readonly ProjectConfig _prjConfig;
        /// <summary>
        /// Program-wide settings. Its DefaultFontSettings is the source for every ApplyChange and
        /// ApplyChangeLuecken call, and the target that FormAdvancedOptionsPrint_FormClosing writes
        /// the number formats back to.
        /// </summary>
        private readonly ProgramConfig _prgConfig;
        /// <summary>
        /// Working number format for quantities. numberSeparatorControlMengen saves into it before
        /// every apply and on closing, and ApplyChangeNumberFormatParams compares against it with
        /// == to choose the " (Mengen)" suffix.
        /// </summary>
        private readonly NumberFormatParams _printMengen;
        /// <summary>
        /// Working number format for prices. It plays the same role as _printMengen, for
        /// numberSeparatorControlPreise and the " (Preise)" suffix.
        /// </summary>
        private readonly NumberFormatParams _printPreise;

        /// <summary>
        /// Stores both configurations and creates the working formats before InitializeComponent
        /// runs. The base call passes null and false for its other parameters. Dc, which InitFonts
        /// and the Load handler use, is inherited from AvaForm.
        /// </summary>
        public FormAdvancedOptionsPrint(DataControl dc, ProjectConfig prjConfig, ProgramConfig prgConfig) : base(dc, null, false)
        {
            _prjConfig = prjConfig;
            _prgConfig = prgConfig;
            // Each working format is a new NumberFormatParams built from the default, and
            // SaveControl writes the user's edits into these instances.
            // DefaultFontSettings.NfpMengen and NfpPreise are only replaced when the form closes.
            _printMengen = new NumberFormatParams(prgConfig.DefaultFontSettings.NfpMengen);
            _printPreise = new NumberFormatParams(prgConfig.DefaultFontSettings.NfpPreise);

            // InitializeComponent ends by calling InitializeStandardLayout, so every designer
            // control exists before the layout code below moves it.
            InitializeComponent();
        }

        /// <summary>
        /// Moves the printout checkboxes from the designer's fixed Location values into grid cells,
        /// and the two command buttons into a right-aligned flow panel. It runs only at the end of
        /// InitializeComponent, inside the form's layout suspension opened there. The form's
        /// ResumeLayout(true) here therefore only lowers that count, and InitializeComponent's
        /// final ResumeLayout(false) ends it.
        /// </summary>
        private void InitializeStandardLayout()
        {
            this.SuspendLayout();
            tableLayoutPanelMain.SuspendLayout();
            this.groupBoxPrintouts.SuspendLayout();

            // Grid for the printout checkboxes: two columns of equal width and 14 rows. Rows 0–11
            // take checkboxes, row 12 absorbs the spare height, and row 13 holds the select-all
            // button at the bottom.
            var printoutsLayout = new TableLayoutPanel
            {
                Name = "tableLayoutPanelPrintouts",
                Dock = DockStyle.Fill,
                Margin = Padding.Empty,
                ColumnCount = 2,
                RowCount = 14,
            };

            printoutsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            printoutsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));

            // Twelve fixed rows, one for each entry of the longer left column. Rows 3 and 4 are 42
            // px and the rest 26 px. In the right column those two rows hold
            // checkBoxDpSpiegelSonderauswertung and checkBoxDpBieterlueckenvergleich, whose texts
            // come from the resources. Rows 0–11 together are 10 × 26 + 2 × 42 = 344 px.
            for (var i = 0; i < 12; i++)
                printoutsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, i is 3 or 4 ? 42 : 26));

            // Row 12 takes all remaining height, which pushes the 30 px row 13 to the lower edge
            // of the group box.
            printoutsLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            printoutsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));

            // Left column from top to bottom; each array index becomes the row number, so
            // reordering this array reorders the dialog. Its 12 entries fill the 12 fixed rows
            // exactly, and a 13th would land in the stretching row 12.
            var firstColumnCheckboxes = new[]
            {
                checkBoxDpAusschreibung, checkBoxDpStammdaten, checkBoxDpProtokoll, checkBoxDpAngebot,
                checkBoxDpPreistabellen, checkBoxDpKostenschaetzung, checkBoxDpAuftragslv,
                checkBoxDpMengenberechnung, checkBoxDpAbrechnungAbschlag, checkBoxDpAbrechnungEinzelrechnung,
                checkBoxDpSollIst, checkBoxKostenmengenauswertung,
            };

            // Right column with six entries in rows 0–5; rows 6–11 of this column stay empty.
            var secondColumnCheckboxes = new[]
            {
                checkBoxDpBauzeitplan, checkBoxDpSiGeBauzeitplan, checkBoxDpPosSpiegel,
                checkBoxDpSpiegelSonderauswertung, checkBoxDpBieterlueckenvergleich, checkBoxDpPunkte,
            };

            // Adding a control to printoutsLayout.Controls takes it out of
            // groupBoxPrintouts.Controls, because a WinForms control has only one parent. From
            // then on the cell, not the designer's Location, decides where it appears.
            for (var column = 0; column < 2; column++)
            {
                var checkboxes = column == 0 ? firstColumnCheckboxes : secondColumnCheckboxes;

                for (var row = 0; row < checkboxes.Length; row++)
                {
                    // With only a Left anchor, the TableLayoutPanel centres each checkbox
                    // vertically in its row and keeps it at the cell's left edge.
                    checkboxes[row].Anchor = AnchorStyles.Left;
                    // The same margin for every checkbox keeps both columns lined up row by row.
                    checkboxes[row].Margin = AvaLayout.OptionRowMargin;
                    printoutsLayout.Controls.Add(checkboxes[row], column, row);
                }
            }

            // Anchored only to the bottom, the button is centred horizontally across the two
            // spanned columns and sits on the lower edge of row 13.
            this.buttonSelectAll.Anchor = AnchorStyles.Bottom;
            printoutsLayout.Controls.Add(this.buttonSelectAll, 0, 13);
            printoutsLayout.SetColumnSpan(this.buttonSelectAll, 2);

            // The two arrays hold all 18 checkboxes, and the button has also moved into the grid,
            // so the grid is now the group box's only child. Dock Fill lets the group box use the
            // whole two-column span the designer gave it in tableLayoutPanelMain.
            this.groupBoxPrintouts.Controls.Add(printoutsLayout);
            this.groupBoxPrintouts.Dock = DockStyle.Fill;

            // Flows right to left without wrapping, so the first control added sits at the right
            // edge: buttonClose ends up rightmost, with buttonApply to its left.
            var commandLayout = new FlowLayoutPanel
            {
                Name = "flowLayoutPanelCommands",
                Dock = DockStyle.Fill,
                Margin = Padding.Empty,
                FlowDirection = FlowDirection.RightToLeft,
                WrapContents = false,
            };

            commandLayout.Controls.Add(this.buttonClose);
            commandLayout.Controls.Add(this.buttonApply);

            // The flow panel takes the 30 px bottom row across all three columns. Moving the
            // buttons into it removes them from the cells (1,1) and (2,1) where the designer
            // placed them.
            tableLayoutPanelMain.Controls.Add(commandLayout, 0, 1);
            tableLayoutPanelMain.SetColumnSpan(commandLayout, 3);

            // Column 1 is an absolute style, so 474 means pixels. groupBoxPrintouts spans columns
            // 1 and 2 and gets 474 + 106 = 580 px, while column 0 with the settings keeps the
            // rest. The settings columns are percent styles, so 50/50 replaces the designer's
            // 55/45 split.
            tableLayoutPanelMain.ColumnStyles[1].Width = 474;
            tableLayoutPanelSettings.ColumnStyles[0].Width = 50;
            tableLayoutPanelSettings.ColumnStyles[1].Width = 50;

            // The panels' suspend counts return to zero here, so they lay out with their new
            // children. Only the form itself stays suspended until InitializeComponent finishes.
            this.groupBoxPrintouts.ResumeLayout(true);
            tableLayoutPanelMain.ResumeLayout(true);
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Wraps the 18 program-default fonts for fontControl, numbered 1–18 in list order. The
        /// names come from the form's resources; ResourceManager returns null for a missing key.
        /// Only the long text and comment fonts are created with FontType.RichtextInternal.
        /// </summary>
        private void InitFonts()
        {
            // Same resource file that InitializeComponent reads for the two checkbox texts taken
            // from resources.
            var resmanLab = new ComponentResourceManager(typeof(FormAdvancedOptionsPrint));

            // ApplyFonts never reads this collection; it takes the same DefaultFontSettings
            // members directly. A font added here therefore reaches no printout unless ApplyFonts
            // also gets matching ApplyChange calls.
            var fonts = new PrintFormObjectUiCollection
            {
                new(1, _prgConfig.DefaultFontSettings.FStandard)
                {
                    Name = resmanLab.GetString("FontNameFStandard")
                },
                new(2, _prgConfig.DefaultFontSettings.FPositionsnummer)
                {
                    Name = resmanLab.GetString("FontNameFPositionsnummer")
                },
                new(3, _prgConfig.DefaultFontSettings.FStichwort)
                {
                    Name = resmanLab.GetString("FontNameFStichwort")
                },
                new(4, _prgConfig.DefaultFontSettings.FMengeEinheit)
                {
                    Name = resmanLab.GetString("FontNameFMengeEinheit")
                },
                new(5, _prgConfig.DefaultFontSettings.FLangtext,
                    FontType.RichtextInternal)
                {
                    Name = resmanLab.GetString("FontNameFLangtext")
                },
                new(6, _prgConfig.DefaultFontSettings.FKommentar,
                    FontType.RichtextInternal)
                {
                    Name = resmanLab.GetString("FontNameFKommentar")
                },
                new(7, _prgConfig.DefaultFontSettings.FPreisleiste)
                {
                    Name = resmanLab.GetString("FontNameFPreisleiste")
                },
                new(8, _prgConfig.DefaultFontSettings.FPreis)
                {
                    Name = resmanLab.GetString("FontNameFPreis")
                },
                new(9, _prgConfig.DefaultFontSettings.FBestPreis)
                {
                    Name = resmanLab.GetString("FontNameFBestPreis")
                },
                new(10, _prgConfig.DefaultFontSettings.FMaxPreis)
                {
                    Name = resmanLab.GetString("FontNameFMaxPreis")
                },
                new(11, _prgConfig.DefaultFontSettings.FPunkte)
                {
                    Name = resmanLab.GetString("FontNameFPunkte")
                },
                new(12, _prgConfig.DefaultFontSettings.FTitle)
                {
                    Name = resmanLab.GetString("FontNameFTitle")
                },
                new(13, _prgConfig.DefaultFontSettings.FLueckentext)
                {
                    Name = resmanLab.GetString("FontNameFLueckentext")
                },
                new(14, _prgConfig.DefaultFontSettings.FBerechnungszeile)
                {
                    Name = resmanLab.GetString("FontNameFBerechnungszeile")
                },
                new(15, _prgConfig.DefaultFontSettings.FBerechnungssumme)
                {
                    Name = resmanLab.GetString("FontNameFBerechnungssumme")
                },
                new(16,
                    _prgConfig.DefaultFontSettings.FBerechnungskommentar)
                {
                    Name = resmanLab.GetString("FontNameFBerechnungskommentar")
                },
                new(17, _prgConfig.DefaultFontSettings.FBauzeitDatum)
                {
                    Name = resmanLab.GetString("FontNameFBauzeitDatum")
                },
                new(18, _prgConfig.DefaultFontSettings.FBauzeitBalken)
                {
                    Name = resmanLab.GetString("FontNameFBauzeitBalken")
                }
            };

            // Replaces any collection from an earlier Load, since the Load handler calls this
            // method each time.
            _fonts = fonts;

            // The collection is passed in first, then the control is bound to Dc and
            // Dc.ConfigPrg.UiP. The Load handler uses the same order for _lueckenFormatControl.
            fontControl.InitFonts(_fonts);
            fontControl.SetControl(Dc, Dc.ConfigPrg.UiP);
        }

        /// <summary>
        /// Goes through the printouts in a fixed order and, for each ticked and enabled checkbox,
        /// copies the defaults into that printout's settings in _prjConfig. Each printout has its
        /// own list of slots, and a slot's default does not always share its name; for example
        /// DpMbProtokoll.FContent takes FBerechnungszeile. The collected entries are shown once at
        /// the end.
        /// </summary>
        private void ApplyFonts()
        {
            // Used as a change log. Every entry is ErrorType.Information, and each one is titled with the
            // checkbox text of the printout it belongs to.
            var ae = new AvaError("Font-Änderungsprotokoll");

            // Saving the controls first makes the working formats hold what is on screen now.
            // Without it, an apply would push whatever the objects held after the constructor or
            // the last save.
            numberSeparatorControlMengen.SaveControl(_printMengen);
            numberSeparatorControlPreise.SaveControl(_printPreise);

            // Every printout below receives these same two instances.
            // ApplyChangeNumberFormatParams copies member values into the printout's own object
            // and never stores newNfp itself, so no printout ends up sharing them.
            var nfpMengen = _printMengen;
            var nfpPreise = _printPreise;

            // Ausschreibung
            if (checkBoxDpAusschreibung.Checked && checkBoxDpAusschreibung.Enabled)
            {
                // Each block needs Checked and Enabled together, the same test HasSelectedPrintout
                // uses, so a ticked but disabled checkbox is skipped. Passing by ref lets
                // ApplyChange replace the slot object inside DpAusschreibung.
                ApplyChange(checkBoxDpAusschreibung.Text, ref _prjConfig.DpAusschreibung.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpAusschreibung.Text, ref _prjConfig.DpAusschreibung.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxDpAusschreibung.Text, ref _prjConfig.DpAusschreibung.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpAusschreibung.Text, ref _prjConfig.DpAusschreibung.FMengeEinheit,
                    _prgConfig.DefaultFontSettings.FMengeEinheit, ae);
                ApplyChange(checkBoxDpAusschreibung.Text, ref _prjConfig.DpAusschreibung.FLangtext,
                    _prgConfig.DefaultFontSettings.FLangtext, ae);
                ApplyChange(checkBoxDpAusschreibung.Text, ref _prjConfig.DpAusschreibung.FKommentar,
                    _prgConfig.DefaultFontSettings.FKommentar, ae);
                // FPreisleiste is applied to this printout and to no other.
                ApplyChange(checkBoxDpAusschreibung.Text, ref _prjConfig.DpAusschreibung.FPreisleiste,
                    _prgConfig.DefaultFontSettings.FPreisleiste, ae);

                // Only the quantity format for this printout; its NfpPreise is not updated.
                ApplyChangeNumberFormatParams(checkBoxDpAusschreibung.Text, ref _prjConfig.DpAusschreibung.NfpMengen,
                    nfpMengen, ae);

                // Gap settings go to four printouts only: this one, DpStammdaten, DpAngebot and
                // DpLvProtokoll. AB, AL, BL and BO are applied one after another, in the order the
                // Load handler numbers them 1–4.
                ApplyChangeLuecken(checkBoxDpAusschreibung.Text, ref _prjConfig.DpAusschreibung.LueckenAB,
                    _prgConfig.DefaultFontSettings.LueckenAB, ae);
                ApplyChangeLuecken(checkBoxDpAusschreibung.Text, ref _prjConfig.DpAusschreibung.LueckenAL,
                    _prgConfig.DefaultFontSettings.LueckenAL, ae);
                ApplyChangeLuecken(checkBoxDpAusschreibung.Text, ref _prjConfig.DpAusschreibung.LueckenBL,
                    _prgConfig.DefaultFontSettings.LueckenBL, ae);
                ApplyChangeLuecken(checkBoxDpAusschreibung.Text, ref _prjConfig.DpAusschreibung.LueckenBO,
                    _prgConfig.DefaultFontSettings.LueckenBO, ae);
            }

            // Stammdaten
            if (checkBoxDpStammdaten.Checked && checkBoxDpStammdaten.Enabled)
            {
                // The tender printout's fonts without FPreisleiste, again quantities only, and the
                // four gap settings.
                ApplyChange(checkBoxDpStammdaten.Text, ref _prjConfig.DpStammdaten.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpStammdaten.Text, ref _prjConfig.DpStammdaten.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxDpStammdaten.Text, ref _prjConfig.DpStammdaten.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpStammdaten.Text, ref _prjConfig.DpStammdaten.FMengeEinheit,
                    _prgConfig.DefaultFontSettings.FMengeEinheit, ae);
                ApplyChange(checkBoxDpStammdaten.Text, ref _prjConfig.DpStammdaten.FLangtext,
                    _prgConfig.DefaultFontSettings.FLangtext, ae);
                ApplyChange(checkBoxDpStammdaten.Text, ref _prjConfig.DpStammdaten.FKommentar,
                    _prgConfig.DefaultFontSettings.FKommentar, ae);

                ApplyChangeNumberFormatParams(checkBoxDpStammdaten.Text, ref _prjConfig.DpStammdaten.NfpMengen, nfpMengen,
                    ae);

                ApplyChangeLuecken(checkBoxDpStammdaten.Text, ref _prjConfig.DpStammdaten.LueckenAB,
                    _prgConfig.DefaultFontSettings.LueckenAB, ae);
                ApplyChangeLuecken(checkBoxDpStammdaten.Text, ref _prjConfig.DpStammdaten.LueckenAL,
                    _prgConfig.DefaultFontSettings.LueckenAL, ae);
                ApplyChangeLuecken(checkBoxDpStammdaten.Text, ref _prjConfig.DpStammdaten.LueckenBL,
                    _prgConfig.DefaultFontSettings.LueckenBL, ae);
                ApplyChangeLuecken(checkBoxDpStammdaten.Text, ref _prjConfig.DpStammdaten.LueckenBO,
                    _prgConfig.DefaultFontSettings.LueckenBO, ae);
            }

            // Preistabelle
            if (checkBoxDpPreistabellen.Checked && checkBoxDpPreistabellen.Enabled)
            {
                // Price tables take FPreis and only the price format; they get no long text,
                // comment or gap settings.
                ApplyChange(checkBoxDpPreistabellen.Text, ref _prjConfig.DpPreistabelle.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpPreistabellen.Text, ref _prjConfig.DpPreistabelle.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxDpPreistabellen.Text, ref _prjConfig.DpPreistabelle.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpPreistabellen.Text, ref _prjConfig.DpPreistabelle.FMengeEinheit,
                    _prgConfig.DefaultFontSettings.FMengeEinheit, ae);
                ApplyChange(checkBoxDpPreistabellen.Text, ref _prjConfig.DpPreistabelle.FPreis,
                    _prgConfig.DefaultFontSettings.FPreis, ae);
                ApplyChangeNumberFormatParams(checkBoxDpPreistabellen.Text, ref _prjConfig.DpPreistabelle.NfpPreise,
                    nfpPreise, ae);
            }

            // LV Angebot
            if (checkBoxDpAngebot.Checked && checkBoxDpAngebot.Enabled)
            {
                // The offer printout gets the most: seven fonts, both number formats and all four
                // gap settings. If every value differs that makes up to 7 + 2 × 4 + 4 = 19 log
                // entries.
                ApplyChange(checkBoxDpAngebot.Text, ref _prjConfig.DpAngebot.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpAngebot.Text, ref _prjConfig.DpAngebot.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxDpAngebot.Text, ref _prjConfig.DpAngebot.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpAngebot.Text, ref _prjConfig.DpAngebot.FMengeEinheit,
                    _prgConfig.DefaultFontSettings.FMengeEinheit, ae);
                ApplyChange(checkBoxDpAngebot.Text, ref _prjConfig.DpAngebot.FLangtext,
                    _prgConfig.DefaultFontSettings.FLangtext, ae);
                ApplyChange(checkBoxDpAngebot.Text, ref _prjConfig.DpAngebot.FKommentar,
                    _prgConfig.DefaultFontSettings.FKommentar, ae);
                ApplyChange(checkBoxDpAngebot.Text, ref _prjConfig.DpAngebot.FPreis,
                    _prgConfig.DefaultFontSettings.FPreis, ae);

                ApplyChangeNumberFormatParams(checkBoxDpAngebot.Text, ref _prjConfig.DpAngebot.NfpMengen, nfpMengen, ae);
                ApplyChangeNumberFormatParams(checkBoxDpAngebot.Text, ref _prjConfig.DpAngebot.NfpPreise, nfpPreise, ae);

                ApplyChangeLuecken(checkBoxDpAngebot.Text, ref _prjConfig.DpAngebot.LueckenAB,
                    _prgConfig.DefaultFontSettings.LueckenAB, ae);
                ApplyChangeLuecken(checkBoxDpAngebot.Text, ref _prjConfig.DpAngebot.LueckenAL,
                    _prgConfig.DefaultFontSettings.LueckenAL, ae);
                ApplyChangeLuecken(checkBoxDpAngebot.Text, ref _prjConfig.DpAngebot.LueckenBL,
                    _prgConfig.DefaultFontSettings.LueckenBL, ae);
                ApplyChangeLuecken(checkBoxDpAngebot.Text, ref _prjConfig.DpAngebot.LueckenBO,
                    _prgConfig.DefaultFontSettings.LueckenBO, ae);
            }

            // Kostenschätzung    
            if (checkBoxDpKostenschaetzung.Checked && checkBoxDpKostenschaetzung.Enabled)
            {
                // Same seven fonts and both number formats as the offer, but no gap settings.
                ApplyChange(checkBoxDpKostenschaetzung.Text, ref _prjConfig.DpKostenschaetzung.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpKostenschaetzung.Text, ref _prjConfig.DpKostenschaetzung.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxDpKostenschaetzung.Text, ref _prjConfig.DpKostenschaetzung.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpKostenschaetzung.Text, ref _prjConfig.DpKostenschaetzung.FMengeEinheit,
                    _prgConfig.DefaultFontSettings.FMengeEinheit, ae);
                ApplyChange(checkBoxDpKostenschaetzung.Text, ref _prjConfig.DpKostenschaetzung.FLangtext,
                    _prgConfig.DefaultFontSettings.FLangtext, ae);
                ApplyChange(checkBoxDpKostenschaetzung.Text, ref _prjConfig.DpKostenschaetzung.FKommentar,
                    _prgConfig.DefaultFontSettings.FKommentar, ae);
                ApplyChange(checkBoxDpKostenschaetzung.Text, ref _prjConfig.DpKostenschaetzung.FPreis,
                    _prgConfig.DefaultFontSettings.FPreis, ae);

                ApplyChangeNumberFormatParams(checkBoxDpKostenschaetzung.Text, ref _prjConfig.DpKostenschaetzung.NfpMengen,
                    nfpMengen, ae);
                ApplyChangeNumberFormatParams(checkBoxDpKostenschaetzung.Text, ref _prjConfig.DpKostenschaetzung.NfpPreise,
                    nfpPreise, ae);
            }

            // Auftragsleistungsverzeichnis
            if (checkBoxDpAuftragslv.Checked && checkBoxDpAuftragslv.Enabled)
            {
                // No FLangtext or FKommentar for this printout.
                ApplyChange(checkBoxDpAuftragslv.Text, ref _prjConfig.DpAuftragsLv.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpAuftragslv.Text, ref _prjConfig.DpAuftragsLv.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxDpAuftragslv.Text, ref _prjConfig.DpAuftragsLv.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpAuftragslv.Text, ref _prjConfig.DpAuftragsLv.FMengeEinheit,
                    _prgConfig.DefaultFontSettings.FMengeEinheit, ae);
                ApplyChange(checkBoxDpAuftragslv.Text, ref _prjConfig.DpAuftragsLv.FPreis,
                    _prgConfig.DefaultFontSettings.FPreis, ae);

                ApplyChangeNumberFormatParams(checkBoxDpAuftragslv.Text, ref _prjConfig.DpAuftragsLv.NfpMengen, nfpMengen,
                    ae);
                ApplyChangeNumberFormatParams(checkBoxDpAuftragslv.Text, ref _prjConfig.DpAuftragsLv.NfpPreise, nfpPreise,
                    ae);
            }

            // LV - Punkte
            if (checkBoxDpPunkte.Checked && checkBoxDpPunkte.Enabled)
            {
                // Its checkbox is in the right column but is handled here, between DpAuftragsLv
                // and DpLvProtokoll. The log order follows this code, not the screen.
                ApplyChange(checkBoxDpPunkte.Text, ref _prjConfig.DpPositionPunkte.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpPunkte.Text, ref _prjConfig.DpPositionPunkte.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxDpPunkte.Text, ref _prjConfig.DpPositionPunkte.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpPunkte.Text, ref _prjConfig.DpPositionPunkte.FMengeEinheit,
                    _prgConfig.DefaultFontSettings.FMengeEinheit, ae);
                ApplyChange(checkBoxDpPunkte.Text, ref _prjConfig.DpPositionPunkte.FLangtext,
                    _prgConfig.DefaultFontSettings.FLangtext, ae);
                ApplyChange(checkBoxDpPunkte.Text, ref _prjConfig.DpPositionPunkte.FKommentar,
                    _prgConfig.DefaultFontSettings.FKommentar, ae);
                // FBewertung takes the FPunkte default; no other slot in ApplyFonts uses FPunkte.
                ApplyChange(checkBoxDpPunkte.Text, ref _prjConfig.DpPositionPunkte.FBewertung,
                    _prgConfig.DefaultFontSettings.FPunkte, ae);

                ApplyChangeNumberFormatParams(checkBoxDpPunkte.Text, ref _prjConfig.DpPositionPunkte.NfpMengen, nfpMengen,
                    ae);
            }

            // LV - Protokoll
            if (checkBoxDpProtokoll.Checked && checkBoxDpProtokoll.Enabled)
            {
                // FTitel takes FTitle and FLueckentext takes FLueckentext. This printout also gets
                // both number formats and the four gap settings.
                ApplyChange(checkBoxDpProtokoll.Text, ref _prjConfig.DpLvProtokoll.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpProtokoll.Text, ref _prjConfig.DpLvProtokoll.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxDpProtokoll.Text, ref _prjConfig.DpLvProtokoll.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpProtokoll.Text, ref _prjConfig.DpLvProtokoll.FMengeEinheit,
                    _prgConfig.DefaultFontSettings.FMengeEinheit, ae);
                ApplyChange(checkBoxDpProtokoll.Text, ref _prjConfig.DpLvProtokoll.FTitel,
                    _prgConfig.DefaultFontSettings.FTitle, ae);
                ApplyChange(checkBoxDpProtokoll.Text, ref _prjConfig.DpLvProtokoll.FLueckentext,
                    _prgConfig.DefaultFontSettings.FLueckentext, ae);

                ApplyChangeNumberFormatParams(checkBoxDpProtokoll.Text, ref _prjConfig.DpLvProtokoll.NfpMengen, nfpMengen,
                    ae);
                ApplyChangeNumberFormatParams(checkBoxDpProtokoll.Text, ref _prjConfig.DpLvProtokoll.NfpPreise,
                    nfpPreise, ae);

                ApplyChangeLuecken(checkBoxDpProtokoll.Text, ref _prjConfig.DpLvProtokoll.LueckenAB,
                    _prgConfig.DefaultFontSettings.LueckenAB, ae);
                ApplyChangeLuecken(checkBoxDpProtokoll.Text, ref _prjConfig.DpLvProtokoll.LueckenAL,
                    _prgConfig.DefaultFontSettings.LueckenAL, ae);
                ApplyChangeLuecken(checkBoxDpProtokoll.Text, ref _prjConfig.DpLvProtokoll.LueckenBL,
                    _prgConfig.DefaultFontSettings.LueckenBL, ae);
                ApplyChangeLuecken(checkBoxDpProtokoll.Text, ref _prjConfig.DpLvProtokoll.LueckenBO,
                    _prgConfig.DefaultFontSettings.LueckenBO, ae);
            }

            // Mengenberechnung - Protokoll
            if (checkBoxDpMengenberechnung.Checked && checkBoxDpMengenberechnung.Enabled)
            {
                // Slot names differ from the defaults that feed them: FTitelsatz takes FTitle,
                // FKommentar takes FBerechnungskommentar, FContent takes FBerechnungszeile and
                // FSum takes FBerechnungssumme. There is no FPositionsnummer or FMengeEinheit
                // here.
                ApplyChange(checkBoxDpMengenberechnung.Text, ref _prjConfig.DpMbProtokoll.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpMengenberechnung.Text, ref _prjConfig.DpMbProtokoll.FTitelsatz,
                    _prgConfig.DefaultFontSettings.FTitle, ae);
                ApplyChange(checkBoxDpMengenberechnung.Text, ref _prjConfig.DpMbProtokoll.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpMengenberechnung.Text, ref _prjConfig.DpMbProtokoll.FKommentar,
                    _prgConfig.DefaultFontSettings.FBerechnungskommentar, ae);
                ApplyChange(checkBoxDpMengenberechnung.Text, ref _prjConfig.DpMbProtokoll.FContent,
                    _prgConfig.DefaultFontSettings.FBerechnungszeile, ae);
                ApplyChange(checkBoxDpMengenberechnung.Text, ref _prjConfig.DpMbProtokoll.FSum,
                    _prgConfig.DefaultFontSettings.FBerechnungssumme, ae);

                ApplyChangeNumberFormatParams(checkBoxDpMengenberechnung.Text, ref _prjConfig.DpMbProtokoll.NfpMengen,
                    nfpMengen, ae);
                ApplyChangeNumberFormatParams(checkBoxDpMengenberechnung.Text, ref _prjConfig.DpMbProtokoll.NfpPreise,
                    nfpPreise, ae);
            }

            // Bauzeitplan AVA
            if (checkBoxDpBauzeitplan.Checked && checkBoxDpBauzeitplan.Enabled)
            {
                // FDate takes FBauzeitDatum and FBars takes FBauzeitBalken, then only the quantity
                // format follows.
                ApplyChange(checkBoxDpBauzeitplan.Text, ref _prjConfig.DpBauzeitplan.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpBauzeitplan.Text, ref _prjConfig.DpBauzeitplan.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxDpBauzeitplan.Text, ref _prjConfig.DpBauzeitplan.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpBauzeitplan.Text, ref _prjConfig.DpBauzeitplan.FTitle,
                    _prgConfig.DefaultFontSettings.FTitle, ae);
                ApplyChange(checkBoxDpBauzeitplan.Text, ref _prjConfig.DpBauzeitplan.FDate,
                    _prgConfig.DefaultFontSettings.FBauzeitDatum, ae);
                ApplyChange(checkBoxDpBauzeitplan.Text, ref _prjConfig.DpBauzeitplan.FBars,
                    _prgConfig.DefaultFontSettings.FBauzeitBalken, ae);

                ApplyChangeNumberFormatParams(checkBoxDpBauzeitplan.Text, ref _prjConfig.DpBauzeitplan.NfpMengen,
                    nfpMengen, ae);
            }

            // Bauzeitplan SiGe
            if (checkBoxDpSiGeBauzeitplan.Checked && checkBoxDpSiGeBauzeitplan.Enabled)
            {
                // Same mapping as the block above, but written into DpSiGeBauzeitplan; each
                // checkbox updates only its own printout.
                ApplyChange(checkBoxDpSiGeBauzeitplan.Text, ref _prjConfig.DpSiGeBauzeitplan.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpSiGeBauzeitplan.Text, ref _prjConfig.DpSiGeBauzeitplan.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxDpSiGeBauzeitplan.Text, ref _prjConfig.DpSiGeBauzeitplan.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpSiGeBauzeitplan.Text, ref _prjConfig.DpSiGeBauzeitplan.FTitle,
                    _prgConfig.DefaultFontSettings.FTitle, ae);
                ApplyChange(checkBoxDpSiGeBauzeitplan.Text, ref _prjConfig.DpSiGeBauzeitplan.FDate,
                    _prgConfig.DefaultFontSettings.FBauzeitDatum, ae);
                ApplyChange(checkBoxDpSiGeBauzeitplan.Text, ref _prjConfig.DpSiGeBauzeitplan.FBars,
                    _prgConfig.DefaultFontSettings.FBauzeitBalken, ae);

                ApplyChangeNumberFormatParams(checkBoxDpSiGeBauzeitplan.Text, ref _prjConfig.DpSiGeBauzeitplan.NfpMengen,
                    nfpMengen, ae);
            }

            // Preisspiegel
            if (checkBoxDpPosSpiegel.Checked && checkBoxDpPosSpiegel.Enabled)
            {
                // FBestPreis and FMaxPreis are used only here and in DpSpiegelSonderauswertung;
                // FTitleOverview takes FTitle.
                ApplyChange(checkBoxDpPosSpiegel.Text, ref _prjConfig.DpPosSpiegel.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpPosSpiegel.Text, ref _prjConfig.DpPosSpiegel.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxDpPosSpiegel.Text, ref _prjConfig.DpPosSpiegel.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpPosSpiegel.Text, ref _prjConfig.DpPosSpiegel.FMengeEinheit,
                    _prgConfig.DefaultFontSettings.FMengeEinheit, ae);
                ApplyChange(checkBoxDpPosSpiegel.Text, ref _prjConfig.DpPosSpiegel.FPreis,
                    _prgConfig.DefaultFontSettings.FPreis, ae);
                ApplyChange(checkBoxDpPosSpiegel.Text, ref _prjConfig.DpPosSpiegel.FBestPreis,
                    _prgConfig.DefaultFontSettings.FBestPreis, ae);
                ApplyChange(checkBoxDpPosSpiegel.Text, ref _prjConfig.DpPosSpiegel.FMaxPreis,
                    _prgConfig.DefaultFontSettings.FMaxPreis, ae);
                ApplyChange(checkBoxDpPosSpiegel.Text, ref _prjConfig.DpPosSpiegel.FTitleOverview,
                    _prgConfig.DefaultFontSettings.FTitle, ae);

                ApplyChangeNumberFormatParams(checkBoxDpPosSpiegel.Text, ref _prjConfig.DpPosSpiegel.NfpMengen, nfpMengen,
                    ae);
                ApplyChangeNumberFormatParams(checkBoxDpPosSpiegel.Text, ref _prjConfig.DpPosSpiegel.NfpPreise, nfpPreise,
                    ae);
            }

            // Spiegel Sonderauswertung
            if (checkBoxDpSpiegelSonderauswertung.Checked && checkBoxDpSpiegelSonderauswertung.Enabled)
            {
                // Same slots as DpPosSpiegel except FTitleOverview.
                ApplyChange(checkBoxDpSpiegelSonderauswertung.Text, ref _prjConfig.DpSpiegelSonderauswertung.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpSpiegelSonderauswertung.Text,
                    ref _prjConfig.DpSpiegelSonderauswertung.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxDpSpiegelSonderauswertung.Text, ref _prjConfig.DpSpiegelSonderauswertung.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpSpiegelSonderauswertung.Text,
                    ref _prjConfig.DpSpiegelSonderauswertung.FMengeEinheit,
                    _prgConfig.DefaultFontSettings.FMengeEinheit, ae);
                ApplyChange(checkBoxDpSpiegelSonderauswertung.Text, ref _prjConfig.DpSpiegelSonderauswertung.FPreis,
                    _prgConfig.DefaultFontSettings.FPreis, ae);
                ApplyChange(checkBoxDpSpiegelSonderauswertung.Text, ref _prjConfig.DpSpiegelSonderauswertung.FBestPreis,
                    _prgConfig.DefaultFontSettings.FBestPreis, ae);
                ApplyChange(checkBoxDpSpiegelSonderauswertung.Text, ref _prjConfig.DpSpiegelSonderauswertung.FMaxPreis,
                    _prgConfig.DefaultFontSettings.FMaxPreis, ae);

                ApplyChangeNumberFormatParams(checkBoxDpSpiegelSonderauswertung.Text,
                    ref _prjConfig.DpSpiegelSonderauswertung.NfpMengen, nfpMengen, ae);
                ApplyChangeNumberFormatParams(checkBoxDpSpiegelSonderauswertung.Text,
                    ref _prjConfig.DpSpiegelSonderauswertung.NfpPreise, nfpPreise, ae);
            }

            // Bieter Lückenvergleich
            if (checkBoxDpBieterlueckenvergleich.Checked && checkBoxDpBieterlueckenvergleich.Enabled)
            {
                // This printout gets no ApplyChangeLuecken calls; its FLueckenContent slot takes
                // the FLueckentext default.
                ApplyChange(checkBoxDpBieterlueckenvergleich.Text, ref _prjConfig.DpBieterLueckenVergleich.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpBieterlueckenvergleich.Text,
                    ref _prjConfig.DpBieterLueckenVergleich.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxDpBieterlueckenvergleich.Text, ref _prjConfig.DpBieterLueckenVergleich.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpBieterlueckenvergleich.Text,
                    ref _prjConfig.DpBieterLueckenVergleich.FMengeEinheit,
                    _prgConfig.DefaultFontSettings.FMengeEinheit, ae);
                ApplyChange(checkBoxDpBieterlueckenvergleich.Text,
                    ref _prjConfig.DpBieterLueckenVergleich.FLueckenContent,
                    _prgConfig.DefaultFontSettings.FLueckentext, ae);

                ApplyChangeNumberFormatParams(checkBoxDpBieterlueckenvergleich.Text,
                    ref _prjConfig.DpBieterLueckenVergleich.NfpMengen, nfpMengen, ae);
                ApplyChangeNumberFormatParams(checkBoxDpBieterlueckenvergleich.Text,
                    ref _prjConfig.DpBieterLueckenVergleich.NfpPreise, nfpPreise, ae);
            }

            // Abrechnung - Abschlag
            if (checkBoxDpAbrechnungAbschlag.Checked && checkBoxDpAbrechnungAbschlag.Enabled)
            {
                // DpAbreAbschlagsrechnung, DpAbreEinzelrechnung, DpSollIst and
                // DpKostenmengenAuswertung share one pattern: FStandard, FPositionsnummer,
                // FStichwort, FMengeEinheit and FPreis, plus both number formats.
                ApplyChange(checkBoxDpAbrechnungAbschlag.Text, ref _prjConfig.DpAbreAbschlagsrechnung.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpAbrechnungAbschlag.Text,
                    ref _prjConfig.DpAbreAbschlagsrechnung.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxDpAbrechnungAbschlag.Text, ref _prjConfig.DpAbreAbschlagsrechnung.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpAbrechnungAbschlag.Text, ref _prjConfig.DpAbreAbschlagsrechnung.FMengeEinheit,
                    _prgConfig.DefaultFontSettings.FMengeEinheit, ae);
                ApplyChange(checkBoxDpAbrechnungAbschlag.Text, ref _prjConfig.DpAbreAbschlagsrechnung.FPreis,
                    _prgConfig.DefaultFontSettings.FPreis, ae);

                ApplyChangeNumberFormatParams(checkBoxDpAbrechnungAbschlag.Text,
                    ref _prjConfig.DpAbreAbschlagsrechnung.NfpMengen, nfpMengen, ae);
                ApplyChangeNumberFormatParams(checkBoxDpAbrechnungAbschlag.Text,
                    ref _prjConfig.DpAbreAbschlagsrechnung.NfpPreise, nfpPreise, ae);
            }

            // Abrechnung - Einzelrechnung
            if (checkBoxDpAbrechnungEinzelrechnung.Checked && checkBoxDpAbrechnungEinzelrechnung.Enabled)
            {
                ApplyChange(checkBoxDpAbrechnungEinzelrechnung.Text, ref _prjConfig.DpAbreEinzelrechnung.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpAbrechnungEinzelrechnung.Text,
                    ref _prjConfig.DpAbreEinzelrechnung.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxDpAbrechnungEinzelrechnung.Text, ref _prjConfig.DpAbreEinzelrechnung.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpAbrechnungEinzelrechnung.Text, ref _prjConfig.DpAbreEinzelrechnung.FMengeEinheit,
                    _prgConfig.DefaultFontSettings.FMengeEinheit, ae);
                ApplyChange(checkBoxDpAbrechnungEinzelrechnung.Text, ref _prjConfig.DpAbreEinzelrechnung.FPreis,
                    _prgConfig.DefaultFontSettings.FPreis, ae);

                ApplyChangeNumberFormatParams(checkBoxDpAbrechnungEinzelrechnung.Text,
                    ref _prjConfig.DpAbreEinzelrechnung.NfpMengen, nfpMengen, ae);
                ApplyChangeNumberFormatParams(checkBoxDpAbrechnungEinzelrechnung.Text,
                    ref _prjConfig.DpAbreEinzelrechnung.NfpPreise, nfpPreise, ae);
            }

            // Soll-Ist Vergleich
            if (checkBoxDpSollIst.Checked && checkBoxDpSollIst.Enabled)
            {
                // Same five fonts and two formats as the two blocks before.
                ApplyChange(checkBoxDpSollIst.Text, ref _prjConfig.DpSollIst.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxDpSollIst.Text, ref _prjConfig.DpSollIst.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxDpSollIst.Text, ref _prjConfig.DpSollIst.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxDpSollIst.Text, ref _prjConfig.DpSollIst.FMengeEinheit,
                    _prgConfig.DefaultFontSettings.FMengeEinheit, ae);
                ApplyChange(checkBoxDpSollIst.Text, ref _prjConfig.DpSollIst.FPreis, _prgConfig.DefaultFontSettings.FPreis, ae);

                ApplyChangeNumberFormatParams(checkBoxDpSollIst.Text, ref _prjConfig.DpSollIst.NfpMengen, nfpMengen, ae);
                ApplyChangeNumberFormatParams(checkBoxDpSollIst.Text, ref _prjConfig.DpSollIst.NfpPreise, nfpPreise, ae);
            }

            // Kostenmengenauswertung
            if (checkBoxKostenmengenauswertung.Checked && checkBoxKostenmengenauswertung.Enabled)
            {
                // The checkbox name lacks the Dp infix, but the checkbox is handled exactly like
                // the others.
                ApplyChange(checkBoxKostenmengenauswertung.Text, ref _prjConfig.DpKostenmengenAuswertung.FStandard,
                    _prgConfig.DefaultFontSettings.FStandard, ae);
                ApplyChange(checkBoxKostenmengenauswertung.Text, ref _prjConfig.DpKostenmengenAuswertung.FPositionsnummer,
                    _prgConfig.DefaultFontSettings.FPositionsnummer, ae);
                ApplyChange(checkBoxKostenmengenauswertung.Text, ref _prjConfig.DpKostenmengenAuswertung.FStichwort,
                    _prgConfig.DefaultFontSettings.FStichwort, ae);
                ApplyChange(checkBoxKostenmengenauswertung.Text, ref _prjConfig.DpKostenmengenAuswertung.FMengeEinheit,
                    _prgConfig.DefaultFontSettings.FMengeEinheit, ae);
                ApplyChange(checkBoxKostenmengenauswertung.Text, ref _prjConfig.DpKostenmengenAuswertung.FPreis, _prgConfig.DefaultFontSettings.FPreis, ae);

                ApplyChangeNumberFormatParams(checkBoxKostenmengenauswertung.Text, ref _prjConfig.DpKostenmengenAuswertung.NfpMengen, nfpMengen, ae);
                ApplyChangeNumberFormatParams(checkBoxKostenmengenauswertung.Text, ref _prjConfig.DpKostenmengenAuswertung.NfpPreise, nfpPreise, ae);
            }

            // The log stays empty when no ticked printout differed from the defaults. Otherwise
            // the count passed to the resource text is the number of entries, and fonts, gap
            // settings and each changed number-format member count separately. For example, two
            // fonts and one decimal separator changed in one printout give 3.
            if (ae.IsEmpty())
                FormUtils.ShowMessageBoxInformation("Es wurden keine Schriftarten geändert!");
            else
                ae.ShowReportMessages(Dc,
                    string.Format(Properties.Resources.FormAdvancedOptionsPrint_XFontsSuccessfullyApplied,
                        ae.ErrorList.Count), "");
        }

        /// <summary>
        /// Static because it needs neither the dialog nor its working formats. The slot arrives by
        /// ref, so the assignment below replaces the field inside the printout object, not just a
        /// local. The new object carries newFont.Name, so the slot's name changes along with its
        /// values.
        /// </summary>
        private static void ApplyChange(string title, ref PrintFormatObject dpStore, PrintFormatObject newFont,
            AvaError ae)
        {
            if (!dpStore.IsEqualValues(newFont))
            {
                // Logged before the assignment so the entry names the printout's own font through
                // dpStore.Name; after the assignment dpStore holds a copy of newFont. Values that are
                // already equal produce no entry, so the total shown at the end counts real
                // changes only.
                ae.OnError(title, ErrorType.Information, "Schriftart '{0}' auf {1} gesetzt", dpStore.Name, newFont.ToString());
                dpStore = new PrintFormatObject(newFont.Name, newFont);
            }
        }

        /// <summary>
        /// Unlike the font and gap helpers, this one never replaces dpNfp. It copies each of the
        /// four members that differ into the existing object, with one log entry each. It is an
        /// instance method because it compares newNfp against the two working-format fields.
        /// </summary>
        private void ApplyChangeNumberFormatParams(string title, ref NumberFormatParams dpNfp,
            NumberFormatParams newNfp, AvaError ae)
        {
            // The suffix depends on which of the dialog's two parameter sets was passed in.
            // ApplyFonts passes the locals nfpMengen and nfpPreise, which hold the same references
            // as _printMengen and _printPreise. The Mengen test comes first, so a set that matches
            // both gets " (Mengen)".
            if (newNfp == _printMengen)
                title += " (Mengen)";
            else if (newNfp == _printPreise)
                title += " (Preise)";

            // title is a local copy, so the suffix does not reach the caller and every call starts
            // from the bare checkbox text. For example, "LV - Angebot" becomes "LV - Angebot
            // (Mengen)" for the NfpMengen call and "LV - Angebot (Preise)" for the NfpPreise call.
            if (dpNfp.GroupSeparator != newNfp.GroupSeparator)
            {
                ae.OnError(title, ErrorType.Information, "Tausendertrennzeichen von '{0}' auf '{1}' gesetzt",
                    dpNfp.GroupSeparator, newNfp.GroupSeparator);
                dpNfp.GroupSeparator = newNfp.GroupSeparator;
            }

            if (dpNfp.DecimalSeparator != newNfp.DecimalSeparator)
            {
                ae.OnError(title, ErrorType.Information, "Dezimaltrennzeichen von '{0}' auf '{1}' gesetzt",
                    dpNfp.DecimalSeparator, newNfp.DecimalSeparator);
                dpNfp.DecimalSeparator = newNfp.DecimalSeparator;
            }

            // Each message shows the old value first and the new value second. For example, 3
            // digits in the printout and 2 in the dialog log "Dezimalstellen von '3' auf '2'
            // gesetzt", and DecimalDigits then becomes 2.
            if (dpNfp.DecimalDigits != newNfp.DecimalDigits)
            {
                ae.OnError(title, ErrorType.Information, "Dezimalstellen von '{0}' auf '{1}' gesetzt", dpNfp.DecimalDigits,
                    newNfp.DecimalDigits);
                dpNfp.DecimalDigits = newNfp.DecimalDigits;
            }

            // The message is picked from the old value before the copy below: true before means
            // the dash is being switched off, false before means it is being switched on.
            if (dpNfp.GlatteSummeAuslassungsstrich != newNfp.GlatteSummeAuslassungsstrich)
            {
                ae.OnError(title, ErrorType.Information,
                    dpNfp.GlatteSummeAuslassungsstrich
                        ? "Auslassungsstrich deaktiviert!"
                        : "Auslassungsstrich aktiviert!");
                dpNfp.GlatteSummeAuslassungsstrich = newNfp.GlatteSummeAuslassungsstrich;
            }
        }

        /// <summary>
        /// Same compare, log and replace pattern as ApplyChange, using IsEqual. It is called only
        /// for the four Luecken slots of DpAusschreibung, DpStammdaten, DpAngebot and
        /// DpLvProtokoll.
        /// </summary>
        private static void ApplyChangeLuecken(string title, ref LueckenFormatObject dpLuecken,
            LueckenFormatObject newLuecken, AvaError ae)
        {
            if (!dpLuecken.IsEqual(newLuecken))
            {
                // As in ApplyChange, LType is read from the old value before it is replaced, and the
                // printout gets its own copy. Equal settings are skipped and leave no entry.
                ae.OnError(title, ErrorType.Information, "Lücken '{0}' auf {1} gesetzt", dpLuecken.LType, newLuecken.ToString());
                dpLuecken = new LueckenFormatObject(newLuecken);
            }
        }

        /// <summary>
        /// Depth-first search below parent for a ticked, enabled CheckBox, stopping at the first
        /// hit. An empty tree gives false. Recursion is needed because InitializeStandardLayout put
        /// the checkboxes into a TableLayoutPanel, so they are grandchildren of groupBoxPrintouts.
        /// </summary>
        private static bool HasSelectedPrintout(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                // && binds tighter than ||, so this reads as (ticked and enabled) or (a match
                // further down). Controls that are not checkboxes, such as buttonSelectAll or the
                // grid itself, are only searched through.
                if (control is CheckBox { Checked: true } cb && cb.Enabled ||
                    HasSelectedPrintout(control))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The selection check comes before the confirmation, so the question is only asked when at
        /// least one printout would be processed. Only a Cancel answer aborts.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // A ticked but disabled checkbox does not count, matching the Enabled test in every
            // ApplyFonts block.
            if (!HasSelectedPrintout(this.groupBoxPrintouts))
            {
                FormUtils.ShowMessageBoxWarning(
                    "Keine Druckeinstellungen ausgewählt auf die Schriftarten übertragen werden sollen!");
                return;
            }

            if (AvaMessageBox.Show(Resources.FormAdvancedOptionsPrint_ConfirmApplyFontsToDruckParams,
                    ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                return;

            // The dialog stays open afterwards, so further applies with other selections can
            // follow. Each one saves the number controls again first.
            ApplyFonts();
        }

        /// <summary>
        /// Shows the program-wide defaults: the fonts, the gap settings and the two number formats.
        /// </summary>
        private void FormAdvancedOptionsPrint_Load(object sender, EventArgs e)
        {
            // Fonts first, then the gap formats, then the number controls. Everything is taken
            // from _prgConfig.DefaultFontSettings or from the working formats built in the
            // constructor.
            InitFonts();

            var defaults = _prgConfig.DefaultFontSettings;
            // Numbered 1–4 in the same AB, AL, BL, BO order in which ApplyFonts applies them.
            _lueckenFormatControl.InitFormats(new LueckenFormatControl.LueckenFormatObjectUiCollection
            {
                new LueckenFormatControl.LueckenFormatObjectUi(1, defaults.LueckenAB),
                new LueckenFormatControl.LueckenFormatObjectUi(2, defaults.LueckenAL),
                new LueckenFormatControl.LueckenFormatObjectUi(3, defaults.LueckenBL),
                new LueckenFormatControl.LueckenFormatObjectUi(4, defaults.LueckenBO)
            });
            _lueckenFormatControl.SetControl(Dc, Dc.ConfigPrg.UiP);

            // Bound to the working instances, not to the defaults; ApplyFonts and FormClosing read
            // the edits back with SaveControl into these same objects.
            numberSeparatorControlMengen.SetControl(_printMengen);
            numberSeparatorControlPreise.SetControl(_printPreise);
        }

        /// <summary>
        /// Close raises FormClosing, which writes the number formats back. Esc reaches this handler
        /// too, because buttonClose is the form's CancelButton.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checked takes the Enabled value, so every enabled checkbox is ticked and every disabled
        /// one is cleared. The list covers all 18 printout checkboxes, in the same order as
        /// ApplyFonts.
        /// </summary>
        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            this.checkBoxDpAusschreibung.Checked = this.checkBoxDpAusschreibung.Enabled;
            this.checkBoxDpStammdaten.Checked = this.checkBoxDpStammdaten.Enabled;
            this.checkBoxDpPreistabellen.Checked = this.checkBoxDpPreistabellen.Enabled;
            this.checkBoxDpAngebot.Checked = this.checkBoxDpAngebot.Enabled;
            this.checkBoxDpKostenschaetzung.Checked = this.checkBoxDpKostenschaetzung.Enabled;
            this.checkBoxDpAuftragslv.Checked = this.checkBoxDpAuftragslv.Enabled;
            this.checkBoxDpPunkte.Checked = this.checkBoxDpPunkte.Enabled;
            this.checkBoxDpProtokoll.Checked = this.checkBoxDpProtokoll.Enabled;
            this.checkBoxDpMengenberechnung.Checked = this.checkBoxDpMengenberechnung.Enabled;
            this.checkBoxDpBauzeitplan.Checked = this.checkBoxDpBauzeitplan.Enabled;
            this.checkBoxDpSiGeBauzeitplan.Checked = this.checkBoxDpSiGeBauzeitplan.Enabled;
            this.checkBoxDpPosSpiegel.Checked = this.checkBoxDpPosSpiegel.Enabled;
            this.checkBoxDpSpiegelSonderauswertung.Checked = this.checkBoxDpSpiegelSonderauswertung.Enabled;
            this.checkBoxDpBieterlueckenvergleich.Checked = this.checkBoxDpBieterlueckenvergleich.Enabled;
            this.checkBoxDpAbrechnungAbschlag.Checked = this.checkBoxDpAbrechnungAbschlag.Enabled;
            this.checkBoxDpAbrechnungEinzelrechnung.Checked = this.checkBoxDpAbrechnungEinzelrechnung.Enabled;
            this.checkBoxDpSollIst.Checked = this.checkBoxDpSollIst.Enabled;
            this.checkBoxKostenmengenauswertung.Checked = this.checkBoxKostenmengenauswertung.Enabled;
        }

        /// <summary>
        /// Runs on every way of closing and never sets e.Cancel. The controls are saved once more
        /// so the last on-screen values count. The defaults then get new instances built from the
        /// working formats, leaving the working objects with the dialog.
        /// </summary>
        private void FormAdvancedOptionsPrint_FormClosing(object sender, FormClosingEventArgs e)
        {
            numberSeparatorControlMengen.SaveControl(_printMengen);
            numberSeparatorControlPreise.SaveControl(_printPreise);

            // Only the two number formats are written back here; this handler leaves the fonts and
            // gap settings untouched.
            _prgConfig.DefaultFontSettings.NfpMengen = new NumberFormatParams(_printMengen);
            _prgConfig.DefaultFontSettings.NfpPreise = new NumberFormatParams(_printPreise);
        }
    }
}
