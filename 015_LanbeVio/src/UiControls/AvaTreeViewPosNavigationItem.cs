/*
 * Wraps a Position as an entry of the position navigation tree, keeping its type, its keyword and
 * an index string built from the id prefix, the position and the ogUnited flag. The collection
 * holds these entries, and its Copy hands back the same instance rather than a duplicate.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project;
using System.Collections.Generic;

namespace LanbeVio.UiControls;

public class TreeViewPosNavigationItem : IAvaCollectionItem
{
    private Position bbp;

    public TreeViewPosNavigationItem(Position pos, bool ogUnited, string idPrefix = "")
    {
        bbp = pos;
        Typ = bbp.Typ;
        Text = bbp.Stichwort;
        Parents = new LinkedList<string>();
        // TreeViewPosNavigation builds its node keys with this same call, so Nodes.Find(Index)
        // locates this entry's node.
        Index = LvContainer.GetPosIndexProjectLv(idPrefix, bbp, ogUnited);
    }

    public Position Position => bbp;
    public string Index { get; }
    public PosTyp Typ;
    public string Text;
    public LinkedList<string> Parents;

    public bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not TreeViewPosNavigationItem avaItem)
        {
            return false;
        }

        return Text == avaItem.Text && Index == avaItem.Index;
    }
}

public class TreeViewPosNavigationItemCol : AvaCollection<TreeViewPosNavigationItem>
{
    public TreeViewPosNavigationItemCol() : base(true)
    {
    }

    protected override AvaCollection<TreeViewPosNavigationItem> GetCollectionConstructor()
    {
        return new TreeViewPosNavigationItemCol();
    }

    protected override TreeViewPosNavigationItem Copy(TreeViewPosNavigationItem item)
    {
        return item;
    }
}
