/*
 * Carries the volume measure that a volume quantity adds to its simple physical quantity
 * supertype. Debug printing and STEP reading defer to the base with the nesting counter raised,
 * then treat the volume as the last attribute, closing the entity only at level zero. Transfer
 * writes a property rather than an entity. It is skipped when the target declines properties,
 * opened under this type's name and the inherited Name, and nested with nestingProperty.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.ValueTypes;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //===================================================================
    /// <summary>
    /// Volume measure of a physical element.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// Ref: IFC2x3 TC1
    /// </para>
    /// </remarks>
    public class IfcQuantityVolume : IfcPhysicalSimpleQuantity
    {
        private IfcVolumeMeasure volumeValue;

        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(volumeValue, ref ds.firstAttrib);

            // Closing parenthesis
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        //===============================================================
        public override string TypeString()
        {
            return "IFCQUANTITYVOLUME";
        }

        //===============================================================
        // Properties

        public IfcVolumeMeasure VolumeValue
        { get { return volumeValue; } }

        //===============================================================
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var del = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) {
                // The outermost reader lets this final attribute end at the closing parenthesis.
                del = RStepDelimiter.KommaParen;
            }

            string str;
            // VolumeValue
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out str)) {
                // The text goes unchanged to the measure's constructor. A false read leaves the
                // field as it was.
                volumeValue = new IfcVolumeMeasure(str);
            }
        }

        //===============================================================
        public override void TransferData(IfcTransfer ts)
        {
            // See if we should transfer IfcPropertySingleValue
            if (!ts.TransferProperty()) {
                // Declining properties skips the whole quantity, supertype attributes included.
                return;
            }

            // Opening
            if (ts.nestingProperty == 0) {
                // The property opens only at the outermost level. A false return stops the
                // transfer before any value.
                if (!ts.PropertyBegin(TypeString(), Name.Val)) {
                    return;
                }
            }

            ts.nestingProperty++;
            // At the raised level the supertype neither opens nor closes the property.
            base.TransferData(ts);
            ts.nestingProperty--;

            // Entity
            TypeTransferData(ts, volumeValue, "VolumeValue");

            // Closing
            if (ts.nestingProperty == 0) {
                // No attached data is written before closing, in contrast to entity transfers.
                ts.PropertyEnd();
            }
        }

    }  // End class
}  // End namespace
