using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// A surface model is a collection of shell - based surfaces, which can be connected or disconnected. 
    /// The surfaces are not necessarily planar, but each shell must consist of a set of planar faces.
    /// 
    /// HISTORY: IFC Release 1.0 New entity.
    /// IFC 4: IfcShell has added IfcOpenShell.
    /// </summary>
    public class IfcShellBasedSurfaceModel : IfcGeometricRepresentationItem
    {
        // attributes
        SetOf_IfcShell_1_n sbsmBoundary;

        /// <summary>
        /// Nested call keeps the base from ending the debug line before the shells are printed.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Separate flag for commas between shells within the list.
            bool first = true;
            // A null boundary prints nothing, and the list is closed here only when opened.
            if (DebugListOpen(SbsmBoundary, ref ds.firstAttrib))
            {
                foreach (IfcShell x in SbsmBoundary)
                {
                    DebugSelect(x, ref first);
                }
                Console.Write(")");
            }

            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }
          public override string TypeString()
        { return "IFCSHELLBASEDSURFACEMODEL"; }

        /// <summary>
        /// The SET of [1:?] shell based surface representations, that describe the geometric shape of any of the objects in the real world. 
        /// In general, it is recommended to use shell based solid representations to define the shape of enclosed solids - such as building elements. 
        /// Shell based surface definition should be used to define the shape of partitions, such as curtain walls, walls, floors, roofs, shape aspects,
        /// etc.
        /// A shell based surface may contain closed and/or open shells.
        /// </summary>
        public SetOf_IfcShell_1_n SbsmBoundary => sbsmBoundary;

        public override void ReadStep(IfcReadStruct rs)
        {
            // The base attributes come first, so they are read as a nested call that leaves the
            // record open.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter end = RStepDelimiter.Komma;
            // The boundary is the last attribute, so at nesting zero it takes the closing
            // parenthesis after the list.
            if (rs.reader.nesting == 0)
            {
                end = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, end))
            {
                // Created only when the list is present; otherwise the property stays null.
                sbsmBoundary = new SetOf_IfcShell_1_n();
                bool listEnd = false;
                while (!listEnd)
                {
                    // Items may be references or named typed values, and each is wrapped as a
                    // shell select.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional,
                        RStepDelimiter.KommaParen, out IfcBase reference, ref listEnd))
                    {
                        sbsmBoundary.Add(new IfcShell(reference));
                    }
                }
                // Consumes the list's closing parenthesis and the delimiter chosen above.
                rs.reader.ReadListEnd(end);
            }
        }
    }
}
