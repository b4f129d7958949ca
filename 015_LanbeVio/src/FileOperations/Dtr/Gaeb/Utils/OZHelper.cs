/*
 * Describes how an OZ string is cut into the levels of a breakdown, and converts between the
 * joined string and its parts. The constructor validates the breakdown list once and derives
 * per-level lengths, start offsets and the total length. All split and join methods then rely on
 * these values. SplitOZ and GetOZ use the full layout, while the 90 variants handle strings
 * without the lot part for the GAEB90 format. Parts that are blank or consist only of underscores
 * count as empty and become null.
 */
using LanbeVio.FileOperations.Dtr.Gaeb.Def;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Utils;

public class OZHelper
{
    public enum FileFormat
    {
        fNone,
        f90,
        f2000,
        fXml,
    }

    public FileFormat format;
    public bool hatLose;
    /// <summary>
    /// Breakdown indices of the Item level and the Index level; each is -1 while that level is
    /// absent.
    /// </summary>
    public int levelPos;
    public int levelIndex;

    public int nGld;
    public int lngLos;
    public int lngOZ;
    /// <summary>
    /// Sum of the lengths of all levels in front of the Item level.
    /// </summary>
    public int lngBisPos;

    public int[] lngGld;
    /// <summary>
    /// Start position of each level inside the joined OZ string, parallel to lngGld.
    /// </summary>
    public int[] offsetGld;

    public OZHelper(FileFormat f, List<BoQBkdn> boqbkdn)
    {
        format = f;
        Set(boqbkdn);
    }

    void Set(List<BoQBkdn> boqbkdn)
    {
        if (boqbkdn is null)
        {
            throw new GaebException("Gliederung ist leer!");
        }
        // An empty breakdown passes the loop and then fails below for lacking an Item level.
        nGld = boqbkdn.Count();
        lngGld = new int[nGld];
        offsetGld = new int[nGld];

        levelPos = levelIndex = -1;
        lngLos = lngOZ = lngBisPos = 0;
        hatLose = false;
        int off = 0;
        for (int i = 0; i < boqbkdn.Count; i++)
        {
            switch (boqbkdn[i].type)
            {
                case BoQBkdnType.Lot:
                    // A Lot level is allowed only once and only as the first level. For GAEB90 its
                    // length must be exactly 2.
                    if (hatLose)
                    {
                        throw new GaebException("Gliederung enthält Los mehrfach!");
                    }
                    if (i != 0)
                    {
                        throw new GaebException("Los muss erste Gliederungsstufe sein!");
                    }
                    hatLose = true;
                    lngLos = (int)boqbkdn[i].length.Value;
                    if (format == FileFormat.f90 && lngLos != 2)
                    {
                        throw new GaebException("Länge Los muss für GAEB90 2 sein!");
                    }
                    break;
                case BoQBkdnType.BoQLevel:
                    if (levelPos != -1)
                    {
                        throw new GaebException("Gliederung darf keinen LV-Bereich nach Position enthalten!");
                    }
                    break;
                case BoQBkdnType.Item:
                    if (levelPos != -1)
                    {
                        throw new GaebException("Gliederung enthält Position mehrfach!");
                    }
                    levelPos = i;
                    // Taken before the Item length is added, so it covers only the levels in front
                    // of the Item.
                    lngBisPos = lngOZ;
                    break;
                case BoQBkdnType.Index:
                    if (levelPos == -1)
                    {
                        throw new GaebException("Gliederung enthält Index an der falschen Stelle!");
                    }
                    // An Index is accepted only after the Item; a second Index entry moves
                    // levelIndex to the later one.
                    levelIndex = i;
                    break;
                default:
                    break;
            }
            // Example: Lot 2, BoQLevel 2, Item 4, Index 1 gives offsets 0, 2, 4, 8; lngOZ 9;
            // lngBisPos 4; levelPos 2; levelIndex 3.
            offsetGld[i] = off;
            lngGld[i] = (int)boqbkdn[i].length.Value;
            lngOZ += lngGld[i];
            off += lngGld[i];
        }
        if (levelPos == -1)
        {
            throw new GaebException("Gliederung ohne Position!");
        }
        int testlngOZ = lngOZ;
        int maxlngOZ = 14;
        // For GAEB90 the lot length is not counted and the limit is 9; otherwise the limit is 14.
        // With the example above, f2000 checks 9 against 14 and f90 checks 7 against 9.
        if (format == FileFormat.f90)
        {
            testlngOZ -= lngLos;
            maxlngOZ = 9;
        }
        if (testlngOZ > maxlngOZ)
        {
            throw new GaebException($"Ordnungszahl zu lang {testlngOZ}!");
        }
    }

