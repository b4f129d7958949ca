/*
 * Collects the settings for parsing long text into a DevExpress document: a print format, heading
 * sizes, spacings and numbering indents derived from that format, gap parsing mode, and graphics
 * flags copied from the parameters. The constructors fill in defaults, and SetPrintFormatObject
 * can be called again later to switch the format and recompute the derived values.
 */
namespace LanbeVio.AvaText.DevX;

using System.Collections.Generic;

using Config;
using Config.Output;
using Config.Datatypes;
using DataTypes.Pos.Text.Luecke;
using DataTypes.Error;
using Logics.Parser;

public class ParseParamsDevX : ParseParams {
	public Params Params;
	public PrintFormatObject Pfo { get; private set; } = null!;
	public bool JustifyText;
	public bool Append;
	public bool KeepStyles;
	public bool PrintGrafik;
	public bool CompressGrafik;
	public string FontMono;
	public float SizeH1;
	public float SizeH2;
	public float SizeH3;

	public float SpacingFront;
	public float SpacingBack;
	public float SpacingParagraph;

	public float SpacingParagraphList;
	public float SpacingParagraphTable;

	public float IndentNumbering;
	public float HangNumbering;
	public LueckenParseMode Lpm;
	public Positionsluecke.Access LAccess;
	public string StwLuecke;
	public Dictionary<string, string> ParameterKennungen;

	public string? ImageFolderPath;

	/// <summary>
	/// Uses the configuration's UiP parameters, with their FLangtext format as the print format.
	/// </summary>
	public ParseParamsDevX(
		ProgramConfig config,
		IRefItem refItem,
		AvaError ae
	) : this(config.UiP, config.UiP.FLangtext, refItem, ae) {
	}

	public ParseParamsDevX(
		Params param,
		PrintFormatObject font,
		IRefItem refItem,
		AvaError ae
	) : base(refItem, ae) {
		ParseTextVariableValues = true;

		Params = param;

		FontMono = "Courier New";

		SetPrintFormatObject(font);

		JustifyText = param.LangtextJustified;
		Append = false;
		KeepStyles = false;
		Lpm = LueckenParseMode.Text;

		LAccess = Positionsluecke.Access.All;
		StwLuecke = "";
		ParameterKennungen = [];

		// initalize from config
		PrintGrafik = Params.PrintGrafik;
		// Copied once here, so later changes to Params do not reach this field.
		CompressGrafik = Params.CompressGrafik;
	}


	/// <summary>
	/// Overwrites every derived size, spacing and indent, discarding earlier manual changes; for a
	/// 10-point font, H1 is 20, H2 15, H3 12, indent 30 and hang 15 points.
	/// </summary>
	public void SetPrintFormatObject(PrintFormatObject font) {
		Pfo = font;
		SizeH1 = font.Font.FontValue.SizeInPoints*2;
		SizeH2 = font.Font.FontValue.SizeInPoints*1.5F;
		SizeH3 = font.Font.FontValue.SizeInPoints*1.2F;

		SpacingFront = Pfo.SpacingFront;
		SpacingBack = Pfo.SpacingBack;
		SpacingParagraph = Pfo.SpacingParagraph;
		SpacingParagraphList = Pfo.SpacingListEntries;
		SpacingParagraphTable = Pfo.SpacingTableRows;

		IndentNumbering = font.Font.FontValue.SizeInPoints*3F;
		HangNumbering = font.Font.FontValue.SizeInPoints*1.5F;
	}
}
