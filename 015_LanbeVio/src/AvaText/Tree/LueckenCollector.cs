/*
 * Collects the text of every gap (Luecke) node in a tree into a PositionslueckenList. Text runs
 * and soft breaks reach the internal writer only while a gap is open. Each gap, once its children
 * are written, takes the buffered text and resets the writer.
 */
using LanbeVio.DataTypes.Pos.Text.Luecke;

namespace LanbeVio.AvaText.Tree
{
    internal class LueckenCollector : TraverserBase
    {
        // der Rückgabeparameter
        private PositionslueckenList _listLuecken;

        // liegen wir in einer Lücke?
        private int _inluecke;
        // alle Knoten löschen innerhalb einer Lücke?
        private bool _clearcontent;

        private readonly WriterInternal _writer;

        public LueckenCollector(ParseParams pp)
            : base()
        {
            _writer = new(new ParseParams(pp.RefItem, pp.Ae));
        }

        protected override void Write_Paragraph(Paragraph kn, bool mitParagraph)
        {
            // The break after the children keeps the text of consecutive paragraphs apart, but
            // only while inside a gap.
            Write_Children(kn, true);
            Write_SoftBreak();
        }

        protected override void Write_SoftBreak()
        {
            if (_inluecke > 0)
                _writer.SoftBreak();
        }

        protected override void Write_Text(TextRun kn)
        {
            if(_inluecke > 0)
                _writer.Text(kn.Text);
        }

        protected override void Write_Luecke(LanbeVio.AvaText.Tree.Luecke kn)
        {
            // This is a counter rather than a flag, so closing a nested gap keeps the outer one
            // open. Because the inner gap resets the writer, the outer entry only gets text
            // written after the inner gap closed.
            _inluecke++;
            Write_Children(kn, true);
            if (_clearcontent) kn.Children = null;
            AddLuecke(kn);
            _inluecke--;
        }

        protected override void Write_Div(Div kn, bool mitParagraph)
        {
            Write_Children(kn, true);
            Write_SoftBreak();
        }

        private void AddLuecke(LanbeVio.AvaText.Tree.Luecke kn)
        {
            Positionsluecke pl = new(kn.LType, kn.Number) { Text = _writer.GetString() };
            _writer.Reset();
            _listLuecken ??= new();
            _listLuecken.Add(pl);
        }

        public PositionslueckenList GetLuecken(Node root, bool clearlueckencontent)
        {
            // alles initialsiieren
            _writer.Reset();
            _inluecke = 0;
            // The list stays null when the tree contains no gap.
            _listLuecken = null;

            _clearcontent = clearlueckencontent;
            Write_Knoten(root, true);

            return _listLuecken;
        }
    }
}
