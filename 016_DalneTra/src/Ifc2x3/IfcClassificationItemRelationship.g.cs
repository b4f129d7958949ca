using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcClassificationItemRelationship : IfcEntity
  {
    private IfcId relatingItem;
    private SetOf_IfcClassificationItem_1_n relatedItems;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingItem, ref ds.firstAttrib);
      bool firstSet = true;
      if (DebugListOpen(RelatedItems, ref ds.firstAttrib))
      {
        foreach (IfcId item in RelatedItems)
        {
          DebugIfcId(item, ref firstSet);
        }
        System.Console.Write(")");
      }
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCLASSIFICATIONITEMRELATIONSHIP";
    }

    /// <summary>
    /// The classification item that is relating a set of items.
    /// </summary>
    /// <remarks>
    /// In order to retrieve the instance of IfcClassificationItem you need to call GetRelatingItem() method.
    /// </remarks>
    public IfcId RelatingItem { get { return relatingItem; } }
    /// <summary>
    /// Retrieves The classification item that is relating a set of items.
    /// </summary>
    public IfcClassificationItem GetRelatingItem()
    {
      return relatingItem == null ? default(IfcClassificationItem) :
        ifcDB.GetEntity(relatingItem.DbId) as IfcClassificationItem;
    }

    /// <summary>
    /// A set of classification items from the classification system that are related to the classification item given by the RelatingItem attribute.
    /// </summary>
    public SetOf_IfcClassificationItem_1_n RelatedItems { get { return relatedItems; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      var deli = Step.RStepDelimiter.Komma;
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, deli, ref relatingItem);
      if (rs.reader.nesting == 0)
        deli = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, deli))
      {
        relatedItems = new SetOf_IfcClassificationItem_1_n();
        bool lastItem = false;
        while (!lastItem)
        {
          IfcId valueObj;
          if (ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out valueObj, ref lastItem))
          {
            relatedItems.Add(valueObj);
          }
        }
        rs.reader.ReadListEnd(deli);
      }
    }
  } // class
} // namespace
