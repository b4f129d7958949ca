/*
 * Represents a title line in a billing and adds an optional print text to the inherited title and
 * number. Its display text joins the number and the title. Its line-number column shows the
 * collapse state, or that the title has no lines.
 */
using System.Text;
using LanbeVio.DataTypes.Mb;

namespace LanbeVio.DataTypes.Abre.Mb;

public class MblAbreTitel : MblTitel
{

	/// <summary>
	/// Returned by GetPrintText and compared in IsEqual, but ignored by IsEmpty.
	/// </summary>
	public string? PrintText;

    public MblAbreTitel()
    {
            
    }

    /// <summary>
    /// Copies the base state, including title and number, and PrintText from the source.
    /// </summary>
    public MblAbreTitel(MblAbreTitel mt) : base(mt)
    {
        PrintText = mt.PrintText;
    }

    public override void Update(MbLine mbl)
    {
        base.Update(mbl);
        // Base fields are always taken over; PrintText comes only from another billing title.
        if (mbl is not MblAbreTitel mae)
        {
            return;
        }
        PrintText = mae.PrintText;
    }

    public override string GetLineNumberOutput(MbType mbType)
    {
        // Titles with assigned lines show (-) when expanded and (+) when collapsed; titles without
        // any show (leer).
        if (GetAssignedLines().Count != 0)
        {
            return !Collapsed ? "(-)" : "(+)";
        }

        return "(leer)";
    }

    public override MbLine Copy()
    {
        return new MblAbreTitel(this);
    }

    public override MbLineType LType => MbLineType.Titel;

    public override string? GetPrintText()
    {
        return PrintText;
    }

    public override string Text
    {
        get
        {
            var output = new StringBuilder();
            // With TitleNumber "2" and Title "Rohbau" the text is "2 - Rohbau"; without a number
            // only the title remains.
            if (!string.IsNullOrEmpty(TitleNumber))
            {
                output.Append(TitleNumber);
                output.Append(" - ");
            }

            output.Append(Title);
            return output.ToString();
        }
    }

    public override bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not MblAbreTitel anderesTitel)
        {
            return false;
        }

        return base.IsEqual(anderesTitel) && PrintText == anderesTitel.PrintText;
    }

    public override bool IsEmpty()
    {
        return string.IsNullOrEmpty(Title) && string.IsNullOrEmpty(TitleNumber);
    }
}
