namespace LanbeVio.FileOperations.Dtr.Internal
{
    /// <summary>
    /// Interface für Leistungsverzeichnisexporter für ReitItems-Export
    /// </summary>
    public interface ILvExporterRi
    {
        /// <summary>
        /// Export von Bietergemeinschaftsinformationen
        /// </summary>
        /// <param name="ire">InfoReit-Objekt</param>
        void ExportInfo(InfoReit ire);
        /// <summary>
        /// Export von Kurztexten, Langtexte
        /// </summary>
        /// <param name="pri">PositionReIT-Objekt</param>
        void ExportLine(PositionReIt pri);
        /// <summary>
        /// Lesen zusätzlicher Infos aus den Dateien
        /// </summary>
        void Finish();
    }
}
