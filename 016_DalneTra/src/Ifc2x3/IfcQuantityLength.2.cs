/*
 * Keeps the length measure that a length quantity adds to its simple physical quantity supertype.
 * Debug printing and STEP reading run the base version first with a raised nesting counter, then
 * handle the length as the last attribute, and close the entity only at level zero. Transfer goes
 * out as a property. It is skipped entirely when the target declines properties, opened with this
 * type's name and the inherited Name, and nested via nestingProperty.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.ValueTypes;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //===================================================================
    /// <summary>
    /// Length measure of a physical element.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// Ref: IFC2x3 TC1
    /// </para>
    /// </remarks>
    public class IfcQuantityLength : IfcPhysicalSimpleQuantity
    {
        private IfcLengthMeasure lengthValue;

        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(lengthValue, ref ds.firstAttrib);

            // Closing parenthesis
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        //===============================================================
        public override string TypeString()
        {
            return "IFCQUANTITYLENGTH";
        }

        //===============================================================
        // Properties

        public IfcLengthMeasure LengthValue
        { get { return lengthValue; } }

        //===============================================================
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var del = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) {
                // The outermost reader lets this last attribute end at the closing parenthesis.
                // Nested readers expect a comma.
                del = RStepDelimiter.KommaParen;
            }

            string str;
            // LengthValue
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out str)) {
                // The read text goes directly to the measure's constructor. A false read keeps the
                // old value.
                lengthValue = new IfcLengthMeasure(str);
            }
        }

        //===============================================================
        public override void TransferData(IfcTransfer ts)
        {
            // See if we should transfer IfcPropertySingleValue
            if (!ts.TransferProperty()) {
                // Returning here skips every attribute, including those of the supertype.
                return;
            }

            // Opening
            if (ts.nestingProperty == 0) {
                // A false return from PropertyBegin stops the transfer before anything is written.
                if (!ts.PropertyBegin(TypeString(), Name.Val)) {
                    return;
                }
            }

            ts.nestingProperty++;
            // The raised property counter keeps the supertype from opening or ending the property
            // itself.
            base.TransferData(ts);
            ts.nestingProperty--;

            // Entity
            TypeTransferData(ts, lengthValue, "LengthValue");

            // Closing
            if (ts.nestingProperty == 0) {
                // The property is closed without attached data, unlike entity transfers.
                ts.PropertyEnd();
            }
        }

    }  // End class
}  // End namespace
