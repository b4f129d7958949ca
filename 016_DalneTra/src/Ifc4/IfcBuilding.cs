/*
 * Represents a building with two optional length measures and an optional reference to a postal
 * address, on top of the facility attributes. ReadStep reads the three attributes in order after
 * the base, and only the address, being last, can take the closing delimiter. DoDebug prints all
 * three after the base attributes. GetBuildingAddress resolves the stored id to an entity through
 * the database on demand.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IFC 4 Official Reference: http://www.buildingsmart-tech.org/ifc/IFC4/Final/html/link/ifcbuilding.htm
    /// </summary>
    public class IfcBuilding : IfcFacility
    {
        IfcLengthMeasure elevationOfRefHeight; // : OPTIONAL IfcLengthMeasure;
        IfcLengthMeasure elevationOfTerrain; // : OPTIONAL IfcLengthMeasure;
        /// <summary>
        /// Stores only an id; GetBuildingAddress turns it into the entity.
        /// </summary>
        IfcId buildingAddress; // : OPTIONAL IfcPostalAddress;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++; // Let children add own indent
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(elevationOfRefHeight, ref ds.firstAttrib);
            IfcType.DebugType(elevationOfTerrain, ref ds.firstAttrib);
            DebugIfcId(buildingAddress, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCBUILDING"; }

		public IfcLengthMeasure ElevationOfRefHeight { get { return elevationOfRefHeight; } }
		public IfcLengthMeasure ElevationOfTerrain { get { return elevationOfTerrain; } }
		public IfcId BuildingAddress { get { return buildingAddress; } }
		/// <summary>
		/// Returns null when no address was read, and the as-cast also gives null if the id points
		/// at an entity of another type.
		/// </summary>
		public IfcPostalAddress GetBuildingAddress() { return buildingAddress == null ? null : ifcDB.GetEntity(buildingAddress.DbId) as IfcPostalAddress; }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delim = Step.RStepDelimiter.Komma;
            string attribVal;
			if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out attribVal) )
			{
				elevationOfRefHeight = new IfcLengthMeasure(attribVal);
			}
			if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out attribVal) )
			{
				elevationOfTerrain = new IfcLengthMeasure(attribVal);
			}
			// Set after the two measures, because only the last attribute of the outermost class
			// may end the entity: at nesting 0 the measures use Komma and the address uses
			// KommaParen.
			if (rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, Step.RStepOccurrence.Optional, delim, ref buildingAddress);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            TypeTransferData(ts, elevationOfRefHeight, "ElevationOfRefHeight");
            TypeTransferData(ts, elevationOfTerrain, "ElevationOfTerrain");
            
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
