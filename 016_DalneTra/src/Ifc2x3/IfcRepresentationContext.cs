/*
 * Reads and prints two optional labels, the context identifier and the context type, without
 * calling a base reader. Each IfcLabel is created only when the reader reports a value, so either
 * property can be null.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRepresentationContext : IfcEntity
    {
        IfcLabel contextIdentifier;
        IfcLabel contextType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(contextIdentifier, ref ds.firstAttrib);
            IfcType.DebugType(contextType, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCREPRESENTATIONCONTEXT";
        }
        public IfcLabel ContextIdentifier { get { return contextIdentifier; } }
        public IfcLabel ContextType { get { return contextType; } }

        //Constructor
        public IfcRepresentationContext() : base() { }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter deli = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string contextIdentifierText))
                contextIdentifier = new IfcLabel(contextIdentifierText);
            // The type label ends the record, so at nesting 0 it is read with KommaParen.
            if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string contextTypeText))
                contextType = new IfcLabel(contextTypeText);
        }
    }
}
