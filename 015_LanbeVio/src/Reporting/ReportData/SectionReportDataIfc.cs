/*
 * Turns IFC import and IFC reference-comparison results into report sections. The two classes
 * share one pattern: build a SectionData with a title, a header row and rows of TextContent, add
 * it to Sections, and then add a matching list of column widths to LayoutSection.ColumnInfo, so
 * the two lists grow in step. The import protocol yields up to two sections. Each compared file in
 * a reference comparison yields up to four sections.
 */
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Ifc;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.Reporting.Layout;
using static LanbeVio.Logics.Ifc.IfcImportProtocol;

namespace LanbeVio.Reporting.ReportData
{
    /// <summary>
    /// Builds the import-protocol report from the unsupported items and unknown mapping
    /// destinations of an IfcImportProtocol, with the visibility of unsupported items filtered by
    /// the flags in IfcImportProtocolParams.
    /// </summary>
    public class SectionReportDataIfcImportProtocol : SectionReportData
    {
        public SectionReportDataIfcImportProtocol(
            DataControl dc,
            ProjectConfig pConfig,
            IfcImportProtocol protocol,
            IfcImportProtocolParams protocolParams,
            AvaError ae
        )
            : base(dc, "IFC-Importprotokoll", new DruckParamsSections(), pConfig.HeaderFooter, ae)
        {
            // With no unsupported items this block is skipped entirely, so no empty section is
            // ever built for them.
            if (protocol.NotSupportedItems.Count > 0)
            {
                // Each protocol item becomes a four-cell row of entity, property set, property or
                // attribute, and note. The item becomes null when its Show flag is off or when its
                // Type does not match its concrete class. OfType<List<TextContent>> then drops
                // every null. For example, three property items with ShowPropertyWarnings false
                // and one entity item with ShowEntityWarnings true leave exactly one row.
                var IfcNotSupportedProtocol = new SectionData
                {
                    Title = "Nicht unterstützte Datentypen",
                    HeaderRow = ["Entity", "PropertySet", "Property", "Hinweis"],
                    ColumnContent =
                    [
                        .. protocol
                            .NotSupportedItems.Select<IProtocolItem, List<TextContent>?>(i =>
                                i.Type switch
                                {
                                    ProtocolItemType.Entity when i is EntityProtocolItem c =>
                                        protocolParams.ShowEntityWarnings
                                            ? [
                                                new(c.Entity),
                                                new(string.Empty),
                                                new(string.Empty),
                                                new("Entity nicht unterstützt"),
                                            ]
                                            : null,
                                    ProtocolItemType.PropertySet when i is PropertySetProtocolItem c =>
                                        protocolParams.ShowPropertySetWarnings
                                            ? [
                                                new(c.Entity),
                                                new(c.PropertySet),
                                                new(string.Empty),
                                                new("PropertySet nicht unterstützt"),
                                            ]
                                            : null,
                                    ProtocolItemType.Attribute when i is AttributeProtocolItem c =>
                                        protocolParams.ShowPropertyWarnings
                                            ? [
                                                new(c.Entity),
                                                new(string.Empty),
                                                new(c.Attribute),
                                                new("Attribute nicht unterstützt"),
                                            ]
                                            : null,
                                    ProtocolItemType.Property when i is PropertyProtocolItem c =>
                                        protocolParams.ShowPropertyWarnings
                                            ? [
                                                new(c.Entity),
                                                new(c.PropertySet),
                                                new(c.Property),
                                                new("Property nicht unterstützt"),
                                            ]
                                            : null,
                                    _ => null,
                                }
                            )
                            .OfType<List<TextContent>>(),
                    ],
                };

                // Rows can all be filtered out even when the source list was non-empty, so the
                // section and its widths are added only if at least one row survived.
                if (IfcNotSupportedProtocol.ColumnContent.Count > 0)
                {
                    Sections.Add(IfcNotSupportedProtocol);
                    // Four equal widths of 50, one per header column.
                    LayoutSection.ColumnInfo.Add([
                        new(50),
                        new(50),
                        new(50),
                        new(50),
                    ]);
                }
            }

            // This block checks only the count of the source list, not the count of rows left
            // after filtering.
            if (protocol.UnknownMappingDestinations.Count > 0)
            {
                // Only items whose Type is UnknownMappingDestination and whose class is
                // UnknownMappingDestinationItem produce a source, target and problem row. Any
                // other item becomes null and is dropped by OfType.
                var IfcUnknownMappingProtocol = new SectionData
                {
                    Title = "Fehlerhafte Mappings",
                    HeaderRow = ["Quelle", "Ziel", "Hinweis"],
                    ColumnContent =
                    [
                        .. protocol
                            .UnknownMappingDestinations.Where(i =>
                                i.Type == ProtocolItemType.UnknownMappingDestination
                            )
                            .Select<IProtocolItem, List<TextContent>?>(i =>
                                i is not UnknownMappingDestinationItem c
                                    ? null
                                    : [
                                        new(c.Source),
                                        new(c.Target),
                                        new(
                                            UnknownMappingDestinationItem.ProblemToString(c.Problem)
                                        ),
                                    ]
                            )
                            .OfType<List<TextContent>>(),
                    ],
                };

                // This section is added whenever the source list is non-empty, even if filtering
                // left no rows.
                Sections.Add(IfcUnknownMappingProtocol);
                LayoutSection.ColumnInfo.Add([
                    new(50),
                    new(50),
                    new(50),
                ]);
            }
        }
    }

