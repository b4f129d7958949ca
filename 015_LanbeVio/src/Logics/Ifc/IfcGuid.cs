namespace LanbeVio.Logics.Ifc;

/// <summary>
/// The compressed GUID of IFC files: 22 characters of a 64-character alphabet that write the
/// 128-bit number of the GUID (its canonical hexadecimal form read as one number), the first
/// character holding the top two bits.
/// </summary>
public static class IfcGuid
{
    private const string Alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$";

    public static Guid FromIfcGuid(string ifcGuid)
    {
        if (ifcGuid == null || ifcGuid.Length != 22) throw new FormatException($"Ungültige IFC-GUID: {ifcGuid}");
        var bytes = new byte[16];
        foreach (var c in ifcGuid)
        {
            var digit = Alphabet.IndexOf(c);
            if (digit < 0) throw new FormatException($"Ungültige IFC-GUID: {ifcGuid}");
            // bytes = bytes * 64 + digit (big endian)
            var carry = digit;
            for (var i = 15; i >= 0; i--)
            {
                var v = bytes[i] * 64 + carry;
                bytes[i] = (byte)(v & 0xFF);
                carry = v >> 8;
            }
            if (carry != 0) throw new FormatException($"Ungültige IFC-GUID: {ifcGuid}");
        }
        return new Guid(string.Concat(bytes.Select(b => b.ToString("x2"))));
    }

    public static string ToIfcGuid(this Guid guid)
    {
        var hex = guid.ToString("N");
        var bytes = Enumerable.Range(0, 16).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        var chars = new char[22];
        for (var pos = 21; pos >= 0; pos--)
        {
            // chars[pos] = bytes % 64; bytes /= 64
            var remainder = 0;
            for (var i = 0; i < 16; i++)
            {
                var v = (remainder << 8) | bytes[i];
                bytes[i] = (byte)(v / 64);
                remainder = v % 64;
            }
            chars[pos] = Alphabet[remainder];
        }
        return new string(chars);
    }
}
