using System;

using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// <p>The IfcVibrationIsolatorType defines a particular type that essentially reduces the transmission of vibration or noise from on object to another. This entity allows additional parameters to be added to describe the specific product.</p>
    /// <p>NOTE  Click IfcVibrationIsolatorTypeEnum for a description of the General usages of these types of elements.</p>
    /// </summary>

    public class IfcVibrationIsolatorType : IfcDiscreteAccessoryType
    {
        
        private IfcVibrationIsolatorTypeEnum	        predefinedType;         // all MOST

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
    			Console.WriteLine(")");
        }

        public override String TypeString()  { return "IFCVIBRATIONISOLATORTYPE"; }

        // SELECT list for attributes

        public IfcVibrationIsolatorTypeEnum PredefinedType {
            get { return predefinedType; }
        }
        /// <summary>
        /// The supertype attributes come first, then the predefined type as the last attribute.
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
            // A value that does not parse leaves the default zero, which export may then skip.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out s))
                Enum.TryParse<IfcVibrationIsolatorTypeEnum>(s, out predefinedType);
        }
        /// <summary>
        /// Subtype calls come in with nesting above zero, so they skip the entity begin and end.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
    	        return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Zero means not set and is dropped when unset enums are to be ignored.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcVibrationIsolatorTypeEnum.not_set)
    	        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
