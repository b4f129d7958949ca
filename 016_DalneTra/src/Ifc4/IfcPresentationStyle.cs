using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// ENTITY IfcPresentationStyle
    /// IfcPresentationStyle is a view specific or process related selection of styles of presentation layers.
    /// NOTE Graphical related symbols (see IfcSymbolStyle) are provided to allow a pre-composition of symbolic elements to be used multiple times in a drawing. For instance a specific symbol for a door in a floor plan is used, where the door leaf needs to be in the open position, but without adding an additional object.
    /// 
    /// Attributes:
    /// name   : optional : IfcLabel
    /// The user presentation of the presentation layers, being part of this presentation style.
    /// </summary>
    public class IfcPresentationStyle : IfcEntity
    {
        // Private fields for properties

        private IfcLabel name;

        /// <summary>
        /// Name is the only attribute; the nesting check keeps the closing marker for the outermost
        /// call.
        /// </summary>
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
            return "IFCPRESENTATIONSTYLE";
        }

        // Public Properties

        public IfcLabel Name { get { return name; } }

        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
            // Name is both the first and the last attribute, so at nesting 0 it ends with the
            // closing parenthesis.
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            string text;
            // Name is optional; it stays null when the attribute is unset.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out text))
                name = new IfcLabel(text);
        }

    } // cls

} // ns
