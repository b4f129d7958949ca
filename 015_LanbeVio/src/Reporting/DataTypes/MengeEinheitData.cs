/*
 * Builds the quantity and unit cells for one position. When the position has upper-group
 * quantities (`Pms`), it also builds line-separated lists of group names, group quantities and
 * marks. Any gap between the position total and the sum of its parts is added to one chosen part,
 * so the printed parts add up to the total. `LineCount` tells the layout how many text lines the
 * cell needs.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;
using System.Linq;

namespace LanbeVio.Reporting.DataTypes;

public class MengeEinheitData
{
    #region (Properties)
    public int PosId { get; set; }
    public string Menge { get; set; }

    public string? Wgr { get; set; }

    public string? OgMengen { get; set; }

    public string? OgBezeichnungen { get; set; }

    public string Einheit { get; set; }

    public int LineCount { get; set; }
    #endregion

    #region Crt
    public MengeEinheitData(PositionData pd, DruckParamsPosition dp)
    {
        InitData(pd, dp);
    }
    #endregion

    private void InitData(PositionData pd, DruckParamsPosition dp)
    {
        // Starts at 1 for the total line and grows by one for each printed group line.
        LineCount = 1;
        PosId = pd.Id;
        Einheit = pd.Einheit;
        Menge = pd.MengeValue.DecimalToString(dp.NfpMengen);
        OgBezeichnungen = "";
        OgMengen = "";
        Wgr = pd.WgrString ?? "";

        decimal dif = 0;
        if (pd.Pms != null)
        {
            // Once group quantities exist, the position's own marks are replaced by the per-group
            // marks.
            Wgr = "";
            //if Obergruppenmenge is optional, whole menge is optional too
            bool wholeMengeIsOptional = pd.Pms.Count > 0 && pd.Pms.All(p => p.IsOptional);
            // Optional parts count only when every part is optional. Example: parts 10 and 5
            // (optional) with total 12 give m = 10 and dif = 2.
            decimal m = pd.Pms.Where(x => !x.IsOptional | wholeMengeIsOptional).Sum(x => x.Menge);
            if (pd.MengeValue != m)
                dif = (pd.MengeValue - m);

            PrintMenge? maxMe = null;
            // Scans from the last part backward. A later candidate replaces the current one only
            // if it is strictly larger or is non-optional against an optional one, and an optional
            // part never wins unless all parts are optional. With parts A 10 and B 5 (optional), B
            // is taken first, then A replaces it, so A prints as 12.
            for (int i = pd.Pms.Count - 1; i >= 0; i--)
            {
                var pm = pd.Pms[i];
                if (maxMe == null)
                    maxMe = pm;
                else if (pm.Menge > maxMe.Menge || (!pm.IsOptional && maxMe.IsOptional))//if menge is higher or not optional while other is optional
                {
                    if (!pm.IsOptional | wholeMengeIsOptional)
                    {
                        maxMe = pm;
                    }
                }
            }
            foreach (var pm in pd.Pms)
            {
                // Optional parts are hidden unless unused positions are printed. If the chosen
                // part is hidden, the difference is not shown anywhere.
                if (dp.PrintUnusedPositions || !pm.IsOptional)
                {
                    decimal difMenge = pm.Menge;
                    if (!string.IsNullOrEmpty(OgBezeichnungen))
                    {
                        // The same separator goes into all three strings so that names, quantities
                        // and marks stay aligned line by line.
                        OgBezeichnungen += "\r\n";
                        OgMengen += "\r\n";
                        Wgr += "\r\n";
                    }

                    OgBezeichnungen += pm.Bezeichnung;
                    if (pm == maxMe)
                    {
                        difMenge += dif;
                    }
                    OgMengen += difMenge.DecimalToString(dp.NfpMengen);
                    Wgr += pm.PosKz;
                    LineCount++;
                }
            }
        }
    }
}
