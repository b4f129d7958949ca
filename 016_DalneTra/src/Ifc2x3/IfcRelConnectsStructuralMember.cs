using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;


namespace DalneTra.Ifc2x3
{
    /// <remarks>
    /// Definition from IFC2x3: The association of a structural member to a connection.
    /// </remarks>
    public class IfcRelConnectsStructuralMember : IfcRelConnects
    {
        /// <remarks>
        /// Definition from IFC2x3: This connection refers to the related structural member (structural analysis model), which is either a structural curve or a structural surface member.
        /// </remarks>
        private IfcId relatingStructuralMember; //#119483764(IfcStructuralMember)
        /// <remarks>
        /// Definition from IFC2x3: A structural connection at which the structural member ends, such as a node.
        /// </remarks>
        private IfcId relatedStructuralConnection; //#119487980(IfcStructuralConnection)
        /// <remarks>
        /// Definition from IFC2x3: The applied boundary condition at the structural connection.
        /// </remarks>
        private IfcId appliedCondition; //0..1BoundaryCondition //#119487999(IfcBoundaryCondition)
        /// <remarks>
        /// Definition from IFC2x3: Additional constraints for boundary conditions, in case the conditions are of type IfcStructuralConnectionCondition.
        /// </remarks>
        private IfcId additionalConditions; //0..1StructuralConnectionCondition //#119487994(IfcStructuralConnectionCondition)
        /// <remarks>
        /// Definition from IFC2x3: The supported or restrained length at the end of the structural member.
        /// </remarks>
        private IfcLengthMeasure supportedLength; //0..1
        /// <remarks>
        /// Definition from IFC2x3: Reference to a coordinate system in which the boundary condition is to be applied.
        /// </remarks>
        private IfcId conditionCoordinateSystem; //0..1

        /// <summary>
        /// All six own attributes print in STEP order after the inherited ones. Optional ones that
        /// are absent print as empty.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(relatingStructuralMember, ref ds.firstAttrib);
            DebugIfcId(relatedStructuralConnection, ref ds.firstAttrib);
            DebugIfcId(appliedCondition, ref ds.firstAttrib);
            DebugIfcId(additionalConditions, ref ds.firstAttrib);
            IfcType.DebugType(supportedLength, ref ds.firstAttrib);
            DebugIfcId(conditionCoordinateSystem, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCRELCONNECTSSTRUCTURALMEMBER";
        }
        public IfcId RelatingStructuralMember
        {
            get { return relatingStructuralMember; }
        }
        public IfcStructuralMember GetRelatingStructuralMember()
        {
            if (relatingStructuralMember != null)
                return ifcDB.GetEntity(relatingStructuralMember.DbId) as IfcStructuralMember; //#119483764(IfcStructuralMember)
            return null;
        }
        public IfcId RelatedStructuralConnection
        {
            get { return relatedStructuralConnection; }
        }
        public IfcStructuralConnection GetRelatedStructuralConnection()
        {
            if (relatedStructuralConnection != null)
                return ifcDB.GetEntity(relatedStructuralConnection.DbId) as IfcStructuralConnection; //#119487980(IfcStructuralConnection)
            return null;
        }
        public IfcId AppliedCondition
        {
            get { return appliedCondition; }
        }
        /// <summary>
        /// The applied condition is optional; null means absent or of another type.
        /// </summary>
        public IfcBoundaryCondition GetAppliedCondition()
        {
            if (appliedCondition != null)
                return ifcDB.GetEntity(appliedCondition.DbId) as IfcBoundaryCondition; //#119487999(IfcBoundaryCondition)
            return null;
        }
        public IfcId AdditionalConditions
        {
            get { return additionalConditions; }
        }
        /// <summary>
        /// Null when omitted or when the entity is not IfcStructuralConnectionCondition.
        /// </summary>
        public IfcStructuralConnectionCondition GetAdditionalConditions()
        {
            if (additionalConditions != null)
                return ifcDB.GetEntity(additionalConditions.DbId) as IfcStructuralConnectionCondition; //#119487994(IfcStructuralConnectionCondition)
            return null;
        }
        public IfcLengthMeasure SupportedLength
        {
            get { return supportedLength; }
        }
        public IfcId ConditionCoordinateSystem
        {
            get { return conditionCoordinateSystem; }
        }
        /// <summary>
        /// The reference is resolved as IfcAxis2Placement3D; any other entity type gives null.
        /// </summary>
        public IfcAxis2Placement3D GetConditionCoordinateSystem()
        {
            if (conditionCoordinateSystem != null)
                return ifcDB.GetEntity(conditionCoordinateSystem.DbId) as IfcAxis2Placement3D; //IfcAxis2Placement3D
            return null;
        }
        /// <summary>
        /// Two required references and three optional values come before the coordinate system, all
        /// with commas. The coordinate system is last, so it alone may close the record.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingStructuralMember);
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatedStructuralConnection);
            // The optional references stay null when omitted, and reading moves on to the next
            // attribute.
            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref appliedCondition);
            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref additionalConditions);
            {
                string attrib;
                // The length is kept as a parsed measure only when a value is present; otherwise
                // it stays null.
                if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
                    supportedLength = new IfcLengthMeasure(attrib);
            }
            // This must stay after supportedLength, because subclasses such as
            // IfcRelConnectsWithEccentricity read one more attribute after
            // conditionCoordinateSystem.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref conditionCoordinateSystem);
        }
    }
}
