/*
 * Defines the abstract base for a GAEB V2000 reader or writer, together with the descriptor
 * objects that describe the expected structure: single elements, objects, lists, choices,
 * conditional groups and grouped sub-objects. Each descriptor's Do forwards to a matching abstract
 * Do* method on ReaderWriter, so a subclass decides whether the described values are read in or
 * written out. A descriptor that is required passes that on only when its caller also requires it.
 * After processing, ReportError uses each descriptor's done flag to report missing required parts.
 * GetContext builds message prefixes from the tops of two name stacks.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Dtr.Gaeb.V2000.ObjectPointer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000
{
	public abstract partial class ReaderWriter : IDisposable
	{
		public AvaError ErrorHandler;
		public int anzElement;
		public int anzObjekt;

		/// <summary>
		/// GetContext reads only the top entry of each of these stacks, the current object and the
		/// current element.
		/// </summary>
		public Stack<string> stackElement;
		public Stack<string> stackObjekt;

		public ReaderWriter(AvaError eh)
		{
			ErrorHandler = eh;
			anzElement = anzObjekt = 0;
			stackElement = new Stack<string>();
			stackObjekt = new Stack<string>();
		}


		public void Dispose()
		{
			// This is the standard dispose pattern: cleanup runs through the virtual overload and
			// finalization is suppressed.
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// This is empty here; a subclass that holds resources overrides it.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Builds a message prefix from the stack tops. For example, object "A" and element "B"
		/// give "A.B: ", element "B" alone gives "B: ", and two empty stacks give "" so that no
		/// stray separator appears.
		/// </summary>
		public string GetContext()
		{
			string c = "";
			if (stackObjekt.Count > 0)
			{
				c += stackObjekt.Peek();
			}
			if (stackElement.Count > 0)
			{
				if (c.Length > 0) { c += "."; }
				c += stackElement.Peek();
			}
			if (c.Length > 0) { c += ": "; }
			return c;
		}

		// Zeichensatz --------------------------------------------------------

		public class GaebEncodingChanged : Exception
		{
			/// <summary>
			/// Carries the requested Encoding to whoever catches this exception.
			/// </summary>
			public Encoding encoding;

			public GaebEncodingChanged(Encoding en)
			{
				encoding = en;
			}
		}

        /// <summary>
        /// Lets code that is shared by both directions tell a reading instance from a writing one.
        /// </summary>
        public abstract bool IsReader(); 
		public abstract void TestEncoding(Def.Charset charset);

		/// <summary>
		/// Maps the declared character set to a code page: OEM to 850, UNICODE to 65001 (UTF-8),
		/// ANSI to 1252. Any other value gives null, so callers must handle null before using the
		/// result.
		/// </summary>
		public static Encoding CharsetToEncoding(Def.Charset charset)
		{
			Encoding en;

			switch(charset)
			{
			case Def.Charset.OEM:
				// Code pages 850 and 1252 are not built into .NET Core; without a registered code
				// page provider GetEncoding throws here.
				en = Encoding.GetEncoding(850);
				break;
			case Def.Charset.UNICODE:
				en = Encoding.GetEncoding(65001);		// für C# UTF8
				break;
			case Def.Charset.ANSI:
				en = Encoding.GetEncoding(1252);
				break;
			default:
				en = null;
				break;
			}
			return en;
		}

		// Fehlerbehandlung ---------------------------------------------------

		public abstract void Error(ErrorType type, string msg, params object [] args);


		// Zugriffsfunktionen für die eigentlichen Werte -----------------------
		//			ACTION ist funktion die aufgerufen wird um data zu bearbeiten

		public delegate void refFunc<TYPE>(Ref<TYPE> t);

		public delegate GBase[] fnSubObjekt<TYPE>(Ref<TYPE> t);

		// allgemein new()
		public abstract TYPE Create<TYPE>(Ref<TYPE> v) where TYPE : new();

		// einfache Typen, die kein new() zulassen (string, Enum)
		public abstract TYPE CreateSimple<TYPE>(Ref<TYPE> v);

		/// <summary>
		/// Holds a lazily created sorted set of tag names, used to build "missing" messages. A null
		/// set behaves as empty for Contains and ToString.
		/// </summary>
		public class TagSet
		{
			public SortedSet<string> setTags;

			public void Add(string tag)
			{
				if(setTags is null)
					setTags = new SortedSet<string>();
				setTags.Add(tag);
			}

			public void Combine(TagSet other)
			{
				if(other != null && other.setTags != null)
				{
					if(setTags is null)
						setTags = new SortedSet<string>();
					foreach(string tg in other.setTags)
						setTags.Add(tg);
				}
			}

			public bool Contains(string s)
			{
				return setTags != null && setTags.Contains(s);
			}

			/// <summary>
			/// Joins the tags in sorted order with "|". For example, adding "B" and then "A" gives
			/// "A|B", and an empty set gives "".
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				if(setTags != null)
				{
					bool first = true;
					foreach(string tg in setTags)
					{
						if(!first)
							sb.Append("|");
						sb.Append(tg);
						first = false;
					}
				}
				return sb.ToString();
			}

			/// <summary>
			/// This null-tolerant form creates the set on demand and returns it, which lets callers
			/// start a chain with GetPrefixTags(null).
			/// </summary>
			public static TagSet Add(TagSet ts, string tag)
			{
				if(ts is null)
					ts = new TagSet();
				ts.Add(tag);
				return ts;
			}
			public static TagSet Combine(TagSet ts, TagSet other)
			{
				if(ts is null)
					ts = new TagSet();
				ts.Combine(other);
				return ts;
			}
		}

		public abstract void TestedType<TYPE>(Ref<TYPE> value,
											  refFunc<TYPE> act,
											  testFunc<TYPE> test);

		public delegate void testFunc<TYPE>(Ref<TYPE> t);

		/// <summary>
		/// A maxlen of 0 is the default.
		/// </summary>
		public abstract void StringType(Ref<string> s, int maxlen = 0);
		public abstract void TextType(Ref<string> s);
		public abstract void IntegerType(Ref<int?> i);
		public abstract void PositiveIntegerType(Ref<uint?> i);
		public abstract void NonNegativeIntegerType(Ref<uint?> i);
		public abstract void DecimalType(Ref<decimal?> d, int stellen, int nachkomma);
		public abstract void MonatType(Ref<Def.YearMonth> dt);
		public abstract void JahrType(Ref<Def.YearMonth> dt);
		public abstract void DateType(Ref<Def.Date> d);
		public abstract void TimeType(Ref<Def.Time> t);

		public class EnumOptionInfo
		{
			public string tag;
			public System.Enum en;
		}

		/// <summary>
		/// Pairs one tag with one enum value; Enum&lt;TYPE&gt; receives a list of these pairs as
		/// its allowed options.
		/// </summary>
		public static EnumOptionInfo EnumOption(string tag1, System.Enum en1)
		{
			EnumOptionInfo i = new EnumOptionInfo();
			i.tag = tag1;
			i.en = en1;
			return i;
		}

		public abstract void Enum<TYPE>(Ref<TYPE> value, params EnumOptionInfo [] options);

		// Für das Lesen, Erstellen, Vorhanden/Nichtvorhanden von Sub/Supertyps
		public abstract bool TestElement<TYPE>(String tag, Ref<TYPE> value);
		public abstract bool TestObjekt<TYPE>(String tag, Ref<TYPE> value);

		public abstract void DoInhalt(params GBase [] obs);
		public abstract void DoStruktur(params StrukturFeldInfo [] fi);

		/// <summary>
		/// This non-generic base lets DoStruktur take fields of mixed value types in one params
		/// array. Only the generic subclass can run Exec; the base version throws.
		/// </summary>
		public class StrukturFeldInfo
		{
			public bool required;

			public virtual void Exec(ReaderWriter rw)
			{
				throw new NotSupportedException("StrukturFeldInfo.Exec");
			}
		}

		public class StrukturFeldInfo<TYPE> : StrukturFeldInfo
		{
			public Ref<TYPE> value;
			public refFunc<TYPE> action;

			public StrukturFeldInfo(Ref<TYPE> val, refFunc<TYPE> act, bool rq)
			{
				required = rq;
				value = val;
				action = act;
			}

			/// <summary>
			/// Passes the stored Ref, action and required flag on to the reader or writer's
			/// DoStrukturFeld.
			/// </summary>
			public override void Exec(ReaderWriter rw)
			{
				rw.DoStrukturFeld<TYPE>(value, action, required);
			}
		}

		/// <summary>
		/// Takes the action before the value, the reverse of the constructor, and makes the field
		/// required by default.
		/// </summary>
		public static StrukturFeldInfo<TYPE> StrukturFeld<TYPE>(refFunc<TYPE> act, Ref<TYPE> val, bool rq = true)
		{
			return new StrukturFeldInfo<TYPE>(val, act, rq);
		}

		public abstract void DoStrukturFeld<TYPE>(Ref<TYPE> value,
												  refFunc<TYPE> func,
												  bool required = true);


		// nichterforderliche Element; erstellt bei lesen nicht !!
		public abstract bool DoElement<TYPE>(GElement<TYPE> ge, bool required);

		public abstract bool DoElementListe<TYPE>(GElementListe<TYPE> gel, bool required);

		// Element, also Wert ist Teil der XML-Struktur
		public class ListOptionInfo
		{
			/// <summary>
			/// Describes one allowed item kind in a choice list. CreateItem gives a fresh item and
			/// Exec processes one, both typed as object so that options of different types fit in
			/// one array. In the base class, CreateItem returns null and Exec throws.
			/// </summary>
			public string tag;

			public virtual object Exec(ReaderWriter rw, object o)
			{
				throw new NotSupportedException("ListOptionInfo.Exec");
			}

			public virtual object CreateItem()
			{
				return null;
			}
		}

		public class ListOptionInfoElement<TYPE> : ListOptionInfo where TYPE : new()
		{
			protected refFunc<TYPE> func;

			public ListOptionInfoElement(string tg, refFunc<TYPE> fn)
			{
				tag = tg;
				func = fn;
			}

			public override object Exec(ReaderWriter rw, object o)
			{
				// Wraps the untyped item in a Ref and processes it as a non-required element (rq
				// false). It then returns t.Value rather than o, so the caller gets whatever the
				// Ref holds after processing.
				Ref<TYPE> t = Ref.Of<TYPE>(() => (TYPE)o);
				ReaderWriter.Element<TYPE>(tag, func, t).Do(rw, false);
				return t.Value;
			}

			public override object CreateItem()
			{
				return new TYPE();
			}
		}

		public static ListOptionInfoElement<TYPE> ListOptionElement<TYPE>(string tg, refFunc<TYPE> fn) where TYPE : new()
		{
			return new ListOptionInfoElement<TYPE>(tg, fn);
		}

		public class ListOptionInfoObjekt<TYPE> : ListOptionInfo where TYPE : new()
		{
			protected refFunc<TYPE> func;

			public ListOptionInfoObjekt(string tg, refFunc<TYPE> fn)
			{
				tag = tg;
				func = fn;
			}

			public override object Exec(ReaderWriter rw, object o)
			{
				// Unlike the element variant, this returns the same instance t that was passed in,
				// not a value read back from the Ref.
				TYPE t = (TYPE)o;
				ReaderWriter.Objekt<TYPE>(tag, func, Ref.Of<TYPE>(() => t)).Do(rw, false);
				return t;
			}

			public override object CreateItem()
			{
				return new TYPE();
			}
		}

		public static ListOptionInfoObjekt<TYPE> ListOptionObjekt<TYPE>(string tg, refFunc<TYPE> fn) where TYPE : new()
		{
			return new ListOptionInfoObjekt<TYPE>(tg, fn);
		}

		/// <summary>
		/// Base of every structure descriptor. tag names the XML part, done is what ReportError
		/// checks, and required is this descriptor's own requirement, which only counts when the
		/// caller's rq is also true.
		/// </summary>
		public class GBase
		{
			public string tag;
			public bool done;
			protected bool required;

			public GBase(string tg, bool rq)
			{
				tag = tg;
				required = rq;
			}

			public virtual TagSet GetPrefixTags(TagSet ts)
			{
				return TagSet.Add(ts, tag);
			}

			/// <summary>
			/// The base descriptor processes nothing and reports false.
			/// </summary>
			public virtual bool Do(ReaderWriter rw, bool rq)
			{
				return false;
			}

			/// <summary>
			/// The message uses GetPrefixTags, so subclasses that describe groups list all their
			/// tags here.
			/// </summary>
			public virtual void ReportError(ReaderWriter rw, bool rq)
			{
				if(!done && required && rq)
					rw.Error(ErrorType.Error, "Liste mit {0} fehlt!", GetPrefixTags(null).ToString());
			}
		}

		public class GElement<TYPE> : GBase
		{
			public Ref<TYPE> value;
			public refFunc<TYPE> action;

			public GElement(string tg, Ref<TYPE> val, refFunc<TYPE> act, bool rq)
			: base(tg, rq)
			{
				value = val;
				action = act;
			}

			/// <summary>
			/// The effective requirement is the AND of both flags. With required true but rq false,
			/// DoElement is told false, so an optional parent never forces its children.
			/// </summary>
			public override bool Do(ReaderWriter rw, bool rq)
			{
				return rw.DoElement(this, required && rq);
			}

			public override void ReportError(ReaderWriter rw, bool rq)
			{
				if(!done && required && rq)
					rw.Error(ErrorType.Error, "Element {0} fehlt!", tag);
			}
		}

		/// <summary>
		/// By default the element is optional (rq false). Note the argument order: action first,
		/// then value.
		/// </summary>
		public static GElement<TYPE> Element<TYPE>(String tg, refFunc<TYPE> act, Ref<TYPE> val, bool rq = false)
		{
			return new GElement<TYPE>(tg, val, act, rq);
		}

		public class GElementListe<TYPE> : GBase
		{
			public Ref<List<TYPE>> liste;
			public refFunc<TYPE> action;

			public GElementListe(String tg, Ref<List<TYPE>> list, refFunc<TYPE> act, bool rq)
			: base(tg, rq)
			{
				liste = list;
				action = act;
			}

			public override bool Do(ReaderWriter rw, bool rq)
			{
				return rw.DoElementListe(this, required && rq);
			}

			public override void ReportError(ReaderWriter rw, bool rq)
			{
				if(!done && required && rq)
					rw.Error(ErrorType.Error, "Elemente {0} fehlen!", tag);
			}
		}

		/// <summary>
		/// The list counterpart of Element; it is also optional by default.
		/// </summary>
		public static GElementListe<TYPE> ElementListe<TYPE>(String tg, refFunc<TYPE> act, Ref<List<TYPE>> list, bool rq = false)
		{
			return new GElementListe<TYPE>(tg, list, act, rq);
		}

		public class GObjekt<TYPE> : GBase
		{
			public Ref<TYPE> value;
			public refFunc<TYPE> action;

			public GObjekt(String tg, Ref<TYPE> val, refFunc<TYPE> act, bool rq)
			: base(tg, rq)
			{
				value = val;
				action = act;
			}

			public override bool Do(ReaderWriter rw, bool rq)
			{
				return rw.DoObjekt<TYPE>(this, required && rq);
			}

			public override void ReportError(ReaderWriter rw, bool rq)
			{
				if(!done && required && rq)
					rw.Error(ErrorType.Error, "Objekt {0} fehlt!", tag);
			}
		}

		/// <summary>
		/// Like Element, but it dispatches to DoObjekt and reports "Objekt ... fehlt!".
		/// </summary>
		public static GObjekt<TYPE> Objekt<TYPE>(String tg, refFunc<TYPE> act, Ref<TYPE> val, bool rq = false)
		{
			return new GObjekt<TYPE>(tg, val, act, rq);
		}

		public class GObjektListe<TYPE> : GBase
		{
			public Ref<List<TYPE>> liste;
			public refFunc<TYPE> action;

			public GObjektListe(String tg, Ref<List<TYPE>> list, refFunc<TYPE> act, bool rq)
			: base(tg, rq)
			{
				liste = list;
				action = act;
			}

			public override bool Do(ReaderWriter rw, bool rq)
			{
				return rw.DoObjektListe(this, required && rq);
			}

			public override void ReportError(ReaderWriter rw, bool rq)
			{
				if(!done && required && rq)
					rw.Error(ErrorType.Error, "Objekte {0} fehlen!", tag);
			}
		}

		public static GObjektListe<TYPE> ObjektListe<TYPE>(String tg, refFunc<TYPE> act, Ref<List<TYPE>> list, bool rq = false)
		{
			return new GObjektListe<TYPE>(tg, list, act, rq);
		}

		/// <summary>
		/// Stands for one of several alternatives and has no tag of its own (null). Its prefix tags
		/// collect every alternative's tags, so a missing choice of "A" or "B" is reported as
		/// "Choice: A|B fehlt!".
		/// </summary>
		public class GChoice : GBase
		{
			public GBase[] choices;

			public GChoice(bool rq, params GBase [] choices1) : base(null, rq)
			{
				// A null array is rejected at once, because GetPrefixTags and the Do* methods loop
				// over choices.
				if(choices1 is null)
					throw new ArgumentException("Choice: choices == null!");
				choices = choices1;
			}

			public override TagSet GetPrefixTags(TagSet ts)
			{
				foreach(GBase g in choices)
					ts = g.GetPrefixTags(ts);
				return ts;
			}

			public override bool Do(ReaderWriter rw, bool rq)
			{
				return rw.DoChoice(this, required && rq);
			}

			public override void ReportError(ReaderWriter rw, bool rq)
			{
				if(!done && required && rq)
					rw.Error(ErrorType.Error, "Choice: {0} fehlt!", GetPrefixTags(null).ToString());
			}
		}

		public static GChoice Choice(bool rq, params GBase [] choices)
		{
			return new GChoice(rq, choices);
		}

		public abstract bool DoChoice(GChoice gc, bool required);

		/// <summary>
		/// A conditional group. Its dependents are checked only when the condition part has been
		/// processed.
		/// </summary>
		public class GBedingt : GBase
		{
			public GBase bedingung;
			public GBase[] abhaengig;

			/// <summary>
			/// The base is built with required false, so both Do and the condition check inside
			/// ReportError always receive false.
			/// </summary>
			public GBedingt(GBase bed, GBase [] abh) : base(null, false)
			{
				if(bed is null || abh is null)
					throw new ArgumentException("GBedingt! Bedingung od. Abhaengigkeiten sind null");
				bedingung = bed;
				abhaengig = abh;
			}

			public override TagSet GetPrefixTags(TagSet ts)
			{
				// Only the condition's tags identify this group in messages; the dependents' tags
				// are left out.
				return bedingung.GetPrefixTags(ts);
			}

			public override bool Do(ReaderWriter rw, bool rq)
			{
				return rw.DoBedingt(this, required && rq);
			}

			public override void ReportError(ReaderWriter rw, bool rq)
			{
				// Fehler bei Bedingung melden.
				bedingung.ReportError(rw, rq && required);

				// Fehler bei abhängigen Objekten melden, wenn Bedingung erfüllt.
				if(bedingung.done)
				{
					// Dependents are reported with rq true regardless of the caller, so once the
					// condition is present, each required dependent that is missing produces an
					// error.
					foreach(GBase g in abhaengig)
						g.ReportError(rw, true);
				}
			}
		}

		public static GBedingt Bedingt(GBase bed, params GBase [] abh)
		{
			return new GBedingt(bed, abh);
		}

		public abstract bool DoBedingt(GBedingt gb, bool required);

		/// <summary>
		/// A list whose items may come from several option kinds. Its prefix tags are the tags of
		/// all options, which is what the "missing" message lists.
		/// </summary>
		public class GChoiceList : GBase
		{
			public ListOptionInfo [] choices;

			public GChoiceList(bool rq, Object daten, params ListOptionInfo [] choices1) : base(null, rq)
			{
				if(choices1 is null)
					throw new ArgumentException("GChoiceList: choices == null!");
				choices = choices1;
			}

			public override TagSet GetPrefixTags(TagSet ts)
			{
				foreach(ListOptionInfo loi in choices)
					ts = TagSet.Add(ts, loi.tag);
				return ts;
			}

			public override void ReportError(ReaderWriter rw, bool rq)
			{
				if(!done && required && rq)
					rw.Error(ErrorType.Error, "ChoiceList: {0} fehlt!", GetPrefixTags(null).ToString());
			}
		}

		public partial class GChoiceList<TYPE> : GChoiceList
		{
			public Ref<List<TYPE>> liste;

			public GChoiceList(bool rq, Ref<List<TYPE>> lst, params ListOptionInfo [] choices1) : base(rq, lst, choices1)
			{
				liste = lst;
			}

			/// <summary>
			/// Uses the usual AND of required and rq before forwarding to DoChoiceList.
			/// </summary>
			public override bool Do(ReaderWriter rw, bool rq)
			{
				return rw.DoChoiceList<TYPE>(this, required && rq);
			}
		}

		public static GChoiceList<TYPE> ChoiceList<TYPE>(bool rq, Ref<List<TYPE>> lst, params ListOptionInfo [] choices1)
		{
			return new GChoiceList<TYPE>(rq, lst, choices1);
		}

		public abstract bool DoChoiceList<TYPE>(GChoiceList<TYPE> gcl, bool required);

		// enthaelt mehrere Elemente, z.B.: <BkDatum><Jahr/><Monat/></BkDatum> => nur GSubObjekt
		public class GSubObjekt<TYPE> : GBase where TYPE : new()
		{
			/// <summary>
			/// tags is computed once in the constructor from all child descriptors, so
			/// GetPrefixTags does not walk the children again on every call.
			/// </summary>
			public TagSet tags;  // wg. Berechnung in des Ctor
			public GBase [] elems;
			public Ref<TYPE> value;

			/// <summary>
			/// Children are fixed at construction. A null array throws, while an empty array leaves
			/// tags null.
			/// </summary>
			public GSubObjekt(bool rq, Ref<TYPE> val, params GBase [] el) : base(null, rq)
			{
				if(el is null)
					throw new ArgumentException("GSubObjekt: Keine Elemente!");
				elems = el;
				foreach(GBase gb in elems)
					tags = gb.GetPrefixTags(tags);
				value = val;
			}

			public override TagSet GetPrefixTags(TagSet ts)
			{
				return TagSet.Combine(ts, tags);
			}

			public override bool Do(ReaderWriter rw, bool rq)
			{
				return rw.DoSubObjekt<TYPE>(this, rq && required);
			}

			/// <summary>
			/// If the group was processed, each child is checked as if required, so errors are
			/// reported inside the group. If it was not processed, a single error naming all the
			/// group's tags is raised, and only when the group is required.
			/// </summary>
			public override void ReportError(ReaderWriter rw, bool rq)
			{
				if(done)
				{
					// alles komplett, ok oder mindestens einer da => Fehler innerhalb
					foreach(GBase g in elems)
						g.ReportError(rw, true);
				}
				else
				{
					// nichts vorhanden
					if(required && rq)
					{
						// nichts vorhanden und erforderlich => Fehler
						rw.Error(ErrorType.Error, "{0} fehlen!", GetPrefixTags(null).ToString());
					}
				}
			}
		}

		public static GSubObjekt<TYPE> SubObjekt<TYPE>(bool rq, Ref<TYPE> val, params GBase [] elems) where TYPE : new()
		{
			return new GSubObjekt<TYPE>(rq, val, elems);
		}

		public abstract bool DoSubObjekt<TYPE>(GSubObjekt<TYPE> gso, bool required) where TYPE : new();

		// mehrere Elemente die nur vorkommen, wenn die Bedingung (sichtbares Feld) erfuellt ist
		// Bedingung ist nicht erforderlich
		public class GBedingtListe<TYPE> : GBase where TYPE : new()
		{
			public Ref<List<TYPE>> liste;
			public Ref<TYPE> value;
			/// <summary>
			/// As in GSubObjekt, tags is precomputed, but here it holds only the condition's tags.
			/// </summary>
			public TagSet tags;
			// Bedingung
			public GBase bedingung;
			public GBase [] elems;

			/// <summary>
			/// The element array is checked for null, but the condition is dereferenced at once to
			/// compute tags.
			/// </summary>
			public GBedingtListe(bool rq, Ref<List<TYPE>> lst, Ref<TYPE> val, GBase bed, GBase [] el) : base(null, rq)
			{
				bedingung = bed;
				if(el is null)
					throw new ArgumentException("GBedingtListe: Keine Elemente!");
				elems = el;
				tags = bedingung.GetPrefixTags(null);  // wg. Berechnung in des Ctor
				liste = lst;
				value = val;
			}
			/// <summary>
			/// There is no ReportError override, so GBase's "Liste mit {0} fehlt!" applies, and
			/// that message names only the condition's tags.
			/// </summary>
			public override TagSet GetPrefixTags(TagSet ts)
			{
				return TagSet.Combine(ts, tags);
			}

			public override bool Do(ReaderWriter rw, bool rq)
			{
				return rw.DoBedingtListe(this, required && rq);
			}
		}

		/// <summary>
		/// Parameter order is required flag, list, current value, condition, then the conditional
		/// elements.
		/// </summary>
		public static GBedingtListe<TYPE> BedingtListe<TYPE>(bool rq, Ref<List<TYPE>> lst, Ref<TYPE> val, GBase bed, params GBase [] el) where TYPE : new()
		{
			return new GBedingtListe<TYPE>(rq, lst, val, bed, el);
		}

		public abstract bool DoBedingtListe<TYPE>(GBedingtListe<TYPE> gsol, bool required) where TYPE : new();

		// erforderliches aber noch nicht vorhandenes Objekt
		public abstract bool DoObjekt<TYPE>(GObjekt<TYPE> go, bool required);
		/// <summary>
		/// The object counterpart of DoElementListe; the descriptor's Do passes the combined
		/// requirement.
		/// </summary>
		public abstract bool DoObjektListe<TYPE>(GObjektListe<TYPE> gol, bool required);

	}
}