    /// <summary>
    /// Examples: null, "   " and "___" count as empty; "_1" does not.
    /// </summary>
    public static bool RnoPartEmpty(string? s)
    {
        if (string.IsNullOrWhiteSpace(s))
        {
            return true;
        }
        bool allsunderline = true;
        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] != '_')
            {
                allsunderline = false;
                break;
            }
        }
        if (allsunderline)
        {
            return true;
        }
        return false;
    }

    static string? TestEmpty(string? s)
    {
        return RnoPartEmpty(s) ? null : s;
    }

    /// <summary>
    /// A null input gives an array of nulls, one per level. Parts are not trimmed, so a partly
    /// filled part keeps its padding spaces. Example with the layout above: "0102" gives "01",
    /// "02", null, null.
    /// </summary>
    public string?[] SplitOZ(string oz)
    {
        string?[] res = new string?[nGld];
        if (oz != null)
        {
            if (oz.Length > lngOZ)
            {
                throw new GaebException("OZ " + oz + " zu lang!");
            }

            oz = oz.PadRight(lngOZ);
            int off = 0;
            for (int i = 0; i < nGld; i++)
            {
                int len = lngGld[i];
                res[i] = TestEmpty(oz.Substring(off, len));
                off += len;
            }
        }
        return res;
    }

    /// <summary>
    /// Reads a string that holds no lot digits: the lot slot stays null and the remaining levels
    /// are read from position 0. There is no length check here. A null input returns null rather
    /// than an array.
    /// </summary>
    public string?[] SplitOZ90(string? oz)
    {
        if (oz is null)
        {
            return null;
        }
        oz = oz.PadRight(lngOZ);
        string?[] res = new string?[nGld];
        int first = 0;
        if (hatLose)
        {
            res[0] = null;
            first = 1;
        }
        int ioffset = 0;
        for (int i = first; i < nGld; i++)
        {
            int len = lngGld[i];
            res[i] = TestEmpty(oz.Substring(ioffset, len));
            ioffset += len;
        }
        return res;
    }

    /// <summary>
    /// Returns true when the part has content, and throws if that content is longer than the level
    /// allows. A blank part returns false and leaves its positions as spaces.
    /// </summary>
    bool TestTeillaenge(string? part, int level)
    {
        if (!string.IsNullOrWhiteSpace(part))
        {
            if (part.Length > lngGld[level])
            {
                throw new GaebException($"Laenge der Bezeichnung {part} muss kleiner {lngGld[level]} sein!");
            }
            return true;
        }
        return false;
    }

    void SetOZPart(System.Text.StringBuilder sb, string? part, int lev)
    {
        if (TestTeillaenge(part, lev))
        {
            for (int i = 0; i < part.Length; i++)
            {
                sb[offsetGld[lev] + i] = part[i];
            }
        }
    }

    /// <summary>
    /// Starts from lngOZ spaces and overwrites each part at its offset, so missing parts leave
    /// spaces. Parts beyond nGld are ignored. Example: "01", "02", null, "1" gives "0102    1".
    /// </summary>
    string GetOZHelper(string?[] ozsplit, int start)
    {
        System.Text.StringBuilder oz = new System.Text.StringBuilder(lngOZ);
        for (int i = 0; i < lngOZ; i++)
        {
            oz.Append(' ');
        }

        for (int i = start, ilen = Math.Min(ozsplit.Length, nGld); i < ilen; i++)
        {
            SetOZPart(oz, ozsplit[i], i);
        }
        // blanks am Ende ignorieren
        return oz.ToString().TrimEnd();
    }

    public string GetOZ(string?[] ozsplit)
    {
        return GetOZHelper(ozsplit, 0);
    }

    public string GetOZ90(string?[] ozsplit)
    {
        // With lots, part 0 is skipped, so the lot positions are not filled from the array.
        return GetOZHelper(ozsplit, hatLose ? 1 : 0);
    }
}
