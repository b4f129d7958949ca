/*
 * An event signature with a sender and an ImageAttributeEventArgs, in the usual .NET pattern.
 */
namespace LanbeVio.DataTypes.Pos.Text.Image
{
    public delegate void ImageAttributeEventHandler(object sender, ImageAttributeEventArgs e);
}
