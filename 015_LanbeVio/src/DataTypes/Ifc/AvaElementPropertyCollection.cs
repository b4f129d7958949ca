/*
 * A keyed collection of element properties that copies items through the AvaElementProperty copy
 * constructor and can find a property by its code. ReadXml clears the collection and then rebuilds
 * it from a Properties element. Each Property child must list its fields in a fixed order, because
 * every field is read in sequence.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Ifc
{
    public class AvaElementPropertyCollection : AvaCollection<AvaElementProperty>
    {
        public AvaElementPropertyCollection() : base(true)
        {
        }

        protected override AvaCollection<AvaElementProperty> GetCollectionConstructor()
        {
            return new AvaElementPropertyCollection();
        }

        protected override AvaElementProperty Copy(AvaElementProperty item)
        {
            return new AvaElementProperty(item);
        }

        /// <summary>
        /// A linear scan that returns the first property whose Code equals m, or null; properties
        /// without a code are skipped.
        /// </summary>
        public AvaElementProperty GetPropertyForMassencode(Massencode m)
        {
            foreach (AvaElementProperty ep in this.Dictionary.Values)
            {
                if (ep.Code != null && ep.Code.Equals(m)) { return ep; }
            }
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            this.Clear();
            
            // An empty Properties element is consumed and leaves the collection empty.
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }

            reader.ReadStartElement("Properties");
            

            // Reading stops at the first sibling that is not a Property element.
            while (reader.NodeType == XmlNodeType.Element && reader.Name == "Property")
            {
                // The String constructor with category None gives a blank item; every field is
                // then overwritten from the XML.
                AvaElementProperty eprop = new AvaElementProperty(0, "", "", ElementCategory.None);

                reader.ReadStartElement("Property");

                // Each ReadElementContentAs call expects the named element next, so a missing or
                // reordered field throws an XmlException.
                eprop.Id = reader.ReadElementContentAsInt("Id", "");
                eprop.Name = reader.ReadElementContentAsString("Name", "");
                eprop.IfcName = reader.ReadElementContentAsString("IfcName", "");
                eprop.IfcPropertySet = reader.ReadElementContentAsString("IfcPropertySet", "");
                
                eprop.DisplayName = reader.ReadElementContentAsString("DisplayName", "");
                eprop.DisplayNameOriginal = reader.ReadElementContentAsString("DisplayNameOriginal", "");
                eprop.Description = reader.ReadElementContentAsString("Description", "");
                string c = reader.ReadElementContentAsString("Code", "");

                // An empty code falls back to Massencode.Anzahl instead of null.
                eprop.Code = !string.IsNullOrEmpty(c) ? (Massencode)AvaEnumType.InitFromName(null, c, out _, true)
                     : Massencode.Anzahl;

                eprop.EnumTypeName = reader.ReadElementContentAsString("EnumTypeName", "");
                eprop.Type = Enum.TryParse(reader.ReadElementContentAsString("Type", ""), out AvaElementProperty.PropertyType p) ? p : AvaElementProperty.PropertyType.Number;
                
                // bool.Parse throws on empty or non-boolean text, so both flags must hold true or
                // false.
                eprop.PropertyIsUnknown = bool.Parse(reader.ReadElementContentAsString("PropertyIsUnknown", ""));
                eprop.PropertySetIsUnknown = bool.Parse(reader.ReadElementContentAsString("PropertySetIsUnknown", ""));

                // Components is optional; for an empty element there is no end tag to read.
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "Components")
                {
                    bool emptyComponents = reader.IsEmptyElement;
                    reader.ReadStartElement("Components");

                    while (reader.NodeType == XmlNodeType.Element && reader.Name == "Component")
                    {
                        ElementPropertyComponent ifccomp = new ElementPropertyComponent();

                        reader.ReadStartElement("Component");

                        ifccomp.Id = reader.ReadElementContentAsInt("Id", "");
                        ifccomp.Name = reader.ReadElementContentAsString("Name", "");
                        ifccomp.Value = reader.ReadElementContentAsString("Value", "");
                        string cid = reader.ReadElementContentAsString("IfcGuid", "");
                        // A guid that does not parse becomes Guid.Empty instead of failing the
                        // load.
                        ifccomp.IfcGuid = Guid.TryParse(cid, out Guid parsedGuid) ? parsedGuid : Guid.Empty;
                        
                        reader.ReadEndElement();
                        eprop.Components.Add(ifccomp);

                    }

                    if (!emptyComponents)
                    {
                        reader.ReadEndElement();
                    }
                }

                // An unknown or empty StackMode falls back to List.
                eprop.StackMode = Enum.TryParse(reader.ReadElementContentAsString("StackMode", ""), out PropertyStackMode psm) ? psm : PropertyStackMode.List;
                // A number is restored as the Type says, so DecimalValue yields it, and an empty
                // element leaves the value unset; any other type keeps the text.
                string value = reader.ReadElementContentAsString("ValueObject", "");
                eprop.ValueObject = string.IsNullOrEmpty(value) ? null
                    : eprop.Type == AvaElementProperty.PropertyType.Number ? value.StringToInt()
                    : eprop.Type == AvaElementProperty.PropertyType.DecimalNumber ? value.StringToDecimalInternal()
                    : value;

                reader.ReadEndElement();

                this.Add(eprop);

                
            }
            reader.ReadEndElement();
        }
    }
}
