/*
 * Rebuilds a document tree from the writer calls a Traverser emits. A block Begin call creates a
 * node, adds it under the current node and makes it current, and the matching End call pops it, so
 * the calls must come in balanced pairs. Character formatting calls push and pop a font state, and
 * each Text call stores a copy of the current font on a new TextRun. While IgnoreContent is set,
 * most structure and content calls return early. Luecke calls follow the LueckenAlsText filter
 * and, in IgnoreEverythingButLuecken mode, give each Luecke its own labelled paragraph.
 */
using LanbeVio.AvaText.DevX;
using LanbeVio.AvaText.Tree;

namespace LanbeVio.AvaText
{
	internal class WriterTree : WriterTreeBase
	{
		public WriterTree(ParseParams pp) : base(pp)
		{
		}

		public override void Start()
		{
		}

		public override void BeginParagraph(ParagraphStyle style)
		{
			// Begin and End of each block both check IgnoreContent, so nothing is pushed or popped
			// while content is ignored.
			if (IgnoreContent)
				return;
			PushParent(new Paragraph(0, style));
		}

		public override void EndParagraph()
		{
			if (IgnoreContent)
				return;
			PopParent();
		}

		public override void BeginHeading(int heading, ParagraphStyle style)
		{
			if (IgnoreContent)
				return;
			// The heading paragraph is added and made current through Builder directly; EndHeading
			// pops it with PopParent.
			var k = Builder.AddChild(new Paragraph(heading, style));
			Builder.PushKnoten(k);
		}

		public override void EndHeading(int heading)
		{
			if (IgnoreContent)
				return;
			PopParent();
		}

		public override void BeginDiv(ParagraphStyle style)
		{
			if (IgnoreContent)
				return;
			PushParent(new Div(style));
		}

		public override void EndDiv()
		{
			if (IgnoreContent)
				return;
			PopParent();
		}

		public override void BeginList(bool ordered, ParagraphStyle style)
		{
			if (IgnoreContent)
				return;
			Node n;
			// ordered chooses between the two list node types, and EndList pops either one.
			if (ordered)
				n = new Tree.OrderedList(style);
			else
				n = new Tree.UnorderedList(style);
			PushParent(n);
		}

		public override void EndList(bool ordered)
		{
			if (IgnoreContent)
				return;
			PopParent();
		}

		public override void BeginListEntry(ParagraphStyle style)
		{
			if (IgnoreContent)
				return;
			PushParent(new Tree.ListEntry(style));
		}

		public override void EndListEntry()
		{
			if (IgnoreContent)
				return;
			PopParent();
		}

		public override void BeginTable(TableStyle style)
		{
			if (IgnoreContent)
				return;
			PushParent(new Tree.Table(style));
		}

		public override void EndTable()
		{
			if (IgnoreContent)
				return;
			PopParent();
		}

		public override void BeginTableRow(TableRowStyle style)
		{
			if (IgnoreContent)
				return;
			PushParent(new Tree.TableRow(style));
		}

		public override void EndTableRow()
		{
			if (IgnoreContent)
				return;
			PopParent();
		}

		public override void BeginTableCellHeading(TableCellStyle style)
		{
			if (IgnoreContent)
				return;
			PushParent(new Tree.TableCellHeading(style));
		}

		public override void EndTableCellHeading()
		{
			if (IgnoreContent)
				return;
			PopParent();
		}

		public override void BeginTableCell(TableCellStyle style)
		{
			if (IgnoreContent)
				return;
			PushParent(new Tree.TableCell(style));
		}

		public override void EndTableCell()
		{
			if (IgnoreContent)
				return;
			PopParent();
		}

		public override void BeginBold(FontStyle style)
		{
			// Font calls do not check IgnoreContent, so every Begin still has its PopFont and the
			// font stack stays paired when content collection is switched back on.
			PushFont(SetZeichenformat(Zeichenformat.EFett
				, style));
		}

		public override void EndBold()
		{
			PopFont();
		}

		public override void BeginItalic(FontStyle style)
		{
			PushFont(SetZeichenformat(Zeichenformat.EKursiv, style));
		}

		public override void EndItalic()
		{
			PopFont();
		}

		public override void BeginUnderline(FontStyle style)
		{
			PushFont(SetZeichenformat(Zeichenformat.EUnterstrich, style));
		}

		public override void EndUnderline()
		{
			PopFont();
		}

		public override void BeginSuperscript(FontStyle style)
		{
			PushFont(SetZeichenformat(Zeichenformat.EHochgestellt, style));
		}

		public override void EndSuperscript()
		{
			PopFont();
		}

		public override void BeginSubscript(FontStyle style)
		{
			PushFont(SetZeichenformat(Zeichenformat.ETiefgestellt, style));
		}

		public override void EndSubscript()
		{
			PopFont();
		}

		public override void BeginMonospaced(FontStyle style)
		{
			PushFont(SetZeichenformat(Zeichenformat.EMonospaced, style));
		}

		public override void EndMonospaced()
		{
			PopFont();
		}

		public override void BeginStrikethrough(FontStyle style)
		{
			PushFont(SetZeichenformat(Zeichenformat.EDurchgestrichen, style));
		}

		public override void EndStrikethrough()
		{
			PopFont();
		}

