using System;

using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// <p>The IfcWasteTerminalType encapsulates a product parameter describing the size and geometry of an type of waste terminal that collects liquid and solid waste from sinks and basins.</p>
    /// <p>NOTE  Not all built in IfcFlowTerminalType subtypes indicate the type in the supertype of IfcWasteTerminalType. This is often due to historical issues vs using an enum selection with the PredefinedType parameter.</p>
    /// </summary>

    public class IfcWasteTerminalType : IfcFlowTerminalType
    {
        
        private IfcWasteTerminalTypeEnum	            predefinedType;         // all MOST
 
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
    			Console.WriteLine(")");
        }

        public override String TypeString()  { return "IFCWASTETERMINALTYPE"; }

        // SELECT list for attributes

        public IfcWasteTerminalTypeEnum PredefinedType {
            get { return predefinedType; }
        }
        /// <summary>
        /// Inherited attributes come first in the record, so the base is read before the predefined
        /// type.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;        // last one
            if (rs.reader.nesting == 0)
    		    d = RStepDelimiter.KommaParen;
            String s;
            // An unparsed value leaves the default zero, treated as not set on export.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out s))
                Enum.TryParse<IfcWasteTerminalTypeEnum>(s, out predefinedType);
        }
        /// <summary>
        /// Only the outermost class opens and closes the entity; nested calls add attributes only.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
    	        return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Zero is skipped when unset enums are to be ignored.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcWasteTerminalTypeEnum.not_set)
    	        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
