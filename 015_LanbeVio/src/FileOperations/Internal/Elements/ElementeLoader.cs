/*
 * Reads element definitions from versioned XML files into the program's element, formula-template
 * and project collections, reporting every problem through an AvaError sink instead of stopping.
 * The public entry points load a document and check its version, then dispatch each root child by
 * tag name. Full elements pass through ReadElement, which first migrates legacy railing data and
 * then hands each child tag to a dedicated reader for positions, formulas, gap templates, quantity
 * ratios, IFC content and free properties. The instance entry points set the inherited FilePath
 * before reading, and the overridden SendError uses it to report paths relative to the elements
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Internal.Texts;
using LanbeVio.Logics;
using LanbeVio.Logics.ExpressionHandler;
using LanbeVio.Logics.Ifc.Import;
using static DalneTra.Core.IfcTransfer;

namespace LanbeVio.FileOperations.Internal.Elements;

/// <summary>
/// Instance methods report through the inherited Ae and FilePath. The static readers take the file
/// path and error sink as arguments, so project loading can call them without an instance.
/// </summary>
public class ElementeLoader : XmlLoader
{
    /// <summary>
    /// Used only by instance members: the error path is made relative to ConfigSys.PathElements,
    /// and a loaded element's folder name comes from Em. The static readers receive their
    /// DataControl as a parameter instead.
    /// </summary>
    private readonly DataControl dataControl;

    /// <summary>
    /// The base loader starts with an empty file path, so each public read method sets FilePath
    /// before it loads or reports anything.
    /// </summary>
    public ElementeLoader(DataControl dc, AvaError ae) : base("", ae)
    {
        dataControl = dc;
    }

    /// <summary>
    /// Reads the element-definition file, which holds element stubs rather than full elements. It
    /// also holds IFC import rule files and formula templates. Any exception, including a failed
    /// load or version check, is reported as one error and ends the read.
    /// </summary>
    public void ReadElementDefinition(string filePath, ElementManager em, ILvManagement lvm = null)
    {
        try
        {
            FilePath = filePath;
            Doc = XDocument.Load(FilePath);
            if (Doc.Root == null) return;
            // Runs before any child is read, so a file with the wrong version adds nothing to the
            // manager.
            VersionOkOrException();

            foreach (var BoxEl in Doc.Root.Elements())
            {
                // Created for every root child but only used by the Element branch.
                var e = new Element { ProjectElement = false };
                switch (BoxEl.Name.ToString())
                {
                    case "Element":
                        foreach (var childEl in BoxEl.Elements())
                        {
                            // Only Name, Folder, Leistungsbuch and Category are read here. Any
                            // other child of a stub is reported as unknown.
                            ReadElementStub(childEl, e, lvm, FilePath, Ae);
                        }
                        if (e.IsEmpty())
                        {
                            SendError("Ungültiges Element {0})", e.Name);
                            break;
                        }
                        // Keyed by the element's Index, so a later stub with the same index
                        // replaces an earlier one without a warning.
                        em.Elements[e.Index] = e;
                        break;
                    case "IfcImportSetting":
                        em.AvaRulFiles.Add(new AvaRuleFile(BoxEl.Value));
                        break;
                    case "FormulaTemplates":
                        ReadFormulaTemplates(em, BoxEl);
                        break;
                    // Recognised but ignored, so that it does not raise an unknown-node error.
                    case "SelectedIfcImportSetting":
                        break;
                    default:
                        AddUnknownNodeError(BoxEl);
                        break;
                }
            }
        }
        catch (Exception e)
        {
            SendError(e.Message);
        }
    }

    /// <summary>
    /// Reads one full element file into the given collection. A missing file gives one error and no
    /// exception. With checkFileName set, an element whose Name differs from the file name is
    /// skipped with a warning, so a file never stores an element under a name it does not carry.
    /// </summary>
    public void ReadElementFile(string filePath, ElementCollection elements, bool checkFileName = true)
    {
        FilePath = filePath;
        try
        {
            if (!File.Exists(filePath))
            {
                SendError("Datei existiert nicht!");
                return;
            }

            Doc = XDocument.Load(FilePath);
            if (Doc.Root == null) return;
            VersionOkOrException();

            foreach (var el in Doc.Root.Elements())
            {
                switch (el.Name.ToString())
                {
                    case "Element":
                        var e = new Element { ProjectElement = false };
                        // ReadElement stops at the first stub child that sets a mismatching name,
                        // so the element is only partly filled before the check below drops it.
                        ReadElement(el, dataControl, null, e, true, FilePath, Ae, checkFileName);
                        // Case-insensitive with the invariant culture. Name "Wall" in "wall.xml"
                        // is kept, while "Door" in "wall.xml" is skipped. An element with no Name
                        // passes this check but may then fail IsEmpty.
                        if (checkFileName && !string.IsNullOrEmpty(e.Name) && !string.Equals(e.Name, Path.GetFileNameWithoutExtension(filePath), StringComparison.InvariantCultureIgnoreCase)) // if file was not as expected, we don't need to continue reading it
                        {
                            SendWarning("Element '{0}' unterscheidet sich vom Datei-Namen und wird überlesen", e.Name);
                            break;
                        }
                        if (e.IsEmpty())
                        {
                            SendError("Ungültiges Element {0}", el.Name);
                            break;
                        }

                        // The folder is taken from the file's directory, not from a Folder child.
                        // It is set before the collision check, which compares folders.
                        e.Folder = dataControl.Em.FolderPathToFolderName(Path.GetDirectoryName(FilePath));
                        e.IsLoaded = true;

                        if (e.IfcContent != null)
                        {
                            // When IFC content was read, its category replaces any Category read
                            // earlier from the element itself.
                            e.Category = e.IfcContent.Category;
                        }

                        // Replacing an element of the same index is only reported when it came
                        // from another folder. A second file in the same folder replaces it
                        // silently.
                        if (elements.Contains(e.Index) && elements[e.Index].Folder != e.Folder)
                        {
                            SendWarning("Element aus {0} überschreibt gleichnamiges Element aus {1}", FolderToString(e.Folder), FolderToString(elements[e.Index].Folder));
                        }
                        elements[e.Index] = e;
                        break;
                    default:
                        AddUnknownNodeError(el);
                        break;
                }
            }
        }
        catch (Exception e)
        {
            // Malformed XML gets a generic message instead of the parser's text. Other exceptions,
            // such as a bad Guid in IFC content, are reported with their own message.
            if (e is System.Xml.XmlException)
            {
                SendError("Datei ist ungültig!");
                return;
            }

            SendError(e.Message);
        }
    }

    /// <summary>
    /// Shows the top-level elements folder, stored as a null or empty folder, as "Root" in
    /// warnings.
    /// </summary>
    private static string FolderToString(string? folder)
    {
        return string.IsNullOrEmpty(folder) ? "Root" : folder;
    }

    /// <summary>
    /// Reads the elements embedded in a project. They are marked as project elements, read without
    /// any file-name check, and keyed by IndexWithoutFolder, so two elements differing only in
    /// folder collide and the later one wins.
    /// </summary>
    public static void ReadElementeDictionary(XElement el, DataControl dc, LvProjectData p, string filePath, AvaError ae)
    {
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "Element":
                    var e = new Element
                    {
                        ProjectElement = true
                    };
                    // Passing p lets positions and Leistungsbuch references resolve against the
                    // project rather than only the global texts.
                    ReadElement(childEl, dc, p, e, false, filePath, ae, false);
                    if (e.IsEmpty())
                    {
                        SendError(ae, filePath, "Ungültiges Element {0}", childEl.Value);
                        break;
                    }

                    e.IsLoaded = true;

                    p.ElementCol[e.IndexWithoutFolder] = e;
                    break;
                default:
                    ae.AddUnknownNodeError(childEl, filePath);
                    break;
            }
        }
    }

    /// <summary>
    /// The decimal constructor takes the low, mid and high words, a sign and a scale. Here 11 with
    /// scale 1 gives 11 / 10 = 1.1, the version this loader returns to the base loader.
    /// </summary>
    protected override decimal GetVersion()
    {
        return new decimal(11, 0, 0, false, 1);
    }

    /// <summary>
    /// Every error from an instance method names the file relative to the configured elements
    /// folder rather than by its absolute path.
    /// </summary>
    protected override void SendError(string s, params object?[] args)
    {
        SendError(Ae, ConvertUtils.GetRelativePath(dataControl.ConfigSys.PathElements, FilePath), s, args);
    }

    /// <summary>
    /// Fills e from a full element node. elFile and checkName together allow an early stop when a
    /// stub child sets a name that differs from the file name. The file name is the only source of
    /// the expected name.
    /// </summary>
    private static void ReadElement(XElement el, DataControl dc, LvProjectData? p, Element e, bool elFile, string filePath, AvaError ae, bool checkName)
    {
        // Category is read ahead of the main loop because the railing migration below depends on
        // it. The loop reads it again when it reaches the tag.
        var categoryEl = el.Element("Category");
        if (categoryEl != null)
        {
            e.Category = GetCategory(categoryEl, filePath, ae);
        }

        // Railing elements without any "DM" mass code are legacy files, where "D" meant the
        // diameter. They are rewritten in memory before any other child is read.
        if (e.Category.Equals(ElementCategory.Railing))
        {
            if (!el.Descendants("Massencode").Any(x => x.Value == "DM"))
            {
                // Works on a deep copy, so the migration never changes the caller's document.
                // Every later read in this method uses the copy.
                el = new XElement(el);
                // True when the element defines its own formula with Id "D". In that case a
                // position's "D" code refers to that formula and must stay "D".
                var includesDm = el.Elements("Formulas").Elements("Formula").Elements("Id").Any(x => x.Value == "D");
                foreach (var legacyDEl in el.Descendants().Where(x => (x.Name == "Massencode" || x.Name == "Grundwert") && x.Value == "D"))
                {
                    if (includesDm && legacyDEl.Parent?.Name == "Elementposition")
                    {
                        // do not overwrite existing D code of a position if the element includes a D formula
                        continue;
                    }

                    // Example: a Grundwert of "D" becomes "DM", and so does a position Massencode
                    // "D" when there is no "D" formula.
                    legacyDEl.Value = "DM"; // interpret existing D code as DM
                }

                if (!includesDm)
                {
                    // legacy railing elements might include a formula writing D to a result, which will cause massencode_none warning
                    // The formula is replaced with re-writing DM in this case
                    var handler = new Handler(new OnlyGlobals(), true);
                    // The handler rewrites each formula's calculation text through
                    // LegacyDiameterReplacer. A parameter "D" becomes "DM", and line references
                    // are written back as Z(n). Text is only replaced when ReplaceParameter
                    // reports success.
                    foreach (var childEl in el.Elements("Formulas").Elements("Formula").Elements("Rechenansatz"))
                    {
                        if (handler.ReplaceParameter(childEl.Value, MbType.None, out string result, new LegacyDiameterReplacer()))
                        {
                            childEl.Value = result;
                        }
                    }
                }
            }
        }

        // The expected element name, compared case-insensitively in the default branch below.
        string elName = Path.GetFileNameWithoutExtension(filePath);
        // Numbering for free properties starts at 1 and only advances when a property is actually
        // created, so skipped properties leave no gaps.
        var posIndex = 1;
        // Positions are read before the loop, whatever their place in the XML, because gap
        // templates resolve their reference text against e.Positions. The matching case in the
        // loop is therefore skipped.
        var posEl = el.Element("Elementpositionen");
        if (posEl != null)
        {
            e.Positions = ReadPositionDictionary(posEl, dc, p, ref e.FaultyPositionCount, filePath, ae);
        }
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "Bezeichnung":
                    // Bezeichnung and Kommentar are appended with an HTML line break. A
                    // Beschreibung tag that follows replaces everything appended so far, so tag
                    // order decides the final text.
                    e.Beschreibung += childEl.Value + "<br>";
                    break;

                case "Kommentar":
                    e.Beschreibung += childEl.Value + "<br>";
                    break;

                case "Beschreibung":
                    e.Beschreibung = childEl.Value;
                    break;

                case "Grundwert":
                    // An unknown short code leaves the result that InitFromShortDisplay returns
                    // from its None default, and adds a warning.
                    e.Grundwert = (Massencode)Massencode.InitFromShortDisplay(Massencode.None, childEl.Value, out var success);
                    if (!success)
                    {
                        SendWarning(ae, filePath, "Grundwert - Unbekannter Massencode {0})", childEl.Value);
                    }
                    break;

                case "Category":
                    e.Category = GetCategory(childEl, filePath, ae);
                    break;

                case "Formulas":
                    ReadCustomFormulas(childEl, e, filePath, ae);
                    break;

                case "LueckenTemplates":
                    ReadLueckenTemplates(dc, childEl, e, filePath, ae);
                    break;

                case "MengenRatios":
                    ReadMRatioArray(childEl, e, filePath, ae);
                    break;

                case "IfcContent":
                    e.IfcContent = ReadIfcContent(childEl, e, filePath, ae);
                    break;

                case "Property":
                    var prop = ReadProperty(childEl, e, ref posIndex, filePath, ae);
                    if (prop != null)
                    {
                        // Keyed by the property's Index, so a property with an existing index
                        // replaces the stored one.
                        e.FreeProperties[prop.Index] = prop;
                        posIndex++;
                    }
                    break;

                case "Elementpositionen":
                    break;

                default:
                    // Tags not handled above, such as Name, Folder and Leistungsbuch, go to the
                    // stub reader, which reports anything else as unknown.
                    ReadElementStub(childEl, e, p, filePath, ae);
                    if ((checkName) && elFile && !string.IsNullOrEmpty(e.Name) && !string.Equals(e.Name, elName, StringComparison.InvariantCultureIgnoreCase)) // if file was not as expected, we don't need to continue reading it
                    {
                        // Stops reading the remaining children. The caller's own name check then
                        // discards the element.
                        return;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Only non-empty gap templates are kept. Each empty one adds a warning naming the element.
    /// </summary>
    private static void ReadLueckenTemplates(DataControl dc, XElement el, Element element, string filePath, AvaError ae)
    {
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "LueckenTemplate":
                    var lt = ReadLueckenTemplate(dc, childEl, element, filePath, ae);
                    if (!lt.IsEmpty())
                    {
                        element.LueckenTemplates.Add(lt);
                    }
                    else
                    {
                        SendWarning(ae, filePath, "Element {0}, Fehler beim Lesen einer Lückenvorlage {1})", element.Name, childEl.Value);
                    }
                    break;
                default:
                    ae.AddUnknownNodeError(childEl, filePath);
                    break;
            }
        }
    }

    /// <summary>
    /// Builds one gap template from its child tags. An unknown ContentMode is left to ReadEnum to
    /// report.
    /// </summary>
    private static LueckenTemplate ReadLueckenTemplate(DataControl dc, XElement el, Element element, string filePath, AvaError ae)
    {
        var returnValue = new LueckenTemplate();
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "ContentMode":
                    ReadEnum(childEl, out returnValue.ContentMode, filePath, ae);
                    break;

                case "Content":
                    returnValue.Content = childEl.Value;
                    break;

                case "ReferencePt":
                    // The value is first tried as a key into this element's own positions, and
                    // that position's text is used. Otherwise it is parsed as a text index and
                    // looked up among the global texts of dc.Ptm.
                    returnValue.ReferencePt = element.Positions.Contains(childEl.Value) ? element.Positions[childEl.Value].ParentPt : dc.Ptm.GetPositionstextStamm(LogicItemLoad.GetTextIndexFromString(childEl.Value, dc.Project, ae), ae);
                    break;

                case "TypeNum":
                    returnValue.TypeNum = childEl.Value;
                    break;

                default:
                    ae.AddUnknownNodeError(childEl, filePath);
                    break;
            }
        }

        return returnValue;
    }

    /// <summary>
    /// Reads formula templates for the element manager. Each template can carry its own Category,
    /// and all other children go through ReadElementFormula.
    /// </summary>
    private void ReadFormulaTemplates(ElementManager em, XElement el)
    {
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "FormulaTemplate":
                    var f = new ElementFormulaTemplate();
                    foreach (var formulaEl in childEl.Elements())
                    {
                        if (formulaEl.Name.ToString() == "Category")
                        {
                            f.Category = GetCategory(formulaEl, FilePath, Ae);
                            continue;
                        }

                        // Takes the template where ReadElementFormula expects an ElementFormula.
                        // Anything other than Id, Bezeichnung and Rechenansatz is reported as
                        // unknown.
                        ReadElementFormula(FilePath, Ae, formulaEl, f);
                    }

                    if (!f.IsEmpty())
                    {
                        em.FormulaTemplates.Add(f);
                    }
                    else
                    {
                        SendError("Fehler beim Lesen einer eigenen Formel {0}", childEl.Value);
                    }
                    break;
                default:
                    Ae.AddUnknownNodeError(childEl, FilePath);
                    break;
            }
        }
    }

    /// <summary>
    /// Stores each non-empty formula by its Id, so a later formula with the same Id replaces an
    /// earlier one. Empty formulas are dropped without a message.
    /// </summary>
    private static void ReadCustomFormulas(XElement el, Element element, string filePath, AvaError ae)
    {
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "Formula":
                    var f = new ElementFormula();
                    foreach (var formulaEl in childEl.Elements())
                    {
                        ReadElementFormula(filePath, ae, formulaEl, f);
                    }

                    if (!f.IsEmpty())
                    {
                        element.CustomFormulas[f.Id] = f;
                    }
                    break;
                default:
                    ae.AddUnknownNodeError(childEl, filePath);
                    break;
            }
        }
    }

    /// <summary>
    /// Handles a single child tag and sets one field. Callers loop over the children, and a
    /// repeated tag keeps its last value.
    /// </summary>
    public static void ReadElementFormula(string filePath, AvaError ae, XElement formulaEl, ElementFormula ef)
    {
        switch (formulaEl.Name.ToString())
        {
            case "Id":
                ef.Id = formulaEl.Value;
                break;
            case "Bezeichnung":
                ef.Bezeichnung = formulaEl.Value;
                break;
            case "Rechenansatz":
                ef.Rechenansatz = formulaEl.Value;
                break;
            default:
                ae.AddUnknownNodeError(formulaEl, filePath);
                break;
        }
    }

    /// <summary>
    /// Sets one stub field from a single child tag. It is shared by the definition file, where it
    /// gets an ILvManagement, and by ReadElement, where it gets the project data.
    /// </summary>
    private static void ReadElementStub(XElement childEl, Element e, ILvManagement lvm, string filePath, AvaError ae)
    {
        switch (childEl.Name.ToString())
        {
            case "Name":
                e.Name = childEl.Value;
                break;

            case "Folder":
                e.Folder = childEl.Value;
                break;

            case "Leistungsbuch":
                // The Leistungsbuch is resolved by value through LogicItemLoad with false as its
                // last argument, so the element holds that result rather than the raw text.
                e.Leistungsbuch = LogicItemLoad.GetLeistungsbuch(childEl.Value, lvm, false);
                break;

            case "Category":
                e.Category = GetCategory(childEl, filePath, ae);

                if (e.Category != ElementCategory.None)
                {
                    // A known category resets the free properties to a copy of that category's
                    // default IFC property set, replacing any read before it.
                    e.FreeProperties = (AvaElementPropertyCollection)UnitedIfcContent.GetIfcContentConstructor(e.Category).Properties.ItemCopy();
                }
                break;

            default:
                ae.AddUnknownNodeError(childEl, filePath);
                break;
        }
    }

    /// <summary>
    /// Returns null until a Category child with a known category creates the content object.
    /// Children that come before it are warned about or dropped, and a second Category starts a
    /// fresh object that discards what was gathered.
    /// </summary>
    private static UnitedIfcContent? ReadIfcContent(XElement el, Element e, string filePath, AvaError ae)
    {
        UnitedIfcContent? returnValue = null;
        // Local numbering for IFC properties, starting at 1 and kept apart from the element's
        // free-property counter.
        var propertyId = 1;
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "Category":
                    var category = GetCategory(childEl, filePath, ae);
                    if (category != ElementCategory.None)
                    {
                        returnValue = UnitedIfcContent.GetIfcContentConstructor(category);
                    }
                    break;
                case "ReferenceDisplay":
                    if (returnValue != null)
                    {
                        returnValue.ReferenceDisplay = childEl.Value;
                    }
                    else
                    {
                        SendWarning(ae, filePath, "Element {0}, Fehler beim Lesen der IFC-Referenzanzeige", e.Name);
                    }
                    break;

                case "ElementId":
                    if (returnValue != null)
                    {
                        // new Guid throws on a malformed id. The exception is not caught here and
                        // ends the caller's whole read.
                        returnValue.ElementIds.Add(new Guid(childEl.Value));
                    }
                    else
                    {
                        SendWarning(ae, filePath, "Element {0}, Fehler beim Lesen der IFC-ElementId", e.Name);
                    }
                    break;

                case "SelectionElementId":
                    if (returnValue != null)
                    {
                        // Without a category these ids are dropped silently, unlike ElementId,
                        // which adds a warning.
                        returnValue.SelectionElementIds.Add(new Guid(childEl.Value));
                    }

                    break;

                case "IFCFile":
                    // The container is read before the emptiness check. XElement.Value joins all
                    // descendant text, so a node with only empty children counts as empty and is
                    // skipped.
                    var file = ReadIfcFileContainer(childEl, filePath, ae);
                    if (string.IsNullOrEmpty(childEl.Value))
                    {
                        break;
                    }
                    if (!file.IsEmpty())
                    {
                        // The null-conditional drops the file entry without a warning when no
                        // category has been read.
                        returnValue?.ProcessedFiles.Add(new IfcFileProcessed(file));
                    }
                    else
                    {
                        SendDebugWarning(ae, filePath, "Element {0}, Fehler beim Lesen des IFC-Dateipfades {1}", e.Name, childEl.Value);
                    }
                    break;

                case "AvaRul":
                    // Only an AvaRul child adds a processed-file entry, a fresh container with
                    // the rule name, once a category has set returnValue.
                    var f = new IfcFileInfoContainer();
                    f.AvaRul = childEl.Value;
                    if (returnValue != null && !string.IsNullOrEmpty(f.AvaRul))
                    {
                        returnValue.ProcessedFiles.Add(new IfcFileProcessed(f));
                    }
                    break;

                case "Property":
                    if (returnValue != null)
                    {
                        var prop = ReadProperty(childEl, e, ref propertyId, filePath, ae);
                        if (prop == null)
                        {
                            break;
                        }

                        returnValue.Properties[prop.Index] = prop;
                        propertyId++;
                    }
                    else
                    {
                        SendWarning(ae, filePath, "Element {0}, Fehler beim Lesen der IFC-Eigenschaft", e.Name);
                    }
                    break;

                // These tags are accepted but not read, so they raise no unknown-node error.
                case "FilePath": break;
                case "FreeValues": break;
                case "ProjectId": break;

                default:
                    ae.AddUnknownNodeError(childEl, filePath);
                    break;
            }
        }

        return returnValue;
    }

    /// <summary>
    /// Path and FilePath are two names for the same field. ProjectId is accepted and ignored, and
    /// the three Read flags go through ReadBool.
    /// </summary>
    public static IfcFileInfoContainer ReadIfcFileContainer(XElement el, string filePath, AvaError ae)
    {
        var returnValue = new IfcFileInfoContainer();

        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "Path":
                case "FilePath":
                    returnValue.FilePath = childEl.Value;
                    break;

                case "AvaRul":
                    returnValue.AvaRul = childEl.Value;
                    break;

                case "ReadUnknownEntities":
                    returnValue.ReadUnknownEntities = ReadBool(childEl, filePath, ae);
                    break;

                case "ReadUnknownPropertySets":
                    returnValue.ReadUnknownPropertySets = ReadBool(childEl, filePath, ae);
                    break;

                case "ReadUnknownProperties":
                    returnValue.ReadUnknownProperties = ReadBool(childEl, filePath, ae);
                    break;

                case "ProjectId":
                    break;

                default:
                    ae.AddUnknownNodeError(childEl, filePath);
                    break;
            }
        }

        return returnValue;
    }

    /// <summary>
    /// A property needs Name and Type before Value, because Value builds the object at once from
    /// whatever has been read so far. Type defaults to String. propertyId is only read, and callers
    /// advance it after a property is returned.
    /// </summary>
    private static AvaElementProperty? ReadProperty(XElement el, Element e, ref int propertyId, string filePath, AvaError ae)
    {
        var propertyTitle = "";
        AvaElementProperty.PropertyType propertyType = AvaElementProperty.PropertyType.String;
        AvaElementProperty? returnValue = null;
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "Name":
                    propertyTitle = childEl.Value;
                    continue;
                case "Type":
                    ReadEnum(childEl, out propertyType, filePath, ae);
                    continue;
                case "Value":
                    // A Value before any Name adds an error, and the property is not built from
                    // it.
                    if (string.IsNullOrEmpty(propertyTitle))
                    {
                        SendError(ae, filePath, "Element {0}: Name von IFC-Eigenschaft nicht gefunden!", e.Name);
                        continue;
                    }

                    switch (propertyType)
                    {
                        case AvaElementProperty.PropertyType.Number:
                            // A value that fails to parse for its declared type is kept as text
                            // instead of being rejected. For example, Type Number with Value "12"
                            // stores the integer 12, while "12a" stores the string "12a".
                            returnValue = int.TryParse(childEl.Value, out _)
                                ? new AvaElementProperty(propertyId, propertyTitle, ReadInt(childEl, filePath, ae), e.Category)
                                : new AvaElementProperty(propertyId, propertyTitle, childEl.Value, e.Category);
                            continue;
                        case AvaElementProperty.PropertyType.DecimalNumber:
                            returnValue = decimal.TryParse(childEl.Value, out _)
                                ? new AvaElementProperty(propertyId, propertyTitle, ReadDecimal(childEl, filePath, ae), e.Category)
                                : new AvaElementProperty(propertyId, propertyTitle, childEl.Value, e.Category);
                            continue;
                        case AvaElementProperty.PropertyType.Bool:
                            returnValue = bool.TryParse(childEl.Value, out _)
                                ? new AvaElementProperty(propertyId, propertyTitle, ReadBool(childEl, filePath, ae), e.Category)
                                : new AvaElementProperty(propertyId, propertyTitle, childEl.Value, e.Category);
                            continue;
                        case AvaElementProperty.PropertyType.Logical:
                            // Logical values go through ReadEnum, which reports an unknown name
                            // itself, and then build the property.
                            ReadEnum(childEl, out LogicalEnum logical, filePath, ae);
                            returnValue = new AvaElementProperty(propertyId, propertyTitle, logical, e.Category);
                            continue;
                        default:
                            returnValue = new AvaElementProperty(propertyId, propertyTitle, childEl.Value, e.Category);
                            continue;
                    }
                case "Components":
                    // Components attach to the property built by Value, so a Components tag before
                    // Value is warned about and skipped.
                    if (returnValue == null)
                    {
                        SendWarning(ae, filePath, "Element {0}: Wert von IFC-Eigenschaft nicht gefunden!", e.Name);
                        continue;
                    }

                    // Replaces any components read from an earlier Components tag of the same
                    // property.
                    returnValue.Components = new ElementPropertyComponentCollection();
                    foreach (var componentEl in childEl.Elements())
                    {
                        if (componentEl.Name.ToString() != "Component")
                        {
                            ae.AddUnknownNodeError(componentEl, filePath);
                            continue;
                        }

                        var component = new ElementPropertyComponent();

                        foreach (var el2 in componentEl.Elements())
                        {
                            switch (el2.Name.ToString())
                            {
                                case "Name":
                                    component.Name = el2.Value;
                                    break;

                                case "Value":
                                    component.Value = el2.Value;
                                    break;

                                case "IfcGuid":
                                    component.IfcGuid = new Guid(el2.Value);
                                    break;

                                default:
                                    ae.AddUnknownNodeError(el2, filePath);
                                    break;
                            }
                        }

                        // Ids follow insertion order from 0: the count before each Add gives 0, 1,
                        // 2 for three components.
                        component.Id = returnValue.Components.Count;
                        returnValue.Components.Add(component);
                    }
                    continue;
                case "Massencode":
                    continue; // Kind of migration module of legacy files, not needed anymore
                default:
                    ae.AddUnknownNodeError(childEl, filePath);
                    continue;
            }
        }

        return returnValue;
    }

    /// <summary>
    /// Positions whose text could not be resolved are dropped; ReadElementposition has already
    /// warned and counted them. For a repeated Index the first position is kept and later ones only
    /// raise a debug warning.
    /// </summary>
    private static ElementPositionCollection ReadPositionDictionary(XElement el, DataControl dc, LvProjectData? p, ref int notFoundPositions, string filePath, AvaError? ae)
    {
        var returnValue = new ElementPositionCollection();
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "Elementposition":
                    var pos = ReadElementposition(childEl, dc, p, ref notFoundPositions, filePath, ae);
                    if (pos.ParentPt != null)
                    {
                        if (!returnValue.Contains(pos.Index))
                        {
                            returnValue.Add(pos);
                        }
                        else
                        {
                            SendDebugWarning(ae, filePath, "Mehrfach vorhandene Elementposition {0}", pos.ParentPt.TextIndex);
                        }
                    }
                    break;

                default:
                    ae.AddUnknownNodeError(childEl, filePath);
                    break;
            }
        }
        return returnValue;
    }

    /// <summary>
    /// Child order matters. PreferStamm has to come before textIndex to take effect, and a
    /// Positionstext read before textIndex is kept, because the lookup below only fills a missing
    /// text.
    /// </summary>
    private static ElementPosition ReadElementposition(XElement el, DataControl dc, LvProjectData? p, ref int notFoundPositions, string filePath, AvaError? ae)
    {
        var returnValue = new ElementPosition();
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "ContentId":
                    returnValue.ContentId = ReadInt(childEl, filePath, ae);
                    break;

                case "PreferStamm":
                    returnValue.PreferStamm = ReadBool(childEl, filePath, ae);
                    break;

                case "Faktor":
                    returnValue.Faktor = ReadDecimal(childEl, filePath, ae);
                    break;

                case "Massencode":
                    returnValue.Reference = childEl.Value; // Legacy migration, unused value in later project versions
                    break;

                case "Positionstext":
                    // Reads an inline position text in every known language against the project,
                    // so the position does not depend on a lookup.
                    returnValue.ParentPt = PositionstextLoader.ReadPositionstext(childEl, LocalizationManager.Languages, p, filePath, ae);
                    break;

                case "textIndex":
                    var ti = LogicItemLoad.GetTextIndexFromString(childEl.Value, p, ae, true);
                    // With PreferStamm the global text is tried first. If that finds nothing, or
                    // PreferStamm is false, the project text is used.
                    if (returnValue.PreferStamm && returnValue.ParentPt == null) // load global text (for eg. broken links, major version changes etc)
                    {
                        returnValue.ParentPt = dc.Ptm.GetPositionstextStamm(ti, ae);
                    }
                    returnValue.ParentPt ??= dc.Ptm.GetPositionstext(p, ti, ae);

                    if (returnValue.ParentPt == null)
                    {
                        SendWarning(ae, filePath, "{0}, LB {1} konnte nicht gefunden werden", ti.PrintPrefix(false), ti.Leistungsbuch.Nummer);
                        // Passed back by ref into Element.FaultyPositionCount.
                        notFoundPositions++;
                    }
                    break;

                default:
                    ae.AddUnknownNodeError(childEl, filePath);
                    break;
            }
        }

        return returnValue;
    }

    /// <summary>
    /// Accepts two layouts. The first is a flat list of Item values, mapped by position into a
    /// ten-slot array. The second is Items with Massencode and Value children, each setting one
    /// ratio. The first structured Item switches the method to the second layout for the rest of
    /// the list.
    /// </summary>
    public static void ReadMRatioArray(XElement el, Element element, string filePath, AvaError ae)
    {
        var i = 0;
        // Slots not given a value stay 0. For example, three plain items 1, 2 and 3 give {1, 2, 3,
        // 0, 0, 0, 0, 0, 0, 0}.
        double[]? plainValues = new double[10];
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "Item":
                    if (!childEl.Elements().Any() && plainValues != null)
                    {
                        // Items past the tenth are counted but not stored.
                        if (i < plainValues.Length)
                        {
                            plainValues[i] = Convert.ToDouble(ReadDecimal(childEl, filePath, ae));
                        }
                        i++;
                    }
                    else
                    {
                        // Once null, this array can never come back, so no plain value from this
                        // list is ever applied.
                        plainValues = null;

                        var code = Massencode.None;
                        var measure = 0m;

                        foreach (var childEl2 in childEl.Elements())
                        {
                            switch (childEl2.Name.ToString())
                            {
                                case "Massencode":
                                    // Railing elements pass "Diameter" as a hint to the
                                    // stored-code lookup, which matches the "D" to "DM" migration
                                    // in ReadElement.
                                    code = Massencode.FromStoredCode(childEl2.Value, element.Category.Equals(ElementCategory.Railing) ? "Diameter" : null, out bool success);
                                    if (!success)
                                    {
                                        SendWarning(ae, filePath, "Massencode - Unbekannter Massencode {0}", childEl2.Value);
                                    }
                                    break;

                                case "Value":
                                    measure = ReadDecimal(childEl2, filePath, ae);
                                    break;

                                default:
                                    ae.AddUnknownNodeError(childEl2, filePath);
                                    break;
                            }
                        }
                        // The last read code and value are written. An Item lacking either writes
                        // Massencode.None or 0.
                        element.MRatios.SetValue(code, measure);
                    }
                    break;

                default:
                    ae.AddUnknownNodeError(childEl, filePath);
                    break;
            }
        }

        // Applied only when every Item was plain. Ratios from a structured list were already
        // written one by one above.
        if (plainValues != null)
        {
            element.MRatios.FromArray(plainValues);
        }
    }

    /// <summary>
    /// Resolves a category by its internal name first, then by its full display text. The text
    /// "Keine Elemente" maps straight to None without the display lookup.
    /// </summary>
    public static ElementCategory GetCategory(XElement childEl, string filePath, AvaError ae)
    {
        var category = (ElementCategory)ElementCategory.InitFromName(ElementCategory.None, childEl.Value, out var success, false);
        if (!success)
        {
            category = childEl.Value == "Keine Elemente" ? ElementCategory.None : (ElementCategory)ElementCategory.InitFromFullDisplay(ElementCategory.None, childEl.Value, out success);
            if (!success)
            {
                SendWarning(ae, filePath, "Elementkategorie - Unbekannte Kategorie {0})", childEl.Value);
            }
        }

        return category;
    }

    /// <summary>
    /// Used only by the railing migration in ReadElement: it renames the parameter "D" to "DM" and
    /// leaves all other parameters unchanged.
    /// </summary>
    private sealed class LegacyDiameterReplacer : IReplaceParameter
    {
        public string ReplaceParameter(string parameter)
        {
            return parameter == "D" ? "DM" : parameter;
        }

        public string ReplaceLineRef(int lineNr, MbType type)
        {
            return $"Z({lineNr})";
        }
    }
}
