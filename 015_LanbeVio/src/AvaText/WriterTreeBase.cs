/*
 * Base for writers that build a node tree instead of a string. PushParent attaches a node to the
 * current parent and makes it the new parent until PopParent. PushFont/PopFont keep the active
 * font as a stack of merged styles. GetRoot returns the built tree.
 */
using LanbeVio.AvaText.Tree;
using System.Collections.Generic;

namespace LanbeVio.AvaText;

public class WriterTreeBase : WriterBase
{
    /// <summary>
    /// null stands for no font formatting; PushFont also turns an empty merged style into null.
    /// </summary>
    protected FontStyle CurrentFont;

    protected LanbeVio.AvaText.Tree.Builder Builder = new LanbeVio.AvaText.Tree.Builder();

    protected Stack<FontStyle> FontStack = new Stack<FontStyle>();

    public WriterTreeBase(ParseParams pp)
        : base(pp)
    {
    }

    protected void PushParent(Node parent)
    {
        Builder.AddChild(parent);
        Builder.PushKnoten(parent);
    }

    protected void PopParent()
    {
        Builder.PopKnoten();
    }

    protected static FontStyle SetZeichenformat(Zeichenformat f, FontStyle style)
    {
        var fontFormat = new FontFormat(f);
        // Returns a merged copy of style. When that copy is null, it returns a new style built
        // from f alone.
        FontStyle fontStyle = FontStyle.Copy(style, true);
        if (fontStyle == null)
        {
            fontStyle = new FontStyle(fontFormat);
        }
        else
        {
            fontStyle.fontformat.Unite(fontFormat);
        }
        return fontStyle;
    }

    protected void PushFont(FontStyle style)
    {
        // Push and pop are both skipped while IgnoreContent is set. IgnoreContent must not change
        // between a PushFont and its PopFont, or the stack gets out of step, and Pop on an empty
        // Stack throws.
        if (!IgnoreContent)
        {
            FontStack.Push(CurrentFont);
            CurrentFont = FontStyle.Copy(CurrentFont, false);
            if (CurrentFont == null)
            {
                CurrentFont = FontStyle.Copy(style, true);
                return;
            }
            FontStyle.Unite(CurrentFont, style);
            if (CurrentFont.IsEmpty())
            {
                CurrentFont = null;
            }
        }
    }

    protected void PopFont()
    {
        if (!IgnoreContent)
        {
            CurrentFont = FontStack.Pop();
        }
    }

    public Node GetRoot()
    {
        return Builder.Root();
    }
}
