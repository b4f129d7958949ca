/*
 * Maps each 82 handler onto an earlier version. BoQInfo and Item go to their _81 forms, which
 * carry their own sequences, and every other method goes straight to _80. 82 therefore adds no
 * element handling of its own.
 */
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System.Collections.Generic;
using TestSchutzNet;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml;

internal partial class File
{
    protected void tgBoQCtgy_82(ref Def.BoQCtgy b)
    {
        tgBoQCtgy_80(ref b);
    }
    /// <summary>
    /// This goes to _81, not _80, so BoQInfo keeps the 81 sequence.
    /// </summary>
    protected void tgBoQInfo_82(ref Def.BoQInfo b)
    {
        tgBoQInfo_81(ref b);
    }
    protected void tgGAEB_82(ref Def.GAEB gaeb)
    {
        tgGAEB_80(ref gaeb);
    }
    protected void tgItem_82(ref Def.Item item)
    {
        tgItem_81(ref item);
    }
    protected void tgItemlist_82(ref List<object> list)
    {
        tgItemlist_80(ref list);
    }
    protected void tgMarkupItem_82(ref Def.MarkupItem m)
    {
        tgMarkupItem_80(ref m);
    }
    protected void tgPerfDescr_82(ref Def.PerfDescr pd)
    {
        tgPerfDescr_80(ref pd);
    }
    protected void tgRemark_82(ref Def.Remark r)
    {
        tgRemark_80(ref r);
    }
    protected void tgSubDescr_82(ref Def.SubDescr s)
    {
        tgSubDescr_80(ref s);
    }
    protected void tgTextComplement_82_Attribs(ref Def.TextComplement tc)
    {
        tgTextComplement_80_Attribs(ref tc);
    }
}
