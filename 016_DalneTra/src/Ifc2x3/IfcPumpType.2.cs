/*
 * Handles the predefined type enum that a pump type adds to its flow moving device type supertype,
 * across debug printing, STEP reading and transfer. Each method calls the base version with the
 * nesting counter raised, then deals with this attribute last. The counter's return to zero marks
 * the outermost call, which alone closes the entity with a parenthesis, a parenthesis-aware
 * delimiter, or attached data and an entity end.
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
    /// A subtype of flow moving device that specifies specialized flow moving devices that are characterized by their
    /// form.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// Ref: IFC2x3 TC1
    /// </para>
    /// </remarks>
    public class IfcPumpType : IfcFlowMovingDeviceType
    {
        private IfcPumpTypeEnum predefinedType;

        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            // The base prints its attributes at a nonzero level, so the parenthesis check below is
            // left to this outermost level.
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
            return "IFCPUMPTYPE";
        }

        //===============================================================
        // Properties

        public IfcPumpTypeEnum PredefinedType
        { get { return predefinedType; } }

        //===============================================================
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var del = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) {
                // At the outermost level this final attribute may end at the closing parenthesis.
                // Nested readers stop at a comma.
                del = RStepDelimiter.KommaParen;
            }

            string str;
            // PredefinedType
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out str)) {
                // Unparsable text gives the enum's zero value. A false read leaves the field as it
                // was.
                Enum.TryParse(str, out predefinedType);
            }
        }

        //===============================================================
        public override void TransferData(IfcTransfer ts)
        {
            // Opening
            if (ts.nesting == 0) {
                if (!ts.EntityBegin(TypeString())) {
                    return;
                }
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Entity
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != IfcPumpTypeEnum.NOTDEFINED)) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            // Closing
            if (ts.nesting == 0) {
                // Attached data is written once, after every level's attributes and before the
                // entity ends.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }  // End class
}  // End namespace
