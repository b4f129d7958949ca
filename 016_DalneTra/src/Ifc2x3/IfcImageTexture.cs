/*
 * Adds a single identifier attribute, the URL reference, to the attributes of IfcSurfaceTexture.
 * The identifier is read from STEP and printed in debug output after the base attributes. Because
 * it is the entity's only own attribute, it is also its last, and that decides how ReadStep picks
 * the delimiter.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcImageTexture : IfcSurfaceTexture // EntityType
    {
        // ----------------------------------------------------------------------------------------
        // Local Attributes
        // ----------------------------------------------------------------------------------------
        #region Private Attribute Values

        private IfcIdentifier urlReference = null;

        #endregion

        // ----------------------------------------------------------------------------------------
        // Debug dump
        // ----------------------------------------------------------------------------------------

        #region Override Debug Functions

        public override void DoDebug(ref DebugStruct ds)
        {
            // Nesting is raised only for the base call, so the closing parenthesis below is
            // printed once, by the outermost level.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugType(urlReference, ref ds.firstAttrib);

            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCIMAGETEXTURE";
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Local Attribute Accessors
        // ----------------------------------------------------------------------------------------

        #region Attribute Accessors (Generated)

        public IfcIdentifier UrlReference
        {
            get
            {
                return urlReference;
            }
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Step Read
        // ----------------------------------------------------------------------------------------

        #region Step Read and Write

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter curDelimiter = RStepDelimiter.Komma;
            // The delimiter is chosen before the read because the single attribute is already the
            // last one; at nesting zero it must also accept the end of the record.
            if (rs.reader.nesting == 0)
                curDelimiter = RStepDelimiter.KommaParen;
            String binaryStr;

            // The field stays null if the reader reports no value.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, curDelimiter, out binaryStr))
                urlReference = new IfcIdentifier(binaryStr);
        }

    #endregion

}

}
