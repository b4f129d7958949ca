/*
 * Describes one calculation row of a position as delivered in JSON and builds collections of such
 * rows from a JSON array. Rows are keyed by position number plus zero-padded row number, and the
 * handler later groups them by PosNr.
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
    public class EurobauKalkulationszeilen : IAvaCollectionItem, IAvaSortOrderManagement
    {
        [JsonPropertyName("LB")]
        public string Lb { get; set; }
        [JsonPropertyName("version")]
        public string Version { get; set; }
        [JsonPropertyName("PosNr")] // Pos z.B. 98112100
        public string PosNr { get; set; }
        [JsonPropertyName("zeileNr")]
        public int ZeileNr { get; set; } // Zeile in der Position: Positionen mit mehreren Gliedern haben mehrere Kalkulationszeilen
        [JsonPropertyName("stamm")] // z.B B für wirtschaftlicher Baustoff, L für Lohn/Material Zeile, GB für wirtschaftlicher Bausteiltgruppe
        public string Stamm { get; set; }
        [JsonPropertyName("nr")] // Bedeutung hängt von stamm ab
        public string Nr { get; set; }
        [JsonPropertyName("text")]
        public string Text { get; set; }
        [JsonPropertyName("ansatz")]
        public string Ansatz { get; set; }
        [JsonPropertyName("result")]
        public decimal Result { get; set; }
        [JsonPropertyName("lohn")]
        public decimal Lohn { get; set; }
        [JsonPropertyName("material")]
        public decimal Material { get; set; }
        [JsonPropertyName("geraet")]
        public decimal Geraet { get; set; }
        [JsonPropertyName("euroBauNr")]
        public string EuroBauNr { get; set; }

        public string Index
        {
            get
            {
                return GetIndex(PosNr, ZeileNr);
            }
        }

        /// <summary>
        /// Joins the position number and the row number padded to four digits, e.g. 98112100 and 3
        /// give 98112100|0003, so text order matches row order for up to 9999 rows.
        /// </summary>
        public static string GetIndex(string posNr, int zeileNr)
        {
            return posNr + "|" + zeileNr.ToString("0000");
        }

        /// <summary>
        /// Alias of ZeileNr, so setting Id also changes Index.
        /// </summary>
        public int Id
        {
            get => ZeileNr;
            set => ZeileNr = value;
        }
        public int LineExtender { get; set; }
        /// <summary>
        /// Always false, so this method never treats two rows as equal.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            return false;
        }
        /// <summary>
        /// Trims PosNr so that keys match whatever padding the server sends. On any exception, such
        /// as malformed JSON, a null array or a row without PosNr, the error goes to ae and the
        /// rows added so far are returned, so the result can be partial or empty.
        /// </summary>
        public static EurobauKalkulationszeilenCol DeserializeKalkulationszeilenCollection(string jsonString, AvaError ae)
        {
            EurobauKalkulationszeilenCol ekc = new EurobauKalkulationszeilenCol();
            try
            {
                List<EurobauKalkulationszeilen> list = JsonSerializer.Deserialize<List<EurobauKalkulationszeilen>>(jsonString, EurobauWebService.JsonOptions);
                foreach (EurobauKalkulationszeilen ek in list)
                {
                    ek.PosNr = ek.PosNr.Trim();
                    ekc.Add(ek);
                }
            }
            catch (Exception e)
            {
                ae.OnError(e, "");
            }
            return ekc;
        }
    }
}
