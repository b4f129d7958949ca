/*
 * Reads and prints a product representation: an optional name, an optional description and a
 * required list of representation references kept as IfcId values. The list is the last attribute,
 * so at nesting 0 its delimiter is switched to KommaParen before the list opens. DoDebug prints
 * each reference with DebugIfcId, writes the list's closing parenthesis, and at the outermost
 * level writes the record's closing parenthesis.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcProductRepresentation : IfcEntity
    {
        private IfcLabel name; // OPTIONAL;
        private IfcText description; // OPTIONAL;
        private ListOf_IfcRepresentation_1_n representations;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            var first = true;
            if (DebugListOpen(Representations, ref ds.firstAttrib))
            {
                foreach (IfcId o in Representations)
                {
                    DebugIfcId(o, ref first);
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
            return "IFCPRODUCTREPRESENTATION";
        }

        public IfcLabel Name
        {
            get { return name; }
        }

        public IfcText Description
        {
            get { return description; }
        }

        public ListOf_IfcRepresentation_1_n Representations
        {
            get { return representations; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            var delim = RStepDelimiter.Komma;
            string r;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out r))
            {
                name = new IfcLabel(r);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out r))
            {
                description = new IfcText(r);
            }
            if (rs.reader.nesting == 0)
            {
                delim = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                representations = new ListOf_IfcRepresentation_1_n();
                var end = false;
                // ReadIfcId sets end once the list is finished, and each id for which it returns
                // true is added. If ReadListBegin returned false, representations keeps its
                // default value.
                while (!end)
                {
                    IfcId ifc;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ifc, ref end))
                    {
                        representations.Add(ifc);
                    }
                }
                rs.reader.ReadListEnd(delim);
            }
        }
    }
}
