/*
 * Holds the combined property set for columns, numbered from 1 with Count first and then the
 * column attribute, common and quantity lists in that order.
 */
namespace LanbeVio.DataTypes.Ifc.Column;

public class ColumnUnitedIfcContent : UnitedIfcContent
{
    public ColumnUnitedIfcContent()
    {
        Category = LanbeVio.DataTypes.Elements.ElementCategory.Column;

        var counter = 1;

        Properties.Add(new AvaElementProperty(counter, AvaElementPropertyColumnConst.Count));

        counter++;

        foreach (var pd in AvaElementPropertyColumnConst.ColumnAttributes)
        {
            Properties.Add(new AvaElementProperty(counter, pd));
            counter++;
        }

        foreach (var pd in AvaElementPropertyColumnConst.ColumnCommon)
        {
            Properties.Add(new AvaElementProperty(counter, pd));
            counter++;
        }

        foreach (var pd in AvaElementPropertyColumnConst.ColumnBaseQuantities)
        {
            Properties.Add(new AvaElementProperty(counter, pd));
            counter++;
        }
    }

    protected override void PopulateProperties(IfcContent ic)
    {
        // Count is restored under number 1 if absent, so the lookup by name below finds it.
        if (!Properties.Contains(AvaElementPropertyColumnConst.Count.Name))
        {
            Properties.Add(new AvaElementProperty(1, AvaElementPropertyColumnConst.Count));
        }

        // Adds the value "1" with the element's name and id, giving Count one entry per column
        // passed in.
        Properties[AvaElementPropertyColumnConst.Count.Name].AddValue("1", ic.Name, ic.ElementId);
    }
}
