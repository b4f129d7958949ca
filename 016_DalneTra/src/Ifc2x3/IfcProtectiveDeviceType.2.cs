/*
 * Reads, prints and transfers the one enum attribute that a protective device type adds to its
 * flow controller type supertype. DoDebug, ReadStep and TransferData each run the base version
 * first with a nesting counter raised by one, then handle this attribute, so attributes come out
 * supertype first. Only a call made at nesting zero, the outermost one, closes the entity.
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
    /// A subtype of flow controller that specifies specialized flow controllers that are characterized by their form.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// Ref: IFC2x3 TC1
    /// </para>
    /// </remarks>
    public class IfcProtectiveDeviceType : IfcFlowControllerType
    {
        private IfcProtectiveDeviceTypeEnum predefinedType;

        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // The raised counter means the base runs at a nonzero level, and the
            // closing-parenthesis check below fires only at zero.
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
            return "IFCPROTECTIVEDEVICETYPE";
        }

        //===============================================================
        // Properties

        public IfcProtectiveDeviceTypeEnum PredefinedType
        { get { return predefinedType; } }

        //===============================================================
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var del = RStepDelimiter.Komma;
            // This is the entity's last attribute, so the outermost reader also accepts the
            // closing parenthesis. For example, a top-level call restores 0 here after the base
            // ran at 1.
            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }

            string str;
            // PredefinedType
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out str)) {
                // If the text fails to parse, TryParse sets the field to the enum's zero value. If
                // nothing was read, the field keeps its earlier value.
                Enum.TryParse(str, out predefinedType);
            }
        }

        //===============================================================
        public override void TransferData(IfcTransfer ts)
        {
            // Opening
            if (ts.nesting == 0) {
                // A false return stops the transfer before any attribute, base ones included, is
                // sent.
                if (!ts.EntityBegin(TypeString())) {
                    return;
                }
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Entity
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != IfcProtectiveDeviceTypeEnum.NOTDEFINED)) {
                // Skipped only when the target ignores unset enums and the value is NOTDEFINED.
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
