/*
 * Holds a 3D offset-curve record read from STEP text: a reference to a basis curve, a length, a
 * logical flag and a reference to a direction. ReadStep lets the base classes consume their
 * attributes first, then reads these four in order, and DoDebug prints them after the base output
 * in the same order. A nesting counter on the reader and on the debug struct decides which class
 * in the chain closes the record, so only the outermost call ends it.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcOffsetCurve3D : IfcCurve
    {
        // ENTITY attributes
        IfcId basisCurve;
        IfcLengthMeasure distance;
        IfcLogical selfIntersect;
        IfcId refDirection;

        /// <summary>
        /// Raising nesting around the base call stops the base from printing the closing
        /// parenthesis, which is printed here only when this is the outermost call.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(basisCurve, ref ds.firstAttrib);
            IfcType.DebugType(distance, ref ds.firstAttrib);
            IfcType.DebugType(selfIntersect, ref ds.firstAttrib);
            DebugIfcId(refDirection, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() { return "IFCOFFSETCURVE3D"; }
        public IfcId BasisCurve { get { return basisCurve; } }
        /// <summary>
        /// Resolves the stored reference by its database id and casts it; an unset reference or an
        /// entity that is not a curve both give null.
        /// </summary>
        public IfcCurve? GetBasisCurve() 
        {
            if (basisCurve != null)  return ifcDB.GetEntity(basisCurve.DbId) as IfcCurve;
            return null;
        }
        public IfcLengthMeasure Distance { get { return distance; } }
        public IfcLogical SelfIntersect { get { return selfIntersect; } }
        public IfcId RefDirection { get { return refDirection; } }
        public IfcDirection? GetRefDirection() 
        {
            if (refDirection != null)  return ifcDB.GetEntity(refDirection.DbId) as IfcDirection;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            /*
            (*
               ENTITY IfcOffsetCurve3D 
               SUBTYPE OF (IfcCurve);

               ATTRIBUTES 
                  BasisCurve     : IfcCurve;     (* Curve to be offsetted *)
                  Distance       : IfcLengthMeasure;      (* Distance *)
                  SelfIntersect  : IfcLogical;  (* If .T. self-intersections will be allowed *)
                  RefDirection   : IfcDirection;     (* Reference direction *) 

               INVERSE

               END_ENTITY; 
            *)
            */
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref basisCurve);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string? s))
            {
                distance = new IfcLengthMeasure(s);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out s))
            {
                selfIntersect = new IfcLogical(s);
            }
            // Only at nesting zero is this the concrete entity, so RefDirection, its last
            // attribute, is read with KommaParen; when a subclass called in, nesting is above zero
            // and Komma is kept because that subclass reads more attributes after this one.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref refDirection);
        }
    }
}
