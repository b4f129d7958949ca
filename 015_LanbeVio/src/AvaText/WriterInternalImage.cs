/*
 * Collects each image the parse reports into the public ImageList in call order. All other
 * callbacks keep the behaviour of WriterBase.
 */
using System.Collections.Generic;
using ImageAttributes = LanbeVio.DataTypes.Pos.Text.Image.ImageAttributes;

namespace LanbeVio.AvaText
{
    public class WriterInternalImage : WriterBase
    {
        public WriterInternalImage(ParseParams pp) : base(pp) { }
        public List<ImageAttributes> ImageList = [];
        public override void Image(ImageAttributes image)
        {
            ImageList.Add(image);
        }
    }
}
