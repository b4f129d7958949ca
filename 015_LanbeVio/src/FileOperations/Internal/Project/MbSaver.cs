/*
 * Writes a Mengenberechnung (the `bfw` field) to an XML document. Run opens the document and a
 * root element tagged with a version, then walks the lines in enumeration order. It picks a writer
 * method for each line by its LType, or by runtime type for Hilfsberechnung lines. It then appends
 * the global line-numbering settings and closes the root element and the document. Instance
 * helpers write through the base writer, while the static `...Content` methods take an explicit
 * XmlWriter, and Run passes GetWriter() to them.
 */
namespace LanbeVio.FileOperations.Internal.Project;

using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Mb;
using System.Xml;
using System.Xml.Serialization;

public class MbSaver : XmlSaver
    {
        /// <summary>
        /// The calculation whose lines Run enumerates; set once by the constructor.
        /// </summary>
        private Mengenberechnung bfw;

        public MbSaver(Mengenberechnung mb, string path)
            : base(path)
        {
            bfw = mb;
        }

        public void Run()
            {

                WriteStartDocument();

                // Opens the root element that the WriteEndElement just before WriteEndDocument
                // closes, so every line element and the two settings end up nested inside it.
                WriteStartElementWithProgramVersion("SYDANIX-AVA-Mengenberechnung", "Version", "1.5");

                foreach (MbLine line in bfw)
                {
                    // Each kind is chosen by LType and then cast with `as`; if a line's runtime
                    // type does not match its LType, the cast yields null and the line is skipped
                    // without an error.
                    if (line.LType == MbLineType.Position)
                        {
                            MblPosition? mblpos = line as MblPosition;

                            // Positions whose GetPosRef(true) returns null are left out of the
                            // file entirely.
                            if (mblpos != null)
                                if (mblpos.GetPosRef(true) != null)
                                    WriteMbPosition(mblpos);
                        }
                    if (line.LType == MbLineType.Titel)
                        {
                            MblTitel? mblTitel = line as MblTitel;
                            if (mblTitel != null) WriteMbTitel(mblTitel);
                        }
                    if (line.LType == MbLineType.Kommentar)
                        {
                            MblKommentar? mblKommentar = line as MblKommentar;
                            if (mblKommentar != null) WriteMblKommentar("Kommentar", GetWriter(), mblKommentar);
                        }
                    if (line.LType == MbLineType.Element)
                        {
                            MblElementFormel? mblElement = line as MblElementFormel;
                            if (mblElement != null) WriteMblElementFormel(GetWriter(), mblElement);
                        }
                    if (line.LType == MbLineType.Formel)
                        {
                            MblFormel? mblFormel = line as MblFormel;

                            if (mblFormel != null)
                                {
                                    // Free formulas go to WriteMblFormelFrei, which writes its own
                                    // FormelFrei element. Other formulas are wrapped in a Formel
                                    // element here, because WriteMblFormelContent writes only
                                    // child elements.
                                    if (mblFormel.IsFreieFormel)
                                        WriteMblFormelFrei(GetWriter(), mblFormel);
                                    else
                                        {
                                            WriteStartElement("Formel");

                                            WriteMblFormelContent(GetWriter(), mblFormel);
                                        
                                            WriteEndElement();
                                        }
                                }

                        
                        }
                    // Unlike the other kinds, Hilfsberechnung is matched by runtime type alone,
                    // not by LType, and this test runs for every line.
                    MblHilfsberechnung? mbHilfsbrechnung = line as MblHilfsberechnung;
                    if (mbHilfsbrechnung != null)
                        {
                            WriteStartElement("Hilfsberechnung");

                            WriteMblHilfsberechnungContent(GetWriter(), mbHilfsbrechnung);

                            WriteEndElement();
                        }
                    if (line.LType == MbLineType.Zwischensumme)
                        {
                            MblZwischensumme? mblZwischensumme = line as MblZwischensumme;
                            if (mblZwischensumme != null) WriteMblZwischensumme("Zwischensumme", GetWriter(), mblZwischensumme);
                        }
                }


                // Written after all lines but still inside the root element, so a reader meets
                // them only at the end.
                WriteInt("LineStart", Globals.MbLineStart);
                WriteInt("LineJump", Globals.MbLineJump);


                WriteEndElement();

                WriteEndDocument();
            }

        /// <summary>
        /// Wraps the shared position content in a Position element on the instance writer.
        /// </summary>
        private void WriteMbPosition(MblPosition mblPos)
        {
            WriteStartElement("Position");

            WriteMblPositionContent(GetWriter(), mblPos);
            
            WriteEndElement();
        }

        /// <summary>
        /// Uses the `true` overloads of the position getters. If the position reference is null,
        /// `?.` passes a null PosIndex to WriteString.
        /// </summary>
        public static void WriteMblPositionContent(XmlWriter writer, MblPosition mblPos)
        {
            WriteInt(writer, "LineNumber", mblPos.LineNumber);
            WriteString(writer, "PosRef", mblPos.GetPosRef(true)?.PosIndex);
            WriteString(writer, "Akz", mblPos.GetAkz(true));
            WriteString(writer, "Lz", mblPos.GetLz(true));
            WriteInt(writer, "Tsr", mblPos.GetTsrNumber(true));
            WriteDecimal(writer, "PosResult", mblPos.GetResult(true));
            WriteString(writer, "Variable", mblPos.GetVar(true));
            WriteString(writer, "ImportedPositionIndex", mblPos.ImportedPositionIndex);
        }

        /// <summary>
        /// Titles have no static Content variant and write straight through the instance writer.
        /// </summary>
        private void WriteMbTitel(MblTitel mblTitel)
        {
            WriteStartElement("Titel");

            WriteInt("LineNumber", mblTitel.LineNumber);
            WriteString("TitleNumber", mblTitel.TitleNumber);
            WriteString("Title", mblTitel.Title);
            WriteBool("Collapsed", mblTitel.Collapsed);

            WriteEndElement();
        }

        /// <summary>
        /// The caller supplies the element name; Run passes "Kommentar".
        /// </summary>
        public static void WriteMblKommentar(string name, XmlWriter writer, MblKommentar mblKommentar)
        {
            writer.WriteStartElement(name);
            WriteMblKommentarContent(writer, mblKommentar);
            writer.WriteEndElement();
        }

        public static void WriteMblKommentarContent(XmlWriter writer, MblKommentar mblKommentar)
        {
            WriteInt(writer, "LineNumber", mblKommentar.LineNumber);
            WriteMultilineString(writer, "Comment", mblKommentar.Comment);
            WriteEnum<MblKommentar.KommentarType>(writer, "KType", mblKommentar.KType);
            // The `true` argument to WriteImage is passed through as given.
            WriteImage(writer, "Ia", mblKommentar.Ia, true);

        }

        /// <summary>
        /// The Formula element carries the formula number as an attribute. Its body is serialized
        /// by an XmlSerializer built for the type of a fresh object from
        /// Formel.CreateFormel(Nummer), not from Formula.GetType(). If Formula is null, no Formula
        /// element is written, but the result, variable and comment still are.
        /// </summary>
        public static void WriteMblFormelContent(XmlWriter writer, MblFormel mblFormel)
        {
            WriteInt(writer, "LineNumber", mblFormel.LineNumber);

            if (mblFormel.Formula != null)
                {
                    writer.WriteStartElement("Formula");

                    writer.WriteAttributeString("formulaNummer", mblFormel.Formula.Nummer.ToString());

                    // A new XmlSerializer is constructed on every call for the type that
                    // CreateFormel returns for this number.
                    XmlSerializer xmSerializer = new XmlSerializer(Formel.CreateFormel(mblFormel.Formula.Nummer).GetType());

                    xmSerializer.Serialize(writer, mblFormel.Formula);

                    writer.WriteEndElement();
                }
            
            WriteDecimal(writer, ("FormulaResult"), mblFormel.FormulaResult);

            
            
            WriteString(writer, "Variable", mblFormel.GetVar(true));

            WriteMultilineString(writer, "Comment", mblFormel.Comment);
        }

        /// <summary>
        /// Mirrors WriteMblFormelContent element for element, so both kinds share one layout inside
        /// their wrapper elements.
        /// </summary>
        public static void WriteMblHilfsberechnungContent(XmlWriter writer, MblHilfsberechnung mblHilfsberechnung)
        {
            WriteInt(writer, "LineNumber", mblHilfsberechnung.LineNumber);

            if (mblHilfsberechnung.Formula != null)
            {
                writer.WriteStartElement("Formula");

                writer.WriteAttributeString("formulaNummer", mblHilfsberechnung.Formula.Nummer.ToString());

                XmlSerializer xmSerializer = new XmlSerializer(Formel.CreateFormel(mblHilfsberechnung.Formula.Nummer).GetType());

                xmSerializer.Serialize(writer, mblHilfsberechnung.Formula);

                writer.WriteEndElement();
            }

            WriteDecimal(writer, ("FormulaResult"), mblHilfsberechnung.FormulaResult);



            WriteString(writer, "Variable", mblHilfsberechnung.GetVar(true));

            WriteMultilineString(writer, "Comment", mblHilfsberechnung.Comment);
        }

        /// <summary>
        /// A free formula stores its text in FormulaContent instead of a serialized Formula object,
        /// and wraps itself in FormelFrei.
        /// </summary>
        public static void WriteMblFormelFrei(XmlWriter writer, MblFormel mblFormelFrei)
        {
            writer.WriteStartElement(("FormelFrei"));

            WriteInt(writer, "LineNumber", mblFormelFrei.LineNumber);
            WriteString(writer, "FormulaContent", mblFormelFrei.FormulaContent);
            WriteDecimal(writer, ("FormulaResult"), mblFormelFrei.FormulaResult);
            WriteString(writer, "Variable", mblFormelFrei.GetVar(true));
            // Comment is written with WriteString here, not WriteMultilineString as in the
            // non-free formula.
            WriteString(writer, "Comment", mblFormelFrei.Comment);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the same scalar fields as a free formula, plus optional element references and
        /// mass-code components, all inside one ElementFormel element.
        /// </summary>
        public static void WriteMblElementFormel(XmlWriter writer, MblElementFormel mblElementFormel)
        {
            writer.WriteStartElement("ElementFormel");

            WriteInt(writer, "LineNumber", mblElementFormel.LineNumber);
            
            WriteString(writer, "FormulaContent", mblElementFormel.FormulaContent);
            WriteDecimal(writer, ("FormulaResult"), mblElementFormel.FormulaResult);
            WriteString(writer, "Variable", mblElementFormel.GetVar(true));
            WriteString(writer, "Comment", mblElementFormel.Comment);

            // Each reference is stored only by its Index string, and only when it is set.
            if (mblElementFormel.RefElement != null)
                WriteString(writer, "RefElement", mblElementFormel.RefElement.Index);

            if (mblElementFormel.RefElementPosition != null)
                WriteString(writer, "ReferenceEp", mblElementFormel.RefElementPosition.Index);
           
            MassenCodeComponentCollection? mcValues = mblElementFormel.McValues;


            // Components are written only when there are at least two. For example, Count 1 gives
            // no Components element, while Count 3 with one "Ergebnis" entry gives a Components
            // element holding two Component children.
            if (mcValues != null && mcValues.Count > 1)
                {
                    writer.WriteStartElement("Components");

                    foreach (MassenCodeComponent component in mblElementFormel.McValues)
                        {
                            // The entry whose Reference is "Ergebnis" is never written as a
                            // component; only the other entries are.
                            if (component.Reference == "Ergebnis")
                                continue;

                            writer.WriteStartElement("Component");
                            WriteString(writer, "Reference", component.Reference);
                            WriteDecimal(writer, "Result", component.Result);
                            writer.WriteEndElement();
                        }

                    writer.WriteEndElement();
                }

            writer.WriteEndElement();
        }

        /// <summary>
        /// The element name comes from the caller; Run uses "Zwischensumme", and the content itself
        /// is written by WriteMblZwischensummeContent.
        /// </summary>
        public static void WriteMblZwischensumme(string name, XmlWriter writer, MblZwischensumme mblZwischensumme)
        {
            

            writer.WriteStartElement(name);

            WriteMblZwischensummeContent(writer, mblZwischensumme);

            writer.WriteEndElement();
        }

        public static void WriteMblZwischensummeContent(XmlWriter writer, MblZwischensumme mblZwischensumme)
        {
            WriteInt(writer, "LineNumber", mblZwischensumme.LineNumber);
            WriteString(writer, "Title", mblZwischensumme.Title);
            // The subtotal stores its result as ErgebnisResult, unlike the FormulaResult element
            // used by the formula kinds.
            WriteDecimal(writer, "ErgebnisResult", mblZwischensumme.ErgebnisResult);
            WriteString(writer, "Variable", mblZwischensumme.GetVar(true));
        }
    }
