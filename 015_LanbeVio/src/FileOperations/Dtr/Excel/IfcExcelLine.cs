/*
 * Turns one IFC element of a linked file into a line for Excel output. Category and reference come
 * from the file link, name and GUID come from the element link, and the remaining non-empty
 * element properties are copied into PropertyMap. IfcExcelLineCollection creates one line per
 * file/element pair and keys it by GUID text.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.Logics.Ifc;

namespace LanbeVio.FileOperations.Dtr.Excel
{
  public class IfcExcelLine : IAvaCollectionItem, IAvaSortOrder
  {
    public string Category;
    public string Reference;
    public string Name;
    public Guid Guid;
    public IfcElementPropertyCollection PropertyMap;

    #region Methods

    /// <summary>
    /// Returns either the compressed IFC form from IfcGuid or the 36-character hyphenated form in
    /// upper case.
    /// </summary>
    public string GetGuidString(bool ifcGuid)
    {
      if (ifcGuid)
      {
        return IfcGuid.ToIfcGuid(Guid);
      }
      return Guid.ToString("D").ToUpper();
    }

    public IfcExcelLine(IfcFileLink iFileLink, IfcElementLink iElementLink, IfcElementPropertyCollection propertyList)
    {
      Category = iFileLink.Category.ToString();
      Reference = iFileLink.Reference;
      Name = iElementLink.Name;
      Guid = iElementLink.ElementId;

      PropertyMap = new IfcElementPropertyCollection();
      foreach (IfcElementProperty prop in propertyList)
      {
        // Drops properties with empty values and those named Reference, Name or ElementId, because
        // the line already keeps those in its own fields. Each kept property is added as a new
        // IfcElementProperty built from the original.
        if (!String.IsNullOrEmpty(prop.IfcValue) && prop.IfcName != "Reference" && prop.IfcName != "Name" && prop.IfcName != "ElementId")
        {
          PropertyMap.Add(new IfcElementProperty(prop));
        }
      }

    }

    #endregion

    public string Index
    {
      get { return Guid.ToString(); }
    }

    public bool IsEqual(IAvaCollectionItem item)
    {
      return true;
    }

    public string AlternativeSortOrder
    {
      // Builds a sort key from three parts joined by "|". For example, Category "A", Reference "B"
      // and Name "C" give "A|B|C".
      get { return Category + "|" + Reference + "|" + Name; }
    }
  }

  public sealed class IfcExcelLineCollection : AvaCollection<IfcExcelLine>
  {
    protected override AvaCollection<IfcExcelLine> GetCollectionConstructor()
    {
      return new IfcExcelLineCollection();
    }

    protected override IfcExcelLine Copy(IfcExcelLine item)
    {
      return item;
    }

    public void AddItems(IfcFileLink fl, IfcElementLink el)
    {
      this.Add(new IfcExcelLine(fl, el, el.Properties));
    }

    public IfcExcelLineCollection() : base(true) { }
  }
}
