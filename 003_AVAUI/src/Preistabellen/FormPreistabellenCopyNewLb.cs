/*
 * Dialog that chooses a price table of one type, a source text book and a target text book. It
 * then copies every price the table holds for source-book texts to the matching texts of the
 * target book. CopyPrices works on a copy of the table's price collection and saves it through the
 * price-table manager, so the table changes only through that save. Calculated and estimated
 * tables are handled separately. The OK handler reports the count or the errors and closes only on
 * success.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.UiControls;
using AVALibrary.LbUi;
using AVALibrary.PreistabelleUi;
using AVAUI.Properties;

namespace AVAUI.Preistabellen;

/// <summary>
/// Copies the prices a table holds for one text book to the same position numbers of another
/// (usually the new edition of the book). Positions the new book lacks are skipped, prices the
/// table already holds for the new book stay.
/// </summary>
public class FormPreistabellenCopyNewLb : AvaForm
{
    private readonly Preistabelle.Type _type;
    private readonly PreistabelleSelector priceTableSelector = new() { Dock = DockStyle.Top };
    private readonly LbSelector lbSelectorSource = new() { Dock = DockStyle.Top };
    private readonly LbSelector lbSelectorTarget = new() { Dock = DockStyle.Top };

    public FormPreistabellenCopyNewLb(DataControl dc, Preistabelle.Type type) : base(dc)
    {
        _type = type;
        Text = type == Preistabelle.Type.Schaetzpreise
            ? Resources.FormPreistabellenCopyNewLb_Title_EstPriceTable
            : Resources.FormPreistabellenCopyNewLb_TitleCalculatedPriceTabel;
        Size = new System.Drawing.Size(500, 230);
        StartPosition = FormStartPosition.CenterParent;

        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
        var buttonCancel = new AvaButton { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
        var buttonOk = new AvaButton { Text = Resources.Okay };
        buttons.Controls.Add(buttonCancel);
        buttons.Controls.Add(buttonOk);
        // Top-docked controls stack with the last one added on top, so from the top down the form
        // reads table, source book, target book.
        Controls.Add(lbSelectorTarget);
        Controls.Add(new Label { Text = "nach Leistungsbuch", Dock = DockStyle.Top, Height = 18 });
        Controls.Add(lbSelectorSource);
        Controls.Add(new Label { Text = "Preise von Leistungsbuch", Dock = DockStyle.Top, Height = 18 });
        Controls.Add(priceTableSelector);
        Controls.Add(buttons);
        CancelButton = buttonCancel;
        buttonOk.Click += (_, _) =>
        {
            var ae = new AvaError(Text);
            var count = CopyPrices(priceTableSelector.Value, lbSelectorSource.Value, lbSelectorTarget.Value, ae);
            // A negative count already carries its errors in ae, which the else branch shows; the
            // form closes only when the count is valid and the report confirms success.
            if (count >= 0 && AvaError.ShowReportConfirmationOrError(Dc, $"{count} Preise kopiert.", "Fehler beim Kopieren der Preise", ae))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else if (count < 0)
            {
                ae.ShowReportWhenError(Dc, "Fehler beim Kopieren der Preise", false);
            }
        };

        priceTableSelector.InitControl(dc, type, dc.Prt.GetSelectedPreistabelle(type));
        lbSelectorSource.InitializeLbSelector(dc, dc.Project, dc.Project.SelectedLb);
        lbSelectorTarget.InitializeLbSelector(dc, dc.Project);
    }

    /// <summary>
    /// Copies and saves; returns the number of prices added for the target book, or -1 when the
    /// choice is incomplete or the table could not be saved.
    /// </summary>
    public int CopyPrices(Preistabelle? prt, Leistungsbuch? source, Leistungsbuch? target, AvaError ae)
    {
        // The comparison of source and target also rejects choosing the same book twice.
        if (prt == null || source == null || target == null || source == target)
        {
            ae.OnError(Text, ErrorType.Error, "Preistabelle, Quell- und Ziel-Leistungsbuch wählen (zwei verschiedene Leistungsbücher)!");
            return -1;
        }

        var count = 0;
        if (prt is PreistabelleCalc calc)
        {
            // New prices go into a copy, so the loop can enumerate the original collection while
            // adding; the table itself changes only through SavePreisTable.
            var prices = (KalkulierterPreisCollection)calc.PreisDictionary.ItemCopy();
            // Selects prices whose text belongs to the source book; the null check skips prices
            // without a parent text.
            foreach (var kp in calc.PreisDictionary.Where(kp => kp.ParentPt?.Leistungsbuch == source))
            {
                // The target text is the source text's index with the book swapped, looked up
                // among the master texts; a null result is skipped.
                var pt = GetTargetText(kp.ParentPt!, target, ae);
                // Existing target prices win, because an index already in the copy is not
                // overwritten. For example, ten source prices, two without a target text and three
                // already present, give a count of five.
                if (pt == null || prices.Contains(pt.Index))
                    continue;
                prices.Add(new KalkulierterPreis(kp, pt));
                count++;
            }
            if (!Dc.Prt.SavePreisTable(calc, prices))
                return SaveFailed(ae);
        }
        else if (prt is PreistabelleEst est)
        {
            var prices = (SchaetzDatenPreisCollection)est.PreisDictionary.ItemCopy();
            // Only template estimate prices are copied; other kinds in the table are ignored.
            foreach (var sdp in est.PreisDictionary.OfType<SchaetzDatenPreisVorlage>().Where(p => p.ParentPt?.Leistungsbuch == source))
            {
                var pt = GetTargetText(sdp.ParentPt!, target, ae);
                if (pt == null || prices.Contains(pt.Index))
                    continue;
                // The history is copied so the new price does not share it with the source price.
                prices.Add(new SchaetzDatenPreisVorlage(pt) { History = (PreisHistoryCollection)sdp.History.ItemCopy() });
                count++;
            }
            if (!Dc.Prt.SavePreisTable(est, prices, null))
                return SaveFailed(ae);
        }
        // A table of neither kind returns 0 without saving.
        return count;
    }

    private LanbeVio.DataTypes.Pos.Positionstext? GetTargetText(TextIndexClass sourceText, Leistungsbuch target, AvaError ae) =>
        Dc.Ptm.GetPositionstextStamm(new TextIndexClass(sourceText) { Leistungsbuch = target }, ae);

    /// <summary>
    /// Moves the manager's errors into ae so the caller's report shows why saving failed, then
    /// returns the -1 signal.
    /// </summary>
    private int SaveFailed(AvaError ae)
    {
        ae.InsertErrorsFromAe(Dc.Prt.Ae);
        return -1;
    }
}
