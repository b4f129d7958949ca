/*
 * Pairs one rendered page bitmap with the page format that holds its size and margins.
 */
using System.Drawing;
using LanbeVio.Config.Datatypes;

namespace LanbeVio.Reporting.Logics;

/// <summary>
/// Summary description for PdfImageObject.
/// </summary>
public class PdfImageObject
{
    public Bitmap Picture { get; set; }
    public PageFormat Page;

    public PdfImageObject(Bitmap picture, PageFormat pf)
    {
        Page = pf;
        Picture = picture;
    }
}
