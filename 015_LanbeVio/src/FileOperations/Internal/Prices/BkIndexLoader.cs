/*
 * Reads a building-cost index XML file into a caller-supplied BkIndexCollection. Run loads the
 * document and checks its version through the base XmlLoader. It then walks the root's children:
 * four period elements set the covered year/month range, and each BkIndex element is parsed by
 * ReadBkiIndex, which hands its Item and Verkettungsfaktor children to ReadBkiItem and
 * ReadVerkettungsfaktor. Element names are matched against property names through nameof, so
 * renaming one of those properties changes the accepted file format. Unrecognised elements at any
 * level are reported to the AvaError passed in and skipped, and parsing continues.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;

namespace LanbeVio.FileOperations.Internal.Prices;

public class BkIndexLoader : XmlLoader
{
    public BkIndexLoader(string filePath, AvaError ae) : base(filePath, ae)
    {
    }

    /// <summary>
    /// Expected file version is a decimal with integer 10 and scale 1, i.e. 1.0, which matches the
    /// Version attribute BkIndexSaver writes.
    /// </summary>
    protected override decimal GetVersion() => new(10, 0, 0, false, 1);

    /// <summary>
    /// Fills result in place. A missing file or a document without root returns before anything is
    /// set, so the collection's period and LastWriteDateFile stay as the caller left them.
    /// </summary>
    public void Run(BkIndexCollection result)
    {
        if (!File.Exists(FilePath))
            return;

        Doc = XDocument.Load(FilePath);
        if (Doc.Root == null)
            return;

        // Runs before any element is read, so a file with an unexpected version is rejected before
        // the collection gains entries.
        VersionOkOrException();

        // The defaults cover the twelve months up to now: run in month 5 of year Y, a file without
        // period elements gives Y-1/5 to Y/5. Each of the four elements overrides only its own
        // part of this range.
        int yearFrom = DateTime.Now.Year - 1;
        int yearTo = DateTime.Now.Year;
        int monthFrom = DateTime.Now.Month;
        int monthTo = DateTime.Now.Month;

        // Elements are handled in file order. Period elements may come before or after the BkIndex
        // entries, because the range is applied only after the loop.
        foreach (var el in Doc.Root.Elements())
        {
            switch (el.Name.ToString())
            {
                case "YearFrom":
                    {
                        yearFrom = ReadInt(el);
                        break;
                    }
                case "MonthFrom":
                    {
                        monthFrom = ReadInt(el);
                        break;
                    }
                case "YearTo":
                    {
                        yearTo = ReadInt(el);
                        break;
                    }
                case "MonthTo":
                    {
                        monthTo = ReadInt(el);
                        break;
                    }
                case "BkIndex":
                    {
                        BkIndex? bkIndex = ReadBkiIndex(el);
                        result.Add(bkIndex);
                        break;
                    }
                default:
                    {
                        Ae.AddUnknownNodeError(el, FilePath);
                        break;
                    }
            }
        }

        result.YearMonthFrom = new LeistungsZeitraum(yearFrom, monthFrom);
        result.YearMonthTo = new LeistungsZeitraum(yearTo, monthTo);
        // Records the file's modification time alongside the data, so the collection carries the
        // state of the file it came from.
        result.LastWriteDateFile = new AvaDateTime(File.GetLastWriteTime(FilePath), true);
    }

    /// <summary>
    /// Builds one index from its child elements. Children that are absent leave the defaults of a
    /// new BkIndex.
    /// </summary>
    private BkIndex ReadBkiIndex(XElement el)
    {
        BkIndex result = new();

        foreach (XElement node in el.Elements())
        {
            switch (node.Name.ToString())
            {
                case nameof(result.IsActive):
                    {
                        result.IsActive = ReadBool(node);
                        break;
                    }
                case nameof(result.Name.Sachgebiet):
                    {
                        result.Name.Sachgebiet = node.Value;
                        break;
                    }
                case nameof(result.Name.Lg):
                    {
                        result.Name.Lg = node.Value;
                        break;
                    }
                case nameof(result.Name.Ulg):
                    {
                        result.Name.Ulg = node.Value;
                        break;
                    }
                case nameof(result.Name.Preisanteil):
                    {
                        result.Name.Preisanteil = node.Value;
                        break;
                    }
                case nameof(result.Name.SachgebietShort):
                    {
                        result.Name.SachgebietShort = node.Value;
                        break;
                    }
                case nameof(result.Name.PreisanteilShort):
                    {
                        result.Name.PreisanteilShort = node.Value;
                        break;
                    }
                case nameof(result.Notiz):
                    {
                        result.Notiz = (LargeString)node.Value;
                        break;
                    }
                // Items whose IsEmpty reports true are dropped rather than added.
                case "Item":
                    {
                        BkIndexItem item = ReadBkiItem(node);
                        if (item.IsEmpty())
                            break;

                        result.Add(item);
                        break;
                    }
                // Only the first factor for a given Index is kept; later ones with the same Index
                // are ignored without any error.
                case "Verkettungsfaktor":
                    {
                        BkiVerkettungsfaktor vf = ReadVerkettungsfaktor(node);
                        if (result.PredefinedVerkettungsfaktorCol.Contains(vf.Index))
                            break;

                        result.PredefinedVerkettungsfaktorCol.Add(vf);
                        break;
                    }
                default:
                    {
                        Ae.AddUnknownNodeError(node, FilePath);
                        break;
                    }
            }
        }

        return result;
    }

    /// <summary>
    /// Children may appear in any order; absent ones keep the BkIndexItem defaults.
    /// </summary>
    private BkIndexItem ReadBkiItem(XElement el)
    {
        BkIndexItem result = new();
        foreach (var node in el.Elements())
        {
            switch (node.Name.ToString())
            {
                case nameof(result.Year):
                    {
                        result.Year = ReadInt(node);
                        break;
                    }
                case nameof(result.Month):
                    {
                        result.Month = ReadInt(node);
                        break;
                    }
                case nameof(result.PreisbasisYear):
                    {
                        result.PreisbasisYear = ReadInt(node);
                        break;
                    }
                case nameof(result.Value):
                    {
                        result.Value = ReadDecimal(node);
                        break;
                    }
                default:
                    {
                        Ae.AddUnknownNodeError(node, FilePath);
                        break;
                    }

            }
        }

        return result;
    }
    /// <summary>
    /// Same pattern as ReadBkiItem, for one chaining factor with base year, target year and factor.
    /// </summary>
    private BkiVerkettungsfaktor ReadVerkettungsfaktor(XElement el)
    {
        BkiVerkettungsfaktor result = new();
        foreach (var node in el.Elements())
        {
            switch (node.Name.ToString())
            {
                case nameof(result.BaseYear):
                    {
                        result.BaseYear = ReadInt(node);
                        break;
                    }
                case nameof(result.TargetYear):
                    {
                        result.TargetYear = ReadInt(node);
                        break;
                    }
                case nameof(result.Factor):
                    {
                        result.Factor = ReadDecimal(node);
                        break;
                    }
                default:
                    {
                        Ae.AddUnknownNodeError(node, FilePath);
                        break;
                    }

            }
        }

        return result;
    }
}
