/*
 * Holds one named property value for an element and merges the values of several parts into it.
 * SetValue replaces the value and starts a new component list. AddValue merges each further part
 * according to StackMode. Value turns the stored object back into text. ValueObject is the shared
 * state: null when unset, then a single int, decimal, bool, logical or string, and it becomes a
 * List of ints, decimals or strings once AddValue merges a second part outside Add mode.
 * Constructors that take a category copy display names, code and enum type from that category's
 * definitions when the name is known there.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace LanbeVio.DataTypes.Ifc
{
    public class AvaElementProperty : IAvaCollectionItem, IAvaSortOrder, IfcPropertyInfo
    {

        public enum PropertyType
        {
            Number = 0,
            DecimalNumber = 1,
            String = 2,
            Enum = 3,
            Bool = 4,
            Logical = 5,
            // a free-text property that the user names himself
            comment = 6
        }
        public string IfcName { get; set; }
        public string IfcPropertySet { get; set; }
        public string IfcDataType { get; set; }

        /// <summary>
        /// Joins set and name with a bar, e.g. set "Pset_A" and name "Width" give "Pset_A|Width";
        /// PropertyName strips the same kind of prefix from Name.
        /// </summary>
        public string IfcIndex => IfcPropertySet + "|" + IfcName;
        public string IfcValue => Value;

        public int Id;
        public string Name;
        public string DisplayName;
        public string DisplayNameOriginal;
        public string Description;
        public Massencode Code;
        public string EnumTypeName;
        public PropertyType Type;

        public bool PropertyIsUnknown;
        public bool PropertySetIsUnknown;

        public ElementPropertyComponentCollection Components;

        public PropertyStackMode StackMode;
        /// <summary>
        /// Null means unset (see IsSet), and the object's runtime type, not only Type, decides how
        /// Value and DecimalValue read it.
        /// </summary>
        public object ValueObject;

        public bool IsSet => ValueObject != null;

        public string Value
        {
            get
            {
                if (ValueObject == null)
                {
                    return "";
                }

                // Strings and string lists are returned before Type is checked, so Enum, comment
                // and String values are rendered here, as are numbers kept as text.
                if (ValueObject is string s)
                {
                    return s;
                }

                if (ValueObject is List<string> sl)
                {
                    return StringListToString(sl);
                }

                // Only non-string objects get this far; Enum and comment types that hold something
                // other than text render as an empty string.
                switch (Type)
                {
                    case PropertyType.Number:
                        if (ValueObject is List<int> lo)
                        {
                            return IntListToString(lo);
                        }
                        return ((int)ValueObject).ToString();

                    case PropertyType.DecimalNumber:
                        if (ValueObject is List<decimal> lod)
                        {
                            return DecimalListToString(lod);
                        }
                        return ConvertUtils.DecimalToString((decimal)ValueObject, NumberFormatParams.DefaultMengenParams(), 6);

                    case PropertyType.Logical:
                        return ValueObject.ToString();

                    case PropertyType.Bool:
                        // bool.ToString gives "True" or "False"; lowering gives "true" or "false",
                        // which bool.TryParse in SetValue reads back.
                        return ValueObject.ToString()?.ToLower();

                    default:
                        return "";
                }
            }
        }

        public string PropertyName
        {
            get
            {
                // Null or empty names come back unchanged. A name without a bar, or whose only bar
                // is its last character, is returned whole: "Set|Width" gives "Width" but "Width|"
                // stays "Width|".
                if (string.IsNullOrEmpty(Name)) {return Name; }
                int separatorIndex = Name.IndexOf('|');
                if (separatorIndex < 0 || separatorIndex >= Name.Length - 1) { return Name; }
                return Name.Substring(separatorIndex + 1);
            }
        }

        /// <summary>
        /// Average and Add collapse the parts into one number. In any other mode, parts that are
        /// all equal show as one value, and differing parts are formatted one by one and counted by
        /// StringListToString.
        /// </summary>
        private string DecimalListToString(List<decimal> dl)
        {
            var nfp = NumberFormatParams.DefaultMengenParams();
            if (StackMode == PropertyStackMode.Average)
            {
                return ConvertUtils.DecimalToString(dl.Average(), nfp, 6);
            }
            if (StackMode == PropertyStackMode.Add)
            {
                return ConvertUtils.DecimalToString(dl.Sum(), nfp, 6);
            }
            if (dl.Distinct().Count() == 1)
            {
                return ConvertUtils.DecimalToString(dl.First(), nfp, 6);
            }
            return StringListToString(dl.Select(x => ConvertUtils.DecimalToString(x, nfp, 6)).ToList());
        }

        private string IntListToString(List<int> il)
        {
            var nfp = NumberFormatParams.DefaultMengenParams();
            if (StackMode == PropertyStackMode.Average)
            {
                // Average of ints is a double and the cast truncates it, so parts 1 and 2 average
                // to 1.5 and show as 1.
                return ConvertUtils.DecimalToString((int)il.Average(), nfp, 6);
            }
            if (StackMode == PropertyStackMode.Add)
            {
                return ConvertUtils.DecimalToString(il.Sum(), nfp, 6);
            }
            if (il.Distinct().Count() == 1)
            {
                return ConvertUtils.DecimalToString(il.First(), nfp, 6);
            }

            return StringListToString(il.Select(x => ConvertUtils.DecimalToString(x, nfp, 6)).ToList());
        }
        public decimal DecimalValue
        {
            get
            {
                // Unset, non-numeric types and lists all give a number without throwing: a list
                // gives its first part, and a failed cast is caught and yields 0.
                if (!IsSet)
                {
                    return 0;
                }
                try
                {
                    switch (Type)
                    {
                        case PropertyType.Number:
                            if (ValueObject is List<int> lo)
                            {
                                return lo[0];
                            }
                            return (int)ValueObject;

                        case PropertyType.DecimalNumber:
                            if (ValueObject is List<decimal> lod)
                            {
                                return lod[0];
                            }
                            return (decimal)ValueObject;

                        default:
                            return 0;
                    }
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Counts equal strings so that repeats show once with their count. Parts "A", "B", "A"
        /// give "A (2)" and "B" joined by a comma. A list with one distinct value gives that value,
        /// and an empty list gives null.
        /// </summary>
        private static string StringListToString(List<string> sl)
        {
            var stringcounts = new Dictionary<string, int>();
            foreach (var s in sl)
            {
                if (stringcounts.TryGetValue(s, out int count))
                {
                    stringcounts[s] = count + 1;
                }
                else
                {
                    stringcounts.Add(s, 1);
                }
            }
            var sb = new StringBuilder();
            if(stringcounts.Count <= 1)
            {
                return sl.FirstOrDefault();
            }
            foreach(var sc in stringcounts)
            {
                if(sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(sc.Value == 1 ? sc.Key : $"{sc.Key} ({sc.Value})");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Sets both IfcName and Name to the given name and gives every instance its own component
        /// list, which SetValue and AddValue append to.
        /// </summary>
        private AvaElementProperty(int id, string name, string set, PropertyType type, object valueObject)
        {
            this.Id = id;
            this.IfcName = name;
            this.Name = name;
            this.IfcPropertySet = set;
            this.Type = type;
            this.ValueObject = valueObject;
            this.Components = new ElementPropertyComponentCollection();
        }

        /// <summary>
        /// The value starts unset. The empty set passed to the base constructor is replaced by
        /// pd.PropertySet below.
        /// </summary>
        public AvaElementProperty(int id, Logics.Ifc.Import.PropertyDefinition pd)
            : this(id, pd.Name, "", pd.Type, null)
        {
            this.Id = id;
            this.DisplayName = pd.DisplayText;
            this.DisplayNameOriginal = pd.DisplayTextOriginal;
            this.Code = pd.MCode;
            this.EnumTypeName = pd.EnumType?.AssemblyQualifiedName;
            this.StackMode = pd.StackMode;
            this.PropertyIsUnknown = pd.PropertyIsUnknown;
            this.PropertySetIsUnknown = pd.PropertySetIsUnknown;
            this.IfcName = pd.Name;
            this.IfcPropertySet = pd.PropertySet;
            this.Components = new ElementPropertyComponentCollection();
        }

        /// <summary>
        /// ValueObject is passed as the same reference, so a List value is shared between the copy
        /// and the original, and AddValue on either one appends to both. Components go through
        /// ItemCopy instead.
        /// </summary>
        public AvaElementProperty(AvaElementProperty ip): this(ip.Id, ip.Name, ip.IfcPropertySet, ip.Type, ip.ValueObject)
        {
            this.Id = ip.Id;
            this.DisplayName = ip.DisplayName;
            this.DisplayNameOriginal = ip.DisplayNameOriginal;
            this.Code = ip.Code;
            this.EnumTypeName = ip.EnumTypeName;
            this.StackMode = ip.StackMode;
            this.IfcName = ip.IfcName;
            this.IfcPropertySet = ip.IfcPropertySet;
            this.IfcDataType = ip.IfcDataType;
            this.PropertyIsUnknown = ip.PropertyIsUnknown;
            this.PropertySetIsUnknown = ip.PropertySetIsUnknown;
            this.Components = (ElementPropertyComponentCollection)ip.Components.ItemCopy();
        }

        /// <summary>
        /// A definition that names an enum type turns the property into Enum; Value still returns
        /// the stored string because strings are returned before Type is checked.
        /// </summary>
        public AvaElementProperty(int id, string name, string valueObject, ElementCategory cat) : this(id, name, "", PropertyType.String, valueObject)
        {

            InitDefaultDefinitionValues(name, cat);

            if (!string.IsNullOrEmpty(EnumTypeName)) { Type = PropertyType.Enum; }
        }

        public AvaElementProperty(int id, string name, decimal valueObject, ElementCategory cat) : this(id, name, "", PropertyType.DecimalNumber, valueObject)
        {

            InitDefaultDefinitionValues(name, cat);

        }

        public AvaElementProperty(int id, string name, int valueObject, ElementCategory cat) : this(id, name, "", PropertyType.Number, valueObject)
        {

            InitDefaultDefinitionValues(name, cat);

        }
        public AvaElementProperty(int id, string name, bool valueObject, ElementCategory cat) : this(id, name, "", PropertyType.Bool, valueObject)
        {

            InitDefaultDefinitionValues(name, cat);
        }
        public AvaElementProperty(int id, string name, DalneTra.Core.IfcTransfer.LogicalEnum valueObject, ElementCategory cat) : this(id, name, "", PropertyType.Logical, valueObject)
        {
            InitDefaultDefinitionValues(name, cat);
        }

        /// <summary>
        /// If the category has no content constructor, the display names stay null and ToString
        /// falls back to Name. An unknown name uses itself as both display names and leaves Code
        /// and EnumTypeName unset.
        /// </summary>
        private void InitDefaultDefinitionValues(string name, ElementCategory cat)
        {

            var ic = UnitedIfcContent.GetIfcContentConstructor(cat);
            if (ic == null) { return; }

            if (ic.Properties.Contains(name))
            {
                var property = ic.Properties[name];
                this.DisplayNameOriginal = property.DisplayNameOriginal;
                this.DisplayName = property.DisplayName;
                this.Code = property.Code;
                this.EnumTypeName = property.EnumTypeName;
            }
            else
            {
                this.DisplayName = name;
                this.DisplayNameOriginal = name;
            }
        }

        public void SetValue(string value, string name, Guid ifcGuid, bool allowUpdateEmptyValue = false, bool notSetIfZeroOrEmpty = false, decimal factor = 1)
        {
            // Blank or whitespace text changes the value only when allowUpdateEmptyValue is true,
            // and it leaves Components untouched either way. Non-blank text resets Components, so
            // the part added at the end becomes the only component.
            if (string.IsNullOrEmpty(value) || value.Trim().Length == 0)
            {
                if (allowUpdateEmptyValue)
                {
                    ValueObject = null;
                }
                return;
            }
            else
            {
                Components = new ElementPropertyComponentCollection();
            }

            switch (Type)
            {
                case PropertyType.Number:
                    int intValue = ConvertUtils.StringToInt(value);

                    // The factor is applied after parsing and the cast truncates: "3" with factor
                    // 0.5 gives 1.5 and stores 1.
                    intValue = (int)((decimal)intValue * factor);

                    // Zero does not overwrite an existing value unless allowUpdateEmptyValue is
                    // true, and notSetIfZeroOrEmpty then clears it even when allowUpdateEmptyValue
                    // is true.
                    if (intValue != 0 || allowUpdateEmptyValue)
                    {
                        ValueObject = intValue;
                    }
                    if (intValue == 0 && notSetIfZeroOrEmpty)
                    {
                        ValueObject = null;
                    }
                    break;

                case PropertyType.DecimalNumber:
                    decimal decimalValue = ConvertUtils.StringToDecimalInternal(value);
                    decimalValue *= factor;
                    if (decimalValue != 0 || allowUpdateEmptyValue)
                    {
                        ValueObject = decimalValue;
                    }
                    if (decimalValue == 0 && notSetIfZeroOrEmpty)
                    {
                        ValueObject = null;
                    }
                    break;

                case PropertyType.Bool:
                    if (string.IsNullOrEmpty(value))
                    {
                        ValueObject = false;
                    }
                    else
                    {
                        bool parsed, boolValue;
                        // Text that bool.TryParse rejects, such as "yes", stores false.
                        parsed = bool.TryParse(value, out boolValue);
                        ValueObject = parsed && boolValue;
                    }
                    break;
                case PropertyType.Logical:
                    // Unparsable text becomes Undefined, which, like zero above, replaces the
                    // value only when allowUpdateEmptyValue is true.
                    if (!Enum.TryParse(value, out DalneTra.Core.IfcTransfer.LogicalEnum logicalValue))
                    {
                        logicalValue = DalneTra.Core.IfcTransfer.LogicalEnum.Undefined;
                    }
                    if (logicalValue != DalneTra.Core.IfcTransfer.LogicalEnum.Undefined || allowUpdateEmptyValue)
                    {
                        ValueObject = logicalValue;
                    }

                    break;

                default:
                    if ((string.IsNullOrWhiteSpace(ValueObject as string) && string.IsNullOrEmpty(value)) && notSetIfZeroOrEmpty)
                    {
                        ValueObject = null;
                    }
                    else
                    {
                        ValueObject = value;
                    }
                    break;
            }

            // The component keeps the raw text before any factor, together with the part's name
            // and guid.
            this.Components.Add(new ElementPropertyComponent { Name = name, IfcGuid = ifcGuid, Value = value });
        }

        public void AddValue(string value, string name, Guid elementId, decimal factor = 1)
        {
            if (this.ValueObject == null)
            {
                // The first part goes through SetValue with allowUpdateEmptyValue, so a zero or
                // Undefined first part is stored instead of ignored.
                this.SetValue(value, name, elementId, true, false, factor);
                return;
            }

            switch (this.Type)
            {
                case AvaElementProperty.PropertyType.Number:
                    var intPart = (int)((decimal)LanbeVio.Logics.ConvertUtils.StringToInt(value) * factor);
                    // Add keeps one running total. In any other mode every part is kept in a list,
                    // and Average or other rendering happens later in IntListToString.
                    if (this.StackMode == PropertyStackMode.Add)
                    {
                        this.ValueObject = (int)this.ValueObject + intPart;
                    }
                    else if (this.ValueObject is List<int> il)
                    { il.Add(intPart); }
                    else
                    {
                        // The first stored value is reparsed from its text to start the list;
                        // later parts are appended to that list.
                        var firstValue = LanbeVio.Logics.ConvertUtils.StringToInt(this.ValueObject.ToString());
                        this.ValueObject = new List<int> { firstValue, intPart };
                    }
                    break;
                case AvaElementProperty.PropertyType.DecimalNumber:
                    var decimalPart = LanbeVio.Logics.ConvertUtils.StringToDecimalInternal(value) * factor;
                    if (this.StackMode == PropertyStackMode.Add)
                    {
                        this.ValueObject = (decimal)this.ValueObject + decimalPart;
                    }
                    else if (this.ValueObject is List<decimal> dl)
                    {
                        dl.Add(decimalPart);
                    }
                    else
                    {
                        var firstValue = LanbeVio.Logics.ConvertUtils.StringToDecimalInternal(this.ValueObject.ToString());
                        this.ValueObject = new List<decimal> { firstValue, decimalPart };
                    }

                    break;
                case AvaElementProperty.PropertyType.Bool:
                    // Bool values combine as a logical AND, so one false part makes the whole
                    // false. Text that is not a boolean counts as false.
                    this.ValueObject = !string.IsNullOrEmpty(value) && bool.TryParse(value, out bool bpart) && bpart && (bool)this.ValueObject;
                    break;
                // Logical parts do not combine; the last part replaces the value, and unparsable
                // text becomes Undefined.
                case AvaElementProperty.PropertyType.Logical:
                    if (!Enum.TryParse(value, out DalneTra.Core.IfcTransfer.LogicalEnum ltmp))
                    {
                        ltmp = DalneTra.Core.IfcTransfer.LogicalEnum.Undefined;
                    }
                    this.ValueObject = ltmp;
                    break;
                default:
                    // The check uses the rendered text, so a current value that shows as empty is
                    // replaced instead of listed. Repeated texts stay in the list and are counted
                    // when rendered.
                    if (!string.IsNullOrEmpty(this.Value))
                    {
                        if (this.ValueObject is List<string> sl) { sl.Add(value); }
                        else
                        {
                            string old = (string)this.ValueObject;
                            this.ValueObject = new List<string> { old, value };
                        }
                    }
                    else
                    {
                        this.ValueObject = value;
                    }
                    break;
            }
            // The Id is the number of components already present, so the part after the first one
            // gets 1.
            this.Components.Add(new ElementPropertyComponent { Id = this.Components.Count, Name = name, IfcGuid = elementId, Value = value });
        }

        public string Index => Name;

        /// <summary>
        /// Pads the Id to four digits, e.g. 7 gives "0007", so text order matches number order up
        /// to 9999; larger ids are not cut.
        /// </summary>
        public string AlternativeSortOrder => Id.ToString("0000");

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not AvaElementProperty ep) { return false; }
            // Compares rendered text, so a Number 5 and a String "5" with the same Name count as
            // equal.
            return Name == ep.Name && Value == ep.Value;
        }

        public override string ToString()
        {
            return DisplayNameOriginal ?? Name;
        }

        
    }
}
