/*
 * Reads A2063 formatted text by recursive descent and writes it into a shared TextConverter in
 * _tconv. Each *_type method wraps ComplexType_Begin/End around a *_content loop. The loop repeats
 * a *_mix method until it consumes no node. The *_class methods pick an element with Xsd.Choice
 * and issue matching Begin/End calls on the converter. ontext_text_type reads block content and
 * collects Lücken into ListLuecken when asked. ontext_memo_type reads text and line breaks only. A
 * Lücke writes its own text into a nested converter and puts the outer one back afterwards.
 */
using LanbeVio.AvaText;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.FileOperations.AvaXml;
using LanbeVio.Logics.Parser;
using System.Text.RegularExpressions;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import
{
   public partial class OnText : OnFormel
   {
      // -----------Erzeugung von Text---------------
      private TextConverter? _tconv;
      /// <summary>
      /// Passed as the context of the warning for a Lücke where none is allowed.
      /// </summary>
      protected string? LatestContext;
      /// <summary>
      /// Null means Lücken are not allowed in the current text. Otherwise every Lücke read is added
      /// to it.
      /// </summary>
      protected PositionslueckenList? ListLuecken;

      // --- Datentypen
      #region Datentypen
      private int ontext_percent_type()
      {
         // Returns 0 unless the token is digits followed by "%". For example "50%" gives 50, while
         // "50" or "50 %" give 0. A number too large for int also gives 0, because TryParse fails.
         int i = 0;
         string s = Xsd.Token();
         if (s != null)
         {
            Match m = A2063PercentRegex().Match(s);
            if (m.Success)
               _ = int.TryParse(m.Groups[1].Value, out i);
         }
         return i;
      }

      private bool ontext_border_type()
      {
         bool border = false;
         // Any token other than "0" turns the border on, a null token included.
         if (Xsd.Token() != "0")
            border = true;
         return border;
      }

      private LargeString ontext_Luecke_content()
      {
         // The outer converter is saved and a fresh one, with its own IRefItem, collects only this
         // Lücke's text. Putting _tconv back afterwards lets the surrounding paragraph go on in
         // the outer converter.
         TextConverter? outerConverter = _tconv;
         ParseParams item = new ParseParams(new IRefItem(), Xsd.Ae);
         _tconv = new TextConverter(item);
         while (ontext_Memo_mix()) ;
         LargeString ls = _tconv.GetString();
         _tconv = outerConverter;
         return ls;
      }

      public string ontext_Lueckenkennung_type()
      {
         string s = Xsd.Token()!;
         _ = Xsd.StringMinMax(s, 1, 30);
         // The name must start with a letter or underscore and go on with letters, digits or
         // underscores. "P_1" passes, while "1P" or "P-1" raise a fatal error.
         if (s == null || !ParameterNameRegex().IsMatch(s))
            Xsd.SendError("ontext_Lueckenkennung_type (intern)", MsgTypeId.Fatal, "Ungültige Lückenkennung{0}!", s!);
         return s!;
      }

      private void ontext_Luecke_attlist(out string parameterlistenkennung, out string parameterkennung)
      {
         parameterlistenkennung = "";
         // The list identifier is read only from schema version E20210301 on. Older files leave it
         // "".
         if (Schemaversion >= Schema.Version.E20210301)
            _ = Xsd.Attrib(A2063.parameterlistenkennung, ontext_Lueckenkennung_type, out parameterlistenkennung, false);
         _ = Xsd.Attrib(A2063.kennung, ontext_Lueckenkennung_type, out parameterkennung, false);
      }

      private Positionsluecke ontext_Luecke_type()
      {
         // The type starts as None and is set by ontext_Luecke_class from the element name. The
         // text comes from the nested converter.
         Positionsluecke Lacke = new Positionsluecke(LueckenType.None, 0);

         ontext_Luecke_attlist(out Lacke.ParListe, out Lacke.ParKennung);
         Xsd.ComplexType_Begin(true);
         Lacke.Text = ontext_Luecke_content();
         Xsd.ComplexType_End();

         return Lacke;
      }

      private bool ontext_Luecke_class()
      {
         // Choice numbers the names in the order given: al=1, bl=2, blo=3, rw=4, and 0 if none
         // matches.
         int nr = Xsd.Choice(false, A2063.al, A2063.bl, A2063.blo, A2063.rw);

         // With Lücken not allowed, a warning is sent and nr is set to 0. No Lücke is read here
         // and the method returns false.
         if ((nr != 0) && (ListLuecken == null))
         {
            Xsd.SendError(LatestContext, MsgTypeId.Warning, "Lücken im Kontext nicht erlaubt!");
            nr = 0;
         }

         Positionsluecke? L = null;
         switch (nr)
         {
            case 1:
               _ = Xsd.Element<Positionsluecke>(A2063.al, ontext_Luecke_type, out L);
               L.Typ = LueckenType.Al;
               // The converter gets only an empty placeholder for the Lücke. Its text goes with
               // the Positionsluecke into ListLuecken.
               _tconv?.AddLuecke(L);
               break;

            case 2:
               _ = Xsd.Element<Positionsluecke>(A2063.bl, ontext_Luecke_type, out L);
               L.Typ = LueckenType.Bl;
               _tconv?.AddLuecke(L);
               break;

            case 3:
               _ = Xsd.Element<Positionsluecke>(A2063.blo, ontext_Luecke_type, out L);
               L.Typ = LueckenType.Bo;
               _tconv?.AddLuecke(L);
               break;

            case 4:
               _ = Xsd.Element<Positionsluecke>(A2063.rw, ontext_Luecke_type, out L);
               L.Typ = LueckenType.Rw;
               _tconv?.AddLuecke(L);
               break;
         }
         if (L != null)
            ListLuecken?.Add(L);

         return L != null;
      }

      #endregion

      // --- Erzeugung von formatiertem Text
      #region Erzeugung von formatiertem Text
      private void ontext_br_content()
      {
         // In memo mode TextConverter turns this into a newline instead of the base soft break.
         _tconv!.SoftBreak();
      }

      protected void ontext_br_type()
      {
         Xsd.ComplexType_Begin(false);
         ontext_br_content();
         Xsd.ComplexType_End();
      }

      private void ontext_InlPres_content()
      {
         // The empty do-while body means all work happens in the condition. The loop stops at the
         // first node that ontext_Inline_mix does not consume.
         do
         { }
         while (ontext_Inline_mix());
      }

      private void ontext_InlPres_type()
      {
         Xsd.ComplexType_Begin(true);
         ontext_InlPres_content();
         Xsd.ComplexType_End();
      }

      private bool ontext_InlStruct_class()
      {
         // br is the only inline structure element. Anything else falls through with false, so
         // presentation elements can be tried next.
         switch (Xsd.Choice(false, A2063.br))
         {
            case 1:
               ontext_br_type();
               Xsd.Element_End();
               break;
            default: return false;
         }
         return true;
      }

      private bool ontext_InlPres_class()
      {
         // Each presentation element wraps its inline content in the matching Begin/End pair.
         // Nested markup such as b containing i gives nested pairs.
         switch (Xsd.Choice(false, A2063.tt, A2063.i, A2063.b, A2063.sub, A2063.sup, A2063.u))
         {
            case 1:
               _tconv!.BeginMonospaced();
               ontext_InlPres_type();
               Xsd.Element_End();
               _tconv.EndMonospaced();
               break;

            case 2:
               _tconv!.BeginItalic();
               ontext_InlPres_type();
               Xsd.Element_End();
               _tconv.EndItalic();
               break;

            case 3:
               _tconv!.BeginBold();
               ontext_InlPres_type();
               Xsd.Element_End();
               _tconv.EndBold();
               break;

            case 4:
               _tconv!.BeginSubscript();
               ontext_InlPres_type();
               Xsd.Element_End();
               _tconv.EndSubscript();
               break;

            case 5:
               _tconv!.BeginSuperscript();
               ontext_InlPres_type();
               Xsd.Element_End();
               _tconv.EndSuperscript();
               break;

            case 6:
               _tconv!.BeginUnderline();
               ontext_InlPres_type();
               Xsd.Element_End();
               _tconv.EndUnderline();
               break;

            default: return false;
         }
         return true;
      }

      private bool ontext_Inline_class()
      {
         // br is tried before the presentation elements. If neither matches, the caller may still
         // try a Lücke.
         return ontext_InlStruct_class() || ontext_InlPres_class();
      }

      private void ontext_BlkHead_content()
      {
         do
         { }
         while (ontext_Inline_mix());
      }

      private void ontext_BlkHead_type()
      {
         Xsd.ComplexType_Begin(true);
         ontext_BlkHead_content();
         Xsd.ComplexType_End();
      }

      private void ontext_li_content()
      {
         do
         { }
         while (ontext_Flow_mix());
      }

      private void ontext_li_type()
      {
         Xsd.ComplexType_Begin(true);
         // List entries take flow content, so an li may hold text, inline markup, Lücken, and also
         // nested lists, tables or headings.
         _tconv!.BeginListEntry();
         ontext_li_content();
         _tconv!.EndListEntry();

         Xsd.ComplexType_End();
      }

      private void ontext_ol_content()
      {
         // The do-while reads at least one li before checking whether another follows.
         do
            Xsd.Element_Void(A2063.li, ontext_li_type);
         while (Xsd.TestElement(A2063.li));
      }

      private void ontext_ol_type()
      {
         Xsd.ComplexType_Begin(false);
         // true marks an ordered list. ontext_ul_type passes false.
         _tconv!.BeginList(true);
         ontext_ol_content();
         _tconv!.EndList(true);
         Xsd.ComplexType_End();
      }

      private void ontext_ul_content()
      {
         do
            Xsd.Element_Void(A2063.li, ontext_li_type);
         while (Xsd.TestElement(A2063.li));
      }

      private void ontext_ul_type()
      {
         Xsd.ComplexType_Begin(false);
         _tconv!.BeginList(false);
         ontext_ul_content();
         _tconv!.EndList(false);
         Xsd.ComplexType_End();
      }

      private void ontext_p_content()
      {
         do
         { }
         while (ontext_Inline_mix());
      }

      private void ontext_p_type()
      {
         Xsd.ComplexType_Begin(true);
         _tconv!.BeginParagraph();
         ontext_p_content();
         _tconv!.EndParagraph();

         Xsd.ComplexType_End();
      }

      private CellAlign ontext_CellVAlign_attrib()
      {
         CellAlign valign = CellAlign.AlignNone;
         string name = Xsd.Attrib_Find(A2063.valign)!;
         // Only middle, bottom and top are mapped. Any other value keeps AlignNone.
         valign = (A2063)Xsd.Tt.FromString(name) switch
         {
            A2063.middle => CellAlign.AlignVCenter,
            A2063.bottom => CellAlign.AlignBottom,
            A2063.top => CellAlign.AlignTop,
            _ => valign
         };

         return valign;
      }

      private CellAlign ontext_CellHAlign_attrib()
      {
         CellAlign valign = CellAlign.AlignNone;
         string name = Xsd.Attrib_Find(A2063.align)!;
         // Only center, right and left are mapped. Any other value leaves the horizontal alignment
         // at AlignNone.
         valign = (A2063)Xsd.Tt.FromString(name) switch
         {
            A2063.center => CellAlign.AlignCenter,
            A2063.right => CellAlign.AlignRight,
            A2063.left => CellAlign.AlignLeft,
            _ => valign
         };

         return valign;
      }

      private TableCellStyle? ontext_td_attlist()
      {
         // The width is read with ontext_percent_type, so it is always a percentage, and 0 when
         // the value is not of the form digits plus "%".
         _ = Xsd.Attrib(A2063.width, ontext_percent_type, out int width, false);

         return new TableCellStyle()
         {
            horizalign = ontext_CellHAlign_attrib(),
            vertalign = ontext_CellVAlign_attrib(),
            width = new FormatLength(width, FormatLength.Units.percent)
         };
      }

      private void ontext_td_content()
      {
         do
         { }
         while (ontext_Flow_mix());
      }

      private void ontext_td_type()
      {
         // As in ontext_Luecke_type, the attributes are read before ComplexType_Begin. The cell is
         // opened in the converter before its content is written.
         _tconv!.BeginTableCell(ontext_td_attlist());
         Xsd.ComplexType_Begin(true);
         ontext_td_content();
         Xsd.ComplexType_End();
         _tconv!.EndTableCell();
      }

      private void ontext_tr_content()
      {
         // Every row reads at least one td, then goes on while the next element is a td.
         do
         {
            _ = Xsd.Element_Begin(A2063.td, true);
            ontext_td_type();
            Xsd.Element_End();
         }
         while (Xsd.TestElement(A2063.td));
      }

      private void ontext_tr_type()
      {
         Xsd.ComplexType_Begin(false);
         _tconv!.BeginTableRow();
         ontext_tr_content();
         _tconv!.EndTableRow();
         Xsd.ComplexType_End();
      }

      private TableStyle? ontext_table_attlist()
      {
         _ = Xsd.Attrib(A2063.width, ontext_percent_type, out int width, false);
         // Both attributes are optional. The border flag becomes a border of 1 or 0.
         _ = Xsd.Attrib(A2063.border, ontext_border_type, out bool border, false);

         TableStyle ts = new TableStyle()
         {
            width = new FormatLength(width, FormatLength.Units.percent)
         };
         ts.SetBorder(border ? 1 : 0);
         return ts;
      }

      private void ontext_table_content()
      {
         do
         {
            _ = Xsd.Element_Begin(A2063.tr, true);
            ontext_tr_type();
            Xsd.Element_End();
         }
         while (Xsd.TestElement(A2063.tr));
      }

      private void ontext_table_type()
      {
         _tconv!.BeginTable(ontext_table_attlist());
         Xsd.ComplexType_Begin(false);
         ontext_table_content();
         Xsd.ComplexType_End();
         _tconv!.EndTable();
      }

      private bool ontext_Heading_class()
      {
         // h1 to h3 map to heading levels 1 to 3. Headings take only inline content.
         switch (Xsd.Choice(false, A2063.h1, A2063.h2, A2063.h3))
         {
            case 1:
               _tconv!.BeginHeading(1);
               ontext_BlkHead_type();
               Xsd.Element_End();
               _tconv.EndHeading(1);
               break;
            case 2:
               _tconv!.BeginHeading(2);
               ontext_BlkHead_type();
               Xsd.Element_End();
               _tconv.EndHeading(2);
               break;
            case 3:
               _tconv!.BeginHeading(3);
               ontext_BlkHead_type();
               Xsd.Element_End();
               _tconv.EndHeading(3);
               break;
            default: return false;
         }
         return true;
      }

      private bool ontext_List_class()
      {
         switch (Xsd.Choice(false, A2063.ul, A2063.ol))
         {
            case 1:
               Xsd.Element_Void(A2063.ul, ontext_ul_type);
               break;
            case 2:
               Xsd.Element_Void(A2063.ol, ontext_ol_type);
               break;
            default: return false;
         }
         return true;
      }

      private bool ontext_Table_class()
      {
         // Tables are the only special block. The false argument makes a missing table return
         // false instead of ending the choice.
         return Xsd.Element_Void(A2063.table, ontext_table_type, false);
      }

      private bool ontext_BlkStruct_class()
      {
         return Xsd.Element_Void(A2063.p, ontext_p_type, false);
      }

      private bool ontext_BlkSpecial_class()
      {
         return ontext_Table_class();
      }

      private bool ontext_Block_class()
      {
         // p is tried before table. Text and Lücken at block level reach this only through the
         // surrounding mix methods.
         return ontext_BlkStruct_class() || ontext_BlkSpecial_class();
      }

      private bool ontext_Memo_mix()
      {
         // SetInMemo returns the previous flag, which is restored before returning. A memo-style
         // read inside other content therefore does not leave the converter in memo mode.
         bool memo = _tconv!.SetInMemo(true);
         bool handled = false;
         switch (Xsd.GetNodeType())
         {
            case NodeType.NodeElement:
               handled = ontext_InlStruct_class();
               break;
            case NodeType.NodeText:
               // Whitespace in the text node is replaced before writing. NextElement then moves
               // past the node, so the loop advances.
               _tconv.Text(Xsd.TextContent(Whitespace.WsReplace)!);
               Xsd.NextElement();
               handled = true;
               break;
         }
         _ = _tconv.SetInMemo(memo);
         return handled;
      }

      private bool ontext_Inline_mix()
      {
         bool handled = false;
         switch (Xsd.GetNodeType())
         {
            case NodeType.NodeElement:
               // Inline content also takes Lücken. Those are accepted only when ListLuecken is
               // set.
               handled = ontext_Inline_class() || ontext_Luecke_class();
               break;
            case NodeType.NodeText:
               _tconv!.Text(Xsd.TextContent(Whitespace.WsReplace)!);
               Xsd.NextElement();
               handled = true;
               break;
         }
         return handled;
      }

      private bool ontext_Block_mix()
      {
         bool handled = false;
         switch (Xsd.GetNodeType())
         {
            case NodeType.NodeElement:
               // Block level takes headings, lists, paragraphs, tables and bare text, but no
               // inline markup or Lücken directly.
               handled = ontext_Heading_class() || ontext_List_class() || ontext_Block_class();
               break;
            case NodeType.NodeText:
               _tconv!.Text(Xsd.TextContent(Whitespace.WsReplace)!);
               Xsd.NextElement();
               handled = true;
               break;
         }
         return handled;
      }

      private bool ontext_Flow_mix()
      {
         bool handled = false;
         switch (Xsd.GetNodeType())
         {
            case NodeType.NodeElement:
               // Flow content is block plus inline content. It is used inside list entries and
               // table cells.
               handled = ontext_Heading_class() || ontext_List_class() || ontext_Block_class() || ontext_Inline_class() || ontext_Luecke_class();
               break;
            case NodeType.NodeText:
               _tconv!.Text(Xsd.TextContent(Whitespace.WsReplace)!);
               Xsd.NextElement();
               handled = true;
               break;
         }
         return handled;
      }

      protected LargeStringA2063 ontext_memo_content()
      {
         // A memo has no IRefItem, so the result is built with a null reference.
         ParseParams item = new ParseParams(null, Xsd.Ae);
         _tconv = new TextConverter(item);
         while (ontext_Memo_mix()) ;

         LargeStringA2063 ls = _tconv.TextContent(null)!;

         return ls;
      }

      protected LargeStringA2063 ontext_memo_type()
      {
         // Clearing ListLuecken makes any Lücke inside a memo produce a warning. Memo_mix also
         // never tries Lücken.
         ListLuecken = null;
         Xsd.ComplexType_Begin(true);
         LargeStringA2063 ret = ontext_memo_content();
         Xsd.ComplexType_End();
         return ret;
      }

      protected LargeStringA2063? ontext_text_content()
      {
         ParseParams item = new ParseParams(new IRefItem(), Xsd.Ae);
         // Each call gets a new converter, so nothing carries over from the previous text.
         _tconv = new TextConverter(item);
         while (ontext_Block_mix()) ;

         // The result carries the IRefItem that was created together with this converter's
         // ParseParams.
         return _tconv.TextContent(item.RefItem);
      }

      protected LargeStringA2063? ontext_text_type(bool bMitLuecken)
      {
         // A new list per call when Lücken are allowed. Otherwise null, which makes
         // ontext_Luecke_class warn.
         ListLuecken = bMitLuecken ? new PositionslueckenList() : null;
         Xsd.ComplexType_Begin(false);
         LargeStringA2063? ret = ontext_text_content();
         Xsd.ComplexType_End();
         return ret;
      }

      /// <summary>
      /// One or more digits, then "%", with nothing before or after. The first group is the number.
      /// </summary>
      private static readonly Regex _a2063PercentRegex = new(@"^(\d+)%$");
      private static Regex A2063PercentRegex() => _a2063PercentRegex;
      /// <summary>
      /// Pattern for Lücke identifiers, checked by ontext_Lueckenkennung_type.
      /// </summary>
      private static readonly Regex _parameterNameRegex = new(@"^[A-Za-z_][0-9A-Za-z_]*$");
      private static Regex ParameterNameRegex() => _parameterNameRegex;

      #endregion
   }
}
