/*
 * Reads configuration objects from XML elements on top of the XmlLoader base, using its Ae error
 * collector, its FilePath and its Read helpers. ReadParams applies one child element of a Params
 * object per call and returns false for names it does not handle, leaving those to its caller. The
 * other readers each walk all children of one element and build a NumberFormatParams,
 * PrintFormatObject, LueckenFormatObject or SerializableFont. Elements are matched by exact name,
 * a repeated element overwrites the earlier one, and unrecognised children in those readers are
 * reported to Ae without stopping the read.
 */
using System;
using System.Xml.Linq;

using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Datatypes.Font;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.FileOperations.Internal;


namespace LanbeVio.Config
{
    /// <summary>
    /// Abstract, with protected readers and a private font reader, so only subclasses put this
    /// parsing to use.
    /// </summary>
    public abstract class XmlConfigLoader : XmlLoader
    {
        /// <summary>
        /// Passes the file path and error collector straight to XmlLoader; the readers below reach
        /// them as FilePath and Ae.
        /// </summary>
        protected XmlConfigLoader(string filePath, AvaError ae)
            : base(filePath, ae)
        {
        }


        /// <summary>
        /// Applies a single child element to result and returns true if its name is handled, or
        /// false with result unchanged otherwise. String settings take the element text as is; the
        /// rest go through ReadBool, ReadInt or ReadNumberFormatParams.
        /// </summary>
        protected bool ReadParams(XElement childEl, Params result)
        {
            // Each as cast yields null unless result is that type or derives from it; the
            // gap-related cases below test them in this order and act only on the first non-null
            // one.
            var druckParamsPositionLv = result as DruckParamsPositionLv;
            var druckParamsPositionStammdaten = result as DruckParamsPositionStammdaten;
            var paramsUiMain = result as ParamsUiMain;

            // XName.ToString gives the bare local name only for elements without a namespace; a
            // namespaced element prints as {namespace}name and falls through to the default case.
            switch (childEl.Name.ToString())
            {
                // Plain string settings copy the element text, so an empty element stores an empty
                // string instead of keeping the old value.
                case "ResourceFile":
                    result.ResourceFile = childEl.Value;
                    return true;

                case "Preisanteil1Kennzeichen":
                    result.Preisanteil1Kennzeichen = childEl.Value;
                    return true;

                case "Preisanteil2Kennzeichen":
                    result.Preisanteil2Kennzeichen = childEl.Value;
                    return true;

                case "Preisanteil3Kennzeichen":
                    result.Preisanteil3Kennzeichen = childEl.Value;
                    return true;

                case "EinheitspreisKennzeichen":
                    result.EinheitspreisKennzeichen = childEl.Value;
                    return true;

                case "PositionspreisKennzeichen":
                    result.PositionspreisKennzeichen = childEl.Value;
                    return true;

                case "PositionspreisLeiste":
                    result.PositionspreisLeiste = childEl.Value;
                    return true;

                case "WahlpospreisLeiste":
                    result.WahlpospreisLeiste = childEl.Value;
                    return true;

                case "LangtextJustified":
                    result.LangtextJustified = ReadBool(childEl);
                    return true;

                // These older single keys, spelled Seperator, write into the existing NfpMengen
                // only. An NfpMengen element processed later replaces the whole object and
                // discards them, while one processed earlier is modified by them.
                case "GroupSeperator":
                    result.NfpMengen.GroupSeparator = childEl.Value;
                    return true;

                case "DecimalSeperator":
                    result.NfpMengen.DecimalSeparator = childEl.Value;
                    return true;

                case "DecimalDigits":
                    result.NfpMengen.DecimalDigits = ReadInt(childEl);
                    return true;

                // Each of these builds a fresh NumberFormatParams from the nested elements, so
                // settings missing there take that new object's constructor values, not the
                // previous ones.
                case "NfpMengen":
                    result.NfpMengen = ReadNumberFormatParams(childEl);
                    return true;

                case "NfpPreise":
                    result.NfpPreise = ReadNumberFormatParams(childEl);
                    return true;

                case "PrintGrafik":
                    result.PrintGrafik = ReadBool(childEl);
                    return true;

                case "CompressGrafik":
                    result.CompressGrafik = ReadBool(childEl);
                    return true;

                // The bold flag goes to all four gap formats of whichever of the three parameter
                // types result is. For any other Params type the value is read and dropped, yet
                // the case still returns true.
                case "DisplayLueckenBold":
                    var displayLueckenBold = ReadBool(childEl);
                    if (druckParamsPositionLv != null)
                    {
                        druckParamsPositionLv.LueckenAL.DisplayLueckenBold = displayLueckenBold;
                        druckParamsPositionLv.LueckenAB.DisplayLueckenBold = displayLueckenBold;
                        druckParamsPositionLv.LueckenBL.DisplayLueckenBold = displayLueckenBold;
                        druckParamsPositionLv.LueckenBO.DisplayLueckenBold = displayLueckenBold;
                    }
                    else if (druckParamsPositionStammdaten != null)
                    {
                        druckParamsPositionStammdaten.LueckenAL.DisplayLueckenBold = displayLueckenBold;
                        druckParamsPositionStammdaten.LueckenAB.DisplayLueckenBold = displayLueckenBold;
                        druckParamsPositionStammdaten.LueckenBL.DisplayLueckenBold = displayLueckenBold;
                        druckParamsPositionStammdaten.LueckenBO.DisplayLueckenBold = displayLueckenBold;
                    }
                    else if (paramsUiMain != null)
                    {
                        paramsUiMain.LueckenAL.DisplayLueckenBold = displayLueckenBold;
                        paramsUiMain.LueckenAB.DisplayLueckenBold = displayLueckenBold;
                        paramsUiMain.LueckenBL.DisplayLueckenBold = displayLueckenBold;
                        paramsUiMain.LueckenBO.DisplayLueckenBold = displayLueckenBold;
                    }
                    return true;

                // Same pattern as DisplayLueckenBold, for italic.
                case "DisplayLueckenItalic":
                    var displayLueckenItalic = ReadBool(childEl);
                    if (druckParamsPositionLv != null)
                    {
                        druckParamsPositionLv.LueckenAL.DisplayLueckenItalic = displayLueckenItalic;
                        druckParamsPositionLv.LueckenAB.DisplayLueckenItalic = displayLueckenItalic;
                        druckParamsPositionLv.LueckenBL.DisplayLueckenItalic = displayLueckenItalic;
                        druckParamsPositionLv.LueckenBO.DisplayLueckenItalic = displayLueckenItalic;
                    }
                    else if (druckParamsPositionStammdaten != null)
                    {
                        druckParamsPositionStammdaten.LueckenAL.DisplayLueckenItalic = displayLueckenItalic;
                        druckParamsPositionStammdaten.LueckenAB.DisplayLueckenItalic = displayLueckenItalic;
                        druckParamsPositionStammdaten.LueckenBL.DisplayLueckenItalic = displayLueckenItalic;
                        druckParamsPositionStammdaten.LueckenBO.DisplayLueckenItalic = displayLueckenItalic;
                    }
                    else if (paramsUiMain != null)
                    {
                        paramsUiMain.LueckenAL.DisplayLueckenItalic = displayLueckenItalic;
                        paramsUiMain.LueckenAB.DisplayLueckenItalic = displayLueckenItalic;
                        paramsUiMain.LueckenBL.DisplayLueckenItalic = displayLueckenItalic;
                        paramsUiMain.LueckenBO.DisplayLueckenItalic = displayLueckenItalic;
                    }
                    return true;

                // Same pattern again, for underline.
                case "DisplayLueckenUnderline":
                    var displayLueckenUnderline = ReadBool(childEl);
                    if (druckParamsPositionLv != null)
                    {
                        druckParamsPositionLv.LueckenAL.DisplayLueckenUnderline = displayLueckenUnderline;
                        druckParamsPositionLv.LueckenAB.DisplayLueckenUnderline = displayLueckenUnderline;
                        druckParamsPositionLv.LueckenBL.DisplayLueckenUnderline = displayLueckenUnderline;
                        druckParamsPositionLv.LueckenBO.DisplayLueckenUnderline = displayLueckenUnderline;
                    }
                    else if (druckParamsPositionStammdaten != null)
                    {
                        druckParamsPositionStammdaten.LueckenAL.DisplayLueckenUnderline = displayLueckenUnderline;
                        druckParamsPositionStammdaten.LueckenAB.DisplayLueckenUnderline = displayLueckenUnderline;
                        druckParamsPositionStammdaten.LueckenBL.DisplayLueckenUnderline = displayLueckenUnderline;
                        druckParamsPositionStammdaten.LueckenBO.DisplayLueckenUnderline = displayLueckenUnderline;
                    }
                    else if (paramsUiMain != null)
                    {
                        paramsUiMain.LueckenAL.DisplayLueckenUnderline = displayLueckenUnderline;
                        paramsUiMain.LueckenAB.DisplayLueckenUnderline = displayLueckenUnderline;
                        paramsUiMain.LueckenBL.DisplayLueckenUnderline = displayLueckenUnderline;
                        paramsUiMain.LueckenBO.DisplayLueckenUnderline = displayLueckenUnderline;
                    }
                    return true;

                // Replacement text for the Ab gaps only.
                case "LReplacerAb":
                    if (druckParamsPositionLv != null)
                    {
                        druckParamsPositionLv.LueckenAB.LReplacer = childEl.Value;
                    }
                    else if (druckParamsPositionStammdaten != null)
                    {
                        druckParamsPositionStammdaten.LueckenAB.LReplacer = childEl.Value;
                    }
                    else if (paramsUiMain != null)
                    {
                        paramsUiMain.LueckenAB.LReplacer = childEl.Value;
                    }
                    return true;

                // Likewise for the Al gaps only.
                case "LReplacerAl":
                    if (druckParamsPositionLv != null)
                    {
                        druckParamsPositionLv.LueckenAL.LReplacer = childEl.Value;
                    }
                    else if (druckParamsPositionStammdaten != null)
                    {
                        druckParamsPositionStammdaten.LueckenAL.LReplacer = childEl.Value;
                    }
                    else if (paramsUiMain != null)
                    {
                        paramsUiMain.LueckenAL.LReplacer = childEl.Value;
                    }
                    return true;

                // One key sets both Bl and Bo, and ReadParams has no separate key for Bo, so
                // through this method the two end up with the same text.
                case "LReplacerBl":
                    if (druckParamsPositionLv != null)
                    {
                        druckParamsPositionLv.LueckenBL.LReplacer = childEl.Value;
                        druckParamsPositionLv.LueckenBO.LReplacer = childEl.Value;
                    }
                    else if (druckParamsPositionStammdaten != null)
                    {
                        druckParamsPositionStammdaten.LueckenBL.LReplacer = childEl.Value;
                        druckParamsPositionStammdaten.LueckenBO.LReplacer = childEl.Value;
                    }
                    else if (paramsUiMain != null)
                    {
                        paramsUiMain.LueckenBL.LReplacer = childEl.Value;
                        paramsUiMain.LueckenBO.LReplacer = childEl.Value;
                    }
                    return true;

                // Unknown names are not reported here; the false return leaves that to the caller.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Starts from a new NumberFormatParams and overwrites only the four recognised children. A
        /// repeated child keeps its last value, and any other child is reported through
        /// AddUnknownNodeErrorDebug and skipped.
        /// </summary>
        protected NumberFormatParams ReadNumberFormatParams(XElement el)
        {
            var result = new NumberFormatParams();

            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "GroupSeparator":
                        result.GroupSeparator = childEl.Value;
                        break;

                    case "DecimalSeparator":
                        result.DecimalSeparator = childEl.Value;
                        break;

                    case "DecimalDigits":
                        result.DecimalDigits = ReadInt(childEl);
                        break;

                    case "GlatteSummeAuslassungsstrich":
                        result.GlatteSummeAuslassungsstrich = ReadBool(childEl);
                        break;

                    // Reported with the file path and otherwise ignored, so a misspelled key
                    // leaves its field at the constructor value.
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);

                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a PrintFormatObject from child elements in the same way: absent children keep the
        /// new object's values, and repeated ones keep the last value.
        /// </summary>
        protected PrintFormatObject ReadPrintFormatObject(XElement el)
        {
            var result = new PrintFormatObject();

            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Name":
                        result.Name = childEl.Value;
                        break;

                    case "Font":
                        result.Font = ReadSerializableFont(childEl);
                        break;

                    // Both spellings feed ParagraphSpacing through ReadEnum as a
                    // PrintParagraphIndent; if both appear, the later element is read last.
                    case "ParapgraphSpacing":
                    case "ParagraphSpacing":
                        // Typo so kept for backwards compatibility
                        ReadEnum<PrintParagraphIndent>(childEl, out result.ParagraphSpacing);
                        break;

                    // ReadDecimal's result is narrowed to float, so digits beyond float precision
                    // are lost.
                    case "SpacingParagraph":
                        result.SpacingParagraph = (float)ReadDecimal(childEl);
                        break;

                    case "SpacingListEntries":
                        result.SpacingListEntries = (float)ReadDecimal(childEl);
                        break;

                    case "SpacingTableRows":
                        result.SpacingTableRows = (float)ReadDecimal(childEl);
                        break;

                    case "SpacingFront":
                        result.SpacingFront = (float)ReadDecimal(childEl);
                        break;

                    case "SpacingBack":
                        result.SpacingBack = (float)ReadDecimal(childEl);
                        break;

                    // Stored as the element's text, without conversion.
                    case "HtmlColor":
                        result.HtmlColor = childEl.Value;
                        break;

                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);

                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// The gap type comes from lt, not from the XML: Name and LType children are accepted
        /// silently and ignored, so stored data cannot change which gap a format belongs to.
        /// </summary>
        protected LueckenFormatObject ReadLueckenFormatObject(XElement el, LueckenType lt)
        {
            // LType is set from lt.Name before the loop, so it is filled even when el has no
            // children.
            var result = new LueckenFormatObject
            {
                LType = lt.Name
            };

            // Children are matched by exact, case-sensitive name, so differently cased names go to
            // the default error.
            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "LReplacer":
                        result.LReplacer = childEl.Value;
                        break;

                    case "DisplayLueckenBold":
                        result.DisplayLueckenBold = ReadBool(childEl);
                        break;

                    case "DisplayLueckenItalic":
                        result.DisplayLueckenItalic = ReadBool(childEl);
                        break;

                    case "DisplayLueckenUnderline":
                        result.DisplayLueckenUnderline = ReadBool(childEl);
                        break;

                    case "HtmlBackColor":
                        result.HtmlBackColor = childEl.Value;
                        break;

                    case "Name":
                        break;

                    case "LType":
                        break;

                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Each FontValue child is parsed by assigning its text to SerializeFontAttribute on a
        /// throwaway SerializableFont, and that object's FontValue is then copied into result. With
        /// several FontValue children the last one wins, and any other child is reported with
        /// AddUnknownNodeError rather than the Debug variant the other readers use.
        /// </summary>
        private SerializableFont ReadSerializableFont(XElement el)
        {
            var result = new SerializableFont();

            foreach (var childEl in el.Elements())
            {
                if (childEl.Name.ToString() == "FontValue")
                {
                    var sf = new SerializableFont();

                    try
                    {
                        sf.SerializeFontAttribute = childEl.Value;
                    }
                    catch (Exception ex)
                    {
                        // The message uses sf.FontValue as it stands after the failed assignment,
                        // which need not be the text from the file.
                        Ae.OnErrorFile(FilePath, ErrorType.Error, "Ungültiger Font {0}: {1}", sf.FontValue, ex.Message);
                    }

                    // Runs outside the try, so even after a failed, logged assignment the
                    // throwaway object's FontValue overwrites any earlier result.
                    result.FontValue = sf.FontValue;
                }
                else
                    Ae.AddUnknownNodeError(childEl, FilePath);
            }

            return result;
        }
    }
}
