/*
 * Collects the options for exporting prices to a cost estimate, including which price index
 * applies to a position. The index data is one default index plus a dictionary of indexes keyed by
 * group index, held in PreisIndexSettings. InitPreisIndex replaces that data, GetPreisindex
 * resolves a position's index from its groups, and IsEqual compares option sets including the
 * index data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;

namespace LanbeVio.Config.Settings;

/// <summary>
///     Optionen für das Kostenschätzungsmodul
/// </summary>
[Serializable]
public class SettingsExportToKostenschaetzung
{
    /// <summary>
    ///     Preisindex-Einstellungen
    /// </summary>
    private PreisIndexSettings _pi;
    public bool ConsiderExistingPrice;

    public PreisanteileMode Preisanteile;
    public bool IgnoreNullpreis = true;
    public MinPresScaleMode ScaleMinpreisWithBestbieter = MinPresScaleMode.Total;

    /// <summary>
    /// These three references default to null and take no part in IsEqual.
    /// </summary>
    public List<Leistungsbuch> UsedLbs = null;
    public PreistabelleEst Prt = null;

    public LvProjectData Project = null;

    public SettingsExportToKostenschaetzung()
    {
        InitializeDefaultValues();
    }

    private void InitializeDefaultValues()
    {
        _pi = new PreisIndexSettings(new PreisIndex(), new SortedDictionary<string, PreisIndex>());
        ConsiderExistingPrice = true;
        Preisanteile = PreisanteileMode.ZweiPreisanteile;
        IgnoreNullpreis = true;
        ScaleMinpreisWithBestbieter = MinPresScaleMode.Total;
        UsedLbs = null;
        Prt = null;
        Project = null;
    }

    /// <summary>
    /// One index for every position: the dictionary is replaced by an empty one, so GetPreisindex
    /// always falls back to pi.
    /// </summary>
    public void InitPreisIndex(PreisIndex pi)
    {
        _pi.PreisIndex = pi;
        _pi.PreisIndexDictionary = new SortedDictionary<string, PreisIndex>();
    }

    /// <summary>
    /// Stores the given dictionary object itself. The default index becomes a new PreisIndex, which
    /// is used for positions with no matching group.
    /// </summary>
    public void InitPreisIndex(SortedDictionary<string, PreisIndex> pid)
    {
        _pi.PreisIndex = new PreisIndex();
        _pi.PreisIndexDictionary = pid;
    }

    public bool IsEqual(SettingsExportToKostenschaetzung sp)
    {
        // Compares the price index settings, existing price handling, price component mode,
        // zero-price handling and minimum-price scaling mode.
        return _pi.IsEqual(sp._pi) && ConsiderExistingPrice == sp.ConsiderExistingPrice && Preisanteile == sp.Preisanteile && IgnoreNullpreis == sp.IgnoreNullpreis && ScaleMinpreisWithBestbieter == sp.ScaleMinpreisWithBestbieter;
    }

    public PreisIndex GetPreisindex(Position pos)
    {
        // Searches from the narrowest group to the widest, so the first match wins; if both the Lg
        // and the Hg have entries, the Lg index is returned.
        foreach (var currentDepth in new[] {PosTyp.Ulg, PosTyp.Lg, PosTyp.Og, PosTyp.Hg})
        {
            var posId = pos.GetBasePosition(currentDepth);

            // Skips a depth when GetBasePosition returns null or a position of another type.
            if (posId != null && posId.Typ == currentDepth && _pi.PreisIndexDictionary.TryGetValue(posId.PosIndex, out PreisIndex preisIndex))
            {
                return preisIndex;
            }
        }

        return _pi.PreisIndex;
    }

    public enum MinPresScaleMode
    {
        None = 0,
        Total = 1,
        Lg = 2,
        Ulg = 3
    }
}

[Serializable]
internal class PreisIndexSettings
{
    internal PreisIndex PreisIndex;
    internal SortedDictionary<string, PreisIndex> PreisIndexDictionary;

    public PreisIndexSettings(PreisIndex pi, SortedDictionary<string, PreisIndex> pid)
    {
        PreisIndex = pi;
        PreisIndexDictionary = pid;
    }

    public bool IsEqual(PreisIndexSettings pis)
    {
        // With equal counts, it is enough to check that every key of this side exists on the other
        // side with an equal index; the default indexes must match as well.
        if (PreisIndexDictionary.Count == pis.PreisIndexDictionary.Count)
        {
            foreach (var key in PreisIndexDictionary)
            {
                PreisIndex pi;
                if (!pis.PreisIndexDictionary.TryGetValue(key.Key, out pi) || !pi.IsEqual(key.Value))
                {
                    return false;
                }
            }
        }
        else
        {
            return false;
        }

        return PreisIndex.IsEqual(pis.PreisIndex);
    }
}
