/*
 * A named decimal value that keys itself by its name in an AVA collection; two items count as
 * equal only when both name and value match.
 */
using LanbeVio.DataTypes;

namespace AVAKalkulation.Reporting.DataTypes;

public class CalcVariable : IAvaCollectionItem
{
    public string Name;
    public decimal Value;

    public string Index => Name;


    public CalcVariable()
    {

    }

    public CalcVariable(string name, decimal value)
    {
        Name = name;
        Value = value;

    }

    public bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not CalcVariable input)
        {
            return false;
        }

        return Name == input.Name && Value == input.Value;
    }
}
