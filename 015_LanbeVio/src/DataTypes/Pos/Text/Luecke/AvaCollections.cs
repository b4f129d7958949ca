/*
 * Holds the gaps (Positionsluecke) of positions in two collections. PositionsLueckenDictionary
 * keys each gap by its position index and TypeNum joined with '|', and keeps the entries sorted by
 * that key. Add and StoreLueckenForPosition write gaps under a position and renumber them,
 * GetLueckenForPosition merges stored bidder gaps into a position's own gaps, and UpdateIndex
 * rekeys the table when a position number changes. PositionslueckenList is an ordered list of gaps
 * with copying, ordered comparison and per-type display numbers.
 */
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Pos.Text.Luecke
{
  public class PositionsLueckenDictionary : IList<Positionsluecke>

  {
    private SortedDictionary<string, Positionsluecke> _plDictionary = new();
    public PositionsLueckenDictionary()
    {
    }
    /// <summary>
    /// Copies only the key table: the result holds the same Positionsluecke objects as plPc,
    /// whereas Copy builds new ones.
    /// </summary>
    public static PositionsLueckenDictionary CopyDictionary(PositionsLueckenDictionary plPc)
    {

      return new PositionsLueckenDictionary
      {
        _plDictionary = new(plPc._plDictionary)
      };
    }
    /// <summary>
    /// Takes the gaps of every position in posCol as new objects; with blEmpty, Bl and Bo gaps get
    /// an empty Text. Two gaps with the same key make Add throw ArgumentException.
    /// </summary>
    public PositionsLueckenDictionary(PositionCollection posCol, bool blEmpty) : this()
    {
      foreach (Position pos in posCol)
      {
        foreach (Positionsluecke plOld in pos.Positionsluecken)
        {
          Positionsluecke plNew = new Positionsluecke(plOld);
          if (blEmpty)
          {
            if (plNew.Typ == LueckenType.Bl || plNew.Typ == LueckenType.Bo)
            {
              plNew.Text = "";
            }
          }
          string key = GetLueckenIndex(pos.PosIndex, plNew.TypeNum);
          _plDictionary.Add(key, plNew);

        }
      }
    }
    public Positionsluecke this[string lueckenIndex]
    {
      get => _plDictionary[lueckenIndex];
      set => _plDictionary[lueckenIndex] = value;
    }


    public IEnumerator<Positionsluecke> GetEnumerator() => _plDictionary.Values.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    #region ICollection
    public void Add(Positionsluecke item)
    {
    }

    public void Clear()
    {
      _plDictionary.Clear();
    }

    public bool Contains(Positionsluecke item) => _plDictionary.ContainsValue(item);
    public bool Contains(string lueckeIndex) => _plDictionary.ContainsKey(lueckeIndex);

    public void CopyTo(Positionsluecke[] array, int arrayOffset)
    {
      int i = 0;
      foreach (Positionsluecke value in _plDictionary.Values)
      {
        array[arrayOffset + i] = value;
        i++;
      }
    }

    public bool Remove(Positionsluecke item)
    {
      int count = 0;
      // ToList snapshots the matches first, since the SortedDictionary cannot change while it is
      // being enumerated; every key whose value is == item is removed.
      foreach (var kvp in _plDictionary.Where(kvp => kvp.Value == item).ToList())
      {
        _plDictionary.Remove(kvp.Key);
        count++;
      }
      return count > 0;
    }

    public int Count => _plDictionary.Count;
    public bool IsReadOnly => false;
    #endregion
    #region IList
    public int IndexOf(Positionsluecke item) => throw new NotSupportedException();

    public void Insert(int index, Positionsluecke item) => throw new NotSupportedException();

    public void RemoveAt(int index) => throw new NotSupportedException();

    /// <summary>
    /// ElementAt walks the sorted entries on each access, so index 0 is the smallest key. The
    /// setter keeps that key and replaces its gap.
    /// </summary>
    public Positionsluecke this[int index]
    {
      get => _plDictionary.ElementAt(index).Value;
      set => _plDictionary[_plDictionary.ElementAt(index).Key] = value;
    }
    #endregion


    /// <summary>
    /// Overwrites Number, starting at 1 and raising it until the key built from posIndex and the
    /// item's TypeNum is free. If the keys for Number 1 and 2 are taken, the item is stored with
    /// Number 3.
    /// </summary>
    public void Add(Positionsluecke item, string posIndex)
    {
      item.Number = 1;
      while (_plDictionary.ContainsKey(GetLueckenIndex(posIndex, item.TypeNum)))
      {
        item.Number++;
      }

      _plDictionary.Add(GetLueckenIndex(posIndex, item.TypeNum), item);
    }
    public bool Contains(string posIndex, string typeNum) => _plDictionary.ContainsKey(GetLueckenIndex(posIndex, typeNum));

    /// <summary>
    /// Removes every gap whose key belongs to exactly this position index, so "1.2" leaves the
    /// gaps of "11.2" or "1.23" in place.
    /// </summary>
    public bool Remove(string posIndex)
    {
      int count = 0;
      foreach (var kvp in _plDictionary.Where(kvp => kvp.Key.StartsWith(posIndex + "|", StringComparison.Ordinal)).ToList())
      {
        _plDictionary.Remove(kvp.Key);
        count++;
      }
      return count > 0;
    }
    public bool Remove(string posIndex, string typeNum) => _plDictionary.Remove(GetLueckenIndex(posIndex, typeNum));

    public PositionsLueckenDictionary Copy()
    {
      PositionsLueckenDictionary newCollection = new PositionsLueckenDictionary();
      foreach (KeyValuePair<string, Positionsluecke> kvp in _plDictionary)
      {
        newCollection._plDictionary.Add(kvp.Key, new Positionsluecke(kvp.Value));
      }
      return newCollection;
    }

    /// <summary>
    /// When no entry holds item, FirstOrDefault yields a default pair whose Key is null, and
    /// GetPosIndexFromItem then throws on that null.
    /// </summary>
    public string GetKeyOfValue(Positionsluecke item) => _plDictionary.FirstOrDefault(x => (x.Value == item)).Key;

    /// <summary>
    /// Builds a new table in which each key's position index is passed through ChangePosNumber on a
    /// LeistungsPosition made from p's position. Gaps whose position is missing from p.Positions
    /// are dropped. Kept gaps are renumbered from 1, as in Add, against the new table, and the same
    /// gap objects are reused.
    /// </summary>
    public void UpdateIndex(PositionsIndexClass oldIndex, PositionsIndexClass newIndex, LvProjectData p)
    {
      if (oldIndex.PosIndex == newIndex.PosIndex)
      {
        return;
      }
      SortedDictionary<string, Positionsluecke> newdic = new SortedDictionary<string, Positionsluecke>();
      foreach (var kvp in _plDictionary)
      {
        var PosIndex = GetPosIndexFromLueckenIndex(kvp.Key);
        if (p.Positions.Contains(PosIndex))
        {
          LeistungsPosition pos = new LeistungsPosition(p.Positions[PosIndex]);
          pos.ChangePosNumber(oldIndex, newIndex);
          kvp.Value.Number = 1;
          while (newdic.ContainsKey(GetLueckenIndex(pos.PosIndex, kvp.Value.TypeNum)))
          {
            kvp.Value.Number++;
          }
          newdic.Add(GetLueckenIndex(pos.PosIndex, kvp.Value.TypeNum), kvp.Value);
        }
      }
      _plDictionary = newdic;
    }

    public string GetPosIndexFromItem(Positionsluecke item) => GetPosIndexFromLueckenIndex(GetKeyOfValue(item));

    public static string GetLueckenIndex(string posIndex, string typeNum) => posIndex + "|" + typeNum;


    /// <summary>
    /// Returns the text before the first '|'. A key without '|' makes IndexOf return -1, and
    /// Substring then throws.
    /// </summary>
    static private string GetPosIndexFromLueckenIndex(string key) => key.Substring(0, key.IndexOf('|'));

    /// <summary>
    /// After the counts match, every key here must exist in pld with a gap that IsEqual accepts;
    /// equal counts make a reverse check unneeded.
    /// </summary>
    public bool IsEqual(PositionsLueckenDictionary pld)
    {
      if (_plDictionary.Count != pld._plDictionary.Count)
      {
        return false;
      }

      foreach (KeyValuePair<string, Positionsluecke> kvp in _plDictionary)
      {
        if (!pld._plDictionary.TryGetValue(kvp.Key, out var other2) || !other2.IsEqual(kvp.Value))
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Returns each position that has a key and exists in projectPositions, once only, in key
    /// order.
    /// </summary>
    public PositionCollection GetPositionsList(PositionCollection projectPositions)
    {
      PositionCollection posCol = new PositionCollection();
      foreach (var key in _plDictionary.Keys)
      {
        string posIndex = GetPosIndexFromLueckenIndex(key);

        if (posCol.Contains(posIndex) == false && projectPositions.Contains(posIndex))
        {
          posCol.Add(projectPositions[posIndex]);
        }
      }
      return posCol;
    }

    /// <summary>
    /// Positions that are not LeistungsPosition give an empty list. For a LeistungsPosition, its
    /// own gaps are walked in order, and a bidder gap (IsBieterluecke) is swapped for the stored
    /// gap under the same key when one exists. A given lueckenPosIndex replaces the position's
    /// index in that key.
    /// </summary>
    public PositionslueckenList GetLueckenForPosition(Position pos, string lueckenPosIndex = null)
    {
      PositionslueckenList plListNew = new PositionslueckenList();

      if (pos is LeistungsPosition lp == false)
      {
        return plListNew;
      }


      foreach (Positionsluecke plLeistung in lp.Positionsluecken)
      {
        var lueckenIndex = GetLueckenIndex(lueckenPosIndex ?? lp.PosIndex, plLeistung.TypeNum);
        if (plLeistung.IsBieterluecke && _plDictionary.TryGetValue(lueckenIndex, out Positionsluecke plBieter))
        {
          plListNew.Add(plBieter);
        }
        else
        {
          plListNew.Add(plLeistung);
        }

      }
      return plListNew;
    }
    /// <summary>
    /// Matches the index part exactly, so "1.2" does not collect "1.23" keys; the returned list
    /// holds the stored objects.
    /// </summary>
    public PositionslueckenList GetLueckenForPosition(string posIndex)
    {
      PositionslueckenList plListNew = new();
      foreach (var kvp in _plDictionary)
      {
        if (GetPosIndexFromLueckenIndex(kvp.Key) == posIndex)
        {
          plListNew.Add(kvp.Value);
        }
      }

      return plListNew;
    }

    /// <summary>
    /// The ToDictionary snapshot allows removal while looping. All stored gaps of pos are removed,
    /// then each new gap goes through Add, which renumbers it from 1 in list order.
    /// </summary>
    public void StoreLueckenForPosition(Position pos, PositionslueckenList plListNew)
    {
      foreach (var item in _plDictionary.ToDictionary(i => i.Key, j => j.Value))
      {
        if (pos.PosIndex == GetPosIndexFromLueckenIndex(item.Key))
        {
          _plDictionary.Remove(item.Key);
        }
      }

      foreach (Positionsluecke pl in plListNew)
      {
        Add(pl, pos.PosIndex);
      }

    }
  }
  [Serializable]
  public class PositionslueckenList : IList<Positionsluecke>
  {
    private readonly List<Positionsluecke> _plList;
    public PositionslueckenList()
    {
      _plList = new List<Positionsluecke>();
    }
    /// <summary>
    /// ToList gives this wrapper its own list, but the gap objects stay shared; the copy
    /// constructor below works the same way.
    /// </summary>
    public PositionslueckenList(List<Positionsluecke> plL)
    {
      _plList = plL.ToList();
    }
    public PositionslueckenList(PositionslueckenList plPc)
    {
      _plList = plPc._plList.ToList();
    }

    public IEnumerator<Positionsluecke> GetEnumerator() => _plList.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    public void Add(Positionsluecke item)
    {
      _plList.Add(item);
    }

    public void Clear()
    {
      _plList.Clear();
    }

    public bool Contains(Positionsluecke item) => _plList.Contains(item);

    public void CopyTo(Positionsluecke[] array, int arrayOffset)
    {
      int i = 0;
      foreach (Positionsluecke value in _plList)
      {
        array[arrayOffset + i] = value;
        i++;
      }
    }

    public bool Remove(Positionsluecke item)
    {
      return _plList.Remove(item);
    }

    public int Count => _plList.Count;

    public bool IsReadOnly => false;

    public int IndexOf(Positionsluecke item) => throw new NotSupportedException();

    public void Insert(int index, Positionsluecke item)
    {
      _plList.Insert(index, item);
    }

    public void RemoveAt(int index) => throw new NotSupportedException();

    public Positionsluecke this[int index] { get => _plList.ElementAt(index); set => _plList[index] = value; }

    public PositionslueckenList Copy()
    {
      PositionslueckenList newCollection = new PositionslueckenList();
      foreach (Positionsluecke pl in _plList)
      {
        newCollection._plList.Add(new Positionsluecke(pl));
      }
      return newCollection;
    }
    /// <summary>
    /// Compares position by position, so the same gaps in a different order are unequal.
    /// </summary>
    public bool IsEqual(PositionslueckenList plList)
    {
      if (Count != plList.Count)
      {
        return false;
      }
      for (int i = 0; i < Count; i++)
      {
        if (_plList[i].IsEqual(plList[i]) == false)
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Labels each gap with its type's ShortDisplay and a two-digit number counted per type. Al,
    /// Bl, Ab, Rw and Bo have separate counters, and all other types share one. For example, gaps
    /// Al, Bl, Al get 01, 01 and 02; from 100 on the number has three digits.
    /// </summary>
    public List<string> GetLueckenTypNumber()
    {
      List<string> res = new List<string>();
      int pi = 1;
      int plnr = 1;
      int blnr = 1;
      int abnr = 1;
      int rwnr = 1;
      int bonr = 1;
      foreach (Positionsluecke pl in _plList)
      {
        int nr;
        if (pl.Typ == LueckenType.Al)
          nr = plnr++;
        else if (pl.Typ == LueckenType.Bl)
          nr = blnr++;
        else if (pl.Typ == LueckenType.Ab)
          nr = abnr++;
        else if (pl.Typ == LueckenType.Rw)
          nr = rwnr++;
        else if (pl.Typ == LueckenType.Bo)
          nr = bonr++;
        else
          nr = pi++;

        res.Add($"{pl.Typ.ShortDisplay}{nr:00}");
      }


      return res;
    }
  }
}
