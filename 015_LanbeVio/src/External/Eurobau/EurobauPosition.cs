/*
 * Represents one priced position from the server's JSON, with the unit price split into labour,
 * material and other costs, and builds a collection of them keyed by position number.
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
    public class EurobauPosition : IAvaCollectionItem
    {
        [JsonPropertyName("versionsnr")] // z.B. 20230127
        public string Version { get; set; }
        [JsonPropertyName("lbID")] // z.B. LB2432
        public string lbID { get; set; }
        [JsonPropertyName("positionsnummer")] // z.B. 20911100
        public string Positionsnummer { get; set; }
        [JsonPropertyName("stichwort")]
        public string Stichwort { get; set; }
        [JsonPropertyName("einheit")]
        public string Einheit { get; set; } // m, St, cm
        [JsonPropertyName("ep")]
        public decimal Ep { get; set; } // Einheitspreis kann 0.00 sein
        [JsonPropertyName("lohn")]
        public decimal Lohn { get; set; } // auch dieses Feld kann 0 sein!
        [JsonPropertyName("material")]
        public decimal Material { get; set; }
        [JsonPropertyName("sonstiges")]
        public decimal Sonstiges { get; set; }
        [JsonPropertyName("bas")]
        public string BAS { get; set; } // z.B. 21.01 Aushubarbeiten
        [JsonPropertyName("bas_schluessel")]
        public string BAS_Schluessel { get; set; } // 21 Erd- und Grundbau

        /// <summary>
        /// Uses Positionsnummer as delivered, since this deserialiser trims nothing; the handler
        /// splits it after the second character to find the project text.
        /// </summary>
        public string Index
        {
            get
            {
                return Positionsnummer;
            }
        }

        /// <summary>
        /// Always false, so no position counts as equal to another through this method.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            return false;
        }
        /// <summary>
        /// Adds every parsed position unchanged. Malformed JSON or a null array is reported to ae
        /// and whatever was added is returned; when no position came through, LoadData does not
        /// write the set to its file.
        /// </summary>
        public static EurobauPositionCol DeserializePositionCollection(string jsonString, AvaError ae)
        {
            EurobauPositionCol epc = new EurobauPositionCol();
            try
            {
                List<EurobauPosition> list = JsonSerializer.Deserialize<List<EurobauPosition>>(jsonString, EurobauWebService.JsonOptions);
                foreach (EurobauPosition ep in list)
                {
                    epc.Add(ep);
                }
            }
            catch (Exception e)
            {
                ae.OnError(e, "");
            }
            return epc;
        }
    }
}
