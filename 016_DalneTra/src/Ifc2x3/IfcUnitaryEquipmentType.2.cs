using System;

using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// <p>An IfcUnitaryEquipmentType is the general  unitary equipment "facility". It is a factory-assembled collection of individual components (such as refrigerant circuits, supply, exhaust, and return fans, cooling or heating modules, and automatic control). Supply or return fans are optional, and for some lower capacity equipment. These components are integrated into a complete, functioning assembly that requires only utility hook-ups for installation, that may be added on to the structure of the building it serves. </p>
    /// </summary>

    public class IfcUnitaryEquipmentType : IfcEnergyConversionDeviceType
    {
        
        private IfcUnitaryEquipmentTypeEnum             predefinedType;             // all MOST

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
    		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
    		if (ds.nesting == 0)
    			Console.WriteLine(")");
        }

        public override String TypeString()  { return "IFCUNITARYEQUIPMENTTYPE"; }

        // SELECT list for attributes

        public IfcUnitaryEquipmentTypeEnum PredefinedType {
            get { return predefinedType; }
        }
        /// <summary>
        /// The predefined type is the last attribute, so it takes the closing delimiter when this
        /// is the outermost record.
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
            // An unknown enum text leaves predefinedType at its default value of zero, because
            // TryParse does not throw.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out s))
                Enum.TryParse<IfcUnitaryEquipmentTypeEnum>(s, out predefinedType);
		}
        /// <summary>
        /// Export opens the entity only at the top level; nested calls from subclasses add just
        /// their attributes.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            // If the target refuses the entity, nothing at all is written for it.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
		        return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Zero counts as not set, so it is left out when the transfer is told to ignore unset
            // enums.
            if (!ts.IgnoreEnumsNotSet() || (int)predefinedType != 0)
		        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            // Attached data and the entity end are written once, by the outermost class only.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
