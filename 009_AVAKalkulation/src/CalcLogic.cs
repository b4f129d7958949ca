/*
 * Loads a demo project from an XML file into the shared DataControl, collecting any failure in one
 * AvaError and reporting it afterwards.
 */
using System;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Licensing;

namespace AVAKalkulation
{
    internal static class CalcLogic
    {
        public static void LoadDemoProject(DataControl dc, string file)
        {
            AvaError e = new AvaError("Kalk - Demo - Loader");
            try
            {
                FileLoader fl = new FileLoader(dc, e);
                // Replaces the current project with a new empty one, which the loader then fills.
                dc.Project = new LvProjectData((LeistungsbuchCollection)null, false);
                // The licence mode returned by the loader is discarded.
                fl.OpenXmlProject(dc.Project, dc.Config, file, out AccessControlClass.LizenzMode _);
            }
            catch (Exception ep)
            {
                // Any exception is recorded in e instead of propagating, so callers never see it
                // thrown.
                e.OnError(ep, "", true);
            }
            // Runs after both success and failure, with the same error object.
            e.ShowReportWhenError(dc, "Fehler beim Laden von Demo-Daten", false);
        }
    }
}
