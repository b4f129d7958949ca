/*
 * Writes a GAEB object tree as a GAEB 2000 text file by driving the schema walk of the
 * ReaderWriter base in write direction. Each Do and Type callback reads its value through a Ref
 * and emits it. WriteGAEB2000 is the entry point: it runs the File schema from the GAEB root
 * between OZMapper's PrepareWrite and CleanupWrite. Elements are written as [tag]value[end],
 * objects as #begin[tag] blocks with indented content closed by #end[tag], and structure fields
 * are separated by '|'. The counters anzObjekt and anzElement add up over the whole file and are
 * written after the closing GAEB tag.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;
using LanbeVio.FileOperations.Dtr.Gaeb.V2000.ObjectPointer;
using System.Globalization;
using System.Reflection;

namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000
{
    public class Writer : ReaderWriter
    {
        FileWriter fw;
        bool textmitnl;

        public Writer(StreamWriter file, AvaError eh, bool textmitnl) : base(eh)
        {
            fw = new FileWriter(file);
            this.textmitnl = textmitnl;
        }

        public static void WriteGAEB2000(StreamWriter file, AvaError ae, bool textmitnl, GAEB gaeb)
        {
            using (Writer wr = new Writer(file, ae, textmitnl))
            {
                using (File fi = new File(wr))
                {
                    // The numbering is converted before the OZMapper is built from the tree, and
                    // PrepareWrite must run before the walk, with CleanupWrite after it.
                    if (!gaeb.rnoPartIstOZ)
                    {
                        OZRenumber.ToOZ(gaeb, OZHelper.FileFormat.f2000);
                    }
                    OZMapper mi = new OZMapper(gaeb, OZHelper.FileFormat.f2000);

                    mi.PrepareWrite();
                    fi.doFile(Ref.Of<GAEB>(() => gaeb));
                    mi.CleanupWrite();
                }
            }
        }
        //alle Typen
        public override bool IsReader()
        {
            return false;
        }

        public override void TestEncoding(Charset charset)
        {
        }

        public override void Error(ErrorType type, string msg, params object[] args)
        {
            // Formats the message with its arguments first, then passes it on prefixed by the
            // current context.
            string ss = String.Format(msg, args);
            this.ErrorHandler.OnError("", type, "{0}{1}", this.GetContext(), ss);
        }

        //Encoding
        public override void Enum<TYPE>(Ref<TYPE> value, params EnumOptionInfo[] options)
        {
            // Writes the tag of the first option whose enum value equals the current value. If no
            // option matches, an error is reported and nothing is written.
            Enum ev = value.Value as Enum;
            foreach (EnumOptionInfo eo in options)
            {
                if (ev.Equals(eo.en))
                {
                    fw.Write(eo.tag);
                    return;
                }
            }
            Error(ErrorType.Error, "Enum ungültig {0}", value.Value);
        }

        public override void DoStruktur(params StrukturFeldInfo[] fi)
        {
            // Field values are written in data mode; only the '|' between fields is written with
            // data mode off. Each field's Exec calls back into this writer.
            fw.SetInDaten(true);
            bool isFirst = true;
            foreach (StrukturFeldInfo feldInfo in fi)
            {
                if (!isFirst)
                {
                    fw.SetInDaten(false);
                    fw.Write('|');
                    fw.SetInDaten(true);
                }
                feldInfo.Exec(this);
                isFirst = false;
            }
            fw.SetInDaten(false);
        }

        public override void DoStrukturFeld<TYPE>(Ref<TYPE> value, refFunc<TYPE> func, bool required)
        {
            // A null field writes nothing, while DoStruktur still writes the separators around it,
            // so later fields keep their positions.
            if (value.Value != null)
            {
                func(value);
            }
            else
            {
                if (required)
                {
                    Error(ErrorType.Error, "Strukturwert darf nicht null sein!");
                }
            }
        }

        public override bool TestElement<TYPE>(string tag, Ref<TYPE> value)
        {
            // The tag is not used when writing: presence simply means a non-null value.
            return (value.Value != null);
        }

        //Elements
        public override bool TestObjekt<TYPE>(String tag, Ref<TYPE> value)
        {
            return (value.Value != null);
        }

        public override void DoInhalt(params GBase[] obs)
        {
            if (obs != null)
            {
                foreach (GBase gb in obs)
                {
                    // Every part is passed required true, regardless of how it would be treated
                    // elsewhere.
                    gb.Do(this, true);
                }
            }
        }

        void WriteStartElement(string tag)
        {
            // Counts every element for the totals after the GAEB end tag; the value that follows
            // is written in data mode.
            anzElement++;
            fw.Write('[');
            fw.Write(tag);
            fw.Write(']');
            fw.SetInDaten(true);
        }
        void WriteEndElement()
        {
            fw.SetInDaten(false);
            fw.Write('[');
            fw.Write("end");
            fw.Write(']');
            fw.NewLine();
        }

        public override bool DoElement<TYPE>(GElement<TYPE> ge, bool required)
        {
            // The tag stays on stackElement while the value is written and is popped afterwards,
            // also when nothing was written.
            stackElement.Push(ge.tag);
            if (ge.value.Value != null)
            {
                ge.done = true;
                WriteStartElement(ge.tag);
                ge.action(ge.value);
                WriteEndElement();
            }
            ge.ReportError(this, required);
            stackElement.Pop();
            return ge.done;
        }

        public override bool DoElementListe<TYPE>(GElementListe<TYPE> gel, bool required)
        {
            // Writes one [tag]...[end] pair per entry. done is set only if the list has an entry,
            // so a null or empty list counts as absent. Unlike DoElement, this pushes no tag.
            List<TYPE>? list = gel.liste.Value;
            if (list != null)
            {
                foreach (TYPE v in list)
                {
                    gel.done = true;
                    WriteStartElement(gel.tag);
                    // The action expects a Ref, so each entry gets one over the loop variable.
                    gel.action(Ref.Of<TYPE>(() => v));
                    WriteEndElement();
                }
            }
            gel.ReportError(this, required);
            return gel.done;
        }

        //Objects
        void WriteStartObjekt(string tag)
        {
            anzObjekt++;
            fw.Write("#begin[");
            fw.Write(tag);
            fw.Write(']');
            fw.NewLine();
            fw.PushIndent();
        }

        void WriteEndObjekt(string tag)
        {
            fw.PopIndent();
            fw.Write("#end[");
            fw.Write(tag);
            fw.Write(']');

            // Only the end tag of the GAEB root carries the totals, written as
            // anzObjekt|anzElement directly after the bracket.
            if (string.Compare(tag, "GAEB") == 0)
            {
                fw.Write(anzObjekt.ToString());
                fw.Write('|');
                fw.Write(anzElement.ToString());
            }
            fw.NewLine();
        }

        public override bool DoObjekt<TYPE>(GObjekt<TYPE> go, bool required)
        {
            stackElement.Push(go.tag);
            if (go.value.Value != null)
            {
                go.done = true;
                WriteStartObjekt(go.tag);
                go.action(go.value);
                WriteEndObjekt(go.tag);
            }
            go.ReportError(this, required);
            stackElement.Pop();
            return go.done;
        }

        public override bool DoObjektListe<TYPE>(GObjektListe<TYPE> gol, bool required)
        {
            List<TYPE>? list = gol.liste.Value;
            if (list != null)
            {
                foreach (TYPE v in list)
                {
                    gol.done = true;
                    WriteStartObjekt(gol.tag);
                    gol.action(Ref.Of<TYPE>(() => v));
                    WriteEndObjekt(gol.tag);
                }
            }
            gol.ReportError(this, required);
            return gol.done;
        }

        public override bool DoChoice(GChoice gc, bool required)
        {
            // The first alternative that reports done wins, and later alternatives are not tried.
            // An alternative left empty is no fault: as in the reader, only the choice as a whole
            // reports when none of them is written.
            foreach (GBase gb in gc.choices)
            {
                if (gb.Do(this, false))
                {
                    gc.done = true;
                    break;
                }
            }
            gc.ReportError(this, required);
            return gc.done;
        }

        public override bool DoBedingt(GBedingt gb, bool required)
        {
            // The condition is written with the caller's required flag. Only when it produced
            // output are the dependents written, each one as required.
            if (gb.bedingung.Do(this, required))
            {
                gb.done = true;
                foreach (GBase dependent in gb.abhaengig)
                {
                    dependent.Do(this, true);
                }
            }
            gb.ReportError(this, required);
            return gb.done;
        }

        public override bool DoChoiceList<TYPE>(GChoiceList<TYPE> gcl, bool required)
        {
            List<TYPE>? list = gcl.liste.Value;
            if (list != null)
            {
                foreach (TYPE v in list)
                {
                    foreach (ListOptionInfo lo in gcl.choices)
                    {
                        // An option applies when the entry's runtime type is the type of a freshly
                        // created option item or derives from it. An item is created per entry and
                        // option just for this test.
                        if (lo.CreateItem().GetType().IsAssignableFrom(v.GetType()))
                        {
                            gcl.done = true;
                            lo.Exec(this, v);
                        }
                    }
                }
            }
            gcl.ReportError(this, required);
            return gcl.done;
        }

        public override bool DoSubObjekt<TYPE>(GSubObjekt<TYPE> gso, bool required)
        {
            // With a non-null value every sub-element is written; done is set if at least one of
            // them produced output.
            if (gso.value.Value != null)
            {
                foreach (GBase gb in gso.elems)
                {
                    if (gb.Do(this, true))
                    {
                        gso.done = true;
                    }
                }
            }
            gso.ReportError(this, required);
            return gso.done;
        }

        public override bool DoBedingtListe<TYPE>(GBedingtListe<TYPE> gbl, bool required)
        {
            List<TYPE>? list = gbl.liste.Value;
            if (list != null)
            {
                foreach (TYPE v in list)
                {
                    // The shared value slot is set to the current entry first, because the
                    // condition and the elements read it through that slot.
                    gbl.value.Value = v;
                    gbl.done = true;
                    gbl.bedingung.Do(this, true);
                    foreach (GBase gb in gbl.elems)
                    {
                        gb.Do(this, true);
                    }
                }
            }
            gbl.ReportError(this, required);
            return gbl.done;
        }

        //Actions
        public override TYPE Create<TYPE>(Ref<TYPE> v)
        {
            // Nothing is created when writing: the existing value is returned, and a null is
            // reported but still returned.
            if (v.Value == null)
            {
                Error(ErrorType.Error, "Null nicht erlaubt!");
            }
            return v.Value;
        }

        public override TYPE CreateSimple<TYPE>(Ref<TYPE> v)
        {
            if (v.Value == null)
            {
                Error(ErrorType.Error, "Null nicht erlaubt!");
            }
            return v.Value;
        }

        public override void TestedType<TYPE>(Ref<TYPE> value, refFunc<TYPE> act, testFunc<TYPE> test)
        {
            // The test runs first, and the value is written after it in every case.
            test(value);
            act(value);
        }

        public override void StringType(Ref<String?> s, int maxlen)
        {
            // maxlen is not applied when writing.
            fw.Write(s.Value);
        }

        public override void TextType(Ref<String?> s)
        {
            // With textmitnl, each text value starts on a new line.
            if (textmitnl)
                fw.NewLine();
            fw.Write(s.Value);
        }

        public override void IntegerType(Ref<int?> i)
        {
            fw.Write(i.Value.ToString());
        }

        public override void PositiveIntegerType(Ref<UInt32?> i)
        {
            fw.Write(i.Value.ToString());
        }

        public override void NonNegativeIntegerType(Ref<UInt32?> i)
        {
            fw.Write(i.Value.ToString());
        }

        NumberFormatInfo? nfi;

        public override void DecimalType(Ref<decimal?> d, int stellen, int nachkomma)
        {
            // Null writes nothing. The format object is created once and its digit count is reset
            // on each call; stellen is not used. Example: 1234.5 with nachkomma 2 gives 1234,50.
            if (d.Value is null)
                return;
            nfi = nfi ?? new NumberFormatInfo()
            {
                NumberDecimalSeparator = ",",
                NumberGroupSeparator = "",
            };
            nfi.NumberDecimalDigits = nachkomma;
            fw.Write(d.Value.Value.ToString("N", nfi));
        }

        public override void MonatType(Ref<YearMonth?> dt)
        {
            // Writes only the month of the value, as two digits.
            fw.Write(string.Format("{0:D2}", dt.Value.dt.Month));
        }

        public override void JahrType(Ref<YearMonth?> dt)
        {
            // Writes only the year, as four digits.
            fw.Write(string.Format("{0:D4}", dt.Value.dt.Year));
        }

        public override void DateType(Ref<Date?> d)
        {
            // Writes day, month and year with two, two and four digits, separated by dots.
            fw.Write(string.Format("{0:D2}.{1:D2}.{2:D4}", d.Value.dt.Day, d.Value.dt.Month, d.Value.dt.Year));
        }

        public override void TimeType(Ref<Time?> t)
        {
            // Writes hours and minutes with two digits each; seconds are dropped.
            fw.Write(string.Format("{0:D2}:{1:D2}", t.Value.dt.Hour, t.Value.dt.Minute));
        }
    }
}
