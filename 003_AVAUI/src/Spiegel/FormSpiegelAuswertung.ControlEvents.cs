/*
 * Event handlers for the price-comparison evaluation form, which keep the settings controls, the
 * position grids, the summary chart and a long-text window in step. Most settings changes enable
 * or disable the group box they govern and then pass the event to Control_SaveAndRedraw,
 * UpdateMainChart or ReDraw, which save settings and recalculate or redraw. Handlers share state
 * through flags such as _redrawPending, _reInitPosTablePending, _reCalcPending,
 * _suspendReCalcDraw, _formIsLoading and _automaticRefresh. The long-text window _formLt follows
 * the grid selection through _currentBieterluecke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.General;
using AVAUI.Spiegel;
using DevExpress.XtraCharts;

namespace AVAUI.Spiegel {
    public partial class FormSpiegelAuswertung : AvaForm {

        /// <summary>
        /// The tick does no drawing itself; it only raises _redrawPending, so the redraw happens
        /// wherever that flag is read.
        /// </summary>
        private void timerRefreshPositionDgv_Tick(object sender, EventArgs e) {
            _redrawPending = true;
        }

        private void PotentiallyReInitPositionTables() {
            // The three position tabs are rebuilt only when _reInitPosTablePending is set; the
            // flag is not cleared here.
            if (!_reInitPosTablePending) {
                return;
            }
            InitTabSpiegel();
            InitTabProjected();
            InitTabSingle();
        }
        
        private void buttonLangtext_Click(object sender, EventArgs e) {
            // With no selected row there is no position to show, so no window is opened.
            if (dataGridViewBieterluecken.SelectedRowsMulti.Count == 0) {
                return;
            }
            // Each click creates a new window; the field holds only the latest one, which
            // selection changes and Dispose then use.
            _formLt = new FormLangtextView(Dc, Dc.Project, this);
            _formLt.SendNavKey += FormLtOnSendNavKey;
            _formLt.Show();
            // The content id falls back to 0 when no current position is set.
            _formLt.SetLangtextView(_currentBieterluecke, true, null, _currentBieterluecke?.ContentId ?? 0, ContentOrigin.Position, null);
            _formLt.BringToFront();
        }

        private void FormLtOnSendNavKey(object sender, EventArgsTyped<Keys> e) {
            // Keys sent from the long-text window go to the grid, so rows can be stepped through
            // while that window has focus.
            dataGridViewBieterluecken.SendKey(e.Value);
        }
        
        private void buttonRefresh_Click(object sender, EventArgs e) {
            SaveSpiegelSettings();
            // Recalculation runs only when _reCalcPending is set, and its errors are gathered in
            // one AvaError and reported together afterwards; the redraw always runs.
            if (_reCalcPending) {
                AvaError error = new("Spiegel-Auswertung");
                ReCalc(error);
                error.ShowReportWhenError(Dc, "Fehler bei der Spiegel-Auswertung", true);
            }
            PerformRedraw();
        }

        private void dataGridViewBieterluecken_SelectionChanged(object sender, EventArgs e) {
            if (dataGridViewBieterluecken.SelectedRowsMulti.Count == 0) {
                return;
            }
            // Only the first selected row counts; its PosIndex cell is the key into _cs.Positions.
            string posIndex = FormUtils.GetSafeCellStringValue(dataGridViewBieterluecken, "PosIndex", dataGridViewBieterluecken.SelectedRowsMulti[0].Index);
            if (_cs.Positions.Contains(posIndex)) {
                // If the key is missing, _currentBieterluecke keeps its previous value; if the
                // position is not a LeistungsPosition, the as cast makes it null.
                _currentBieterluecke = _cs.Positions[posIndex] as LeistungsPosition;
            }
            // The pattern matches only a non-null window that is not disposed, so a closed window
            // is left alone.
            if (_formLt is {IsDisposed: false}) {
                _formLt.SetLangtextView(_currentBieterluecke, true, null, _currentBieterluecke?.ContentId ?? 0, ContentOrigin.Position, null);
            }
        }

        private void checkBoxAutomaticRefresh_CheckedChanged(object sender, EventArgs e) {
            if (checkBoxAutomaticRefresh.Checked) {
                // Turning automatic refresh on saves and redraws at once, and the manual refresh
                // button stays disabled while it is on.
                Control_SaveAndRedraw(sender, e);
            }
            buttonRefresh.Enabled = !checkBoxAutomaticRefresh.Checked;
            _automaticRefresh = checkBoxAutomaticRefresh.Checked;
        }

        private void dataGridViewPositionspreise_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            // Handling the event keeps the grid from showing its default error dialog; the message
            // goes only to the console.
            Console.WriteLine(e.Exception?.Message ?? "");
        }

        private void checkBoxCalcDiscountsInPosition_CheckedChanged(object sender, EventArgs e) {
            ((DruckParamsPositionSpiegel) _ssa.Sap).CalculatePosWise = checkBoxCalcDiscountsInPosition.Checked;
            checkBoxPositionDiscount.Enabled = checkBoxCalcDiscountsInPosition.Checked;
            // The summarize-discounts box shows only when discounts are not calculated per
            // position and the overview tab is selected.
            checkBoxSummarizeAllNachlass.Visible = !checkBoxCalcDiscountsInPosition.Checked && tabControl.SelectedTab == tabPageOverview;
            ReDraw(false);
        }

        private void UpdateMainChart(object sender, EventArgs e) {
            // Changes made while the form loads are ignored.
            if (_formIsLoading) {
                return;
            }
            SaveSpiegelSettings();
            AvaError error = new("Fehler bei der Spiegel-Auswertung");
            // Unlike the refresh button, this recalculates without checking _reCalcPending, then
            // rebuilds the summary chart.
            ReCalc(error);
            InitSummaryChart();
        }

        /// <summary>
        /// Owner-draws the tabs of tabControlSettings: the selected tab gets a highlight fill with
        /// ActiveCaption text, the others the default background and their own fore color, with the
        /// text centred in the tab rectangle.
        /// </summary>
        private void tabControlProperties_DrawItem(object sender, DrawItemEventArgs e) {
            Graphics g = e.Graphics;
            TabPage tp = tabControlSettings.TabPages[e.Index];
            Rectangle tabRect = tabControlSettings.GetTabRect(e.Index);
            using SolidBrush textBrush = new SolidBrush(e.State == DrawItemState.Selected? SystemColors.ActiveCaption:e.ForeColor);
            if (e.State == DrawItemState.Selected) {
                g.FillRectangle(SystemBrushes.Highlight, e.Bounds);
            } else {
                e.DrawBackground();
            }
            Font f = AvaLayout.GetStandardTextFont(tabControlSettings);
            StringFormat sf = new StringFormat {
                Alignment     = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            g.DrawString(tp.Text, f, textBrush, tabRect,
                         new StringFormat(sf));
        }

        private void tabControlDruckParams_SelectedIndexChanged(object sender, EventArgs e) {
        }
        
        private void checkBoxDeviationFilter_CheckedChanged(object sender, EventArgs e) {
            groupBoxDeviationFilter.Enabled = checkBoxDeviationFilter.Checked;
            Control_SaveAndRedraw(sender, e);
        }

        private void checkBoxEinheitFilter_CheckedChanged(object sender, EventArgs e) {
            groupBoxEinheitFilter.Enabled = checkBoxEinheitFilter.Checked;
            Control_SaveAndRedraw(sender, e);
        }

        private void checkBoxPreisbereich_CheckedChanged(object sender, EventArgs e) {
            groupBoxPreisbereich.Enabled = checkBoxPreisbereich.Checked;
            Control_SaveAndRedraw(sender, e);
        }

        private void checkBoxAbcGroup_CheckedChanged(object sender, EventArgs e) {
            groupBoxAbc.Enabled = checkBoxAbcGroup.Checked;
            Control_SaveAndRedraw(sender, e);
        }

        private void checkBoxSummenanteile_CheckedChanged(object sender, EventArgs e) {
            groupBoxSummenanteile.Enabled = checkBoxSummenanteile.Checked;
            Control_SaveAndRedraw(sender, e);
        }

        private void checkBoxAbsRel_CheckedChanged(object sender, EventArgs e) {
            // And/Or only matters when the deviation filter and both its absolute and relative
            // parts are on.
            radioButtonAnd.Enabled = radioButtonOr.Enabled = (checkBoxDeviationFilterAbsolute.Checked && checkBoxDeviationFilterRelative.Checked && checkBoxDeviationFilter.Checked);
            // When the choice becomes available and And is not checked, Or is selected, so exactly
            // one option is active.
            if (radioButtonOr.Enabled && !radioButtonAnd.Checked) {
                radioButtonOr.Checked = true;
            }
            textBoxDeviationFilterAbsolute.Enabled = checkBoxDeviationFilterAbsolute.Checked && checkBoxDeviationFilter.Checked;
            textBoxDeviationFilterRelative.Enabled = checkBoxDeviationFilterRelative.Checked && checkBoxDeviationFilter.Checked;
            Control_SaveAndRedraw(sender, e);
        }

        private void checkBoxValue_CheckedChanged(object sender, EventArgs e) {
            // The reference value is needed only when values are shown as a graphic or a
            // percentage.
            comboBoxPercentReferenceValue.Enabled = checkBoxValueGraphic.Checked || checkBoxValuePercentage.Checked;
            Control_SaveAndRedraw(sender, e);
        }

        private void checkBoxDeviationAbsolut_CheckedChanged(object sender, EventArgs e) {
            comboBoxPercentReferenceDeviation.Enabled = checkBoxDeviationRelative.Checked;
            Control_SaveAndRedraw(sender, e);
        }

        private void checkBoxColorsRanking_CheckedChanged(object sender, EventArgs e) {
            // The red and yellow thresholds can be edited only while ranking colors are both
            // checked and enabled.
            textBoxGraphRed.ReadOnly = textBoxGraphYellow.ReadOnly = !checkBoxColorsRanking.Checked || !checkBoxColorsRanking.Enabled;
            UpdateMainChart(sender, e);
        }
        
        private void groupSelectorPreisspiegel_SelectedLpChanged(object sender, EventArgs e) {
            // While _suspendReCalcDraw is set, selection changes neither save settings nor redraw.
            if (_suspendReCalcDraw) {
                return;
            }
            SaveSpiegelSettings();
            ReDraw(false);
        }

        private void checkBoxSummarizeAllNachlass_CheckedChanged(object sender, EventArgs e) {
            UpdateMainChart(sender, e);
            // The chart is updated first and the summary content set afterwards.
            SetDataContentSummary();
        }

        private void checkBoxShowGroups_CheckedChanged(object sender, EventArgs e) {
            // The group-level boxes can be used only while groups are shown.
            checkBoxLg.Enabled = checkBoxUlg.Enabled = checkBoxOg.Enabled = checkBoxHg.Enabled = checkBoxShowGroups.Checked;
            Control_SaveAndRedraw(sender, e);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                components?.Dispose();
                // The long-text window is disposed together with the form.
                _formLt?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
