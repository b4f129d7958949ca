/*
 * Stores the predefined type enum that a ramp flight type adds to its building element type
 * supertype, and prints, reads and transfers it. DebugPrint, ReadStep and TransferData each call
 * the base version with the nesting counter raised, then process this attribute last. Only the
 * outermost call, seen as the counter back at zero, closes the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Ifc2x3.ValueTypes;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //===================================================================
    /// <summary>
    /// A type ramp flight specifies shared commonality attributes of a ramp flight occurrence.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// Ref: IFC2x3 TC1
    /// </para>
    /// </remarks>
    public class IfcRampFlightType : IfcBuildingElementType
    {
        private IfcRampFlightTypeEnum predefinedType;

        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            // The base runs at a nonzero level, so the closing check below applies only to the
            // outermost call.
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            // Closing parenthesis
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        //===============================================================
        public override string TypeString()
        {
            return "IFCRAMPFLIGHTTYPE";
        }

        //===============================================================
        // Properties

        public IfcRampFlightTypeEnum PredefinedType
        { get { return predefinedType; } }

        //===============================================================
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var del = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) {
                // As the final attribute at the outermost level, the value may be followed by the
                // closing parenthesis.
                del = RStepDelimiter.KommaParen;
            }

            string str;
            // PredefinedType
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out str)) {
                // Text that fails to parse gives the enum's zero value. Without a read, the field
                // stays as it was.
                Enum.TryParse(str, out predefinedType);
            }
        }

        //===============================================================
        public override void TransferData(IfcTransfer ts)
        {
            // Opening
            if (ts.nesting == 0) {
                if (!ts.EntityBegin(TypeString())) {
                    // A false return ends the transfer with no attribute sent.
                    return;
                }
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Entity
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != IfcRampFlightTypeEnum.NOTDEFINED)) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            // Closing
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }  // End class
}  // End namespace
