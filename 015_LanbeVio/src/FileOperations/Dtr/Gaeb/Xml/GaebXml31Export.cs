/*
 * Exports to GAEB XML 3.1 by first producing the document through the shared File and Writer with
 * schema version E3_1, then reparsing it and reshaping the tree into a form the 3.1 schemas
 * accept. In that second step, nested lists and text complements are split out of their wrappers,
 * redundant totals are dropped, and master contract labels are flattened to plain text. Elements
 * and attributes that 3.1 lacks are then stripped with a warning. Last, the result is validated
 * against an embedded schema set chosen by phase. Problems go to the AvaError sink, and any
 * recorded error makes the whole export yield no document and no file.
 */
namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml;

using LanbeVio.DataTypes.Error;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Def;
using DP = Def.DP;
using GAEB = Def.GAEB;
using System.Xml.Linq;
using System.Xml.Schema;

/// <summary>Writes the internal format as GAEB XML 3.1 (D81/D82/D83/D84/D85/D86).</summary>
public static class GaebXml31Export
{
   private static readonly XNamespace Ns = "http://www.gaeb.de/GAEB_DA_XML/200407";

   /// <summary>True for the exchange phases that GAEB XML 3.1 defines schemas for.</summary>
   public static bool SupportsPhase(DP phase) =>
      phase is DP.D81 or DP.D82 or DP.D83 or DP.D83Z or DP.D84 or DP.D84Z or DP.D85 or DP.D86 or DP.D86ZR or DP.D86ZE;

   /// <summary>
   /// Maps the Z variants onto their base phase, for example D86ZR and D86ZE both become D86, and
   /// leaves every other phase unchanged.
   /// </summary>
   internal static DP NormalizePhase(DP phase) => phase switch
   {  DP.D83Z => DP.D83,
      DP.D84Z => DP.D84,
      DP.D86ZR or DP.D86ZE => DP.D86,
      _ => phase,
   };

   /// <summary>Writes GAEB XML 3.1.</summary>
   internal static void Write(string path, GAEB gaeb, DP phase, OutlCompl textMode, uint priceDigits, AvaError errors)
   {
      // A null document means the errors are already recorded, so nothing is written and no file
      // is created.
      var document = CreateDocument(gaeb, phase, textMode, priceDigits, errors);
      if (document == null)
         return;

      // UTF8Encoding(false) writes no byte order mark; output is indented by three spaces.
      var settings = new XmlWriterSettings
      {  Encoding = new UTF8Encoding(false),
         Indent = true,
         IndentChars = "   ",
      };

      using var writer = XmlWriter.Create(path, settings);
      document.Save(writer);
   }

   internal static XDocument? CreateDocument(GAEB gaeb, DP phase, OutlCompl textMode, uint priceDigits, AvaError errors)
   {  if (!SupportsPhase(phase))
      {  errors.OnError("GAEB 3.1", ErrorType.Fatal, "Die Austauschphase {0} ist in GAEB XML 3.1 nicht verfügbar. Bitte GAEB XML 3.2 oder 3.3 wählen.", phase);
         return null;
      }

      // The File writes into this Writer, and only the text it collects is used afterwards, so
      // every later step works on the reparsed tree.
      using var writer = new Writer(true, errors);
      using var file = new File(
      writer,
      phase,
      textMode,
      GAEB.Schema.Version.E3_1,
      priceDigits);

      // Errors from writing the tree stop the export before any text conversion or validation
      // runs.
      file.tgGAEB(ref gaeb);
      if (!errors.IsSuccessful())
         return null;

      var document = XDocument.Parse(writer.xswr.GetString());
      ConvertText(document, phase is DP.D86ZR or DP.D86ZE);
      ConvertTotals(document);

      // GAEB XML 3.1 master contract labels are inline mixed-content elements without attributes.
      foreach (var label in document.Descendants(Ns + "MastAgrLbl").ToList())
      {
         // Text nodes are joined in document order and p, div and br each add a space, so
         // A<p>B</p> becomes "A B"; Trim drops the space a leading block element leaves.
         var text = string.Concat(label.DescendantNodes().Select(node => node switch
         {
            XText t => t.Value,
            XElement e when e.Name.LocalName is "p" or "div" or "br" => " ",
            _ => "",
         })).Trim();
         // The warning is raised once per label carrying any attribute, on itself or a descendant.
         if (label.DescendantsAndSelf().Attributes().Any())
            errors.OnError("GAEB 3.1", ErrorType.Warning, "Die Formatierung der Rahmenvertragsbezeichnung wird nicht ausgegeben; der Text bleibt erhalten.");
         label.ReplaceNodes(text);
         label.RemoveAttributes();
      }

      // D86ZR and D86ZE are checked against the separate offer schema, all other phases against
      // the common one.
      var schema = phase is DP.D86ZR or DP.D86ZE ? OfferSchema.Value : CommonSchema.Value;
      OmitUnsupportedMetadata(document, schema, errors);
      // Each message from validation, warnings included, is recorded as fatal; the nearest element
      // with an RNoPart attribute, if any, names the part number in the text.
      document.Validate(schema, (sender, args) =>
      {  var part = (sender as XElement ?? (sender as XAttribute)?.Parent)?.AncestorsAndSelf().FirstOrDefault(e => e.Attribute("RNoPart") != null);
         errors.OnError("GAEB 3.1", ErrorType.Fatal, "Export nicht möglich{0}: {1} Bitte die Daten prüfen oder GAEB XML 3.2/3.3 wählen.",
            part == null
               ? ""
               : " bei Teil-OZ " + part.Attribute("RNoPart")?.Value,
            args.Message);
      });

      // The document is returned only if no step, the metadata removal and validation included,
      // recorded an error.
      return errors.IsSuccessful() ? document : null;
   }

