/*
 * Stores the mass measure that a weight quantity adds to its simple physical quantity supertype,
 * for debug printing, STEP reading and transfer. The first two call the base with a raised nesting
 * counter and handle the mass last, so only the outermost call closes the entity. TransferData
 * emits the quantity as a property under this type's name and the inherited Name. It is gated by
 * TransferProperty and nested through nestingProperty.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.ValueTypes;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //===================================================================
    /// <summary>
    /// Mass measure of a physical element.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// Ref: IFC2x3 TC1
    /// </para>
    /// </remarks>
    public class IfcQuantityWeight : IfcPhysicalSimpleQuantity
    {
        private IfcMassMeasure weightValue;

        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(weightValue, ref ds.firstAttrib);

            // Closing parenthesis
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        //===============================================================
        public override string TypeString()
        {
            return "IFCQUANTITYWEIGHT";
        }

        //===============================================================
        // Properties

        public IfcMassMeasure WeightValue
        { get { return weightValue; } }

        //===============================================================
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var del = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) {
                // This is the last attribute, so the outermost reader also accepts the closing
                // parenthesis after it.
                del = RStepDelimiter.KommaParen;
            }

            string str;
            // WeightValue
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out str)) {
                // The raw text is passed to the measure's constructor. A false read keeps the
                // previous value.
                weightValue = new IfcMassMeasure(str);
            }
        }

        //===============================================================
        public override void TransferData(IfcTransfer ts)
        {
            // See if we should transfer IfcPropertySingleValue
            if (!ts.TransferProperty()) {
                // If properties are not wanted, none of this quantity is sent.
                return;
            }

            // Opening
            if (ts.nestingProperty == 0) {
                // Opened at level zero only. A false return ends the transfer with nothing
                // written.
                if (!ts.PropertyBegin(TypeString(), Name.Val)) {
                    return;
                }
            }

            ts.nestingProperty++;
            // The raised counter keeps the supertype to its attributes alone.
            base.TransferData(ts);
            ts.nestingProperty--;

            // Entity
            TypeTransferData(ts, weightValue, "WeightValue");

            // Closing
            if (ts.nestingProperty == 0) {
                // Closed with no attached data, unlike entity transfers.
                ts.PropertyEnd();
            }
        }

    }  // End class
}  // End namespace
