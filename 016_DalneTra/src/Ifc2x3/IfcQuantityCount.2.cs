/*
 * Stores the count measure that a count quantity adds to its simple physical quantity supertype,
 * and prints, reads and transfers it. DoDebug and ReadStep defer to the base with the nesting
 * counter raised, so the count follows the inherited attributes and only the outermost call closes
 * the entity. TransferData sends the quantity as a property under this type's name and the
 * inherited Name. It is gated by TransferProperty and nested through nestingProperty.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.ValueTypes;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //===================================================================
    /// <summary>
    /// Count measure of a physical entity.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// Ref: IFC2x3 TC1
    /// </para>
    /// </remarks>
    public class IfcQuantityCount : IfcPhysicalSimpleQuantity
    {
        private IfcCountMeasure countValue;

        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(countValue, ref ds.firstAttrib);

            // Closing parenthesis
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        //===============================================================
        public override string TypeString()
        {
            return "IFCQUANTITYCOUNT";
        }

        //===============================================================
        // Properties

        public IfcCountMeasure CountValue
        { get { return countValue; } }

        //===============================================================
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var del = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) {
                // The count is the final attribute, so the outermost reader also accepts the
                // closing parenthesis.
                del = RStepDelimiter.KommaParen;
            }

            string str;
            // CountValue
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out str)) {
                // The text is passed unchanged to the measure's constructor. If nothing is read,
                // the field is left as it was.
                countValue = new IfcCountMeasure(str);
            }
        }

        //===============================================================
        public override void TransferData(IfcTransfer ts)
        {
            // See if we should transfer IfcPropertySingleValue
            if (!ts.TransferProperty()) {
                // Declined properties mean none of this quantity is transferred.
                return;
            }

            // Opening
            if (ts.nestingProperty == 0) {
                // Opened only at level zero. A false return ends the transfer before any value is
                // written.
                if (!ts.PropertyBegin(TypeString(), Name.Val)) {
                    return;
                }
            }

            ts.nestingProperty++;
            // At a raised level the supertype adds only its attributes, without opening or closing
            // the property.
            base.TransferData(ts);
            ts.nestingProperty--;

            // Entity
            TypeTransferData(ts, countValue, "CountValue");

            // Closing
            if (ts.nestingProperty == 0) {
                // No attached data is written here, in contrast to entity transfers.
                ts.PropertyEnd();
            }
        }

    }  // End class
}  // End namespace
