/*
 * Reads a parameter catalogue from an XML file into a ParameterList, and offers static readers
 * that other loaders call on their own elements for parameter lists, parameter definitions,
 * pictograms, IFC references and variables. Run loads the document and hands the root to
 * ReadParameterListContent, which dispatches on child element names to ReadParametersets,
 * ReadParamCol (which builds each entry with ReadLbParameter) and ReadPiktogramme. Most readers
 * report unexpected elements through ae.AddUnknownNodeError and keep reading, and where duplicates
 * are checked the first entry is kept and later ones only produce a warning. The three variable
 * readers all build their entries through ReadVariable, which binds a variable to a parameter only
 * when a Kennung element is present. The private field _pl is the only instance state and is
 * written only by Run.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Internal.Contact;
using LanbeVio.Logics.Parser;
using IO=System.IO;

namespace LanbeVio.FileOperations.Internal.Parameter
{
  /// <summary>
  /// Run is the only instance entry point and relies on FilePath and Ae from the constructor; every
  /// other reader is static and works on whatever element it is given.
  /// </summary>
  public class ParameterVariableLoader: XmlLoader
  {
    public ParameterVariableLoader(string filePath, AvaError ae): base(filePath, ae)
    {
    }

    /// <summary>
    /// Overrides the base class version hook with the constant 1.
    /// </summary>
    protected override decimal GetVersion()
    {
      return 1M;
    }
    /// <summary>
    /// Holds the list built by the most recent Run call; it is used only inside Run.
    /// </summary>
    ParameterList _pl;

    /// <summary>
    /// Returns null when the document has no root element or when any exception is thrown while
    /// loading or reading; in the exception case the message goes to SendError and nothing is
    /// rethrown.
    /// </summary>
    public ParameterList Run()
    {
      try
      {
        Doc = XDocument.Load(this.FilePath);
        if (Doc.Root == null) { return null; }
        _pl = ReadParameterListContent(Doc.Root, FilePath, Ae);
        // ReadParameterListContent never returns null, so only the Kennung needs checking. When
        // the file has no Kennung element, the file name stands in with dashes turned into dots,
        // e.g. "abc-12-3.xml" gives "abc.12.3".
        if (_pl.Kennung == null)
        {
          _pl.Kennung = IO.Path.GetFileNameWithoutExtension(FilePath).Replace('-', '.');
        }
        _pl.FolderPath = IO.Path.GetDirectoryName(FilePath);
        // UpdateSets is called last, after Kennung and FolderPath have been set on the fully read
        // list.
        _pl.UpdateSets();
        return _pl;
      }
      catch (Exception ex)
      {
        SendError(ex.Message);
      }
      return null;
    }

    /// <summary>
    /// Read Parametersets from Xml file
    /// </summary>
    static ParameterSetCol ReadParametersets(XElement el, string filePath, AvaError ae)
    {
      ParameterSetCol res = new ParameterSetCol();
      int n = 0;
      foreach (var current in el.Elements())
      {
        if (current.Name == "Parameterset")
        {
          ParameterSet ps = new ParameterSet();
          foreach (var setEl in current.Elements())
          {
            switch (setEl.Name.ToString())
            {
              case "Bezeichnung":
                ps.Bezeichnung = setEl.Value;
                break;
              case "Kommentar":
                ps.Kommentar = setEl.Value;
                break;
              default:
                ae.AddUnknownNodeError(setEl, filePath);
                break;
            }
          }
          if (!ParameterSet.IsEmpty(ps))
          {
            ps.Id = n;
            n++;
            res.Add(ps);
          }
        }
        else
        {
          ae.AddUnknownNodeError(current, filePath);
        }
      }
      return res;
    }

    /// <summary>
    /// Read Variables from element
    /// </summary>
    public static void ReadVariablenPosition(XElement el, ILvManagement lvm, LeistungsPosition lp, string filePath,
      AvaError ae)
    {
      foreach (var current in el.Elements())
      {
        if (current.Name == "Kennwert" || current.Name == "Variable")
        {
          VariableItemPos variable = ReadVariable(current, lvm, lp, null, filePath, ae);
          if (variable != null && !variable.IsEmpty())
          {
            if (!lp.Variables.Contains(variable.Index))
            {
              lp.Variables.Add(variable);
            }
            else
            {
              SendDebugWarning(ae, filePath, "Mehrfach vorhandene Variable {0}", variable.Index);
            }
          }
        }
        else
        {
          ae.AddUnknownNodeError(current, filePath);
        }
      }
    }

    /// <summary>
    /// Read Variables from element
    /// </summary>
    public static VariableCollection ReadVariablenProjekt(XElement el, ILvManagement lvm, LeistungsPosition lp,
      string filePath, AvaError ae)
    {
      VariableCollection res=new VariableCollection();
      foreach (var current in el.Elements())
      {
        if (current.Name == "Variable")
        {
          VariableItemPos variable = ReadVariable(current, lvm, lp, null, filePath, ae);
          if (variable != null && !variable.IsEmpty())
          {
            if (!res.Contains(variable.Index))
            {
              res.Add(variable);
            }
            else
            {
              SendDebugWarning(ae, filePath, "Mehrfach vorhandene Variable {0}", variable.Index);
            }
          }
        }
        else
        {
          ae.AddUnknownNodeError(current, filePath);
        }
      }
      return res;
    }

    /// <summary>
    /// Replaces b.Variables with a new collection, so any variables the bidder held before are
    /// discarded. Each element must carry a PosIndex attribute naming a LeistungsPosition in
    /// p.Positions. Elements without the attribute are skipped without any message. An index that
    /// is missing, or that names another kind of position, gives a warning and the element is
    /// skipped.
    /// </summary>
    public static void ReadVariablenBieter(XElement el, 
      BieterSpiegel b, LvProjectData p, string filePath,
      AvaError ae)
    {
      b.Variables = new VariableCollection();
      foreach (var current in el.Elements())
      {
        if (current.Name == "Kennwert" || current.Name == "Variable")
        {
          XAttribute posIndexAttr = current.Attribute("PosIndex");
          if (posIndexAttr != null)
          {
            string posIndex = posIndexAttr.Value;
            if (p.Positions.Contains(posIndex) && p.Positions[posIndex] is LeistungsPosition lp)
            {
              VariableItemPos variable = ReadVariable(current, p, lp, b, filePath, ae);
              if (variable != null && !variable.IsEmpty())
              {
                if (!b.Variables.Contains(variable.Index))
                {
                  b.Variables.Add(variable);
                }
                else
                {
                  SendDebugWarning(ae, filePath, "Mehrfach vorhandene Variable {0}", variable.Index);
                }
              }
            }
            else
            {
              SendWarning(ae, filePath, "Variable - nicht vorhandene Position {0}", posIndex);
            }
          }
        }
        else
        {
          ae.AddUnknownNodeError(current, filePath);
        }
      }
    }

    /// <summary>
    /// Parameterkatalog einlesen
    /// </summary>
    public static ParameterList ReadParameterListContent(XElement parentEl, string filePath,
      AvaError ae)
    {
      ParameterList res = new ParameterList();
      foreach (var el in parentEl.Elements())
      {
        switch (el.Name.ToString())
        {
          case "Kennung":
            res.Kennung = el.Value;
            break;
          case "Bezeichnung":
            res.Bezeichnung = el.Value;
            break;
          case "Herausgeber":
            ContactLoader.ReadFirma(el, res.HerausgeberFirma, filePath, ae);
            break;
          case "HerausgeberPerson":
            ContactLoader.ReadPerson(el, res.HerausgeberPerson, filePath, ae);
            break;
          case "Version":
            res.Version = ReadInt(el,filePath,ae);
            break;
          case "VersionDatum":
            res.VersionsDatum =
              ReadAvaDateTime(el, filePath, ae);
            break;
          case "Status":
            ReadEnum(el, out res.Status, filePath, ae);
            break;
          case "Beschreibung":
            res.Beschreibung = el.Value;
            break;
          case "Grafik":
            res.Grafik = ReadImage(el, filePath, ae);
            break;
          case "Url":
            res.Url = el.Value;
            break;
          case "Piktogramme":
            res.Piktogramme = ReadPiktogramme(el, filePath, ae);
            break;
          case "Parametersets":
            res.ParameterSets = ReadParametersets(el, filePath, ae);
            break;
          case "Parameters":
            res.Parameters = ReadParamCol(el, res.Kennung, filePath, ae);
            break;
        }
      }
      return res;
    }

    /// <summary>
    /// Read list of local parameter lists
    /// </summary>
    public static ParameterListCol ReadLocalParameterLists(XElement el,
      string filePath, AvaError ae)
    {
      ParameterListCol res = new ParameterListCol();
      foreach (var pl in el.Elements())
      {
        if (pl.Name == "LocalParameterList")
        {
          ParameterList lpl = ReadParameterListContent(pl,filePath,ae);
          if (lpl!=null&&!string.IsNullOrEmpty(lpl.Kennung))
          {
            if (!res.Contains(lpl.Index))
            {
              res.Add(lpl);
            }
            else
            {
              SendWarning(ae,filePath,"Mehrfach vorhandene Parameterliste {0}",lpl.Kennung);
            }
          }
        }
        else
        {
          ae.AddUnknownNodeError(pl, filePath);
        }
      }
      return res;
    }

    /// <summary>
    /// A parameter without its own ListId inherits listId. A parameter with an empty Kennung is
    /// dropped with a warning. A parameter that res.Contains already reports as present is skipped
    /// with a debug warning. Ids are given sequentially to accepted entries, and RenumberIDs is
    /// then applied once to the finished collection.
    /// </summary>
    public static ParameterDefCol ReadParamCol(XElement el, string listId, string filePath,
      AvaError ae)
    {
      ParameterDefCol res = new ParameterDefCol();
      int id = 0;
      foreach (var current in el.Elements())
      {
        if (current.Name == "Parameter")
        {
          ParameterDef lbPara = ReadLbParameter(current, filePath, ae);
          if (string.IsNullOrEmpty(lbPara.ListId))
          {
            lbPara.ListId = listId;
          }
          if (string.IsNullOrEmpty(lbPara.Kennung))
          {
            SendWarning(ae,filePath,"Leere Parameter Kennung");
          }
          else  if (!res.Contains(lbPara))
          {
            lbPara.Id = id;
            id++;
            res.Add(lbPara);
          }
          else
          {
            SendDebugWarning(ae,filePath,"Mehrfach vorhandener Parameter {0}",lbPara.Kennung);
          }
        }
        else
        {
          ae.AddUnknownNodeError(current, filePath);
        }
      }
      res.RenumberIDs();
      return res;
    }
    /// <summary>
    /// Parameter einlesen
    /// </summary>
    private static ParameterDef ReadLbParameter(XElement el, string filePath, AvaError ae)
    {
      ParameterDef res = new ParameterDef();
      foreach (var current in el.Elements())
      {
        switch (current.Name.ToString())
        {
          case "ListId":
            res.ListId = current.Value;
            break;
          case "Kennung":
            res.Kennung = current.Value;
            break;
          case "Bezeichnung":
            res.Bezeichnung = current.Value;
            break;
          case "Set":
            res.Set = new ParameterSet() { Bezeichnung = current.Value };
            break;
          case "Kommentar":
            res.Kommentar = current.Value;
            break;
          case "Kategorie":
            // If the name is not found, the legacy value "Auswahl" is mapped to Einzeilig. Any
            // other unknown name is logged as an error, and Kategorie keeps whatever InitFromName
            // returned.
            res.Kategorie = (KpKategorie)AvaEnumType.InitFromName(KpKategorie.None, current.Value, out bool found, false);
            if (!found)
            {
              if (current.Value == "Auswahl")
              {
                res.Kategorie = KpKategorie.Einzeilig;
              }
              else
              {
                ae.OnErrorFile(filePath, ErrorType.Error, "Typ {0} nicht gefunden", current.Value);
              }
            }
            break;
          case "Auswahl":
            res.SelRes = new ParameterDef.SelectionRestriction();
            foreach (var selEl in current.Elements())
            {
              switch (selEl.Name.ToString())
              {
                case "Daten":
                  if (res.Kategorie == KpKategorie.Zahl)
                  {
                    res.SelRes.AllowedValues.Add(new ParameterDef.SelectionEntry(ReadDecimal(selEl, filePath, ae)));
                  }
                  else
                  {
                    res.SelRes.AllowedValues.Add(new ParameterDef.SelectionEntry(selEl.Value));
                  }

                  break;
                case "CustomValueAllowed":
                  res.SelRes.CustomValueAllowed = ReadBool(selEl, filePath, ae);
                  break;
                default:
                  ae.AddUnknownNodeError(selEl, filePath);
                  break;
              }
            }
            break;
          case "Einheit":
            if (res.MathRes == null)
            {
              res.MathRes = new ParameterDef.MathRestriction();
            }
            res.MathRes.Einheit = current.Value;
            break;
          case "Nachkommastellen":
            if (res.MathRes == null)
            {
              res.MathRes = new ParameterDef.MathRestriction();
            }
            res.MathRes.DecimalDigits = ReadInt(current, filePath, ae);
            break;
          case "Min":
            if (res.MathRes == null)
            {
              res.MathRes = new ParameterDef.MathRestriction();
            }
            res.MathRes.MinValue = ReadDecimal(current, filePath, ae);
            break;
          case "Max":
            if (res.MathRes == null)
            {
              res.MathRes = new ParameterDef.MathRestriction();
            }
            res.MathRes.MaxValue = ReadDecimal(current, filePath, ae);
            break;
          case "SumUpForEvaluation":
            if (res.MathRes == null)
            {
              res.MathRes = new ParameterDef.MathRestriction();
            }
            res.MathRes.SumUpForEvaluation = ReadBool(current, filePath, ae);
            break;
          case "MengenDepended":
            if (res.MathRes == null)
            {
              res.MathRes = new ParameterDef.MathRestriction();
            }
            res.MathRes.MengenDepended = ReadBool(current, filePath, ae);
            break;
          case "Rechenansatz":
            if (res.MathRes == null)
            {
              res.MathRes = new ParameterDef.MathRestriction();
            }
            // XML parsing turns line breaks in text content into plain LF, so this restores the
            // platform line ending, e.g. "a\nb" becomes "a\r\nb" on Windows.
            res.MathRes.Rechenansatz = current.Value.Replace("\n", Environment.NewLine);
            break;
          case "ExportSortOrder":
            var s = current.Value;
            // An empty or non-integer value leaves ExportSortOrder unchanged and reports nothing.
            if (!string.IsNullOrEmpty(s)
                && Int32.TryParse(s, out int n))
            {
              res.ExportSortOrder = n;
            }
            break;
          case "PrecedingHeaderText":
            res.PrecedingHeaderText = current.Value;
            break;
          case "PrecedingHeaderKommentar":
            res.PrecedingHeaderKommentar = current.Value;
            break;
          case "Piktogramm":
            // This can be null when the pictogram has no valid Id.
            res.Piktogramm = ReadPiktogramm(current);
            break;
          case "IfcReferences":
            res.IfcReferences = ReadIfcReferences(current);
            break;
          default:
            ae.AddUnknownNodeError(current, filePath);
            break;
        }
      }
      return res;
    }

    /// <summary>
    /// Read list of Piktogram
    /// </summary>
    private static PiktogrammCol ReadPiktogramme(XElement el, string filePath, AvaError ae)
    {
      PiktogrammCol res = new PiktogrammCol();
      foreach (var pele in el.Elements())
      {
        if (pele.Name == "Piktogramm")
        {
          Piktogramm pk = ReadPiktogramm(pele);
          if (pk != null)
          {
            res.Add(pk);
          }
        }
        else
        {
          ae.AddUnknownNodeError(pele, filePath);
        }
      }
      return res;
    }

    /// <summary>
    /// Read Piktogramm from element
    /// </summary>
    private static Piktogramm ReadPiktogramm(XElement el)
    {
      Piktogramm p = new Piktogramm();
      foreach (var pele in el.Elements())
      {
        switch (pele.Name.ToString())
        {
          case "Id":
            if (Guid.TryParse(pele.Value, out Guid n))
            {
              p.Id = n;
            }
            break;
          case "Bezeichnung":
            p.Bezeichnung = pele.Value;
            break;
          case "SvgDaten":
            p.SvgDaten = pele.Value;
            break;
        }
      }
      return p.Id != Guid.Empty ? p : null;
    }

    /// <summary>
    /// IfcReference einlesen
    /// </summary>
    private static List<A2063IfcPropertyReference> ReadIfcReferences(XElement el)
    {
      List<A2063IfcPropertyReference> res = new List<A2063IfcPropertyReference>();
      foreach (var propRefElement in el.Elements())
      {
        if (propRefElement.Name == "IfcReference")
        {
          A2063IfcPropertyReference pr = new A2063IfcPropertyReference();
          foreach (var cel in propRefElement.Elements())
          {
            switch (cel.Name.ToString())
            {
              case "Entity":
                pr.Entity = cel.Value;
                break;
              case "Set":
                pr.Set = cel.Value;
                break;
              case "Property":
                pr.Property = cel.Value;
                break;
            }
          }
          if (!string.IsNullOrEmpty(pr.Property))
          {
            res.Add(pr);
          }
        }
      }
      // Callers therefore get null both for an empty IfcReferences element and for one whose
      // entries all lack a Property.
      return res.Count > 0 ? res : null;
    }

    /// <summary>
    /// Read Variable from element
    /// </summary>
    private static VariableItemPos ReadVariable(XElement el,
      ILvManagement lvm, Position pos, BieterClass b,
      string filePath, AvaError ae)
    {
      VariableItemPos res = new VariableItemPos(null, null, null);

      string listId=null;
      string kennung=null;
      foreach (var propRefElement in el.Elements())
      {
        switch (propRefElement.Name.ToString())
        {
          case "ListId":
            listId=propRefElement.Value;
            break;
          case "Kennung":
            kennung = propRefElement.Value;
            break;
          case "Anmerkung":
            res.Anmerkung = propRefElement.Value;
            break;
          case "Value":
            res.Value = propRefElement.Value;
            break;
          default:
            ae.AddUnknownNodeError(propRefElement, filePath);
            break;
        }
      }

      if (!string.IsNullOrEmpty(kennung))
      {
        res.SetKp(lvm,pos.Leistungsbuch, listId, kennung);
        res.PosRef = pos;
        res.Bieter = b;
      }

      return res;
    }
  }
}
