/*
 * Static helpers that open or refresh a view-only long-text window, close that window for its
 * owner, and change a project's price-component mode. CallLangtextForm keeps the window in a ref
 * parameter, so callers reuse one instance across calls. DoPriceConversion asks the user and runs
 * a conversion dialog only when price data exists. PerformPreisanteilRestriction uses it to move
 * any mode at or above ZweiPreisanteile to ZweiPreisanteile, working on the project's local bidder
 * data.
 */
using System;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using AVALibrary.General;
using LanbeVio;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Pos.Text;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using LanbeVio.UiControls;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Enums;
using AVALibrary.LbUi;
using LanbeVio.DataTypes.Preis.Discount;
using AVALibrary.PreisUi;
using LanbeVio.DataTypes.Project.Spiegel;

namespace AVALibrary
{
    public static class ExternalFormCalls
    {
        public static bool CallLangtextForm(DataControl dc, Control parent, ref FormLangtextView formLangtext, TextIndexClass textIndex, int altId, ContentOrigin ct, bool onlyUpdate)
        {
            if (textIndex == null)
                return false;

            // Template content is read from the project template; any other origin uses the
            // project itself.
            var lm = ct == ContentOrigin.Template ? dc.ProjectTemplate : dc.Project;

            if (formLangtext == null || formLangtext.IsDisposed)
            {
                // A new window returns true at once and gets no text in this call. With onlyUpdate
                // set and no live window, nothing happens and false is returned.
                if (!onlyUpdate)
                {
                    formLangtext = new FormLangtextView(dc, lm, parent, FormLangtextView.FormMode.ViewOnly);
                    return true;
                }
            }

            // A live window is shown, loaded with the text index, alternative id and origin, then
            // brought to the front.
            if (formLangtext != null && !formLangtext.IsDisposed)
            {
                formLangtext.Show();
                formLangtext.SetLangtextView(textIndex, false, null, altId, ct, lm);
                formLangtext.BringToFront();
            }
            return false;
        }

        public static void CloseLangtextForm(Control control, FormLangtextView formLt)
        {
            // The window is closed only if it is still alive and was opened for this control, so a
            // window owned by another control stays open.
            if (formLt != null && !formLt.IsDisposed && formLt.ParentControl == control)
            {
                formLt.Close();
            }
        }

        public static bool DoPriceConversion(DataControl dc, ref PreisanteileMode paOrg, PreisanteileMode paNew, PreisSpiegel preisSpiegel, PositionPreisCollection preise, NachlassCollection nachlaesse, EventHandler preisanteileChanged)
        {
            if (paOrg != paNew)
            {
                // Null collections count as empty. With no prices, discounts or bidders, the mode
                // switches without a prompt.
                if (preise?.Count > 0 || nachlaesse?.Count > 0 || preisSpiegel?.BieterDictionary.Count > 0)
                {
                    // Declining or cancelling returns false before paOrg is changed, so the
                    // caller's mode and listeners stay untouched.
                    if (DialogResult.No == AvaMessageBox.Show(Properties.Resources.PreisanteilConvertion_QIsRequiredShouldAdvance, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                        return false;
                    using var formConvert = new AVALibrary.PreisUi.FormConvertPreisanteile(dc, paOrg, paNew, preisSpiegel, preise, nachlaesse);
                    if (DialogResult.OK != formConvert.ShowDialog())
                        return false; // cancel
                }
                paOrg = paNew;
                preisanteileChanged?.Invoke(null, EventArgs.Empty);
            }
            return true;
        }

        public static bool PerformPreisanteilRestriction(DataControl dc, ref PreisanteileMode paCur, EventHandler preisanteileChanged)
        {
            // Example: ZweiPreisanteile converts to itself, which is a no-op that returns true.
            // Lower modes skip the conversion altogether.
            if (paCur >= PreisanteileMode.ZweiPreisanteile && !DoPriceConversion(dc, ref paCur, PreisanteileMode.ZweiPreisanteile, dc.Project.Spiegel, dc.Project.LocalBieter.ProjectPreise, dc.Project.LocalBieter.Discounts, preisanteileChanged))
                return false;
            return true;
        }
    }
}
