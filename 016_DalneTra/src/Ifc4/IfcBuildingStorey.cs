/*
 * Represents a building storey as a spatial structure element with one optional elevation length
 * measure. ReadStep, DoDebug and TransferData each process the base attributes first with the
 * nesting counter raised, then the elevation, so only the outermost call closes the entity.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IFC 4 Official Reference: http://www.buildingsmart-tech.org/ifc/IFC4/Final/html/link/ifcbuildingstorey.htm
    /// </summary>
    public class IfcBuildingStorey : IfcSpatialStructureElement
    {
        /// <summary>
        /// Set only when ReadStep finds a value; otherwise it keeps its default.
        /// </summary>
        IfcLengthMeasure elevation; // : OPTIONAL IfcLengthMeasure;		

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++; // Let children add own indent
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(elevation, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCBUILDINGSTOREY"; }

		public IfcLengthMeasure Elevation { get { return elevation; } }

		public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delim = Step.RStepDelimiter.Komma;
            // The elevation is the last attribute, so at nesting 0 it is read with the closing
            // delimiter.
            if (rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
			
			string attribVal;
			if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out attribVal) )
			{
				elevation = new IfcLengthMeasure(attribVal);
			}
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            TypeTransferData(ts, elevation, "Elevation");

            if (ts.nesting == 0)
            {
                // Attached data is transferred after all attributes, just before the entity ends.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
