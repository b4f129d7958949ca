/*
 * Renders parsed text as HTML-like markup. Start wraps all output in a span carrying the
 * configured font size and family and a font tag with the configured color, and Finish closes
 * both. Paragraphs, monospaced text, tables and images become p, code, table and img tags. Each
 * gap is drawn as a configured replacer text, optionally bold, italic or underlined per gap type.
 * Display settings come from _uip and the font from _pfo; Rw gaps use the Al settings.
 */
using LanbeVio.AvaText.DevX;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.FileOperations.AvaXml;
using System;
using System.Drawing;
using Luecke = LanbeVio.DataTypes.Pos.Text.Luecke;
using Error = LanbeVio.DataTypes.Error;

namespace LanbeVio.AvaText;

public class WriterView : WriterInternal
{
    /// <summary>
    /// Set by an "as" cast, so it is null unless pp.Params is a ParamsUiMain. The paragraph and gap
    /// methods dereference it directly, so they need one.
    /// </summary>
    private readonly ParamsUiMain _uip;

    private PrintFormatObject _pfo;

    /// <summary>
    /// Scale applied to image width and height in Image.
    /// </summary>
    private readonly double _imgfactor;

    /// <summary>
    /// Output length right after Start opened the wrapper tags; Finish compares against it to see
    /// whether anything else was written.
    /// </summary>
    private int _fontOnlyOutputLength;

    public WriterView(ParseParamsDevX pp)
        : base(pp)
    {
        _uip = pp.Params as ParamsUiMain;
        _pfo = pp.Pfo;
        _imgfactor = 3.82;
        SkipBlockFromTableCells = true;
    }

    public override void Start()
    {
        base.Start();
        // Falls back to PrintFormatObject.InitDefault() and reports an error when the print
        // format, its font or the font value is missing.
        if (_pfo == null || _pfo.Font == null || _pfo.Font.FontValue == null)
        {
            _pfo = PrintFormatObject.InitDefault();
            Params.Ae.OnError("Writer-View (intern)", Error.ErrorType.Error, "Schriftyp konnte nicht initialisert werden! Standard : Arial,10pt");
        }
        // Invariant formatting keeps '.' as the decimal separator, giving "10.5pt" under any
        // culture.
        var spanAttributes = new System.Collections.Generic.List<SimpleXmlWriter.Attribute>
        {
            new SimpleXmlWriter.Attribute("Style", FormattableString.Invariant($"font-size:{_pfo.Font.FontValue.Size}pt;font-family:{_pfo.Font.FontValue.Name};"))
        };
        var fontAttributes = new System.Collections.Generic.List<SimpleXmlWriter.Attribute>
        {
            new SimpleXmlWriter.Attribute("Color", ColorTranslator.ToHtml(_pfo.Color) ?? "")
        };
        OpenTag("span", spanAttributes);
        OpenTag("font", fontAttributes);
        _fontOnlyOutputLength = GetString().Length;
    }

    public override void Finish(Exception e)
    {
        // An exception passed in is only reported through the error callback; finishing still
        // continues.
        if (e != null)
        {
            Params.Ae.OnError("Writer-View (intern)", Error.ErrorType.Error, e.Message);
        }
        // If nothing was written after the wrapper, the tags are left unclosed and base.Start()
        // runs again. Otherwise font and span close in the reverse of their opening order.
        if (GetString().Length == _fontOnlyOutputLength)
        {
            base.Start();
            return;
        }
        CloseTag("font");
        CloseTag("span");
    }

    public override void BeginParagraph(ParagraphStyle style)
    {
        var list = new System.Collections.Generic.List<SimpleXmlWriter.Attribute>();
        // With LangtextJustified the paragraph gets align="justify"; otherwise it has no
        // attributes.
        if (_uip.LangtextJustified)
        {
            list.Add(new SimpleXmlWriter.Attribute("align", "justify"));
        }
        OpenTag("p", list);
    }

    public override void EndParagraph()
    {
        CloseTag("p");
    }

    public override void BeginMonospaced(FontStyle style)
    {
        OpenTag("code", null);
    }

    public override void EndMonospaced()
    {
        CloseTag("code");
    }

    public override void EmptyLuecke(LueckeData ld)
    {
        // An empty gap shows the configured replacer inside the same formatting a gap with content
        // gets.
        BeginLuecke(ld);
        WriteReplacerFromType(ld.LType);
        EndLuecke(ld);
    }

    public override void BeginLuecke(LueckeData ld)
    {
        // Opens bold, italic and underline in that order, as the gap type's settings ask. Rw uses
        // the Al settings, and other types get no formatting.
        if (ld.LType.Equals(Luecke.LueckenType.Ab))
        {
            if (_uip.LueckenAB.DisplayLueckenBold)
            {
                BeginBold(null);
            }
            if (_uip.LueckenAB.DisplayLueckenItalic)
            {
                BeginItalic(null);
            }
            if (_uip.LueckenAB.DisplayLueckenUnderline)
            {
                BeginUnderline(null);
            }
        }
        else if (ld.LType.Equals(Luecke.LueckenType.Al) || ld.LType.Equals(Luecke.LueckenType.Rw))
        {
            if (_uip.LueckenAL.DisplayLueckenBold)
            {
                BeginBold(null);
            }
            if (_uip.LueckenAL.DisplayLueckenItalic)
            {
                BeginItalic(null);
            }
            if (_uip.LueckenAL.DisplayLueckenUnderline)
            {
                BeginUnderline(null);
            }
        }
        else if (ld.LType.Equals(Luecke.LueckenType.Bl))
        {
            if (_uip.LueckenBL.DisplayLueckenBold)
            {
                BeginBold(null);
            }
            if (_uip.LueckenBL.DisplayLueckenItalic)
            {
                BeginItalic(null);
            }
            if (_uip.LueckenBL.DisplayLueckenUnderline)
            {
                BeginUnderline(null);
            }
        }
        else if (ld.LType.Equals(Luecke.LueckenType.Bo))
        {
            if (_uip.LueckenBO.DisplayLueckenBold)
            {
                BeginBold(null);
            }
            if (_uip.LueckenBO.DisplayLueckenItalic)
            {
                BeginItalic(null);
            }
            if (_uip.LueckenBO.DisplayLueckenUnderline)
            {
                BeginUnderline(null);
            }
        }
    }

