/*
 * Models one bill-of-quantities element: its name and folder, German description and note texts,
 * optional IFC content, a Leistungsbuch reference, ratios, custom formulas, positions and
 * properties. GetMcValue resolves a Massencode in three steps. It first looks for a coded property
 * in DefinedProperties, then for a custom formula evaluated over GetMassenCodeComponents, and
 * finally falls back to MRatios. DefinedProperties reads from IfcContent when it is set and from
 * FreeProperties otherwise, so the same lookups serve IFC-based elements and free elements.
 * UpdateValues does all copying, and it rebuilds FreeProperties from the category template when
 * the source has a different category. Index builds the collection key from category, upper-cased
 * path and LB number.
 */
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Elements;

public class Element : IAvaCollectionItem
{
    //Name
    public string Name;
    //Pfad
    public string Folder;
    //Kategorie
    public ElementCategory Category;
    //Beschreibung
    public LargeString Beschreibung;
    //Notiz
    public LargeString Notiz;
    //IFC Inhalt
    public UnitedIfcContent IfcContent;
    //Temp
    public UnitedIfcContent PreviousIfcContent;
    //Leistungsbuch
    public Leistungsbuch Leistungsbuch;
    //Massenverhältnisse
    public MRatioCollection MRatios;
    //Grundwert
    public Massencode Grundwert;
    //Projektelement?
    public bool ProjectElement;
    //Positionen
    public ElementPositionCollection Positions;
    //Rechenansätze
    public ElementFormulaCollection CustomFormulas;
    //Lücken
    public LueckenTemplateCollection LueckenTemplates;
    //Freie Properties
    public AvaElementPropertyCollection FreeProperties;
    //Geladen oder nut temp?
    public bool IsLoaded;
    //Anzahl fehlermeldungen
    public int FaultyPositionCount;

    /// <summary>
    /// IfcContent being null is what marks the element as working on its free properties instead of
    /// the IFC property set.
    /// </summary>
    public AvaElementPropertyCollection DefinedProperties => IfcContent == null ? FreeProperties : IfcContent.Properties;
    public AvaElementPropertyCollection AllProperties
    {
        get
        {
            // Builds a fresh list in the category template's property order; it stays empty when
            // the category has no IFC content constructor. For each template entry, a defined
            // property with the same Index is wrapped in a new AvaElementProperty; otherwise the
            // template property itself is added.
            AvaElementPropertyCollection col = new();

            if (UnitedIfcContent.GetIfcContentConstructor(Category) != null)
            {
                foreach (var elementP in UnitedIfcContent.GetIfcContentConstructor(Category).Properties)
                {
                    col.Add(DefinedProperties.Contains(elementP.Index) ? new AvaElementProperty(DefinedProperties[elementP.Index]) : elementP);
                }
            }
            return col;
        }
    }

    /// <summary>
    /// Get values for massencodes
    /// </summary>
    /// <param name="m">Massencode</param>
    public MassenCodeComponentCollection GetMcValue(string m, AvaError ae)
    {
        MassenCodeComponentCollection result = new();
        // Matches on the code's ShortDisplay and skips properties without a code. When several
        // properties share a code, only the first one counts.
        AvaElementProperty p = DefinedProperties.FirstOrDefault(x => x.Code != null && x.Code.ShortDisplay == m);
        //Bestimmte Regel für exisiterende Codes, für andere wird neu berechnet

        if (p != null)
        {
            // A matching property wins over formulas and ratios, and the result always holds
            // exactly this one component.
            MassenCodeComponent mc = new()
            {
                Reference = p.Code.ShortDisplay
            };
            //Es gibt weitere Berechnungen für Massencode (nicht über normale Berechnungslogik)
            if (p.Components.Count != 0)
            {
                mc.Components = p.Components;
                mc.Result = p.DecimalValue;
            }
            else
            {
                mc.Result = p.DecimalValue;
            }

            result.Add(mc);
            return result;
        }

        // A custom formula takes precedence over the ratio value. It receives the whole component
        // collection, so its formula can reference other codes of this element.
        if (CustomFormulas.Contains(m))
        {
            result = CustomFormulas[m].GetResult(GetMassenCodeComponents(), ae);
        }
        else
        {
            // Used when the code is neither a property nor a custom formula; the result then holds
            // the single value from the ratio collection.
            result.Add(MRatios.GetValue(m));

        }
        return result;
    }

