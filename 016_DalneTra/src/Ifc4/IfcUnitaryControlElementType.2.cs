/*
 * Represents a unitary control element type, adding a required predefined type enum to the
 * distribution control element type. ReadStep reads the inherited attributes with nesting raised
 * and then the enum last. DoDebug prints it after the base output. TransferData adds it under
 * PredefinedType inside the entity frame that only the outermost call opens and closes.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcUnitaryControlElementType : IfcDistributionControlElementType
    {
        #region Members
        // Define members according to the official documentation
        // -----------------------------------------------------------------------
        //  Attribute definitions
        // -----------------------------------------------------------------------
        private IfcUnitaryControlElementTypeEnum predefinedType;  // Definition from IfcUnitaryControlElementType
        #endregion

        #region Dump the entity into console for debugging
        // -----------------------------------------------------------------------
        //                              Debugging
        // -----------------------------------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // Printed by enum name once the base attributes are out.
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                // Written once per entity, by the outermost level.
                Console.WriteLine(")");
            }
        }
        #endregion

        #region Entity implementation
        public override string TypeString()
        {
            return "IFCUNITARYCONTROLELEMENTTYPE";
        }

        #region Attribute properties (getter only)
        public IfcUnitaryControlElementTypeEnum PredefinedType { get { return predefinedType; } }
        #endregion

        #region Read and transfer content to internal model
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;

            // As the final attribute, the enum takes KommaParen only when this class is outermost.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            // Required, unlike the Optional read in the occurrence class. An unrecognised name
            // still stores the enum default.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string step4List))
            {
                Enum.TryParse(step4List, out IfcUnitaryControlElementTypeEnum val);
                predefinedType = val;
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // The whole transfer is skipped when the outermost EntityBegin fails.
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
            {
                return;
            }

            // Nested base calls neither begin nor end the entity.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // With IgnoreEnumsNotSet on, a value equal to the enum default (numeric 0) is left
            // out.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != default(IfcUnitaryControlElementTypeEnum)))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting == 0)
            {
                // Attached data is added, then the entity is ended, both only at nesting 0.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        #endregion
        #endregion
    }
}
