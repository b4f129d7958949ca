/*
 * Represents one material entry from the server's JSON, with list price, price unit and discount,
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
    public class EurobauMaterial : IAvaCollectionItem
    {
        [JsonPropertyName("version")]
        public string Version { get; set; }
        [JsonPropertyName("SK")]
        public string Sk { get; set; }
        [JsonPropertyName("BmNr")] // z.B. 980
        public string BmNr { get; set; }
        [JsonPropertyName("bezeichnung")]
        public string Bezeichnung { get; set; }
        [JsonPropertyName("eht")]
        public string Eht { get; set; } // St, kg, t, m, m2, lfm, l, m3
        /// <summary>
        /// Text here, while EurobauLohn types KZ1 as int.
        /// </summary>
        [JsonPropertyName("KZ1")]
        public string KZ1 { get; set; }
        [JsonPropertyName("Listenpreis")]
        public decimal Listenpreis { get; set; }
        [JsonPropertyName("PEH")]
        public decimal PEH { get; set; } // Euro/Einheit
        /// <summary>
        /// Kept as delivered; nothing in this class applies the discount to Listenpreis.
        /// </summary>
        [JsonPropertyName("rabatt")]
        public decimal Rabatt { get; set; } // in Prozent
        [JsonPropertyName("eurobauNr")]
        public string EurobauNr { get; set; }
        [JsonPropertyName("eurobauArtikel")]
        public string EurobauArtikel { get; set; }
        [JsonPropertyName("eurobauEHT")]
        public string EurobauEHT { get; set; } // St, kg, t, m, m2, lfm, l, m3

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
        /// Follows the same pattern as the other deserialisers: BmNr is trimmed to form the index,
        /// and on any exception the error goes to ae and the collection built so far is returned,
        /// which can be partial or empty.
        /// </summary>
        public static EurobauMaterialCol DeserializeMaterialCollection(string jsonString, AvaError ae)
        {
            EurobauMaterialCol emc = new EurobauMaterialCol();
            try
            {
                List<EurobauMaterial> list = JsonSerializer.Deserialize<List<EurobauMaterial>>(jsonString, EurobauWebService.JsonOptions);
                foreach (EurobauMaterial em in list)
                {
                    em.BmNr = em.BmNr.Trim();
                    emc.Add(em);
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
