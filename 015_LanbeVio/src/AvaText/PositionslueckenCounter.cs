/*
 * Gives each item in a sequence a position: one index counted across every item, and a separate
 * number for each of the five LueckenType values. Nummer returns a type's counter, which Reset
 * sets to 1 and which rises by one with each Increment of that type. Index starts at 0 and counts
 * every Increment, whatever the type. For example, after Reset and Increment(Al), Index is 1,
 * Nummer(Al) is 2 and Nummer(Bl) is 1.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Text.Luecke;
namespace LanbeVio.AvaText;

public class PositionslueckenCounter
{
    private int _index;
    private int _alCount;
    private int _blCount;
    private int _boCount;
    private int _rwCount;
    private int _abCount;

    public PositionslueckenCounter()
    {
        Reset();
    }

    public void Reset()
    {
        _index = 0;
        _alCount = 1;
        _blCount = 1;
        _boCount = 1;
        _rwCount = 1;
        _abCount = 1;
    }

    public void Increment(LueckenType lType)
    {
        _index++;

        if (lType == LueckenType.Al)
        {
            _alCount++;
        }
        else if (lType == LueckenType.Bl)
        {
            _blCount++;
        }
        else if (lType == LueckenType.Bo)
        {
            _boCount++;
        }
        else if (lType == LueckenType.Rw)
        {
            _rwCount++;
        }
        else if (lType == LueckenType.Ab)
        {
            _abCount++;
        }
    }

    public int Index() { return _index; }
    public int Nummer(LueckenType lType)
    {
        if (lType == LueckenType.Al)
        {
            return _alCount;
        }

        if (lType == LueckenType.Bl)
        {
            return _blCount;
        }

        if (lType == LueckenType.Bo)
        {
            return _boCount;
        }

        if (lType == LueckenType.Rw)
        {
            return _rwCount;
        }

        if (lType == LueckenType.Ab)
        {
            return _abCount;
        }

        // Any other type has no counter of its own, so the result is 0, though Increment still
        // advances _index for such a type.
        return 0;
    }
}