		public override void BeginOverLine(FontStyle style)
		{
			PushFont(SetZeichenformat(Zeichenformat.EUeberstrich, style));
		}

		public override void EndOverLine()
		{
			PopFont();
		}

		public override void BeginSpan(FontStyle style)
		{
			PushFont(SetZeichenformat(Zeichenformat.ENone, style));
		}

		public override void EndSpan()
		{
			PopFont();
		}

		public override void SoftBreak()
		{
			if (IgnoreContent)
				return;
			Builder.AddChild(new Softbreak());
		}

		public override void TabStop(TabStopData tab)
		{
			Builder.AddChild(new Tree.TabStop(tab));
		}

		public override void Text(string s)
		{
			if (IgnoreContent)
				return;
			// Each TextRun receives a copy of CurrentFont as it stands at the time of the call.
			var fs = FontStyle.Copy(CurrentFont, true);
			Builder.AddChild(new Tree.TextRun(s, fs));
		}

		/// <summary>
		/// Adds a bold label for the only-Luecke mode: the upper-cased type, the number padded to
		/// two digits, and a colon. For type Al and number 7 the label reads AL07: .
		/// </summary>
		private void AddTextRunOnlyLuecke(LueckeData l)
		{
			var fs = new FontStyle(new FontFormat(Zeichenformat.EFett));
			Builder.AddChild(new Tree.TextRun(l.LType.ToString().ToUpper() +
				l.Number.ToString("00") + ": ", fs));
		}

		public override void EmptyLuecke(LueckeData luecke)
		{
			// A Luecke node is kept when the filter is Keine, or when it is
			// AusschreiberlueckenAsText and the type is not Al; otherwise the call adds nothing.
			if (Params.LueckenAlsText == LueckenFilter.Keine ||
				(Params.LueckenAlsText == LueckenFilter.AusschreiberlueckenAsText &&
				luecke.LType != DataTypes.Pos.Text.Luecke.LueckenType.Al))
			{
				// In only-Luecke mode a new paragraph holds the label and the empty Luecke, and it
				// is popped again right after.
				if (IgnoreEverythingButLuecken)
				{
					var pn = Builder.AddChild(new Paragraph(0, null));
					Builder.PushKnoten(pn);
					AddTextRunOnlyLuecke(luecke);
				}
				var fs = FontStyle.Copy(CurrentFont, true);
				Builder.AddChild(new Tree.Luecke(luecke, fs));
				if (IgnoreEverythingButLuecken)
					Builder.PopKnoten();
			}
		}

		public override void BeginLuecke(LueckeData luecke)
		{
			// EndLuecke repeats this filter and the IsDisplayed check, so its pops match the
			// pushes made here. A filtered Luecke creates no node, so content between Begin and
			// End goes to the enclosing node.
			if (Params.LueckenAlsText == LueckenFilter.Keine ||
				(Params.LueckenAlsText == LueckenFilter.AusschreiberlueckenAsText &&
				luecke.LType != DataTypes.Pos.Text.Luecke.LueckenType.Al))
			{
				if (!luecke.IsDisplayed(Lpm))
					return;
				if (IgnoreEverythingButLuecken)
				{
					// Content collection is switched on only until EndLuecke switches it off
					// again, so in this mode Text calls reach the tree only inside displayed
					// Luecken.
					IgnoreContent = false;
					var pn = Builder.AddChild(new Paragraph(0, null));
					Builder.PushKnoten(pn);
					AddTextRunOnlyLuecke(luecke);
				}
				var fs = FontStyle.Copy(CurrentFont, true);
				var n = Builder.AddChild(new Tree.Luecke(luecke, fs));
				Builder.PushKnoten(n);
			}
		}

		public override void EndLuecke(LueckeData luecke)
		{
			if (Params.LueckenAlsText == LueckenFilter.Keine ||
				(Params.LueckenAlsText == LueckenFilter.AusschreiberlueckenAsText &&
				luecke.LType != DataTypes.Pos.Text.Luecke.LueckenType.Al))
			{
				if (!luecke.IsDisplayed(Lpm))
					return;
				// Pops the Luecke node; in only-Luecke mode the wrapping paragraph is popped next.
				Builder.PopKnoten();
				if (IgnoreEverythingButLuecken)
				{
					Builder.PopKnoten();	//Für Paragraph Teil 1
					IgnoreContent = true;
				}
			}
		}

		public override void Image(DataTypes.Pos.Text.Image.ImageAttributes image)
		{
			if (IgnoreContent)
				return;
			Builder.AddChild(new Tree.Image(image));
		}

		public override void PageBreak()
		{
			if (IgnoreContent)
				return;
			Builder.AddChild(new Tree.Pagebreak());
		}

		public override void Attachment(AttachmentData att)
		{
			if (IgnoreContent)
				return;
			Builder.AddChild(new Tree.Attachment(att.att));
		}

		public override void BeginRegion(ParagraphStyle style)
		{
			if (IgnoreContent)
				return;
			PushParent(new Tree.Region(style));
		}

		public override void EndRegion()
		{
			if (IgnoreContent)
				return;
			PopParent();
		}

		public override void DefaultStyle(ParagraphStyle style)
		{
			if (IgnoreContent)
				return;
			// The root's style is replaced by a copy of the given default paragraph style.
			Builder.Root().Style = ParagraphStyle.Copy(style, true);
		}
	}
}
