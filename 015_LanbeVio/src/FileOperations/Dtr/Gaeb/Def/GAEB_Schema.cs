/*
 * Defines the root GAEB record, which links project info, award, invoice, orders and texts, plus a
 * nested Schema.Version type that works as an ordered enum of supported GAEB XML versions. Each
 * version property builds an instance with display names, an integer rank and a YearMonth date.
 * FromNamespace picks a version from an XML namespace, and the comparison operators rank versions
 * by the integer. GAEBInfo.SetSchemaVersion copies a version's short name and date into the info
 * block.
 */
using LanbeVio.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
    public class GAEB
    {
        // schema version
        public class Schema
        {
            // The order of enum-values does matter, Value is used for comparison
            public class Version : AvaEnumType
			{
				/// <summary>
				/// Rank used by every comparison operator: E3_1=10, E3_2=20, E3_3=30; a new version
				/// needs a value above its predecessor.
				/// </summary>
				public int Value;
				public YearMonth VersionDate;

				/// <summary>
				/// Leaves Value at 0 and VersionDate null, so such an instance compares below E3_1.
				/// </summary>
				public Version() { }
				Version(string name, string fullDisplay, string shortDisplay, int value) :
					base(name, fullDisplay, shortDisplay)
				{
					Value = value;
				}

				/// <summary>
				/// Each read builds a new object, so compare versions by Value or the operators,
				/// not by reference.
				/// </summary>
				public static Version E3_1
				{
					get
					{
						// GAEB DA XML 3.1:2009-12
						var d = new YearMonth() { dt = new DateTime(2009, 12, 1) };
						return new Version("E3_1", "GAEB 3.1:2009-12", "3.1", 10) { VersionDate = d };
					}
				}

				public static Version E3_2
				{
					get
					{
                        // GAEB DA XML 3.2:2013-10
                        var d = new YearMonth() { dt = new DateTime(2013, 10, 1) };
						return new Version("E3_2", "GAEB 3.2:2013-10", "3.2", 20) { VersionDate = d };
					}
				}

				public static Version E3_3
				{
					get
					{
                        // GAEB DA XML 3.3:2021-05
                        var d = new YearMonth() { dt = new DateTime(2021, 5, 1) };
						return new Version("E3_3", "GAEB 3.3:2021-05", "3.3", 30) { VersionDate = d };
					}
				}

				public static Version FromNamespace(string ns)
				{
					if (ns == "http://www.gaeb.de/GAEB_DA_XML/200407") return E3_1;
					// Only the 3.1 namespace needs an exact match; later ones match by substring,
					// and "/3.2" is tested before "/3.3".
					if (ns.Contains("/3.2")) return E3_2;
                    if (ns.Contains("/3.3")) return E3_3;
                    return E3_2; // only if unknown
                }

                public override List<AvaEnumType> AllTypes
				{
					get { return new List<AvaEnumType>() { E3_1, E3_2, E3_3 }; }
				}

                public override string ToString()
                {
                    return this.FullDisplay;
                }

                public static bool operator < (Version v1, Version v2) { return v1.Value < v2.Value; }
                public static bool operator > (Version v1, Version v2) { return v1.Value > v2.Value; }
                public static bool operator <= (Version v1, Version v2) { return v1.Value <= v2.Value; }
                public static bool operator >= (Version v1, Version v2) { return v1.Value >= v2.Value; }
            }
        }

        // experimental
        public bool rnoPartIstOZ;

        public GAEBInfo gaebinfo;

        public PrjInfo prjinfo;
        public Award award;
        public Invoice invoice;
        public List<Order> listOrder;
        public List<AddText> listAddtext;
        public DatenV90 v90;
    }

    public class DatenV90
    {
        public bool? kzpreis;
        public bool? kzlohn;
        public string kostennr;
        public string lokalit; // == nicht verwendet, alt Ortsrangliste
        public string lokalnr; //Verortung
        public Date datum;
        public string lb;       // unknown
    }
}
