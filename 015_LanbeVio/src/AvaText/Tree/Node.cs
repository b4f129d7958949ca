/*
 * Defines the document tree: a Node carries a type tag, an ordered child list and an optional user
 * object, and subclasses add a style or a payload. Traversers dispatch on the Type field, so
 * subclasses built on another subclass's constructor (Paragraph, ListEntry, Region,
 * TableCellHeading) overwrite Type afterwards. Static helpers restructure a tree: RemoveNodes
 * prunes subtrees of the given types, ExplodeNodes lifts the children of matching nodes into their
 * parent, and FreeNodesToParagraph wraps loose inline nodes in paragraphs. ToInternal and
 * ToInternalMemo pass the tree to Global with different format modes.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.Logics.Parser;
using LanbeVio.DataTypes.Error;


namespace LanbeVio.AvaText.Tree
{
  public class Node
  {
    #region Enums
    /// <summary>
    /// Typen der Knoten
    /// </summary>
    public enum NodeType
    {
      /// <summary>
      /// TraverserBase.Write_Knoten has one case for each of these 18 values; a node's runtime
      /// class must fit its type, because the dispatch casts by type.
      /// </summary>
      Root, Paragraph, TextRun, Softbreak, Table, TableRow, TableCell, TableCellHeading,
      OrderedList, UnorderedList, ListEntry, Image, Luecke, Div, Pagebreak, TabStop, Region,
      Attachment
    };
    #endregion

    #region Members
    /// <summary>
    /// Typ des Knotens
    /// </summary>
    public NodeType Type;
    /// <summary>
    /// Liste der Kindknoten
    /// </summary>
    public List<Node> Children;
    /// <summary>
    /// Beliebiges Benutzerobjekt
    /// </summary>
    public object UserObject;
    #endregion

    #region Constructors
    /// <summary>
    /// Children starts as an empty list, which HasChildren, CountChildren and the traversers depend
    /// on.
    /// </summary>
    public Node(NodeType t)
    {
      this.Type = t;
      this.UserObject = null;
      this.Children = new List<Node>();
    }

    public Node(NodeType t, object user)
    {
      this.Type = t;
      this.UserObject = user;
      this.Children = new List<Node>();
    }
    #endregion

    #region Children
    /// <summary>
    /// Prüft, ob der Knoten Kindknoten besitzt
    /// </summary>
    /// <returns>Besitzt der Knoten Kindknoten</returns>
    public bool HasChildren()
    {
      return this.Children.Count > 0;
    }
    /// <summary>
    /// Anzahl der Kindknoten
    /// </summary>
    /// <returns>Anzahl der Kindknoten</returns>
    public int CountChildren()
    {
      return this.Children.Count;
    }
    /// <summary>
    /// Fügt einen Kindknoten an beliebiger Stelle ein
    /// </summary>
    /// <param name="index">Gewünschte Position 0..n</param>
    /// <param name="e">Einzufügender Knoten</param>
    /// <returns>Der eingefügte Knoten</returns>
    public Node InsertNode(int index, Node e)
    {
      // List.Insert accepts 0 to Count; an index equal to Count appends, and any other index
      // throws ArgumentOutOfRangeException.
      this.Children.Insert(index, e);
      return e;
    }
    /// <summary>
    /// Hängt einen Kindknoten an
    /// </summary>
    /// <param name="e">Anzuhängender Kindknoten</param>
    /// <returns>Der angehängte Kindknoten</returns>
    public Node AddChild(Node e)
    {
      this.Children.Add(e);
      return e;
    }
    /// <summary>
    /// Erster Kindknoten. Liefert null wenn keiner vorhanden.
    /// </summary>
    /// <returns>Erster Kindknoten</returns>
    public Node FirstChild()
    {
      if (this.Children.Count > 0)
      {
        return this.Children[0];
      }

      return null;
    }
    /// <summary>
    /// Letzter Kindknoten. Liefert null wenn keiner vorhanden.
    /// </summary>
    /// <returns>Letzter Kindknoten</returns>
    public Node LastChild()
    {
      int lastIndex = this.Children.Count - 1;
      if (lastIndex >= 0)
      {
        return this.Children[lastIndex];
      }
      return null;
    }
    /// <summary>
    /// Entfernt letzten Kindknoten, falls vorhanden
    /// </summary>
    public void RemoveLastChild()
    {
      int lastIndex = this.Children.Count - 1;
      if (lastIndex >= 0)
      {
        this.Children.RemoveAt(lastIndex);
      }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Kopiert den Knoten inklusive Kind-, jedoch nicht anhängender Knoten
    /// </summary>
    /// <returns>Kopie</returns>
    public virtual Node Copy()
    {
      // The copy gets its own child list but shares the child nodes, the styles and UserObject.
      // Adding or removing children in the copy leaves the original's list unchanged, but edits to
      // a shared child show in both trees.
      Node node = (Node)this.MemberwiseClone();
      node.Children = new List<Node>(this.Children);
      return node;
    }
    #endregion

    public string ToInternal(AvaError ae, IRefItem refItem)
    {
      ParseParams pp = new ParseParams(refItem, ae);
      return Global.TreeToInternal(this, pp, Traverser.FormatMode.Minimal);
    }

    public string ToInternalMemo(AvaError ae, IRefItem refItem)
    {
      ParseParams pp = new ParseParams(refItem, ae);
      return Global.TreeToInternalMemo(this, pp, Traverser.FormatMode.Keine);
    }

    /// <summary>
    /// Returns null when the top node itself matches, so callers must use the return value. For
    /// example, with types TabStop and Pagebreak, Root[Paragraph[TextRun, TabStop], Pagebreak]
    /// becomes Root[Paragraph[TextRun]]. A removed node takes its whole subtree with it. A null
    /// node or a null types array returns the node unchanged.
    /// </summary>
    public static Node RemoveNodes(Node node, params NodeType[] types)
    {
      if (types != null && node != null)
      {
        if (System.Array.IndexOf(types, node.Type) >= 0)
        {
          return null;
        }

        var list = new List<Node>();
        foreach (Node child in node.Children)
        {
          Node childResult = RemoveNodes(child, types);
          if (childResult != null)
          {
            list.Add(childResult);
          }
        }
        // A new list is assigned instead of editing the old one, so a list object shared through
        // another reference is left as it was.
        node.Children = list;
      }

      return node;
    }

    /// <summary>
    /// Replaces each node of the given type by its children, at the same position and in the same
    /// order. Nested matches are handled too, because each child is exploded before a matching one
    /// is lifted. The top node itself is never dissolved.
    /// </summary>
    public static void ExplodeNodes(Node node, NodeType type)
    {
      List<Node> list = new List<Node>();
      foreach (Node child in node.Children)
      {
        ExplodeNodes(child, type);
        if (child.Type == type)
        {
          // For example, exploding Region turns Root[Region[P1, Region[P2]], P3] into Root[P1, P2,
          // P3].
          list.AddRange(child.Children);
        }
        else
        {
          list.Add(child);
        }
      }

      node.Children = list;
    }

    /// <summary>
    /// When a group is pending, it becomes newnode's children, newnode is appended, and the ref is
    /// reset to null so the next inline node starts a new group. When nothing is pending, newnode
    /// is dropped.
    /// </summary>
    public static void InsertGrandChildren<T>(List<Node> children, ref List<Node> grandChildren, T newnode) where T : Node
    {
      if (grandChildren != null)
      {
        newnode.Children = grandChildren;
        grandChildren = null;
        children.Add(newnode);
      }
    }

    /// <summary>
    /// Acts only on a Root, or on a Region when regions is true. Each consecutive run of TextRun,
    /// Softbreak and Luecke children is wrapped in a Paragraph(0), and all other children keep
    /// their place. For example, [TextRun a, Softbreak, Table, TextRun b] becomes [Paragraph[a,
    /// Softbreak], Table, Paragraph[b]]. Other inline kinds, such as Image or TabStop, end a run
    /// and stay unwrapped.
    /// </summary>
    public static void FreeNodesToParagraph(Node node, bool regions = false)
    {
      if (node != null && node.Children.Count > 0)
      {
        if (node.Type == NodeType.Root || (regions && node.Type == NodeType.Region))
        {
          var list = new List<Node>();
          List<Node> paraChildren = null;
          foreach (Node child in node.Children)
          {
            switch (child.Type)
            {
              case NodeType.TextRun:
              case NodeType.Softbreak:
              case NodeType.Luecke:
                if (paraChildren == null)
                {
                  paraChildren = new List<Node>();
                }
                paraChildren.Add(child);
                break;
              default:
                InsertGrandChildren(list, ref paraChildren, new Paragraph(0));
                list.Add(child);
                break;
            }
          }

          // Flushes a run that reaches the end of the child list.
          InsertGrandChildren(list, ref paraChildren, new Paragraph(0));
          node.Children = list;
          if (regions)
          {
            // Only Regions that are direct children are handled, after the wrapping; deeper
            // Regions are reached through this recursion.
            foreach (Node child in node.Children)
            {
              if (child.Type == NodeType.Region)
              {
                FreeNodesToParagraph(child, true);
              }
            }
          }
        }
      }
    }
  }

  public class Root : Node
  {
    public ParagraphStyle Style;

    public Root() : base(NodeType.Root)
    {
      this.Style = null;
    }
  }

  public class Div : Node
  {
    public ParagraphStyle Style;

    public Div(ParagraphStyle st = null) : base(NodeType.Div)
    {
      this.Style = ParagraphStyle.Copy(st, true);
    }
  }

  public class Paragraph : Div
  {
    public readonly int Heading;

    public Paragraph(int h, ParagraphStyle st = null) : base(st)
    {
      this.Type = NodeType.Paragraph;
      // Levels outside 0 to 3 become 0, so Paragraph(5) is a plain paragraph. Dumper writes a
      // heading for any nonzero level.
      if (h < 0 || h > 3)
      {
        h = 0;
      }

      this.Heading = h;
    }
  }

  public class NodeWithFontStyle : Node
  {
    public FontStyle Style;

    public NodeWithFontStyle(NodeType t, FontStyle st) : base(t)
    {
      this.Style = FontStyle.Copy(st, true);
    }
  }

  public class TextRun : NodeWithFontStyle
  {
    public string Text;

    public TextRun(string s, FontStyle st = null) : base(NodeType.TextRun, st)
    {
      this.Text = s;
    }

    public Zeichenformat GetZeichenFormat()
    {
      if (Style != null)
      {
        // Without a style, the result is Zeichenformat.ENone.
        return Style.fontformat.ToZeichenformat();
      }

      return Zeichenformat.ENone;
    }
  }

  public class ListBase : Node
  {
    public ParagraphStyle Style;

    public ListBase(NodeType tp, ParagraphStyle st = null) : base(tp)
    {
      this.Style = ParagraphStyle.Copy(st, true);
    }
  }

  public class OrderedList : ListBase
  {
    public OrderedList(ParagraphStyle st = null) : base(NodeType.OrderedList, st)
    {
    }
  }

  public class UnorderedList : ListBase
  {
    public UnorderedList(ParagraphStyle st = null) : base(NodeType.UnorderedList, st)
    {
    }
  }

  // Listeneintrag ist ein normaler Div
  public class ListEntry : Div
  {
    /// <summary>
    /// Type is overwritten after the Div constructor, so traversers reach Write_ListEntry rather
    /// than Write_Div.
    /// </summary>
    public ListEntry(ParagraphStyle st = null) : base(st)
    {
      this.Type = NodeType.ListEntry;
    }
  }

  public class Table : Node
  {
    public TableStyle Style;

    public Table(TableStyle st = null) : base(NodeType.Table)
    {
      this.Style = TableStyle.Copy(st, true);
    }
  }

  public class TableRow : Node
  {
    public TableRowStyle Style;

    public TableRow(TableRowStyle st = null) : base(NodeType.TableRow)
    {
      this.Style = TableRowStyle.Copy(st, true);
    }
  }

  public class TableCell : Node
  {
    public TableCellStyle Style;

    public TableCell(TableCellStyle st = null) : base(NodeType.TableCell)
    {
      this.Style = TableCellStyle.Copy(st, true);
    }
  }

  public class TableCellHeading : TableCell
  {
    public TableCellHeading(TableCellStyle st = null) : base(st)
    {
      // The class is still a TableCell and keeps a TableCellStyle; only Type tells it apart, which
      // is what TreeA2063 switches on.
      this.Type = NodeType.TableCellHeading;
    }
  }

  public class Image : Node
  {
    public ImageAttributes Attributes;

    public Image(ImageAttributes a) : base(NodeType.Image)
    {
      this.Attributes = a;
    }
  }

  public class TabStop : Node
  {
    public int Tabcount;

    /// <summary>
    /// The count defaults to 1. ToTabStopData round-trips it.
    /// </summary>
    public TabStop(int count = 1) : base(NodeType.TabStop)
    {
      this.Tabcount = count;
    }

    public TabStop(TabStopData td) : this(td.tabcount)
    {
    }

    public TabStopData ToTabStopData()
    {
      return new TabStopData(this.Tabcount);
    }
  }

  public class Attachment : Node
  {
    public string Att;

    public Attachment(string s) : base(NodeType.Attachment)
    {
      this.Att = s;
    }

    public Attachment(AttachmentData ad) : this(ad.att)
    {
    }

    public AttachmentData ToAttachmentData()
    {
      return new AttachmentData(this.Att);
    }
  }

  public class Luecke : NodeWithFontStyle
  {
    public LueckenType LType;
    public int Number;
    public string Kennung;

    public Luecke(LueckenType tp, int number = 0, string kn = null, FontStyle st = null) : base(NodeType.Luecke, st)
    {
      this.LType = tp;
      this.Number = number;
      this.Kennung = kn;
    }
    /// <summary>
    /// ParameterIndex is stored as Kennung, and ToLueckeData passes Kennung back in that position.
    /// </summary>
    public Luecke(LueckeData ld, FontStyle st) : this(ld.LType, ld.Number, ld.ParameterIndex, st)
    {
    }
    public LueckeData ToLueckeData()
    {
      return new LueckeData(this.LType, this.Number, this.Kennung);
    }
    public bool IsAusschreiberluecke()
    {
      // Ab satisfies both this test and IsBieterluecke; every other type satisfies at most one of
      // them.
      return this.LType == LueckenType.Al || this.LType == LueckenType.Ab ||
              this.LType == LueckenType.Rw;
    }
    public bool IsBieterluecke()
    {
      return this.LType == LueckenType.Bl || this.LType == LueckenType.Ab ||
              this.LType == LueckenType.Bo;
    }
  }

  public class Softbreak : Node
  {
    public Softbreak() : base(NodeType.Softbreak)
    {
    }
  }

  public class Pagebreak : Node
  {
    public Pagebreak() : base(NodeType.Pagebreak)
    {
    }
  }

  public class Region : Div
  {
    public Region(ParagraphStyle st = null) : base(st)
    {
      // Type is overwritten after the Div constructor, so Region nodes dispatch to Write_Region.
      this.Type = NodeType.Region;
    }
  }
}
