/*
 * Represents a unitary control element occurrence with one optional predefined type enum.
 * ReadStep, DoDebug and TransferData each run the base class first with nesting raised, then
 * handle the enum as the final attribute. The outermost call alone closes the debug line, uses the
 * closing delimiter, and brackets the transfer with EntityBegin, TransferAttached and EntityEnd.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcUnitaryControlElement : IfcDistributionControlElement
    {
        #region Members
        // Define members according to the official documentation
        // -----------------------------------------------------------------------
        //  Attribute definitions
        // -----------------------------------------------------------------------
        private IfcUnitaryControlElementTypeEnum predefinedType;  // Definition from IfcUnitaryControlElement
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

            // The enum is printed by name, after the inherited attributes.
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        #endregion

        #region Entity implementation
        public override string TypeString()
        {
            return "IFCUNITARYCONTROLELEMENT";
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

            // The enum ends the record, so KommaParen applies only at nesting 0.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            // Optional: nothing read leaves the default. An unknown name also stores the enum
            // default, because TryParse's result is ignored.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string step4List))
            {
                Enum.TryParse(step4List, out IfcUnitaryControlElementTypeEnum val);
                predefinedType = val;
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // If the outermost EntityBegin returns false, the method exits before adding anything.
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
            {
                return;
            }

            // The base transfer at raised nesting adds inherited attributes only.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The default value (numeric 0) is dropped only when IgnoreEnumsNotSet is on; any
            // other value is added by name.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != default(IfcUnitaryControlElementTypeEnum)))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting == 0)
            {
                // Attached data goes in before the entity is ended, at the outermost level only.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        #endregion
        #endregion
    }
}
