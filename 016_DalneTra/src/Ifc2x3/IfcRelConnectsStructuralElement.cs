using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;


namespace DalneTra.Ifc2x3
{
    public class IfcRelConnectsStructuralElement : IfcRelConnects
    {
        /// <remarks>
        /// Definition from IFC2x3: Element, which is connected to another element (structural analysis model).
        /// </remarks>
        private IfcId relatingElement; //#47855(IfcElement)
        /// <remarks>
        /// Definition from IFC2x3: This connection refers to the related structural element (structural analysis model), which is either a structural curve or a structural surface member.
        /// </remarks>
        private IfcId relatedStructuralMember; //#978(IfcStructuralMember)

        /// <summary>
        /// Attributes print in the same order as they are read.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(relatingElement, ref ds.firstAttrib);
            DebugIfcId(relatedStructuralMember, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCRELCONNECTSSTRUCTURALELEMENT";
        }
        public IfcId RelatingElement
        {
            get { return relatingElement; }
        }
        /// <summary>
        /// Returns null when unset or when the entity is not an IfcElement.
        /// </summary>
        public IfcElement GetRelatingElement()
        {
            if (relatingElement != null)
                return ifcDB.GetEntity(relatingElement.DbId) as IfcElement; //#47855(IfcElement)
            return null;
        }
        public IfcId RelatedStructuralMember
        {
            get { return relatedStructuralMember; }
        }
        /// <summary>
        /// The cast gives null when the resolved entity is not an IfcStructuralMember.
        /// </summary>
        public IfcStructuralMember GetRelatedStructuralMember()
        {
            if (relatedStructuralMember != null)
                return ifcDB.GetEntity(relatedStructuralMember.DbId) as IfcStructuralMember; //#978(IfcStructuralMember)
            return null;
        }
        /// <summary>
        /// The element comes first with a comma; the member reference is last and closes the record
        /// at top level.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingElement);
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatedStructuralMember);
        }
    }
}
