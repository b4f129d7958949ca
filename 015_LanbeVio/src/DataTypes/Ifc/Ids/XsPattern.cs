/*
 * Maps a pattern facet of an XML Schema restriction for XML serialization, with an optional
 * annotation child and the pattern text in the value attribute.
 */
using LanbeVio.Logics.Ifc.Ids;

using System.Xml.Serialization;
using static LanbeVio.DataTypes.Ifc.Ids.XsRestriction;

namespace LanbeVio.DataTypes.Ifc.Ids
{
    public class XsPattern
    {
        [XmlElement("annotation", Namespace = "http://www.w3.org/2001/XMLSchema")]
        public XsAnnotation? Annotation { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }

        /// <summary>
        /// Indented output comes from IdsDataTypesToStringHandler; the parameterless override below
        /// gives only a short one-line form.
        /// </summary>
        public string ToString(int indent)
        {
            return IdsDataTypesToStringHandler.ToString(this, indent);
        }

        public override string ToString() => "Pattern: [" + Value + "]";
    }
}
