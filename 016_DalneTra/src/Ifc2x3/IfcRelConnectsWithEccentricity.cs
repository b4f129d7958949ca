using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;


namespace DalneTra.Ifc2x3
{
    /// <remarks>
    /// Definition from IFC2x3: The association of a structural member to a connection with eccentricity. The eccentricity of the connection is passed to the connection constraint.
    /// </remarks>
    public class IfcRelConnectsWithEccentricity : IfcRelConnectsStructuralMember
    {
        /// <remarks>
        /// Definition from IFC2x3: Specification of the connection geometry.
        /// </remarks>
        private IfcId connectionConstraint; //#5029(IfcConnectionGeometry)

        /// <summary>
        /// Only connectionConstraint is added after the six inherited attributes, and it prints
        /// last.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(connectionConstraint, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCRELCONNECTSWITHECCENTRICITY";
        }
        public IfcId ConnectionConstraint
        {
            get { return connectionConstraint; }
        }
        /// <summary>
        /// Although named a constraint, this is resolved as IfcConnectionGeometry; other entity
        /// types give null.
        /// </summary>
        public IfcConnectionGeometry GetConnectionConstraint()
        {
            if (connectionConstraint != null)
                return ifcDB.GetEntity(connectionConstraint.DbId) as IfcConnectionGeometry; //#5029(IfcConnectionGeometry)
            return null;
        }
        /// <summary>
        /// The base reads all inherited attributes with commas because nesting is raised. This one
        /// required reference therefore ends the record at top level.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref connectionConstraint);
        }
    }
}
