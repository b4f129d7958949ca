using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// IfcTimeSeriesValue
    /// Definition from IAI: A list of values of a time series with the underlying list of time values (without explicitly itemising the time values).
    /// </summary>
    public class IfcTimeSeriesValue : IfcEntity
    {
        private ListOf_IfcValue_1_n listValues; // IfcValue
        #region Attribut properties

        #endregion

        #region Inverse properties

        #endregion

        #region Base functions

        /// <summary>
        /// DoDebug
        /// </summary>
        /// <param name="ds"></param>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first = true;
            if (DebugListOpen(ListValues, ref ds.firstAttrib))
            {
                foreach (var de in ListValues)
                {
                    DebugSelect(de, ref first);
                }
                System.Console.Write(")");
            }
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        /// <summary>
        /// TypeString
        /// </summary>
        /// <returns></returns>
        public override string TypeString()
        {
            return "IFCTIMESERIESVALUE";
        }
        #endregion

        #region Properties
        /// <summary>
        /// ListValues
        /// Definition from IAI: A list of the values of the time series; the times being established (typically) from the time start, end and the recurring pattern (if any) defined for the series.
        /// </summary>
        /// <returns></returns>
        public ListOf_IfcValue_1_n ListValues
        {
            get
            {
                return listValues;
            }
        }
        #endregion

        #region FromStep
        /// <summary>
        /// ReadStep
        /// </summary>
        /// <param name="rs"></param>
        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The list is the only attribute, so at top level it ends with the entity parenthesis.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                listValues = new ListOf_IfcValue_1_n();
                bool ok = false;
                while (!ok)
                {
                    // Values are selects and may be typed literals or references; omitted elements
                    // are not added.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase selection, ref ok))
                    {
                        listValues.Add(new IfcValue(selection));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }
        #endregion
    }
}
