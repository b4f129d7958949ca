using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// IfcTextureVertex
    /// Definition from IAI: An IfcTextureVertex specifies a texture coordinate in a two or three dimensional space. If the texture is two dimensional then the entity contains two values, and three values if the texture is three dimensional.
    /// </summary>
    public class IfcTextureVertex : IfcEntity
    {
        /// <summary>
        /// Holds two or three parameter values per the schema, but the reader adds every element it
        /// finds and does not check the count.
        /// </summary>
        private ListOf_IfcParameterValue_2_2 coordinates; // IfcParameterValue
        #region Attribut properties

        #endregion

        #region Inverse properties

        #endregion

        #region Base functions

        /// <summary>
        /// DoDebug
        /// </summary>
        /// <param name="ds"></param>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first = true;
            // Coordinates is null when the list was absent, so DebugListOpen gets null in that
            // case; a separate first flag keeps list elements comma-separated independently of the
            // entity's attribute separator.
            if (DebugListOpen(Coordinates, ref ds.firstAttrib))
            {
                foreach (var de in Coordinates)
                {
                    IfcType.DebugType(de, ref first);
                }
                System.Console.Write(")");
            }
            // Only the outermost entity closes its own line; when nesting is above zero a subclass
            // caller is still writing attributes.
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        /// <summary>
        /// TypeString
        /// </summary>
        /// <returns></returns>
        public override string TypeString()
        {
            return "IFCTEXTUREVERTEX";
        }
        #endregion

        #region Properties

        /// <summary>
        /// Coordinates
        /// </summary>
        /// <returns></returns>
        public ListOf_IfcParameterValue_2_2 Coordinates
        {
            get
            {
                return coordinates;
            }
        }
        #endregion

        #region FromStep
        /// <summary>
        /// ReadStep
        /// </summary>
        /// <param name="rs"></param>
        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // This entity has a single attribute, so it is also the last one, and at top level its
            // list must end with the closing parenthesis of the entity.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                coordinates = new ListOf_IfcParameterValue_2_2();
                bool ok = false;
                // ReadAttrib sets ok once the closing parenthesis of the list is reached; each
                // element is read with KommaParen because any element may be the last.
                while (!ok)
                {
                    // An element that is not returned, such as an omitted one, is skipped rather
                    // than added, so the list length can be less than the element count in the
                    // file.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string atString, ref ok))
                    {
                        coordinates.Add(new IfcParameterValue(atString));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }
        #endregion
    }
}
