/*
 * Adds one required product reference after the inherited assignment attributes. As the final
 * attribute, it takes the closing-parenthesis delimiter when no subclass is reading.
 * GetRelatingProduct resolves the stored IfcId through the entity database and yields null when it
 * is unset or not a product.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;
public class IfcRelAssignsToProduct : IfcRelAssigns
{
  private IfcId relatingProduct;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    DebugIfcId(relatingProduct, ref ds.firstAttrib);

    if(ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCRELASSIGNSTOPRODUCT";

  public IfcId RelatingProduct => relatingProduct;

  public IfcProduct? GetRelatingProduct() =>
    relatingProduct != null ? ifcDB.GetEntity(relatingProduct.DbId) as IfcProduct : null;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var dx = RStepDelimiter.Komma;
    if(rs.reader.nesting == 0) dx = RStepDelimiter.KommaParen;

    IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, dx, ref relatingProduct);
  }
}
