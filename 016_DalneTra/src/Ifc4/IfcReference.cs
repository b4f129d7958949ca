/*
 * Reads reference data from STEP text: type and attribute identifiers, an instance name, list
 * positions and an inner reference. It also prints this data for debugging and resolves the inner
 * reference on demand. Every attribute is read as optional, so any field may be left unset after
 * ReadStep. The inner reference is stored as an IfcId and only becomes an object when
 * GetInnerReference looks it up in ifcDB.
 */
namespace DalneTra.Ifc4
{
    using DalneTra.Core;
    
    using RStepDelimiter = DalneTra.Step.RStepDelimiter;
    using RStepOccurrence = DalneTra.Step.RStepOccurrence;
    using NotImplementedException = System.NotImplementedException;
    using Console = System.Console;
    using Set = System.Collections.Generic.HashSet<object>;

    /// The IfcReference defines a reference within an IFC dataset.
    /// 
    /// Tags: ifc4.content, product, reference
    /// INSTANCE DIAGRAM
    ///             *  Data Content: IfcReference
    public class IfcReference : IfcEntity
    {
        private IfcIdentifier typeIdentifier;
        private IfcIdentifier attributeIdentifier;
        private IfcLabel instanceName;
        private ListOf_IfcInteger_1_n listPositions;
        /// <summary>
        /// Id of another reference record, which lets references nest; it is resolved only when
        /// GetInnerReference is called.
        /// </summary>
        private IfcId innerReference;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(typeIdentifier, ref ds.firstAttrib);
            IfcType.DebugType(attributeIdentifier, ref ds.firstAttrib);
            IfcType.DebugType(instanceName, ref ds.firstAttrib);
            // A separate flag, so the separators between list items start fresh inside the
            // parentheses.
            bool first1 = true;
            if (DebugListOpen(ListPositions, ref ds.firstAttrib))
            {
                 foreach(IfcInteger item_0 in ListPositions)
                 {
                    IfcType.DebugType(item_0, ref first1);
                }
                Console.Write(")");
            }
            DebugIfcId(innerReference, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() => "IFCREFERENCE";

        public IfcIdentifier TypeIdentifier { get => typeIdentifier;}
        public IfcIdentifier AttributeIdentifier { get => attributeIdentifier;}
        public IfcLabel InstanceName { get => instanceName;}
        public ListOf_IfcInteger_1_n ListPositions { get => listPositions;}
        public IfcId InnerReference { get => innerReference;}
        /// <summary>
        /// Looks up the stored id in ifcDB and casts with 'as'. The result is null when no id was
        /// read or when the entity found is not an IfcReference.
        /// </summary>
        public IfcReference GetInnerReference()
        {
            if (innerReference != null) return ifcDB.GetEntity(innerReference.DbId) as IfcReference;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // No base.ReadStep call and no nesting change here, so reading starts at
            // TypeIdentifier.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string typeIdentifierStr)) typeIdentifier = new IfcIdentifier(typeIdentifierStr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string attributeIdentifierStr)) attributeIdentifier = new IfcIdentifier(attributeIdentifierStr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string instanceNameStr)) instanceName = new IfcLabel(instanceNameStr);
            // For '(2,0)' the loop adds IfcInteger 2 and then 0; without a list the field stays
            // unset.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                listPositions = new ListOf_IfcInteger_1_n();
                bool lastAttrib = false;
                while (!lastAttrib)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string AttribStr, ref lastAttrib))
                    {
                        listPositions.Add(new IfcInteger(AttribStr));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
            // InnerReference is the last attribute, so only the outermost reader switches to
            // KommaParen to take the record's closing ')'.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref innerReference);
        }

        public IfcReference() : base() {}
    }

}
