/*
 * Describes a simple property that points at an object through a select value, with an optional
 * usage name. ReadStep reads the base attributes, then the usage name, then the required
 * reference, which is an id or a named typed value. TransferData sends the name as a typed value
 * and the reference as a select, inside a property block.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using Core;
    using Step;


    public class IfcPropertyReferenceValue : IfcSimpleProperty
    {
        private IfcLabel usageName;
        private IfcObjectReferenceSelect propertyReference;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(usageName, ref ds.firstAttrib);
            DebugSelect(propertyReference, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCPROPERTYREFERENCEVALUE";
        }
        public IfcLabel UsageName
        {
            get

            {
                return usageName;
            }
        }
        public IfcObjectReferenceSelect PropertyReference
        {
            get

            {
                return propertyReference;
            }
        }
        public override void ReadStep(Core.IfcReadStruct rs)
        {
            // Keeps the base's last attribute on a comma delimiter, because two more attributes
            // follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            string s;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, 
                    out s))
            {
                usageName = new IfcLabel(s);
            }
            // The reference is the last attribute and is required. At nesting zero its delimiter
            // also accepts the closing parenthesis.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            IfcBase selection;
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, d, out selection))
            {
                propertyReference = new IfcObjectReferenceSelect(selection);
            }
        }
        public override void TransferData(Core.IfcTransfer ts)
        {
            if (!ts.TransferProperty())
                return;
            // Only the outermost property level opens a block. If PropertyBegin refuses, the whole
            // property is skipped.
            if ((ts.nestingProperty == 0) && !ts.PropertyBegin(TypeString(), Name.Val))
                return;
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;
            TypeTransferData(ts, usageName, "UsageName");
            SelectTransferData(ts, propertyReference, "PropertyReference");
            if (ts.nestingProperty == 0)
                ts.PropertyEnd();
        }

    }
}
