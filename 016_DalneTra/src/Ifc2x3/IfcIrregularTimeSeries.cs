/*
 * Adds the ordered list of irregular time series values to IfcTimeSeries, storing each value as an
 * IfcId reference collected from the STEP record after the base attributes. DoDebug prints the
 * base attributes and then the list. ReadStep reads the base first and then the list, which is the
 * entity's only attribute and therefore its last.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcIrregularTimeSeries : IfcTimeSeries // EntityType
    {
        // ----------------------------------------------------------------------------------------
        // Local Attributes
        // ----------------------------------------------------------------------------------------
        #region Private Attribute Values

        private ListOf_IfcIrregularTimeSeriesValue_1_n values = null;

        #endregion

        // ----------------------------------------------------------------------------------------
        // Debug dump
        // ----------------------------------------------------------------------------------------

        #region Override Debug Functions

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // A fresh flag for the list items keeps their first-item state independent of the
            // attribute-level flag.
            bool firstItem = true;
            if (DebugListOpen(Values, ref ds.firstAttrib))
            {
                foreach (IfcId arrayItem in Values)
                    DebugIfcId(arrayItem, ref firstItem);
                System.Console.Write(")");
            }

            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCIRREGULARTIMESERIES";
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Local Attribute Accessors
        // ----------------------------------------------------------------------------------------

        #region Attribute Accessors (Generated)

        public ListOf_IfcIrregularTimeSeriesValue_1_n Values
        {
            get
            {
                return values;
            }
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Step Read
        // ----------------------------------------------------------------------------------------

        #region Step Read and Write

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter curDelimiter = RStepDelimiter.Komma;
            // With the list as the last attribute, the outermost reader lets it end on the
            // record's closing parenthesis.
            if (rs.reader.nesting == 0)
                curDelimiter = RStepDelimiter.KommaParen;
            // The list object is created only when the reader opens the list, so Values stays null
            // otherwise.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, curDelimiter))
            {
                values = new ListOf_IfcIrregularTimeSeriesValue_1_n();
                bool isLast = false;
                while (!isLast)
                {
                    IfcId itemEntity;
                    // Each item may end the list, hence KommaParen; items not read are not added,
                    // and the isLast value set by the reader ends the loop.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out itemEntity, ref isLast))
                        values.Add(itemEntity);
                }
                // Consumes what follows the list using the attribute-level delimiter.
                rs.reader.ReadListEnd(curDelimiter);
            }
        }

    #endregion

}

}
