/*
 * Handles the predefined type enum that a railing type adds to its building element type
 * supertype, in debug printing, STEP reading and transfer. Every method hands off to the base
 * version at a raised nesting level before dealing with this attribute, which keeps attributes in
 * supertype-first order. The closing work happens only where the counter is zero, which is the
 * outermost call.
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
    /// The type of vertical containment system that provides measures to prevent entities from falling or a means of
    /// support or protection.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// Ref: IFC2x3 TC1
    /// </para>
    /// </remarks>
    public class IfcRailingType : IfcBuildingElementType
    {
        private IfcRailingTypeEnum predefinedType;

        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            // At the raised level the base prints its attributes, and the closing parenthesis is
            // left to the check below.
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
            return "IFCRAILINGTYPE";
        }

        //===============================================================
        // Properties

        public IfcRailingTypeEnum PredefinedType
        { get { return predefinedType; } }

        //===============================================================
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var del = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) {
                // The outermost reader lets this last attribute end at the closing parenthesis.
                // Nested ones stop at a comma.
                del = RStepDelimiter.KommaParen;
            }

            string str;
            // PredefinedType
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out str)) {
                // A failed parse sets the enum's zero value. A false read keeps the earlier value.
                Enum.TryParse(str, out predefinedType);
            }
        }

        //===============================================================
        public override void TransferData(IfcTransfer ts)
        {
            // Opening
            if (ts.nesting == 0) {
                if (!ts.EntityBegin(TypeString())) {
                    // A refused entity start stops the transfer before any attribute.
                    return;
                }
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Entity
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != IfcRailingTypeEnum.NOTDEFINED)) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            // Closing
            if (ts.nesting == 0) {
                // Attached data follows all attributes of every level, just before the entity
                // ends.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }  // End class
}  // End namespace
