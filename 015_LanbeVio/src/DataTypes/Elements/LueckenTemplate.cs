/*
 * Describes how one gap of a Positionstext is filled, keyed by that text's index and a type
 * number, and provides a collection for these templates. Index dereferences ReferencePt, so it
 * needs a template whose ReferencePt is set.
 */
using LanbeVio.DataTypes.Pos;

namespace LanbeVio.DataTypes.Elements;
public class LueckenTemplate : IAvaCollectionItem
{
    public Mode ContentMode;
    public string Content;
    public Positionstext? ReferencePt;
    public string TypeNum;

    public string Index => GetIndex(ReferencePt!.Index, TypeNum);

    public LueckenTemplate()
    {
        ContentMode = Mode.Empty;
        Content = "";
        ReferencePt = null;
        TypeNum = "";
    }

    public LueckenTemplate(LueckenTemplate lt)
    {
        ContentMode = lt.ContentMode;
        Content = lt.Content;
        // The referenced Positionstext is shared, not copied.
        ReferencePt = lt.ReferencePt;
        TypeNum = lt.TypeNum;
    }

    public bool IsEqual(IAvaCollectionItem item)
            => item is LueckenTemplate lt
                   && ContentMode == lt.ContentMode
                   && Content == lt.Content
                   && ReferencePt == lt.ReferencePt
                   && TypeNum == lt.TypeNum;

    public bool IsEmpty()
    {
        // A template without a reference text or a type number counts as empty, whatever its
        // content.
        return ReferencePt == null || string.IsNullOrEmpty(TypeNum);
    }

    public static string GetIndex(string index, string typeNum)
    {
        // Static so that lookup keys can be built without an instance; e.g. index "A" and type
        // number "2" give "A|2".
        return index + "|" + typeNum;
    }

    public enum Mode
    {
        Empty,
        FixedText,
        ElementProperty
    }
}

public class LueckenTemplateCollection : AvaCollection<LueckenTemplate>
{
    protected override AvaCollection<LueckenTemplate> GetCollectionConstructor() => new LueckenTemplateCollection();
    protected override LueckenTemplate Copy(LueckenTemplate item) => new(item);

    public LueckenTemplateCollection() : base(true) { }
}
