/*
 * Turns image attributes into a drawable Image for the rich-edit control and keeps the control's
 * image list. GetImage settles the source path first: a file sitting directly in the system temp
 * folder is moved into a working image folder, and the new path is written back into the
 * attributes. It then calls OpenImage, which reads SVG through SvgDocument and other formats
 * through Image.FromStream. A missing source or any read failure yields the missingImage resource,
 * and read failures are also reported through the given AvaError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Web;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.Properties;
using LanbeVio.UiControls.RichEdit;
using DevExpress.XtraRichEdit;
using Svg;

namespace LanbeVio.AvaText;

public static class ImageHandler
{
    /// <summary>
    /// Both dictionary methods act only when the server is an AvaRichEditControl; a null server or
    /// any other server type is ignored.
    /// </summary>
    public static void ClearImageDictionary(IRichEditDocumentServer? re)
    {
        (re as AvaRichEditControl)?.ImageDictionary.Clear();
    }

    /// <summary>
    /// The stored entry is a new ImageAttributes constructed from attributes, and Id is set on that
    /// new object to imgCount, not on the attributes passed in.
    /// </summary>
    public static void AddToImageDictionary(IRichEditDocumentServer? re, ImageAttributes? attributes, int imgCount)
    {
        (re as AvaRichEditControl)?.ImageDictionary.Add(new ImageAttributes(attributes) { Id = imgCount });
    }

    public static Image GetImage(ImageAttributes? attributes, string? imagePath, AvaError ae)
    {
        Image img;
        // A null attributes object, an empty Source or a path that does not exist all give the
        // placeholder image without any error report.
        if (attributes == null || string.IsNullOrEmpty(attributes.Source) || !File.Exists(attributes.Source))
        {
            img = (Image)new ImageConverter().ConvertFrom(Resources.missingImage)!;
        }
        else
        {
            var dirName = Path.GetDirectoryName(attributes.Source) ?? "";
            var tempDir = Path.GetDirectoryName(Path.GetTempPath()) ?? "";
            // Only files whose own folder equals the temp folder are relocated, compared
            // case-insensitively. GetTempPath ends in a separator, so GetDirectoryName of it gives
            // the temp folder itself.
            if (dirName.Equals(tempDir, StringComparison.CurrentCultureIgnoreCase))
            {
                // With no imagePath given, the target is the Grafik folder under Globals.PathWork.
                imagePath = string.IsNullOrEmpty(imagePath) ? Path.Combine(Globals.PathWork, "Grafik") : imagePath;
                var newImagePath = Path.Combine(imagePath, Path.GetFileName(attributes.Source));
                if (!newImagePath.Equals(attributes.Source, StringComparison.OrdinalIgnoreCase))
                {
                    var targetDir = Path.GetDirectoryName(newImagePath);
                    if (targetDir is not null && !Directory.Exists(targetDir))
                    {
                        Directory.CreateDirectory(targetDir);
                    }

                    // A file of the same name already in the target folder is kept as it is, and
                    // Source then points to that existing file.
                    if (!File.Exists(newImagePath))
                    {
                        File.Copy(attributes.Source, newImagePath, true);
                    }

                    // This changes Source on the caller's attributes object, so later uses of it
                    // see the relocated path.
                    attributes.Source = newImagePath;
                }
            }

            img = OpenImage(attributes.Source, ae);
        }

        return img;
    }

    private static Image OpenImage(string filePath, AvaError ae)
    {
        //Den Bildpfad decoden
        //In ein Filestream laden wegen Lesefehlern (anderer Prozess greift schon darauf zu etc.)
        Image resultImage;
        try
        {
            // The stream is opened on the path returned by CopyImageToTempImageFolder for the
            // HTML-decoded source, not on the source path itself, and only for reading.
            using var stream = new FileStream(
                ImageAttributeHandler.CopyImageToTempImageFolder(HttpUtility.HtmlDecode(filePath),
                    Globals.PathWorkGrafikTemp, ae), FileMode.Open,
                FileAccess.Read);
            if (File.Exists(stream.Name))
            {
                //Bei SVG-Dateien muss mit einer SvgDocument gearbeitet werden
                if (IsSvgFile(stream.Name))
                {
                    // SVG is rendered to a bitmap by Draw, which reads the file by its path rather
                    // than from the open stream.
                    var svgDocument = SvgDocument.Open(stream.Name);
                    resultImage = svgDocument.Draw();
                }
                else
                {
                    //FromStram gibt ein Image mit lock auf das File zurück -> disposen->lock auf stream wird aufgehoben->file kann wieder gelöscht werden
                    using var image = Image.FromStream(stream);
                    resultImage = (Image)image.Clone();
                }
            }
            else
            {
                resultImage = (Image)new ImageConverter().ConvertFrom(Resources.missingImage)!;
            }
        }
        catch (Exception e)
        {
            // The exception message is reported under the label "ImageHandler (intern)" with Error
            // severity, and the caller still receives the placeholder image.
            ae.OnError("ImageHandler (intern)", ErrorType.Error, e.Message);
            resultImage = (Image)new ImageConverter().ConvertFrom(Resources.missingImage)!;
        }

        return resultImage;
    }

    /// <summary>
    /// Decides by content, not by extension: the whole file is read as text and any occurrence of
    /// "&lt;svg" counts, so even a .txt file holding that text returns true. A file that cannot be
    /// opened or read returns false.
    /// </summary>
    public static bool IsSvgFile(string filePath)
    {
        try
        {
            using var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            using var reader = new StreamReader(stream);
            var fileContent = reader.ReadToEnd();
            return fileContent.Contains("<svg");
        }
        catch (Exception)
        {
            return false;
        }
    }

    #region Container: Bilder

    /// <summary>
    ///     Bilderdictionary
    /// </summary>
    public class GraphicsContainer : SortedDictionary<GrafikIdA2063, GrafikElementA2063>;

    #endregion
}
