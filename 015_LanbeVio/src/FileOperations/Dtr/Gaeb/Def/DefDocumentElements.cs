/*
 * BoQBody keeps categories, items, remarks and category references in one ordered, type-mapped
 * list.
 */
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
    public class MastAgrItems
    {
        public List<Object>? listObject;
    }

    public class BoQBody
    {
        [XmlElement(typeof(BoQCtgy)), XmlElement(typeof(Item)), XmlElement(typeof(Remark)), XmlElement(typeof(RefBoQCtgy))]
        public List<Object>? listObj;
    }
}
