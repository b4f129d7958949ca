/*
 * Stores a surface curve's 3D curve id, its list of associated pcurve ids and the master
 * representation enum, read from STEP and printed for debugging after the inherited curve
 * attributes. Reading takes them in schema order: a required id, then a parenthesised id list,
 * then the enum. Only the enum takes the closing delimiter, when read at the outermost level.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
/* ENTITY IfcSurfaceCurve
  SUBTYPE OF (IfcCurve);
    Curve3D : IfcCurve;
    AssociatedGeometry : LIST [1:2] OF IfcPcurve;
    MasterRepresentation : IfcPreferredSurfaceCurveRepresentation;
  WHERE
    (SIZEOF(AssociatedGeometry) = 1) OR
    ((SIZEOF(AssociatedGeometry) = 2) AND
    (AssociatedGeometry[1].BasisSurface :=: AssociatedGeometry[2].BasisSurface));
  END_ENTITY; */

    public class IfcSurfaceCurve : IfcCurve
    {
        IfcId curve3D;
        /// <summary>
        /// Null until a list has been opened during reading; it holds ids, not resolved pcurves.
        /// </summary>
        ListOf_IfcPcurve_1_2 associatedGeometry;
        IfcPreferredSurfaceCurveRepresentation masterRepresentation;

        #region DO DEBUG
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(curve3D, ref ds.firstAttrib);

            // A separate flag restarts the commas between list elements, while ds.firstAttrib
            // tracks the separators between attributes.
            bool first = true;
            if (IfcEntity.DebugListOpen(AssociatedGeometry, ref ds.firstAttrib))
            {
                foreach (IfcId id in AssociatedGeometry)
                    DebugIfcId(id, ref first);
                Console.Write(")");
            }
            IfcEntity.DebugEnum(masterRepresentation.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
                return;
            }
        }

        #endregion

        #region Type string
        public override string TypeString()
        {
            return "IFCSURFACECURVE";
        }

        #endregion

        #region Getting Attributes
        public IfcId Curve3D => curve3D;

        /// <summary>
        /// Returns null for a missing id, or for an entity that is not a curve.
        /// </summary>
        public IfcCurve GetCurve3D()
        {
            return curve3D != null ? ifcDB.GetEntity(curve3D.DbId) as IfcCurve : null;
        }
        public ListOf_IfcPcurve_1_2 AssociatedGeometry => associatedGeometry;
        public IfcPreferredSurfaceCurveRepresentation MasterRepresentation => masterRepresentation;

        #endregion

        #region Read Step data
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The curve id comes first and is read with the plain comma delimiter.
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref curve3D);
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                associatedGeometry = new ListOf_IfcPcurve_1_2();
                bool doneReading = false;
                while (!doneReading)
                {
                    // Elements are read until ReadIfcId sets doneReading; each read accepts a
                    // comma or the closing parenthesis, and only successful reads add an id.
                    if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref doneReading))
                        associatedGeometry.Add(id);
                }
                // Consumes the comma after the list, since the enum still follows.
                rs.reader.ReadListEnd(delim);
            }
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // An unparsable token sets masterRepresentation to the enum default, through TryParse.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string attribStr))
                Enum.TryParse(attribStr, out masterRepresentation);
        }
        #endregion

    }
}
