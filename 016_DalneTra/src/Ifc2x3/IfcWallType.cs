using System;

using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// <p>The IfcWallType defines a particular type that fulfills the same function, has consistent materials and physical properties, and is produced by a specific manufacturer. It holds the parameters that are common to all occurrences of that type. This includes for example, the Predefined type that indicates the particular subset of the IfcWallType into which this particular type belongs to. The IfcWallType inherits all attributes (Type) from type IfcBuildingElementType.</p>
    /// <p>In addition to the parameters given by the attributes, further parameterization will come from the use of the inherited property sets or property set templates. For example, commonly known parameters for acoustic properties and thermal properties. The property sets attached to the IfcWallType are inherited by all occurrences of Walls of this type.</p>
    /// </summary>

    public class IfcWallType : IfcBuildingElementType
    {
        private IfcWallTypeEnum	                        predefinedType;         // all MOST

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
    			Console.WriteLine(")");
        }

        public override String TypeString()  { return "IFCWALLTYPE"; }

        // SELECT list for attributes

        public IfcWallTypeEnum PredefinedType {
            get { return predefinedType; }
        }
        /// <summary>
        /// The supertype's attributes are read first, with nesting raised so they end on commas.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;        // last one
            // The predefined type is the last attribute, so it takes the record's closing
            // parenthesis at the top level.
            if (rs.reader.nesting == 0)
		        d = RStepDelimiter.KommaParen;
            String s;
            // An unknown enum text leaves predefinedType at zero instead of failing the read.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out s))
                Enum.TryParse<IfcWallTypeEnum>(s, out predefinedType);
	    }
        /// <summary>
        /// Nested calls skip the begin and end so only the outermost type names the entity.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
    	        return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Zero counts as not set and is left out when the transfer ignores unset enums.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcWallTypeEnum.not_set)
    	        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
