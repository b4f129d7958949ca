/*
 * One segment of a composite curve, made of a transition code, a same-sense flag and a reference
 * to its parent curve. All three are read from STEP after the base attributes. A helper resolves
 * the parent reference through the entity database.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcCompositeCurveSegment : IfcGeometricRepresentationItem
    {
        private IfcTransitionCode transition;
        private IfcBoolean sameSense;
        private IfcId parentCurve;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // ToString("G") prints the enum's member name.
            IfcEntity.DebugEnum(transition.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(sameSense, ref ds.firstAttrib);
            DebugIfcId(parentCurve, ref ds.firstAttrib);
            if(ds.nesting == 0) { Console.WriteLine(")");}
        }





        public override string TypeString()
        {
            return "IFCCOMPOSITECURVESEGMENT";
        }

        public IfcTransitionCode Transition => transition;

        public IfcBoolean SameSense => sameSense;

        public IfcId ParentCurve => parentCurve;

        /// <summary>
        /// Returns null when no reference was read, or when the referenced entity is missing or not
        /// an IfcCurve, because of the as cast.
        /// </summary>
        public IfcCurve GetParentCurve()
        {
            return parentCurve == null ? null : ifcDB.GetEntity(parentCurve.DbId) as IfcCurve;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            string val;
            // For an unknown name, TryParse fails and leaves transition at the enum's default
            // value.
            if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out val)) { Enum.TryParse(val, out transition); }
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim,out val)) { sameSense = new IfcBoolean(val); }
            // The parent curve reference is the last attribute; it gets the closing delimiter only
            // when this class is outermost.
            if(rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen;}
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref parentCurve);

        }
        }





}
