/*
 * Writes an AvaRuleFile to "<Name>.avarul" under Globals.Path3dMassen in the version 1.2 layout
 * that IfcAvaRulLoader reads. The layout is the three read flags, the project data entities, then
 * a Map with one IfcEntity per map key holding its category, attribute mappings, property sets and
 * alternative names. Run stores the rule file in _arf, which the private writers read, so it has
 * to run before they do.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Ifc.Import;
using System;
using System.IO;
using System.Xml;

namespace LanbeVio.FileOperations.Internal.Elements;

public class IfcAvaRulSaver : XmlSaver
{
    private AvaRuleFile _arf;

    public IfcAvaRulSaver(string path, XmlWriter writer = null) : base(path, writer) { }

    /// <summary>
    /// Exceptions from Run are reported as errors for the target path and not rethrown.
    /// </summary>
    public static void SaveAvaRulFile(AvaRuleFile avaRul, AvaError ae)
    {
        var outDatei =
            Path.Combine(Globals.Path3dMassen, avaRul.Name + ".avarul");

        IfcAvaRulSaver saver = new(outDatei, null);
        try
        {
            // Speichern
            saver.Run(avaRul);
        }
        catch (Exception ex)
        {
            ae.OnErrorFile(outDatei, ErrorType.Error, ex.Message);
        }
    }

    public void Run(AvaRuleFile arf)
    {
        _arf = arf;
        WriteStartDocument();
        WriteStartElementWithProgramVersion("SYDANIX-AvaRul", "Version", "1.2");
        WriteBool("ReadUnknownEntities", arf.ReadUnknownEntities);
        WriteBool("ReadUnknownPropertySets", arf.ReadUnknownPropertySets);
        WriteBool("ReadUnknownProperties", arf.ReadUnknownProperties);
        WriteStringList("ProjectDataEntities", _arf.ProjectDataEntities, "Entity");

        WriteStartElement("Map");
        WriteEntityMap();
        WriteEndElement();
        WriteEndElement();
        WriteEndDocument();
    }

    #region private-Methoden

    private void WriteEntityMap()
    {
        // Each map entry becomes an IfcEntity element carrying its key as the Name attribute.
        foreach (var elm in _arf.Map)
        {
            WriteStartElement("IfcEntity", "Name", elm.Key);
            WriteEntityMapping(elm.Value);
            WriteEndElement();
        }
    }

    private void WriteEntityMapping(EntityMapping em)
    {
        // Category is always written. Attributes, each PropertySet and AlternativeEntityNames are
        // written only when non-null, and properties follow GetListBySortId order.
        WriteString("Category", em.Category.Name);
        if (em.AttributeMap != null)
        {
            WriteStartElement("Attributes");
            foreach (var pm in em.AttributeMap.GetListBySortId())
            {
                WritePropertyMapping(pm);
            }
            WriteEndElement();
        }

        if (em.PropertyMaps != null)
            foreach (var propMap in em.PropertyMaps)
            {
                WriteStartElement("PropertySet", "Name", propMap.Key);
                foreach (var pm in propMap.Value.GetListBySortId())
                    WritePropertyMapping(pm);
                WriteEndElement();
            }

        if (em.AlternativeEntityNames != null)
            WriteStringList("AlternativeEntityNames", em.AlternativeEntityNames, "AlternativeEntityName");
    }

    private void WritePropertyMapping(PropertyMapping pm)
    {
        WriteStartElement("Property", "Name", pm.PropertyName);
        WriteString("Target", pm.PropertyTargetName);
        // Factor is written with 9 decimal places.
        WriteDecimal("Factor", pm.Factor, 9);
        WriteBool("AllowUpdateEmptyValue", pm.AllowUpdateEmptyValue);
        WriteEndElement();
    }
}
#endregion
