/*
 * Equipment entry of the Eurobau catalog as delivered in the service's JSON, keyed by BmNr. Also
 * holds the routine that turns a JSON array into an EurobauGeraetCol with trimmed keys.
 */
using System.Text.Json.Serialization;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.External.Eurobau;

[Serializable]
public class EurobauGeraet : IAvaCollectionItem
{
    [JsonPropertyName("version")]
    public string? Version { get; set; }

    [JsonPropertyName("bmNr")]
    public string? BmNr { get; set; }

    [JsonPropertyName("bezeichnung")]
    public string? Bezeichnung { get; set; }

    [JsonPropertyName("bgl_nr")]
    public string? Bgl_nr { get; set; }

    [JsonPropertyName("eh")]
    public string? Eh { get; set; }

    [JsonPropertyName("geraet")]
    public decimal Geraet { get; set; }

    [JsonPropertyName("lohn")]
    public decimal Lohn { get; set; }

    [JsonPropertyName("material")]
    public decimal Material { get; set; }

    [JsonPropertyName("gesamt")]
    public decimal Gesamt { get; set; }

    [JsonPropertyName("mon_av")]
    public decimal Mon_av { get; set; }

    [JsonPropertyName("mon_rep")]
    public decimal Mon_rep { get; set; }

    [JsonPropertyName("KZ1")]
    public string? Kz1 { get; set; }

    [JsonPropertyName("GA")]
    public decimal Ga { get; set; }

    [JsonPropertyName("ansatz_fahrerlohn")]
    public string? Ansatz_fahrerlohn { get; set; }

    [JsonPropertyName("ergebnis_fahrerlohn")]
    public decimal Ergebnis_fahrerlohn { get; set; }

    [JsonPropertyName("BmNr_Mat1")]
    public string? BmNr_Mat1 { get; set; }

    [JsonPropertyName("Ansatz_Mat1")]
    public string? Ansatz_Mat1 { get; set; }

    [JsonPropertyName("Ergebnis_Mat1")]
    public decimal Ergebnis_Mat1 { get; set; }

    [JsonPropertyName("BmNr_Mat2")]
    public string? BmNr_Mat2 { get; set; }

    [JsonPropertyName("Ansatz_Mat2")]
    public string? Ansatz_Mat2 { get; set; }

    [JsonPropertyName("Ergebnis_Mat2")]
    public decimal Ergebnis_Mat2 { get; set; }

    [JsonPropertyName("Antriebsart")]
    public string? Antriebsart { get; set; }

    [JsonPropertyName("Anmerkung")]
    public string? Anmerkung { get; set; }

    /// <summary>
    /// The key is BmNr, which DeserializeGeraetCollection trims, so lookups must use the trimmed
    /// number.
    /// </summary>
    public string? Index => BmNr;

    /// <summary>
    /// Always false, so no two equipment entries ever count as equal, even when they share a BmNr.
    /// </summary>
    public bool IsEqual(IAvaCollectionItem item) => false;

    /// <summary>
    /// Errors are reported on ae instead of being thrown. A deserialization failure returns an
    /// empty collection. An entry with a null BmNr throws inside the loop, so the returned
    /// collection then holds only the entries before it.
    /// </summary>
    public static EurobauGeraetCol DeserializeGeraetCollection(string jsonString, AvaError ae)
    {
        var col = new EurobauGeraetCol();
        try
        {
            var result = System.Text.Json.JsonSerializer.Deserialize<List<EurobauGeraet>>(jsonString, EurobauWebService.JsonOptions);
            foreach (var item in result!)
            {
                // Trimming makes stored keys match trimmed lookups, so " A12 " is stored as "A12".
                item.BmNr = item.BmNr!.Trim();
                col.Add(item);
            }
        }
        catch (Exception ex)
        {
            ae.OnError(ex);
        }

        return col;
    }
}
