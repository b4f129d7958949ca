/*
 * Records, while an IFC file is imported, the things the importer could not handle, and turns them
 * into warning messages. Unsupported entities, property sets, attributes and properties go into
 * NotSupportedItems, and mapping problems go into UnknownMappingDestinations. Each kind is a small
 * class implementing IProtocolItem with an Index key, a Type tag and a field-by-field IsEqual. The
 * Add methods build an item and add it only when the collection's Contains check finds none
 * already there. ToErrorData then walks both collections and emits one warning per item, tagged
 * with the file name. Flags in IfcImportProtocolParams filter the not-supported warnings.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.Logics.Ifc
{
    public class IfcImportProtocol
    {
        /// <summary>
        /// Collection of protocol items that stores the item instances themselves rather than
        /// clones.
        /// </summary>
        public class ProtocolItemCollection : AvaCollection<IProtocolItem>
        {
            protected override AvaCollection<IProtocolItem> GetCollectionConstructor()
            {
                return new ProtocolItemCollection();
            }

            /// <summary>
            /// Returning the same instance means any copy made through the collection shares its
            /// items with the source collection.
            /// </summary>
            protected override IProtocolItem Copy(IProtocolItem item)
            {
                return item;
            }

            public ProtocolItemCollection()
                : base(true)
            { }
        }

        /// <summary>
        /// Tag that lets ToErrorData switch on the item kind before casting to the concrete class.
        /// </summary>
        public enum ProtocolItemType
        {
            Entity,
            PropertySet,
            Attribute,
            Property,
            UnknownMappingDestination,
        }

        public interface IProtocolItem : IAvaCollectionItem
        {
            ProtocolItemType Type { get; }
        }

        /// <summary>
        /// Keyed by the entity name alone.
        /// </summary>
        public class EntityProtocolItem : IProtocolItem
        {
            public string Entity = null;
            public ProtocolItemType Type
            {
                get
                {
                    return ProtocolItemType.Entity;
                }
            }

            public string Index
            {
                get
                {
                    return Entity;
                }
            }

            public bool IsEqual(IAvaCollectionItem item)
            {
                // The type test comes first, so items of a different kind are never equal, even
                // when their Entity strings match.
                if (item is EntityProtocolItem pi == false)
                    return false;
                return Entity == pi.Entity;
            }
        }

        public class PropertySetProtocolItem : IProtocolItem
        {
            public string Entity = null;
            public string PropertySet = null;
            public string Index
            {
                get
                {
                    // Joins with one bar. For example, IFCWALL and Pset_WallCommon give
                    // "IFCWALL|Pset_WallCommon".
                    return Entity + "|" + PropertySet;
                }
            }

            public ProtocolItemType Type
            {
                get
                {
                    return ProtocolItemType.PropertySet;
                }
            }

            public bool IsEqual(IAvaCollectionItem item)
            {
                if (item is PropertySetProtocolItem pi == false)
                    return false;
                return Entity == pi.Entity && PropertySet == pi.PropertySet;
            }
        }

        public class AttributeProtocolItem : IProtocolItem
        {
            public string Entity = null;
            public string Attribute = null;

            public string Index
            {
                get
                {
                    // The double bar keeps attribute keys apart from property-set keys: entity
                    // IFCWALL with attribute Name gives "IFCWALL||Name", not "IFCWALL|Name".
                    return Entity + "||" + Attribute;
                }
            }

            public ProtocolItemType Type
            {
                get
                {
                    return ProtocolItemType.Attribute;
                }
            }

            public bool IsEqual(IAvaCollectionItem item)
            {
                if (item is AttributeProtocolItem pi == false)
                    return false;
                return Entity == pi.Entity && Attribute == pi.Attribute;
            }
        }

        public class PropertyProtocolItem : IProtocolItem
        {
            public string Entity = null;
            public string PropertySet = null;
            public string Property = null;

            public string Index
            {
                get
                {
                    // Three parts joined by single bars, for example
                    // "IFCWALL|Pset_WallCommon|IsExternal".
                    return Entity + "|" + PropertySet + "|" + Property;
                }
            }

            public ProtocolItemType Type
            {
                get
                {
                    return ProtocolItemType.Property;
                }
            }

            public bool IsEqual(IAvaCollectionItem item)
            {
                if (item is PropertyProtocolItem pi == false)
                    return false;
                return Entity == pi.Entity && PropertySet == pi.PropertySet && Property == pi.Property;
            }
        }

        /// <summary>
        /// Records a mapping whose source or target could not be found. Index covers only Source
        /// and Target, but IsEqual also compares Problem. Two items with the same pair but
        /// different problems are therefore distinct, yet share an Index.
        /// </summary>
        public class UnknownMappingDestinationItem : IProtocolItem
        {
            public enum ProblemType { TargetNotFound, SourceNotFound }

            public string Source = null;
            public string Target = null;
            public ProblemType Problem;
            public string Index => Source + "|" + Target;

            public ProtocolItemType Type => ProtocolItemType.UnknownMappingDestination;

            public bool IsEqual(IAvaCollectionItem item)
            {
                if (!(item is UnknownMappingDestinationItem pi))
                    return false;
                return Source == pi.Source && Target == pi.Target && Problem == pi.Problem;
            }

            /// <summary>
            /// Returns German message text. Any enum value outside the two defined cases yields an
            /// empty string.
            /// </summary>
            public static string ProblemToString(ProblemType umdiProblem)
            {
                return umdiProblem switch
                {
                    ProblemType.TargetNotFound => "Ziel nicht gefunden",
                    ProblemType.SourceNotFound => "Quelle nicht gefunden",
                    _ => "",
                };
            }
        }

        /// <summary>
        /// Only the file-name part of this path appears in the messages.
        /// </summary>
        public string FilePath;
        public ProtocolItemCollection NotSupportedItems;
        public ProtocolItemCollection UnknownMappingDestinations;

        /// <summary>
        /// Both collections start empty, so ToErrorData on a fresh protocol returns an empty
        /// collection.
        /// </summary>
        public IfcImportProtocol(string filePath)
        {
            FilePath = filePath;
            NotSupportedItems = new ProtocolItemCollection();
            UnknownMappingDestinations = new ProtocolItemCollection();
        }

        /// <summary>
        /// Calling this repeatedly with the same entity name leaves a single item, because the
        /// Contains check skips the add.
        /// </summary>
        public void AddNotSupportedEnity(string entity)
        {
            EntityProtocolItem item = new EntityProtocolItem
            {
                Entity = entity
            };
            if (NotSupportedItems.Contains(item) == false)
                NotSupportedItems.Add(item);
        }

        public void AddNotSupportedPropertySet(string entity, string propertySet)
        {
            PropertySetProtocolItem item = new PropertySetProtocolItem
            {
                Entity = entity,
                PropertySet = propertySet
            };
            if (NotSupportedItems.Contains(item) == false)
                NotSupportedItems.Add(item);
        }

        public void AddNotSupportedAttribute(string entity, string attribute)
        {
            AttributeProtocolItem item = new AttributeProtocolItem
            {
                Entity = entity,
                Attribute = attribute
            };
            if (NotSupportedItems.Contains(item) == false)
                NotSupportedItems.Add(item);
        }

        public void AddNotSupportedProperty(string entity, string propertySet, string property)
        {
            PropertyProtocolItem item = new PropertyProtocolItem
            {
                Entity = entity,
                PropertySet = propertySet,
                Property = property
            };
            if (NotSupportedItems.Contains(item) == false)
                NotSupportedItems.Add(item);
        }

        /// <summary>
        /// Mapping problems go into their own collection, so they are deduplicated separately from
        /// not-supported items.
        /// </summary>
        public void AddUnknownMappingProblem(string source, string target, UnknownMappingDestinationItem.ProblemType problem)
        {
            UnknownMappingDestinationItem umdi = new UnknownMappingDestinationItem
            {
                Source = source,
                Target = target,
                Problem = problem
            };
            if (UnknownMappingDestinations.Contains(umdi) == false)
                UnknownMappingDestinations.Add(umdi);
        }

        public ErrorDataCollection ToErrorData(IfcImportProtocolParams iipp)
        {
            ErrorDataCollection edc = new ErrorDataCollection();

            // For example, a FilePath of C:\data\house.ifc gives "house.ifc" as the source in
            // every message.
            string fileName = System.IO.Path.GetFileName(FilePath);
            foreach (IProtocolItem item in NotSupportedItems)
            {
                // Items of type UnknownMappingDestination have no case here and produce no message
                // from this loop.
                switch (item.Type)
                {
                    case ProtocolItemType.Entity:
                        if (item is EntityProtocolItem epi && iipp.ShowEntityWarnings)
                            edc.Add(new ErrorData(fileName, ErrorType.Warning, "Nicht unterstützte IFC-Entity " + epi.Entity));
                        break;

                    case ProtocolItemType.PropertySet:
                        if (item is PropertySetProtocolItem ppsi && iipp.ShowPropertySetWarnings)
                            edc.Add(new ErrorData(fileName, ErrorType.Warning, "Nicht unterstütztes IFC-PropertySet " + ppsi.Entity + "/" + ppsi.PropertySet));
                        break;

                    case ProtocolItemType.Attribute:
                        // Attribute warnings are controlled by ShowPropertyWarnings, the same flag
                        // used for property warnings.
                        if (item is AttributeProtocolItem api && iipp.ShowPropertyWarnings)
                            edc.Add(new ErrorData(fileName, ErrorType.Warning, "Nicht unterstütztes IFC-Attribut " + api.Entity + "/" + api.Attribute));
                        break;

                    case ProtocolItemType.Property:
                        if (item is PropertyProtocolItem ppi && iipp.ShowPropertyWarnings)
                            edc.Add(new ErrorData(fileName, ErrorType.Warning, $"Nicht unterstützte IFC-Property {ppi.Entity}/{ppi.PropertySet}/{ppi.Property}"));
                        break;
                }
            }

            // Mapping problems are reported without any flag. Source A with a missing target B
            // gives "Ziel nicht gefunden (Quelle:A/ Ziel:B)".
            foreach (IProtocolItem item in UnknownMappingDestinations)
            {
                if (item is UnknownMappingDestinationItem umdi)
                    edc.Add(new ErrorData(fileName, ErrorType.Warning, $"{UnknownMappingDestinationItem.ProblemToString(umdi.Problem)} (Quelle:{umdi.Source}/ Ziel:{umdi.Target})"));
            }

            return edc;
        }
    }
}
