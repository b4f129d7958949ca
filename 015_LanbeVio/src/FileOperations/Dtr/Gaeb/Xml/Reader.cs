/*
 * Reads a GAEB XML document by carrying out the shared ReaderWriter walk on top of an XsdReaderNs
 * cursor, so the same schema-driven walker code that writes a document can also fill objects from
 * one. Each Element or Attrib call asks the cursor to open the named tag, and only when it is
 * present runs the supplied callback to read the content into the ref value, then closes it again.
 * List methods repeat that step until the current tag stops matching, and ComplexType_Begin/End
 * bracket a type's children so leftovers get reported. Tag names pass through the cursor's tag
 * table Tt in both directions, and all problems go to the shared AvaError.
 */
using System;
using System.Collections.Generic;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.AvaXml;
using LanbeVio.Logics;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
    public class Reader : ReaderWriter
    {
        /// <summary>
        /// Cursor that every read method consumes from, so calls must follow the order of the
        /// document's elements and attributes.
        /// </summary>
        public XsdReaderNs xsrd;

        public Reader(AvaError errorHandler) : base(errorHandler)
        {
            // The same errorHandler goes to the cursor and to the base class, so cursor errors and
            // this class's errors reach one sink.
            xsrd = new XsdReaderNs(new GAEBTagNames(), new XmlDomReader(), errorHandler);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the cursor is released here; the class holds nothing else that needs
                // disposal.
                xsrd?.Dispose();
            }
        }

        public override void Error(string prefix, bool fatal, string msg, params object[] args)
        {
            // Unlike Writer.Error, no GetContext prefix is added, since this class never pushes
            // onto stackElement or stackObjekt; the message is formatted once and passed on as a
            // single string.
            string outstr = string.Format(msg, args);
            Ae.OnError(prefix, fatal ? ErrorType.Fatal : ErrorType.Error, outstr);
        }

        public override bool IsReader() => true;

        public override void Enum<TYPE>(ref TYPE value, params EnumOptionInfo[] options)
        {
            // The text is mapped through the tag table to a GAEBTag and compared with each
            // option's tag; the first match wins, and with no match a fatal error is raised and
            // value keeps what it had.
            string str = xsrd.NormalizedString(Whitespace.WsReplace);
            GAEBTag tag = (GAEBTag)xsrd.Tt.FromString(str);
            foreach (var eoi in options)
            {
                if (tag == eoi.tag)
                {
                    // The detour through object is needed because a plain Enum cannot be cast
                    // straight to the generic TYPE.
                    value = (TYPE)(object)eoi.en;
                    return;
                }
            }
            Error(typeof(TYPE).ToString(), true, "Aufzählung {0} ungültig!", str);
        }

        public override bool TestElement<TYPE>(GAEBTag tag, ref TYPE value)
        {
            // Only checks whether the current element has this tag's name; value is neither read
            // nor changed.
            return xsrd.TestElement(xsrd.Tt.ToString(tag));
        }

        public override bool Element<TYPE>(GAEBTag tag, refFunc<TYPE> func, ref TYPE v, bool required = false)
        {
            // The callback and Element_End run only after a successful begin, which keeps begin
            // and end calls balanced on the cursor.
            bool ok = xsrd.Element_Begin(xsrd.Tt.ToString(tag), required);
            if (ok)
            {
                func.Invoke(ref v);
                xsrd.Element_End(null);
            }
            return ok;
        }

        public override bool ElementListe<TYPE>(GAEBTag tag, refFunc<TYPE> func, ref List<TYPE> list, bool required = false)
        {
            // list is reset first, so an absent element leaves null rather than an old list.
            // required holds only for the first item: three consecutive matching elements give
            // three items, and the fourth Element call returns false without an error.
            list = null;
            TYPE v = default;
            while (Element(tag, func, ref v, required))
            {
                required = false;
                if (list == null)
                {
                    list = new List<TYPE>();
                }
                list.Add(v);
            }
            return list != null;
        }

        /// <summary>
        /// Maps the cursor's current element name to a GAEBTag; ComplexType_End and ChoiceList read
        /// GAEBTag.unknown as "no element left".
        /// </summary>
        public GAEBTag GetTag() => (GAEBTag)xsrd.Tt.FromString(xsrd.ElementName());

        public override bool Attrib<TYPE>(GAEBTag tag, refFunc<TYPE> func, ref TYPE v, bool required = false)
        {
            // Same begin/invoke/end pattern as Element, applied to an attribute of the open
            // element.
            bool ok = xsrd.Attrib_Begin(xsrd.Tt.ToString(tag), required);
            if (ok)
            {
                func.Invoke(ref v);
                xsrd.Attrib_End();
            }
            return ok;
        }

        public override void ComplexType_Begin() => xsrd.ComplexType_Begin(false);

        /// <summary>
        /// Any element still pending at the end of a complex type was not consumed by the walker,
        /// so it is reported as unexpected, but only as a non-fatal error. At the end no element is
        /// left, which reads as unknown.
        /// </summary>
        public override void ComplexType_End()
        {
            var tag = GetTag();
            if (tag != GAEBTag.unknown) Error(tag.ToString(), false, "Tag unerwartet!", tag);
            xsrd.ComplexType_End();
        }

        public override bool ChoiceList<TYPE>(bool required, ref List<TYPE> list, params ListOptionInfo[] cases)
        {
            // Peeks at the current tag, reads one item for the first case with that tag, and loops
            // while a case matched. With cases A and B and the sequence A B A C, three items are
            // added and the loop stops at C. The list is not reset, so items are appended to any
            // list passed in.
            bool weiter;
            do
            {
                weiter = false;
                var tag = GetTag();
                foreach (var loi in cases)
                {
                    if (loi.tag == tag)
                    {
                        // A fresh item comes from the case, and Exec reads it, for
                        // ListOptionInfoElement through Element with the case's tag.
                        object o = loi.CreateItem();
                        o = loi.Exec(this, o);
                        if (list == null)
                        {
                            list = new List<TYPE>();
                        }
                        list.Add((TYPE)o);
                        weiter = true;
                        break;
                    }
                }
            }
            while (weiter);

            if (required && list == null)
            {
                // An empty required list is only a warning here, not an error.
                Ae.OnError(typeof(TYPE).ToString(), ErrorType.Warning, "Liste darf nicht leer sein!");
            }
            return list != null;
        }

        public override bool VerbundListe<TYPE>(bool required, ref List<TYPE> list, fnSubObjekt<TYPE> action, params GAEBTag[] tokens)
        {
            while (true)
            {
                // Each round starts from default, and action reports through its return value
                // whether it read another item; tokens are used only to name the tags in the
                // warning.
                TYPE t = default;
                if (!action.Invoke(ref t)) break;
                if (list == null)
                {
                    list = new List<TYPE>();
                }
                list.Add(t);
            }

            if (required && list == null)
            {
                Ae.OnError(typeof(TYPE).ToString(), ErrorType.Warning, "Liste darf nicht leer sein!", GetTags(tokens));
            }
            return list != null;
        }

        public override bool StartDocument(GAEBTag tag, ref string ns)
        {
            // The root is opened as required and its namespace is handed back through ns before
            // the name check, so ns is set even when the root turns out to be wrong.
            xsrd.Element_Begin(xsrd.Tt.ToString(tag), true);
            ns = xsrd.Namespace();
            // A root element with a different name is fatal, and the method returns false.
            if (xsrd.Reader.ElementName() != xsrd.Tt.ToString(tag))
            {
                Ae.OnError("Root", ErrorType.Fatal, "Datei hat keine GAEB Struktur!");
                return false;
            }
            return true;
        }

        public override void EndDocument(GAEBTag tag)
        {
            // Closes the root element by the name the caller expects.
            xsrd.Element_End(xsrd.Tt.ToString(tag));
        }

        /// <summary>
        /// On reading, a new object is allocated that the following callbacks fill in.
        /// </summary>
        public override void Create<TYPE>(ref TYPE v) => v = new TYPE();

        /// <summary>
        /// Simple values are assigned by their read method, so nothing needs to be created first.
        /// </summary>
        public override void CreateSimple<TYPE>(ref TYPE v) { }

        public override void TestedType<TYPE>(ref TYPE value, refFunc<TYPE> act, testFunc<TYPE> test)
        {
            // The value is read first and validated afterwards; Writer.TestedType runs these in
            // the opposite order.
            act.Invoke(ref value);
            test.Invoke(value);
        }

        public override void StringType(ref string s, int maxlen)
        {
            // A missing string becomes "". maxlen 0 means no limit; with maxlen 3, "abcd" gives a
            // non-fatal error and s stays "abcd".
            s = xsrd.String() ?? "";
            if (maxlen > 0 && s.Length > maxlen)
            {
                Error("StringType", false, "String {0} darf nur {1} Zeichen haben!", s, maxlen);
            }
        }

        public override void IntegerType(ref int? i) => i = xsrd.Integer();

        public override void PositiveIntegerType(ref uint? i)
        {
            // Zero is rejected here, while NonNegativeIntegerType below accepts it.
            int n = xsrd.Integer();
            if (n <= 0)
            {
                Error("PositiveIntegerType", true, "Ungültiger Wert {0}!", n);
            }
            i = (uint)n;
        }

        public override void NonNegativeIntegerType(ref uint? i)
        {
            int n = xsrd.Integer();
            if (n < 0)
            {
                Error("NonNegativeIntegerType", true, "Ungültiger Wert {0}!", n);
            }
            i = (uint)n;
        }

        public override void DecimalType(ref decimal? d, int stellen, int nachkomma)
        {
            // stellen and nachkomma shape output only in Writer.DecimalType; here the number is
            // taken as written and converted by ConvertUtils.
            string s = xsrd.NormalizedString(Whitespace.WsReplace);
            d = ConvertUtils.StringToDecimalInternal(s, null);
        }

        public override void YearMonthType(ref YearMonth dt)
        {
            string s = xsrd.TextContent(Whitespace.WsReplace);
            try
            {
                // DateTime.Parse follows the current culture; a SystemException such as a format
                // error is reported as a non-fatal Error, and dt keeps its earlier value.
                dt.dt = DateTime.Parse(s);
            }
            catch (SystemException)
            {
                Ae.OnError("YearMonthType", ErrorType.Error, "Ungültiger Wert {0}!", s);
            }
        }

        public override void DateType(ref Date d)
        {
            string s = xsrd.TextContent(Whitespace.WsReplace);
            try
            {
                // Same parse-and-report pattern as YearMonthType, for a full date.
                d.dt = DateTime.Parse(s);
            }
            catch (SystemException)
            {
                Ae.OnError("DateType", ErrorType.Error, "Ungültiger Wert {0}!", s);
            }
        }

        public override void TimeType(ref Time t)
        {
            string s = xsrd.TextContent(Whitespace.WsReplace);
            try
            {
                // Same parse-and-report pattern, for a time of day.
                t.dt = DateTime.Parse(s);
            }
            catch (SystemException)
            {
                Ae.OnError("TimeType", ErrorType.Error, "Ungültiger Wert {0}!", s);
            }
        }

        public override void Base64Binary(ref byte[] buffer)
        {
            string s = xsrd.TextContent(Whitespace.WsReplace);
            // No try/catch here, so an exception from a malformed value goes on to the caller
            // instead of being reported through Ae.
            buffer = Convert.FromBase64String(s);
        }
    }
}
