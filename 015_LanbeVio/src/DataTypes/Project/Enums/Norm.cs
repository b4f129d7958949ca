/*
 * Enumerates the supported norms as AvaEnumType values and maps stored names back to them, falling
 * back to None for unknown names.
 */
using System;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Project.Enums
{
    [Serializable]
    public class Norm : AvaEnumType
    {
        public Norm()
        {
        }

        private Norm(string name, string display) : base(name, display, "")
        {
        }

        /// <summary>
        /// Lists the three selectable norms; None is not included.
        /// </summary>
        public override List<AvaEnumType> AllTypes => [ B2063, A2063, GaebXml32 ];

        /// <summary>
        /// Each static property returns a new instance on every access.
        /// </summary>
        public static Norm None => new("None", "Keine");

        public static Norm B2063 => new("B2063", "ÖNorm B2062");

        public static Norm A2063 => new("A2063", "ÖNorm A2063");

        public static Norm GaebXml32 => new("GaebXml32", "GAEB XML 3.2");

        /// <summary>
        /// Maps the stored name to a norm; an unknown name returns None with found set to false,
        /// while "None" itself returns None with found true.
        /// </summary>
        public static Norm InitNorm(string name, out bool found)
        {
            found = true;
            switch (name)
            {
                case "None":
                    return None;

                case "B2063":
                    return B2063;

                case "A2063":
                    return A2063;

                case "GaebXml32":
                    return GaebXml32;

                default:
                    found = false;
                    return None;
            }
        }

        public override string ToString()
        {
            return FullDisplay;
        }
    }
}
