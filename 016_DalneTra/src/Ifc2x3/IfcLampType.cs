/*
 * Adds a predefined lamp type enum to IfcFlowTerminalType. The enum is filled from a STEP record
 * after the base attributes, printed in debug output, and written by TransferData. All three
 * methods follow one pattern: the base is called with nesting raised, and only the call at nesting
 * zero ends the debug line, picks the closing delimiter, or begins and ends the transferred
 * entity.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcLampType : IfcFlowTerminalType // EntityType
    {
        // ----------------------------------------------------------------------------------------
        // Local Attributes
        // ----------------------------------------------------------------------------------------
        #region Private Attribute Values

        private IfcLampTypeEnum predefinedType;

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

            // ToString("G") gives the member name, which is what gets printed.
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCLAMPTYPE";
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Local Attribute Accessors
        // ----------------------------------------------------------------------------------------

        #region Attribute Accessors (Generated)

        public IfcLampTypeEnum PredefinedType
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
            // Being the sole and last own attribute, the enum takes KommaParen when this is the
            // outermost read.
            if (rs.reader.nesting == 0)
                curDelimiter = RStepDelimiter.KommaParen;
            String binaryStr;

            // If the text names no member, TryParse sets predefinedType to the enum's default
            // value instead of throwing.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, curDelimiter, out binaryStr))
                Enum.TryParse(binaryStr, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // A false result from EntityBegin skips the whole transfer.
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The enum is always sent, except when enums that are not set are to be ignored and
            // the value is NOTDEFINED.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcLampTypeEnum.NOTDEFINED)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                // Attached data follows the attributes, and the entity is closed once, at the
                // outermost level.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

        #endregion

    }

}
