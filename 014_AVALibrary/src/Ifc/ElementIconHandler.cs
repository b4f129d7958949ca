/*
 * Supplies icons for element categories and for element link states from two image lists loaded
 * from embedded resources. A category finds its icon by its position in a fixed order list, and
 * that list must follow the order in which the category images are added.
 * ElementCategoryMultiSelectControl creates one instance and asks it for one icon per grid row.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using System.Collections.Generic;

namespace AVALibrary.Ifc;

public class ElementIconHandler : System.Windows.Forms.Control
{
    /// <summary>
    /// Index i here must match image i in ImageListBauteilType: 19 categories map to images 0 to
    /// 18, and the extra final image is the folder icon.
    /// </summary>
    private readonly List<ElementCategory> _imageListBauteilOrder;
    public System.Windows.Forms.ImageList ImageListConnectionType;
    public System.Windows.Forms.ImageList ImageListBauteilType;

    public ElementIconHandler()
    {
        _imageListBauteilOrder = [ElementCategory.None, ElementCategory.Door,
                ElementCategory.OpeningElement, ElementCategory.Wall, ElementCategory.Window, ElementCategory.Roof,
                ElementCategory.Slab, ElementCategory.Space, ElementCategory.Beam, ElementCategory.Column, ElementCategory.Footing,
                ElementCategory.BuildingElementProxy, ElementCategory.Furniture, ElementCategory.Plate, ElementCategory.Railing,
                ElementCategory.Covering, ElementCategory.CurtainWall, ElementCategory.Unknown, ElementCategory.Stair];

        ImageListConnectionType = new System.Windows.Forms.ImageList
        {
            ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit,
            TransparentColor = System.Drawing.Color.Transparent
        };
        // In design mode no images are loaded and both lists stay empty.
        if (!this.DesignMode)
        {
            ImageListConnectionType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.m_Pos_nurAVA_16));
            ImageListConnectionType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.m_Pos_verknüpft_16));
            ImageListConnectionType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.m_Pos_unterbrochen_16));
        }

        ImageListBauteilType = new System.Windows.Forms.ImageList
        {
            ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit,
            TransparentColor = System.Drawing.Color.Transparent
        };

        if (!this.DesignMode)
        {
            // The add order below is the index contract shared with _imageListBauteilOrder and
            // ElementToConnectionTypeImage, so any insertion must also be made in that order list.
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_none));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_door));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_empty));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_wall));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_window));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_roof));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_decke));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_room));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_beam));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_column));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_footing));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_freeType));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_furniture));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_plate));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_railing));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_covering));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_curtainwall));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_unkown));
            // This image is looked up by resource name through the ResourceManager and cast to
            // byte[], not read through a typed property.
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage((byte[])AVALibrary.Properties.Resources.ResourceManager.GetObject("ifcTyp_stair")));
            ImageListBauteilType.Images.Add(LanbeVio.Logics.ConvertUtils.ByteArrayToImage(AVALibrary.Properties.Resources.ifcTyp_folder));
        }
    }

    /// <summary>
    /// Linear search: Wall gives 3, Stair gives 18, and a category missing from the list gives 0,
    /// which is the None icon.
    /// </summary>
    public int CategoryToIBauteilImageIndex(ElementCategory category)
    {
        for (var i = 0; i < _imageListBauteilOrder.Count; i++)
            if (_imageListBauteilOrder[i] == category)
                return i;
        return 0;
    }

    /// <summary>
    /// The folder image is added last, so it is at Count - 1, which is 19 when all images are
    /// loaded.
    /// </summary>
    public int BauteilImageFolder => (ImageListBauteilType.Images.Count - 1);

    public System.Drawing.Image IfcContentToBauteilImage(ElementCategory cat)            
    {
        var index = CategoryToIBauteilImageIndex(cat);
        return ImageListBauteilType.Images[index];
    }


    /// <summary>
    /// Index 0 is the default, 1 applies when IfcContent is set, and 2 applies only when IfcContent
    /// is null and FreeProperties holds at least one entry, so IfcContent takes precedence.
    /// </summary>
    public System.Drawing.Image ElementToConnectionTypeImage(Element currentElement)
    {
        System.Drawing.Image image = ImageListConnectionType.Images[0];

        if (currentElement.IfcContent != null)
            image = ImageListConnectionType.Images[1];
        else if (currentElement.FreeProperties.Count > 0)
            image = ImageListConnectionType.Images[2];

        return image;
    }
}
