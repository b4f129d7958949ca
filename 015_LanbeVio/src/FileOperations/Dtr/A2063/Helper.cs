/*
 * Converts between the program's project, Leistungsbuch, price, contact, image and parameter
 * objects and the A2063 data-carrier types, in both directions. Import paths turn A2063 positions
 * into text indexes, position indexes and Positionstext objects. They consult an export map so
 * that positions exported earlier get their original index back, and they add missing
 * Hauptgruppen, Obergruppen, Leistungsbücher, Leistungsteile and tax rates to the project or
 * import parameters they are given. Export paths build A2063 kenndaten, group and total sums,
 * discounts, images and parameter lists from project data. Most problems are reported through the
 * AvaError passed in, while OnGrafiken throws an IOException; images pass through a temporary
 * folder under the work path shared by CreateTemporaryImageFolder, FromImage and
 * DeleteTemporaryImageFolder.
 */
using LanbeVio.Licensing;
using LanbeVio.AvaText;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Angebot = LanbeVio.DataTypes.Preis.Angebot;

namespace LanbeVio.FileOperations.Dtr.A2063;

/// <summary>
/// Holds no state besides three read-only mapping dictionaries, which the To* methods read forward
/// and the From* methods search in reverse by value.
/// </summary>
public static class Helper
{
    /// <summary>
    /// Only the two values whose display text needs umlauts get a literal; every other LvTypeA2063
    /// value is written as its enum member name.
    /// </summary>
    public static string LvTypeToString(this LvTypeA2063 lvType)
    {
        return lvType switch
        {
            LvTypeA2063.Kostenschaetzung => "Kostenschätzung",
            LvTypeA2063.Abaenderungsangebot => "Abänderungsangebot",
            _ => lvType.ToString(),
        };
    }

    #region GDI Conversations

    /// <summary>
    /// Forward map from A2063 position types to the program's PosTyp. FromPosTyp searches it by
    /// value, so each PosTyp must appear at most once here, or the reverse lookup silently picks
    /// the first matching key.
    /// </summary>
    private static readonly Dictionary<PositionsTypA2063, PosTyp> DicPosTyp = new()
    {
        { PositionsTypA2063.TypUnbekannt, PosTyp.None },
        { PositionsTypA2063.TypLg, PosTyp.Lg },
        { PositionsTypA2063.TypUlg1, PosTyp.Ulg },
        { PositionsTypA2063.TypUlg2, PosTyp.UUlg },
        { PositionsTypA2063.TypUlg3, PosTyp.UuUlg },
        { PositionsTypA2063.TypUlg4, PosTyp.UuuUlg },
        { PositionsTypA2063.TypGpos, PosTyp.Grundposition },
        { PositionsTypA2063.TypFpos, PosTyp.Folgeposition },
        { PositionsTypA2063.TypPos, PosTyp.UngeteiltePosition },
        { PositionsTypA2063.TypHg, PosTyp.Hg },
        { PositionsTypA2063.TypOg, PosTyp.Og },
        { PositionsTypA2063.TypLb, PosTyp.LbBestimmungen },
    };

    /// <summary>
    /// Three-way mapping between A2063 Warenkorb types and WarenkorbTyp. ToWarenkorbTyp falls back
    /// to Festpreise for any key not listed, and FromWarenkorbTyp searches the values in reverse.
    /// </summary>
    private static readonly Dictionary<IndexWarenkorbZuordnungA2063.Type, WarenkorbTyp> DicWarenkorbTyp = new()
    {
        { IndexWarenkorbZuordnungA2063.Type.Index, WarenkorbTyp.Index },
        { IndexWarenkorbZuordnungA2063.Type.Warenkorb, WarenkorbTyp.Warenkorb },
        { IndexWarenkorbZuordnungA2063.Type.Festpreise, WarenkorbTyp.Festpreise },
    };

    /// <summary>
    /// Maps A2063 origin markers to PosHerkunft. ToPosHerkunft indexes this directly, so an origin
    /// value missing here raises KeyNotFoundException; FromPosHerkunft uses it in reverse and
    /// handles Zusatz separately, because Zusatz has no entry.
    /// </summary>
    private static readonly Dictionary<PositionA2063.PositionsHerkunft, PosHerkunft> DicHerkunft = new()
    {
        { PositionA2063.PositionsHerkunft.Elb, PosHerkunft.Ergaenzung },
        { PositionA2063.PositionsHerkunft.Frei, PosHerkunft.Projektzusatz },
        { PositionA2063.PositionsHerkunft.Lb, PosHerkunft.Standard },
    };

    /// <summary>
    /// Builds the text index as imported, then looks for an A2063 export-map entry whose new text
    /// index equals it. If one exists, the original text index from that entry is returned instead,
    /// so a file exported earlier and read back maps onto the positions it came from.
    /// </summary>
    private static TextIndexClass ToTextIndex(LvPositionA2063 lvPos, Leistungsbuch currentLb, List<ExportInfoItem> exportMap, AvaError ae)
    {
        var ti = ToImportedTextIndex(lvPos, currentLb, ae);
        return exportMap.FirstOrDefault(p => p.UsedNorm == Norm.A2063 && p.PiNew.TextIndex == ti.TextIndex)?.PiOriginal ?? ti;
    }

    /// <summary>
    /// Starts from an index bound to currentLb and fills it in one of two ways, depending on
    /// whether the position carries a free-form number string.
    /// </summary>
    private static TextIndexClass ToImportedTextIndex(LvPositionA2063 lvPos, Leistungsbuch currentLb, AvaError ae)
    {
        var ti = new TextIndexClass { Leistungsbuch = currentLb };

        // Without a Frei number, the structured Lg/Ulg/Gtnr/Ftnr parts are copied one by one, and
        // the origin is converted with fromLb false, so Frei stays Projektzusatz.
        if (string.IsNullOrEmpty(lvPos.Nummer.Frei))
        {
            ti.Leistungsgruppe = lvPos.Nummer.Lg;
            ti.Unterleistungsgruppe = lvPos.Nummer.Ulg;
            ti.Grundpositionsnummer = lvPos.Nummer.Gtnr;
            ti.Folgepositionsnummer = lvPos.Nummer.Ftnr;
            ti.Herkunft = ToPosHerkunft(lvPos.Herkunft, false);
            // A position typed TypPos has no Grundposition/Folgeposition split, which is recorded
            // as UngeteiltePosition.
            if (lvPos.Typ == PositionsTypA2063.TypPos)
            {
                ti.UngeteiltePosition = true;
            }
        }
        else
        {
            // A free number string replaces the whole index, and the string is parsed by the
            // TextIndexClass constructor with errors reported to ae. The Herkunft set in the other
            // branch is not applied here.
            ti = new TextIndexClass(lvPos.Nummer.Frei, false, currentLb, ae);
            // A Grundposition that carries its own unit is treated as undivided, because only such
            // a position can stand alone with a quantity unit.
            if (!EinheitA2063.IsEmpty(lvPos.Eh) && ti.Typ == PosTyp.Grundposition)
            {
                ti.UngeteiltePosition = true;
            }
        }

        return ti;
    }

    /// <summary>
    /// Index for a Leistungsbuch position: the structured number parts, the LB, the origin
    /// converted with fromLb true (Frei becomes Zusatz), and the undivided flag for TypPos.
    /// </summary>
    private static TextIndexClass ToTextIndex(LbPositionA2063 lbPos, Leistungsbuch currentLb)
    {
        var res = ToTextIndex(lbPos.Nummer, currentLb);
        res.Leistungsbuch = currentLb;
        res.Herkunft = ToPosHerkunft(lbPos.Herkunft, true);
        if (lbPos.Type == PositionsTypA2063.TypPos)
        {
            res.UngeteiltePosition = true;
        }

        return res;
    }

    /// <summary>
    /// Plain copy of the four number parts into a new index for lb; origin and other flags stay at
    /// their defaults.
    /// </summary>
    private static TextIndexClass ToTextIndex(PosNummerA2063 num, Leistungsbuch lb)
    {
        return new TextIndexClass
        {
            Leistungsbuch = lb,
            Leistungsgruppe = num.Lg,
            Unterleistungsgruppe = num.Ulg,
            Grundpositionsnummer = num.Gtnr,
            Folgepositionsnummer = num.Ftnr,
        };
    }

    /// <summary>
    /// A null index yields a number whose four parts are explicitly null rather than a null object,
    /// so callers can always dereference the result.
    /// </summary>
    private static PosNummerA2063 ToPosNummer(TextIndexClass ti)
    {
        var posNum = new PosNummerA2063();
        if (ti is not null)
        {
            posNum.Lg = ti.Leistungsgruppe;
            posNum.Ulg = ti.Unterleistungsgruppe;
            posNum.Gtnr = ti.Grundpositionsnummer;
            posNum.Ftnr = ti.Folgepositionsnummer;
        }
        else
        {
            posNum.Lg = null;
            posNum.Ulg = null;
            posNum.Gtnr = null;
            posNum.Ftnr = null;
        }

        return posNum;
    }

    /// <summary>
    /// With frei false, every structured part including Hg, Og and the Mehrfachkennzahl is copied.
    /// With frei true, only the printed form is written to Frei, and the structured parts stay at
    /// their defaults.
    /// </summary>
    public static LvPosNummerA2063 ToLvPosNummer(PositionsIndexClass pi, bool frei)
    {
        var lvPosA2063 = new LvPosNummerA2063();
        if (pi is not null)
        {
            if (!frei)
            {
                lvPosA2063.Hg = pi.Hauptgruppe?.Nummer;
                lvPosA2063.Og = pi.Obergruppe?.Nummer;
                lvPosA2063.Lg = pi.Leistungsgruppe;
                lvPosA2063.Ulg = pi.Unterleistungsgruppe;
                lvPosA2063.Gtnr = pi.Grundpositionsnummer;
                lvPosA2063.Ftnr = pi.Folgepositionsnummer;
                lvPosA2063.Mfv = new MfvA2063(pi.Mehrfachkennzahl);
            }
            else
            {
                // ToUpper is called on pitmp, built from pi, not on pi itself; the uppercased
                // printed number is then trimmed of surrounding blanks.
                var pitmp = new PositionsIndexClass(pi);
                pitmp.ToUpper();
                lvPosA2063.Frei = pitmp.PrintPosNumber(false, "", false).Trim();
            }
        }
        else
        {
            // A null index yields all-null parts and an empty Mfv, so the result is never null.
            lvPosA2063.Hg = null;
            lvPosA2063.Og = null;
            lvPosA2063.Lg = null;
            lvPosA2063.Ulg = null;
            lvPosA2063.Gtnr = null;
            lvPosA2063.Ftnr = null;
            lvPosA2063.Mfv = new MfvA2063();
        }

        return lvPosA2063;
    }

    /// <summary>
    /// Resolves a full position index for an imported LV position and registers any Hauptgruppe or
    /// Obergruppe it needs in the project. Two paths exist: reuse an index recorded in the export
    /// map, or build a new one from the imported numbers.
    /// </summary>
    public static PositionsIndexClass ToPosIndex(LvPositionA2063 lvPos, LvProjectData project, Leistungsbuch currentLb, List<ExportInfoItem> exportMap, AvaError ae)
    {
        var ti = ToImportedTextIndex(lvPos, currentLb, ae);
        var exportItem = exportMap.FirstOrDefault(p => p.UsedNorm == Norm.A2063 && p.PiNew.TextIndex == ti.TextIndex);
        if (exportItem is not null)
        {
            // Export-map hit: the original index is reused, but its group objects must be replaced
            // by the project's own instances, so that later lookups by reference find the same
            // Hauptgruppe/Obergruppe objects the project holds.
            var pi = new PositionsIndexClass(exportItem.PiOriginal);
            if (pi.Hauptgruppe is not null)
            {
                // A Hauptgruppe unknown to the project is added first; the indexer on the next
                // line then returns the project instance in both cases.
                if (!project.Hauptgruppen.Contains(pi.Hauptgruppe.Nummer))
                {
                    project.Hauptgruppen.Add(new Hauptgruppe(pi.Hauptgruppe));
                }

                pi.Hauptgruppe = project.Hauptgruppen[pi.Hauptgruppe.Nummer];
                project.Hauptgruppen.UpdateIndex();
            }

            if (pi.Obergruppe is not null)
            {
                // Obergruppen are looked up by number within the resolved Hauptgruppe, so equal Og
                // numbers under different Hauptgruppen stay separate. A missing one is created as
                // a copy parented to that Hauptgruppe.
                var newog = project.Obergruppen.GetObergruppeByNumber(pi.Obergruppe.Nummer, pi.Hauptgruppe);
                if (newog is null)
                {
                    newog = new Obergruppe(pi.Obergruppe) { HauptgruppeParent = pi.Hauptgruppe };
                    project.Obergruppen.Add(newog);
                    project.Obergruppen.UpdateIndex();
                }

                pi.Obergruppe = newog;
            }

            return pi;
        }

        // No export-map hit: the imported text index is used, and the groups are looked up by the
        // numbers on the position.
        var pos = new PositionsIndexClass(ti)
        {
            Hauptgruppe = project.Hauptgruppen.GetHauptgruppeByNumber(lvPos.Nummer.Hg),
        };
        // An Hg number with no matching group creates a new Hauptgruppe named after the position's
        // Stichwort text, since a group line carries its title there.
        if (pos.Hauptgruppe is null && !string.IsNullOrEmpty(lvPos.Nummer.Hg))
        {
            pos.Hauptgruppe = new Hauptgruppe(lvPos.Nummer.Hg, lvPos.Stw.Text, false);
            project.Hauptgruppen.Add(pos.Hauptgruppe);
        }

        // The Og lookup runs even when Og is empty; a new Obergruppe is created only for a
        // non-empty number, and it is tied to pos.Hauptgruppe, which may be null.
        pos.Obergruppe = project.Obergruppen.GetObergruppeByNumber(lvPos.Nummer.Og, pos.Hauptgruppe);
        if (pos.Obergruppe is null && !string.IsNullOrEmpty(lvPos.Nummer.Og))
        {
            pos.Obergruppe = new Obergruppe(lvPos.Nummer.Og, lvPos.Stw.Text, currentLb, pos.Hauptgruppe);
            project.Obergruppen.Add(pos.Obergruppe);
        }

        pos.Mehrfachkennzahl = lvPos.Nummer.Mfv.ToString();
        return pos;
    }

    /// <summary>
    /// Builds a standalone index purely from the position's number, without touching any project.
    /// Groups are created with empty names and are not registered anywhere.
    /// </summary>
    public static PositionsIndexClass ToPositionNumber(LvPositionA2063 lvPos, Leistungsbuch lb)
    {
        Hauptgruppe hg = null;
        if (!string.IsNullOrEmpty(lvPos.Nummer.Hg))
        {
            hg = new Hauptgruppe(lvPos.Nummer.Hg, "", false);
        }

        Obergruppe og = null;
        if (!string.IsNullOrEmpty(lvPos.Nummer.Og))
        {
            og = new Obergruppe(lvPos.Nummer.Og, "", lb, hg);
        }

        return new PositionsIndexClass(hg, og, lb, lvPos.Nummer.Lg, lvPos.Nummer.Ulg)
        {
            Grundpositionsnummer = lvPos.Nummer.Gtnr,
            Folgepositionsnummer = lvPos.Nummer.Ftnr,
            Mehrfachkennzahl = lvPos.Nummer.Mfv.ToString(),
        };
    }

