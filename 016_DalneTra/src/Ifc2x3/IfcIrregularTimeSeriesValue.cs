/*
 * Holds one sample of an irregular time series: a time stamp select and a list of values. Each
 * value is wrapped as an IfcValue select around whatever entity or named type was read. ReadStep
 * reads these two attributes without a base call, so the first value it reads is the time stamp.
 * DoDebug still gives the base its turn, with nesting raised, before printing the time stamp and
 * the list.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcIrregularTimeSeriesValue : IfcEntity // EntityType
    {
        // ----------------------------------------------------------------------------------------
        // Local Attributes
        // ----------------------------------------------------------------------------------------
        #region Private Attribute Values

        private IfcDateTimeSelect timeStamp = null;
        private ListOf_IfcValue_1_n listValues = null;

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

            // Both the time stamp and each list item are selects, so DebugSelect prints them.
            DebugSelect(timeStamp, ref ds.firstAttrib);
            // Kept apart from firstAttrib so the list items track their own first-item state.
            bool firstItem = true;
            if (DebugListOpen(ListValues, ref ds.firstAttrib))
            {
                foreach (IfcValue arrayItem in ListValues)
                    DebugSelect(arrayItem, ref firstItem);
                System.Console.Write(")");
            }

            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCIRREGULARTIMESERIESVALUE";
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Local Attribute Accessors
        // ----------------------------------------------------------------------------------------

        #region Attribute Accessors (Generated)

        public IfcDateTimeSelect TimeStamp
        {
            get
            {
                return timeStamp;
            }
        }
        public ListOf_IfcValue_1_n ListValues
        {
            get
            {
                return listValues;
            }
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Step Read
        // ----------------------------------------------------------------------------------------

        #region Step Read and Write

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter curDelimiter = RStepDelimiter.Komma;
            IfcBase curEntity;

            // The time stamp may be a reference or a named type value; the reader returns it as
            // IfcBase for the select to wrap.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, curDelimiter, out curEntity))
                timeStamp = new IfcDateTimeSelect(curEntity);
            // The list is the last attribute, so at the outermost level it may end on the record's
            // closing parenthesis.
            if (rs.reader.nesting == 0)
                curDelimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, curDelimiter))
            {
                listValues = new ListOf_IfcValue_1_n();
                bool isLast = false;
                while (!isLast)
                {
                    // curEntity is reused from the time stamp read; each item read is wrapped in a
                    // new IfcValue, items not read are skipped, and isLast ends the loop.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out curEntity, ref isLast))
                        listValues.Add(new IfcValue(curEntity));
                }
                rs.reader.ReadListEnd(curDelimiter);
            }
        }

    #endregion

}

}
