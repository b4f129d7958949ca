/*
 * Grid that lists error entries with an icon, one or two places and a message. InitializeControl
 * must run first: it adds the backing DataTable's four columns and sets how they are shown.
 * SetErrorGrid then fills the table, showing the second place column only when some entry has one
 * and leaving out entries flagged IsXml. The image handler maps each error type to an icon through
 * a fixed ordered list, and that icon is stored as bytes in the Typ column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.Properties;

namespace LanbeVio.UiControls.DataGrid;

public class AvaDataGridViewError : AvaDataGridView
{
	private readonly AvaDataGridViewErrorImageHandler _imageHandler = new();

	public void InitializeControl(DataControl dc, ParamsUi uip)
	{
		AllowUserToResizeColumns = true;
		AllowUserToResizeRows = false;
		AllowUserToAddRows = false;
		AllowUserToDeleteRows = false;

		RowHeadersVisible = false;
		ColumnHeadersVisible = false;

		AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

		InitDataTable(uip);

		// Typ holds image bytes, which SetErrorGrid produces from the handler's icons.
		DataTable.Columns.Add("Typ", typeof(byte[]));
		DataTable.Columns.Add("Ort");
		DataTable.Columns.Add("Ort2");
		DataTable.Columns.Add("Nachricht");

		SetColumn("Typ", Resources.AvaDataGridViewError_ColTyp,  AvaDataType.Img, 30, false, true, true);
		SetColumn("Ort", Resources.AvaDataGridViewError_ColOrt, AvaDataType.Text, 120, false, true, true);
		SetColumn("Ort2", "", AvaDataType.Text, 120, false, true, true);
		SetColumn("Nachricht", Resources.AvaDataGridViewError_ColNachricht, AvaDataType.Text, 100, true);

		SetNoDataLabel(Resources.AvaDataGridViewError_NoDataText);

		InitExportOutput(dc, "Protokoll");
		VirtualMode = true;
	}

	public void SetErrorGrid(List<IErrorContent> ec)
	{
		// Visibility is decided from every entry, including those skipped below as IsXml.
		SetColumnVisibility("Ort2", ec.Any(x => !string.IsNullOrEmpty(x.Place2)));
		// Each call replaces the previous rows rather than appending to them.
		DataTable.Rows.Clear();

		foreach (var e in ec.Where(e => !e.IsXml))
		{
			var dr = DataTable.NewRow();
			dr["Typ"] = FormUtils.ImageToByteArray(_imageHandler.ErrorTypeToImage(e.Type)!);
			dr["Ort"] = e.Place;
			dr["Ort2"] = e.Place2;
			dr["Nachricht"] = e.Error;
			DataTable.Rows.Add(dr);
		}
	}
}

public class AvaDataGridViewErrorImageHandler : Control
{
	public AvaDataGridViewErrorImageHandler()
	{
		// This order must match the order of the images added below, because a type's position in
		// this list is the image index.
		_imageListErrorOrder = [ErrorType.Fatal, ErrorType.Error, ErrorType.Warning, ErrorType.Information, ErrorType.DebugWarning];
		_imageListErrorIcons = new ImageList
		{
			ColorDepth = ColorDepth.Depth8Bit,
			TransparentColor = System.Drawing.Color.Transparent
		};
		if (DesignMode)
		{
			return;
		}
		var images = new List<System.Drawing.Image>
		{
			Resources.DgvError_Fatal.ByteArrayToImage(),
			Resources.DgvError_Fehler.ByteArrayToImage(),
			Resources.DgvError_Warning.ByteArrayToImage(),
			Resources.DgvError_Info.ByteArrayToImage(),
			Resources.DgvError_Debug.ByteArrayToImage()
		};
		_imageListErrorIcons.Images.AddRange(images.ToArray());
	}

	private readonly ImageList _imageListErrorIcons;
	private readonly List<ErrorType> _imageListErrorOrder;

	/// <summary>
	/// A type not in the list falls back to index 0, the Fatal icon.
	/// </summary>
	private int ErrorTypeToImageIndex(ErrorType et)
	{
		for (var i = 0; i < _imageListErrorOrder.Count; i++)
		{
			if (_imageListErrorOrder[i] == et)
			{
				return i;
			}
		}
		return 0;
	}

	public System.Drawing.Image ErrorTypeToImage(ErrorType et)
	{
		var index = ErrorTypeToImageIndex(et);
		return _imageListErrorIcons.Images[index];
	}
}
