using LanbeVio.DataTypes;
using System;
using System.Text.Json.Serialization;

namespace LanbeVio.External.Eurobau
{
    public class EurobauAiPosition : IAvaCollectionItem
    {
        /// <summary>
        /// Property names match the JSON keys of the AI service, including their mixed casing.
        /// </summary>
        [JsonPropertyName("rownumber")] public int RowNumber { get; set; }

        [JsonPropertyName("id")] public int Id { get; set; }

        [JsonPropertyName("lbh")] public string Lbh { get; set; }

        [JsonPropertyName("PosNr")] public string PosNr { get; set; }

        [JsonPropertyName("title")] public string Title { get; set; }

        [JsonPropertyName("content")] public string Content { get; set; }
        
        [JsonPropertyName("distance")] public decimal Distance { get; set; }
        [JsonPropertyName("lohn")] public decimal Lohn { get; set; }

        [JsonPropertyName("LG")] public string Lg { get; set; }

        [JsonPropertyName("Hascalc")] public int HasCalc { get; set; }

        /// <summary>
        /// Key of the item inside the collection, built from LB and position number.
        /// </summary>
        public string Index => Lbh + "|" + PosNr;

        public bool IsEqual(IAvaCollectionItem item)
        {
            // Always false, so items are never considered equal by content.
            return false;
        }
    }

    /// <summary>
    /// Collection of AI results. If the collection already contains an entry, the new result
    /// replaces it only when its distance is smaller.
    /// </summary>
    public class EurobauAiPositionCol : AvaCollection< EurobauAiPosition>
    {
        public EurobauAiPositionCol() : base(true)
        {
        }

        public override void Add(EurobauAiPosition item)
        {
            if (item == null) return;

            // A new item replaces an existing one only when its distance is strictly smaller; on a
            // tie the first stays.
            if (!Contains(item.Index) || item.Distance * 1 < this[item.Index].Distance * 1)
                this[item.Index] = item;
        }

        protected override AvaCollection<EurobauAiPosition> GetCollectionConstructor()
        {
            return new EurobauAiPositionCol();
        }

        protected override EurobauAiPosition Copy(EurobauAiPosition item)
        {
            // Copies share the same item instances rather than clones.
            return item;
        }
    }
}
