/*
 * Holds cost-control estimate prices for a project: one case-insensitive price table of its own
 * plus a list of further Lv entries, each with an identity and its own price table. Copy
 * constructors rebuild both levels, so a copy can be edited without changing the source's lists or
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Project
{
    public class KostenkontrolleDaten
    {
        public bool IsEmpty
        {
            get
            {
                // Content in any Lv entry alone makes this false, even when the top-level price
                // table is empty.
                return Schaetzpreise.Count == 0 && WeitereLvs.Count == 0;
            }
        }
        /// <summary>
        /// Keys are compared ignoring case, so "A1" and "a1" address the same price.
        /// </summary>
        public Dictionary<string, decimal> Schaetzpreise { get; } = new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase);

        public List<KostenkontrolleLvDaten> WeitereLvs { get; } = new List<KostenkontrolleLvDaten>();

        public KostenkontrolleDaten()
        {
        }

        public KostenkontrolleDaten(KostenkontrolleDaten source)
        {
            foreach (KeyValuePair<string, decimal> item in source.Schaetzpreise)
            {
                Schaetzpreise.Add(item.Key, item.Value);
            }

            // Each Lv is rebuilt through its copy constructor rather than sharing the source's
            // instances.
            WeitereLvs.AddRange(source.WeitereLvs.Select(lv => new KostenkontrolleLvDaten(lv)));
        }

        /// <summary>
        /// All three name parts must match, ignoring case; with duplicates the earliest list entry
        /// wins, and no match yields null.
        /// </summary>
        public KostenkontrolleLvDaten? FindLv(Kenndaten.ProjectName id)
        {
            return WeitereLvs.FirstOrDefault(lv =>
                string.Equals(lv.Id.Name, id.Name, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(lv.Id.LeistungsverzeichnisName, id.LeistungsverzeichnisName, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(lv.Id.AvaProjectPath, id.AvaProjectPath, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class KostenkontrolleLvDaten
    {
        public Kenndaten.ProjectName Id { get; set; } = new Kenndaten.ProjectName();

        public Dictionary<string, decimal> Schaetzpreise { get; } = new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase);

        public KostenkontrolleLvDaten()
        {
        }

        public KostenkontrolleLvDaten(KostenkontrolleLvDaten source)
        {
            // The copy gets its own ProjectName instance instead of the source's reference.
            Id = new Kenndaten.ProjectName(source.Id);
            foreach (KeyValuePair<string, decimal> item in source.Schaetzpreise)
            {
                Schaetzpreise.Add(item.Key, item.Value);
            }
        }
    }
}
