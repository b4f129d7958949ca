using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Grid placement with a required grid intersection and an optional reference direction select.
    /// </summary>
    public class IfcGridPlacement : IfcObjectPlacement
    {
        /// <summary>Debug print for the members of IfcGridPlacement.</summary>
        /// <param name="ds">Debug information.</param>
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(placementLocation, ref ds.firstAttrib);
            DebugSelect(placementRefDirection, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        /// <summary>This function is only needed because the type for IfcGridPlacement is not given as simple string.</summary>
        /// <returns>Type name of this object.</returns>
        override public string TypeString()
        {
            return "IFCGRIDPLACEMENT";
        }

        private IfcId placementLocation;
        public IfcId PlacementLocation { get => placementLocation; }
        /// <summary>Dereferenced object for attribute PlacementLocation.</summary>
        /// <returns>Data set containing object.</returns>
        public IfcVirtualGridIntersection GetPlacementLocation()
        {
            if (placementLocation != null)
                return ifcDB.GetEntity(placementLocation.DbId) as IfcVirtualGridIntersection;
            return null;
        }

        private IfcGridPlacementDirectionSelect placementRefDirection;
        /// <summary>Getter for attribute PlacementRefDirection.</summary>
        public IfcGridPlacementDirectionSelect PlacementRefDirection { get => placementRefDirection; }

        /// <summary>Parse a STEP line to fill this class with data.</summary>
        /// <param name="rs">Details for reading and error reports.</param>
        override public void ReadStep(IfcReadStruct rs)
        {
            // Nesting is raised so inherited attributes end with a comma before this type's own
            // attributes.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref placementLocation);
            // The direction is last, so at the outermost level it ends the line.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // The direction select accepts either a reference or a named type; if omitted,
            // placementRefDirection stays null.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out IfcBase attribBase))
                placementRefDirection = new IfcGridPlacementDirectionSelect(attribBase);
        }

    // End of the schema specific implementations
    }
}
