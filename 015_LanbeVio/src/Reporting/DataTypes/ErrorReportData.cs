/*
 * Builds header data for an error report from a copy of an error list, so the caller's errors stay
 * unchanged while their messages are rewritten for printing.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.Reporting.DataTypes
{
    public class ErrorReportData: HeaderData
    {
        public AvaError Data{get;set;}
		public ErrorReportData(DataControl dc, AvaError data, DruckParams dp, string headline)
			: base(dc, PrintOutputType.Error, dp, new Config.HeaderFooterInfo(){Kopfzeile1=headline},new AvaError(""))
        {
            Data=new AvaError("");

            //clone data to leave data as it was:
            Data.ErrorList = (ErrorDataCollection)data.ErrorList.ItemCopy();
			// Auto-correctable validation errors get their marker before the prefix is added at
			// the front, so the marker ends the printed message.
			foreach (ErrorData e in Data.ErrorList)
            {
                if(e is ValidationError && ((ValidationError)e).Type==ErrorType.Error && ((ValidationError)e).IsAutoCorrectable)
                    ((ValidationError)e).Message+=" [automatisch korrigierbar]";
                e.Message=e.Prefix+e.Message;
            }
            Date=Params.DateString;
        }
    }
}
