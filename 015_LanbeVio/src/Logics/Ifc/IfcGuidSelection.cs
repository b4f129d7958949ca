/*
 * Parses a typed list of object ids into distinct Guids in input order; each id is either a
 * standard Guid string or a 22-character IFC GlobalId.
 */
namespace LanbeVio.Logics.Ifc;

public static class IfcGuidSelection
{
    public static bool TryParse(string? text, out List<Guid> ids)
    {
        ids = [];
        // Tokens may be separated by commas, semicolons or line breaks, and blank tokens are
        // ignored.
        var parts = (text ?? "")
            .Trim().Trim('"')
            .Split([',', ';', '\r', '\n'], StringSplitOptions.RemoveEmptyEntries).Select(part => part.Trim()).Where(part => part.Length > 0).ToArray();
        if (parts.Length == 0)
            return false;

        foreach (var part in parts)
        {
            var value = part.Trim('"').Trim();
            if (!Guid.TryParse(value, out var identifier))
            {
                if (value.Length != 22 ||
                    value[0] is < '0' or > '3' ||
                    value.Any(c => !char.IsAsciiLetterOrDigit(c) && c != '_' && c != '$'))
                {
                    // One bad token fails the whole parse and empties ids, so "a;xyz" with a valid
                    // a returns false and no ids.
                    ids.Clear();
                    return false;
                }
                identifier = IfcGuid.FromIfcGuid(value);
            }

            if (!ids.Contains(identifier))
                ids.Add(identifier);
        }
        return true;
    }
}
