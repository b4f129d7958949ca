/*
 * Writes element data as XML in three forms. A definition file lists each element's name, folder,
 * book number and category, then IFC import setting names and formula templates. A per-element
 * file holds every entry that shares one name and folder. An "Elemente" block is written into a
 * project document through a writer the caller supplies. The two file writers build their own
 * saver on a path and report any exception to the AvaError as fatal instead of throwing. All three
 * forms send each element through WriteElementeDictionaryValue, and the version attribute goes
 * from 1.0 to 1.1 when stair content is present.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Internal.Texts;
using LanbeVio.Logics;
using LanbeVio.Logics.Ifc.Import;
using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace LanbeVio.FileOperations.Internal.Elements;

public class ElementsSaver : XmlSaver
{
    /// <summary>
    /// True when the element's own category is Stair or its IFC content's category is Stair. A null
    /// IfcContent makes the second test false rather than throwing.
    /// </summary>
    internal static bool RequiresStairVersion(Element element)
        => element.Category == ElementCategory.Stair
           || element.IfcContent?.Category == ElementCategory.Stair;

    /// <summary>
    /// Private, so instances come only from the static writers in this class, which pass a path and
    /// a null writer to the base.
    /// </summary>
    private ElementsSaver(string path, XmlWriter writer) : base(path, writer) { }

    #region Elementedatei

    /// <summary>
    /// Elementeverzeichnis,  Elementedatei
    /// Element muss kompletten Pfad enthalten.
    /// </summary>
    public static void WriteElementDefinition(string filePath, ElementManager em, AvaError ae)
        => WriteElementDefinition(filePath, em, ae, null);

    /// <summary>
    /// When elements is non-null it replaces em.Elements for both the version test and the element
    /// loop, so the two always see the same set.
    /// </summary>
    public static void WriteElementDefinition(string filePath, ElementManager em, AvaError ae, ElementCollection elements)
    {
        try
        {
            using var writer = new ElementsSaver(filePath, null);
            writer.WriteStartDocument();
            // The version test also counts stair formula templates. For example, no stair elements
            // plus one ElementFormulaTemplate with category Stair still gives "1.1". Templates of
            // any other type are ignored here.
            var requiresStairVersion = (elements ?? em.Elements).Any(RequiresStairVersion)
                                       || em.FormulaTemplates.OfType<ElementFormulaTemplate>().Any(f => f.Category == ElementCategory.Stair);
            writer.WriteStartElementWithProgramVersion("SYDANIX-AVA-ElementDefinition", "Version",
                requiresStairVersion ? "1.1" : "1.0");
            foreach (var el in elements ?? em.Elements)
            {
                writer.WriteStartElement("Element");
                writer.WriteString("Name", el.Name);
                writer.WriteString("Folder", el.Folder);
                writer.WriteString("Leistungsbuch", el.Leistungsbuch != null ? el.Leistungsbuch.Nummer : "");
                writer.WriteString("Category", el.Category.Name);
                writer.WriteEndElement();
            }
            // Each rule file contributes one IfcImportSetting holding only its name, placed
            // directly under the root after all Element entries.
            foreach (var rul in em.AvaRulFiles) writer.WriteString("IfcImportSetting", rul.Name);

            // The check is on the whole collection. If it holds only non-ElementFormulaTemplate
            // entries, an empty FormulaTemplates element is still written, because the loop skips
            // every entry.
            if (em.FormulaTemplates.Count > 0)
            {
                writer.WriteStartElement("FormulaTemplates");
                foreach (var ef in em.FormulaTemplates)
                {
                    if (ef is not ElementFormulaTemplate template) continue;

                    writer.WriteStartElement("FormulaTemplate");
                    writer.WriteString("Category", template.Category.Name);
                    // GetWriter supplies the underlying XmlWriter so the static formula helper
                    // shared with element formulas can be reused.
                    WriteFormulaContent(writer.GetWriter(), template);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            // Closes the root element opened by WriteStartElementWithProgramVersion.
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }
        catch (Exception e)
        {
            // Any exception, including one raised while opening the file, is reported as fatal for
            // this path and not rethrown.
            ae.OnErrorFile(filePath, ErrorType.Fatal, e.Message);
        }
    }

    #endregion

    #region einzelne Elementedatei

    public static void WriteGlobalElementFile(
        DataControl dc,
        Element el,
        AvaError ae) =>
        WriteGlobalElementFile(dc, el, ae, null, null);

    /// <summary>
    /// A non-null stagedPath replaces the path computed from the configured elements directory. The
    /// file receives every element whose Name and Folder both match el, not only el itself.
    /// </summary>
    public static void WriteGlobalElementFile(
        DataControl dc,
        Element el,
        AvaError ae,
        ElementCollection elements,
        string stagedPath)
    {
        // Starts as an empty string so the catch still has a value to report if GetElementPath
        // throws before a path exists.
        var elementFilePath = "";
        try
        {
            elementFilePath = stagedPath ?? Element.GetElementPath(dc.ConfigSys.PathElements, el);

            // GetDirectoryName gives null or empty for a bare file name, and then no directory is
            // created.
            var elementDirectory = Path.GetDirectoryName(elementFilePath);
            if (!string.IsNullOrEmpty(elementDirectory) && !Directory.Exists(elementDirectory))
                Directory.CreateDirectory(elementDirectory);

            using var writer = new ElementsSaver(elementFilePath, null);
            writer.WriteStartDocument();
            // Only the matching group decides the version: "1.1" if any member of it needs the
            // stair version. Formula templates are not considered here, unlike in the definition
            // file.
            writer.WriteStartElementWithProgramVersion("SYDANIX-AVA-Element", "Version",
                (elements ?? dc.Em.Elements)
                .Where(e => e.Name == el.Name && e.Folder == el.Folder)
                .Any(RequiresStairVersion)
                    ? "1.1"
                    : "1.0");
            foreach (var element in (elements ?? dc.Em.Elements).Where(e => e.Name == el.Name && e.Folder == el.Folder))
            {
                writer.WriteStartElement("Element");
                // Inside the file the entries are keyed by IndexWithoutFolder, since the folder is
                // already implied by the file itself.
                writer.WriteAttributeString("Key", element.IndexWithoutFolder);
                WriteElementeDictionaryValue(writer.GetWriter(), element);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }
        catch (Exception e)
        {
            ae.OnErrorFile(elementFilePath, ErrorType.Fatal, e.Message);
        }
    }

    #endregion

    #region Projektelementdatei

    /// <summary>
    /// Writes into a document the caller has already opened and does not catch exceptions. With a
    /// null or empty collection, nothing is written, not even an empty Elemente element.
    /// </summary>
    public static void WriteProjectElementeDictionary(XmlWriter writer, LvProjectData p)
    {
        var elements = p.ElementCol;
        if (elements == null || elements.Count <= 0)
            return;

        writer.WriteStartElement("Elemente");
        foreach (var element in elements)
        {
            writer.WriteStartElement("Element");
            writer.WriteAttributeString("Key", element.IndexWithoutFolder);
            WriteElementeDictionaryValue(writer, element);
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }
    #endregion
    
    /// <summary>
    /// Child order is Name, Beschreibung, Grundwert, Category, Leistungsbuch, then Formulas,
    /// LueckenTemplates, MengenRatios, IfcContent, Elementpositionen, and finally one Property per
    /// set free property.
    /// </summary>
    private static void WriteElementeDictionaryValue(XmlWriter writer, Element el)
    {
        WriteString(writer, "Name", el.Name);
        WriteFormattedText(writer, "Beschreibung", el.Beschreibung);
        WriteString(writer, "Grundwert", el.Grundwert.ShortDisplay);
        WriteEnum(writer, "Category", el.Category.Name);
        // Leistungsbuch is null-checked here as in WriteElementDefinition, so a missing book
        // is stored as an empty string.
        WriteString(writer, "Leistungsbuch", el.Leistungsbuch != null ? el.Leistungsbuch.Nummer : "");

        WriteCustomFormulas(writer, el.CustomFormulas);
        WriteLueckenTemplates(writer, el.LueckenTemplates);
        WriteMRatioArray(writer, el.MRatios);

        WriteIfcContent(writer, el.IfcContent);
        WriteElementPositions(writer, el.Positions);

        // Free properties with IsSet false are dropped entirely, so they leave no trace in the
        // file.
        foreach (AvaElementProperty ap in el.FreeProperties)
        {
            if (!ap.IsSet) continue;

            writer.WriteStartElement("Property");
            WriteString(writer, "Name", ap.Name);
            WriteEnum(writer, "Type", ap.Type);
            WriteString(writer, "Value", ap.Value);
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// An empty collection writes nothing, so a missing Formulas element means there are no custom
    /// formulas.
    /// </summary>
    private static void WriteCustomFormulas(XmlWriter writer, ElementFormulaCollection efc)
    {
        if (efc.Count == 0)
            return;

        writer.WriteStartElement("Formulas");
        foreach (ElementFormula ef in efc)
        {
            writer.WriteStartElement("Formula");
            WriteFormulaContent(writer, ef);
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Shared by custom element formulas and by formula templates in the definition file, so both
    /// use the same three child elements.
    /// </summary>
    private static void WriteFormulaContent(XmlWriter writer, ElementFormula ef)
    {
        WriteString(writer, "Id", ef.Id);
        WriteString(writer, "Bezeichnung", ef.Bezeichnung);
        WriteString(writer, "Rechenansatz", ef.Rechenansatz);
    }

    /// <summary>
    /// As with formulas, no LueckenTemplates element is written when the collection is empty.
    /// </summary>
    private static void WriteLueckenTemplates(XmlWriter writer, LueckenTemplateCollection ltc)
    {
        if (ltc.Count == 0)
            return;

        writer.WriteStartElement("LueckenTemplates");
        foreach (LueckenTemplate lt in ltc)
        {
            writer.WriteStartElement("LueckenTemplate");
            WriteLueckenTemplateContent(writer, lt);
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    private static void WriteLueckenTemplateContent(XmlWriter writer, LueckenTemplate lt)
    {
        WriteEnum(writer, "ContentMode", lt.ContentMode);
        // Content is cast to LargeString so it can go through the formatted-text writer used for
        // Beschreibung.
        WriteFormattedText(writer, "Content", (LargeString)lt.Content);
        WriteString(writer, "ReferencePt", lt.ReferencePt.TextIndex);
        WriteString(writer, "TypeNum", lt.TypeNum);
    }

    /// <summary>
    /// Unlike formulas and gap templates, MengenRatios is always written, even when it has no
    /// items. Values are written with 6 decimal places.
    /// </summary>
    private static void WriteMRatioArray(XmlWriter writer, MRatioCollection mRatioCol)
    {
        writer.WriteStartElement("MengenRatios");
        foreach (var item in mRatioCol.GetItems())
        {
            writer.WriteStartElement("Item");
            WriteString(writer, "Massencode",item.Key.ShortDisplay);
            WriteDecimal(writer, "Value",item.Value, 6, true);
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Elements without IFC content get no IfcContent element at all.
    /// </summary>
    private static void WriteIfcContent(XmlWriter writer, UnitedIfcContent ifcCon)
    {
        if (ifcCon == null)
            return;

        writer.WriteStartElement("IfcContent");
        WriteEnum(writer, "Category", ifcCon.Category.Name);
        WriteString(writer, "ReferenceDisplay", ifcCon.ReferenceDisplay);
        foreach(var eId in ifcCon.ElementIds)
        {
            WriteString(writer, "ElementId", eId.ToString());
        }
        foreach (var selectionEId in ifcCon.SelectionElementIds)
        {
            WriteString(writer, "SelectionElementId", selectionEId.ToString());
        }
        foreach (var ifcFile in ifcCon.ProcessedFiles)
        {
            // Processed files that report IsEmpty are skipped. The rest are written in the same
            // container layout as WriteIfcFileContainer.
            if (ifcFile.IsEmpty())
                continue;

            WriteIfcFileContainer(writer, "IFCFile", ifcFile.FileInfo);
        }
        foreach (var ep in ifcCon.Properties)
        {
            // Unset IFC properties are skipped. A Components block appears only when a property
            // has at least one component.
            if (!ep.IsSet) continue;

            writer.WriteStartElement("Property");
            WriteString(writer, "Name", ep.Name);
            WriteEnum(writer, "Type", ep.Type);
            WriteString(writer, "Value", ep.Value, true);
            if (ep.Components.Count > 0)
            {
                writer.WriteStartElement("Components");
                foreach (var eComp in ep.Components)
                {
                    writer.WriteStartElement("Component");
                    WriteString(writer, "Name", eComp.Name);
                    WriteString(writer, "Value", eComp.Value);
                    WriteString(writer, "IfcGuid", eComp.IfcGuid.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Elementpositionen is always written, even when empty. Each position's parent text index
    /// appears twice, as the Key attribute and as the textIndex child.
    /// </summary>
    private static void WriteElementPositions(XmlWriter writer, ElementPositionCollection elementPositionen)
    {
        writer.WriteStartElement("Elementpositionen");
        foreach (ElementPosition ep in elementPositionen)
        {
            writer.WriteStartElement("Elementposition");
            writer.WriteAttributeString("Key", ep.ParentPt.TextIndex );

            WriteInt(writer, "ContentId", ep.ContentId);
            WriteBool(writer, "PreferStamm", ep.PreferStamm);
            // Faktor is written with 2 decimal places.
            WriteDecimal(writer, "Faktor", ep.Faktor, 2);
            WriteString(writer, "Massencode", ep.Reference);
            // The full position text is embedded only when the parent text comes from
            // Projektzusatz and the stored one is not preferred. Otherwise the file holds only the
            // index reference.
            if (!ep.PreferStamm && ep.ParentPt.Herkunft == DataTypes.Pos.Enums.PosHerkunft.Projektzusatz)
            {
                writer.WriteStartElement("Positionstext");
                PositionstextSaver.WritePositionstext(writer, ep.ParentPt);
                writer.WriteEndElement();
            }
            WriteString(writer, "textIndex", ep.ParentPt.TextIndex);
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one element named by itemName holding the file path, the rule file name and the three
    /// read-unknown flags. Being public, it can be called with any open writer.
    /// </summary>
    public static void WriteIfcFileContainer(XmlWriter writer, string itemName,
        IfcFileInfoContainer fileInfoContainer)
    {
        writer.WriteStartElement(itemName);
        WriteString(writer, "Path", fileInfoContainer.FilePath);
        WriteString(writer, "AvaRul", fileInfoContainer.AvaRul);
        WriteBool(writer, "ReadUnknownEntities", fileInfoContainer.ReadUnknownEntities);
        WriteBool(writer, "ReadUnknownPropertySets", fileInfoContainer.ReadUnknownPropertySets);
        WriteBool(writer, "ReadUnknownProperties", fileInfoContainer.ReadUnknownProperties);
        writer.WriteEndElement();
    }
}
