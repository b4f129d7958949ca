/*
 * Holds the area measure that an area quantity adds to its simple physical quantity supertype.
 * Debug output and STEP reading call the base first with a raised nesting counter, so the value
 * comes last and only the outermost call closes the entity. Transfer sends the quantity as a
 * property, not an entity. It is tracked by its own nestingProperty counter and opened under this
 * type's name and the inherited Name.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.ValueTypes;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //===================================================================
    /// <summary>
    /// Area measure of a physical entity.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// Ref: IFC2x3 TC1
    /// </para>
    /// </remarks>
    public class IfcQuantityArea : IfcPhysicalSimpleQuantity
    {
        private IfcAreaMeasure areaValue;

        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(areaValue, ref ds.firstAttrib);

            // Closing parenthesis
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        //===============================================================
        public override string TypeString()
        {
            return "IFCQUANTITYAREA";
        }

        //===============================================================
        // Properties

        public IfcAreaMeasure AreaValue
        { get { return areaValue; } }

        //===============================================================
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var del = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) {
                // As the last attribute, the value may end at the closing parenthesis at the
                // outermost level.
                del = RStepDelimiter.KommaParen;
            }

            string str;
            // AreaValue
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out str)) {
                // The raw text goes straight to the measure's constructor. A false read keeps the
                // previous value.
                areaValue = new IfcAreaMeasure(str);
            }
        }

        //===============================================================
        public override void TransferData(IfcTransfer ts)
        {
            // See if we should transfer IfcPropertySingleValue
            if (!ts.TransferProperty()) {
                // If the target declines properties, nothing of this quantity is sent, base
                // attributes included.
                return;
            }

            // Opening
            if (ts.nestingProperty == 0) {
                // The property opens only at the outermost level. A false return ends the transfer
                // with nothing written.
                if (!ts.PropertyBegin(TypeString(), Name.Val)) {
                    return;
                }
            }

            ts.nestingProperty++;
            // The raised counter keeps the supertype from opening or closing a property of its
            // own.
            base.TransferData(ts);
            ts.nestingProperty--;

            // Entity
            TypeTransferData(ts, areaValue, "AreaValue");

            // Closing
            if (ts.nestingProperty == 0) {
                // Unlike entity transfers, no attached data is written before closing.
                ts.PropertyEnd();
            }
        }

    }  // End class
}  // End namespace
