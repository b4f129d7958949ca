/*
 * Configures a WriterTree to start with content ignored and in IgnoreEverythingButLuecken mode, so
 * the Luecke calls decide what gets collected; the static helper builds a paragraph with a bold
 * label followed by the given text.
 */
using LanbeVio.AvaText.DevX;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.AvaText.Tree;

namespace LanbeVio.AvaText
{
	internal class WriterTreeOnlyLuecke : WriterTree
	{
		public WriterTreeOnlyLuecke(ParseParams pp, LueckenParseMode lpm) : base(pp)
		{
			this.Lpm = lpm;
			IgnoreEverythingButLuecken = true;
			IgnoreContent = true;
		}

		public static Node CreateStichwortlueckeNode(string stwLuecke)
		{
			var p = new Paragraph(0, null);
			p.AddChild(new TextRun("Stichwortlücke: ", new FontStyle { fontformat = new FontFormat(Zeichenformat.EFett) }));
			p.AddChild(new TextRun(stwLuecke, null));
			return p;
		}
	}
}
