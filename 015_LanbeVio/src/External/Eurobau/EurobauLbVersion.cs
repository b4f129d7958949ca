/*
 * Represents one book version as a subject code plus a version number, parsed from the server's
 * version list JSON and identified by its printed form.
 */
using LanbeVio.DataTypes;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LanbeVio.External.Eurobau
{
    [System.Serializable]
    public class EurobauLbVersion : IAvaCollectionItem
    {
        public EurobauLbVersion(string sachgebiet, int version)
        {
            Sachgebiet = sachgebiet;
            Version = version;
        }
        public string Index { get { return ToString(); } }
        public string Sachgebiet { get; set; }
        public int Version { get; set; }
        public EurobauLbVersion() : this("", 0) { }
        public EurobauLbVersion(EurobauLbVersion elv) : this(elv.Sachgebiet, elv.Version) { }
        private class EurobauLbVersionJson
        {
            [JsonPropertyName("val")]
            public string Val { get; set; }
            [JsonPropertyName("vtext")]
            public string VText { get; set; }
        }
        /// <summary>
        /// Uses only the first string of the pair. Each trimmed val loses its first two characters,
        /// the last two become the version and the rest becomes Sachgebiet: LB2432 gives 24 and 32.
        /// A val shorter than four characters, or one not ending in digits, throws, and nothing
        /// here catches it.
        /// </summary>
        public static EurobauLbVersionCollection InitializeEurobauLbVersions((string, string) jsonString)
        {
            var data = JsonSerializer.Deserialize<List<EurobauLbVersionJson>>(jsonString.Item1, EurobauWebService.JsonOptions);
            var elbvc = new EurobauLbVersionCollection();
            foreach (EurobauLbVersionJson elv in data)
            {
                string s = elv.Val.Trim();
                string sachgebiet;
                int version;
                sachgebiet = s[2..^2];
                version = int.Parse(s[^2..]);
                elbvc.Add(new EurobauLbVersion(sachgebiet, version));
            }
            return elbvc;
        }
        /// <summary>
        /// Version prints without padding: Sachgebiet 24 with Version 5 gives LB245.
        /// </summary>
        public override string ToString()
        {
            return $"LB{Sachgebiet}{Version}";
        }

        /// <summary>
        /// Equal only when both Sachgebiet and Version match; an item of any other type is unequal.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not EurobauLbVersion it) return false;
            return it.Sachgebiet == Sachgebiet && it.Version == Version;
        }
    }
}
