/*
 * Adds a predefined junction box type enum to IfcFlowFittingType. The enum is read from STEP and
 * written in TransferData after the base attributes. ReadStep, DoDebug and TransferData each call
 * the base with nesting raised. As a result, only the outermost level closes the debug line, picks
 * the record's closing delimiter, or begins and ends the transferred entity.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcJunctionBoxType : IfcFlowFittingType // EntityType
    {
        // ----------------------------------------------------------------------------------------
        // Local Attributes
        // ----------------------------------------------------------------------------------------
        #region Private Attribute Values

        private IfcJunctionBoxTypeEnum predefinedType;

        #endregion

        // ----------------------------------------------------------------------------------------
        // Debug dump
        // ----------------------------------------------------------------------------------------

        #region Override Debug Functions

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // The enum name from the "G" format is printed as the last attribute.
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCJUNCTIONBOXTYPE";
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Local Attribute Accessors
        // ----------------------------------------------------------------------------------------

        #region Attribute Accessors (Generated)

        public IfcJunctionBoxTypeEnum PredefinedType
        {
            get
            {
                return predefinedType;
            }
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Step Read
        // ----------------------------------------------------------------------------------------

        #region Step Read and Write

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter curDelimiter = RStepDelimiter.Komma;
            // The enum is the only own attribute and so the last; at the outermost level its
            // delimiter is KommaParen.
            if (rs.reader.nesting == 0)
                curDelimiter = RStepDelimiter.KommaParen;
            String binaryStr;

            // Text that names no member leaves predefinedType at the enum's default value, since
            // Enum.TryParse assigns default on failure.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, curDelimiter, out binaryStr))
                Enum.TryParse(binaryStr, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // If EntityBegin refuses the entity, TransferData returns before writing anything.
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // A NOTDEFINED value is skipped only when IgnoreEnumsNotSet returns true.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcJunctionBoxTypeEnum.NOTDEFINED)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            // Attached data and the entity end are written after all attributes, and only by the
            // outermost call.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

        #endregion

    }

}
