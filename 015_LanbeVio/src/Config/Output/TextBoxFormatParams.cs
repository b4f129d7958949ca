using System;
using System.Drawing;
using System.Xml.Serialization;

namespace LanbeVio.Config.Output;

/// <summary>
/// Class to save the TextBoxFormatParams
/// </summary>
[Serializable]
public class TextBoxFormatParams
{
    /// <summary>
    /// The Color (Hex Code) of Numbers
    /// </summary>
    public string HtmlNumberColor;
    /// <summary>
    /// The Color (Hex Code) of Percentage-Signs 
    /// </summary>
    public string HtmlPercentColor;
    /// <summary>
    /// Bool whether to show Percentage Sign or not 
    /// </summary>
    public bool ShowPercentSymbol;
    /// <summary>
    /// The Color (Hex Code) of Mengen Signs 
    /// </summary>
    public string HtmlMengenColor;
    /// <summary>
    /// The Color (Hex Code) of Preise
    /// </summary>
    public string HtmlPreisColor;
    /// <summary>
    /// Bool whether to show EURO-Sign or not
    /// </summary>
    public bool ShowCurrencySymbol;
    /// <summary>
    /// Currency Symbol usually Euro (€), can be changed to "US $" or "£" or whatever needed
    /// </summary>
    public string CurrencySymbolPreis;
    
    /// <summary>
    /// NumberColor
    /// </summary>
    [XmlIgnore]
    public Color NumberColor
    {
        // Only the HTML strings are serialized (the Color properties are XmlIgnore). Each read
        // parses the string, and each write replaces it.
        get => ColorTranslator.FromHtml(HtmlNumberColor);
        set => HtmlNumberColor = ColorTranslator.ToHtml(value);
    }
    /// <summary>
    /// PercentColor
    /// </summary>
    [XmlIgnore]
    public Color PercentColor
    {
        get => ColorTranslator.FromHtml(HtmlPercentColor);
        set => HtmlPercentColor = ColorTranslator.ToHtml(value);
    }
    /// <summary>
    /// MengenColor
    /// </summary>
    [XmlIgnore]
    public Color MengenColor
    {
        get => ColorTranslator.FromHtml(HtmlMengenColor);
        set => HtmlMengenColor = ColorTranslator.ToHtml(value);
    }
    /// <summary>
    /// PreisColor
    /// </summary>
    [XmlIgnore]
    public Color PreisColor
    {
        get => ColorTranslator.FromHtml(HtmlPreisColor);
        set => HtmlPreisColor = ColorTranslator.ToHtml(value);
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public TextBoxFormatParams()
    {    
        // The setters fill the Html fields, so a default instance serializes with values here
        // rather than nulls.
        NumberColor = Color.FromArgb(230,255,230);
        PercentColor = Color.FromArgb(255, 230, 240);
        ShowPercentSymbol = true;
        MengenColor = Color.FromArgb(230, 240, 255);
        PreisColor = Color.FromArgb(255, 255, 230);
        ShowCurrencySymbol = true;
        CurrencySymbolPreis = "€";
    }

    /// <summary>
    /// Copy Constructor
    /// </summary>
    /// <param name="source"></param>
    public TextBoxFormatParams(TextBoxFormatParams source)
    {
        // Only the stored strings are copied. No colour is parsed, so an unreadable value passes
        // through unchanged.
        HtmlNumberColor = source.HtmlNumberColor;
        HtmlPercentColor = source.HtmlPercentColor;
        ShowPercentSymbol = source.ShowPercentSymbol;
        HtmlMengenColor = source.HtmlMengenColor;
        HtmlPreisColor = source.HtmlPreisColor;
        ShowCurrencySymbol = source.ShowCurrencySymbol;
        CurrencySymbolPreis = source.CurrencySymbolPreis;
    }

    /// <summary>
    /// Method checks whether the submitted parameters equal these ones
    /// </summary>
    /// <param name="other"></param>
    /// <returns>true if the submitted params are the same as these ones</returns>
    public bool IsEqual(TextBoxFormatParams? other)
    {
        // A null argument counts as a difference, not an error.
        if (other == null) return false;
        // Colours are compared as text, not as parsed Color values.
        return HtmlNumberColor == other.HtmlNumberColor &&
               HtmlPercentColor == other.HtmlPercentColor &&
               ShowPercentSymbol == other.ShowPercentSymbol &&
               HtmlMengenColor == other.HtmlMengenColor &&
               HtmlPreisColor == other.HtmlPreisColor &&
               ShowCurrencySymbol == other.ShowCurrencySymbol &&
               CurrencySymbolPreis == other.CurrencySymbolPreis;
    }

    /// <summary>
    /// Static Method for initializing the default params
    /// </summary>
    /// <returns>initialized TextBoxFormatParams</returns>
    public static TextBoxFormatParams DefaultColoredParams() =>
        new ()
        {
            NumberColor = Color.FromArgb(230,240,255),
            PercentColor = Color.FromArgb(255, 230, 240),
            ShowPercentSymbol = true,
            MengenColor = Color.FromArgb(230, 255, 230),
            PreisColor = Color.FromArgb(255, 255, 230),
            ShowCurrencySymbol = true,
            CurrencySymbolPreis = "€"
        };
    
    /// <summary>
    /// Static Method for initializing params with empty colors
    /// </summary>
    /// <returns>initialized TextBoxFormatParams</returns>
    public static TextBoxFormatParams EmptyColorParams() =>
        new ()
        {
            HtmlPreisColor = ColorTranslator.ToHtml(SystemColors.Window),
            HtmlMengenColor = ColorTranslator.ToHtml(SystemColors.Window),
            HtmlPercentColor = ColorTranslator.ToHtml(SystemColors.Window),
            HtmlNumberColor = ColorTranslator.ToHtml(SystemColors.Window),
            ShowCurrencySymbol = false,
            ShowPercentSymbol = false,
            CurrencySymbolPreis = "€"
        };
}
