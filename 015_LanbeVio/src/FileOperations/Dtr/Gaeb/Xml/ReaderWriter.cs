/*
 * Sets the contract that Reader and Writer both fill, so one schema walker can move GAEB data in
 * either direction: each abstract method is a step (element, attribute, list, choice, simple type)
 * that either reads into its ref argument or writes from it. The base class also holds the shared
 * state, an AvaError sink and two tag stacks that GetContext turns into a message prefix. Nested
 * helper types describe enum mappings, the item cases of a choice list, and single-choice groups.
 * A choice group is used in order: InitChoice, a chain of Option/OptionList calls, then DoChoice
 * for the 1-based index of the option found, or 0.
 */
using System;
using System.Collections.Generic;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
    public abstract class ReaderWriter : IDisposable
    {
        public AvaError Ae;
        /// <summary>
        /// Writer.Element pushes and pops each element's tag here; GetContext reads the top of this
        /// stack and of stackObjekt.
        /// </summary>
        public Stack<GAEBTag> stackElement;
        public Stack<GAEBTag> stackObjekt;

        public abstract bool IsReader();
        public abstract void Error(string prefix, bool fatal, string msg, params object[] args);
        public abstract void Create<TYPE>(ref TYPE v) where TYPE : new();
        public abstract void CreateSimple<TYPE>(ref TYPE v);
        public abstract void TestedType<TYPE>(ref TYPE value, refFunc<TYPE> act, testFunc<TYPE> test);
        public abstract void StringType(ref string s, int maxlen = 0);
        public abstract void IntegerType(ref int? i);
        public abstract void PositiveIntegerType(ref uint? i);
        public abstract void NonNegativeIntegerType(ref uint? i);
        public abstract void DecimalType(ref decimal? d, int stellen = 0, int nachkomma = 0);
        public abstract void YearMonthType(ref YearMonth dt);
        public abstract void DateType(ref Date d);
        public abstract void TimeType(ref Time t);
        public abstract void Base64Binary(ref byte[] buffer);
        public abstract void Enum<TYPE>(ref TYPE value, params EnumOptionInfo[] options);

        public abstract bool TestElement<TYPE>(GAEBTag tag, ref TYPE value);
        public abstract bool Element<TYPE>(GAEBTag tag, refFunc<TYPE> func, ref TYPE v, bool required = false);
        public abstract bool ElementListe<TYPE>(GAEBTag tag, refFunc<TYPE> func, ref List<TYPE> list, bool required = false);

        public abstract bool Attrib<TYPE>(GAEBTag tag, refFunc<TYPE> func, ref TYPE v, bool required = false);

        public abstract void ComplexType_Begin();
        public abstract void ComplexType_End();
        public abstract bool ChoiceList<TYPE>(bool required, ref List<TYPE> list, params ListOptionInfo[] cases);
        public abstract bool VerbundListe<TYPE>(bool required, ref List<TYPE> list, fnSubObjekt<TYPE> action, params GAEBTag[] tokens) where TYPE : new();

        public abstract bool StartDocument(GAEBTag tag, ref string ns);
        public abstract void EndDocument(GAEBTag tag);

        /// <summary>
        /// Both stacks are created up front, so GetContext can test Count without null checks.
        /// </summary>
        protected ReaderWriter(AvaError ae)
        {
            Ae = ae;
            stackElement = new Stack<GAEBTag>();
            stackObjekt = new Stack<GAEBTag>();
        }

        public void Dispose()
        {
            // Standard dispose pattern: subclasses override Dispose(bool) to release their XML
            // cursor or writer.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public string GetContext()
        {
            // Builds a prefix from the stack tops: object Foo and element Bar give "Foo.Bar: ",
            // only element Bar gives "Bar: ", and two empty stacks give "".
            string s = "";
            if (stackObjekt.Count > 0)
            {
                s += stackObjekt.Peek().ToString();
            }
            if (stackElement.Count > 0)
            {
                if (s.Length > 0)
                {
                    s += ".";
                }
                s += stackElement.Peek().ToString();
            }
            if (s.Length > 0)
            {
                s += ": ";
            }
            return s;
        }

        protected static string GetTagsChoiceList(ListOptionInfo[] cases)
        {
            // Starting from null marks the first item, so no separator comes before it: tags A and
            // B give "A|B", and an empty array gives null.
            string s = null;
            foreach (var loi in cases)
            {
                if (s != null) s += "|";
                s += loi.tag.ToString();
            }
            return s;
        }

        protected static string GetTags(GAEBTag[] tokens)
        {
            // Same joining as GetTagsChoiceList, for raw tags.
            string s = null;
            foreach (var loi in tokens)
            {
                if (s != null) s += "|";
                s += loi.ToString();
            }
            return s;
        }

        public static EnumOptionInfo EnumOption(GAEBTag tag1, Enum en1)
        {
            // Reader uses the pair to map a tag to this enum value, Writer to map the value back
            // to the tag's text.
            return new EnumOptionInfo { tag = tag1, en = en1 };
        }

        public static ListOptionInfoElement<TYPE> ListOptionElement<TYPE>(GAEBTag tg, refFunc<TYPE> fn) where TYPE : new()
        {
            return new ListOptionInfoElement<TYPE>(tg, fn);
        }

        public class EnumOptionInfo
        {
            public GAEBTag tag;
            public Enum en;
        }

        public class ListOptionInfo
        {
            public GAEBTag tag;
            /// <summary>
            /// Subclasses must override Exec; the base version always throws.
            /// </summary>
            public virtual object Exec(ReaderWriter rw, object o)
            {
                throw new NotSupportedException("ListOptionInfo.Exec");
            }
            public virtual object CreateItem()
            {
                return null;
            }
        }

        /// <summary>
        /// The new() constraint lets CreateItem make a fresh item: Reader fills it, and Writer uses
        /// only its runtime type to pick a case for each list entry.
        /// </summary>
        public class ListOptionInfoElement<TYPE> : ListOptionInfo where TYPE : new()
        {
            protected refFunc<TYPE> func;

            public ListOptionInfoElement(GAEBTag tg, refFunc<TYPE> fn)
            {
                tag = tg;
                func = fn;
            }

            public override object Exec(ReaderWriter rw, object o)
            {
                TYPE p = (TYPE)o;
                // The item is returned rather than o, because reading may put a new object into p.
                rw.Element(tag, func, ref p);
                return p;
            }

            public override object CreateItem()
            {
                return new TYPE();
            }
        }

        /// <summary>
        /// index counts options in chain order starting at 1, and found keeps the index of the
        /// first option present; once found is set, later options are not tried. _tag holds the
        /// last option's tag for DoChoice's message.
        /// </summary>
        public class ChoiceOptionInfo
        {
            protected ReaderWriter rdwr;
            protected int index;
            public int found;
            public bool required;
            internal string _tag;

            public ChoiceOptionInfo(ReaderWriter rw, bool req)
            {
                rdwr = rw;
                required = req;
                _tag = "";
            }

            public ChoiceOptionInfo Option<TYPE>(GAEBTag tag, refFunc<TYPE> func, ref TYPE value)
            {
                _tag = tag.ToString();
                // Example: with three options and only the second present, index runs 1, 2, 3,
                // found becomes 2, and the third is never read or written.
                index++;
                if (found == 0)
                {
                    // Each option passes required false, since a missing option is normal in a
                    // choice; whether one is needed is checked once in DoChoice.
                    if (rdwr.Element(tag, func, ref value, false))
                    {
                        found = index;
                    }
                }
                return this;
            }

            public ChoiceOptionInfo OptionList<TYPE>(GAEBTag tag, refFunc<TYPE> func, ref List<TYPE> list)
            {
                _tag = tag.ToString();
                index++;
                if (found == 0)
                {
                    if (rdwr.ElementListe(tag, func, ref list, false))
                    {
                        found = index;
                    }
                }
                return this;
            }
        }

        /// <summary>
        /// fnSubObjekt returns whether it handled one more item, which ends Reader.VerbundListe's
        /// loop.
        /// </summary>
        public delegate bool fnSubObjekt<TYPE>(ref TYPE t);
        public delegate void refFunc<TYPE>(ref TYPE t);
        public delegate void testFunc<TYPE>(TYPE t);

        public ChoiceOptionInfo InitChoice(bool req = false) => new ChoiceOptionInfo(this, req);

        public int DoChoice(ChoiceOptionInfo cb)
        {
            // A required choice with no option found gives only a non-fatal error; the return
            // value is 0 in that case.
            if (cb.required && cb.found == 0)
            {
                Error(cb._tag, false, "Choice darf nicht leer sein!");
            }
            return cb.found;
        }
    }
}
