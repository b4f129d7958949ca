/*
 * Records per-key column visibility as one default flag plus a list of keys whose visibility is
 * the opposite of it. Setting a value adds or drops a key from that list, and lookups flip the
 * default for listed keys.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.Config;

[Serializable]
public class ColumnShown<T>
{
    public bool Default;
    public List<T> NotDefault;

    public ColumnShown()
    {
        Default = false;
        NotDefault = new List<T>();
    }

    public ColumnShown(ColumnShown<T> source)
    {
        Default = source.Default;
        NotDefault = source.NotDefault.ToList();
    }

    /// <summary>
    /// Example: with Default true and key 3 listed, IsShown(3) is false and IsShown(4) is true.
    /// </summary>
    public bool IsShown(T i)
    {
        if (NotDefault.Contains(i))
        {
            return !Default;
        }

       return Default;
    }

    public void SetValue(T i, bool value)
    {
        if (value != Default && !NotDefault.Contains(i))
        {
            NotDefault.Add(i);
        }
        else
        {
            if (NotDefault.Contains(i) && value == Default)
            {
                NotDefault.Remove(i);
            }
        }
    }

    public bool IsEqual(ColumnShown<T> c)
    {
        // The counts must match, and every key of c must be found here.
        return Default == c.Default && NotDefault.Count == c.NotDefault.Count && IsListEqual(c.NotDefault);
    }

    private bool IsListEqual(List<T> cMap)
    {
        return cMap.All(i => NotDefault.Contains(i));
    }

}
