/*
 * Adds an optional predefined type enum to a building element and handles it in debug printing,
 * STEP reading and transfer. Each method first runs the base version with the nesting counter
 * raised by one, so inherited attributes come first, and this enum is handled last. Only a call
 * that finds the counter back at zero closes the entity. It prints the parenthesis, reads up to
 * it, or attaches related data and ends the entity.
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
    /// A railing is a permanent barrier erected alongside steps and ramps for protection, vertically dividing space, or
    /// delineating open space and focal points.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// Ref: IFC2x3 TC1
    /// </para>
    /// </remarks>
    public class IfcRailing : IfcBuildingElement
    {
        private IfcRailingTypeEnum predefinedType;

        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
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
            return "IFCRAILING";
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
                // For a top-level read, the base ran at 1 and the counter is back at 0, so this
                // last attribute may end at the closing parenthesis.
                del = RStepDelimiter.KommaParen;
            }

            string str;
            // PredefinedType
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, del, out str)) {
                // Unparsable text yields the enum's zero value. An unread value leaves the field
                // unchanged.
                Enum.TryParse(str, out predefinedType);
            }
        }

        //===============================================================
        public override void TransferData(IfcTransfer ts)
        {
            // Opening
            if (ts.nesting == 0) {
                // A false return ends the transfer before any attribute is sent.
                if (!ts.EntityBegin(TypeString())) {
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
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }  // End class
}  // End namespace
