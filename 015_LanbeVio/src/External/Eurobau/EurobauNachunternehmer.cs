/*
 * Represents one subcontractor entry from the server's JSON, with labour, other and total cost,
 * and builds a collection of them keyed by the trimmed BmNr.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.External.Eurobau
{
    [Serializable]
    public class EurobauNachunternehmer : IAvaCollectionItem
    {
        [JsonPropertyName("version")]
        public string Version { get; set; }
        [JsonPropertyName("SK")]
        public string Sk { get; set; }
        [JsonPropertyName("BmNr")] // z.B. 980
        public string BmNr { get; set; }
        /// <summary>
        /// Several JSON names here differ in case from those of the sibling types, e.g. Bezeichnung
        /// and kz1, so they must match the server's keys unless the shared options ignore case.
        /// </summary>
        [JsonPropertyName("Bezeichnung")]
        public string Bezeichnung { get; set; }
        [JsonPropertyName("eht")]
        public string Eht { get; set; } // St, kg, t, m, m2, lfm, l, m3
        [JsonPropertyName("kz1")]
        public decimal Kz1 { get; set; }
        [JsonPropertyName("wg")]
        public decimal Wg { get; set; }
        [JsonPropertyName("produktiv")]
        public string Produktiv { get; set; }

        [JsonPropertyName("Lohn")]
        public decimal Lohn { get; set; }
        [JsonPropertyName("Sonstiges")]
        public decimal Sonstiges { get; set; }
        /// <summary>
        /// Taken as delivered; this class does not check it against Lohn plus Sonstiges.
        /// </summary>
        [JsonPropertyName("gesamt")]
        public decimal Gesamt { get; set; }

        public string Index
        {
            get
            {
                return BmNr;
            }
        }

        /// <summary>
        /// Always false, so no entry counts as equal to another through this method.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            return false;
        }
        /// <summary>
        /// Trims BmNr to form the index. Malformed JSON, a null list or a missing BmNr is reported
        /// to ae, and the entries read so far are returned.
        /// </summary>
        public static EurobauNachunternehmerCol DeserializeNachunternehmerCollection(string jsonString, AvaError ae)
        {
            EurobauNachunternehmerCol emc = new EurobauNachunternehmerCol();
            try
            {
                List<EurobauNachunternehmer> list = JsonSerializer.Deserialize<List<EurobauNachunternehmer>>(jsonString, EurobauWebService.JsonOptions);
                foreach (EurobauNachunternehmer en in list)
                {
                    en.BmNr = en.BmNr.Trim();
                    emc.Add(en);
                }
            }
            catch (Exception e)
            {
                ae.OnError(e, "");
            }
            return emc;
        }
    }
}