      private static void OmitUnsupportedMetadata(XDocument document, XmlSchemaSet schema, AvaError errors)
   {  var unsupported = new HashSet<string>
      {  "Award/IndivAgrInfo", "AwardInfo/BoQID", "Bank/BIC", "Bank/IBAN",
         "MastAgrInfo/MastAgrNo", "MastAgrInfo/Descrip", "MastAgrInfo/AwardAgencyAdr", "MastAgrInfo/CostResponsible",
         "BoQInfo/CostType", "BoQInfo/QtyDetermInfo", "Description/SubmissionComment",
         "OutlTxt/Style", "DetailTxt/Style", "Item/CheckNote", "Item/QtyDeterm", "MarkupItem/CheckNote",
      };
      var omitted = new HashSet<string>();

      // The descendants are copied to a list first because elements are removed while iterating;
      // matching uses local names only, as parent/child pairs.
      foreach (var element in document.Descendants().ToList())
      {  var path = element.Parent?.Name.LocalName + "/" + element.Name.LocalName;
         if (unsupported.Contains(path))
         {  omitted.Add(path);
            element.Remove();
         }
      }
      // Bank elements left empty once the child paths are removed are removed as well.
      document.Descendants(Ns + "Bank").Where(e => !e.HasElements).Remove();

      // This pass only annotates each element with its schema type, which the attribute loop below
      // needs; its messages are ignored here because the final validation reports them.
      document.Validate(schema, (_, _) => { }, true);
      foreach (var element in document.Descendants())
      {  if (element.GetSchemaInfo()?.SchemaType is not XmlSchemaComplexType type)
            continue;
         // Only style, class, start and ID attributes are candidates, and each is removed only
         // where the element's complex type does not declare it.
         foreach (var attribute in element.Attributes().ToList())
         {  if (!attribute.IsNamespaceDeclaration && attribute.Name.LocalName is "style" or "class" or "start" or "ID"
               && !type.AttributeUses.Contains(new XmlQualifiedName(attribute.Name.LocalName, attribute.Name.NamespaceName)))
            {  omitted.Add(element.Name.LocalName + "/@" + attribute.Name.LocalName);
               attribute.Remove();
            }
         }
      }

      // The HashSet keeps one warning per distinct path, and Order sorts them so the messages come
      // out in a stable sequence.
      foreach (var path in omitted.Order())
         errors.OnError("GAEB 3.1", ErrorType.Warning, "Metadaten {0} werden nicht ausgegeben, da GAEB XML 3.1 sie nicht unterstützt.", path);
   }

   private static void ConvertTotals(XDocument document)
   {  foreach (var totals in document.Descendants(Ns + "Totals"))
      {
         // The explicit decimal conversions throw a FormatException if an element's content is not
         // a valid number.
         var net = totals.Element(Ns + "TotalNet");
         // TotalLSUM takes precedence over TotAfterDisc, which takes precedence over Total.
         var sum = totals.Element(Ns + "TotalLSUM") ?? totals.Element(Ns + "TotAfterDisc") ?? totals.Element(Ns + "Total");
         if (net != null && sum != null && (decimal)net == (decimal)sum)
            net.Remove();
         var vat = totals.Element(Ns + "VATAmount");
         var gross = totals.Element(Ns + "TotalGross");
         // VATAmount is dropped when it equals gross minus the sum: sum 100 and gross 119 drop a
         // VAT of 19, while a VAT of 18 stays.
         if (vat != null && gross != null && sum != null && (decimal)vat == (decimal)gross - (decimal)sum)
            vat.Remove();
      }
   }

