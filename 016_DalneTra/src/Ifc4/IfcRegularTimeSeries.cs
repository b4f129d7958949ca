namespace DalneTra.Ifc4
{
    using DalneTra.Core;
    
    using RStepDelimiter = DalneTra.Step.RStepDelimiter;
    using RStepOccurrence = DalneTra.Step.RStepOccurrence;
    using NotImplementedException = System.NotImplementedException;
    using Console = System.Console;
    using Set = System.Collections.Generic.HashSet<object>;

    /// The IfcRegularTimeSeries provides for the definition of a time series in which the series values are sampled based on a regular time step, as given by IfcTimeSeries.TimeStep.
    /// 
    ///  The order and count of the time series values must satisfy the  regularity of the time step.
    /// 
    ///  In other words, there must be exactly n values, each of which are separated by the Interval, and each value represents the time series value for elapsed time equal to(TimeStep * n).
    /// 
    /// Tags: ifc4, measure-resource, static-variability
    public class IfcRegularTimeSeries : IfcTimeSeries
    {
        private IfcTimeMeasure timeStep;
        private ListOf_IfcTimeSeriesValue_1_n values;

        /// <summary>
        /// Prints the inherited series attributes, then the time step and the value ids.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(timeStep, ref ds.firstAttrib);
            bool first1 = true;
            if (DebugListOpen(Values, ref ds.firstAttrib))
            {
                 foreach(IfcId item_0 in Values)
                 {
                    DebugIfcId(item_0, ref first1);
                }
                Console.Write(")");
            }
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() => "IFCREGULARTIMESERIES";

        public IfcTimeMeasure TimeStep { get => timeStep;}
        public ListOf_IfcTimeSeriesValue_1_n Values { get => values;}
        /// <summary>
        /// The time step comes before the values list, which is the last attribute and takes the
        /// closing delimiter at the outermost level.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string timeStepStr)) timeStep = new IfcTimeMeasure(timeStepStr);
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            // The values list is required, but if it cannot be opened, values stays null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                values = new ListOf_IfcTimeSeriesValue_1_n();
                bool lastAttrib = false;
                while (!lastAttrib)
                {
                    // Each value is a reference to another entity and is kept as an id, in file
                    // order, because a value's position gives its elapsed time.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref lastAttrib))
                    {
                        values.Add(id);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }

        public IfcRegularTimeSeries() : base() {}
    }

}
