/*
 * Holds the measurement-protocol rows printed under one title, together with a maximum price and a
 * single-position flag. `CopyAllInOne` merges several such groups into one group, putting a title
 * row before each group's rows.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Mb;
using System.Collections.Generic;

namespace LanbeVio.Reporting.DataTypes;

public class MblDataCollection
{
    #region (Fields)
    public decimal MaxPreis;
    public bool IsSinglePos = false;
    #endregion
    #region (Properties)

    public string? MbTitle { get; set; }

    public List<MblData> Data = new();

    #endregion
    #region Crt
    public MblDataCollection() { }
    #endregion

    public static List<MblDataCollection> CopyAllInOne(List<MblDataCollection> data)
    {
        MblDataCollection mbdc = new MblDataCollection();
        foreach (MblDataCollection item in data)
        {
            // The title row comes from the group's `MbTitle`, with no price and default protocol
            // print parameters.
            mbdc.Data.Add(new MblData(new MblTitel() { Title = item.MbTitle }, null, new DruckParamsMbProtocol()));
            foreach (MblData mbld in item.Data)
                mbdc.Data.Add(mbld);
        }
        // The result always has exactly one element, even when `data` is empty.
        return [mbdc];
    }
}
