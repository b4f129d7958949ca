/*
 * Merges an optional table of contents into a finished main report and inserts external documents
 * into a positions report. PrintTableOfContents builds a separate table-of-contents report from
 * the position data and renders it. It then moves the rendered pages to the front or the back of
 * the main report, depending on the setting. InsertDocuments walks the document list from its last
 * entry to its first and skips paths that do not exist on disk. It passes .docx files to one
 * insertion method and every other file to another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.MainReports;
using LanbeVio.Reporting.ReportData;

namespace LanbeVio.Reporting;

public static class ReportHelper
{
    public static void PrintTableOfContents(AvaReport mainReportFinal, PositionReportData posData, PrintInhaltsverzeichnis printToc)
    {
        if (printToc == PrintInhaltsverzeichnis.None)
        {
            return;
        }

        // A null TableOfContents and an empty one both end here, so no empty table-of-contents
        // report is rendered.
        if (!(posData.TableOfContents?.Count > 0))
        {
            return;
        }

        var reportToc = new ReportTableOfContent(posData);
        reportToc.InitializeReport();
        reportToc.DetailReport.DataSource = posData.TableOfContents.Values.ToList();
        reportToc.CreateDocument();
        if (printToc == PrintInhaltsverzeichnis.Start)
        {
            // Inserting each page at index 0 from last to first keeps the page order: for pages A,
            // B the loop inserts B, then A, giving A, B, followed by the main pages.
            for (var i = reportToc.Pages.Count - 1; i >= 0; i--)
            {
                mainReportFinal.Pages.Insert(0, reportToc.Pages[i]);
            }
            return;
        }
        if (printToc == PrintInhaltsverzeichnis.End)
        {
            mainReportFinal.Pages.AddRange(reportToc.Pages);
        }
    }

    public static void InsertDocuments(ReportPositionsBase report, bool printDocuments, List<string> documents)
    {
        if (!printDocuments)
        {
            return;
        }
        //Dokumente einsetzen
        foreach (var doc in documents.ToArray().Reverse())
        {
            if (!File.Exists(doc))
            {
                continue;
            }

            // The extension check ignores case, so ".DOCX" also goes to InsertDocX. Any other
            // existing file, whatever its extension, goes to InsertPdf.
            if (Path.GetExtension(doc).ToLower() == ".docx")
            {
                report.InsertDocX(doc);
            }
            else
            {
                report.InsertPdf(doc);
            }
        }
    }
}
