using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// <p>The IfcVertexBasedTexturemap allows providing texture to faceted geometry on a vertex basis.  It consists of a list of texture vertices and a list of the cartesian points they are assigned to.</p>
    /// </summary>

    public class IfcVertexBasedTextureMap : IfcEntity
    {
        
        /// <summary>
        /// Both lists keep entity references in file order; the count is not checked while reading.
        /// </summary>
        private ListOf_IfcTextureVertex_3_n	            textureVertices;                // Just 3..unbound, but for list of list minimum just one helper added
        private	ListOf_IfcCartesianPoint_3_n	            texturePoints;                  // Just 3..unbound, but for list of list  minimum just one helper added

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            Boolean first = true;
            if (DebugListOpen(TextureVertices, ref ds.firstAttrib))
            {
                foreach (IfcId item in TextureVertices)
                    DebugIfcId(item, ref first);
                Console.Write(")");
            }
            first = true;
            if (DebugListOpen(TexturePoints, ref ds.firstAttrib))
            {
                foreach (IfcId item in TexturePoints)
                    DebugIfcId(item, ref first);
                Console.Write(")");
            }
            if (ds.nesting == 0)
    			Console.WriteLine(")");
        }

        public override String TypeString()  { return "IFCVERTEXBASEDTEXTUREMAP"; }

        // SELECT list for attributes

        public ListOf_IfcTextureVertex_3_n TextureVertices {
            get { return textureVertices; }
        }
        public ListOf_IfcCartesianPoint_3_n TexturePoints {
            get { return texturePoints; }
        }
        /// <summary>
        /// This entity has no supertype attributes, so reading starts straight with the first list.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter d = RStepDelimiter.Komma;        // last one
            // The first list is followed by a second one, so it always ends with a comma.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))                             // For SET, emplace list here, and simple or list with comma then Add value
            {
                textureVertices = new ListOf_IfcTextureVertex_3_n();
                Boolean over = false;
                while (!over)
                {
                    // Each reference ends on a comma or on the list's closing parenthesis; over is
                    // set at the closing one.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId value, ref over))
                        textureVertices.Add(value);                           // list item
                }
                rs.reader.ReadListEnd(d);                                                         // For SET, emplace list here
            }
            // The second list is the last attribute and closes the record at nesting zero.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;              // only in $
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))                              // For SET, emplace list here, and simple or list with comma then Add value
            {
                texturePoints = new ListOf_IfcCartesianPoint_3_n();
                Boolean over = false;
                while (!over)
                {
                    // Empty items are skipped, so the list can hold fewer entries than the file
                    // has slots.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId value, ref over))
                        texturePoints.Add(value);                           // list item
                }
                rs.reader.ReadListEnd(d);                                                         // For SET, emplace list here
            }
        }
    }
}