    public override void EndLuecke(LueckeData ld)
    {
        // Closes in reverse order (underline, italic, bold) so the tags nest properly. BeginLuecke
        // and EndLuecke both read the settings, so these must not change in between.
        if (ld.LType.Equals(Luecke.LueckenType.Ab))
        {
            if (_uip.LueckenAB.DisplayLueckenUnderline)
            {
                EndUnderline();
            }
            if (_uip.LueckenAB.DisplayLueckenItalic)
            {
                EndItalic();
            }
            if (_uip.LueckenAB.DisplayLueckenBold)
            {
                EndBold();
            }
        }
        else if (ld.LType.Equals(Luecke.LueckenType.Al) || ld.LType.Equals(Luecke.LueckenType.Rw))
        {
            if (_uip.LueckenAL.DisplayLueckenUnderline)
            {
                EndUnderline();
            }
            if (_uip.LueckenAL.DisplayLueckenItalic)
            {
                EndItalic();
            }
            if (_uip.LueckenAL.DisplayLueckenBold)
            {
                EndBold();
            }
        }
        else if (ld.LType.Equals(Luecke.LueckenType.Bl))
        {
            if (_uip.LueckenBL.DisplayLueckenUnderline)
            {
                EndUnderline();
            }
            if (_uip.LueckenBL.DisplayLueckenItalic)
            {
                EndItalic();
            }
            if (_uip.LueckenBL.DisplayLueckenBold)
            {
                EndBold();
            }
        }
        else if (ld.LType.Equals(Luecke.LueckenType.Bo))
        {
            if (_uip.LueckenBO.DisplayLueckenUnderline)
            {
                EndUnderline();
            }
            if (_uip.LueckenBO.DisplayLueckenItalic)
            {
                EndItalic();
            }
            if (_uip.LueckenBO.DisplayLueckenBold)
            {
                EndBold();
            }
        }
    }

    public override void BeginTable(TableStyle style)
    {
        var list = new System.Collections.Generic.List<SimpleXmlWriter.Attribute>();
        if (style != null)
        {
            bool hasBorder = style.HasBorder();
            int valueUnit = (int)FormatLength.GetValueUnit(style.width, FormatLength.Units.percent);
            // A width that resolves to 0 percent adds no width attribute; 50 gives width="50%".
            if (valueUnit != 0)
            {
                list.Add(new SimpleXmlWriter.Attribute("width", $"{valueUnit}%"));
            }
            // A border adds border="1" plus collapsed borders; a null style gives a bare table
            // tag.
            if (hasBorder)
            {
                list.Add(new SimpleXmlWriter.Attribute("border", "1"));
                list.Add(new SimpleXmlWriter.Attribute("style", "border-collapse:collapse;"));
            }
        }
        OpenTag("table", list);
    }

    public override void Image(ImageAttributes image)
    {
        // Width and height are multiplied by _imgfactor and formatted invariantly, so width 100
        // gives "382". Alignment and reference are written as their enum names.
        var attributes = new System.Collections.Generic.List<SimpleXmlWriter.Attribute>
        {
            new SimpleXmlWriter.Attribute("src", image.Source),
            new SimpleXmlWriter.Attribute("width", FormattableString.Invariant($"{image.Width * _imgfactor}")),
            new SimpleXmlWriter.Attribute("height", FormattableString.Invariant($"{image.Height * _imgfactor}")),
            new SimpleXmlWriter.Attribute("imgAlign", $"{image.Alignment}"),
            new SimpleXmlWriter.Attribute("imgRef", $"{image.Reference}")
        };
        EmptyTag("img", attributes);
    }

    private void WriteReplacerFromType(Luecke.LueckenType lt)
    {
        // Each gap type writes its own configured replacer. Rw uses the Al replacer, and other
        // types write nothing.
        if ((AvaEnumType?)lt == Luecke.LueckenType.Ab)
        {
            AppendText(_uip.LueckenAB.LReplacer);
        }
        else if ((AvaEnumType?)lt == Luecke.LueckenType.Al || (AvaEnumType?)lt == Luecke.LueckenType.Rw)
        {
            AppendText(_uip.LueckenAL.LReplacer);
        }
        else if ((AvaEnumType?)lt == Luecke.LueckenType.Bl)
        {
            AppendText(_uip.LueckenBL.LReplacer);
        }
        else if ((AvaEnumType?)lt == Luecke.LueckenType.Bo)
        {
            AppendText(_uip.LueckenBO.LReplacer);
        }
    }
}
