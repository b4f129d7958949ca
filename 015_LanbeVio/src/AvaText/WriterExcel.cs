/*
 * Variant of the B2063 writer in which a gap becomes either its stored text or a numbered "|BLnn|"
 * placeholder. Al and Rw gaps without stored text show "(leer)" through the inherited Text.
 */
using LanbeVio.DataTypes;
using Luecke = LanbeVio.DataTypes.Pos.Text.Luecke;

namespace LanbeVio.AvaText;

public class WriterExcel : WriterB2063
{
    /// <summary>
    /// Numbers the "|BLnn|" placeholders separately from the inherited counters, starting at 1.
    /// </summary>
    private int _blCounter = 1;

    public WriterExcel(ParseParams wp)
        : base(wp)
    {
    }

    public override void EmptyLuecke(LueckeData l)
    {
        bool abWithoutText = false;
        if ((AvaEnumType?)l.LType == Luecke.LueckenType.Al || (AvaEnumType?)l.LType == Luecke.LueckenType.Rw || (AvaEnumType?)l.LType == Luecke.LueckenType.Ab)
        {
            Luecke.Positionsluecke positionsluecke = FindeLuecke(l.Number, l.LType, "");
            if (positionsluecke != null && !string.IsNullOrEmpty(positionsluecke.Text))
            {
                var parserInternal = new ParserInternal(this);
                parserInternal.ParseLueckenText(positionsluecke.Text, false);
            }
            else if ((AvaEnumType?)l.LType == Luecke.LueckenType.Ab)
            {
                // An Ab gap without stored text gets the "|BLnn|" placeholder below instead of any
                // text.
                abWithoutText = true;
            }
            else
            {
                Text("(leer)");
            }
        }
        if ((AvaEnumType?)l.LType == Luecke.LueckenType.Bl || (AvaEnumType?)l.LType == Luecke.LueckenType.Bo || ((AvaEnumType?)l.LType == Luecke.LueckenType.Ab && abWithoutText))
        {
            // Example: a Bl gap followed by an Ab gap without text yields "|BL01|" and then
            // "|BL02|". These contain no "*", "&" or dot run, so AppendText leaves them unchanged.
            AppendText($"|BL{_blCounter:00}|");
            _blCounter++;
        }
        LueckenCounter++;
    }

    public override void BeginLuecke(LueckeData l)
    {
        EmptyLuecke(l);
    }

    public override void EndLuecke(LueckeData l)
    {
    }
}
