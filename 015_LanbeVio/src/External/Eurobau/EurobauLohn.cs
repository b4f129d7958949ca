/*
 * Represents one wage entry from the server's JSON and builds a collection of them keyed by the
 * trimmed BmNr.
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
    public class EurobauLohn : IAvaCollectionItem
    {
        [JsonPropertyName("SK")]
        public string SK { get; set; }
        [JsonPropertyName("BmNr")] // z.B. 980
        public string BmNr { get; set; }
        [JsonPropertyName("bezeichnung")]
        public string Bezeichnung { get; set; }
        [JsonPropertyName("eht")]
        public string Eht { get; set; }
        /// <summary>
        /// Typed as int here, while EurobauMaterial types KZ1 as string.
        /// </summary>
        [JsonPropertyName("KZ1")]
        public int KZ1 { get; set; }
        [JsonPropertyName("Produktiv")]
        public string Produktiv { get; set; }
        [JsonPropertyName("BMPL")]
        public decimal BMPL { get; set; }
        [JsonPropertyName("anmerkung")]
        public string Anmerkung { get; set; }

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
        /// Trimming BmNr makes the index independent of padding in the JSON. Any exception,
        /// including a null array or a missing BmNr, is reported to ae, and the entries added so
        /// far are returned.
        /// </summary>
        public static EurobauLohnCol DeserializeLohnCollection(string jsonString, AvaError ae)
        {
            EurobauLohnCol elc = new EurobauLohnCol();
            try
            {
                List<EurobauLohn> list = JsonSerializer.Deserialize<List<EurobauLohn>>(jsonString, EurobauWebService.JsonOptions);
                foreach (EurobauLohn el in list)
                {
                    el.BmNr = el.BmNr.Trim();
                    elc.Add(el);
                }
            }
            catch (Exception e)
            {
                ae.OnError(e, "");
            }
            return elc;
        }
    }
}
