using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Utils
{
	/// <summary>
	/// Flattens formatted text content into lines of limited width, grouped into TextInhalt blocks
	/// so that text complements keep their kind and number apart from the surrounding text.
	/// Instances hold state between calls; call Reset before reusing one for a new text.
	/// </summary>
	public class SplitText
	{
		/// <summary>
		/// Info ueber den Textinhalt
		/// </summary>
		public class TextInhalt
		{
			/// <summary>
			/// Text-Ergaenzungsart
			/// </summary>
			public AttKind? tekz;
			/// <summary>
			/// Kennzeichen Text-Ergaenzung zum Preis
			/// </summary>
			public int? knr;
			/// <summary>
			/// Zeilen der geteilten Lbltx
			/// </summary>
			public List<string> zeilen;
		}


		//
		// der (zusammengesetzte) Langtext
		//
		StringBuilder sb;
		/// <summary>
		/// Langtext zusammengesetzt
		/// </summary>
		List<TextInhalt> listTI;
		/// <summary>
		/// Langtext aufgeteilt, aktuell
		/// </summary>
		TextInhalt aktTI;

		/// <summary>
		/// True until the first line has been emitted, so only that one line uses maxLengthZeile1.
		/// </summary>
		bool isFirstLine;
		int maxLength;
		int maxLengthZeile1;

		/// <summary>
		/// Nesting depth of open paragraphs; the buffer is flushed to lines only when this drops to
		/// zero.
		/// </summary>
		int absatz;
		/// <summary>
		/// Set once any string is appended since the last flush, so Split only closes a paragraph
		/// that actually holds text.
		/// </summary>
		bool hastext;

		/// <summary>
		/// Ctor
		/// </summary>
		public SplitText()
		{
			sb = new StringBuilder();
			// Reset also clears the buffer, so the builder must exist first.
			Reset();
		}

		/// <summary>
		/// Zurueck setzen
		/// </summary>
		public void Reset()
		{
			isFirstLine = true;
			absatz = 0;
			sb.Clear();
			hastext = false;
			// listTI stays null until a block is stored, so GetTextInhalt returns null, not an
			// empty list, when nothing was split.
			listTI = null;
			aktTI = null;
		}

		/// <summary>
		/// Split und Abspeicherung in Line
		/// </summary>
		/// <param name="list">Eingabefeld</param>
		/// <param name="maxlen">Max Laenge der Zeile</param>
		/// <param name="maxlenz1">Max Laenge der Zeile 1, 0 ist maxlen</param>
		public void Split(List<TextContent> list, int maxlen, int maxlenz1 = 0)
		{
			maxLength = maxlen;
			maxLengthZeile1 = maxlenz1;
			Add(list);
			// Flushes text that sits outside any paragraph, e.g. bare spans, which no EndAbsatz
			// has written yet.
			if (hastext)
			{
				EndAbsatz(true);
			}
			// Closes the last block; a Split with no content adds none.
			AddTextInhalt();
		}

		/// <summary>
		/// Split eines einzelnen Textinhalts
		/// </summary>
		/// <param name="tc">Eingabe</param>
		/// <param name="maxlen">Max Laenge der Zeile</param>
		/// <param name="maxlenz1">Max Laenge der Zeile 1, 0 ist maxlen</param>
		public void Split(TextContent tc, int maxlen, int maxlenz1 = 0)
		{
			maxLength = maxlen;
			maxLengthZeile1 = maxlenz1;
			Add(tc);
			if (hastext)
			{
				EndAbsatz(true);
			}
			AddTextInhalt();
		}

		/// <summary>
		/// holt sich die lines
		/// </summary>
		public List<TextInhalt> GetTextInhalt()
		{
			// May be null when nothing has been split yet.
			return listTI;
		}

		/// <summary>
		/// holt alle Zeilen aus dem Text
		/// </summary>
		public List<string> GetZeilen()
		{
			// Returns null, not an empty list, when no block holds lines.
			List<string> zeilen = null;
			if (listTI != null)
			{
				foreach (TextInhalt ti in listTI)
				{
					if (ti.zeilen != null)
					{
						if (zeilen == null)
							zeilen = new List<string>();
						zeilen.AddRange(ti.zeilen);
					}
				}
			}
			return zeilen;
		}

		/// <summary>
		/// holt den Text aus dem Langtext, ohne Zeilen-Grenzen
		/// </summary>
		public string GetTextString()
		{
			// Lines are joined with '\n'; a null line adds nothing but still gets its separator.
			StringBuilder sb = new StringBuilder();
			bool first = true;
			if (listTI != null)
			{
				foreach (TextInhalt ti in listTI)
				{
					if (ti.zeilen != null)
					{
						foreach (var z in ti.zeilen)
						{
							if (!first)
								sb.Append('\n');
							if (z != null)
								sb.Append(z);
							first = false;
						}
					}
				}
			}
			return sb.ToString();
		}

		// Span
		void AddSpan(TextContent.Span span)
		{
			AddString(span.text);
		}

		// Softbreak
		void AddSoftbreak(TextContent.Softbreak sb)
		{
			// A soft break flushes the current buffer as its own line, then restores the old depth
			// so enclosing paragraphs stay open.
			int absatz = EndAbsatz(true);
			if (absatz != 0)
				BeginAbsatz(absatz);
		}

		// Div
		void AddDiv(TextContent.Div div)
		{
			AddMitAbsatz(div.content);
		}

		// Paragraph
		void AddParagraph(TextContent.Paragraph para)
		{
			AddMitAbsatz(para.content);
		}

		// ListEntrys
		void AddEntries(List<TextContent.ListEntry> list)
		{
			if (list != null)
			{
				foreach (TextContent.ListEntry tc in list)
				{
					Add(tc);
				}
			}
		}

		// OrderedList
		void AddOrderedList(TextContent.OrderedList list)
		{
			AddEntries(list.entries);
		}

		//UnorderedList
		void AddUnorderedList(TextContent.UnorderedList list)
		{
			AddEntries(list.entries);
		}

		// ListEntry
		void AddListEntry(TextContent.ListEntry le)
		{
			AddMitAbsatz(le.content);
		}

		// Table
		void AddTable(TextContent.Table table)
		{
			// The whole table is one outer paragraph, so all rows and cells run together into a
			// single buffer and are wrapped as one line.
			BeginAbsatz();
			if (table.listRow != null)
			{
				foreach (TextContent.TableRow tr in table.listRow)
				{
					Add(tr);
				}
			}
			EndAbsatz();
		}

		// TableRow
		void AddTableRow(TextContent.TableRow row)
		{
			AddMitAbsatz(row.cells); // cells kann auch null sein
		}

		// TableHeader
		void AddTableHeader(TextContent.TableHeader row)
		{
			AddMitAbsatz(row.content);
		}

		// TableCell
		void AddTableCell(TextContent.TableCell cell)
		{
			AddMitAbsatz(cell.content);
		}

		// Image
		static void AddImage(TextContent.Image img)
		{
			// ignoriert
		}

		// Pagebreak
		static void AddPagebreak(TextContent.Pagebreak pb)
		{
			// ignoriert
		}

		// TextComplement
		void AddTextComplement(TextComplement tc)
		{
			// caption in ZeileA:5
			Add(tc.complcaption);
			// nicht in den Absatz einschliessen!
			int absatz = EndAbsatz(true); // End absatz 2 mal, wg. des Doppelgedoense am Ende!
			// Closes the block holding the caption so the body lands in a block of its own that
			// can carry the complement's kind and number.
			AddTextInhalt(); // Erste Text, inkl Zeile A5
			// body in ZeileA:6, gefolgt von einem '
			BeginAbsatz();
			// The body is enclosed in single quotes within its own line.
			AddString("\'");
			Add(tc.complbody);
			AddString("\'");
			EndAbsatz();
			// Letzten ZeileA:6-Absatz retten
			AddTextInhalt(); // abgeschlossen
			// The last block is the body block just closed; only it gets the complement's number
			// and kind.
			if (listTI != null && listTI.Count > 0)
			{
				var l = listTI;
				TextInhalt t = l[^1];
				t.knr = tc.marklbl;
				t.tekz = tc.kind;
			}
			// tail
			if (absatz != 0)
				BeginAbsatz(absatz);
			Add(tc.compltail);
		}

		// Attachment
		void AddAttachment(Attachment att)
		{
			// ZeileA:1
			BeginAbsatz();
			AddString(att.attachment);
			EndAbsatz();
		}


		// MLText
		void AddMLText(MLText text)
		{
			AddMitAbsatz(text.content);
		}

		// FText
		void AddFText(FText text)
		{
			AddMitAbsatz(text.content);
		}

		void Add(List<TextContent> list)
		{
			if (list != null)
			{
				foreach (TextContent tc in list)
				{
					Add(tc);
				}
			}
		}

		void Add(TextContent tc)
		{
			if (tc != null)
			{
				var type = tc.GetType();
				// The checks run in this order and stop at the first match; IsAssignableFrom means
				// a type also matches when it is a base class of a listed type.
				if (type.IsAssignableFrom(typeof(TextContent.Span))) { AddSpan((TextContent.Span)(object)tc); return; }
				if (type.IsAssignableFrom(typeof(TextContent.Softbreak))) { AddSoftbreak((TextContent.Softbreak)(object)tc); return; }
				if (type.IsAssignableFrom(typeof(TextContent.Div))) { AddDiv((TextContent.Div)(object)tc); return; }
				if (type.IsAssignableFrom(typeof(TextContent.Paragraph))) { AddParagraph((TextContent.Paragraph)(object)tc); return; }
				if (type.IsAssignableFrom(typeof(TextContent.OrderedList))) { AddOrderedList((TextContent.OrderedList)(object)tc); return; }
				if (type.IsAssignableFrom(typeof(TextContent.UnorderedList))) { AddUnorderedList((TextContent.UnorderedList)(object)tc); return; }
				if (type.IsAssignableFrom(typeof(TextContent.ListEntry))) { AddListEntry((TextContent.ListEntry)(object)tc); return; }
				if (type.IsAssignableFrom(typeof(TextContent.Table))) { AddTable((TextContent.Table)(object)tc); return; }
				if (type.IsAssignableFrom(typeof(TextContent.TableRow))) { AddTableRow((TextContent.TableRow)(object)tc); return; }
				if (type.IsAssignableFrom(typeof(TextContent.TableHeader))) { AddTableHeader((TextContent.TableHeader)(object)tc); return; }
				if (type.IsAssignableFrom(typeof(TextContent.TableCell))) { AddTableCell((TextContent.TableCell)(object)tc); return; }
				if (type.IsAssignableFrom(typeof(TextContent.Image))) { AddImage((TextContent.Image)(object)tc); return; }
				if (type.IsAssignableFrom(typeof(TextContent.Pagebreak))) { AddPagebreak((TextContent.Pagebreak)(object)tc); return; }
				if (type.IsAssignableFrom(typeof(TextComplement))) { AddTextComplement((TextComplement)(object)tc); return; }
				if (type.IsAssignableFrom(typeof(Attachment))) { AddAttachment((Attachment)(object)tc); return; }
				if (type.IsAssignableFrom(typeof(MLText))) { AddMLText((MLText)(object)tc); return; }
				// FTextTC is handed on as FText, so it must derive from FText or the cast throws.
				if (type.IsAssignableFrom(typeof(FText)) || type.IsAssignableFrom(typeof(FTextTC))) { AddFText((FText)(object)tc); return; }
			}
		}

		// ein Absatz
		public void AddMitAbsatz(List<TextContent> list)
		{
			BeginAbsatz();
			Add(list);
			EndAbsatz();
		}

		// Absatz beginnen
		void BeginAbsatz(int nr = 0)
		{
			// 0 opens one more nesting level; any other value sets the depth directly, used to
			// restore a saved depth.
			if (nr == 0)
			{
				absatz++;
			}
			else
			{
				absatz = nr;
			}
		}

		// Absatz beenden
		// in: endall, endet alle verschachtelten Absaetze
		// out: der alte stand
		int EndAbsatz(bool endall = false)
		{
			// ret
			int alterstand = absatz;
			// endall drops every open level at once and so always flushes the buffer.
			if (endall)
			{
				absatz = 0;
			}
			else
			{
				absatz--;
			}
			// Nested paragraphs only lower the depth; text is written out only when the outermost
			// one closes.
			if (absatz == 0)
			{
				AddZeile(sb.ToString());
				sb.Clear();
				hastext = false;
			}
			return alterstand;
		}

		void AddString(string s)
		{
			hastext = true;
			sb.Append(s);
		}

		void AddZeile(string s)
		{
			if (aktTI == null)
			{
				aktTI = new TextInhalt();
			}
			if (aktTI.zeilen ==  null)
			{
				aktTI.zeilen = new List<string>();
			}
			if (isFirstLine)
			{
				string z;
				// A first-line width of 0 means the first line uses the normal width.
				int maxlen = (maxLengthZeile1 == 0) ? maxLength : maxLengthZeile1;
				SplitLine(ref s, out z, maxlen);
				aktTI.zeilen.Add(z);
				isFirstLine = false;
			}
			// Keeps cutting the rest into lines of maxLength until SplitLine sets s to null.
			while (s != null)
			{
				string z;
				SplitLine(ref s, out z, maxLength);
				aktTI.zeilen.Add(z);
			}
		}

		/// <summary>
		/// Cuts one line of at most len characters off the front of s and sets s to null when
		/// nothing is left. A len of 0 means no limit. Example: "ab cd ef" with len 5 gives "ab"
		/// and leaves "cd ef".
		/// </summary>
		static void SplitLine(ref string s, out string z, int len)
		{
			int n = s.Length;
			if (len == 0 || n <= len)
			{
				z = s;
				s = null;
			}
			else
			{
				// Split Line
				int i = len - 1;
				// Looks for the last space within the first len characters, so the cut never
				// splits a word when a space exists.
				for ( ; i>= 0; i--)
				{
					if (s[i] == ' ')
						break;
				}
				// nicht aufgeteilt, weil kein Space
				bool atSpace = true;
				// Without a space the text is cut hard after len characters and no character is
				// dropped.
				if (i < 0)
				{
					i = len;
					atSpace = false;
				}
				z = s.Substring(0, i);
				// When cut at a space, that space is dropped as well.
				s = s.Remove(0, atSpace ? i + 1 : i);
			}
		}

		void AddTextInhalt()
		{
			if (aktTI != null)
			{
				if (listTI == null)
					listTI = new List<TextInhalt>();
				listTI.Add(aktTI);
				aktTI = null;
			}
		}

	}
}
