/*
 * Lists a ProjectConfig's six Kalkulation print settings in a fixed order and copies page, indent,
 * start page, number format and font settings from a template onto chosen ones, returning a new
 * ProjectConfig built from the source.
 */
using System.Collections.Generic;
using System.Reflection;
using LanbeVio.Config.Datatypes;

namespace LanbeVio.Config.Output;

public static class KalkulationPrintSettings
{
    /// <summary>
    /// Index order used by targets: 0 K2, 1 K3, 2 K4, 3 K6, 4 K7, 5 Auswertung.
    /// </summary>
    public static DruckParams[] GetFormats (ProjectConfig config)
    {
        return
        [
            config.DpKalkulationKalkulationK2,
            config.DpKalkulationKalkulationK3,
            config.DpKalkulationKalkulationK4,
            config.DpKalkulationKalkulationK6,
            config.DpKalkulationKalkulationK7,
            config.DpKalkulationAuswertung
        ];
    }

    public static ProjectConfig ApplyCommon (ProjectConfig source, DruckParams template, IEnumerable<int> targets)
    {
        var result = new ProjectConfig (source);
        var formats = GetFormats (result);

        // A target outside 0 to 5 throws IndexOutOfRangeException.
        foreach (var target in targets)
        {
            var destination = formats [target];
            destination.Page = new PageFormat (template.Page);

            destination.IndentLeftCm = template.IndentLeftCm;
            destination.IndentRightCm = template.IndentRightCm;
            destination.CustomIndentLeft = template.CustomIndentLeft;
            destination.CustomIndentRight = template.CustomIndentRight;
            destination.Startseite = template.Startseite;
            // Number formats go through the NumberFormatParams copy constructor, and the page
            // through PageFormat's.
            destination.NfpMengen = new NumberFormatParams (template.NfpMengen);
            destination.NfpPreise = new NumberFormatParams (template.NfpPreise);

            // Fonts are found by field name through reflection; a name missing on either side, or
            // a template value that is not a PrintFormatObject, is skipped.
            foreach (var name in new [] { "FStandard", "FTitle", "FContent" })
            {
                var templateField = template.GetType ().GetField (name, BindingFlags.Public | BindingFlags.Instance);
                var destField = destination.GetType ().GetField (name, BindingFlags.Public | BindingFlags.Instance);

                if (templateField?.GetValue (template) is not PrintFormatObject templateFormat || destField is null)
                    continue;

                destField.SetValue (destination, new PrintFormatObject (templateFormat.Name, templateFormat));
            }
        }

        return result;
    }
}
