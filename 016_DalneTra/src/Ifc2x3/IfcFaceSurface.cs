/*
 * A face that also names its underlying surface and whether it follows that surface's sense.
 * ReadStep first lets IfcFace read its bounds list with nesting 1, so that list ends with a comma.
 * It then reads the surface id and the sense flag, and the flag closes the record at top level.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcFaceSurface : IfcFace
    {
        private IfcId faceSurface;
        private IfcBoolean sameSense;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The surface prints as its id, after the base's bounds list.
            DebugIfcId(faceSurface, ref ds.firstAttrib);
            IfcType.DebugType(sameSense, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCFACESURFACE";
        }

        public IfcId FaceSurface
        {
            get { return faceSurface; }
        }

        /// <summary>
        /// Resolves the surface id through the entity database. Returns null when the id is unset
        /// or when the entity is not an IfcSurface.
        /// </summary>
        public IfcSurface GetFaceSurface()
        {
            if (faceSurface != null)
            {
                return ifcDB.GetEntity(faceSurface.DbId) as IfcSurface;
            }
            return null;
        }

        public IfcBoolean SameSense
        {
            get { return sameSense; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The surface id is required and always followed by the sense flag, so a plain comma
            // ends it.
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref faceSurface);
            // The sense flag may end the record only when this class is the outermost reader.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            string attrValue;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrValue))
            {
                sameSense = new IfcBoolean(attrValue);
            }
        }
    }
}
