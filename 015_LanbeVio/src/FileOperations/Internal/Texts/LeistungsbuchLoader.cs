/*
 * Reads XML describing Leistungsbuch objects and their nested data, and reports unknown nodes and
 * bad values to a shared AvaError together with the file path. ReadLocalLBs walks each
 * Leistungsbuch element and creates a book rooted at the project directory. It sends the Info
 * element to ReadLeistungsbuch and the group element to ReadLgUlgGroups, then stores the finished
 * book in the project's LocalLBs under its number. ReadLeistungsbuch fills four Kenndaten blocks
 * through one shared reader and reads the number structure only when the norm is not A2063. Group
 * reading depends on element order, because a subgroup is accepted only after its parent group has
 * been added.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.FileOperations.Internal.Contact;
using LanbeVio.FileOperations.Internal.Parameter;

namespace LanbeVio.FileOperations.Internal.Texts;

public static class LeistungsbuchLoader
{
/// <summary>
/// Fills newLb from the children of an Info element, dispatched by name. A repeated child
/// overwrites the earlier value, and an unknown child is reported without stopping the loop.
/// </summary>
public static void ReadLeistungsbuch(XElement el, Leistungsbuch newLb, string filePath, AvaError ae)
    {
        foreach (var item in el.Elements())
        {
            switch (item.Name.ToString())
            {
                case "Kenndaten":
                    // The four Kenndaten variants share one reader and differ only in which
                    // Kenndaten object on newLb receives the values.
                    ReadLeistungsbuchKenndaten(item, newLb.Kenndaten, filePath, ae);
                    break;
                case "KenndatenErgaenzungsLB":
                    ReadLeistungsbuchKenndaten(item, newLb.KenndatenErgaenzungsLb, filePath, ae);
                    break;
                case "KenndatenLBPrecede":
                    ReadLeistungsbuchKenndaten(item, newLb.KenndatenLbPrecede, filePath, ae);
                    break;
                case "KenndatenErgaenzungsLBPrecede":
                    ReadLeistungsbuchKenndaten(item, newLb.KenndatenErgaenzungsLbPrecede, filePath, ae);
                    break;
                case "Norm":
                    // When the norm name is not recognized, found is false and a warning is sent,
                    // but BasedOnNorm still takes whatever InitNorm returned.
                    newLb.BasedOnNorm = Norm.InitNorm(item.Value, out var found);
                    if (!found)
                        XmlLoader.SendWarning(ae, filePath, "Leistungsbuch - Unbekannte Norm {0}", item.Value);
                    break;
                case "Number":
                    newLb.Nummer = item.Value;
                    break;
                // The A2063 check uses BasedOnNorm as it stands when LbStructure is reached. If
                // LbStructure comes before Norm in the file, the decision is made on the value the
                // book held before Norm was read.
                case "LbStructure":
                    // Kein Einlesen notwendig, da immer A2063
                    if (newLb.BasedOnNorm != Norm.A2063)
                        ReadLbStructure(item, newLb, filePath, ae);
                    break;
                case "Type":
                    newLb.Art = item.Value;
                    break;
                case "TextChangeLog":
                    newLb.LbChangeLog = PositionstextLoader.ReadTextChangLog(item, filePath, ae);
                    break;
                // These names are accepted and ignored so they are not reported as unknown nodes.
                case "AllowUseAdvancedLuecken":
                case "ReportStructure":
                case "Language":
                    // nicht benötigt
                    break;
                default:
                    ae.AddUnknownNodeError(item, filePath);
                    break;
            }
        }
    }

    /// <summary>
    /// Reads every Leistungsbuch child of el into a new book and registers it in lvm.LocalLBs. Any
    /// child with another name is reported as unknown and skipped.
    /// </summary>
    public static void ReadLocalLBs(ILvManagement lvm, XElement el, string filePath, AvaError ae)
    {
        foreach (var item in el.Elements())
        {
            if (item.Name == "Leistungsbuch")
            {
                // Each book is built with the project directory path, before any of its content is
                // read.
                var newLb = new Leistungsbuch(lvm.ProjektDirectoryPath);
                foreach (var subItem in item.Elements())
                {
                    switch (subItem.Name.ToString())
                    {
                        case "Info":
                            ReadLeistungsbuch(subItem, newLb, filePath, ae);
                            break;
                        case "LgUlgGroups":
                            ReadLgUlgGroups(subItem, newLb, filePath, ae);
                            break;
                        case "ParameterList":
                            newLb.ParameterList = ParameterVariableLoader.ReadParameterListContent(subItem, filePath, ae);
                            break;
                        case "Vorbemerkungen":
                            newLb.LbBestimmungen = subItem.Value;
                            break;
                        case "VorbemerkungenKommentar":
                            newLb.LbBestimmungenKommentar = subItem.Value;
                            break;
                        case "Notiz":
                            newLb.Notiz = subItem.Value;
                            break;
                        default:
                            ae.AddUnknownNodeError(subItem, filePath);
                            break;
                    }
                }

                // The indexer assignment replaces a book already stored under the same number, so
                // a later duplicate wins. The key comes from the Info element's Number child, so a
                // book without one is stored under whatever Nummer it had on construction.
                lvm.LocalLBs[newLb.Nummer] = newLb;
            }
            else
                ae.AddUnknownNodeError(item, filePath);
        }
    }

    /// <summary>
    /// Copies the identification fields of one Kenndaten block into kd. The publisher company and
    /// person are filled in place through ContactLoader rather than replaced.
    /// </summary>
    private static void ReadLeistungsbuchKenndaten(XElement el, LeistungsbuchKenndaten kd, string filePath, AvaError ae)
    {
        foreach (XElement item in el.Elements())
        {
            switch (item.Name.ToString())
            {
                case "Bezeichnung":
                    kd.Bezeichnung = item.Value;
                    break;
                case "HerausgeberCompany":
                    ContactLoader.ReadFirma(item, kd.HerausgeberFirma, filePath, ae);
                    break;
                case "HerausgeberPerson":
                    ContactLoader.ReadPerson(item, kd.HerausgeberPerson, filePath, ae);
                    break;
                case "Kennung":
                    kd.LbKennung = item.Value;
                    break;
                case "VersionsNummer":
                    // ReadInt and ReadAvaDateTime receive ae and filePath, so a value that fails
                    // to parse is reported through the same error list.
                    kd.VersionsNummer = XmlLoader.ReadInt(item, filePath, ae);
                    break;
                case "Versionsdatum":
                    kd.VersionsDatum = XmlLoader.ReadAvaDateTime(item, filePath, ae);
                    break;
                case "DownloadUrl":
                    kd.DownloadUrl = item.Value;
                    break;
                case "BezeichnungTeilausgabe":
                    kd.BezTeilausgabe = item.Value;
                    break;
                // LbStatus is skipped so it is not reported as an unknown node.
                case "LbStatus":
                    //wird nicht verwendet
                    break;
                default:
                    ae.AddUnknownNodeError(item, filePath);
                    break;
            }
        }
    }

    /// <summary>
    /// Sets the allowed number format for each hierarchy level of newLb.Structure, with one SetItem
    /// call per level from Lg down to Folgeposition, plus the flexible-structure flag.
    /// </summary>
    public static void ReadLbStructure(XElement el, Leistungsbuch newLb, string filePath, AvaError ae)
    {
        foreach (XElement item in el.Elements())
        {
            switch (item.Name.ToString())
            {
                case "AllowIncompleteStructure":
                    // The XML name AllowIncompleteStructure is stored as AllowFlexibleStructure.
                    newLb.Structure.AllowFlexibleStructure = XmlLoader.ReadBool(item, filePath, ae);
                    break;
                case "LgStructure":
                    newLb.Structure.SetItem(PosTyp.Lg, ReadeLbStructureItem(item, filePath, ae));
                    break;
                case "UlgStructure":
                    newLb.Structure.SetItem(PosTyp.Ulg, ReadeLbStructureItem(item, filePath, ae));
                    break;
                case "UUlgStructure":
                    newLb.Structure.SetItem(PosTyp.UUlg, ReadeLbStructureItem(item, filePath, ae));
                    break;
                case "UuUlgStructure":
                    newLb.Structure.SetItem(PosTyp.UuUlg, ReadeLbStructureItem(item, filePath, ae));
                    break;
                case "UuuUlgStructure":
                    newLb.Structure.SetItem(PosTyp.UuuUlg, ReadeLbStructureItem(item, filePath, ae));
                    break;
                case "PosStructure":
                    newLb.Structure.SetItem(PosTyp.Grundposition, ReadeLbStructureItem(item, filePath, ae));
                    break;
                case "FPosStructure":
                    newLb.Structure.SetItem(PosTyp.Folgeposition, ReadeLbStructureItem(item, filePath, ae));
                    break;
                default:
                    ae.AddUnknownNodeError(item, filePath);
                    break;
            }
        }
    }

    /// <summary>
    /// Builds one level's number format from flag and length children. If a Type child supplies a
    /// content type other than None, the separate flags are discarded and the item is rebuilt from
    /// Length and that type alone.
    /// </summary>
    private static PosNumberStructureItem ReadeLbStructureItem(XElement el, string filePath, AvaError ae)
    {
        var posNumber = new PosNumberStructureItem();
        // The type stays None unless a Type child sets it. Any other value after the loop takes
        // precedence over the flags read below.
        var type = LbStructureContentType.None;

        foreach (XElement item in el.Elements())
        {
            switch (item.Name.ToString())
            {
                case "Type":
                    XmlLoader.ReadEnum(item, out type, filePath, ae);
                    break;
                case "AllowNumbers":
                    posNumber.AllowNumbers = XmlLoader.ReadBool(item, filePath, ae);
                    break;
                // Two element names map to each of these flags, so both spellings are accepted,
                // and if both appear the later one wins.
                case "AllowCaptials":
                case "AllowUpper":
                    posNumber.AllowUpper = XmlLoader.ReadBool(item, filePath, ae);
                    break;
                case "AllowLetters":
                case "AllowLower":
                    posNumber.AllowLower = XmlLoader.ReadBool(item, filePath, ae);
                    break;
                case "AllowSpecialSigns":
                    posNumber.AllowSpecialSigns = XmlLoader.ReadBool(item, filePath, ae);
                    break;
                case "Length":
                    posNumber.Length = XmlLoader.ReadInt(item, filePath, ae);
                    break;
                default:
                    ae.AddUnknownNodeError(item, filePath);
                    break;
            }
        }

        // Wenn der PosNumberType erkannt werden konnte, und man nicht unterscheiden könnte, welcher type verwendet werden soll, diesen setzen
        if (type != LbStructureContentType.None)
            posNumber = new PosNumberStructureItem(posNumber.Length, type);

        return posNumber;
    }

    /// <summary>
    /// Adds each LgUlgGroup child to lb.MemberLgUlg. Index lookups check that the parent group
    /// exists and that the group is not a duplicate.
    /// </summary>
    public static void ReadLgUlgGroups(XElement el, Leistungsbuch lb, string filePath, AvaError ae)
    {
        foreach (var item in el.Elements())
        {
            if (item.Name == "LgUlgGroup")
            {
                LgUlgGroupData gruppe = ReadGruppe(item, filePath, ae);
                // This copy carries only the Leistungsgruppe, so its Index is the parent group's
                // Index, which is used to check that the parent is already a member.
                var gruppeOhneU = new LgUlgGroupData
                {
                    Leistungsgruppe = gruppe.Leistungsgruppe
                };
                // There are three outcomes. A subgroup whose parent is not yet present is rejected
                // with an error, a new Index is added, and an Index already present only yields a
                // debug warning while the first entry is kept. The checks run in document order,
                // so a subgroup listed before its parent is rejected even if the parent follows.
                if (!String.IsNullOrEmpty(gruppe.Unterleistungsgruppe)
                    && !lb.MemberLgUlg.Contains(gruppeOhneU.Index))
                    XmlLoader.SendError(ae, filePath,
                        "Für Unterleistungsgruppe {0} is die angegebene Leistungsgruppe {1} nicht definiert (Lb {2})", gruppe.Unterleistungsgruppe,
                        gruppe.Leistungsgruppe, lb.Nummer);
                else if (!lb.MemberLgUlg.Contains(gruppe.Index))
                    lb.MemberLgUlg.Add(gruppe);
                else
                    XmlLoader.SendDebugWarning(ae, filePath,
                        "Mehrfach vorhandene Leistungs-/Unterleistungsgruppe {0} (Lb {1})",
                        gruppe.Index, lb.Nummer);
            }
            else
                ae.AddUnknownNodeError(item, filePath);
        }
    }

    /// <summary>
    /// Reads one group's fields. Children that are missing leave the defaults of a new
    /// LgUlgGroupData.
    /// </summary>
    private static LgUlgGroupData ReadGruppe(XElement el, string filePath, AvaError ae)
    {
        var lgUlg = new LgUlgGroupData();
        foreach (var item in el.Elements())
        {
            switch (item.Name.ToString())
            {
                case "Leistungsgruppe":
                    lgUlg.Leistungsgruppe = item.Value;
                    break;
                case "Unterleistungsgruppe":
                    lgUlg.Unterleistungsgruppe = item.Value;
                    break;
                case "Stichwort":
                    lgUlg.Stichwort = item.Value;
                    break;
                case "Herkunft":
                    lgUlg.Herkunft = PositionstextLoader.ReadPosHerkunft(item, filePath, ae);
                    break;
                case "IsEinheitInGroup":
                    lgUlg.IsEinheitInGroup = XmlLoader.ReadBool(item, filePath, ae);
                    break;
                case "IsZPosInGroup":
                    lgUlg.IsZPosInGroup = XmlLoader.ReadBool(item, filePath, ae);
                    break;
                default:
                    ae.AddUnknownNodeError(item, filePath);
                    break;
            }
        }
        return lgUlg;
    }
}
