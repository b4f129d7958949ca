using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using LanbeVio.Config.Datatypes;
using DevExpress.Pdf;

namespace LanbeVio.Reporting.Logics;

/// <summary>
/// Summary description for PdfConverter.
/// </summary>
public class PdfConverter
{
    /// <summary>
    /// Creates the bitmap per PDF page
    /// </summary>
    /// <param name="filePath">File path of the source PDF - no empty string</param>
    /// <returns>List of the corresponding BmpPdfFormat</returns>
    public static List<PdfImageObject> ConvertDocumentToBitmaps(string filePath)
    {
        // https://docs.devexpress.com/XtraRichEdit/7732/how-to-convert-a-pdf-document-to-images

        // Initializes a PdfDocumentProcessor class instance and loads the document
        PdfDocumentProcessor processor = new();
        // The page index in the loop is zero-based, whereas CreateBitmap takes a one-based page
        // number, hence page + 1.
        processor.LoadDocument(filePath);

        // Generates a bitmap for each document page
        List<PdfImageObject> returnObjects = [];
        // A cache size of 0 keeps the processor from holding decoded images across pages.
        processor.ImageCacheSize = 0;
        for (int page = 0; page < processor.Document.Pages.Count; page++)
        {
            PdfPage pdfpage = processor.Document.Pages[page];
            PageFormat bmpFormat = new();
            // 0.3528 converts points to millimetres, and the factor 10 gives 10 pixels per
            // millimetre; CreateBitmap takes the longer edge, e.g. 842 pt becomes about 2970 px.
            Bitmap bmp = processor.CreateBitmap(page + 1, (int)(Math.Max(pdfpage.MediaBox.Width, pdfpage.MediaBox.Height) * 0.35280001163482666 * 10));
            if (bmp != null)
            {
                // Margins are in millimetres and are multiplied by 10 to match the 10 pixels per
                // millimetre resolution of the bitmap.
                Bitmap bmpCropped = bmp.Clone(new Rectangle((int)(bmpFormat.MarginLeft * 10),
                        (int)(bmpFormat.MarginTop * 10),
                        bmp.Width - (int)((bmpFormat.MarginLeft + bmpFormat.MarginRight) * 10),
                        bmp.Height - (int)((bmpFormat.MarginTop + bmpFormat.MarginBottom) * 10)),
                    PixelFormat.DontCare);

                // Each page keeps its own size.
                bmpFormat.PageWidth = (decimal)(pdfpage.MediaBox.Width * 0.35280001163482666);
                bmpFormat.PageHeight = (decimal)(pdfpage.MediaBox.Height * 0.35280001163482666);

                PdfImageObject pdfFormat = new(bmpCropped, bmpFormat);
                returnObjects.Add(pdfFormat);
            }
        }

        return returnObjects;
    }
}