    /// <summary>
    /// The printed number of an LV position, as the reference of messages about its text.
    /// </summary>
    public static string ToPositionNumber(LvPositionA2063 lvPos) => ToPositionNumber(lvPos, null).PrintPosNumber(false, "Z", false);

    /// <summary>
    /// Builds a throwaway text index with no Leistungsbuch and Standard origin, only so the
    /// position number can be printed in the usual format for messages.
    /// </summary>
    public static string ToPositionNumber(LbPositionA2063 lbPos)
    {
        TextIndexClass ti = new(null, lbPos.Nummer.Lg, lbPos.Nummer.Ulg, PosHerkunft.Standard, "", "", "", "", "", false)
        {
            Grundpositionsnummer = lbPos.Nummer.Gtnr,
            Folgepositionsnummer = lbPos.Nummer.Ftnr,
        };
        return ti.PrintPosNumber(false, "Z", false);
    }

    /// <summary>
    /// Creates the Positionstext for an imported LV position. The index comes from ToTextIndex, so
    /// export-map entries are honoured.
    /// </summary>
    public static Positionstext ToPositionstext(LvPositionA2063 lvPos, Leistungsbuch currentLb, SortedDictionary<string, GrafikElementA2063> dictGrafik, List<ExportInfoItem> exportInfo, AvaError ae)
    {
        var pt = new Positionstext(ToTextIndex(lvPos, currentLb, exportInfo, ae));

        // A '*' inside the Stichwort is turned into 'x' because the Kurztext uses a trailing '*'
        // to flag a gap (see ToLbPosition). Example: "Rohr 2*3" becomes "Rohr 2x3". This writes
        // back into lvPos.Stw.
        if (!string.IsNullOrEmpty(lvPos.Stw.Text) && lvPos.Stw.Text.Contains('*'))
        {
            lvPos.Stw.Text = lvPos.Stw.Text.Replace("*", "x");
        }

        // The gap marker is appended only when HasLuecke is set, e.g. "Rohr DN" with a gap becomes
        // "Rohr DN*".
        pt.GetContentObject().Kurztext = lvPos.Stw.Text + (lvPos.Stw.HasLuecke ? "*" : "");
        pt.GetContentObject().Langtext = lvPos.Langtext;
        pt.GetContentObject().Kommentar.SetKommentar(lvPos.Notiz, Kommentar.Mode.Full);
        pt.GetContentObject().Einheit = new EinheitClass((string)lvPos.Eh);

        // Image links are resolved only when the caller supplied an image dictionary; otherwise
        // the Langtext is kept as is and links are dropped.
        if (dictGrafik is not null && lvPos.GrafikLinks is not null)
        {
            pt.GetContentObject().Langtext = AddGrafikenToPosition(pt.GetContentObject().Langtext, lvPos.GrafikLinks, dictGrafik, ae);
        }

        return pt;
    }

    /// <summary>
    /// Appends one img tag per linked image to the end of the Langtext. The tag size is in
    /// millimetres, derived from pixel size and resolution.
    /// </summary>
    private static LargeString AddGrafikenToPosition(LargeString langtext, List<GrafikIdA2063> links, SortedDictionary<string, GrafikElementA2063> dictGrafik, AvaError ae)
    {
        var result = new StringBuilder(langtext);
        foreach (var grafik in links)
        {
            // Only images present in dictGrafik are embedded; a link to an unknown id produces an
            // error entry and is skipped, so the text still builds.
            if (dictGrafik is not null && dictGrafik.TryGetValue(grafik.ToString(), out var gr))
            {
                // The image file is opened read-only and disposed after measuring, so the file is
                // not kept locked.
                using var fs = new FileStream(gr.Path, FileMode.Open, FileAccess.Read);
                using var img = Image.FromStream(fs);
                // Pixels times 25.4 divided by dots per inch gives millimetres, rounded with
                // decimal.Round's default to-even rule. Example: 1200 px at 300 dpi gives 101.6,
                // so 102 mm.
                var width = (int)decimal.Round(((decimal)img.Width) * (decimal)25.4 / (decimal)img.HorizontalResolution);
                var height = (int)decimal.Round(((decimal)img.Height) * (decimal)25.4 / (decimal)img.VerticalResolution);

                // Widths over 120 mm are scaled down to exactly 120, with the height scaled by the
                // same ratio and truncated by the int cast. Example: 203 x 152 mm gives a ratio of
                // 120/203 (about 0.5911), so the result is 120 x 89 mm.
                if (width > 120)
                {
                    var ratio = new decimal(120) / width;
                    width = 120;
                    height = (int)((decimal)height * ratio);
                }

                result.AppendFormat("<img src=\"{0}\" width =\"{1}\" height =\"{2}\"/>", gr.Path, width, height);
            }
            else
            {
                ae.OnError("Grafik", ErrorType.Error, "Grafik {0} verwendet aber nicht definiert!", grafik.ToString());
            }
        }

        langtext = new LargeString(result.ToString());
        return langtext;
    }

    /// <summary>
    /// Removes all CR and LF characters and trailing blanks from the Stichwort. The parameter is
    /// passed by ref so the assignment reaches the caller's field even when StichwortA2063 is a
    /// value type.
    /// </summary>
    public static void CleanStichwortFromNewLinesAndTrailingBlanks(ref StichwortA2063 sw)
    {
        //Replacing CRLF, otherwise xml someties gets corrupted! 
        if (string.IsNullOrEmpty(sw.Text))
        {
            return;
        }

        // Example: "Mauerwerk\r\n  " becomes "Mauerwerk". Leading blanks are kept.
        sw.Text = sw.Text.Replace("\n", "").Replace("\r", "").TrimEnd();

        if (string.IsNullOrEmpty(sw.Text))
        {
            // A text that was only line breaks or blanks becomes a single blank, not empty, so a
            // text present before cleaning stays non-empty afterwards.
            sw.Text = " ";
        }
    }

    /// <summary>
    /// Same as the LV overload, plus the change log from the LB position. Here the Stichwort is
    /// also cleaned of line breaks and trailing blanks before it becomes the Kurztext.
    /// </summary>
    public static Positionstext ToPositionstext(LbPositionA2063 lbPos, Leistungsbuch currentLb, SortedDictionary<string, GrafikElementA2063> dictGrafik, AvaError ae)
    {
        var pt = new Positionstext(ToTextIndex(lbPos, currentLb))
        {
            PositionChangeLog = ToAenderungsKz(lbPos.Aenderung, currentLb),
        };
        if (!string.IsNullOrEmpty(lbPos.Stw.Text) && lbPos.Stw.Text.Contains('*'))
        {
            lbPos.Stw.Text = lbPos.Stw.Text.Replace("*", "x");
        }

        CleanStichwortFromNewLinesAndTrailingBlanks(ref lbPos.Stw);

        pt.GetContentObject().Kurztext = lbPos.Stw.Text + (lbPos.Stw.HasLuecke ? "*" : "");
        pt.GetContentObject().Langtext = lbPos.Langtext;
        pt.GetContentObject().Kommentar.SetKommentar(lbPos.Kommentar, Kommentar.Mode.Full);
        pt.GetContentObject().Einheit = new EinheitClass((string)lbPos.Eh);

        if (dictGrafik is not null && lbPos.GrafikLinks is not null)
        {
            pt.GetContentObject().Langtext = AddGrafikenToPosition(pt.GetContentObject().Langtext, lbPos.GrafikLinks, dictGrafik, ae);
        }

        return pt;
    }

    /// <summary>
    /// Reverse of ToPositionstext for LB positions: builds an A2063 LB position from a
    /// Positionstext, splitting off the gap marker and converting the unit, change log and origin.
    /// </summary>
    public static LbPositionA2063 ToLbPosition(Positionstext pt, AvaError ae)
    {
        LbPositionA2063 lbPos = new(FromPosTyp(pt.Typ))
        {
            Nummer = ToPosNummer(pt),
            Herkunft = FromPosHerkunft(pt.Herkunft, pt.Leistungsbuch),
        };

        var content = pt.GetContentObject();

        if (!string.IsNullOrEmpty(content.Kurztext))
        {
            // A trailing '*' is the gap marker. It is removed and HasLuecke is set, e.g.
            // "Mauerwerk*" gives Stichwort "Mauerwerk" with a gap; any '*' elsewhere is kept.
            if (content.Kurztext[^1] == '*')
            {
                lbPos.Stw.Text = content.Kurztext[..^1];
                lbPos.Stw.HasLuecke = true;
            }
            else
            {
                lbPos.Stw.Text = content.Kurztext;
            }
        }
        else
        {
            // Null or empty Kurztext is passed through unchanged; the cleanup below returns early
            // for it.
            lbPos.Stw.Text = content.Kurztext;
        }
        CleanStichwortFromNewLinesAndTrailingBlanks(ref lbPos.Stw);

        lbPos.Langtext = new LargeStringA2063(content.Langtext, pt);
        lbPos.Kommentar = new LargeStringA2063(content.Kommentar.GetKommentar(Kommentar.Mode.Full), pt);
        lbPos.Eh = new EinheitA2063(EinheitClass.ToString(content.Einheit, Norm.A2063));
        lbPos.Aenderung = ToAenderung(pt.PositionChangeLog, pt, ae);

        return lbPos;
    }

    /// <summary>
    /// Values not in DicWarenkorbTyp fall back to Festpreise.
    /// </summary>
    public static WarenkorbTyp ToWarenkorbTyp(IndexWarenkorbZuordnungA2063.Type wkTyp)
    {
        return DicWarenkorbTyp.TryGetValue(wkTyp, out var data) ? data : WarenkorbTyp.Festpreise;
    }

    /// <summary>
    /// Used on import only. The dictionary lookup throws for an origin not in DicHerkunft.
    /// </summary>
    private static PosHerkunft ToPosHerkunft(PositionA2063.PositionsHerkunft herkunft, bool fromLb)
    {
        var result = DicHerkunft[herkunft];
        // The same A2063 marker means different things by source: a free position inside a
        // Leistungsbuch is a Zusatz, while in an LV it stays a Projektzusatz.
        if (result == PosHerkunft.Projektzusatz && fromLb)
        {
            result = PosHerkunft.Zusatz;
        }

        return result;
    }

    #endregion

    #region Kenndaten

    /// <summary>
    /// Only the date part is kept and the time is set to midnight. DateTime.MinValue is the marker
    /// for a missing date, and the result is then flagged invalid instead of carrying year 1.
    /// </summary>
    public static AvaDateTime ToAvaDateTime(this DatumA2063 d)
    {
        var dt = (DateTime)d;
        var res = new AvaDateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
        if (dt == DateTime.MinValue)
        {
            res.SetInvalid();
        }

        return res;
    }

    /// <summary>
    /// Like the date-only overload but keeps hours, minutes and seconds; MinValue again yields an
    /// invalid AvaDateTime.
    /// </summary>
    public static AvaDateTime ToAvaDateTime(this DatumZeitA2063 d)
    {
        var dt = (DateTime)d;
        var res = new AvaDateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
        if (dt == DateTime.MinValue)
        {
            res.SetInvalid();
        }

        return res;
    }

    public static FileMetadaten ToFileMetadaten(this MetadatenA2063 md)
    {
        return new FileMetadaten
        {
            FileName = md.DateiName,
            ProgramSystem = md.Programmsystem,
            ProgramVersion = md.Programmversion,
            CreationDate = ToAvaDateTime(md.ErstelltAm),
        };
    }

    /// <summary>
    /// Builds the A2063 LV kenndaten for export from the project's LV data, export parameters and
    /// the local bidder. Several counters are fixed at 0, and the two that are not are cast down to
    /// short.
    /// </summary>
    public static LvKenndatenA2063 FromLvKenndaten(LvKenndaten lvk, ExportParamsLv epLv, BieterClass localBieter, LvTypeA2063 lvType)
    {
        LvKenndatenA2063 kdA2063 = new()
        {
            Type = lvType,
            LvCode = lvk.LvCode,
            Lvbezeichnung = lvk.LvBezeichnung,
        };

        // An invalid processing date is left unset rather than written as a default date.
        if (lvk.BearbeitungsstandDate.IsValid())
        {
            kdA2063.Bearbeitungsstand = FromAvaDate(lvk.BearbeitungsstandDate);
        }

        kdA2063.Vorhaben = lvk.Vorhaben;
        kdA2063.Wkz = epLv.Currency;
        kdA2063.Auftraggeber = FromKontakt(lvk.AuftraggeberFirma, lvk.AuftraggeberPerson);
        kdA2063.Vergebendestelle = FromKontakt(lvk.VergebendeStelleFirma, lvk.VergebendeStellePerson);
        kdA2063.LvErsteller = FromKontakt(lvk.LvErstellerFirma, lvk.LvErstellerPerson);
        // Without a local bidder an empty contact is written, so the field is never null.
        kdA2063.BieterAuftragnehmer = localBieter is not null ? FromKontakt(localBieter.Company, localBieter.Person) : new KontaktA2063();
        // Angebotsbezug 0 writes the bid deadline with time; any other value writes the price
        // basis date instead, and only one of the two is set.
        if (lvk.Angebotsbezug == 0)
        {
            kdA2063.Angebotsfrist = FromAvaDateTime(lvk.AngebotsfristDate);
        }
        else
        {
            kdA2063.Preisbasis = FromAvaDate(lvk.PreisbasisDate);
        }

        kdA2063.Preisanteilmodell = new PreisanteilModellA2063();
        // KeinePreisanteile gives one share, ZweiPreisanteile gives two named shares; any other
        // mode leaves the count at the new model's default.
        if (epLv.Preisanteile == PreisanteileMode.KeinePreisanteile)
        {
            kdA2063.Preisanteilmodell.AnzahlPreisanteil = 1;
        }
        else if (epLv.Preisanteile == PreisanteileMode.ZweiPreisanteile)
        {
            kdA2063.Preisanteilmodell.AnzahlPreisanteil = 2;
            kdA2063.Preisanteilmodell.Bezeichnung[0] = epLv.PreisanteilNames[0];
            kdA2063.Preisanteilmodell.Bezeichnung[1] = epLv.PreisanteilNames[1];
        }

        kdA2063.Alternativangebotsnummer = 0;
        kdA2063.Abaenderungsangebotsnummer = 0;
        kdA2063.Zusatzangebotsnummer = (short)lvk.ZusatzangebotsNumber;
        kdA2063.Vertragsanpassungsnummer = 0;
        kdA2063.Bieternummer = (short)lvk.Bieternummer;
        kdA2063.Auftragcode = lvk.AuftragCode;
        kdA2063.ZaList = FromZusatzauftragList(lvk.Zusatzauftraege);

        return kdA2063;
    }

    /// <summary>
    /// Converts imported AKZ entries, keeping only those that pass both validator checks. Failing
    /// entries are dropped, and their messages are added to ae. A null list yields an empty
    /// collection.
    /// </summary>
    public static AuswertungsKennZeichenCollection ToAkzCollection(List<AkzElementA2063> listAkz, Validator val, AvaError ae)
    {
        AuswertungsKennZeichenCollection akzCol = new();

        if (listAkz is not null)
        {
            foreach (var item in listAkz)
            {
                var akz = new AuswertungsKennZeichen
                {
                    Number = item.Nummer,
                    Bezeichnung = item.Bezeichnung,
                };

                if (CheckAkz(akz.Number, akz.Bezeichnung, val, ae))
                {
                    akzCol.Add(akz);
                }
            }
        }

        return akzCol;
    }

