/*
 * Models a loop given as a list of references to Cartesian points. ReadStep reads the base
 * attributes, then one required list, collecting each point reference into a fresh list. DoDebug
 * prints the references inside their own parentheses after the inherited attributes.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    public class IfcPolyLoop: IfcLoop
    {
        private ListOf_IfcCartesianPoint_3_n polygon;
        #region Debug

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;


            // first tracks separators between list elements and is kept apart from ds.firstAttrib,
            // which tracks separators between attributes.
            bool first = true;
            if (DebugListOpen(Polygon, ref ds.firstAttrib))
            {
                foreach (IfcId oneValue in Polygon)
                    DebugIfcId(oneValue, ref first);
                Console.Write(")");
            }

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        #endregion
        public override string TypeString()
        {
            return "IFCPOLYLOOP";
        }

        public ListOf_IfcCartesianPoint_3_n Polygon
        {
            get { return polygon; }
        }
        #region Read
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                // A new list is created only when a list opens; if ReadListBegin returns false,
                // polygon is left unchanged.
                polygon = new ListOf_IfcCartesianPoint_3_n();
                bool nolist = false;
                while (!nolist)
                {
                    IfcId newRepr;
                    // Each element ends at either a comma or the list's closing parenthesis, hence
                    // KommaParen. The loop stops once ReadIfcId sets nolist, and an element is
                    // added only when ReadIfcId returns true.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen,
                        out newRepr, ref nolist))
                        Polygon.Add(newRepr);
                }

                // The delimiter after the whole list is the attribute delimiter chosen above, the
                // closing parenthesis at nesting 0.
                rs.reader.ReadListEnd(delimiter);
            }
        }
        #endregion
    }
}
