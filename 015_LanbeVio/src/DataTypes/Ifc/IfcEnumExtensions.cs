/*
 * Parses enumeration values read from IFC data, falling back on a correction map of known wrong
 * spellings when a value does not parse. The map is kept as a text file with one
 * "enum;wrong;parseable;" line per entry, and loading creates the file with default entries when
 * it is missing. Parse tries a direct parse first, then the map. Anything it cannot resolve is
 * reported through AvaError, and the enum's default value is returned.
 */
using LanbeVio.DataTypes.Error;
using System;
using System.IO;
using System.Linq;

namespace LanbeVio.DataTypes.Ifc
{
    public class IfcEnumExtensions
    {
        public class EnumMapItem : IAvaCollectionItem
        {
            /// <summary>
            /// Both parts are upper-cased, so map lookups ignore case; for example, enum
            /// "IfcStatusType" with value "neu" gives "IFCSTATUSTYPE|NEU".
            /// </summary>
            public string Index { get { return GetIndex(EnumName, WrongValue); } }

            public static string GetIndex(string enumName, string wrongValue)
            {
                return enumName.ToUpper() + "|" + (wrongValue ?? "").ToUpper();
            }

            public string EnumName;
            public string WrongValue;
            public string ParseableValue;

            public EnumMapItem(string saveString)
            {
                if (string.IsNullOrEmpty(saveString)) return;

                // Empty segments are dropped, which also removes the empty part left after the
                // closing semicolon of ToSaveString. A line with any part count other than three
                // leaves all fields null, so IsEmpty rejects it.
                var split = saveString.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                if (split.Length == 3)
                {
                    EnumName = split[0];
                    WrongValue = split[1];
                    ParseableValue = split[2];
                }
            }

            public EnumMapItem(EnumMapItem emi)
            {
                EnumName = emi.EnumName;
                WrongValue = emi.WrongValue;
                ParseableValue = emi.ParseableValue;
            }

            public bool IsEqual(IAvaCollectionItem item)
            {
                var emi = item as EnumMapItem;
                if (emi == null) return false;

                return EnumName == emi.EnumName && WrongValue == emi.WrongValue && ParseableValue == emi.ParseableValue;
            }

            public bool IsEmpty()
            {
                return string.IsNullOrEmpty(EnumName) || string.IsNullOrEmpty(WrongValue) || string.IsNullOrEmpty(ParseableValue);
            }

            public string ToSaveString()
            {
                return $"{EnumName};{WrongValue};{ParseableValue};";
            }
        }

        public class EnumMapItemCollection : AvaCollection<EnumMapItem>
        {
            public void Save(string filePath, AvaError ae)
            {
                try
                {
                    // Create truncates an existing file, so no bytes from the old file remain
                    // after the new content.
                    var sw = new StreamWriter(new FileStream(filePath, FileMode.Create));

                    foreach (var item in this) sw.WriteLine(item.ToSaveString());

                    sw.Close();
                }
                catch (Exception e)
                {
                    ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
                }
            }

            /// <summary>
            /// A missing file gets the defaults appended to the current items without clearing, and
            /// they are written out at once so the next load reads them from disk. An existing file
            /// replaces the current items, but Clear runs only after the file has opened. Lines
            /// that do not form a full three-part item are skipped, and errors are reported to ae
            /// rather than thrown.
            /// </summary>
            public void LoadFile(string filePath, AvaError ae)
            {
                if (!File.Exists(filePath))
                {
                    foreach (var item in InitDefault()) Add(item);

                    Save(filePath, ae);
                    return;
                }

                try
                {
                    var sr = new StreamReader(new FileStream(filePath, FileMode.Open));
                    Clear();

                    while (!sr.EndOfStream)
                    {
                        var eth = new EnumMapItem(sr.ReadLine());
                        if (!eth.IsEmpty()) Add(eth);
                    }

                    sr.Close();
                }
                catch (Exception e)
                {
                    ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
                }
            }

            public static EnumMapItemCollection InitDefault()
            {
                return new EnumMapItemCollection
                {
                    new EnumMapItem("IfcElementStatus;NEU;new"),
                    new EnumMapItem("IfcStatusType;NEU;new"),
                };
            }

            protected override AvaCollection<EnumMapItem> GetCollectionConstructor()
            {
                return new EnumMapItemCollection();
            }

            protected override EnumMapItem Copy(EnumMapItem item)
            {
                return new EnumMapItem(item);
            }

            public EnumMapItemCollection() : base(true) { }
        }

        public EnumMapItemCollection CorrectionMap;

        public IfcEnumExtensions()
        {
            CorrectionMap = new EnumMapItemCollection();
        }

        /// <summary>
        /// The map file lies under Globals.Path3dMassen. The parameterless constructor leaves the
        /// map empty, so Parse then relies on direct parsing alone.
        /// </summary>
        public IfcEnumExtensions(AvaError ae)
        {
            string s = Path.Combine(Globals.Path3dMassen, "enums.ifcExt");
            CorrectionMap = new EnumMapItemCollection();
            CorrectionMap.LoadFile(s, ae);
        }

        public T Parse<T>(string value, AvaError ae) where T : struct
        {
            T t;
            // A direct case-insensitive parse of a single value wins, so the correction map is
            // looked up only for values that do not parse. A comma-separated list is not parsed
            // here, as Enum.TryParse would OR its members into another value.
            if (value?.Contains(',') != true && Enum.TryParse(value, true, out t)) return t;

            var enumName = typeof(T).Name;
            // If T is named IfcElementStatus and "neu" does not parse directly, the key becomes
            // "IFCELEMENTSTATUS|NEU". The default map holds that key, so its "new" is parsed
            // instead.
            var itemString = EnumMapItem.GetIndex(enumName, value);

            // A null value skips this branch as well as the direct parse, and reaches the map
            // lookup with an empty wrong value.
            if (value?.Contains(',') == true)
            {
                // Flag Fehler
                ae.OnError("Unterschiedliche Enumerationen",
                    ErrorType.Warning,
                    "Typ {1} hat die Werte {0}",
                    value, enumName);
                T ts;
                // For a comma-separated value, a member named None is returned if T has one;
                // otherwise the warning is followed by the error below.
                if (Enum.TryParse("None", true, out ts)) return ts;
            }
            else
            {
                T tc;

                if (CorrectionMap.Contains(itemString) && Enum.TryParse(CorrectionMap[itemString].ParseableValue, true, out tc))
                    return tc;
            }

            // Reached when nothing matched. Callers receive default(T), the enum's zero value, and
            // only the reported error tells it apart from a genuine zero member.
            ae.OnError("Ungültige Enumeration", ErrorType.Error, "Wert {0} ist im Typ {1} unbekannt", value, enumName);
            return default(T);
        }
    }
}
