/*
 * Static helpers for the invoices of an evaluation period. They create invoices with the first
 * free id, copy them, add them to or remove them from the period's AdditionalRechnungen, and
 * delete them together with linked measurement-sheet data. They also renumber invoices across all
 * periods and raise warnings about actual quantities. Ids are found by building candidate indexes
 * with Rechnung.GetIndex and probing the collection until one is free. Every method that changes
 * AdditionalRechnungen calls UpdateIndex afterwards, and new code that changes the collection
 * should do the same.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.Logics.Calculations;
using System;
using System.Collections.Generic;
using System.Linq;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAAbrechnung.Logics;

public static class LogicRechnung
{
    public static void DeleteRechnung(Rechnung currentRechnung, AbreAmBlCollection amBlCol)
    {
        var az = currentRechnung.Parent;

        // Teilschlussrechnung is matched here first, so the Abschlagsrechnung branch below only
        // sees the remaining Abschlagsrechnung types.
        if (currentRechnung is Einzelrechnung or Teilschlussrechnung)
        {
            if (az.AdditionalRechnungen.Contains(currentRechnung.Index))
                az.AdditionalRechnungen.Remove(currentRechnung.Index);
        }
        else if (currentRechnung is Abschlagsrechnung abs)
        {
            // The Abschlagsrechnung is cleared only if it is the one the period holds, matched by
            // index.
            if (az.Abschlagsrechnung?.Index == abs.Index)
                az.Abschlagsrechnung = null;

            // The collection is iterated over a snapshot because entries are removed inside the
            // loop. Removing an Abschlagsrechnung also drops every Teilschlussrechnung of the
            // period after releasing its measurement-sheet links.
            foreach (var child in az.AdditionalRechnungen.ToList())
            {
                if (child is Teilschlussrechnung tsr)
                {
                    tsr.RemoveTsrFromMb(amBlCol);
                    az.AdditionalRechnungen.Remove(child);
                }
            }
        }

        // A Teilschlussrechnung that is deleted directly also has its measurement-sheet
        // assignments released through RemoveTsrFromMb.
        if (currentRechnung is Teilschlussrechnung tsrRoot)
            tsrRoot.RemoveTsrFromMb(amBlCol);

        az.AdditionalRechnungen.UpdateIndex();
    }

    /// <summary>
    /// Removes, by object identity rather than equality, every measurement-sheet block and every
    /// quantity cell that belongs to the given period. Snapshots allow removal while looping.
    /// </summary>
    public static void DeleteIstMengenAz(AuswertungsZeitraum az, AbreAmBlCollection amBlCollection, AbrechnungsMengen amCol)
    {
        foreach (var amBl in amBlCollection.ToList())
        {
            if (ReferenceEquals(amBl.Az, az))
                amBlCollection.Remove(amBl);
        }

        foreach (var amCell in amCol.ToList())
        {
            if (ReferenceEquals(amCell.Az, az))
                amCol.Remove(amCell);
        }
    }

    public static void CheckNegativeIstMengen(PositionCollection posCol, PreisperiodeCollection ppCol, AvaError ae)
    {
        // Maps each active Leistungszeitraum index to the index of its Preisperiode. If a period
        // index occurs in several Preisperioden, the last one wins.
        var lz2Pp = new Dictionary<string, string>();
        foreach (var pp in ppCol)
            foreach (var lz in pp.ActiveLeistungszeitraeume)
                lz2Pp[lz.Index] = pp.Index;

        foreach (var pos in posCol)
        {
            if (pos is not AbrePosition ap || ap.IstMenge == null || ap.IstMenge.Entries.Count == 0)
                continue;
            // Positions whose rounded total is zero are skipped entirely. For example, +3 in one
            // Preisperiode and -3 in another total 0 and raise no warning.
            if (ap.IstMenge.GetSum(ap.Einheit, SettingsMengenRounding.DefaultCalcRoundingMb) == 0)
                continue;

            // Sums entry values per Preisperiode. Entries with no PriceGroup, or whose PriceGroup
            // maps to no active period, are ignored. For example, +5 and -8 in the same period sum
            // to -3 and give one warning.
            var sumPp = new Dictionary<string, decimal>();
            foreach (var me in ap.IstMenge.Entries)
            {
                if (me.PriceGroup != null && lz2Pp.ContainsKey(me.PriceGroup.GetIndex()))
                {
                    var ppIndex = lz2Pp[me.PriceGroup.GetIndex()];
                    sumPp.TryAdd(ppIndex, 0);
                    sumPp[ppIndex] += me.Value;
                }
            }

            foreach (var kvp in sumPp)
            {
                if (kvp.Value < 0)
                    ae.OnError(ap.PrintPrefix(false), ErrorType.Warning, Properties.Resources.LogicRechnung_AmountForPeriodXIsNegativeY, kvp.Key, kvp.Value);
            }
        }
    }

    /// <summary>
    /// Only guarantee positions with a set unit and an actual quantity are checked. The target
    /// amount comes from the active additional orders, and the actual amount comes from the passed
    /// calc groups. A warning is raised only when actual exceeds target; equal values pass.
    /// </summary>
    public static void CheckGarantierteMengen(ZusatzAuftragCol zaCol, List<ICalcGroup> calcGroups, PositionCollection posCol, AvaError ae)
    {
        foreach (var p in posCol)
        {
            if (p is not AbrePosition ap || !EinheitClass.IsSet(ap.Einheit) || ap.IstMenge == null || !p.IsGarantiePosition)
                continue;

            var soll = p.GetSum(new MengenSelectParams { CalcGroups = zaCol.GetActiveList(true), Mro = SettingsMengenRounding.DefaultCalcRoundingMb });
            var ist = ap.IstMenge.GetSum(ap.Einheit, new MengenSelectParams { CalcGroups = calcGroups, Mro = SettingsMengenRounding.DefaultCalcRoundingMb });

            if (ist > soll)
                ae.OnError(p.PrintPrefix(false), ErrorType.Warning, Properties.Resources.LogicRechnung_GaranteedAmountExceeded, soll, ist);
        }
    }

    public static Rechnung CreateEinzelrechnung(bool regie, AuswertungsZeitraum az, SettingsRechnungStandard srs)
    {
        int i = GetAvailableAdditionalId(az, regie ? ReType.Regierechnung : ReType.Einzelrechnung);

        return regie ? new Regierechnung(i, az, srs) : new Einzelrechnung(i, az, srs);
    }

    /// <summary>
    /// Returns the lowest id from 0 upward whose index is not yet in the collection, so gaps are
    /// reused. With ids 0 and 2 taken, the result is 1.
    /// </summary>
    private static int GetAvailableAdditionalId(AuswertungsZeitraum az, ReType type)
    {
        var id = 0;
        while (az.AdditionalRechnungen.Contains(Rechnung.GetIndex(az, type, id, "")))
            id++;
        return id;
    }

    public static bool CanCopyRechnung(Rechnung rechnung) => rechnung is Einzelrechnung;

    public static Rechnung CreateRechnungCopy(Rechnung source)
    {
        // The type test also admits types derived from Einzelrechnung.
        if (!CanCopyRechnung(source))
            throw new ArgumentException("Nur Einzel- und Regierechnungen können kopiert werden.", nameof(source));

        var copy = source.Copy();
        // SplitId is cleared before a new id is sought, because ids are probed with an empty split
        // part. The copy is not added here; AddAdditionalRechnung does that.
        copy.SplitId = "";
        copy.Id = GetAvailableAdditionalId(copy.Parent, copy.RechnungsTyp);

        // Regierechnung is tested before Einzelrechnung so that both of its numbers are reset to 0
        // for later renumbering.
        if (copy is Regierechnung regie)
        {
            regie.RrNumber = 0;
            regie.ErNumber = 0;
        }
        else if (copy is Einzelrechnung er)
        {
            er.ErNumber = 0;
        }

        return copy;
    }

    public static void AddAdditionalRechnung(Rechnung rechnung)
    {
        var collection = rechnung.Parent.AdditionalRechnungen;
        // Duplicate indexes are rejected with an exception instead of being replaced.
        if (collection.Contains(rechnung.Index))
            throw new InvalidOperationException("Eine Rechnung mit dieser Kennung ist bereits vorhanden.");

        collection.Add(rechnung);
        collection.UpdateIndex();
    }

    public static void RemoveCreatedRechnung(Rechnung rechnung)
    {
        var collection = rechnung.Parent.AdditionalRechnungen;
        // The invoice is removed only when the entry stored under its index is this very object,
        // so a different invoice with an equal index stays.
        if (collection.Contains(rechnung.Index) && ReferenceEquals(collection[rechnung.Index], rechnung))
        {
            collection.Remove(rechnung);
            collection.UpdateIndex();
        }
    }

    /// <summary>
    /// Each counter starts at 1 and is raised once per existing invoice, which yields the next free
    /// number. For example, two periods with an Abschlagsrechnung give arNumber 3. The
    /// Teilschlussrechnung test is independent of the Regie/Einzel chain.
    /// </summary>
    public static void GetNextRechnungCount(AbreProjectData abreData, out int arNumber, out int tsrNumber, out int erNumber, out int rrNumber)
    {
        arNumber = 1;
        tsrNumber = 1;
        erNumber = 1;
        rrNumber = 1;

        foreach (var az in abreData.AzCol)
        {
            if (az.Abschlagsrechnung != null)
                arNumber++;

            foreach (var rechnung in az.AdditionalRechnungen)
            {
                if (rechnung is Regierechnung)
                    rrNumber++;
                else if (rechnung is Einzelrechnung)
                    erNumber++;

                if (rechnung is Teilschlussrechnung)
                    tsrNumber++;
            }
        }
    }

    /// <summary>
    /// Uses the same counting order as GetNextRechnungCount: periods in AzCol order, then invoices
    /// in collection order. Numbers are reassigned gap-free from 1 per type.
    /// </summary>
    public static void ReNumberRechnungen(AbreProjectData abreData)
    {
        int arNumber = 1;
        int tsrNumber = 1;
        int erNumber = 1;
        int rrNumber = 1;

        foreach (var az in abreData.AzCol)
        {
            if (az.Abschlagsrechnung != null)
            {
                az.Abschlagsrechnung.ArNumber = arNumber;
                arNumber++;
            }

            foreach (var rechnung in az.AdditionalRechnungen)
            {
                if (rechnung is Regierechnung regie)
                {
                    regie.RrNumber = rrNumber;
                    rrNumber++;
                }
                else if (rechnung is Einzelrechnung er)
                {
                    er.ErNumber = erNumber;
                    erNumber++;
                }

                if (rechnung is Teilschlussrechnung tsr)
                {
                    tsr.TsrNumber = tsrNumber;
                    tsrNumber++;
                }
            }
        }
    }

    public static Rechnung CreateSchlussrechnung(AuswertungsZeitraum az, SettingsRechnungStandard srs, Abschlagsrechnung previousAr) => new Schlussrechnung(az, srs, previousAr);

    public static Rechnung CreateTeilschlussrechnung(AuswertungsZeitraum az, SettingsRechnungStandard srs)
    {
        // Probes ids from 0 upward. The loop ends at id 1000 whether or not that index is free.
        var id = -1;
        string index;
        do
        {
            id++;
            index = Rechnung.GetIndex(az, ReType.Teilschlussrechnung, id, "");
        } while (az.AdditionalRechnungen.Contains(index) && id < 1000);

        return new Teilschlussrechnung(id, az, srs);
    }
}
