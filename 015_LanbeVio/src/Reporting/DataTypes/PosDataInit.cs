/*
 * Holds the shared inputs for building report position rows and defines the two hooks that
 * subclasses override. SetPos stores the current item, and CreateReportPosition then builds a
 * PositionData from it. The base versions do nothing and return null, so only subclasses produce
 * rows.
 */
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.AvaText.DevX;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;

namespace LanbeVio.Reporting.DataTypes
{
    public class PosDataInit
    {
        public PosDataInit(DataControl dc, DevExpress.XtraRichEdit.RichEditDocumentServer reds,
            ParseParamsDevX pp, DruckParams dp, AvaResource resource, AvaError ae)

        {
            Dc = dc;
            Reds = reds;
            Pp = pp;
            Dp = dp;
            Resource = resource;
            Ae = ae;
        }

        public DataControl Dc { get; }
        public DevExpress.XtraRichEdit.RichEditDocumentServer Reds { get; }
        public ParseParamsDevX Pp { get; }
        public DruckParams Dp { get; }
        public AvaResource Resource { get; }
        public AvaError Ae { get; }

        /// <summary>
        /// Overriding subclasses read the item stored by SetPos here, so SetPos has to run first
        /// for each item.
        /// </summary>
        public virtual PositionData CreateReportPosition(System.Collections.IList posCol, int index)
        {
            return null;
        }

        public virtual void SetPos(object position)
        {
        }
    }
}
