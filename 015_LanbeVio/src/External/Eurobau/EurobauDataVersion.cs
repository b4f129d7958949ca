/*
 * Represents a Eurobau data version as a year and a quarter, and builds the list of available
 * versions from the service's JSON. The text form serves as the collection key.
 */
using System.Text.Json.Serialization;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.External.Eurobau;

[Serializable]
public class EurobauDataVersion : IAvaCollectionItem
{
    public int Year { get; set; }
    public int Quartal { get; set; }

    public EurobauDataVersion() : this(2000, 1) { }

    public EurobauDataVersion(EurobauDataVersion edv) : this(edv.Year, edv.Quartal) { }

    public EurobauDataVersion(int year, int quartal)
    {
        Year = year;
        Quartal = quartal;
    }

    /// <summary>
    /// Index is the ToString text: Year 2023 and Quartal 2 give "2023-Q2", so versions with equal
    /// fields share a key.
    /// </summary>
    public string Index => ToString();

    private class EurobauDataVersionJson
    {
        [JsonPropertyName("val")]
        public string Val { get; set; } = null!;
        [JsonPropertyName("vtext")]
        public string VText { get; set; } = null!;
    }

    /// <summary>
    /// Only Item1 of the tuple is parsed, and VText is ignored. Each val is trimmed, its first four
    /// characters are read as the year and its last character as the quarter, so "2023 2" gives
    /// 2023 and 2. A non-numeric part makes int.Parse throw, and nothing here catches it.
    /// </summary>
    public static EurobauDataVersionCollection InitializeEurobauDataVersions((string, string) jsonString)
    {
        var jsonElements = System.Text.Json.JsonSerializer.Deserialize<List<EurobauDataVersionJson>>(jsonString.Item1, EurobauWebService.JsonOptions);

        var col = new EurobauDataVersionCollection();
        foreach (var jsonElement in jsonElements!)
        {
            var uString = jsonElement.Val.Trim();
            var year = int.Parse(uString.Substring(0, 4));
            var quartal = int.Parse(uString.Substring(uString.Length - 1));
            col.Add(new EurobauDataVersion(year, quartal));
        }

        return col;
    }

    public override string ToString() => $"{Year}-Q{Quartal}";

    public bool IsEqual(IAvaCollectionItem item) => item is EurobauDataVersion year && year.Year == Year && year.Quartal == Quartal;
}
