using LanbeVio.Config;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Properties;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.DataTypes.Preis.Discount;

/// <summary>
/// PositionsNachlass, die bei der Preisberechnung zur Einheitspreisfindung zum Einsatz kommen.
/// </summary>
[Serializable]
public class Nachlass : IAvaCollectionItem
{
    /// <summary>
    /// Alle Einzelnachlässe eines Nachlasses.
    /// Dieser Master-Nachlass fasst diese Nachlässe zusammen und verrechnet sie untereinander.
    /// </summary>
    public NachlassEntryCollection Entries;

    /// <summary>
    /// Zugehörige Position zu dieser Preisbeschreibung
    /// </summary>
    public Position Parent { get; set; }

    /// <summary>
    /// Index der zugehörigen Position
    /// </summary>
    public string Index
    {
        get
        {
            return Parent == null ? "" : Parent.PosIndex;
        }
    }

    public Nachlass()
    {
        Entries = new NachlassEntryCollection();
        Parent = null;
    }

    /// <summary>
    /// Initialisiert mit einem Wert und einem Modus.
    /// </summary>
    public Nachlass(Position p, decimal valueTotal, bool absolut = false)
    {
        Entries = new NachlassEntryCollection();
        Parent = p;
        Entries.Add(new NachlassEntry(absolut, valueTotal));
    }

    /// <summary>
    /// Initialisiert mit einer Klasse mit Preisanteilswerten.
    /// </summary>
    public Nachlass(Position p, Preisanteile values)
    {
        Entries = new NachlassEntryCollection();
        Parent = p;
        Entries.Add(new NachlassEntry(false, new Preisanteile(values)));
    }

    /// <summary>
    /// Copy constructor: entries are copied through ItemCopy, but Parent is shared with the source,
    /// not cloned.
    /// </summary>
    public Nachlass(Nachlass d)
    {
        Entries = (NachlassEntryCollection)d.Entries.ItemCopy();
        Parent = d.Parent;
    }

    public void ApplyToPrice(ErgebnisPreis p, decimal currencyMultiplier)
    {
        foreach (NachlassEntry n in Entries)
        {
            n.ApplyToPrice(p, currencyMultiplier);
        }
    }

    internal void ApplyToUnitPrice(PositionPreis p)
    {
        foreach (NachlassEntry n in Entries)
        {
            n.ApplyToUnitPrice(p);
        }
    }

    /// <summary>
    /// Takes over the entries of n and renumbers them from the next free number upward. The entry
    /// objects are moved, not copied, so n and this instance then share them.
    /// </summary>
    public void Merge(Nachlass n)
    {
        int count = Entries.GetNextFreeNumber(1);
        foreach (NachlassEntry ne in n.Entries)
        {
            ne.Id = count;
            count++;
            Entries.Add(ne);
        }
    }

    /// <summary>
    /// Gets the total effect of all entries as a price difference. It applies the entries to a copy
    /// of ep and subtracts ep, so a discount gives negative parts.
    /// </summary>
    private ErgebnisPreis GetAbsolutNachlassTotal(ErgebnisPreis ep, decimal currencyMultiplier)
    {
        ErgebnisPreis absPrice = new ErgebnisPreis(ep);
        ApplyToPrice(absPrice, currencyMultiplier);

        ErgebnisPreis absolutNachlassTotal = new ErgebnisPreis(absPrice);

        absolutNachlassTotal.SubtractPreis(ep);

        return absolutNachlassTotal;
    }

    /// <summary>
    /// Alle Nachlaesse werden auf einen Nachlass reduziert und anhand des Preisbezugs zusammengefasst I
    /// </summary>
    /// <param name="ep"></param>
    /// <returns> Preisanteile als Nachlassdefinition</returns>
    /// <remarks>Preise wirde gegeben nachdem Einheitspreiseinrechnung abgeschlossen wurde.</remarks>
    public Preisanteile SummarizeNachlassToOneRelativeNachlass(ErgebnisPreis ep, decimal currencyMultiplier = 1)
    {
        ErgebnisPreis absPrice = new ErgebnisPreis(ep);
        ApplyToPrice(absPrice, currencyMultiplier);

        ErgebnisPreis absNachlassTotal = new ErgebnisPreis(absPrice);

        absNachlassTotal.SubtractPreis(ep);

        Preisanteile pa = new Preisanteile();

        // Each of the six price parts gets its own factor, change divided by base. Example: base
        // 200 and change -20 give -0.1. A part whose base is zero keeps factor 0, because dividing
        // would fail.
        for (int i = 0; i < 6; i++)
            if (ep.GetPreisanteil(i + 1) != 0)
                pa[i] = absNachlassTotal.GetPreisanteil(i + 1) / ep.GetPreisanteil(i + 1);

        return pa;
    }

