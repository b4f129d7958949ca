/*
 * Holds a mass quantity with an optional formula label on top of IfcPhysicalSimpleQuantity. It
 * reads, prints and transfers these two fields after the base class has handled its own. Each of
 * ReadStep, DoDebug and TransferData raises a depth counter around the base call. Because of this,
 * the delimiter choice, the closing parenthesis and the property begin/end happen only for the
 * outermost class of the object.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcQuantityWeight  
    public class IfcQuantityWeight : IfcPhysicalSimpleQuantity
    {
        // ATTRIBUTE WeightValue : IfcMassMeasure
        private IfcMassMeasure weightValue;
        // ATTRIBUTE Formula : OPTIONAL IfcLabel
        private IfcLabel formula;

        //-----------------------------------------------------------

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            // The base runs at a raised depth, so it leaves the closing parenthesis to this level.
            // Entering at 0 gives the base 1, and this method then prints it.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // weightValue : IfcMassMeasure (typedef real)
            IfcType.DebugType(this.weightValue, ref ds.firstAttrib);

            // formula : OPTIONAL IfcLabel (typedef string)
            IfcType.DebugType(this.formula, ref ds.firstAttrib);

            // The record is closed once, at depth zero, after the last attribute of the most
            // derived class.
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }


        //-----------------------------------------------------------

        public override string TypeString()
        {
            return "IFCQUANTITYWEIGHT";
        }

        //-----------------------------------------------------------

        public IfcMassMeasure WeightValue
        {
            get { return this.weightValue; }
        }

        //-----------------------------------------------------------

        public IfcLabel Formula
        {
            get { return this.formula; }
        }

        //-----------------------------------------------------------

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            // The base reads its attributes at depth one or more, so it does not treat its own
            // last attribute as the end of the record.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;

            string attrib;
            // weightValue : IfcMassMeasure (typedef real)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
            {
                // If the required attribute is not read, the field is left unchanged.
                this.weightValue = new IfcMassMeasure(attrib);
            }

            // Formula is the last attribute of this class. Only at depth zero may it be followed
            // by the record's closing parenthesis instead of a comma.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            // formula : OPTIONAL IfcLabel (typedef string)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
            {
                this.formula = new IfcLabel(attrib);
            }

        }

        //-----------------------------------------------------------

        public override void TransferData(DalneTra.Core.IfcTransfer ts)
        {
            // Returns at once, with nothing sent, when the target does not accept property
            // transfer.
            if (!ts.TransferProperty())
            {
                return;
            }

            if (ts.nestingProperty == 0)
            {
                // The property is opened only at the outermost depth, named by TypeString and the
                // Name value. A refusal skips every attribute and the PropertyEnd call.
                if (!ts.PropertyBegin(this.TypeString(), this.Name.Val))
                {
                    return;
                }
            }

            // The base sends its inherited attributes into the same property without beginning or
            // ending one itself.
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;
            TypeTransferData(ts, this.weightValue, "WeightValue");
            TypeTransferData(ts, this.formula, "Formula");

            if (ts.nestingProperty == 0)
            {
                // Closing at depth zero pairs with the PropertyBegin above.
                ts.PropertyEnd();
            }
        }
    }
}  // DalneTra.Ifc4