    /// <summary>
    /// Collections start empty rather than null, because UpdateValues, IsEqual and GetMcValue
    /// dereference them without checks.
    /// </summary>
    public Element()
    {
        Name = "";
        Folder = "";
        Category = ElementCategory.None;
        Beschreibung = "";
        Notiz = "";
        IfcContent = null;
        PreviousIfcContent = null;
        Leistungsbuch = null;
        MRatios = new MRatioCollection();
        Grundwert = Massencode.None;
        ProjectElement = false;
        Positions = new ElementPositionCollection();
        CustomFormulas = new ElementFormulaCollection();
        LueckenTemplates = new LueckenTemplateCollection();
        FreeProperties = new AvaElementPropertyCollection();
    }

    /// <summary>
    /// Category is assigned before UpdateValues so both categories match and FreeProperties is
    /// copied from e instead of being rebuilt from a template. IsLoaded and FaultyPositionCount are
    /// not touched, so a copy starts with their defaults.
    /// </summary>
    public Element(Element e)
    {
        Category = e.Category;
        UpdateValues(e);
    }

    public static string GetElementPath(string elementePath, Element e)
    {
        // With root "R", Folder "A" and Name "W1" this gives R/A/W1.el using the platform
        // separator; an empty or null Folder gives R/W1.el.
        string filePath = elementePath;
        if (!string.IsNullOrEmpty(e.Folder))
        {
            filePath = Path.Combine(filePath, e.Folder);
        }

        return Path.Combine(filePath, e.Name + ".el");
    }

    public void UpdateValues(Element e)
    {
        Name = e.Name;
        Folder = e.Folder;
        // Round-tripping through string gives this element its own LargeString instances.
        Beschreibung = new LargeString((string)e.Beschreibung);
        Notiz = new LargeString((string)e.Notiz);
        IfcContent = null;
        if (e.IfcContent != null)
        {
            // Creates a fresh content object of the source's IFC category and fills it from the
            // source, so the two elements do not share IfcContent.
            IfcContent = UnitedIfcContent.GetIfcContentConstructor(e.IfcContent.Category);
            IfcContent.Update(e.IfcContent);
        }

        // PreviousIfcContent and, further down, Leistungsbuch are assigned by reference and stay
        // shared with e.
        PreviousIfcContent = e.PreviousIfcContent;
        Grundwert = e.Grundwert;
        // On a category change, FreeProperties is rebuilt in the new category's template order. An
        // entry is kept from this element's current FreeProperties (not from e's) when its Index
        // exists in the template, and template defaults fill the rest. A target category without a
        // template, such as None, leaves FreeProperties empty.
        if (Category != e.Category)
        {
            AvaElementPropertyCollection properties = [];
            UnitedIfcContent tempContent = UnitedIfcContent.GetIfcContentConstructor(e.Category);
            if (tempContent != null)
            {
                foreach (AvaElementProperty ep in tempContent.Properties)
                {
                    AvaElementProperty p = ep;
                    //Original properties nur übernehmen, wenn Eigenschaft auch existiert
                    if (FreeProperties != null && FreeProperties.Contains(ep.Index))
                    {
                        p = FreeProperties[ep.Index];
                    }
                    properties.Add(p);
                }
            }

            FreeProperties = properties;
            Category = e.Category;
        }
        else
        {
            // Same category: takes an item copy of e's free properties, discarding this element's
            // own.
            FreeProperties = (AvaElementPropertyCollection)e.FreeProperties.ItemCopy();
        }
        Leistungsbuch = e.Leistungsbuch;
        MRatios = e.MRatios.Copy();
        Grundwert = e.Grundwert;
        ProjectElement = e.ProjectElement;

        Positions = (ElementPositionCollection)e.Positions.ItemCopy();

        CustomFormulas = (ElementFormulaCollection)e.CustomFormulas.ItemCopy();

        LueckenTemplates = (LueckenTemplateCollection)e.LueckenTemplates.ItemCopy();
    }

