/*
 * Reads and debug-prints a pixel texture, after the surface-texture base attributes: three
 * integers (width, height, colour components), then a list of binary pixel values. The class adds
 * no transfer step of its own.
 */
using System.Numerics;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcPixelTexture : IfcSurfaceTexture
    {
        /// <summary>
        /// Each field stays null when the reader returns false for its attribute.
        /// </summary>
        private IfcInteger width; public IfcInteger Width { get { return width; } }
        private IfcInteger height; public IfcInteger Height { get { return height; } }
        private IfcInteger colourComponents; public IfcInteger ColourComponents { get { return colourComponents; } }
        private ListOf_IfcBinary_1_n pixel; public ListOf_IfcBinary_1_n Pixel { get { return pixel; } }

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(width, ref ds.firstAttrib);
            IfcType.DebugType(height, ref ds.firstAttrib);
            IfcType.DebugType(colourComponents, ref ds.firstAttrib);
            // first is kept apart from ds.firstAttrib, so the separator state of the list items
            // does not change the state of the entity's attributes.
            bool first = true;
            if (IfcEntity.DebugListOpen(Pixel, ref ds.firstAttrib))
            {
                foreach (IfcBinary item in Pixel)
                    IfcType.DebugType(item, ref first);
                System.Console.Write(")");
            }

            if (ds.nesting == 0) System.Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCPIXELTEXTURE"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            string valueAsString;
            // The three integers always come before the pixel list, so they always use Komma.
            Step.RStepDelimiter del = Step.RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, del, out valueAsString))
                width = new IfcInteger(valueAsString);

            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, del, out valueAsString))
                height = new IfcInteger(valueAsString);

            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, del, out valueAsString))
                colourComponents = new IfcInteger(valueAsString);

            // Only the pixel list can end the entity, so the delimiter switches just before it,
            // and only when this class is the outermost reader.
            if (rs.reader.nesting == 0) del = Step.RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, del))
            {
                pixel = new ListOf_IfcBinary_1_n();
                bool more = false;
                // The loop runs until ReadAttrib sets more to true. Every item is read with
                // KommaParen, and an item is added only when ReadAttrib returns true.
                while (!more)
                {
                    if (rs.reader.ReadAttrib(Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen,
                        out valueAsString, ref more))
                        pixel.Add(new IfcBinary(valueAsString));
                }
                // The list end is read with del, so at top level it also ends the entity.
                rs.reader.ReadListEnd(del);
            }
        }
    }
}