    /// <summary>
    /// Returns null, not an empty list, when there is nothing to export, so the element can be left
    /// out of the file.
    /// </summary>
    public static List<AkzElementA2063> FromAkzCollection(AuswertungsKennZeichenCollection akzCol)
    {
        if (akzCol is not null && akzCol.Count > 0)
        {
            var result = new List<AkzElementA2063>();

            foreach (var akz in akzCol)
            {
                AkzElementA2063 akzA2063 = new()
                {
                    Nummer = new AkzNummer(akz.Number),
                    Bezeichnung = akz.Bezeichnung,
                };

                result.Add(akzA2063);
            }

            return result;
        }

        return null;
    }

    /// <summary>
    /// Collects the number and designation checks, each prefixed with "AKZ &lt;number&gt;: ". Every
    /// message found is copied into ae.ErrorList, and any message at all makes the entry invalid.
    /// </summary>
    private static bool CheckAkz(string akzNumber, string akzBezeichnung, Validator validator, AvaError ae)
    {
        var validatorResult = new ErrorDataCollection();
        var prefix = "AKZ " + akzNumber + ": ";

        validatorResult.AppendError(validator.CheckAkzNumber(akzNumber, prefix));
        validatorResult.AppendError(validator.CheckAkzBezeichnung(akzBezeichnung, prefix));

        if (validatorResult.Count > 0)
        {
            foreach (var item in validatorResult)
            {
                ae.ErrorList.Add(item);
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// Null or empty input yields null. Each Leistungsteil always exports both Warenkorb
    /// assignments, regardless of the share mode.
    /// </summary>
    public static List<LeistungsteilA2063> FromLtCollection(LeistungsteilCollection ltCol)
    {
        if (ltCol is not null && ltCol.Count > 0)
        {
            var result = new List<LeistungsteilA2063>();

            foreach (var lt in ltCol)
            {
                LeistungsteilA2063 ltA2063 = new()
                {
                    Nummer = new LeistungsteilNummerA2063((short)lt.Number),
                    Bezeichnung = lt.Bezeichnung,
                };
                ltA2063.Iwz[0] = FromWarenkorb(lt.WarenkorbZ[0]);
                ltA2063.Iwz[1] = FromWarenkorb(lt.WarenkorbZ[1]);

                result.Add(ltA2063);
            }

            return result;
        }

        return null;
    }

    /// <summary>
    /// Both Warenkorb assignments get factor 1. The second is read only when price shares are in
    /// use, so with KeinePreisanteile a second Iwz entry in the file is ignored.
    /// </summary>
    public static LeistungsteilCollection ToLeistungsteilCollection(List<LeistungsteilA2063> listLt, PreisanteileMode preisanteile)
    {
        var ltCol = new LeistungsteilCollection();

        foreach (var lt in listLt)
        {
            // The Nummer is cast to short first and then widened to int.
            var ltData = new Leistungsteil((int)(short)lt.Nummer, lt.Bezeichnung);

            ltData.WarenkorbZ[0] = new WarenkorbZuordnung(ToWarenkorbTyp(lt.Iwz[0].Typ), lt.Iwz[0].Bezeichnung, decimal.One, lt.Iwz[0].Kategorie);
            if (preisanteile != PreisanteileMode.KeinePreisanteile)
            {
                ltData.WarenkorbZ[1] = new WarenkorbZuordnung(ToWarenkorbTyp(lt.Iwz[1].Typ), lt.Iwz[1].Bezeichnung, decimal.One, lt.Iwz[1].Kategorie);
            }

            ltCol.Add(ltData);
        }

        return ltCol;
    }

    private static IndexWarenkorbZuordnungA2063 FromWarenkorb(WarenkorbZuordnung wkz)
    {
        return new IndexWarenkorbZuordnungA2063
        {
            Typ = FromWarenkorbTyp(wkz.Type),
            Bezeichnung = wkz.Bezeichnung,
            Kategorie = wkz.Kategorie,
        };
    }

    /// <summary>
    /// Null kenndaten yield an empty object with entwurf false. Null strings are replaced by "" so
    /// later comparisons need no null checks.
    /// </summary>
    public static LeistungsbuchKenndaten ToLbKenndaten(LbKenndaten lbKdA2063, out bool entwurf)
    {
        var res = new LeistungsbuchKenndaten();
        entwurf = false;
        if (lbKdA2063 is not null)
        {
            res.Bezeichnung = lbKdA2063.Bezeichnung ?? "";
            res.LbKennung = lbKdA2063.Lbkennung;

            var to = ToKontakt(lbKdA2063.Herausgeber);
            res.HerausgeberFirma = to.Item1;
            res.HerausgeberPerson = to.Item2;
            res.VersionsNummer = lbKdA2063.Versionsnummer;
            res.VersionsDatum = ToAvaDateTime(lbKdA2063.Versionsdatum);

            // Only the Entwurf status sets the out flag; every other status counts as not a draft.
            if (lbKdA2063.Status == LbKenndaten.LbStatus.Entwurf)
            {
                entwurf = true;
            }

            res.DownloadUrl = lbKdA2063.Downloadurl ?? "";
            res.BezTeilausgabe = lbKdA2063.Bezeichnungteilausgabe ?? "";
        }

        return res;
    }

    /// <summary>
    /// Returns null for missing or empty kenndaten so the element can be omitted.
    /// </summary>
    public static LbKenndaten FromLbKenndaten(LeistungsbuchKenndaten lbKd, bool entwurf)
    {
        if (lbKd is null || lbKd.IsEmpty())
        {
            return null;
        }

        var res = new LbKenndaten()
        {
            Bezeichnung = lbKd.Bezeichnung,
            Lbkennung = lbKd.LbKennung,
            Herausgeber = FromKontakt(lbKd.HerausgeberFirma, lbKd.HerausgeberPerson),
            Versionsnummer = lbKd.VersionsNummer < 1 ? 1 : lbKd.VersionsNummer,
            Versionsdatum = FromAvaDate(lbKd.VersionsDatum),
        };

        // The status is fully decided by the flag: anything not a draft is exported as
        // Freigegeben.
        if (entwurf)
        {
            res.Status = LbKenndaten.LbStatus.Entwurf;
        }
        else
        {
            res.Status = LbKenndaten.LbStatus.Freigegeben;
        }

        res.Downloadurl = lbKd.DownloadUrl;
        res.Bezeichnungteilausgabe = lbKd.BezTeilausgabe;

        return res;
    }

    /// <summary>
    /// Always returns a non-null company and person pair. With a null contact both stay empty, and
    /// the person stays empty when no Kontaktperson exists.
    /// </summary>
    public static Tuple<ContactInfoFirma, ContactInfoPerson> ToKontakt(KontaktA2063 kt)
    {
        var ktFirma = new ContactInfoFirma();
        var ktPerson = new ContactInfoPerson();
        if (kt is not null)
        {
            ktFirma.FirmenName = kt.Name;
            ktFirma.Adressdaten = ToKommunikation(kt.Kommunikation);

            if (kt.Kontaktperson is not null)
            {
                ktPerson.Nachname = kt.Kontaktperson.Nachname;
                ktPerson.Vorname = kt.Kontaktperson.Vorname;
                ktPerson.Adressdaten = ToKommunikation(kt.Kontaktperson.Kommunikation);
            }
        }

        return new Tuple<ContactInfoFirma, ContactInfoPerson>(ktFirma, ktPerson);
    }
    /// <summary>
    /// Wraps the LB's Bestimmungen in a TypLb position whose Langtext carries a label with the LB
    /// number, so the reader can refer to it in messages.
    /// </summary>
    public static LvPositionA2063 FromLbSvb(Leistungsbuch lb)
    {
        return new LvPositionA2063(PositionsTypA2063.TypLb)
        {
            Langtext = new LargeStringA2063(lb.LbBestimmungen, $"Ständige Vertragsbestimmungen LB {lb.Nummer}:")
        };
    }

    /// <summary>
    /// Fills the Stichwort, Langtext and gap list of an export position, and counts in
    /// lCountReplaced how many gaps were written as plain text instead of as gaps.
    /// </summary>
    public static void SetLvPositionText(Position pos, Positionstext currentPt, PositionslueckenList posLuecken, ExportParams ep, LvPositionA2063 lvPos, ref int lCountReplaced)
    {
        var plCnt = currentPt.GetContentObject(pos.ContentId);
        // Gaps become text only for Zusatzpositionen, and only when exporting the older schema
        // version or when the LV export parameters ask for replacement; otherwise gaps stay gaps.
        lvPos.LueckenAlsText = (pos.IsZusatzposition
            && (ep.A2063Version == Schema.Version.E20090601
            || (ep is ExportParamsLv epLv && epLv.A2063ReplaceZLueckenWithText)))
            ? LueckenFilter.AusschreiberlueckenAsText
            : LueckenFilter.AusschreiberlueckenAsLuecken;
        lvPos.Stw.Text = pos.Stichwort;

        if (plCnt.KurztextlueckeExists)
        {
            // Exactly one '*' that is not at the end (Split gives two parts) is an inline gap and
            // is replaced in place, e.g. "Rohr * mm" with gap "DN100" gives "Rohr DN100 mm". This
            // path does not count.
            if (!lvPos.Stw.Text.EndsWith('*') && lvPos.Stw.Text.Split('*').Length == 2)
            {
                lvPos.Stw.Text = lvPos.Stw.Text.Replace("*", pos.Stichwortluecke);
            }
            else
            {
                // Otherwise the last character is treated as the gap marker: in text mode it is
                // replaced by the gap value and counted; in gap mode it is removed and the gap is
                // carried separately.
                if (lvPos.LueckenAlsText == LueckenFilter.AusschreiberlueckenAsText)
                {
                    lvPos.Stw.Text = lvPos.Stw.Text[..^1] + pos.Stichwortluecke;
                    lCountReplaced += 1;
                }
                else
                {
                    lvPos.Stw.Text = lvPos.Stw.Text[..^1];
                    lvPos.Stw.HasLuecke = true;
                    lvPos.Stw.Luecke = pos.Stichwortluecke;
                }
            }
        }
        CleanStichwortFromNewLinesAndTrailingBlanks(ref lvPos.Stw);

        // The cleanup above runs after any gap text was merged in, so a gap value with line breaks
        // is also flattened.
        lvPos.Langtext = new LargeStringA2063(plCnt.Langtext, currentPt);
        lvPos.ListLuecken = posLuecken;
        // In text mode each Langtext gap of type Al is also counted as replaced; a null list
        // counts 0.
        if (lvPos.LueckenAlsText == LueckenFilter.AusschreiberlueckenAsText)
        {
            lCountReplaced += lvPos.ListLuecken?.Count(x => x.Typ == LueckenType.Al) ?? 0;
        }
    }

    /// <summary>
    /// Writes the offered price. The two shares are filled only when price shares are in use, while
    /// the total is always set.
    /// </summary>
    public static void SetLvPositionPreis(PositionPreis pPr, PreisanteileMode paMode, int taxId, LvPositionA2063 lvPos)
    {
        lvPos.Pa = new PreisAngebotenA2063();

        if (paMode != PreisanteileMode.KeinePreisanteile)
        {
            lvPos.Pa.Preis.Preis[0] = new GeldBetragA2063(pPr.GetPreisanteil(1));
            lvPos.Pa.Preis.Preis[1] = new GeldBetragA2063(pPr.GetPreisanteil(2));
        }

        lvPos.Pa.Preis.Gesamt = new GeldBetragA2063(pPr.Gesamtpreis);

        // Tax id 0 leaves UstKennzeichen unset, so id 0 means no explicit tax code.
        if (taxId != 0)
        {
            lvPos.Pa.UstKennzeichen = new UstKennzeichenA2063((short)taxId);
        }
    }

    /// <summary>
    /// Both inputs null give an empty contact. A null company name becomes "". A person is written
    /// only when it has a non-empty surname; otherwise Kontaktperson is null.
    /// </summary>
    public static KontaktA2063 FromKontakt(ContactInfoFirma contactCompany, ContactInfoPerson contactPerson)
    {
        var kt = new KontaktA2063();

        if (contactCompany is null && contactPerson is null)
        {
            return kt;
        }

        if (contactCompany is not null)
        {
            kt.Name = contactCompany.FirmenName ?? "";
            kt.Kommunikation = FromKommunikation(contactCompany.Adressdaten);
        }

        if (contactPerson is null || string.IsNullOrEmpty(contactPerson.Nachname))
        {
            kt.Kontaktperson = null;
        }
        else
        {
            kt.Kontaktperson = new PersonA2063
            {
                Nachname = contactPerson.Nachname,
                Vorname = contactPerson.Vorname,
                Kommunikation = FromKommunikation(contactPerson.Adressdaten),
            };
        }

        return kt;
    }

    /// <summary>
    /// A null input yields an empty Address. A missing Adresse block leaves only the postal fields
    /// empty, and the phone and web fields are still copied.
    /// </summary>
    private static Address ToKommunikation(KommunikationA2063 kk)
    {
        var res = new Address();
        if (kk is not null)
        {
            if (kk.Adresse is not null)
            {
                res.Strasse = kk.Adresse.Strasse;
                res.Ort = kk.Adresse.Ort;
                res.Postleitzahl = kk.Adresse.Plz;
                res.Land = kk.Adresse.Land;
            }

            res.TelefonNummer = kk.Telefon;
            res.FaxNummer = kk.Fax;
            res.EmailAdresse = kk.Email;
            res.WebsiteAdresse = kk.Www;
            res.Zusatzinfo = kk.Zusatzinfo;
        }

        return res;
    }

    /// <summary>
    /// Unlike the import direction, a non-null input always produces an Adresse block, even when
    /// all its fields are empty.
    /// </summary>
    private static KommunikationA2063 FromKommunikation(Address communication)
    {
        var res = new KommunikationA2063();
        if (communication is not null)
        {
            res.Adresse = new AdresseA2063
            {
                Strasse = communication.Strasse,
                Ort = communication.Ort,
                Plz = communication.Postleitzahl,
                Land = communication.Land,
            };
            res.Telefon = communication.TelefonNummer;
            res.Fax = communication.FaxNummer;
            res.Email = communication.EmailAdresse;
            res.Www = communication.WebsiteAdresse;
            res.Zusatzinfo = communication.Zusatzinfo;
        }

        return res;
    }

    /// <summary>
    /// A null change record yields an empty TextChangeLog. Art values other than Ja, Gering and
    /// Nein leave the type at its default.
    /// </summary>
    public static TextChangeLog ToAenderungsKz(Aenderung aenderung, Leistungsbuch lb)
    {
        var res = new TextChangeLog();
        if (aenderung is null)
        {
            return res;
        }

        res.LbVersion = aenderung.Lbversion;
        if (aenderung.Art == Aenderung.Geaendert.Ja)
        {
            res.Type = TextChangeLog.ChangeType.Ja;
        }
        else if (aenderung.Art == Aenderung.Geaendert.Gering)
        {
            res.Type = TextChangeLog.ChangeType.Gering;
        }
        else if (aenderung.Art == Aenderung.Geaendert.Nein)
        {
            res.Type = TextChangeLog.ChangeType.Nein;
        }

        // A missing description becomes an empty LargeString, and the preceding position's number
        // is stored as a text index string for lb.
        res.ChangeLog = aenderung.Beschreibung ?? new LargeString("");
        res.TextIndexPrecedingPosition = ToTextIndex(aenderung.Vorher, lb).TextIndex;

        return res;
    }

    /// <summary>
    /// An empty change log still produces a record that carries the LB's current version number, so
    /// every exported LB position has a version.
    /// </summary>
    public static Aenderung ToAenderung(TextChangeLog aenderKz, Positionstext pt, AvaError ae)
    {
        var res = new Aenderung();
        if (aenderKz.IsEmpty())
        {
            res.Lbversion = pt.Leistungsbuch.Kenndaten.VersionsNummer;
            return res;
        }

        res.Lbversion = aenderKz.LbVersion;
        if (aenderKz.Type == TextChangeLog.ChangeType.Ja)
        {
            res.Art = Aenderung.Geaendert.Ja;
        }
        else if (aenderKz.Type == TextChangeLog.ChangeType.Gering)
        {
            res.Art = Aenderung.Geaendert.Gering;
        }
        else if (aenderKz.Type == TextChangeLog.ChangeType.Nein)
        {
            res.Art = Aenderung.Geaendert.Nein;
        }
        res.Beschreibung = new LargeStringA2063(aenderKz.ChangeLog, pt);
        // The preceding position is parsed back from its text index string; an empty string leaves
        // Vorher unset.
        if (!string.IsNullOrEmpty(aenderKz.TextIndexPrecedingPosition))
        {
            var ti = new TextIndexClass();
            ti.SetTextIndexFromString(aenderKz.TextIndexPrecedingPosition, true, pt.Leistungsbuch, ae);
            res.Vorher = ToPosNummer(ti);
        }

        return res;
    }

    /// <summary>
    /// Records an imported group or total sum as a control sum for the local bidder, then turns any
    /// discount on that sum into a Nachlass. With a position, the sum belongs to that group;
    /// without one, it is the total sum including discount.
    /// </summary>
    public static void SetSummeNachlass(LvProjectData project, Leistungsbuch currentLb, GruppenSummeTypeA2063 summe, LvPositionA2063 pos, List<ExportInfoItem> exportInfo, AvaError ae)
    {
        if (summe is null)
        {
            return;
        }

        Position position = null;
        if (pos is not null)
        {
            var pi = ToPosIndex(pos, project, currentLb, exportInfo, ae);
            // The control sum is stored only when the group's index exists in the project;
            // otherwise position stays null and any discount below is created without a position.
            if (project.Positions.Contains(pi.PosIndex))
            {
                position = project.Positions[pi.PosIndex];
                Kontrollpreis kPr = new(position, Kontrollpreis.SumType.GroupSum, (decimal)summe.Summe.Gesamt, null);
                project.LocalBieter.Kontrollsummen[position.PosIndex] = kPr;
            }
        }
        else
        {
            Kontrollpreis kPr = new(null, Kontrollpreis.SumType.TotalSumWithDiscount, (decimal)summe.Summe.Gesamt, null);
            project.LocalBieter.Kontrollsummen.Add(kPr);
        }

        if (!summe.HasNachlass)
        {
            return;
        }

        Nachlass na = null;
        // Non-zero percentage shares mean a relative discount. They are converted from percent to
        // fractions, e.g. 5 and 3 become 0.05 and 0.03.
        if ((decimal)summe.Nachlass.Anteil[0] != decimal.Zero || (decimal)summe.Nachlass.Anteil[1] != decimal.Zero)
        {
            //relative Nachlässe
            var ps = new Preisanteile
            {
                [0] = (decimal)summe.Nachlass.Anteil[0] / 100,
                [1] = (decimal)summe.Nachlass.Anteil[1] / 100,
            };
            if (!ps.IsEmpty())
            {
                na = new Nachlass(position, ps);
            }
        }
        else if ((decimal)summe.Nachlass.Summe != decimal.Zero)
        {
            //absoluter Nachlass
            na = new Nachlass(position, (decimal)summe.Nachlass.Summe / 100, false);
        }

        // A discount that produced no entries is not stored, so zero discounts leave Discounts
        // unchanged.
        if (na is not null && na.Entries.Count > 0)
        {
            project.LocalBieter.Discounts.Add(na);
        }
    }

    #endregion

    #region Conversations
    public static DatumA2063 FromAvaDate(AvaDateTime d)
    {
        return new DatumA2063(d.ToDateTime());
    }

    public static DatumZeitA2063 FromAvaDateTime(AvaDateTime d)
    {
        return new DatumZeitA2063(d.ToDateTime());
    }

    /// <summary>
    /// Metadata for an exported file: the running program version, the program-system string for
    /// the licence mode, the current local time, and the target path as the file name.
    /// </summary>
    public static MetadatenA2063 FromFileMetadaten(DataControl dc, string filePath)
    {
        return new MetadatenA2063
        {
            Programmversion = DataControl.Version.ToString(),
            Programmsystem = GetProgrammsystem(dc.AccessControl.ProgramMode),
            ErstelltAm = new DatumZeitA2063(DateTime.Now),
            DateiName = filePath,
        };
    }

    /// <summary>
    /// Student and Schule licences map to one program-system string, and every other mode maps to
    /// another.
    /// </summary>
    public static string GetProgrammsystem(AccessControlClass.LizenzMode lzMode)
    {
        return lzMode switch
        {
            AccessControlClass.LizenzMode.Student => "ABISAVA (http://www.sydanix-software.at)",
            AccessControlClass.LizenzMode.Schule => "ABISAVA (http://www.sydanix-software.at)",
            _ => "SYDANIX AVA (http://www.sydanix-software.at)",
        };
    }

    /// <summary>
    /// True only when the string equals exactly the one returned for Student and Schule modes by
    /// GetProgrammsystem, so the two methods must stay in step.
    /// </summary>
    public static bool IsByNonCommercialLicense(string programmSystem)
    {
        return programmSystem == "ABISAVA (http://www.sydanix-software.at)";
    }

    /// <summary>
    /// Reverse lookup in DicPosTyp; a PosTyp not present yields the default value of
    /// PositionsTypA2063.
    /// </summary>
    public static PositionsTypA2063 FromPosTyp(PosTyp posTyp) => DicPosTyp.Where(kvp => kvp.Value == posTyp).Select(kvp => kvp.Key).FirstOrDefault();

    /// <summary>
    /// Exports each assignment sign with its variants, in collection order; variant numbers that
    /// are not bytes are reported and written as 0.
    /// </summary>
    public static List<ZzGruppeA2063> FromZzList(ZuordnungsZeichenCollection zzCol, AvaError ae)
    {
        List<ZzGruppeA2063> ll = new();
        foreach (var zz in zzCol)
        {
            ZzGruppeA2063 zzg = new()
            {
                Bezeichnung = zz.Bezeichnung,
                Zz = new ZuordnungKzA2063(zz.Zeichen),
            };
            foreach (var z in zz.Varianten)
            {
                zzg.ListVar.Add(FromZzVariante(z, ae));
            }

            ll.Add(zzg);
        }

        return ll;
    }

    private static ZzGruppeA2063.VarBez FromZzVariante(ZzVariante zzVar, AvaError ae)
    {
        // On a failed parse, TryParse leaves nu at 0, so the variant is still exported with number
        // 0, as the message says. Example: "300" exceeds byte range and becomes 0.
        if (!byte.TryParse(zzVar.Number, out var nu))
        {
            ae.OnError("Zuordnungszeichen Variante", ErrorType.Error,
                "Die Variante Nummer '{0}' ist ungültig und wird mit 0 exportiert!",
                zzVar.Number);
        }

        return new ZzGruppeA2063.VarBez
        {
            Nummer = new VariantenNummerA2063(nu),
            Bezeichnung = zzVar.Bezeichnung,
        };
    }

    /// <summary>
    /// Merges groups that share a sign: the later Bezeichnung overwrites the earlier one, and the
    /// variants of both are appended to the same sign.
    /// </summary>
    public static ZuordnungsZeichenCollection ToZzCol(List<ZzGruppeA2063> zzGruppeList)
    {
        ZuordnungsZeichenCollection zzCol = new();
        foreach (var zzG in zzGruppeList)
        {
            var zz = zzCol.FirstOrDefault(zz => zz.Zeichen == (string)zzG.Zz);
            if (zz is not null)
            {
                zz.Bezeichnung = zzG.Bezeichnung;
            }
            else
            {
                zz = new ZuordnungsZeichen(zzG.Zz, zzG.Bezeichnung);
                zzCol.Add(zz);
            }

            if (zzG.ListVar is not null)
            {
                foreach (var vb in zzG.ListVar)
                {
                    zz.Varianten.Add(ToZzVariante(vb));
                }
            }
        }

        return zzCol;
    }

    /// <summary>
    /// One Variantengruppe per imported variant, named by its number; each sign-to-variant pair is
    /// added to the group's dictionary in file order.
    /// </summary>
    public static VariantengruppeCollection ToVarCol(List<VarianteA2063> listVar)
    {
        VariantengruppeCollection vgCol = new();
        foreach (var var in listVar)
        {
            Variantengruppe vg = new(var.Nr.ToString(), var.Bezeichnung, new ZuordnungsZeichenCollection());
            if (var.ListVarZz is not null)
            {
                foreach (var vZUZ in var.ListVarZz)
                {
                    vg.ZzVarDictionary.Add(vZUZ.Zz, vZUZ.Variante.ToString());
                }
            }

            vgCol.Add(vg);
        }

        return vgCol;
    }

    private static ZzVariante ToZzVariante(ZzGruppeA2063.VarBez vb) => new()
    {
        Number = vb.Nummer.ToString(),
        Bezeichnung = vb.Bezeichnung,
    };

    /// <summary>
    /// Reverse lookup in DicWarenkorbTyp; an unmapped type yields the default enum value.
    /// </summary>
    public static IndexWarenkorbZuordnungA2063.Type FromWarenkorbTyp(WarenkorbTyp wkTyp) => DicWarenkorbTyp.Where(kvp => kvp.Value == wkTyp).Select(kvp => kvp.Key).FirstOrDefault();

    /// <summary>
    /// Chooses the A2063 origin marker for export. The rules apply in order: Ergänzung without
    /// Ergänzungs-LB data is downgraded to Projektzusatz, a free-formulated LB forces Lb, Zusatz
    /// becomes Frei, and the rest go through the reverse map.
    /// </summary>
    public static PositionA2063.PositionsHerkunft FromPosHerkunft(PosHerkunft herkunft, Leistungsbuch lb)
    {
        if (herkunft == PosHerkunft.Ergaenzung && lb.KenndatenErgaenzungsLb.IsEmpty())
        {
            herkunft = PosHerkunft.Projektzusatz;
        }

        if (lb?.IsFreiFormuliert() == true)
        {
            return PositionA2063.PositionsHerkunft.Lb;
        }
        // Projektzusatz and Zusatz both export as Frei, so ToPosHerkunft tells them apart on
        // import only by whether the position came from an LB.
        return herkunft != PosHerkunft.Zusatz
            ? DicHerkunft.Where(kvp => kvp.Value == herkunft).Select(kvp => kvp.Key).FirstOrDefault()
            : PositionA2063.PositionsHerkunft.Frei;
    }

    /// <summary>
    /// Splits the price into its two shares (share 1 and 2 of 2) plus the total. Null in gives null
    /// out.
    /// </summary>
    public static EhPreisA2063 FromPreisEhPreis(PreisClass p)
    {
        if (p == null)
        {
            return null;
        }

        return new EhPreisA2063
        {
            Preis = new [] { new GeldBetragA2063(p.GetPreisanteil(1, 2)), new GeldBetragA2063(p.GetPreisanteil(2, 2)) },
            Gesamt = new GeldBetragA2063(p.Gesamtpreis),
        };
    }

    /// <summary>
    /// Two shares in the file restore the split price; any other share count falls back to the
    /// total as a unit price.
    /// </summary>
    private static PreisClass ToPreisEhPreis(EhPreisA2063 p)
    {
        if (p == null)
        {
            return null;
        }

        PreisClass pr = new();
        if (p.Preis.Length == 2)
        {
            pr.SetPreisanteil(1, p.Preis[0]);
            pr.SetPreisanteil(2, p.Preis[1]);
        }
        else
        {
            pr.SetEinheitspreis(p.Gesamt, null);
        }

        return pr;
    }

    /// <summary>
    /// Builds a group sum element. An empty price gives null unless required, in which case both
    /// sums are present but empty.
    /// </summary>
    public static GruppenSummeTypeA2063 FromPreisGruppenSumme(PreisClass preis, PreisClass nachlassTotal, Nachlass n, bool required = false)
    {
        if (preis is null || preis.IsEmpty())
        {
            if (!required)
            {
                return null;
            }

            return new GruppenSummeTypeA2063
            {
                Summe = new EhPreisA2063(),
                SummeInklNa = new EhPreisA2063(),
            };
        }

        // The sum including discount is the price added to the discount total; the discount
        // details are written only when that total is non-zero.
        var totalWithDiscounts = PreisClass.AddPreis(preis, nachlassTotal, false);

        GruppenSummeTypeA2063 summe = new()
        {
            HasNachlass = nachlassTotal is not null && nachlassTotal.Gesamtpreis != decimal.Zero,
            Summe = FromPreisEhPreis(preis),
            SummeInklNa = FromPreisEhPreis(totalWithDiscounts),
        };

        if (summe.HasNachlass)
        {
            summe.Nachlass = FromNachlassNachlassType(n, preis);
            summe.Nachlass.Ergebnis = FromPreisEhPreis(nachlassTotal);
        }

        return summe;
    }

    /// <summary>
    /// Condenses the discount into one relative rate per share against the given price. When both
    /// shares have the same non-zero rate, it is also written as the single Summe percentage, e.g.
    /// 0.03 on both shares gives 3 for Summe and both shares.
    /// </summary>
    private static NachlassTypeA2063 FromNachlassNachlassType(Nachlass n, PreisClass ep)
    {
        var result = new NachlassTypeA2063();
        var pa = n.SummarizeNachlassToOneRelativeNachlass(new Angebot.ErgebnisPreis(new PositionPreis(ep, null)), decimal.One);
        var equal = pa.GetEqualValueIfNotZero();
        if (equal != decimal.Zero)
        {
            result.Summe = new ProzentA2063(equal * 100);
        }

        result.Anteil[0] = new ProzentA2063(pa[0] * 100);
        result.Anteil[1] = new ProzentA2063(pa[1] * 100);
        return result;
    }

    /// <summary>
    /// Fills the A2063 totals from a calculated summary. The discount sum is group discounts plus
    /// the end discount, and the tax part is written either as one rate or as one entry per tax in
    /// use.
    /// </summary>
    public static GesamtSummeA2063 FromZusammenstellungGesamtSumme(CalculatedZusammenstellung cz, ProjectConfig prjConfig)
    {
        if (cz == null)
        {
            return null;
        }

        var res = new GesamtSummeA2063
        {
            SummeLv = new GeldBetragA2063(cz.TotalPreis.Gesamtpreis),
            SummeNl = new GeldBetragA2063(cz.TotalGroupDiscount.Gesamtpreis + cz.EndDiscount.Gesamtpreis),
            SummeGesamt = new GeldBetragA2063(cz.AngebotspreisNettoAfterEndDiscount.Gesamtpreis),
            Angebotspreis = new GeldBetragA2063(cz.AngebotspreisBrutto.Gesamtpreis),
        };
        if (prjConfig.Taxes.IsSingleTaxDefined)
        {
            res.SetUst(new ProzentA2063(prjConfig.Taxes[0].Value), new GeldBetragA2063(cz.TotalTaxSum.Gesamtpreis));
        }
        else
        {
            // IdxUst counts the tax entries written. Each configured tax contributes only if the
            // net total has a share for its id.
            res.IdxUst = 0;
            foreach (var tax in prjConfig.Taxes)
            {
                if (cz.AngebotspreisNettoAfterEndDiscount.TaxPreisanteile.ContainsKey(tax.Id))
                {
                    var netto = new GeldBetragA2063(cz.AngebotspreisNettoAfterEndDiscount.TaxPreisanteile[tax.Id].Gesamtpreis);
                    // Tax amount and gross are recomputed from the net share, e.g. net 1000 at 20
                    // gives 200 and gross 1200.
                    var satz = new GeldBetragA2063((decimal)netto * tax.Value / 100);
                    var gesamt = new GeldBetragA2063(cz.AngebotspreisNettoAfterEndDiscount.TaxPreisanteile[tax.Id].Gesamtpreis + (decimal)netto * tax.Value / 100);
                    res.SetUstAnteil(new UstKennzeichenA2063((short)tax.Id), netto, new ProzentA2063(tax.Value), satz, gesamt);
                    res.IdxUst++;
                }
            }
        }

        return res;
    }

    /// <summary>
    /// Prepares one image for export: checks the source, compresses it into the temporary image
    /// folder, and fills size, format, name and id. A missing or SVG source gives a warning and
    /// null.
    /// </summary>
    public static GrafikElementA2063 FromImage(ImageAttributes image, bool mbImg, AvaError ae)
    {
        if (image is null || string.IsNullOrEmpty(image.Source))
        {
            return null;
        }

        // The target keeps the source's file name inside the temporary folder, so two sources with
        // the same file name share one target path.
        string destPath = Path.Combine(GetTemporaryImageFolderPath(), Path.GetFileName(image.Source));
        try
        {
            if (!File.Exists(image.Source))
            {
                ae.ErrorList.Add(new ErrorData(image.Prefix, ErrorType.Warning, string.Format(Properties.Resources.Helper_ImageXIsMissing, Path.GetFileName(image.Source))));
                return null;
            }

            if (ImageHandler.IsSvgFile(image.Source))
            {
                ae.ErrorList.Add(new ErrorData(image.Prefix, ErrorType.Warning, string.Format(Properties.Resources.Helper_ImageIsSvgAndCantBeExported, Path.GetFileName(image.Source))));
                return null;
            }

            // Opening the file as a Bitmap and disposing it at once checks that it loads. An
            // exception is passed to ae, and processing continues with compression.
            using (Bitmap tmpImg = new(image.Source))
            {
            }
        }
        catch (Exception e)
        {
            ae.OnError(e);
        }

        // Compression is given 64 * 1024 = 65536 as its size argument and may change destPath
        // through the ref parameter, so the path is read only afterwards.
        var jpgImage = ImageAttributeHandler.CompressImage(image.Source, ref destPath, 64 * 1024, ae);
        GrafikElementA2063 grafik = new()
        {
            Path = destPath,
            TmpPath = destPath,
            Width = jpgImage?.Width ?? 60, // The XSD requires width betw. 4..120 mm. And original image size is not mandatory.
            Height = jpgImage?.Height ?? 60,
        };
        jpgImage?.Dispose();

        // The format follows the extension of the compressed file, not of the source, so a source
        // renamed during compression takes the new type; any unlisted extension counts as Jpeg.
        var ext = Path.GetExtension(grafik.Path);
        var bezeichnung = Path.GetFileNameWithoutExtension(image.Source);
        if (ext == ".png")
        {
            grafik.Format = GrafikElementA2063.GrafikFormat.Png;
        }
        else if (ext == ".bmp")
        {
            grafik.Format = GrafikElementA2063.GrafikFormat.Png;
        }
        else if (ext == ".gif")
        {
            grafik.Format = GrafikElementA2063.GrafikFormat.Gif;
        }
        else
        {
            grafik.Format = GrafikElementA2063.GrafikFormat.Jpeg;
        }
        // Images for quantity calculations are cut to 54 characters without a message; other
        // images are cut to 60 with a warning. A quantity image named with 58 characters therefore
        // also ends at 54.
        if (mbImg && bezeichnung.Length > 54)
        {
            bezeichnung = bezeichnung[..54];
        }
        else if (bezeichnung.Length > 60)
        {
            bezeichnung = bezeichnung[..60];
            ae.OnErrorFile(image.Source, ErrorType.Warning, "Dateiname-Bild musste auf {0} gekürzt werden", bezeichnung);
        }
        grafik.Bezeichnung = bezeichnung;
        // A file name that is a GUID becomes the id, so the same file keeps its id across exports;
        // any other name gets a new random id on each call.
        grafik.Id = Guid.TryParse(bezeichnung, out var name) ? new GrafikIdA2063(name) : new GrafikIdA2063(Guid.NewGuid());

        return grafik;
    }

    /// <summary>
    /// Returns null when both lists are empty. Keys ignore case in the invariant culture, and the
    /// first image seen for a source wins. Plain images are processed before quantity images, so a
    /// source in both lists is treated as a plain image.
    /// </summary>
    public static SortedDictionary<string, GrafikElementA2063> GetGrafikPathsFromList(List<ImageAttributes> grafikPaths, List<ImageAttributes> mbImgPaths, AvaError ae)
    {
        SortedDictionary<string, GrafikElementA2063> dictGrafik = null;
        if (grafikPaths.Count > 0 || mbImgPaths.Count > 0)
        {
            dictGrafik = new SortedDictionary<string, GrafikElementA2063>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var grafik in grafikPaths)
            {
                if (!dictGrafik.ContainsKey(grafik.Source))
                {
                    var elementA2063 = FromImage(grafik, false, ae);
                    // FromImage can return null; that null is still stored, which also stops later
                    // duplicates of the same source from being processed again.
                    dictGrafik.Add(grafik.Source, elementA2063);
                }
            }

            foreach (var grafik in mbImgPaths)
            {
                if (!dictGrafik.ContainsKey(grafik.Source))
                {
                    var elementA2063 = FromImage(grafik, true, ae);
                    dictGrafik.Add(grafik.Source, elementA2063);
                }
            }
        }

        return dictGrafik;
    }

    public static ZugelasseneNachlaesseA2063 FromAllowedNachlaesse(AllowedNachlaesse an, NachlassCollection nachlaesseNachlassCollection) =>
        new()
        {
            AufLv = an.OnLv,
            AufHg = an.OnHg,
            AufOg = an.OnOg,
            AufLg = an.OnLg,
            AufUlg = an.OnUlg,
            Art = nachlaesseNachlassCollection.Any(n => n.SummarizeNachlassToOneRelativeNachlass(new Angebot.ErgebnisPreis(100), decimal.One).GetEqualValueIfNotZero() != decimal.Zero) ? ZugelasseneNachlaesseA2063.ZnArt.relativ : ZugelasseneNachlaesseA2063.ZnArt.absolut,
        };

    public static AllowedNachlaesse ToAllowedNachlaesse(ZugelasseneNachlaesseA2063 zn) => new()
    {
        OnLv = zn.AufLv,
        OnHg = zn.AufHg,
        OnOg = zn.AufOg,
        OnLg = zn.AufLg,
        OnUlg = zn.AufUlg,
    };

    #endregion

    #region Grafiken

    /// <summary>
    /// Writes every image's data into grafikPath as "&lt;id&gt;&lt;extension&gt;" and points Path
    /// at the new file. Nothing happens without images or a target path.
    /// </summary>
    public static void OnGrafiken(SortedDictionary<string, GrafikElementA2063> dictGrafik, string grafikPath)
    {
        if (dictGrafik is null || dictGrafik.Count == 0 || grafikPath is null)
        {
            return;
        }

        try
        {
            // Any failure while creating the folder, decoding or saving is rethrown as one
            // IOException, without the original exception as inner exception.
            if (!Directory.Exists(grafikPath))
            {
                _ = Directory.CreateDirectory(grafikPath);
            }

            foreach (var item in dictGrafik)
            {
                var grafik = item.Value;
                var fileExt = grafik.Format switch
                {
                    GrafikElementA2063.GrafikFormat.Gif => ".gif",
                    GrafikElementA2063.GrafikFormat.Jpeg => ".jpg",
                    GrafikElementA2063.GrafikFormat.Png => ".png",
                    _ => string.Empty,
                };

                grafik.Path = Path.Combine(grafikPath, grafik.Id.ToString() + fileExt);

                using MemoryStream ms = new(grafik.Daten, false);
                Image img = Image.FromStream(ms);
                img.Save(grafik.Path);
            }
        }
        catch
        {
            throw new IOException("Grafiken konnten nicht gespeichert werden!");
        }

        // The byte data is released only after all images were saved; if saving fails, the data
        // stays in place.
        foreach (var item in dictGrafik)
        {
            item.Value.Daten = null;
        }
    }

    /// <summary>
    /// Deletes the files directly in the temporary image folder and then the folder itself.
    /// Directory.Delete without recursion throws if subfolders exist.
    /// </summary>
    public static void DeleteTemporaryImageFolder()
    {
        var path = GetTemporaryImageFolderPath();

        if (Directory.Exists(path))
        {
            DirectoryInfo di = new(path);
            foreach (var file in di.GetFiles())
            {
                file.Delete();
            }
            Directory.Delete(path);
        }
    }

    /// <summary>
    /// Every image step uses this one fixed folder name under the work path, so concurrent exports
    /// share it.
    /// </summary>
    public static string GetTemporaryImageFolderPath()
    {
        return Path.Combine(Globals.PathWork, "grafikTmp");
    }

    public static void CreateTemporaryImageFolder()
    {
        var path = GetTemporaryImageFolderPath();

        if (!Directory.Exists(path))
        {
            _ = Directory.CreateDirectory(path);
        }
    }
    #endregion

    #region Parameter
    /// <summary>
    /// Converts a category for the A2063 parameter list; None and any other value fall back to
    /// Mehrzeilig, so every parameter gets a writable category.
    /// </summary>
    public static Pl_Parameter.Kategorie KpKategorieToKategorie(KpKategorie kat)
    {
        if (kat == KpKategorie.Einzeilig)
        {
            return Pl_Parameter.Kategorie.Einzeilig;
        }

        if (kat == KpKategorie.Mehrzeilig)
        {
            return Pl_Parameter.Kategorie.Mehrzeilig;
        }

        if (kat == KpKategorie.Janein)
        {
            return Pl_Parameter.Kategorie.Janein;
        }

        if (kat == KpKategorie.Zahl)
        {
            return Pl_Parameter.Kategorie.Zahl;
        }

        if (kat == KpKategorie.Datum)
        {
            return Pl_Parameter.Kategorie.Datum;
        }

        return Pl_Parameter.Kategorie.Mehrzeilig;
    }

    /// <summary>
    /// The reverse direction maps unknown categories to None, and callers skip those entries.
    /// </summary>
    public static KpKategorie KategorieToKpKategorie(Pl_Parameter.Kategorie kat)
    {
        return kat switch
        {
            Pl_Parameter.Kategorie.Einzeilig => KpKategorie.Einzeilig,
            Pl_Parameter.Kategorie.Mehrzeilig => KpKategorie.Mehrzeilig,
            Pl_Parameter.Kategorie.Janein => KpKategorie.Janein,
            Pl_Parameter.Kategorie.Zahl => KpKategorie.Zahl,
            Pl_Parameter.Kategorie.Datum => KpKategorie.Datum,
            _ => KpKategorie.None,
        };
    }

    /// <summary>
    /// Anything but Entwurf reads as Freigegeben.
    /// </summary>
    public static ParameterStatus ToParameterStatus(LbKenndaten.LbStatus status)
    {
        return status switch
        {
            LbKenndaten.LbStatus.Entwurf => ParameterStatus.Entwurf,
            LbKenndaten.LbStatus.Freigegeben => ParameterStatus.Freigegeben,
            _ => ParameterStatus.Freigegeben,
        };
    }

    /// <summary>
    /// A2063 knows only draft and released, so Zurueckgezogen, Abgelehnt and any other status are
    /// exported as Freigegeben, and the distinction is lost on a round trip.
    /// </summary>
    public static LbKenndaten.LbStatus FromParameterStatus(ParameterStatus status)
    {
        return status switch
        {
            ParameterStatus.Entwurf => LbKenndaten.LbStatus.Entwurf,
            ParameterStatus.Freigegeben => LbKenndaten.LbStatus.Freigegeben,
            ParameterStatus.Zurueckgezogen => LbKenndaten.LbStatus.Freigegeben,
            ParameterStatus.Abgelehnt => LbKenndaten.LbStatus.Freigegeben,
            _ => LbKenndaten.LbStatus.Freigegeben,
        };
    }

    /// <summary>
    /// Null for none, so the element can be omitted; each pictogram keeps its GUID as the graphic
    /// id.
    /// </summary>
    public static List<Pl_Parameterliste.Piktogramm> FromPiktogrammCol(PiktogrammCol piktogramme)
    {
        if (piktogramme is null || piktogramme.Count == 0)
        {
            return null;
        }

        List<Pl_Parameterliste.Piktogramm> l = new();
        foreach (var piktogramm in piktogramme)
        {
            l.Add(new Pl_Parameterliste.Piktogramm
            {
                id = new GrafikIdA2063(piktogramm.Id),
                bezeichnung = piktogramm.Bezeichnung,
                daten = new Pl_Parameterliste.SvgDaten
                {
                    daten = piktogramm.SvgDaten
                },
            });
        }
        return l;
    }

    /// <summary>
    /// Null or empty gives null; missing SVG data becomes "".
    /// </summary>
    public static PiktogrammCol ToPiktogrammCol(List<Pl_Parameterliste.Piktogramm> piktogramme)
    {
        if (piktogramme is null || piktogramme.Count == 0)
        {
            return null;
        }

        var pc = new PiktogrammCol();
        foreach (var pikt in piktogramme)
        {
            pc.Add(new Piktogramm()
            {
                Id = pikt.id,
                Bezeichnung = pikt.bezeichnung,
                SvgDaten = pikt.daten?.daten ?? "",
            });
        }

        return pc;
    }

    /// <summary>
    /// Builds the program's parameter lists from imported A2063 lists. Entries without kenndaten or
    /// a designation are skipped. Each list gets its sets, its parameters with running ids and sort
    /// order, and the header texts that precede them.
    /// </summary>
    public static ParameterListCol PlParameterlisteCollectionToParListCol(this List<Pl_Parameterliste> plImportList)
    {
        if (plImportList is null)
        {
            return null;
        }

        var plCol = new ParameterListCol();

        foreach (var pl in plImportList)
        {
            if (pl.kenndaten is null || string.IsNullOrEmpty(pl.kenndaten.bezeichnung))
            {
                continue;
            }

            var toCom = ToKontakt(pl.kenndaten.herausgeber);
            ParameterList nPl = new()
            {
                Kennung = pl.kenndaten.kennung,
                Bezeichnung = pl.kenndaten.bezeichnung,
                Beschreibung = pl.kenndaten.beschreibung,
                HerausgeberFirma = toCom.Item1,
                HerausgeberPerson = toCom.Item2,
                Version = pl.kenndaten.versionsnummer,
                VersionsDatum = ToAvaDateTime(pl.kenndaten.versionsdatum),
                Status = ToParameterStatus(pl.kenndaten.status),
                Url = pl.kenndaten.downloadurl,
                Piktogramme = ToPiktogrammCol(pl.piktogramme),
            };

            // Pictograms indexed by id so that parameters can refer to them; a later duplicate id
            // overwrites an earlier one.
            Dictionary<Guid, Piktogramm> dicL = new();
            if (nPl.Piktogramme is not null)
            {
                foreach (var pikt in nPl.Piktogramme)
                {
                    dicL[pikt.Id] = pikt;
                }
            }

            // id numbers sets; index and sortOrder number parameters across all sets of one list,
            // so the file order is kept in ExportSortOrder for a later export.
            int id = 0;
            int index = 0;
            int sortOrder = 0;
            foreach (var set in pl.parametersets)
            {
                // Sets without a designation are pooled under the undefined set's name, and
                // repeated designations merge into one set.
                set.bezeichnung ??= ParameterSet.NichtDefiniert.Bezeichnung;

                if (!nPl.ParameterSets.Contains(set.bezeichnung))
                {
                    nPl.ParameterSets.Add(new ParameterSet
                    {
                        Id = id,
                        Bezeichnung = set.bezeichnung,
                        Kommentar = set.kommentar,
                        Bauprodukt = FromListEkZuordnungUeberschrift(set.Bauprodukt),
                        Funktion = FromListEkZuordnungUeberschrift(set.Funktion),
                    });
                    id++;
                }

                var nSet = nPl.ParameterSets[set.bezeichnung];

                LargeString headerText = null;
                LargeString headerKommentar = null;

                foreach (var parInfo in set.eintraege)
                {
                    // A heading is not a parameter: it is remembered and attached to the next
                    // parameter, then cleared, so each heading appears once.
                    if (parInfo is Pl_Ueberschrift ueberschrift)
                    {
                        headerText = new LargeString(ueberschrift.bezeichnung);
                        headerKommentar = ueberschrift.kommentar;
                        continue;
                    }

                    if (parInfo is not Pl_Parameter par)
                    {
                        continue;
                    }

                    // Einzeilig and Zahl carry extra selection or numeric data and need their own
                    // converters; the other known kinds share the base converter. Unknown kinds
                    // give null and are skipped without using a number.
                    var parWrap = par.GetKategorie() switch
                    {
                        Pl_Parameter.Kategorie.Einzeilig => PlParameterEinzeiligToParameter((Pl_Parameter_Einzeilig)par),
                        Pl_Parameter.Kategorie.Mehrzeilig => PlParameterToParameter(par),
                        Pl_Parameter.Kategorie.Janein => PlParameterToParameter(par),
                        Pl_Parameter.Kategorie.Datum => PlParameterToParameter(par),
                        Pl_Parameter.Kategorie.Zahl => PlParameterZahlToParameter((Pl_Parameter_Zahl)par),
                        _ => null,
                    };

                    if (parWrap is not null)
                    {
                        parWrap.AddParam = false;
                        parWrap.Id = index;
                        parWrap.Set = nSet;
                        parWrap.ListId = nPl.Kennung;
                        parWrap.ExportSortOrder = sortOrder;
                        parWrap.PrecedingHeaderText = headerText;
                        parWrap.PrecedingHeaderKommentar = headerKommentar;
                        // An empty GUID means no pictogram. An id not found among the list's
                        // pictograms is ignored.
                        if ((Guid)par.piktogramm != Guid.Empty)
                        {
                            var pkId = (Guid)par.piktogramm;
                            if (dicL.TryGetValue(pkId, out var pikt))
                            {
                                parWrap.Piktogramm = pikt;

                            }
                        }

                        headerText = null;
                        headerKommentar = null;

                        // A parameter whose Index is already present is not added again, but index
                        // and sortOrder still advance.
                        if (!nPl.Parameters.Contains(parWrap.Index))
                        {
                            nPl.Parameters.Add(parWrap);
                        }

                        index++;
                        sortOrder++;
                    }
                }
            }

            plCol.Add(nPl);
        }

        return plCol;
    }

    /// <summary>
    /// Builds A2063 parameter lists from the parameters that have an export sort order. Parameters
    /// are grouped by list id and ordered by set id and sort order within each list.
    /// </summary>
    public static List<Pl_Parameterliste> ParListToPlParameterlisteCollection(ParameterDefCol parameters, ParameterVariableManager pvm, AvaError ae, Leistungsbuch lb)
    {
        List<Pl_Parameterliste> plList = new();

        var plIds = parameters.GetListBySortId()
            .Where(p => p.ExportSortOrder is not null)
            .OrderBy(p => p.ListId)
            .ThenBy(p => p.Set?.Id ?? 999)
            .ThenBy(p => p.ExportSortOrder)
            .GroupBy(p => p.ListId);
        foreach (var plId in plIds)
        {
            // With a Leistungsbuch, only one list is written: the loop stops once a list has been
            // added. A list that ended up empty does not count, so the next one is tried.
            if (lb is not null && plList.Count > 0)
            {
                break;
            }
            var pl = pvm.GetParameterList(plId.Key);

            // List ids that the variable manager does not know are skipped.
            if (pl is null)
            {
                continue;
            }

            Pl_Parameterliste pl_i = new()
            {
                kenndaten = new Pl_Parameterliste.Kenndaten()
                {
                    kennung = pl.Kennung,
                    bezeichnung = pl.Bezeichnung,
                    herausgeber = FromKontakt(pl.HerausgeberFirma, pl.HerausgeberPerson),
                    versionsnummer = pl.Version,
                    versionsdatum = FromAvaDate(pl.VersionsDatum),
                    status = FromParameterStatus(pl.Status),
                    beschreibung = new LargeStringA2063(pl.Beschreibung, $"PL {pl.Kennung} / Beschreibung"),
                    grafik = FromImage(pl.Grafik, false, ae),
                    downloadurl = pl.Url,
                },
                piktogramme = FromPiktogrammCol(pl.Piktogramme),
                parametersets = new List<Pl_Parameterliste.Parameterset>(),
            };

            // For a Leistungsbuch export, the list takes the LB's identifier instead of its own.
            if (lb is not null)
            {
                pl_i.kenndaten.kennung = lb.Kenndaten.LbKennung;
            }

            //hier aus den Parametern pro Set die Sets holen und anlegen
            var sets = plId.GroupBy(p => p.Set?.Bezeichnung ?? ParameterSet.NichtDefiniert.Bezeichnung);
            foreach (var set in sets)
            {
                var nSet = set.Key;
                // A set name the list does not define falls back to the undefined set, whose
                // designation and data are then written.
                var setDef = pl.ParameterSets.Contains(nSet) ? pl.ParameterSets[nSet] : ParameterSet.NichtDefiniert;
                Pl_Parameterliste.Parameterset ps = new()
                {
                    bezeichnung = setDef.Bezeichnung,
                    kommentar = new LargeStringA2063(setDef.Kommentar, $"PL {pl.Kennung} - Set {setDef.Bezeichnung} / Kommentar"),
                    Bauprodukt = ToEkZuordnungUeberschrift(setDef.Bauprodukt),
                    Funktion = ToEkZuordnungUeberschrift(setDef.Funktion),
                    eintraege = new(),
                };

                //jetzt alle Parameter dieses Sets adden
                foreach (var par in set.OrderBy(p => p.ExportSortOrder))
                {
                    // A stored heading is written as its own entry directly before its parameter,
                    // restoring the import order.
                    if (!LargeString.IsEmpty(par.PrecedingHeaderText))
                    {
                        Pl_Ueberschrift h = new()
                        {
                            bezeichnung = par.PrecedingHeaderText,
                            kommentar = new LargeStringA2063(par.PrecedingHeaderKommentar, $"PL {pl.Kennung} - Parameter {par.Kennung} / Header"),
                        };
                        ps.eintraege.Add(h);
                    }

                    Pl_Parameter p = null;
                    // Einzeilig and Zahl use their own converters for selection and numeric data;
                    // the other kinds fill a new instance of the matching type through the shared
                    // converter. Unknown categories write nothing.
                    if (par.Kategorie == KpKategorie.Einzeilig)
                    {
                        p = ParameterToPlParameterEinzeilig(par);
                    }
                    else if (par.Kategorie == KpKategorie.Mehrzeilig)
                    {
                        p = ParameterToPlParameter(par, new Pl_Parameter_Mehrzeilig());
                    }
                    else if (par.Kategorie == KpKategorie.Janein)
                    {
                        p = ParameterToPlParameter(par, new Pl_Parameter_JaNein());
                    }
                    else if (par.Kategorie == KpKategorie.Zahl)
                    {
                        p = ParameterToPlParameterZahl(par);
                    }
                    else if (par.Kategorie == KpKategorie.Datum)
                    {
                        p = ParameterToPlParameter(par, new Pl_Parameter_Datum());
                    }

                    if (p is not null)
                    {
                        ps.eintraege.Add(p);
                    }
                }

                // Empty sets and lists are left out of the file.
                if (ps.eintraege.Count > 0)
                {
                    pl_i.parametersets.Add(ps);
                }
            }

            if (pl_i.parametersets.Count > 0)
            {
                plList.Add(pl_i);
            }
        }

        return plList;
    }

    /// <summary>
    /// Null stays null; each heading link is copied in order.
    /// </summary>
    private static ElementZuordnung FromListEkZuordnungUeberschrift(List<EK_ZuordnungUeberschrift> ekList)
    {
        if (ekList is null)
        {
            return null;
        }

        var res = new ElementZuordnung();
        foreach (var ek in ekList)
        {
            res.ElementLinks.Add(ek.ueberschrift);
        }
        return res;
    }

    private static List<EK_ZuordnungUeberschrift> ToEkZuordnungUeberschrift(ElementZuordnung ez)
    {
        if (ez is null)
        {
            return null;
        }

        var res = new List<EK_ZuordnungUeberschrift>();
        foreach (var t in ez.ElementLinks)
        {
            EK_ZuordnungUeberschrift ueberschrift = new()
            {
                ueberschrift = t,
            };
            res.Add(ueberschrift);
        }
        return res;
    }

    /// <summary>
    /// Writes only the fields shared by all value kinds: parameter id, list id and note.
    /// </summary>
    public static void VariableToPlParameterwert(VariableItemPos vip, Pl_Parameterwert par)
    {
        par.parameterkennung = vip.GetParameterDef().Kennung;
        par.parameterlistenkennung = vip.GetParameterDef().ListId;
        par.anmerkung = vip.Anmerkung;
    }

    public static void PlParameterwertToVariable(Pl_Parameterwert par, VariableItemPos vip)
    {
        // These setters change the ParameterDef the variable returns, not the variable itself.
        vip.GetParameterDef().Kennung = par.parameterkennung;
        vip.GetParameterDef().ListId = par.parameterlistenkennung;
        vip.Anmerkung = par.anmerkung;
    }

    public static void PlParameterwertEinzeiligToVariable(Pl_Parameterwert_Einzeilig par, VariableItemPos vip)
    {
        PlParameterwertToVariable(par, vip);
        vip.Value = par.wert;
    }

    public static Pl_Parameterwert VariableToPlParameterwertEinzeilig(VariableItemPos vip, Pl_Parameterwert_Einzeilig par)
    {
        VariableToPlParameterwert(vip, par);
        par.wert = vip.Value;
        // A selection parameter is one with a selection restriction. The value counts as a list
        // value only if its string equals the string form of one allowed value.
        par.istAuswahlparameter = vip.GetParameterDef().SelRes is not null;
        par.istListenwert = par.istAuswahlparameter && vip.GetParameterDef().SelRes.AllowedValues.Any(se => se.Value?.ToString() == par.wert);
        return par;
    }

    public static void PlParameterwertMehrzeiligToVariable(Pl_Parameterwert_Mehrzeilig par, VariableItemPos vip)
    {
        PlParameterwertToVariable(par, vip);
        vip.Value = par.wert;
    }

    public static Pl_Parameterwert VariableToPlParameterwertMehrzeilig(VariableItemPos vip, Pl_Parameterwert_Mehrzeilig par)
    {
        VariableToPlParameterwert(vip, par);
        par.wert = new LargeStringA2063(vip.Value, vip);
        return par;
    }

    public static void PlParameterwertJaNeinToVariable(Pl_Parameterwert_JaNein par, VariableItemPos vip)
    {
        PlParameterwertToVariable(par, vip);
        // Yes/no values are held as the strings "Ja" and "Nein"; VariableToPlParameterwertJaNein
        // reads back true only for exactly "Ja".
        vip.Value = par.wert ? "Ja" : "Nein";
    }

    public static Pl_Parameterwert VariableToPlParameterwertJaNein(VariableItemPos vip, Pl_Parameterwert_JaNein par)
    {
        VariableToPlParameterwert(vip, par);
        par.wert = vip.Value == "Ja";
        return par;
    }

    public static void PlParameterwertZahlToVariable(Pl_Parameterwert_Zahl par, VariableItemPos vip)
    {
        PlParameterwertToVariable(par, vip);
        // The number is formatted with the parameter's decimal digits, or 2 when the parameter or
        // its numeric restriction is missing.
        vip.Value = ConvertUtils.DecimalToString(par.wert, Globals.NfpMengen, vip.GetParameterDef()?.MathRes?.DecimalDigits ?? 2);
    }

    public static Pl_Parameterwert VariableToPlParameterwertZahl(VariableItemPos vip, Pl_Parameterwert_Zahl par)
    {
        VariableToPlParameterwert(vip, par);
        par.wert = ConvertUtils.StringToDecimalInternal(vip.Value);
        // The list-value flag needs a selection restriction with a decimal allowed value equal to
        // the parsed number.
        par.istListenwert = vip.GetParameterDef().SelRes is not null && vip.GetParameterDef().SelRes.AllowedValues.Any(se => se.Value is decimal d && d == par.wert);
        return par;
    }

    public static void PlParameterwertDatumToVariable(Pl_Parameterwert_Datum par, VariableItemPos vip)
    {
        PlParameterwertToVariable(par, vip);
        vip.Value = par.wert.ToString();
    }

    public static Pl_Parameterwert VariableToPlParameterwertDatum(VariableItemPos vip, Pl_Parameterwert_Datum par)
    {
        VariableToPlParameterwert(vip, par);
        // DateTime.Parse uses the current culture and throws FormatException on text it cannot
        // read.
        par.wert = new DatumA2063(DateTime.Parse(vip.Value));
        return par;
    }

    /// <summary>
    /// Fills the fields shared by all parameter kinds into pm and returns it. A pictogram is
    /// written only with a non-empty id, and IFC references only when there are any.
    /// </summary>
    public static Pl_Parameter ParameterToPlParameter(ParameterDef par, Pl_Parameter pm)
    {
        pm.parameterkennung = par.Kennung;
        pm.bezeichnung = par.Bezeichnung;
        pm.kommentar = new LargeStringA2063(par.Kommentar, $"PAR {par.Kennung} / Kommentar");
        if (par.Piktogramm is not null && par.Piktogramm.Id != Guid.Empty)
        {
            pm.piktogramm = new GrafikIdA2063(par.Piktogramm.Id);
        }

        if (par.IfcReferences?.Count > 0)
        {
            pm.ifcreferenzen = new();
            foreach (var r in par.IfcReferences)
            {
                pm.ifcreferenzen.Add(new Pl_Parameterliste.IfcPropertyReferenz
                {
                    entity = r.Entity,
                    set = r.Set,
                    property = r.Property,
                });
            }
        }

        return pm;
    }

    /// <summary>
    /// Base conversion shared by all kinds; the category comes from the A2063 type via
    /// KategorieToKpKategorie.
    /// </summary>
    public static ParameterDef PlParameterToParameter(Pl_Parameter pm)
    {
        var res = new ParameterDef
        {
            Kennung = pm.parameterkennung,
            Bezeichnung = pm.bezeichnung,
            Kommentar = pm.kommentar,
            Kategorie = KategorieToKpKategorie(pm.GetKategorie()),
        };
        if (pm.ifcreferenzen?.Count > 0)
        {
            res.IfcReferences = new List<A2063IfcPropertyReference>();
            foreach (var r in pm.ifcreferenzen)
            {
                res.IfcReferences.Add(new A2063IfcPropertyReference
                {
                    Entity = r.entity,
                    Set = r.set,
                    Property = r.property,
                });
            }
        }

        return res;
    }

    public static ParameterDef PlParameterEinzeiligToParameter(Pl_Parameter_Einzeilig pm)
    {
        var res = PlParameterToParameter(pm);
        // A selection restriction is created only for a non-empty choice list, and only then is
        // the custom-value flag read.
        if (pm.auswahl is not null && pm.auswahl.Count > 0)
        {
            res.SelRes = new();
            foreach (var item in pm.auswahl)
            {
                res.SelRes.AllowedValues.Add(new(item.eintrag, item.bezeichnung));
            }
            res.SelRes.CustomValueAllowed = pm.benutzerdefinierterlaubt;
        }

        return res;
    }

    public static Pl_Parameter_Einzeilig ParameterToPlParameterEinzeilig(ParameterDef par)
    {
        Pl_Parameter_Einzeilig pm = new();
        ParameterToPlParameter(par, pm);
        if (par.SelRes is not null)
        {
            pm.auswahl = new();
            foreach (var item in par.SelRes.AllowedValues)
            {
                pm.auswahl.Add(new()
                {
                    eintrag = item.Value?.ToString() ?? "",
                    bezeichnung = item.Bezeichnung,
                });
            }
            pm.benutzerdefinierterlaubt = par.SelRes.CustomValueAllowed;
        }

        return pm;
    }

    public static Pl_Parameter_Zahl ParameterToPlParameterZahl(ParameterDef par)
    {
        Pl_Parameter_Zahl pm = new();
        ParameterToPlParameter(par, pm);
        // Without a numeric restriction, unit, digits, limits and calculation fields stay at the
        // new object's defaults. Unset limits are simply not written.
        if (par.MathRes is not null)
        {
            pm.einheit = par.MathRes.Einheit;
            pm.nachkomma = par.MathRes.DecimalDigits;
            if (par.MathRes.MaxValue is not null)
            {
                pm.Maxwert = par.MathRes.MaxValue.Value;
            }

            if (par.MathRes.MinValue is not null)
            {
                pm.Minwert = par.MathRes.MinValue.Value;
            }

            pm.summebilden = par.MathRes.SumUpForEvaluation;
            pm.mengenabhaengig = par.MathRes.MengenDepended;
            pm.Rechenansatz = new LargeStringA2063(par.MathRes.Rechenansatz, $"PAR {par.Kennung} / Rechenansatz");
        }

        if (par.SelRes is not null)
        {
            pm.auswahl = new();
            foreach (var item in par.SelRes.AllowedValues)
            {
                // Only decimal allowed values can be written for a number parameter; others are
                // dropped.
                if (item.Value is decimal d)
                {
                    pm.auswahl.Add(d);
                }
            }
            pm.benutzerdefinierterlaubt = par.SelRes.CustomValueAllowed;
        }

        return pm;
    }

    public static ParameterDef PlParameterZahlToParameter(Pl_Parameter_Zahl pm)
    {
        var res = PlParameterToParameter(pm);
        res.MathRes = new()
        {
            Einheit = pm.einheit,
            DecimalDigits = pm.nachkomma,
            SumUpForEvaluation = pm.summebilden,
            MengenDepended = pm.mengenabhaengig,
            Rechenansatz = pm.Rechenansatz,
        };
        // decimal.MinValue in Maxwert and decimal.MaxValue in Minwert mean the limit is not set,
        // and they become null.
        if (pm.Maxwert == decimal.MinValue)
        {
            res.MathRes.MaxValue = null;
        }
        else
        {
            res.MathRes.MaxValue = pm.Maxwert;
        }

        if (pm.Minwert == decimal.MaxValue)
        {
            res.MathRes.MinValue = null;
        }
        else
        {
            res.MathRes.MinValue = pm.Minwert;
        }

        if (pm.auswahl is not null && pm.auswahl.Count > 0)
        {
            res.SelRes = new();
            foreach (var item in pm.auswahl)
            {
                res.SelRes.AllowedValues.Add(new(item, null));
            }
            res.SelRes.CustomValueAllowed = pm.benutzerdefinierterlaubt;
        }

        return res;
    }

    /// <summary>
    /// Appends one parameter value per position variable that has a value. Plain variables, null
    /// values and unknown categories are skipped. result is passed by ref although only its
    /// contents change.
    /// </summary>
    public static void VariablenCollectionToListPlParameterwertList(ref List<Pl_Parameterwert> result, VariableCollection vars)
    {
        foreach (var item in vars)
        {
            if (item is not VariableItemPos vip || item.Value is null)
            {
                continue;
            }

            Pl_Parameterwert par = null;

            var kat = item.GetParameterDef().Kategorie;
            if (kat == KpKategorie.Einzeilig)
            {
                par = VariableToPlParameterwertEinzeilig(vip, new Pl_Parameterwert_Einzeilig());
            }
            else if (kat == KpKategorie.Mehrzeilig)
            {
                par = VariableToPlParameterwertMehrzeilig(vip, new Pl_Parameterwert_Mehrzeilig());
            }
            else if (kat == KpKategorie.Janein)
            {
                par = VariableToPlParameterwertJaNein(vip, new Pl_Parameterwert_JaNein());
            }
            else if (kat == KpKategorie.Zahl)
            {
                par = VariableToPlParameterwertZahl(vip, new Pl_Parameterwert_Zahl());
            }
            else if (kat == KpKategorie.Datum)
            {
                par = VariableToPlParameterwertDatum(vip, new Pl_Parameterwert_Datum());
            }

            if (par is not null)
            {
                result.Add(par);
            }
        }
    }

    /// <summary>
    /// Gathers the position variables from the bidder comparison and from every Leistungsposition.
    /// Then, for each Kennung, a copy of its last variable is added with no position, bidder or
    /// value, if the collection does not yet hold that Kennung.
    /// </summary>
    public static VariableCollection CompileListOfKennwerte(LvProjectData project, BieterSpiegel bs)
    {
        //Collect values from positions and bieter spiegel var colleciton to one collection;
        VariableCollection vars = new();
        if (bs is not null)
        {
            foreach (var v in bs.Variables)
            {
                if (v is VariableItemPos vip)
                {
                    vars.Add(vip);
                }
            }
        }

        foreach (var pos in project.Positions)
        {
            if (pos is LeistungsPosition lp)
            {
                foreach (var v in lp.Variables)
                {
                    if (v is VariableItemPos vip)
                    {
                        vars.Add(vip);
                    }
                }
            }
        }
        // GroupBy keeps the order of input, so Last() is the variable met last for that Kennung.
        var vars1 = vars.GroupBy(x => x.Kennung)
            .ToDictionary(x => x.Key, y => y.Last() as VariableItemPos);
        foreach (var item in vars1)
        {
            VariableItemPos vip = new(item.Value)
            {
                PosRef = null,
                Bieter = null,
                Value = null,
            };
            if (!vars.Contains(vip.Kennung))
            {
                vars.Add(vip);
            }
        }

        return vars;
    }

    /// <summary>
    /// Reads a parameter value as the string form the variables use: "Ja"/"Nein" for yes/no, the
    /// number formatted with the definition's digits (default 2), and the date's ToString. Unknown
    /// categories give null.
    /// </summary>
    private static string ExtractValueFromPlParameterwert(Pl_Parameterwert par, ParameterDef paramDef)
    {
        var plKat = par.GetKategorie();
        var kat = KategorieToKpKategorie(plKat);
        if (kat == KpKategorie.Einzeilig)
        {
            return ((Pl_Parameterwert_Einzeilig)par).wert;
        }
        else if (kat == KpKategorie.Mehrzeilig)
        {
            return ((Pl_Parameterwert_Mehrzeilig)par).wert;
        }
        else if (kat == KpKategorie.Janein)
        {
            var wert = ((Pl_Parameterwert_JaNein)par).wert;
            return wert ? "Ja" : "Nein";
        }
        else if (kat == KpKategorie.Zahl)
        {
            var wert = ((Pl_Parameterwert_Zahl)par).wert;
            return ConvertUtils.DecimalToString(wert, Globals.NfpMengen, paramDef?.MathRes?.DecimalDigits ?? 2);
        }
        else if (kat == KpKategorie.Datum)
        {
            return ((Pl_Parameterwert_Datum)par).wert.ToString();
        }

        return null;
    }

    /// <summary>
    /// A new index adds the variable. An existing one has its value overwritten, while its note is
    /// replaced only by a non-null note.
    /// </summary>
    private static void AddOrUpdateVariable(VariableCollection vars, VariableItem variable)
    {
        if (!vars.Contains(variable.Index))
        {
            vars.Add(variable);
        }
        else
        {
            vars[variable.Index].Value = variable.Value;
            if (variable.Anmerkung is not null)
            {
                vars[variable.Index].Anmerkung = variable.Anmerkung;
            }
        }
    }

    /// <summary>
    /// Applies imported parameter values to vars. Each value is resolved to a definition through
    /// the LV management and the position's Leistungsbuch. Unknown definitions and Langtext-gap
    /// parameters are skipped.
    /// </summary>
    public static void PlParameterwertListToVariablenCollection(ILvManagement lvm, LeistungsPosition lp, VariableCollection vars, List<Pl_Parameterwert> result)
    {
        if (result is null)
        {
            return;
        }

        foreach (var plPar in result)
        {
            var lb = lp?.Leistungsbuch;
            var parDef = ParameterDef.GetParameterFromLvManagement(lvm, lb, plPar.parameterlistenkennung, plPar.parameterkennung);
            if (parDef is null || parDef == ParameterDef.Langtextluecke)
            {
                continue;
            }

            var value = ExtractValueFromPlParameterwert(plPar, parDef);

            if (value != null)
            {
                VariableItem varItem;
                // With a position, the value becomes a position variable bound to lp; without one,
                // a plain variable carries value, definition and note.
                if (lp is not null)
                {
                    varItem = new VariableItemPos(parDef, null, lp)
                    {
                        Value = value,
                        Anmerkung = plPar.anmerkung,
                    };
                }
                else
                {
                    varItem = new VariableItem(value, parDef, plPar.anmerkung);
                }

                AddOrUpdateVariable(vars, varItem);
            }
        }
    }
    #endregion

    /// <summary>
    /// Finds or creates the Leistungsbuch for the current Hg/Og while importing. It records the
    /// choice in the LB map either way and returns the LB to use.
    /// </summary>
    public static Leistungsbuch LbKenndatenToCurrentLb(LbKenndaten lb, LbKenndaten elb, LvPositionA2063 pos, ImportParams ip, AvaError ae)
    {
        var lbKd = ToLbKenndaten(lb, out _);
        var elbKd = ToLbKenndaten(elb, out _);
        var tmpLb = new Leistungsbuch(ip.TextePath)
        {
            Kenndaten = lbKd,
            KenndatenErgaenzungsLb = elbKd,
        };
        // An existing map entry for this Hg/Og supplies a preferred LB target; without one,
        // FindSuitableLb gets null for it.
        var hglNr = ImportParams.LbMapEntry.GetIndex(ip.CurrentHg, ip.CurrentOg);

        //wird die dzugehörige Version eines Leistungsbuches gesucht
        if (!LeistungsbuchKenndaten.FindSuitableLb(ip.LocalLbDictionary, ip.LbMap.Contains(hglNr) ? ip.LbMap[hglNr].LbTarget : null, ref tmpLb, false, ae))
        {
            // An LB that cannot be found is created under a running number, e.g. UnknownLbIndex 3
            // gives "#3". The position's Langtext becomes its Bestimmungen, and the counter
            // advances so the next one gets "#4".
            tmpLb.Nummer = "#" + ip.UnknownLbIndex;
            tmpLb.LbBestimmungen = pos.Langtext;
            ae.OnError("LB-Zuordnung", ErrorType.Warning, "Leistungsbuch {0} {1} ({2}) konnte nicht gefunden werden und wird unter {3} erstellt.", tmpLb.Kenndaten.LbKennung, tmpLb.Kenndaten.VersionsNummer.ToString("00"), tmpLb.Kenndaten.VersionsDatum.ToDateString8(), tmpLb.Nummer);
            ip.UnknownLbIndex++;
            ip.LocalLbDictionary.Add(tmpLb);
        }

        ImportParams.LbMapEntry lbMapEntry = new()
        {
            Bezeichnung = lbKd.Bezeichnung,
            Sachgebiet = lbKd.LbKennung,
            Version = lbKd.VersionsNummer,
            Date = lbKd.VersionsDatum,
            ErgKennungVersion = elbKd.ToKennungVersion(),
            Hg = ip.CurrentHg,
            Og = ip.CurrentOg,
            LbTarget = tmpLb,
        };

        // A map entry is added even when one for this Hg/Og already exists.
        ip.LbMap.Add(lbMapEntry);

        return tmpLb;
    }


    /// <summary>
    /// Adds every Leistungsteil that positions use but the collection lacks. Keys are two-digit
    /// numbers, e.g. "5" becomes "05". Non-numeric entries are skipped, and an imported definition
    /// is preferred over an empty new one.
    /// </summary>
    public static void AddMissingLeistungsteile(PositionCollection positions, LeistungsteilCollection leistungsteile, LeistungsteilCollection leistungsteileImported, AvaError ae)
    {
        foreach (var pos in positions)
        {
            if (!string.IsNullOrEmpty(pos.Leistungsteil)
                && int.TryParse(pos.Leistungsteil, out var lt))
            {
                var ltKey = lt.ToString("00");
                if (!leistungsteile.Contains(ltKey))
                {
                    var t = "Nicht definierter Leistungsteil {0} wurde hinzugefügt!";
                    Leistungsteil ltItem = new(lt, "");
                    if (leistungsteileImported.Contains(ltKey))
                    {
                        ltItem = leistungsteileImported[ltKey];
                        t = "Leistungsteil {0} wurde aus Datenträger hinzugefügt!";
                    }

                    leistungsteile.Add(ltItem);
                    ae.ReportAndLog("Leistungsteile", MsgTypeId.Warning, t, ltKey);
                }
            }
        }
    }

    /// <summary>
    /// Adds tax rates from the file that the project lacks, with a warning each. For rates already
    /// present, it warns only when the value differs, keeping the project's value.
    /// </summary>
    public static void AddMissingTaxes(List<RechnungsInhaltA2063.UstAnteil> ustAnteile, TaxCollection taxCol, ParamsUiMain uip, AvaError ae)
    {
        foreach (var item in ustAnteile)
        {
            // The file's tax code is cast to short and then widened to int to build the index.
            var taxItemImp = new TaxItem((int)(short)item.ustkz, (decimal)item.ustsatz);

            if (taxCol.Contains(taxItemImp.Index))
            {
                // Skip comparison for tax 0. Always assume there might be a tax 0%, otherwise result is extension with negative index (imported from data into prj).
                if (!taxCol[taxItemImp.Index].IsValueEqual(taxItemImp) && (taxItemImp.Value != decimal.Zero || taxItemImp.Id != 0))
                {
                    ae.ReportAndLog("Steueranteile", MsgTypeId.Warning,
                        $"Steuersatz {taxItemImp.Index} unterscheidet sich im Datenträger! aktuell:{ConvertUtils.DecimalToString(taxCol[taxItemImp.Index].Value, uip.NfpMengen)}% Datenträger:{ConvertUtils.DecimalToString(taxItemImp.Value, uip.NfpMengen)}%");
                }

                continue;
            }

            taxCol.Add(taxItemImp);
            ae.ReportAndLog("Steueranteile", MsgTypeId.Warning,
                $"Steuersatz {taxItemImp.Index} {ConvertUtils.DecimalToString(taxItemImp.Value, uip.NfpMengen)}% aus Datenträger neu hinzugefügt!");
        }
    }

    /// <summary>
    /// Exports the quantity calculation's auxiliary lines. After a Position line, only auxiliary
    /// lines are exported until the next Title line.
    /// </summary>
    public static MbA2063Hilfsberechnung ToA2063Hilfsberechnung(Mengenberechnung mb)
    {
        MbA2063Hilfsberechnung result = new();
        var showLines = false;

        foreach (var line in mb)
        {
            // A Title line ends the skipping, so lines up to the next position are exported again.
            if (line.LType == MbLineType.Titel)
            {
                showLines = false;
            }

            if (showLines && line.LType != MbLineType.Hilfsberechnung)
            {
                continue; // skip lines not to export
            }

            if (line.LType == MbLineType.Formel)
            {
                result.Berechnung.Add(new MbA2063FormelErgebnis(line as MblFormel)); // Complete formula lines are exported as Hilfsergebnis, too
            }
            else if (line.LType == MbLineType.Hilfsberechnung)
            {
                result.Berechnung.Add(new MbA2063FormelErgebnis(line as MblHilfsberechnung));
            }
            else if (line.LType == MbLineType.Kommentar)
            {
                var com = line as MblKommentar;
                result.Berechnung.Add(new MbA2063Kommentar(com));
            }
            else if (line.LType == MbLineType.Position)
            {
                // The flag is set after the type checks, so the Position line itself is not
                // skipped by it; its variable is still recorded below.
                showLines = true;
            }

            // Variables are recorded for every line that reaches this point, including title and
            // position lines, whether or not the line itself was exported.
            var lineVar = line.GetVar(false);
            if (!string.IsNullOrEmpty(lineVar))
            {
                result.VariableDictionary.Add(lineVar, line.GetResult(false));
            }
        }

        return result;
    }

    /// <summary>
    /// Rebuilds a quantity calculation from imported comments and auxiliary formulas. Empty lines
    /// are dropped, and the rest get line number 0 with a rising extender so their order is kept.
    /// </summary>
    public static Mengenberechnung FromHilfsberechnungA2063(MbA2063Hilfsberechnung hb, SortedDictionary<string, GrafikElementA2063> grafikDic, List<string> usedGrafiken, AvaError ae)
    {
        Mengenberechnung mb = new(MbType.Ausschreibung);
        int i = 0;
        foreach (var item in hb.Berechnung)
        {
            if (item.Type == MbItemType.Kommentar)
            {
                var kommentar = new MblKommentar(item as MbA2063Kommentar, grafikDic, usedGrafiken) { LineNumber = 0, LineExtender = i };
                if (!kommentar.IsEmpty())
                {
                    mb.InsertLine(kommentar, 0);
                    i++;
                }
            }
            else if (item.Type == MbItemType.Hilfsergebnis)
            {
                if (item is MbA2063FormelErgebnis)
                {
                    MblFormel formel = new(item as MbA2063FormelErgebnis) { LineNumber = 0, LineExtender = i };
                    if (!formel.IsEmpty())
                    {
                        mb.InsertLine(formel, 0);
                        i++;
                    }
                }
            }
        }
        // Reassembly runs before recalculation so the formulas are evaluated on the final line
        // structure.
        mb.ReAssemble(ae);
        mb.ReCalculate(ae);

        return mb;
    }

    /// <summary>
    /// Price conversion for one period and Leistungsteil: the sum including the conversion, and the
    /// same sum with the conversion value subtracted.
    /// </summary>
    public static PreisUmrechnungA2063 ToPreisumrechnung(PositionPreis pprSum, CalcStructureAbre umr)
    {
        return new PreisUmrechnungA2063
        {
            pp = Convert.ToInt32(umr.Preisperiode),
            lt = new LeistungsteilNummerA2063(Convert.ToInt16(umr.Leistungsteil)),
            summe_inkl_pu = Helper.FromPreisEhPreis(pprSum),
            summe_exkl_pu = Helper.FromPreisEhPreis(PreisClass.SubtractPreis(pprSum, umr.Value, false)),
        };
    }

    /// <summary>
    /// Null for none. An invalid processing date is written as DatumA2063 of DateTime.MinValue,
    /// which ToAvaDateTime reads back as invalid.
    /// </summary>
    public static List<ZusatzAngebotA2063> FromZusatzauftragList(List<ZusatzauftragKenndaten> zaKdList)
    {
        if (zaKdList is null || zaKdList.Count == 0)
        {
            return null;
        }

        var res = new List<ZusatzAngebotA2063>();
        foreach (var item in zaKdList)
        {
            var zaa = new ZusatzAngebotA2063
            {
                lvbezeichnung = item.LvBezeichnung,
                bearbeitungsstand = item.BearbeitungsstandDate.IsValid() ? FromAvaDate(item.BearbeitungsstandDate) : new DatumA2063(DateTime.MinValue),
                zusatzangebotslvnummer = (short)item.Nummer,
            };
            res.Add(zaa);
        }

        return res;
    }

    public static List<ZusatzauftragKenndaten> ToZusatzauftragList(List<ZusatzAngebotA2063> zaKdList)
    {
        if (zaKdList is null)
        {
            return null;
        }

        var res = new List<ZusatzauftragKenndaten>();
        foreach (var za in zaKdList)
        {
            res.Add(new ZusatzauftragKenndaten
            {
                LvBezeichnung = za.lvbezeichnung,
                BearbeitungsstandDate = ToAvaDateTime(za.bearbeitungsstand),
                Nummer = za.zusatzangebotslvnummer,
            });
        }

        return res;
    }

    /// <summary>
    /// Unknown statuses default to Genehmigt in both directions.
    /// </summary>
    public static ZusatzangebotsInfoA2063.ZaiStatus FromZaStatus(ZusatzauftragsInfo.Status status)
    {
        return status switch
        {
            ZusatzauftragsInfo.Status.Beantragt => ZusatzangebotsInfoA2063.ZaiStatus.Beantragt,
            ZusatzauftragsInfo.Status.Genehmigt => ZusatzangebotsInfoA2063.ZaiStatus.Genehmigt,
            ZusatzauftragsInfo.Status.Abgelehnt => ZusatzangebotsInfoA2063.ZaiStatus.Abgelehnt,
            _ => ZusatzangebotsInfoA2063.ZaiStatus.Genehmigt,
        };
    }

    public static ZusatzauftragsInfo.Status ToZaStatus(ZusatzangebotsInfoA2063.ZaiStatus status)
    {
        return status switch
        {
            ZusatzangebotsInfoA2063.ZaiStatus.Beantragt => ZusatzauftragsInfo.Status.Beantragt,
            ZusatzangebotsInfoA2063.ZaiStatus.Genehmigt => ZusatzauftragsInfo.Status.Genehmigt,
            ZusatzangebotsInfoA2063.ZaiStatus.Abgelehnt => ZusatzauftragsInfo.Status.Abgelehnt,
            _ => ZusatzauftragsInfo.Status.Genehmigt,
        };
    }

    /// <summary>
    /// Builds the history of a position's supplementary orders. Without changes there is none. The
    /// requested price comes from the last change, and each change goes into the
    /// contract-adjustment or the supplementary-order list.
    /// </summary>
    public static HistorieA2063 ZusatzauftragInfoToHistorie(ZusatzauftragsInfo zai, PzzvA2063 pzZv)
    {
        if (zai.Changes.Count == 0)
        {
            return null;
        }

        var a = new HistorieA2063
        {
            preisbeantragt = FromPreisEhPreis(zai.Changes.Last().Preis),
            // Positionsbezug sowieso immer
            vertragslv = new HistorieA2063.VertragsLv
            {
                lvmenge = new MengeA2063(zai.AuftragMenge),
                pzzv = pzZv,
            },
        };

        foreach (var change in zai.Changes)
        {
            if (change.IsVertragsanpassung)
            {
                a.vaaenderungen ??= new();
                a.vaaenderungen.Add(new()
                {
                    lvmenge = change.Menge == decimal.Zero ? null : new MengeA2063(change.Menge),
                    lvnummer = (short)change.Id,
                    normalposition = change.ChangeToNormalposition,
                    status = FromZaStatus(change.ZaStatus),
                });
            }
            else
            {
                a.zaaenderungen ??= new();
                a.zaaenderungen.Add(new()
                {
                    lvmenge = change.Menge == decimal.Zero ? null : new MengeA2063(change.Menge),
                    lvnummer = (short)change.Id,
                    normalposition = change.ChangeToNormalposition,
                    status = FromZaStatus(change.ZaStatus),
                });
            }
        }

        return a;
    }

    /// <summary>
    /// Condenses all changes into the single supplementary-offer element, which can hold only one
    /// number. Changes are applied in order, and later conflicting ones are dropped or merged with
    /// a warning.
    /// </summary>
    public static ZusatzangebotsInfoA2063 FromZusatzauftragInfo(ZusatzauftragsInfo zai, Schema.Version schema, AvaError ae)
    {
        if (zai.Changes.Count == 0)
        {
            return new ZusatzangebotsInfoA2063();
        }

        ZusatzangebotsInfoA2063 za = new()
        {
            Preis = FromPreisEhPreis(zai.Changes.Last().Preis),
        };

        foreach (var change in zai.Changes)
        {
            // For the older schema, once a non-zero number has been set, every later change is
            // dropped with a warning.
            if (schema == Schema.Version.E20090601 && za.Zusatzangebotsnr != 0)
            {
                ae.OnError(zai.PosRef.PrintPrefix(false, "Z"), ErrorType.Warning, "Position kommt in mehreren Zusatzaufträgen vor, das wird vom Datenträger der Version 2009 nicht unterstützt. Status ZA {0} wurde verworfen!", change.Id
                    );
            }
            else if (za.Geaendert && change.Menge != decimal.Zero) // Menge zusammenzählen, wenn AUF und EVB.
            {
                ae.OnError(zai.PosRef.PrintPrefix(false, "Z"), ErrorType.Warning, "Position kommt in mehreren Zusatzaufträgen vor und kann in diesem Format nicht korrekt abgebildet werden. Menge aus ZA {0} ({1}) wird zu ZA {2} hinzugefügt", change.Id, change.Menge, za.Zusatzangebotsnr
                    );

                za.LvMenge = new MengeA2063(change.Menge + (decimal)za.LvMenge);
            }
            else if (change.IsVertragsanpassung)
            {
                // For a contract adjustment, the same id is written as both the
                // supplementary-offer and the adjustment number.
                za.Geaendert = change.Menge != decimal.Zero;
                za.LvMenge = new MengeA2063(change.Menge);
                za.Zusatzangebotsnr = (short)change.Id;
                za.Vertragsanpassungsnr = (short)change.Id;
                za.Status = FromZaStatus(change.ZaStatus);
            }
            else
            {
                za.Geaendert = change.Menge != decimal.Zero;
                za.LvMenge = new MengeA2063(change.Menge);
                za.Zusatzangebotsnr = (short)change.Id;
                za.Status = FromZaStatus(change.ZaStatus);
            }
        }

        return za;
    }

    /// <summary>
    /// Reads history back into changes. Entries from zaaenderungen are supplementary orders;
    /// without them, vaaenderungen are read as contract adjustments. Empty changes and duplicate
    /// indexes are skipped.
    /// </summary>
    public static ZusatzauftragsInfo ToZusatzauftragInfo(LeistungsPosition lp, HistorieA2063 hist)
    {
        if (hist is null)
        {
            return null;
        }

        var zai = new ZusatzauftragsInfo
        {
            PosRef = lp,
            AuftragMenge = hist.vertragslv is null ? decimal.Zero : (decimal)hist.vertragslv.lvmenge,
        };

        if (hist.zaaenderungen is not null) // AUF_HISTO
        {
            foreach (var za in hist.zaaenderungen)
            {
                var zac = ToZusatzauftragsInfoChange(za, hist.preisbeantragt);
                zac.IsVertragsanpassung = false;
                if (!zac.IsEmpty() && !zai.Changes.Contains(zac.Index))
                {
                    zai.Changes.Add(zac);
                }
            }
        }
        else // EVB_HISTO
        {
            foreach (var  za  in hist.vaaenderungen)
            {
                var zac = ToZusatzauftragsInfoChange(za, hist.preisbeantragt);
                zac.IsVertragsanpassung = true;
                if (!zac.IsEmpty() && !zai.Changes.Contains(zac.Index))
                {
                    zai.Changes.Add(zac);
                }
            }
        }

        return zai;
    }

    /// <summary>
    /// The contract quantity is the position's total less the supplementary quantity, e.g. 120
    /// total and 20 give 100.
    /// </summary>
    public static ZusatzauftragsInfo ToZusatzauftragInfo(LeistungsPosition lp, ZusatzangebotsInfoA2063 zai)
    {
        if (zai is null)
        {
            return null;
        }

        var z = new ZusatzauftragsInfo
        {
            PosRef = lp,
            AuftragMenge = lp.GetSum(new MengenSelectParams(null)) - (decimal)zai.LvMenge,
        };

        var zac = ToZusatzauftragsInfoChange(zai);
        if (!z.Changes.Contains(zac.Index))
        {
            z.Changes.Add(zac);
        }

        return z;
    }

    /// <summary>
    /// A supplementary-offer number of 0 marks a contract adjustment, identified by its adjustment
    /// number. The quantity is taken only when the element is flagged as changed.
    /// </summary>
    public static ZusatzauftragsInfo.Change ToZusatzauftragsInfoChange(ZusatzangebotsInfoA2063 za)
    {
        var zac = new ZusatzauftragsInfo.Change
        {
            Id = za.Zusatzangebotsnr == 0 ? za.Vertragsanpassungsnr : za.Zusatzangebotsnr,
            IsVertragsanpassung = za.Zusatzangebotsnr == 0,
            Preis = ToPreisEhPreis(za.Preis),
            ZaStatus = ToZaStatus(za.Status),
        };
        if (za.Geaendert)
        {
            zac.Menge = (decimal)za.LvMenge;
        }

        return zac;
    }

    public static ZusatzauftragsInfo.Change ToZusatzauftragsInfoChange(HistorieA2063.Aenderung aenderung, EhPreisA2063 ehPreis)
    {
        var zac = new ZusatzauftragsInfo.Change
        {
            Id = aenderung.lvnummer,
            ChangeToNormalposition = aenderung.normalposition,
            Preis = ToPreisEhPreis(ehPreis),
            ZaStatus = ToZaStatus(aenderung.status),
        };

        // Without a quantity the change keeps its default quantity, matching
        // ZusatzauftragInfoToHistorie, which writes a zero quantity as absent.
        if (aenderung.lvmenge is not null)
        {
            zac.Menge = (decimal)aenderung.lvmenge.Value;
        }

        return zac;
    }
}
