using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;


namespace DalneTra.Ifc2x3
{
    /// <remarks>
    /// Definition from IFC2x3: IfcRelConnectsStructuralActivity establishes a connection between an IfcStructuralActivityAssignmentSelect and a IfcStructuralActivity.
    /// </remarks>
    public class IfcRelConnectsStructuralActivity : IfcRelConnects
    {
        /// <remarks>
        /// Definition from IFC2x3: A structural activity can be applied to an IfcElement or a structural item as defined in IfcStructuralActivityAssignmentSelect.
        /// </remarks>
        private IfcStructuralActivityAssignmentSelect relatingElement;
        /// <remarks>
        /// Definition from IFC2x3: Structural activity that is applied to a structural item or a structural element.
        /// </remarks>
        private IfcId relatedStructuralActivity; //#1114610(IfcStructuralActivity)

        /// <summary>
        /// The select prints through the generic select path; the activity prints as a plain
        /// reference.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(relatingElement, ref ds.firstAttrib);
            DebugIfcId(relatedStructuralActivity, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCRELCONNECTSSTRUCTURALACTIVITY";
        }
        public IfcStructuralActivityAssignmentSelect RelatingElement
        {
            get { return relatingElement; }
        }
        public IfcId RelatedStructuralActivity
        {
            get { return relatedStructuralActivity; }
        }
        public IfcStructuralActivity GetRelatedStructuralActivity()
        {
            if (relatedStructuralActivity != null)
                return ifcDB.GetEntity(relatedStructuralActivity.DbId) as IfcStructuralActivity; //#1114610(IfcStructuralActivity)
            return null;
        }
        /// <summary>
        /// The relating element is a select and may be an entity or a named value; the activity
        /// reference is always an entity id and ends the record.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            IfcBase ifcBase;
            // A failed select read leaves relatingElement null but does not stop the activity
            // read.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out ifcBase))
                relatingElement = new IfcStructuralActivityAssignmentSelect(ifcBase);
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatedStructuralActivity);
        }
    }
}
