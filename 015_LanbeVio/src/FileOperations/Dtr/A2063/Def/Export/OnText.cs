/*
 * Writes plain memo text and long texts with gaps as A2063 text elements. Long texts are parsed
 * into a tree and written back out by a traverser through WriterA2063, with indentation switched
 * off so no whitespace enters the text.
 */
using LanbeVio.AvaText;
using LanbeVio.AvaText.Tree;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.FileOperations.AvaXml;
using System;
using System.Collections.Generic;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Export
{
	public class OnText : OnFormel
	{
		public SortedDictionary<string, GrafikElementA2063> DictGrafik;
		public List<GrafikIdA2063> Grafiklinks = null;

		/// <summary>
		/// Writes one character at a time: '\n' becomes a br element and '\r' is dropped, so
		/// "a\r\nb" gives a, br, b.
		/// </summary>
		public void WriteMemo(string text)
		{
			var slice = text.AsSpan();
			foreach (var c in slice)
			{
				switch (c)
				{
					case '\n':
						Writer.EmptyElement(A2063.br);
						break;
					case '\r':
						break;
					default:
						Writer.WriteDataBuffer(c.ToString(), true);
						break;
				}
			}
		}

		protected void ontext_memo_type(A2063 tag, LargeString text)
		{
			Writer.BeginElement(tag);
			using (new XmlWriterNs.PushIndent(Writer, false))
			{
				WriteMemo((string)text);
				// Ends inside the unindented scope, so no whitespace comes before the closing tag.
				Writer.EndElement(tag);
			}
		}
		
		protected void ontext_text_type(A2063 tag, LangtextMitLuecken ltext)
		{
			using (new XmlWriterNs.PushIndent(Writer, false))
			{
				Writer.BeginElement(tag);

				ParseParams ppPar = new ParseParams(ltext.RefItem, Writer.Ae) { ListLuecken = ltext.ListLuecken };
				AvaText.Tree.Node node = AvaText.Global.InternalToTree(ltext.Langtext, ppPar);

				// Assigned only after InternalToTree has returned, so that call runs with the
				// default value.
				ppPar.LueckenAlsText = ltext.LueckenAlsText;

				Traverser travers = new(new WriterA2063(this, ppPar));
				travers.Traverse(node, Traverser.FormatMode.A2063);
				Writer.EndElement(tag);
			}
		}
				
		public void ontext_Lueckenkennung_type(A2063 tag, string kennung)
		{
			Writer.XsString(tag, kennung);
		}
	}
}
