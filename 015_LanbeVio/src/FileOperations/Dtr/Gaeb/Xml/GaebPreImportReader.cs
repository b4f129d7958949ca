/*
 * Pre-scans a GAEB DA XML file in one forward pass to collect header values, item statistics and
 * warnings before an import, without building a document tree. Read opens the file, records
 * length, write time and fingerprint, rewinds, then streams the elements through Scan. Scan keeps
 * a stack of Frame objects that mirrors the open elements, and Finish pops each one at its end tag
 * and folds its text and item facts into the shared GaebPreImportInfo. Validate runs after the
 * whole scan, checks namespace, version and exchange phase, and turns the counts into warnings.
 * Format problems are raised as XmlException and end up as one fatal entry in the error sink.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using LanbeVio.DataTypes.Error;
namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
    public static class GaebPreImportReader
    {
        /// <summary>
        /// Always returns the info object, even after a failure; IsComplete is assigned only once
        /// Scan and Validate both finish, so callers can tell a partial result. Cancellation is
        /// rethrown unchanged. I/O, access, XML and argument errors are reported as fatal under the
        /// given path instead of escaping, and this includes the XmlExceptions that Scan and
        /// Validate throw for unsupported files.
        /// </summary>
        public static GaebPreImportInfo Read(string path, AvaError errors)
        {
            var info = new GaebPreImportInfo { FilePath = Path.GetFullPath(path) };
            try
            {
                using var input = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                info.Length = input.Length;
                info.LastWriteTimeUtc = System.IO.File.GetLastWriteTimeUtc(path);
                info.Fingerprint = GaebPreImportInfo.ComputeFingerprint(input, errors.Ct);
                // Computing the fingerprint reads from the stream, so the position must go back to
                // 0 or the XML reader would start mid-file.
                input.Position = 0;
                // DTDs are refused and no resolver is set, so parsing loads no external entities
                // or documents.
                using var reader = XmlReader.Create(input, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                Scan(reader, info, errors);
                Validate(info);
                info.IsComplete = true;
            }
            catch(OperationCanceledException)
            {
                throw;
            }
            catch(Exception ex) when(ex is IOException || ex is UnauthorizedAccessException || ex is XmlException || ex is ArgumentException)
            {
                errors.OnError(path, ErrorType.Fatal, ex.Message);
            }
            return info;
        }

        /// <summary>
        /// Walks every node once, keeping per-element state on a stack and writing all counts
        /// straight into info. It throws if the root is not GAEB, if nesting exceeds 256 levels or
        /// if no /GAEB/Award/BoQ element appears.
        /// </summary>
        private static void Scan(XmlReader reader, GaebPreImportInfo info, AvaError errors)
        {
            // Stack of open elements, innermost last; Finish pops from the end.
            var frames = new List<Frame>();
            var foundData = false;
            while(reader.Read())
            {
                errors.Ct.ThrowIfCancellationRequested();
                if(reader.NodeType == XmlNodeType.Element)
                {
                    if(frames.Count >= 256) throw new XmlException("GAEB XML: Zu viele verschachtelte Elemente.");
                    var parent = frames.LastOrDefault();
                    if(parent == null && reader.LocalName != "GAEB") throw new XmlException("Keine GAEB-XML-Datei (Wurzelelement GAEB fehlt).");
                    if(parent == null) info.Namespace = reader.NamespaceURI;
                    // An element counts as same-namespace only if its parent does too. Once a
                    // foreign element opens, its whole subtree is ignored by the counters and by
                    // Finish.
                    var same = reader.NamespaceURI == info.Namespace && (parent?.SameNamespace ?? true);
                    // For the root the parent path is null, so the path becomes "/GAEB"; a child
                    // Award then gets "/GAEB/Award".
                    var frame = new Frame(reader.LocalName, (parent?.Path ?? null) + "/" + reader.LocalName, same);
                    // A BoQBody is a body either at the fixed top-level path or directly inside a
                    // category. Since categories only sit directly inside bodies, this follows
                    // nested category trees to any depth.
                    frame.Body = same && frame.Name == "BoQBody" && (frame.Path == "/GAEB/Award/BoQ/BoQBody" || parent?.Category == true);
                    frame.Category = same && frame.Name == "BoQCtgy" && parent?.Body == true;
                    frame.ItemList = same && frame.Name == "Itemlist" && parent?.Body == true;
                    frame.Item = same && frame.Name == "Item" && parent?.ItemList == true;
                    // Only an Item creates a fresh facts object; its descendants share the same
                    // reference, so flags set deep inside the item land on it. Outside items the
                    // value stays null.
                    frame.Facts = frame.Item ? new ItemFacts() : parent?.Facts;
                    // Description is inherited, so every element below an item's Description is
                    // treated as description content.
                    frame.Description = same && ((frame.Name == "Description" && parent?.Item == true) || parent?.Description == true);
                    if(same)
                    {
                        if(frame.Path == "/GAEB/Award/BoQ") foundData = true;
                        if(frame.Path == "/GAEB/Award/CTR") info.HasBidderDetails = true;
                        if(frame.Category) info.CategoryCount++;
                        // These three are counted only as direct children of an item list or body,
                        // not when nested deeper.
                        if(parent?.ItemList == true || parent?.Body == true)
                        {
                            if(frame.Name == "MarkupItem") info.MarkupItemCount++;
                            if(frame.Name == "Remark") info.RemarkCount++;
                            if(frame.Name == "PerfDescr") info.PerformanceDescriptionCount++;
                        }
                        if(frame.Name == "SubDescr" && parent?.Item == true) info.SubDescriptionCount++;
                        if(frame.Description && frame.Facts != null)
                        {
                            if(frame.Name is "img" or "Image" or "image" or "Attachment") frame.Facts.Media = true;
                            if(frame.Name is "TextRef" or "TextRefDescr" or "TextRefID" or "StLNo" or "STLBBau" or "WICNo") frame.Facts.Reference = true;
                            if(frame.Name == "TextComplement") frame.Facts.Complement = true;
                        }
                    }
                    frames.Add(frame);
                    // Self-closing elements produce no EndElement node, so the frame must be
                    // popped here or the stack would drift.
                    if(reader.IsEmptyElement) Finish(frames, info);
                }
                else if(reader.NodeType == XmlNodeType.EndElement) Finish(frames, info);
                else if(reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.CDATA || reader.NodeType == XmlNodeType.SignificantWhitespace)
                {
                    var top = frames.LastOrDefault();
                    if(top?.SameNamespace == true)
                    {
                        // Text is appended to every open same-namespace frame, so an ancestor's
                        // value holds the concatenated text of its subtree. Each builder is capped
                        // at 4096 chars; a frame already holding 4090 takes at most 6 more.
                        foreach(var frame in frames)
                            if(frame.SameNamespace && frame.Value.Length < 4096)
                                frame.Value.Append(reader.Value.AsSpan(0, Math.Min(reader.Value.Length, 4096 - frame.Value.Length)));
                        var description = frames.LastOrDefault();
                        if(description?.Description == true && description.Facts != null && !string.IsNullOrWhiteSpace(reader.Value))
                        {
                            // Non-blank text counts as outline or detail text only when it does
                            // not lie inside a complement, reference, image or style element of
                            // the description.
                            if(!frames.Any(f => f.Description && f.Name is "TextComplement" or "TextRef" or "TextRefDescr" or "TextRefID" or "Image" or "image" or "style" or "img"))
                            {
                                if(frames.Any(f => f.Description && f.Name == "OutlTxt")) description.Facts.Outline = true;
                                if(frames.Any(f => f.Description && f.Name == "DetailTxt")) description.Facts.Detail = true;
                            }
                        }
                    }
                }
            }
            // Reaching the end without an Award/BoQ element rejects the file, even when it is
            // otherwise well-formed.
            if(!foundData) throw new XmlException("Keine unterstützten LV-Daten (Award/BoQ) in der GAEB-Datei.");
        }

        /// <summary>
        /// Handles an element's end: it pops the frame, applies the trimmed text to the parent
        /// item's facts, aggregates an item's facts when the item itself closes, and copies header
        /// values selected by full path.
        /// </summary>
        private static void Finish(List<Frame> frames, GaebPreImportInfo info)
        {
            var frame = frames[frames.Count - 1];
            frames.RemoveAt(frames.Count - 1);
            // Foreign-namespace frames leave no trace in info.
            if(!frame.SameNamespace) return;
            var value = frame.Value.ToString().Trim();
            var parent = frames.LastOrDefault();
            if(parent?.Item == true)
            {
                var facts = parent.Facts;
                // Invariant culture with only sign and decimal point allowed: "12.50" and "-3"
                // parse, but "12,50", "1,000.5" and "1e3" do not and count as non-numeric.
                var numeric = decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var number);
                switch(frame.Name)
                {
                    case "Qty": facts.Quantity |= numeric; break;
                    case "QU": facts.Unit |= value.Length > 0; break;
                    // "0.00" parses to 0, so it sets both Price and Zero; an empty UP sets
                    // neither, which keeps explicit zero prices apart from missing ones.
                    case "UP": facts.Price |= numeric; facts.Zero |= numeric && number == 0; break;
                    case "NotOffered": facts.NotOffered |= value == "Yes" || value == "true" || value == "1"; break;
                    case "RefRNo": case "RefPerfNo": facts.Reference = true; break;
                    // Component names go into a set, so a repeated UPComp2 counts once and an item
                    // adds at most six.
                    case "UPComp1": case "UPComp2": case "UPComp3": case "UPComp4": case "UPComp5": case "UPComp6": if(numeric) facts.Components.Add(frame.Name); break;
                }
            }
            // Runs when the Item closes, by which time every child has passed through the branch
            // above.
            if(frame.Item)
            {
                var facts = frame.Facts;
                info.ItemCount++;
                if(facts.Quantity) info.QuantityCount++;
                if(facts.Unit) info.UnitCount++;
                if(facts.Price) info.UnitPriceCount++;
                if(facts.Zero) info.ZeroUnitPriceCount++;
                if(facts.NotOffered) info.NotOfferedCount++;
                if(facts.Outline) info.OutlineTextCount++;
                if(facts.Detail) info.DetailTextCount++;
                if(facts.Media) info.MediaItemCount++;
                if(facts.Reference) info.ReferenceItemCount++;
                if(facts.Complement) info.ComplementItemCount++;
                if(facts.Components.Count > 0) info.ComponentItemCount++;
                // Adds the number of distinct numeric components, not the number of component
                // elements.
                info.ComponentCount += facts.Components.Count;
            }
            switch(frame.Path)
            {
                case "/GAEB/GAEBInfo/Version": info.Version = value; break;
                case "/GAEB/GAEBInfo/VersDate": info.VersionDate = value; break;
                case "/GAEB/GAEBInfo/Date": info.Date = value; break;
                case "/GAEB/GAEBInfo/Time": info.Time = value; break;
                case "/GAEB/GAEBInfo/ProgSystem": info.ProgramSystem = value; break;
                case "/GAEB/GAEBInfo/ProgName": info.ProgramName = value; break;
                case "/GAEB/PrjInfo/NamePrj": info.ProjectName = value; break;
                case "/GAEB/PrjInfo/LblPrj": info.ProjectLabel = value; break;
                case "/GAEB/PrjInfo/Cur": info.ProjectCurrency = value; break;
                case "/GAEB/Award/DP": info.DeclaredPhase = value; break;
                case "/GAEB/Award/AwardInfo/Cur": info.AwardCurrency = value; break;
                case "/GAEB/Award/CTR/Address/Name1": info.BidderName = value; break;
                // Further name lines are joined with a space, e.g. Name1 "A" and Name2 "B" give "A
                // B". Without Name1 the leading space is trimmed away.
                case "/GAEB/Award/CTR/Address/Name2": case "/GAEB/Award/CTR/Address/Name3": case "/GAEB/Award/CTR/Address/Name4": info.BidderName = (info.BidderName + " " + value).Trim(); break;
                case "/GAEB/Award/BoQ/BoQInfo/Name": info.BoQName = value; break;
                case "/GAEB/Award/BoQ/BoQInfo/LblBoQ": info.BoQLabel = value; break;
                case "/GAEB/Award/BoQ/BoQInfo/Totals/Total": info.Total = value; break;
                // Breakdown lengths are collected in document order, one entry per Length element.
                case "/GAEB/Award/BoQ/BoQInfo/BoQBkdn/Length": info.Breakdown.Add(value); break;
            }
        }

        /// <summary>
        /// Throws XmlException for unsupported namespaces, versions, phases or file extensions;
        /// anything else becomes a warning, and the scan result stays intact.
        /// </summary>
        private static void Validate(GaebPreImportInfo info)
        {
            if(info.Namespace == "http://www.gaeb.de/GAEB_DA_XML/200407")
            {
                info.NamespaceVersion = "3.1";
            }
            else
            {
                // For example, ".../DA84/3.3" yields version "3.3" and phase 84. The 3.1 namespace
                // above carries no phase, so NamespacePhase stays unset for it.
                var ns = Regex.Match(info.Namespace ?? "", @"^http://www\.gaeb\.de/GAEB_DA_XML/DA(\d{2})/(3\.[23])$");
                if(!ns.Success) throw new XmlException("Nicht unterstützter GAEB-XML-Namensraum. Unterstützt werden 3.1, 3.2 und 3.3.");
                info.NamespaceVersion = ns.Groups[2].Value;
                info.NamespacePhase = int.Parse(ns.Groups[1].Value, CultureInfo.InvariantCulture);
            }
            // An absent or empty Version element passes; only a present value outside 3.1 to 3.3
            // is rejected.
            if(!string.IsNullOrEmpty(info.Version) && info.Version != "3.1" && info.Version != "3.2" && info.Version != "3.3") throw new XmlException("Nicht unterstützte GAEB-XML-Version: " + info.Version);
            var extension = Path.GetExtension(info.FilePath);
            // Only four-character extensions of the form .Xnn are read: ".X83" gives 83, while
            // ".xml" or ".X8" leave ExtensionPhase as it was, and the next check then rejects the
            // file.
            if(extension.Length == 4 && extension.StartsWith(".x", StringComparison.OrdinalIgnoreCase) && int.TryParse(extension.AsSpan(2), out var phase)) info.ExtensionPhase = phase;
            if(info.ExtensionPhase is not (>= 80 and <= 86)) throw new XmlException("Nicht unterstützte Dateiendung. Der LV-Import unterstützt X80 bis X86.");
            // DP is optional. A missing or non-integer value gives null, and null matches neither
            // range pattern below, so it is not rejected there.
            int? declared = int.TryParse(info.DeclaredPhase, out var declaredPhase) ? declaredPhase : null;
            if((info.NamespacePhase is < 80 or > 86) || (declared is < 80 or > 86)) throw new XmlException("Nicht unterstützte GAEB-Austauschphase. Der LV-Import unterstützt DA80 bis DA86.");
            if(info.Version != null && info.Version != info.NamespaceVersion) info.Warnings.Add("Versionsangabe und Namensraum widersprechen sich.");
            // Any pairwise disagreement among DP, namespace phase and extension only warns. For
            // example, .X83 with DP 84 warns, because the import still goes by the extension.
            if((declared.HasValue && declared != info.ExtensionPhase) || (info.NamespacePhase.HasValue && info.NamespacePhase != info.ExtensionPhase) || (declared.HasValue && info.NamespacePhase.HasValue && declared != info.NamespacePhase)) info.Warnings.Add("Austauschphase, Namensraum und Dateiendung widersprechen sich. Der bestehende Import verwendet weiterhin die Dateiendung.");
            if(!declared.HasValue) info.Warnings.Add("Keine auswertbare Austauschphase (DP) angegeben.");
            if(string.IsNullOrWhiteSpace(info.BidderName)) info.Warnings.Add("Keine Bieterbezeichnung angegeben. Beim Preisimport werden die Standardwerte und der Bietername „GAEB Import“ verwendet.");
            if(string.IsNullOrWhiteSpace(info.ProjectCurrency) && string.IsNullOrWhiteSpace(info.AwardCurrency)) info.Warnings.Add("Währung nicht angegeben.");
            if(info.Breakdown.Count == 0) info.Warnings.Add("Keine Gliederungslängen angegeben.");
            if(info.ItemCount == 0) info.Warnings.Add("Keine regulären Positionen gefunden.");
            // Which message is used depends on whether items had image, reference or complement
            // content that may explain the missing outline and detail texts.
            if(info.ItemCount > 0 && info.OutlineTextCount == 0 && info.DetailTextCount == 0) info.Warnings.Add((info.MediaItemCount + info.ReferenceItemCount + info.ComplementItemCount) > 0 ? "Keine vollständigen Positionstexte erkannt; Bild-, Referenz- oder Textergänzungsinhalt vorhanden. Im GAEB-Dialog prüfen." : "Keine verwendbaren Positionstexte. Für Positionstexte wird ein vorhandenes oder zugehöriges LV benötigt.");
            if(info.QuantityCount < info.ItemCount) info.Warnings.Add("Mengen sind nicht bei allen Positionen angegeben.");
            if(info.UnitCount < info.ItemCount) info.Warnings.Add("Einheiten sind nicht bei allen Positionen angegeben.");
            if(info.MissingUnitPriceCount > 0) info.Warnings.Add("Einheitspreise sind nicht bei allen Positionen angegeben. Fehlende Angaben werden nach den bestehenden Importregeln behandelt.");
            if(info.ZeroUnitPriceCount > 0) info.Warnings.Add("Explizite Nullpreise vorhanden; sie werden getrennt von fehlenden Einheitspreisen ausgewiesen.");
            if(info.ComponentItemCount > 0) info.Warnings.Add("Preisanteile vorhanden; sie werden zusätzlich zu den Einheitspreisen ausgewiesen.");
            if(info.NotOfferedCount > 0) info.Warnings.Add("Als nicht angeboten gekennzeichnete Positionen vorhanden.");
        }

        /// <summary>
        /// Per-item flags filled while the item's subtree is read; each flag adds to one counter
        /// when the item closes.
        /// </summary>
        private sealed class ItemFacts
        {
            public bool Quantity, Unit, Price, Zero, NotOffered, Outline, Detail, Media, Reference, Complement;
            public readonly HashSet<string> Components = new HashSet<string>();
        }
        /// <summary>
        /// State of one open element: its path, namespace membership, structural role and
        /// accumulated text.
        /// </summary>
        private sealed class Frame
        {
            public readonly string Name, Path;
            public readonly bool SameNamespace;
            public readonly StringBuilder Value;
            public bool Body, Category, ItemList, Item, Description;
            public ItemFacts Facts;
            public Frame(string name, string path, bool sameNamespace) { Name = name; Path = path; SameNamespace = sameNamespace; Value = new StringBuilder(); }
        }
    }
}
