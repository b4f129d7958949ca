/*
 * Describes one importable property: its name, display texts, value type, stacking mode, optional
 * Massencode, enum type and the property set it belongs to. The three constructors cover a
 * property found in the input but not known, an enum-typed property and a known typed property.
 * They leave different fields unset. All fields are public and can be changed afterwards, and
 * ToString gives only Name.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc;

namespace LanbeVio.Logics.Ifc.Import;

public class PropertyDefinition
{
    public string Name;
    public string DisplayText;
    public string DisplayTextOriginal;
    public AvaElementProperty.PropertyType Type;
    public PropertyStackMode StackMode;
    public Massencode MCode;
    public Type EnumType;
    public bool PropertyIsUnknown;
    public bool PropertySetIsUnknown;
    public string PropertySet;

    /// <summary>
    /// For a property that is not known: it is typed String, stacked as List and marked unknown,
    /// and the caller decides whether its set is unknown too. EnumType is left null.
    /// </summary>
    public PropertyDefinition(string name, bool isSetUnknown, string propertySet = "")
    {
        Name = name;
        DisplayText = name;
        DisplayTextOriginal = name;
        Type = AvaElementProperty.PropertyType.String;
        MCode = null;
        StackMode = PropertyStackMode.List;
        PropertyIsUnknown = true;
        PropertySetIsUnknown = isSetUnknown;
        PropertySet = propertySet;
    }

    /// <summary>
    /// Enum property: the type is fixed to Enum and the given Type is stored as EnumType. The two
    /// unknown flags keep their default false, and PropertySet stays null rather than "".
    /// </summary>
    public PropertyDefinition(string name, string designation, Type type)
    {
        Name = name;
        DisplayText = designation;
        DisplayTextOriginal = name;
        Type = AvaElementProperty.PropertyType.Enum;
        EnumType = type;
        MCode = null;
        StackMode = PropertyStackMode.List;
    }


    /// <summary>
    /// With the default stackMode None, the mode is chosen from the type: Number or DecimalNumber
    /// gives Add, and every other type gives List. For example, DecimalNumber with no stackMode
    /// gives Add, while String gives List. Any stackMode other than None is kept as passed.
    /// PropertySet stays null and the unknown flags stay false.
    /// </summary>
    public PropertyDefinition(string name, string designation, AvaElementProperty.PropertyType type = AvaElementProperty.PropertyType.String, Massencode massencode = null, PropertyStackMode stackMode = PropertyStackMode.None)
    {
        Name = name;
        DisplayText = designation;
        DisplayTextOriginal = name;
        Type = type;
        MCode = massencode;
        StackMode = stackMode;
        if (StackMode == PropertyStackMode.None)
        {
            StackMode = PropertyStackMode.List;
            if (type == AvaElementProperty.PropertyType.DecimalNumber || type == AvaElementProperty.PropertyType.Number)
            {
                StackMode = PropertyStackMode.Add;
            }
        }
    }

    /// <summary>
    /// Only the technical name is returned, not DisplayText.
    /// </summary>
    public override string ToString()
    {
        return Name;
    }
}