    /// <summary>
    /// Builds the reference-comparison report by walking the collection of per-file comparison
    /// results and emitting sections for new, removed and changed references, plus a marker section
    /// when a file shows no change.
    /// </summary>
    public class SectionReportDataIfcReference : SectionReportData
    {
        public SectionReportDataIfcReference(
            DataControl dc,
            ProjectConfig pConfig,
            LanbeVio.DataTypes.Ifc.IfcFileProcessedCompareResultCollection ifhcrCol,
            AvaError ae
        )
            : base(dc, "IFC-Referenzvergleich", new DruckParamsSections(), pConfig.HeaderFooter, ae)
        {
            // Sections are appended per comparison result in a fixed order of new, removed,
            // changed, then no-change, so multiple files produce consecutive groups of sections.
            foreach (var ifcpcr in ifhcrCol)
            {
                if (ifcpcr.NewLinks.Count > 0)
                {
                    // One row per new link, holding its absolute reference and its category
                    // rendered with ToString.
                    var newFileLinks = new SectionData
                    {
                        Title = "Neue Referenzen",
                        HeaderRow =
                        [
                            "Referenz",
                            "Kategorie",
                        ],
                        ColumnContent =
                        [
                            .. ifcpcr.NewLinks.Select(i => new List<TextContent>
                            {
                                new(i.AbsoluteReference),
                                new(i.Category.ToString()),
                            })
                        ],
                    };
                    Sections.Add(newFileLinks);
                    // The reference column gets 70 and the category column gets 30.
                    LayoutSection.ColumnInfo.Add([
                        new(70),
                        new(30),
                    ]);
                }

                if (ifcpcr.RemovedLinks.Count > 0)
                {
                    // Same layout as the new-links section, built from RemovedLinks.
                    var removedFileLinks = new SectionData
                    {
                        Title = "Entfernte Referenzen",
                        HeaderRow =
                        [
                            "Referenz",
                            "Kategorie",
                        ],
                        ColumnContent =
                        [
                            .. ifcpcr.RemovedLinks.Select(i => new List<TextContent>
                            {
                                new(i.AbsoluteReference),
                                new(i.Category.ToString()),
                            }),
                        ],
                    };
                    Sections.Add(removedFileLinks);
                    LayoutSection.ColumnInfo.Add([
                        new(70),
                        new(30),
                    ]);
                }

                if (ifcpcr.ChangedReferences.Count > 0)
                {
                    // The rows start empty and are filled below from the element-level link
                    // dictionaries.
                    var changedReferences = new SectionData
                    {
                        Title = "Geänderte Referenzen",
                        HeaderRow =
                        [
                            "Referenz",
                            "Kategorie",
                            "Element",
                            "Aktion",
                        ],
                        ColumnContent = [],
                    };
                    foreach (var cr in ifcpcr.ChangedReferences)
                    {
                        // Each changed reference must contain at least one '|'. The part before it
                        // is used as identifier and the part after it as category. For example,
                        // "A|B" gives identifier "A" and category "B". A string without '|' makes
                        // Split return one element, and index 1 then throws an
                        // IndexOutOfRangeException.
                        var identifier = cr.Split('|')[0];
                        var category = cr.Split('|')[1];
                        // Both dictionaries are keyed by the full unsplit string. A changed
                        // reference found in neither dictionary adds no rows.
                        if (ifcpcr.RemovedElementLinks.TryGetValue(cr, out var removedCollection))
                        {
                            foreach (var link in removedCollection)
                            {
                                // Cells are written as category, identifier, element id and
                                // action, and removed element links are listed before added ones
                                // for the same reference.
                                changedReferences.ColumnContent.Add([
                                    new(category),
                                    new(identifier),
                                    new(link.ElementId.ToString()),
                                    new("ENTFERNT"),
                                ]);
                            }
                        }

                        // Checked independently of the removed lookup, so one reference can
                        // contribute both ENTFERNT and HINZUGEFÜGT rows.
                        if (ifcpcr.NewElementLinks.TryGetValue(cr, out var newCollection))
                        {
                            foreach (var link in newCollection)
                            {
                                changedReferences.ColumnContent.Add([
                                    new(category),
                                    new(identifier),
                                    new(link.ElementId.ToString()),
                                    new("HINZUGEFÜGT"),
                                ]);
                            }
                        }
                    }

                    Sections.Add(changedReferences);
                    // Four widths for the four cells of each changed-reference row.
                    LayoutSection.ColumnInfo.Add([
                        new(50),
                        new(30),
                        new(70),
                        new(25),
                    ]);
                }

                // Only a value of exactly true adds the title-only section. No column-width list
                // is added for it.
                if (ifcpcr.NoChange == true)
                {
                    Sections.Add(
                        new SectionData { Title = "Keine Unterschiede in der IFC - Elementstruktur!" }
                    );
                }
            }
        }
    }
}
