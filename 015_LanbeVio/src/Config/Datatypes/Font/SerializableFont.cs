using System.Drawing;
using System.Xml.Serialization;

namespace LanbeVio.Config.Datatypes.Font;

/// <summary>
/// Serializable class to hold a font; the font is stored as a string in XML.
/// </summary>
[Serializable()]
public class SerializableFont
{
    public SerializableFont(System.Drawing.Font font)
    {
        FontValue = font;
    }

    // default constructor used by serializer
    public SerializableFont() : this(new System.Drawing.Font("Arial", 10))
    {
    }

    /// <summary>
    /// The Font itself is not written to XML; SerializeFontAttribute stores it as a string.
    /// </summary>
    [XmlIgnore]
    public System.Drawing.Font FontValue { get; set; }

    [XmlElement("FontValue")]
    public string SerializeFontAttribute
    {
        get
        {
            return FontXmlConverter.ConvertToString(FontValue);
        }
        set
        {
            FontValue = FontXmlConverter.ConvertToFont(value);
        }
    }
    public static implicit operator System.Drawing.Font?(SerializableFont? serializeableFont)
    {
        return serializeableFont?.FontValue;
    }
    public static implicit operator SerializableFont(System.Drawing.Font font)
    {
        return new SerializableFont(font);
    }

    public bool IsEqual(SerializableFont sf)
    {
        // Relies on Font.Equals, which compares the family, size, style and unit.
        return FontValue.Equals(sf.FontValue);
    }
}
