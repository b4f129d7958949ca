/*
 * Adds a fixed time step and a list of time-series value ids to the inherited time-series
 * attributes. The base is printed and read first with nesting raised. The list is the record's
 * last attribute, so when it is read at nesting 0 the delimiter after it is the record's closing
 * parenthesis.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRegularTimeSeries : IfcTimeSeries
    {
        private IfcTimeMeasure timeStep;
        private ListOf_IfcTimeSeriesValue_1_n values;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++; // IfcTimeSeries
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugType(timeStep, ref ds.firstAttrib);
            // Separates list elements; ds.firstAttrib covers the attributes around the list.
            bool first = true;
            if (DebugListOpen(Values, ref ds.firstAttrib))
            {
                foreach (var v in Values) DebugIfcId(v, ref first);
                Console.Write(")");
            }

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCREGULARTIMESERIES";
        }

        public IfcTimeMeasure TimeStep { get { return timeStep; } }
        public ListOf_IfcTimeSeriesValue_1_n Values { get { return values; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++; // IfcTimeSeries
            base.ReadStep(rs);
            rs.reader.nesting--;

            var d = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d,
                out string value))
            {
                timeStep = new IfcTimeMeasure(value);
            }
            // Set before the list begins because the list itself is the last attribute;
            // ReadListEnd(d) then consumes the record's closing parenthesis at nesting 0.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                values = new ListOf_IfcTimeSeriesValue_1_n();
                bool last = false;
                while (!last)
                {
                    // Element ids are read with KommaParen, so the list's closing parenthesis sets
                    // last; elements ReadIfcId does not return are left out.
                    if (ReadIfcId(rs, RStepOccurrence.Optional,
                        RStepDelimiter.KommaParen, out IfcId v, ref last))
                    {
                        values.Add(v);
                    }
                }
                rs.reader.ReadListEnd(d);
            }
        }
    }
}
