using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;


namespace DalneTra.Ifc2x3
{
    /// <remarks>
    /// Definition from IFC2x3: Elements are aggregates of other elements and can be connected via ports to other elements (in the case of distribution elements) or to spaces (in the case of e.g. openings).
    /// </remarks>
    public class IfcRelConnectsPortToElement : IfcRelConnects
    {
        /// <remarks>
        /// Definition from IFC2x3: Port for physical connections of an aggregated element
        /// </remarks>
        private IfcId relatingPort; //#2003(IfcPort)
        /// <remarks>
        /// Definition from IFC2x3: Physically connected aggregated element
        /// </remarks>
        private IfcId relatedElement; //#2096(IfcElement)

        /// <summary>
        /// The port prints before the element, matching the read order.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(relatingPort, ref ds.firstAttrib);
            DebugIfcId(relatedElement, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCRELCONNECTSPORTTOELEMENT";
        }
        public IfcId RelatingPort
        {
            get { return relatingPort; }
        }
        /// <summary>
        /// Returns null if the reference is absent or does not resolve to an IfcPort.
        /// </summary>
        public IfcPort GetRelatingPort()
        {
            if (relatingPort != null)
                return ifcDB.GetEntity(relatingPort.DbId) as IfcPort; //#2003(IfcPort)
            return null;
        }
        public IfcId RelatedElement
        {
            get { return relatedElement; }
        }
        public IfcElement GetRelatedElement()
        {
            if (relatedElement != null)
                return ifcDB.GetEntity(relatedElement.DbId) as IfcElement; //#2096(IfcElement)
            return null;
        }
        /// <summary>
        /// Both references are required. The port comes first with a comma, and the element ends
        /// the record at top level.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingPort);
            // Moving this check above the port read would make the port consume the record's
            // closing parenthesis.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatedElement);
        }
    }
}
