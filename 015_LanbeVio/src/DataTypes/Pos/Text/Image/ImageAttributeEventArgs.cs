namespace LanbeVio.DataTypes.Pos.Text.Image
{
	/// <summary>
	/// Event upon <see cref="ImageAttributes"/>.
	/// </summary>
	/// <remarks>
	/// Use if <see cref="ImageAttributes"/> are set by events.
	/// </remarks>
	public class ImageAttributeEventArgs : EventArgs
	{
		/// <summary>
		/// Image attributes
		/// </summary>
		public readonly ImageAttributes Tia;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="tia">The saved <see cref="ImageAttributes"/>.</param>
		public ImageAttributeEventArgs(ImageAttributes tia)
		{
			Tia = tia;
		}
	}
}
