/*
 * Describes a 2D offset curve through a required basis-curve reference, a required distance and a
 * required self-intersect flag, read after the inherited curve attributes. The reference is kept
 * as an id and resolved to a curve through the entity database on request. Debug output and
 * reading follow the shared nesting protocol of the other entity classes.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcOffsetCurve2D : IfcCurve
    {
        private IfcId basisCurve;
        private IfcLengthMeasure distance;
        private IfcLogical selfIntersect;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(basisCurve, ref ds.firstAttrib);
            IfcType.DebugType(distance, ref ds.firstAttrib);
            IfcType.DebugType(selfIntersect, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCOFFSETCURVE2D"; }

        #region Getter_Setter
        public IfcId BasisCurve { 
            get { return basisCurve; } 
        }

        /// <summary>
        /// Returns null when basisCurve is null or the entity at that database id is not an
        /// IfcCurve.
        /// </summary>
        public IfcCurve? GetBasisCurve()
        {
            return basisCurve == null ? null : ifcDB.GetEntity(basisCurve.DbId) as IfcCurve;
        }

        public IfcLengthMeasure Distance { 
            get { return distance; } 
        }

        public IfcLogical SelfIntersect { 
            get { return selfIntersect; } 
        }

        #endregion Getter_Setter

        /// <summary>
        /// Order matters: basis curve, distance, then selfIntersect, the last of which can end the
        /// record.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The reference is required and read with Komma because two more attributes always
            // follow it.
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref basisCurve);
            string str;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out str))
                distance = new IfcLengthMeasure(str);
            // selfIntersect is this class's last attribute, so at top level it is read with
            // KommaParen. If the read fails, the field keeps its default value.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out str))
                selfIntersect = new IfcLogical(str);
        }
    }
}