   private static void ConvertText(XDocument document, bool offer)
   {  foreach (var item in document.Descendants(Ns + "li").Reverse().ToList())
         if (item.Elements().Any(e => e.Name == Ns + "ul" || e.Name == Ns + "ol"))
            item.ReplaceWith(Split(item, e => e.Name == Ns + "ul" || e.Name == Ns + "ol"));

      // Only Text directly under DetailTxt is split; each TextComplement then becomes a sibling
      // between Text fragments.
      foreach (var text in document.Descendants(Ns + "Text").Where(e => e.Parent?.Name == Ns + "DetailTxt").ToList())
         if (text.Descendants(Ns + "TextComplement").Any())
            text.ReplaceWith(Split(text, e => e.Name == Ns + "TextComplement"));

      // Offer phases drop the text of the detail text but keep its complements (the bidder's
      // entries), then remove Description elements left with no children.
      if (offer)
      {  document.Descendants(Ns + "DetailTxt").Elements(Ns + "Text").Remove();
         // Removing Text after the split keeps the complements, since they are no longer inside
         // it.
         document.Descendants(Ns + "Description").Where(e => !e.HasElements).Remove();
      }
      else
         foreach (var complement in document.Descendants(Ns + "TextComplement"))
         {  if (complement.Element(Ns + "ComplCaption") == null)
               complement.AddFirst(new XElement(Ns + "ComplCaption"));
            if (complement.Element(Ns + "ComplTail") == null)
               complement.Add(new XElement(Ns + "ComplTail"));
         }
   }

   /// <summary>
   /// Cuts wrapper into copies of itself around boundary elements, recursing into non-boundary
   /// children that contain one. For example, a Text holding
   /// &lt;p&gt;a&lt;TextComplement/&gt;b&lt;/p&gt; yields Text(p a), TextComplement, Text(p b). A
   /// wrapper with no nodes yields an empty list, and every fragment repeats the wrapper's
   /// attributes.
   /// </summary>
   private static List<XElement> Split(XElement wrapper, Func<XElement, bool> isBoundary)
   {  var fragments = new List<XElement>();
      var current = new XElement(wrapper.Name, wrapper.Attributes());
      foreach (var node in wrapper.Nodes())
      {
         if (node is not XElement child)
         {
            current.Add(node);
            continue;
         }

         var children = isBoundary(child)
            ? [new XElement(child)]
            : child.Descendants().Any(isBoundary) ? Split(child, isBoundary) : [new XElement(child)];
         foreach (var part in children)
         {
            if (isBoundary(part))
            {
               // Empty fragments are skipped, so a boundary at the start or end produces no empty
               // wrapper.
               if (current.Nodes().Any())
                  fragments.Add(current);
               fragments.Add(part);
               current = new XElement(wrapper.Name, wrapper.Attributes());
            }
            else
               current.Add(part);
         }
      }
      if (current.Nodes().Any())
         fragments.Add(current);

      return fragments;
   }

   /// <summary>
   /// Each Lazy builds its schema set once, on first use.
   /// </summary>
   private static readonly Lazy<XmlSchemaSet> CommonSchema = new(() => LoadSchema(false));
   private static readonly Lazy<XmlSchemaSet> OfferSchema = new(() => LoadSchema(true));

   private static XmlSchemaSet LoadSchema(bool offer)
   {  var schema = new XmlSchemaSet { XmlResolver = null };
      var assembly = typeof(GaebXml31Export).Assembly;
      foreach (var resource in new[] { "xml.xsd", "xmldsig-core-schema.xsd", offer ? "GAEB_DA_XML_84 3.1 2009-12.xsd" : "GAEB_DA_XML 3.1 2009-12.xsd" })
      {  using var stream = assembly.GetManifestResourceStream("LanbeVio.FileOperations.Dtr.Gaeb.Xml.Schemas31." + resource)!;
         // DTD processing is prohibited and the reader also resolves nothing externally.
         using var reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
         schema.Add(XmlSchema.Read(reader, null));
      }
      // Compile throws if the embedded schemas do not form a consistent set, so such a failure
      // surfaces on the first export using that schema.
      schema.Compile();
      return schema;
   }
}
