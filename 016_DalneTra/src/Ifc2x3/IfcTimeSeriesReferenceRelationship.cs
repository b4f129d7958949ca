using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// IfcTimeSeriesReferenceRelationship
    /// Definition from IAI: An IfcTimeSeriesReferenceRelationship assigns one or multiple IfcDocumentInformation(Reference) resources to an IfcTimeSeries. The references could, e.g., result from the lookup.
    /// </summary>
    public class IfcTimeSeriesReferenceRelationship : IfcEntity
    {
        private IfcId referencedTimeSeries; // IfcTimeSeries
        private SetOf_IfcDocumentSelect_1_n timeSeriesReferences; // IfcDocumentInformation OR IfcDocumentReference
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
            // referencedTimeSeries is only an id; GetReferencedTimeSeries resolves it through
            // ifcDB when the entity is needed.
            DebugIfcId(referencedTimeSeries, ref ds.firstAttrib);
            bool first = true;
            if (DebugListOpen(TimeSeriesReferences, ref ds.firstAttrib))
            {
                foreach (var de in TimeSeriesReferences)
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
            return "IFCTIMESERIESREFERENCERELATIONSHIP";
        }
        #endregion

        #region Properties
        /// <summary>
        /// ReferencedTimeSeries
        /// Definition from IAI: Reference to the time series that the set of references defined here belongs to.
        /// </summary>
        /// <returns></returns>
        public IfcId ReferencedTimeSeries
        {
            get
            {
                return referencedTimeSeries;
            }
        }

        /// <summary>
        /// Returns ReferencedTimeSeries from ifcDB
        /// </summary>
        /// <returns></returns>
        public IfcTimeSeries GetReferencedTimeSeries()
        {
            if (referencedTimeSeries != null)
            {
                // Returns null when the id resolves to an entity of another type, because of the
                // as cast, as well as when no id was read.
                return ifcDB.GetEntity(referencedTimeSeries.DbId) as IfcTimeSeries;
            }
            return null;
        }
        /// <summary>
        /// TimeSeriesReferences
        /// Definition from IAI: A list of references from the information model that provide background information for the assignment of the values.
        /// </summary>
        /// <returns></returns>
        public SetOf_IfcDocumentSelect_1_n TimeSeriesReferences
        {
            get
            {
                return timeSeriesReferences;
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
            // The id is stored by ref, so the field stays null if the attribute is missing.
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref referencedTimeSeries);
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            // The set is the last attribute, so at top level it is closed with the entity
            // parenthesis; a failed read leaves timeSeriesReferences null even though the
            // attribute is required.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                timeSeriesReferences = new SetOf_IfcDocumentSelect_1_n();
                bool ok = false;
                while (!ok)
                {
                    // Each element may be a document entity reference or a named type, so it goes
                    // through ReadIfcIdOrNamedType and is wrapped as IfcDocumentSelect.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase selection, ref ok))
                    {
                        timeSeriesReferences.Add(new IfcDocumentSelect(selection));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }
        #endregion
    }
}
