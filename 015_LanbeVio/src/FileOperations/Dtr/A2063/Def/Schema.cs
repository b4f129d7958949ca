/*
 * Defines the A2063 schema versions as AvaEnumType instances, each with a long and a short display
 * text and an integer Value. The comparison operators order versions by that Value. Each static
 * property builds a new object on every read, so ordering rests on Value and not on object
 * identity.
 */
using System.Collections.Generic;
using LanbeVio.DataTypes;

namespace LanbeVio.FileOperations.Dtr.A2063.Def
{
    public class Schema
 {
        [System.Serializable]
        public class Version : AvaEnumType
        {
            /// <summary>
            /// Ordering key: E20090601 has 1, E20150715 has 3 and E20210301 has 4, so E20090601
            /// &lt; E20150715 &lt; E20210301.
            /// </summary>
            public int Value;
            public Version()
            {
            }
            private Version(string name, string fullDisplay, string shortDisplay, int value) : base(name, fullDisplay, shortDisplay) 
            {
                Value = value;
            }
            public static Version E20090601 => new Version(nameof(E20090601), "A2063:2009", "2009-06-01", 1);

            public static Version E20150715 => new Version(nameof(E20150715), "A2063:2015", "2015-07-15", 3);
            public static Version E20210301 => new Version(nameof(E20210301), "A2063:2021", "2021-03-01", 4);

            public override List<AvaEnumType> AllTypes => new() {E20090601, E20150715, E20210301 };

            public override string ToString() { return FullDisplay; }
            /// <summary>
            /// Every operator dereferences both sides, so a null Version on either side throws
            /// NullReferenceException.
            /// </summary>
            public static bool operator <(Version v1, Version v2)
            {
                return v1.Value < v2.Value;
            }
            public static bool operator >(Version v1, Version v2)
            {
                return v1.Value > v2.Value;
            }
            public static bool operator <=(Version v1, Version v2)
            {
                return v1.Value <= v2.Value;
            }
            public static bool operator >=(Version v1, Version v2)
            {
                return v1.Value >= v2.Value;
            }
        }
    }
}
