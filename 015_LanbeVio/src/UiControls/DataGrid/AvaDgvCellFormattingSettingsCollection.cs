/*
 * Serializable collection of cell formatting settings; new instances come from the parameterless
 * constructor, which passes true to the base, and copying a single item throws.
 */
using System;
using LanbeVio.DataTypes;

namespace LanbeVio.UiControls.DataGrid;

[Serializable]
public class AvaDgvCellFormattingSettingsCollection : AvaCollection<AvaDgvCellFormattingSettings>
{
	protected override AvaCollection<AvaDgvCellFormattingSettings> GetCollectionConstructor()
	{
		return new AvaDgvCellFormattingSettingsCollection();
	}

	protected override AvaDgvCellFormattingSettings Copy(AvaDgvCellFormattingSettings item)
	{
		throw new InvalidOperationException();
	}

	public AvaDgvCellFormattingSettingsCollection() : base(true)
	{
	}
}
