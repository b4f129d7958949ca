/*
 * Writes a GAEB XML document through XmlWriterNs, taking the same walker steps as Reader in
 * reverse: a step writes only when its ref value is non-null, and a required value that is null
 * gives a fatal error. One constructor writes to a named file with an indent option, and the other
 * takes a flag to omit the XML declaration. Element keeps its tag on stackElement during the call,
 * so Error messages carry a context prefix from GetContext. Numbers use "." as the decimal
 * separator with no grouping, and dates and times are written with fixed-width, zero-padded fields
 * in xs:date/xs:time form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.AvaXml;
using LanbeVio.Logics;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
    public class Writer : ReaderWriter, IDisposable
    {
        public XmlWriterNs xswr;
        /// <summary>
        /// Created on first use in DecimalType and then reused; its NumberDecimalDigits is changed
        /// on each "N" call.
        /// </summary>
        private NumberFormatInfo nfi;

        public Writer(string filename, bool bIndent, AvaError errorHandler) : base(errorHandler)
        {
            xswr = new XmlWriterNs(new GAEBTagNames(), filename, bIndent, errorHandler);
        }

        public Writer(bool omitxmldeclaration, AvaError errorHandler) : base(errorHandler)
        {
            xswr = new XmlWriterNs(new GAEBTagNames(), omitxmldeclaration, errorHandler);
        }

        public override bool IsReader() => false;

        protected override void Dispose(bool disposing)
        {
            // Setting xswr to null makes a second Dispose do nothing.
            if (disposing && xswr != null)
            {
                xswr.Dispose();
                xswr = null;
            }
        }

        public override void Error(string prefix, bool fatal, string msg, params object[] args)
        {
            string outstr = string.Format(msg, args);
            // The context prefix from GetContext shows which object and element was being written.
            Ae.OnError(prefix, fatal ? ErrorType.Fatal : ErrorType.Error, "{0}{1}", GetContext(), outstr);
        }

        public override void Enum<TYPE>(ref TYPE value, params EnumOptionInfo[] options)
        {
            Enum et = value as Enum;
            foreach (var eoi in options)
            {
                // The enum value is compared by Equals with each option; the first match writes
                // that option's tag name as text, and no match is fatal.
                if (et.Equals(eoi.en))
                {
                    xswr.NormalizedString(xswr.Tt.ToString(eoi.tag), Whitespace.WsReplace);
                    return;
                }
            }
            Error(typeof(TYPE).ToString(), true, "Enum ungültig {0}", value);
        }

        /// <summary>
        /// On writing, an element is present exactly when its value is non-null; the tag plays no
        /// part.
        /// </summary>
        public override bool TestElement<TYPE>(GAEBTag tag, ref TYPE value) => value != null;

        public override bool Element<TYPE>(GAEBTag tag, refFunc<TYPE> func, ref TYPE v, bool required = false)
        {
            // The tag is pushed before the null check, so the required-null error below has it in
            // its context; it is popped on both paths.
            stackElement.Push(tag);
            if (v != null)
            {
                xswr.BeginElement(tag);
                func.Invoke(ref v);
                xswr.EndElement(tag);
                stackElement.Pop();
                return true;
            }
            if (required)
            {
                Error(typeof(TYPE).ToString(), true, "Null nicht erlaubt");
            }
            stackElement.Pop();
            return v != null;
        }

        public override bool ElementListe<TYPE>(GAEBTag tag, refFunc<TYPE> func, ref List<TYPE> list, bool required = false)
        {
            // Each item is written with required true, so a null entry in the list is fatal. An
            // empty list writes nothing but still returns true; only a null list counts as
            // missing.
            if (list != null)
            {
                foreach (TYPE v in list)
                {
                    // A copy is needed because the foreach variable cannot be passed by ref.
                    TYPE value = v;
                    Element(tag, func, ref value, true);
                }
            }
            else if (required)
            {
                Error(typeof(TYPE).ToString(), true, "{0} - Leere Liste nicht erlaubt!", tag);
            }
            return list != null;
        }

        public override bool Attrib<TYPE>(GAEBTag tag, refFunc<TYPE> func, ref TYPE v, bool required = false)
        {
            if (v != null)
            {
                // Attribute tags go on the writer's own Tagstack, not stackElement, so they do not
                // show up in GetContext.
                xswr.Tagstack.Push(tag);
                xswr.Writer.WriteStartAttribute(xswr.Tt.ToString(tag));
                func.Invoke(ref v);
                xswr.Writer.WriteEndAttribute();
                xswr.Tagstack.Pop();
                return true;
            }
            if (required)
            {
                Error(typeof(TYPE).ToString(), true, "{0}: Leeres Attribut nicht erlaubt!", tag);
            }
            return false;
        }

        /// <summary>
        /// Writing has no pending elements to check, so both brackets do nothing.
        /// </summary>
        public override void ComplexType_Begin() { }
        public override void ComplexType_End() { }

        public override bool ChoiceList<TYPE>(bool required, ref List<TYPE> list, params ListOptionInfo[] cases)
        {
            if (list != null)
            {
                foreach (object o in list)
                {
                    bool matched = false;
                    foreach (var loi in cases)
                    {
                        // A fresh case item supplies only a runtime type; IsInstanceOfType also
                        // accepts items of derived types. An item no case fits gives a non-fatal
                        // error and is skipped.
                        object caseItem = loi.CreateItem();
                        if (caseItem.GetType().IsInstanceOfType(o))
                        {
                            matched = true;
                            loi.Exec(this, o);
                        }
                    }
                    if (!matched)
                    {
                        Error(typeof(TYPE).ToString(), false, "ChoiceList: Type {0} nicht erlaubt!", o.GetType());
                    }
                }
            }
            else if (required)
            {
                Error(typeof(TYPE).ToString(), true, "{0} Leere Liste nicht erlaubt!", GetTagsChoiceList(cases));
            }
            return list != null;
        }

        public override bool VerbundListe<TYPE>(bool required, ref List<TYPE> list, fnSubObjekt<TYPE> action, params GAEBTag[] tokens)
        {
            if (list != null)
            {
                foreach (TYPE v in list)
                {
                    // Each item is written by action through a copy, since the foreach variable
                    // cannot be passed by ref; action's return value is ignored.
                    TYPE value = v;
                    action.Invoke(ref value);
                }
            }
            else if (required)
            {
                Error(typeof(TYPE).ToString(), true, "{0} - Leere Liste nicht erlaubt!", GetTags(tokens));
            }
            return list != null;
        }

        public override bool StartDocument(GAEBTag tag, ref string ns)
        {
            xswr.StartDocument();
            // The namespace given by the caller goes on the root element; this method always
            // returns true.
            xswr.BeginElement(tag, ns);
            return true;
        }

        public override void EndDocument(GAEBTag tag)
        {
            // The root is closed before the document ends.
            xswr.EndElement(tag);
            xswr.EndDocument();
        }

        public override void Create<TYPE>(ref TYPE v)
        {
            // Objects to write must already exist, so this only checks for null.
            if (v == null)
            {
                Error(typeof(TYPE).ToString(), true, "Null nicht erlaubt!");
            }
        }

        public override void CreateSimple<TYPE>(ref TYPE v)
        {
            if (v == null)
            {
                Error(typeof(TYPE).ToString(), true, "Null nicht erlaubt!");
            }
        }

        public override void TestedType<TYPE>(ref TYPE value, refFunc<TYPE> act, testFunc<TYPE> test)
        {
            // The value is validated before it is written, so a failed test is reported before any
            // output for it.
            test.Invoke(value);
            act.Invoke(ref value);
        }

        /// <summary>
        /// maxlen is not checked on writing; only Reader.StringType enforces it.
        /// </summary>
        public override void StringType(ref string s, int maxlen) => xswr.XsString(s);
        /// <summary>
        /// Element calls its callback only for a non-null value, so .Value holds here when reached
        /// that way.
        /// </summary>
        public override void IntegerType(ref int? i) => xswr.XsString(i.Value.ToString());
        public override void PositiveIntegerType(ref uint? i) => xswr.XsString(i.Value.ToString());
        public override void NonNegativeIntegerType(ref uint? i) => xswr.XsString(i.Value.ToString());

        public override void DecimalType(ref decimal? d, int stellen, int nachkomma)
        {
            if (nfi == null)
            {
                nfi = new NumberFormatInfo
                {
                    NumberDecimalSeparator = ".",
                    NumberGroupSeparator = ""
                };
            }
            // A null decimal writes nothing.
            if (!d.HasValue) return;
            // With stellen 0 the "G" format keeps the decimal's own scale, so 12.50 is written as
            // "12.50"; otherwise "N" uses nachkomma places without grouping, so 1234.5 with
            // nachkomma 2 becomes "1234.50".
            if (stellen == 0)
            {
                xswr.XsString(d.Value.ToString("G", nfi));
            }
            else
            {
                nfi.NumberDecimalDigits = nachkomma;
                xswr.XsString(d.Value.ToString("N", nfi));
            }
        }

        public override void YearMonthType(ref YearMonth dt) => xswr.XsString($"{dt.dt.Year:D4}-{dt.dt.Month:D2}");
        public override void DateType(ref Date d) => xswr.XsString($"{d.dt.Year:D4}-{d.dt.Month:D2}-{d.dt.Day:D2}");
        public override void TimeType(ref Time t) => xswr.XsString($"{t.dt.Hour:D2}:{t.dt.Minute:D2}:{t.dt.Second:D2}");
        /// <summary>
        /// Base64 text contains no characters that XML must escape, so it can be written raw.
        /// </summary>
        public override void Base64Binary(ref byte[] buffer) => xswr.Writer.WriteRaw(Convert.ToBase64String(buffer));
    }
}