    /// <summary>
    /// Get components for massencode view
    /// </summary>
    public MassenCodeComponentCollection GetMassenCodeComponents()
    {
        // Starts from the ratio values. A free element (category None) adds a zero entry for each
        // ratio code missing from them. Other categories add the value of each coded property that
        // has no entry yet. StackMode and Components are then overwritten from the property even
        // when the entry came from the ratios.
        MassenCodeComponentCollection mcCol = MRatios.ToMassenCodeComponentCollection();

        if (Category == ElementCategory.None)
        {
            foreach (Massencode m in MRatios.OrderArray)
            {
                if (!mcCol.Contains(m.ShortDisplay))
                {
                    mcCol.Add(new MassenCodeComponent { Reference = m.ShortDisplay, Result = 0 });
                }
            }
        }
        else
        {
            foreach (var p in DefinedProperties.Where(p => p.Code != null))
            {
                if (!mcCol.Contains(p.Code.ShortDisplay))
                {
                    mcCol.Add(new MassenCodeComponent { Reference = p.Code.ShortDisplay, Result = p.DecimalValue });
                }
                mcCol[p.Code.ShortDisplay].StackMode = p.StackMode;
                mcCol[p.Code.ShortDisplay].Components = p.Components;
            }
        }
        return mcCol;
    }


    public virtual string Index
    {
        get
        {
            if (ProjectElement)
            {
                // Dropping the folder means a project element keeps one key regardless of folder,
                // while the Leistungsbuch number still separates copies per book.
                return IndexWithoutFolder; //Für Projektelement ist der Pfad (soll unlöschbar sein) für mehrere Leistungsbücher doppelt anlegbar
            }
            return GetIndex(Category, Name, Folder, Leistungsbuch); 
        }
    }

    public string IndexWithoutFolder => GetIndex(Category, Name, "", Leistungsbuch);

    public static string GetIndex(ElementCategory category, string name, string folder, Leistungsbuch lb)
    {
        // Category converts via ToString, which returns FullDisplay. Category Wall, folder "a",
        // name "w1" and LB number "01" give "Wand|A/W1|01" with the platform separator. With no
        // folder and no Leistungsbuch the result is "Wand|W1|##".
        return category + "|" + Path.Combine((folder ?? "").ToUpper(), name.ToUpper()) + "|" + (lb ?? new Leistungsbuch("") { Nummer = "##" }).Nummer;
    }

    public bool IsEqual(IAvaCollectionItem item)
    {
        Element o = item as Element;

        // Leistungsbuch is compared with == and Grundwert by ShortDisplay only. ProjectElement,
        // PreviousIfcContent, IsLoaded and FaultyPositionCount are not part of the comparison.
        return o != null
            && Name == o.Name
            && Folder == o.Folder
            && LargeString.IsEqual(Beschreibung, o.Beschreibung, StringComparison.CurrentCulture)
            && LargeString.IsEqual(Notiz, o.Notiz, StringComparison.CurrentCulture)
            && UnitedIfcContent.IsEqual(IfcContent, o.IfcContent) 
            && Leistungsbuch == o.Leistungsbuch
            && MRatios.IsEqual(o.MRatios)
            && Grundwert.ShortDisplay == o.Grundwert.ShortDisplay
            && Category == o.Category
            && Positions.IsEqual(o.Positions)
            && CustomFormulas.IsEqual(o.CustomFormulas)
            && LueckenTemplates.IsEqual(o.LueckenTemplates)
            && FreeProperties.IsEqual(o.FreeProperties);
    }

    public bool IsEmpty()
    {
        // An element counts as empty without a name or without a Leistungsbuch, even if everything
        // else is filled.
        return string.IsNullOrEmpty(Name) || Leistungsbuch == null;
    }

    public override string ToString()
    {
        return Name;
    }

    public string PrintPrefix()
    {
        // Gives "W1, LB 01", or "W1, LB " when no Leistungsbuch is set.
        return Name + ", LB " + Leistungsbuch?.Nummer;
    }
}
