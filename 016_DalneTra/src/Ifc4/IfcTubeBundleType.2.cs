/*
 * Represents a tube bundle type, adding a required predefined type enum to the inherited type
 * attributes. ReadStep reads the inherited attributes with nesting raised and then reads the enum
 * as the last field. DoDebug prints the enum after the base output. TransferData passes the enum
 * under the name PredefinedType between the outermost EntityBegin and EntityEnd. Raising and
 * lowering nesting around each base call keeps base classes from treating themselves as the
 * outermost entity.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcTubeBundleType : IfcEnergyConversionDeviceType
    {
        #region Members
        // Define members according to the official documentation
        // -----------------------------------------------------------------------
        //  Attribute definitions
        // -----------------------------------------------------------------------
        private IfcTubeBundleTypeEnum predefinedType;  // Definition from IfcTubeBundleType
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

            // Printed by enum name after the inherited attributes.
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                // The closing parenthesis is written once, by the outermost level only.
                Console.WriteLine(")");
            }
        }
        #endregion

        #region Entity implementation
        public override string TypeString()
        {
            return "IFCTUBEBUNDLETYPE";
        }

        #region Attribute properties (getter only)
        public IfcTubeBundleTypeEnum PredefinedType { get { return predefinedType; } }
        #endregion

        #region Read and transfer content to internal model
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;

            // The enum is the final attribute, so the closing delimiter applies only when this
            // class is outermost.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            // Required here, unlike the occurrence class, where it is Optional. An unrecognised
            // name still stores the enum default, because the TryParse result is ignored.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string step4List))
            {
                Enum.TryParse(step4List, out IfcTubeBundleTypeEnum val);
                predefinedType = val;
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Transfer stops before anything is added when the outermost EntityBegin refuses the
            // entity.
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
            {
                return;
            }

            // Nested base transfers add inherited attributes without opening or closing the
            // entity.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The enum is skipped only when IgnoreEnumsNotSet is on and the value equals
            // default(IfcTubeBundleTypeEnum), that is, numeric 0.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != default(IfcTubeBundleTypeEnum)))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting == 0)
            {
                // Attached data is added before EntityEnd and only at nesting 0.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        #endregion
        #endregion
    }
}
