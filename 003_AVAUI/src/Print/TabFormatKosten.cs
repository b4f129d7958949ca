using System.Collections.Generic;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;

namespace AVAUI.Print;

/// <summary>Format tab of the cost-estimate print: the LV format tab with the price font.</summary>
public class TabFormatKosten : TabFormatLv
{
    protected override IEnumerable<(string Name, PrintFormatObject Font)> GetFonts(DruckParamsPositionLv dp)
    {
        foreach (var font in base.GetFonts(dp))
            yield return font;
        if (dp is DruckParamsPositionLvKosten dpk)
            yield return ("Preis", dpk.FPreis);
    }
}
