/*
 * Holds a swept area solid with a directrix curve, start and end parameter values and a reference
 * surface, all four read as required. ReadStep parses them after the swept area solid attributes,
 * and DoDebug prints them in the same order. GetDirectrix and GetReferenceSurface resolve the two
 * ids through ifcDB on demand.
 */
namespace DalneTra.Ifc2x3
{
    using Core = DalneTra.Core;
    using Ifc2x3 = DalneTra.Ifc2x3;
    using Enums = DalneTra.Ifc2x3.Enums;
    using Step = DalneTra.Step;

    public class IfcSurfaceCurveSweptAreaSolid : IfcSweptAreaSolid
    {
        private IfcId directrix;
        /// <summary>
        /// Both parameters stay null if ReadNextAttrib returns false, even though they are read as
        /// required.
        /// </summary>
        private IfcParameterValue startParam;
        private IfcParameterValue endParam;
        private IfcId referenceSurface;

        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(directrix, ref ds.firstAttrib);
            Core.IfcType.DebugType(startParam, ref ds.firstAttrib);
            Core.IfcType.DebugType(endParam, ref ds.firstAttrib);
            DebugIfcId(referenceSurface, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSURFACECURVESWEPTAREASOLID";
        }

        public IfcId Directrix
        {
            get
            {
                return this.directrix;
            }
        }

        /// <summary>
        /// The as cast returns null when the stored entity is not an IfcCurve, just as an unset id
        /// does.
        /// </summary>
        public IfcCurve GetDirectrix()
        {
            if (this.directrix != null)
                return ifcDB.GetEntity(this.directrix.DbId) as IfcCurve;
            else
                return null;
        }

        public IfcParameterValue StartParam
        {
            get
            {
                return this.startParam;
            }
        }

        public IfcParameterValue EndParam
        {
            get
            {
                return this.endParam;
            }
        }

        public IfcId ReferenceSurface
        {
            get
            {
                return this.referenceSurface;
            }
        }

        public IfcSurface GetReferenceSurface()
        {
            if (this.referenceSurface != null)
                return ifcDB.GetEntity(this.referenceSurface.DbId) as IfcSurface;
            else
                return null;
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref this.directrix);
            string attrib;
            // Both parameters use a comma delimiter regardless of nesting, because the reference
            // surface always follows them.
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out attrib)) this.startParam = new IfcParameterValue(attrib);
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out attrib)) this.endParam = new IfcParameterValue(attrib);

            // Only the last attribute changes delimiter, to KommaParen at nesting zero so it
            // closes the record; a subclass reading with nesting raised keeps the comma.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref this.referenceSurface);
        }

    }
}
