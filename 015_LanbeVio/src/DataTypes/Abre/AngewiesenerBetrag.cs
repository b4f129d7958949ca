/*
 * Holds a paid-out amount split across keys and keeps the proportions when the total changes.
 * UpdateValue rescales every share to the new total, rounds each share to cents and adds the
 * rounding remainder to the largest share. GetValue sums all shares or only selected ones, and
 * IsEqual compares two splits to two decimals.
 */
namespace LanbeVio.DataTypes.Abre
{
    public class AngewiesenerBetrag
    {
        public Dictionary<string, decimal> BetragPerAkz = new();

        public AngewiesenerBetrag()
        {

        }

        public AngewiesenerBetrag(AngewiesenerBetrag ab)
        {
            // A null source leaves the split empty.
            if (ab == null)
            {
                return;
            }
            BetragPerAkz = new Dictionary<string, decimal>(ab.BetragPerAkz);
        }

        public void UpdateValue(decimal newValue)
        {
            decimal oldValue = GetValue();
            // With no shares yet, the whole value becomes a single entry.
            if (BetragPerAkz.Count == 0)
            {
                BetragPerAkz[""] = newValue;
                return;
            }
            if (oldValue == newValue)
            {
                return;
            }
            // Guards the division below; with a zero total, the shares are scaled by their raw
            // values.
            if (oldValue == decimal.Zero)
            {
                oldValue = decimal.One;
            }
            Dictionary<string, decimal> ratios = BetragPerAkz.ToDictionary(kvp => kvp.Key, kvp => kvp.Value / oldValue);
            Dictionary<string, decimal> newBetragPerAkz = BetragPerAkz.ToDictionary(kvp => kvp.Key, kvp => newValue * ratios[kvp.Key]).ToDictionary(kvp => kvp.Key, kvp => Math.Round(kvp.Value, 2, MidpointRounding.AwayFromZero));

            // Example: three shares of 1 rescaled to 10 become 3.33 each and sum to 9.99. The 0.01
            // difference goes to the share with the largest absolute value, with ties going to the
            // key that comes first in ordinal order, so that key gets 3.34 and the total stays
            // exact.
            string key = newBetragPerAkz.OrderByDescending(kvp => Math.Abs(kvp.Value)).ThenBy(kvp => kvp.Key, StringComparer.Ordinal).First().Key;
            decimal sumOfValues = newBetragPerAkz.Values.Sum();
            decimal difference = newValue - sumOfValues;
            newBetragPerAkz[key] += difference;

            foreach (KeyValuePair<string, decimal> kvp in newBetragPerAkz)
            {
                BetragPerAkz[kvp.Key] = kvp.Value;
            }
        }

        public decimal GetValue(List<string>? akzRestriction = null)
        {
            if (akzRestriction == null)
            {
                return BetragPerAkz.Values.Sum();
            }
            decimal sum = default;
            // Keys missing from the split add nothing, and a key listed twice is counted twice.
            foreach (string akz in akzRestriction)
            {
                if (BetragPerAkz.TryGetValue(akz, out decimal val))
                {
                    sum += val;
                }
            }
            return sum;
        }

        public static bool IsEqual(AngewiesenerBetrag? ab1, AngewiesenerBetrag? ab2)
        {
            if (ab1 == null && ab2 == null)
            {
                return true;
            }
            if (ab1 == null || ab2 == null)
            {
                return false;
            }
            if (ab2.BetragPerAkz.Count != ab1.BetragPerAkz.Count)
            {
                return false;
            }
            foreach (KeyValuePair<string, decimal> kvp in ab2.BetragPerAkz)
            {
                if (!ab1.BetragPerAkz.TryGetValue(kvp.Key, out decimal value))
                {
                    return false;
                }
                // This uses Math.Round's default midpoint rule, unlike the away-from-zero rounding
                // in UpdateValue.
                if (Math.Round(kvp.Value, 2) != Math.Round(value, 2))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
