/*
 * Holds a property that points at another object through an IfcObjectReferenceSelect, with an
 * optional usage name. The STEP record is read with inherited attributes first, then the usage
 * name, then the reference, and the same order is used for printing and for handing the fields to
 * IfcTransfer. Transfer opens and closes the property entry only when nestingProperty is zero.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
using IfcLabel = DalneTra.Ifc4.IfcText;
using IfcTime = DalneTra.Ifc4.IfcText;
using IfcPositiveInteger = DalneTra.Ifc4.IfcText;
using IfcInteger = DalneTra.Ifc4.IfcText;
using IfcContextDependentMeasure = DalneTra.Ifc4.IfcMeasureValue;
using IfcDayInMonthNumber = DalneTra.Ifc4.IfcText;

namespace DalneTra.Ifc4
{
    public class IfcPropertyReferenceValue : IfcSimpleProperty
    {
        /// <summary>
        /// Both fields stay null when their optional attributes are absent.
        /// </summary>
        private IfcText usageName;
        private IfcObjectReferenceSelect propertyReference;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(this.usageName, ref ds.firstAttrib);
            DebugSelect(this.propertyReference, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCPROPERTYREFERENCEVALUE";
        }

        public IfcText UsageName { get => usageName; }
        public IfcObjectReferenceSelect PropertyReference { get => propertyReference; }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string sAttrib))
            {
                this.usageName = new IfcText(sAttrib);
            }
            // The reference is the last attribute, so only the outermost call lets the closing
            // parenthesis end it.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase ifcBase))
            {
                // Whatever the reader returns is wrapped in the select as it is.
                this.propertyReference = new IfcObjectReferenceSelect(ifcBase);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (!ts.TransferProperty())
            {
                return;
            }
            // A false PropertyBegin skips the whole property, base attributes included.
            if (ts.nestingProperty == 0)
            {
                if (!ts.PropertyBegin(TypeString(), Name.Val))
                {
                    return;
                }
            }
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;
            TypeTransferData(ts, this.usageName, "UsageName");
            SelectTransferData(ts, this.propertyReference, "PropertyReference");
            if (ts.nestingProperty == 0)
            {
                ts.PropertyEnd();
            }
        }
    };
}
