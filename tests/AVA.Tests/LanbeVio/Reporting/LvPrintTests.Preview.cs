/*
 * Drives the report preview the way a user does. An offer LV is printed through Handler and the
 * preview form is opened. Its PDF menu entry is then clicked while a WinForms timer answers the
 * modal dialogs that come up. The written PDF is read back with PdfPig, and its words are checked
 * in order.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.Reporting;
using Xunit;

namespace AVA.Tests.LanbeVio.Reporting
{
    /// <summary>The preview window of a printout and its export.</summary>
    public partial class LvPrintTests
    {
        /// <summary>
        /// The offer LV shown in the preview as the print dialog shows it, exported from its menu
        /// to PDF: the user names the file in the save dialog and declines to open it afterwards.
        /// </summary>
        [Fact]
        public void PreviewExportsTheShownOfferLvToPdf()
        {
            MakeLv();
            // The print works on a copy of the configured offer parameters, not on the config's
            // own object.
            var dp = (DruckParamsPositionLvAngebot)_dc.Config.DpAngebot.Copy();
            var clv = Calculate(dp);
            var h = new Handler(_dc);
            var ae = new AvaError("Druck");
            h.PrintAngebotsLv(_dc.Project, _dc.Config, _dc.Project.LocalBieter, clv, _dc.Project.CurrentVariantengruppe, dp, ae);
            // The error text is passed as the assert message, so a failed print shows its errors
            // in the test output.
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var pdf = Path.Combine(_root, "angebot.pdf");

            h.LaunchReportPreview("LV");

            // Single fails if no preview, or more than one, is open, so the test drives exactly
            // the form it opened.
            var preview = Application.OpenForms.OfType<FormReporting>().Single();
            // The menu click blocks inside the modal dialogs' own message loops. A WinForms timer
            // still ticks in those loops on the same thread, which lets it answer the dialogs
            // while the click is running.
            using var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (_, _) =>
            {
                // Each tick looks at every open modal form other than the preview. ToList takes a
                // snapshot first, because answering a dialog closes it and changes OpenForms.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != preview && f.Modal).ToList())
                {
                    var controls = Descendants(f).ToList();
                    // The save dialog is recognised by its editable file name combo box. Any other
                    // modal form gets DialogResult No, which answers the question whether to open
                    // the file.
                    var name = controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (name != null)
                    {
                        name.Text = pdf;
                        // Ampersands are removed so that a button text carrying a mnemonic, such
                        // as &Save, still matches.
                        controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
                    }
                    else f.DialogResult = DialogResult.No;
                }
            };
            answer.Start();
            try
            {
                // Items walks the menus recursively, so the PDF entry is found whether it sits on
                // the strip or in one of its drop-downs.
                Descendants(preview).OfType<ToolStrip>().SelectMany(m => Items(m.Items)).Single(i => i.Name == "PdfToolStripMenuItem").PerformClick();
            }
            finally
            {
                // The timer stops before the preview closes, and both steps run even when the
                // click throws.
                answer.Stop();
                preview.Close();
            }

            Assert.True(File.Exists(pdf));
            using var doc = UglyToad.PdfPig.PdfDocument.Open(pdf);
            var text = string.Join("\n", doc.GetPages().Select(p => string.Join(" ", p.GetWords().Select(w => w.Text))));
            // Words of a page are joined with spaces and pages with newlines. Both positions must
            // appear with their texts and prices, and the total must come last: 1.000,00 plus
            // 102,00 gives 1.102,00.
            AssertInOrder(text, "Beton", "liefern", "1.000,00", "Schalung", "stellen", "102,00", "1.102,00");
        }

        /// <summary>
        /// Depth-first: each child is followed by all of its own descendants.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));

        /// <summary>
        /// The same walk for menu items, descending into the DropDownItems of every drop-down item.
        /// </summary>
        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
            items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? Items(d.DropDownItems) : []));
    }
}
