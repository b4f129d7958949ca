/*
 * Models a tessellated face set with an optional closed flag, a required list of face references
 * and an optional list of positive integers. ReadStep reads them in that order after the base
 * attributes, and creates each list only when its opening is found. DoDebug prints the flag and
 * both lists, each list inside its own parentheses with its own separator tracking.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    public class IfcPolygonalFaceSet: IfcTessellatedFaceSet
    {
        private IfcBoolean closed;
        private ListOf_IfcIndexedPolygonalFace_1_n faces;
        private ListOf_IfcPositiveInteger_1_n pnIndex;
        #region Debug

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(closed, ref ds.firstAttrib);
            bool first = true;
            if (DebugListOpen(Faces, ref ds.firstAttrib))
            {
                foreach (IfcId oneValue in Faces)
                    DebugIfcId(oneValue, ref first);
                Console.Write(")");
            }
            // Reset so the second list's first element is printed without a leading separator,
            // however the first list ended.
            first = true;
            if (DebugListOpen(PnIndex, ref ds.firstAttrib))
            {
                foreach (IfcPositiveInteger oneValue in PnIndex)
                    IfcType.DebugType(oneValue, ref first);
                Console.Write(")");
            }

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        #endregion
        public override string TypeString()
        {
            return "IFCPOLYGONALFACESET";
        }

        public IfcBoolean Closed
        {
            get { return closed; }
        }

        public ListOf_IfcIndexedPolygonalFace_1_n Faces
        {
            get { return faces; }
        }

        public ListOf_IfcPositiveInteger_1_n PnIndex
        {
            get { return pnIndex; }
        }
        #region Read
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string s;
            // The flag and the faces list always end at a comma, since pnIndex follows them.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
                closed = new IfcBoolean(s);
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                faces = new ListOf_IfcIndexedPolygonalFace_1_n();
                bool nolist = false;
                while (!nolist)
                {
                    IfcId newRepr;
                    // Face references are read one by one until nolist is set; each element ends
                    // at a comma or at the list's closing parenthesis.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen,
                        out newRepr, ref nolist))
                        Faces.Add(newRepr);
                }

                rs.reader.ReadListEnd(delimiter);
            }

            // pnIndex is last, so it ends at the closing parenthesis when this is the outermost
            // read. If its list is absent, pnIndex keeps its previous value.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                pnIndex = new ListOf_IfcPositiveInteger_1_n();
                bool nolist = false;
                while (!nolist)
                {
                    // Each integer is read as text and wrapped in IfcPositiveInteger; s is reused
                    // from the closed-flag read.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out s,
                        ref nolist))
                        PnIndex.Add(new IfcPositiveInteger(s));
                }

                rs.reader.ReadListEnd(delimiter);
            }
        }
        #endregion
    }
}
