/*
 * Reads, debug-prints and exposes the single label that this entity adds after the attributes of
 * its presentation item base. Each method first calls the base with the nesting counter raised,
 * then handles its own attribute, so base attributes come first when reading and when printing.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
	/// ENTITY IfcPreDefinedItem
	/// </summary>
	public class IfcPreDefinedItem : IfcPresentationItem
    {
        // Private fields for properties

        private IfcLabel name;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(name, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCPREDEFINEDITEM";
        }

        // Public Properties

        public IfcLabel Name { get { return name; } }

        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // The label is this class's last attribute. The KommaParen delimiter is used only when
            // this class is the one being read, because a subclass reads more attributes after it.
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            string text;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out text))
                name = new IfcLabel(text);
            
        }

    } // cls

} // ns
