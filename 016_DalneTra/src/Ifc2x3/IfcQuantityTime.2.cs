/*
 * Holds the time measure that a time quantity adds to its simple physical quantity supertype.
 * DoDebug and ReadStep call the base first with the nesting counter raised, so the duration comes
 * after the inherited attributes, and only the outermost call closes the entity. Transfer sends
 * the quantity as a property under this type's name and the inherited Name. It is gated by
 * TransferProperty and kept at one level by nestingProperty.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.ValueTypes;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //===================================================================
    /// <summary>
    /// Time duration of a physical element.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// Ref: IFC2x3 TC1
    /// </para>
    /// </remarks>
    public class IfcQuantityTime : IfcPhysicalSimpleQuantity
    {
        private IfcTimeMeasure timeValue;

        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(timeValue, ref ds.firstAttrib);

            // Closing parenthesis
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        //===============================================================
        public override string TypeString()
        {
            return "IFCQUANTITYTIME";
        }

        //===============================================================
        // Properties

        public IfcTimeMeasure TimeValue
        { get { return timeValue; } }

        //===============================================================
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var del = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) {
                // Being the last attribute, the value may end at the closing parenthesis when read
                // at the outermost level.
                del = RStepDelimiter.KommaParen;
            }

            string str;
            // TimeValue
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out str)) {
                // The raw text is given to the measure's constructor. When nothing is read, the
                // field keeps its previous value.
                timeValue = new IfcTimeMeasure(str);
            }
        }

        //===============================================================
        public override void TransferData(IfcTransfer ts)
        {
            // See if we should transfer IfcPropertySingleValue
            if (!ts.TransferProperty()) {
                // Without property transfer, nothing of this quantity is sent.
                return;
            }

            // Opening
            if (ts.nestingProperty == 0) {
                // Opens the property only at level zero. A false return ends the transfer before
                // writing.
                if (!ts.PropertyBegin(TypeString(), Name.Val)) {
                    return;
                }
            }

            ts.nestingProperty++;
            // The supertype runs at a raised level and adds just its attributes.
            base.TransferData(ts);
            ts.nestingProperty--;

            // Entity
            TypeTransferData(ts, timeValue, "TimeValue");

            // Closing
            if (ts.nestingProperty == 0) {
                // Closed without attached data, unlike the entity transfers.
                ts.PropertyEnd();
            }
        }

    }  // End class
}  // End namespace