    /// <summary>
    /// Gibt den GesamtNachlass eines Nachlasses zurueck.
    /// </summary>
    /// <remarks>Absolute Preise beinhalten den Nachlass noch nicht.</remarks>
    /// <param name="mode">Bestimmt auf welche Preise das Nachlass angewendet wird</param>
    /// <src>
    /// Preise werden gegeben nachdem Einheitspreiseinrechnung abgeschlossen wurde.
    /// </src>
    public ErgebnisPreis GetErgebnisNachlass(ErgebnisPreis ep, NachlassCalcMode mode = NachlassCalcMode.Normal, decimal currencyMultiplier = 1)
    {
        Nachlass n = this;
        // Several entries, or a single absolute entry when absolutes are to be converted, are
        // first folded into one relative entry. The other cases keep the entries as they are.
        if (n.Entries.Count > 1 && mode is NachlassCalcMode.Summarized or NachlassCalcMode.SummarizedConvertAbsolute
            || n.Entries.Count == 1 && n.Entries[0].IsAbsolut && mode == NachlassCalcMode.SummarizedConvertAbsolute)
        {
            n = GetRelativeNachlassTotal(ep, currencyMultiplier);
        }

        return n.GetAbsolutNachlassTotal(ep, currencyMultiplier);
    }

    /// <summary>
    /// Gibt den relative Preisanteilsdefinition des GesamtNachlass eines Nachlasses zurueck.
    /// </summary>
    /// <remarks>Absolute Preise beinhalten den Nachlass noch nicht.</remarks>
    /// <src>
    /// Preise werden gegeben nachdem Einheitspreiseinrechnung abgeschlossen wurde.
    /// </src>
    private Nachlass GetRelativeNachlassTotal(ErgebnisPreis ep, decimal currencyMultiplier)
    {
        return new Nachlass
        {
            Parent = ep.Parent,
            Entries = { new NachlassEntry(false, SummarizeNachlassToOneRelativeNachlass(ep, currencyMultiplier)) }
        };
    }

    /// <summary>
    /// Entfernt alle Nachlässe, die über Preisanteile definiert sind.
    /// </summary>
    /// <returns></returns>
    public int RemovePreisanteilNachlaesse()
    {
        // Only entries with Value zero are removed. That covers per-part definitions, but also
        // entries that are empty.
        int nr = 0;
        foreach (NachlassEntry nl in Entries.ToList())
        {
            if (nl.Value == 0)
            {
                Entries.Remove(nl);
                nr++;
            }
        }
        return nr;
    }

    public List<NachlassLine> GetNachlassLines(ErgebnisPreis ep, NachlassCalcMode mode, PreisanteilNames ppNames, string currency, decimal currencyMultiplier)
    {
        List<NachlassLine> lines = new List<NachlassLine>();
        //relative and total nachlass found

        Nachlass n = this;
        if (n.Entries.Count > 1 && mode is NachlassCalcMode.Summarized or NachlassCalcMode.SummarizedConvertAbsolute
            || n.Entries.Count == 1 && n.Entries[0].IsAbsolut && mode == NachlassCalcMode.SummarizedConvertAbsolute)
        {
            n = GetRelativeNachlassTotal(ep, currencyMultiplier);
        }

        // Entries work in sequence: each one is applied to the result of the one before, and each
        // line shows only the difference added by that step.
        ErgebnisPreis current = new ErgebnisPreis(ep);
        foreach (NachlassEntry ne in n.Entries)
        {
            ErgebnisPreis next = new ErgebnisPreis(current);
            ne.ApplyToPrice(next, currencyMultiplier);

            string text = "";
            // A per-part entry gets text for each of the six parts, joined together. A total entry
            // gets one text for the unit price.
            if (ne.Value == 0)
                for (int i = 0; i < 6; i++)
                    text += ne.ToString(i + 1, currency, ppNames);
            else
                text = ne.ToString(0, currency, ppNames);

            lines.Add(new NachlassLine(text, ErgebnisPreis.SubtractPreis(next, current), ne.IsAbsolut));
            current = new ErgebnisPreis(next);
        }

        return lines;
    }

    public string PrintNachlass(PreisanteilNames names, string currency, bool lineBreak = false)
    {
        System.Text.StringBuilder s = new System.Text.StringBuilder("");
        if (Entries.Count == 0)
        {
            s.Append(Resources.NoNachlaesseAuschlaege);
        }
        else
        {
            foreach (NachlassEntry ne in Entries)
            {
                s.Append(ne.ToString(0, currency, names));
                if (lineBreak)
                    s.Append("\r\n");
            }
            // Removes the trailing "\r\n" after the last entry. This relies on every appended
            // entry being followed by exactly these two characters.
            if (lineBreak && s.Length > 0)
                s.Remove(s.Length - 2, 2);
        }

        return s.ToString();
    }

    public string PrintNachlass(ProjectConfig kd, bool lineBreak = false)
    {
        return PrintNachlass(kd.PreisanteilNames, kd.Currency, lineBreak);
    }

    public bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not Nachlass nachlass)
        {
            return false;
        }

        // Positions match by their Index string, so two instances with no Parent and equal entries
        // compare as equal.
        return Entries.IsEqual(nachlass.Entries) && Index == nachlass.Index;
    }

    public bool IsEmpty()
    {
        // Also true when there are no entries at all.
        return Entries.All(x => x.IsEmpty());
    }
}
