/*
 * Reads and prints an IfcSurfaceCurveSweptAreaSolid record, which adds four attributes, in this
 * order, after those of its swept area solid base class: a required directrix id, optional start
 * and end parameters and a required reference surface id. ReadStep handles the base first with the
 * nesting counter raised, so only the outermost call reads the surface id as the record's last
 * attribute. DoDebug prints the four attributes in the same order.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcSurfaceCurveSweptAreaSolid : IfcSweptAreaSolid
    {
        private IfcId directrix = null;
        private IfcParameterValue startParam = null; // OPTIONAL
        private IfcParameterValue endParam = null;
        private IfcId referenceSurface = null;
        public IfcId Directrix { get { return directrix; } }
        /// <summary>
        /// Returns null when no directrix id was read or when the entity is not an IfcCurve.
        /// </summary>
        public IfcCurve GetDirectrix() { return (directrix == null) ? null : ifcDB.GetEntity(directrix.DbId) as IfcCurve; }
        public IfcParameterValue StartParam { get { return startParam; } }
        public IfcParameterValue EndParam { get { return endParam; } }
        public IfcId ReferenceSurface { get { return referenceSurface; } }
        /// <summary>
        /// Returns null when no surface id was read or when the entity is not an IfcSurface.
        /// </summary>
        public IfcSurface GetReferenceSurface() { return (referenceSurface == null) ? null : ifcDB.GetEntity(referenceSurface.DbId) as IfcSurface; }

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(directrix, ref ds.firstAttrib);
            IfcType.DebugType(startParam, ref ds.firstAttrib);
            IfcType.DebugType(endParam, ref ds.firstAttrib);
            DebugIfcId(referenceSurface, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCSURFACECURVESWEPTAREASOLID"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs,
                RStepOccurrence.Required,
                delim,
                ref directrix);
            
            // Each parameter stays null when its read returns false. The value declared here is
            // reused by the next read through out.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string value))
                startParam = new IfcParameterValue(value);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out value))
                endParam = new IfcParameterValue(value);

            // last parameter
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // At nested levels, where the delimiter stays Komma, a subclass attribute follows the
            // surface id. At nesting zero the surface id ends the record.
            ReadNextIfcId(rs,
                RStepOccurrence.Required,
                delim,
                ref referenceSurface);

        }
    }
}
