/*
 * Serializable per-key cell style. Colors are kept as HTML strings and turned into Color on each
 * read, with null meaning Color.Empty. Index exposes Key to the collection, and IsEqual compares
 * key, both color strings and font style.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LanbeVio.DataTypes;
using LanbeVio.Logics;

namespace LanbeVio.UiControls.DataGrid;

[Serializable]
public class AvaDgvCellFormattingSettings : IAvaCollectionItem
{
	public string Key;
	public string BgColorHtml;
	public string ForeColorHtml;

	public Color BgColor
	{
		get
		{
			return BgColorHtml == null ? Color.Empty : ColorTranslator.FromHtml(BgColorHtml);
		}
	}

	public Color ForeColor
	{
		get
		{
			return ForeColorHtml == null ? Color.Empty : ColorTranslator.FromHtml(ForeColorHtml);
		}
	}

	public FontStyle FStyle;

	public AvaDgvCellFormattingSettings()
	{
		BgColorHtml = null;
		ForeColorHtml = null;
		FStyle = FontStyle.Regular;
	}

	/// <summary>
	/// An empty color leaves its HTML field null; FStyle keeps its default, FontStyle.Regular.
	/// </summary>
	public AvaDgvCellFormattingSettings(string key, Color foreColor)
	{
		Key = key;
		if (foreColor != Color.Empty)
		{
			ForeColorHtml = ColorTranslator.ToHtml(foreColor);
		}
	}

	public AvaDgvCellFormattingSettings(string key, Color backColor, Color foreColor, bool bold = false)
	{
		Key = key;
		if (backColor != Color.Empty)
		{
			BgColorHtml = ColorTranslator.ToHtml(backColor);
		}
		if (foreColor != Color.Empty)
		{
			ForeColorHtml = ColorTranslator.ToHtml(foreColor);
		}
		FStyle = bold ? FontStyle.Bold : FontStyle.Regular;
	}

	/// <summary>
	/// NonSerialized keeps this list out of binary serialization, so it is null after
	/// deserializing.
	/// </summary>
	[field: NonSerialized]
	public List<string> ColRestriction;

	public string Index => Key;

	/// <summary>
	/// ColRestriction is not compared, so two items that differ only there count as equal.
	/// </summary>
	public bool IsEqual(IAvaCollectionItem item)
	{
		if (item is not AvaDgvCellFormattingSettings otherItem)
		{
			return false;
		}
		return Key == otherItem.Key && BgColorHtml == otherItem.BgColorHtml && ForeColorHtml == otherItem.ForeColorHtml &&
		       FStyle == otherItem.FStyle;
	}
}
