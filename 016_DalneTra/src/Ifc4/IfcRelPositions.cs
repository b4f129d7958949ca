/*
 * Models a relation from one positioning element to a set of products. After the inherited
 * attributes, ReadStep reads the positioning element id and then the product list, and DoDebug
 * prints them in that order. The nesting counter, raised around each base call, lets only the
 * outermost level end the record.
 */
using DalneTra.Core;

namespace DalneTra.Ifc4
{
  public class IfcRelPositions : IfcRelConnects
  {

    public override void DoDebug(ref DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // The positioning element comes first, matching the read order.
      DebugIfcId(relatingPositioningElement, ref ds.firstAttrib);
      bool first = true;
      if (DebugListOpen(RelatedProducts, ref ds.firstAttrib)) {
        foreach (IfcId v in RelatedProducts) 
          DebugIfcId(v, ref first);
        System.Console.Write(')');
      }
      if (ds.nesting == 0) 
        System.Console.WriteLine(')');
    }

    public override string TypeString() {
      return "IFCRELPOSITIONS";
    }
    
    private IfcId relatingPositioningElement;
    public IfcId RelatingPositioningElement { get { return relatingPositioningElement; } }
    /// <summary>
    /// Null when no id was read or the entity is not an IfcPositioningElement.
    /// </summary>
    public IfcPositioningElement GetRelatingPositioningElement() {
      if(relatingPositioningElement != null) 
        return ifcDB.GetEntity(relatingPositioningElement.DbId) as IfcPositioningElement;
      return null;
    }
    private SetOf_IfcProduct_1_n relatedProducts;
    public SetOf_IfcProduct_1_n RelatedProducts { get { return relatedProducts; } }
    
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = Step.RStepDelimiter.Komma;
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, delim, ref relatingPositioningElement);
      // The product list is last, so only at nesting 0 is its closing delimiter KommaParen.
      if(rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
      if(rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delim)) {
        relatedProducts = new SetOf_IfcProduct_1_n();
        bool stop = false;
        // ReadIfcId sets stop at the end of the list. Ids are added only when the call returns
        // true.
        while(!stop) {
          if(ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out var lst_0, ref stop)) {
            relatedProducts.Add(lst_0);
          }
        }
        rs.reader.ReadListEnd(delim);
      }
    }
  }
}
