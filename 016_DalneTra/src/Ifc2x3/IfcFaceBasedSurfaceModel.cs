/*
 * A surface model made of a required set of connected face set references, read after the
 * geometric representation item base. The set is this class's only attribute and is read as a
 * parenthesized list of ids. Debug output prints those ids as one group after the base's output.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcFaceBasedSurfaceModel : IfcGeometricRepresentationItem
    {
        private SetOf_IfcConnectedFaceSet_1_n fbsmFaces;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Tracks the separators between ids inside the list independently of the outer
            // attribute flag.
            bool firstAttrib = true;
            if (IfcEntity.DebugListOpen(FbsmFaces, ref ds.firstAttrib))
            {
                foreach (IfcId elemId in FbsmFaces)
                {
                    DebugIfcId(elemId, ref firstAttrib);
                }
                Console.Write(")");
            }
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCFACEBASEDSURFACEMODEL";
        }

        public SetOf_IfcConnectedFaceSet_1_n FbsmFaces
        {
            get { return fbsmFaces; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The list is the final attribute, so its trailing delimiter may close the record, but
            // only when this class is the outermost reader.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                // The set is built only after ReadListBegin reports an opened list.
                fbsmFaces = new SetOf_IfcConnectedFaceSet_1_n();
                bool listEnd = false;
                while (!listEnd)
                {
                    IfcId item;
                    // Each id may be followed by a comma or by the list's closing parenthesis, and
                    // listEnd turns true at the last one. Ids not reported as read are left out.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref listEnd))
                    {
                        fbsmFaces.Add(item);
                    }
                }
                // Reads the delimiter after the list's closing parenthesis, using the one chosen
                // from nesting above.
                rs.reader.ReadListEnd(delimiter);
            }
        }
    }
}
