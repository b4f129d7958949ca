/*
 * Models a polyline as a list of Cartesian point references. ReadStep reads the base attributes,
 * then one required list. That list is the record's last attribute, so at nesting 0 its trailing
 * delimiter is the closing parenthesis. DoDebug prints the point references inside their own
 * parentheses.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    public class IfcPolyline: IfcBoundedCurve
    {
        private ListOf_IfcCartesianPoint_2_n points;
        #region Debug

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;


            bool first = true;
            // The list's parentheses are printed only when DebugListOpen returns true; separators
            // inside the list use first, not ds.firstAttrib.
            if (DebugListOpen(Points, ref ds.firstAttrib))
            {
                foreach (IfcId oneValue in Points)
                    DebugIfcId(oneValue, ref first);
                Console.Write(")");
            }

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        #endregion
        public override string TypeString()
        {
            return "IFCPOLYLINE";
        }

        public ListOf_IfcCartesianPoint_2_n Points
        {
            get { return points; }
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
                // A fresh list is built on each successful list opening. Elements are appended
                // until ReadIfcId sets nolist, and any element it reports as not read is skipped.
                points = new ListOf_IfcCartesianPoint_2_n();
                bool nolist = false;
                while (!nolist)
                {
                    IfcId newRepr;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen,
                        out newRepr, ref nolist))
                        Points.Add(newRepr);
                }

                rs.reader.ReadListEnd(delimiter);
            }
        }
        #endregion
    }
}
