using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;


namespace DalneTra.Ifc2x3
{
    /// <remarks>
    /// Definition from IFC2x3: This entity describes the connection between two elements.
    /// </remarks>
    public class IfcRelConnectsElements : IfcRelConnects
    {
        /// <remarks>
        /// Definition from IFC2x3: Description of the connection geometry, if specified.
        /// </remarks>
        private IfcId connectionGeometry; //0..1ConnectionGeometry //#131(IfcConnectionGeometry)
        /// <remarks>
        /// Definition from IFC2x3: Element, to which an element is connected to.
        /// </remarks>
        private IfcId relatingElement; //#631(IfcElement)
        /// <remarks>
        /// Definition from IFC2x3: Element, which is connected to an element .
        /// </remarks>
        private IfcId relatedElement; //#1316(IfcElement)

        /// <summary>
        /// The geometry and the two element references print after the inherited attributes, in the
        /// same order as they are read.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(connectionGeometry, ref ds.firstAttrib);
            DebugIfcId(relatingElement, ref ds.firstAttrib);
            DebugIfcId(relatedElement, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCRELCONNECTSELEMENTS";
        }
        public IfcId ConnectionGeometry
        {
            get { return connectionGeometry; }
        }
        /// <summary>
        /// Returns null when the optional geometry is absent or the entity is not
        /// IfcConnectionGeometry.
        /// </summary>
        public IfcConnectionGeometry GetConnectionGeometry()
        {
            if (connectionGeometry != null)
                return ifcDB.GetEntity(connectionGeometry.DbId) as IfcConnectionGeometry; //#131(IfcConnectionGeometry)
            return null;
        }
        public IfcId RelatingElement
        {
            get { return relatingElement; }
        }
        public IfcElement GetRelatingElement()
        {
            if (relatingElement != null)
                return ifcDB.GetEntity(relatingElement.DbId) as IfcElement; //#631(IfcElement)
            return null;
        }
        public IfcId RelatedElement
        {
            get { return relatedElement; }
        }
        public IfcElement GetRelatedElement()
        {
            if (relatedElement != null)
                return ifcDB.GetEntity(relatedElement.DbId) as IfcElement; //#1316(IfcElement)
            return null;
        }
        /// <summary>
        /// The order is fixed: optional geometry, relating element, related element. Only the last
        /// one may end the record.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // An omitted optional geometry leaves the field null, and reading continues with the
            // next attribute.
            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref connectionGeometry);
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingElement);
            // This switch must come after the relating element read, because subclasses append
            // further attributes after related element.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatedElement);
        }
    }
}
