using System;

using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// <p>The  IfcValveType encapsulates a parameter describing the size and geometry of a type of valve.</p>
    /// <p>A type parameter to distinguish between a gate, pressure control, check, safety valve is available as PredefinedType.</p>
    /// </summary>

    public class IfcValveType : IfcFlowControllerType
    {
        
        private IfcValveTypeEnum	                    predefinedType;     // all MOST
 
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            	Console.WriteLine(")");
        }

        public override String TypeString()  { return "IFCVALVETYPE"; }

        // SELECT list for attributes

        public IfcValveTypeEnum PredefinedType {
            get { return predefinedType; }
        }
        /// <summary>
        /// The supertype attributes come first in the record, so the base is read before the
        /// predefined type.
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
            // An unknown enum text leaves the default zero, which export treats as not set.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out s))
                Enum.TryParse<IfcValveTypeEnum>(s, out predefinedType);
        }
        /// <summary>
        /// Only the top-level call opens and closes the entity; the base adds its attributes inside
        /// it.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
    	        return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // With IgnoreEnumsNotSet, the zero value is skipped instead of exported.
            if (!ts.IgnoreEnumsNotSet() || (int)predefinedType != 0)
    	        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
