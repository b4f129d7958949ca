/*
 * Reads one IFC file into the program's data. LoadFile drives an IfcModel through reading,
 * assembly extraction, database preparation and transfer into the DataControl. It then attaches
 * assembly data and a file-info copy to each content item and resolves stairs. Header values
 * exposed through the three IfcHeader interfaces are kept in a string dictionary behind typed
 * properties, and files are identified by file name alone.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc.Stair;
using LanbeVio.Logics.Ifc;
using System;
using System.Collections.Generic;
using System.IO;

namespace LanbeVio.DataTypes.Ifc
{
    public class IfcFile : IAvaCollectionItem, IfcHeader.IIfcFileDescription, IfcHeader.IIfcFileName, IfcHeader.IIfcFileSchema
    {


        #region Local Members
        public Guid ProjectId;

        public string Description;

        public AvaDateTime WriteTimeUtc;

        public bool TransferInFillings;

        public string FileName
        {
            get { return FileInfo.FileName; }
        }
        public string SchemaName
        {
            get
            {
                if (SchemaIdentifiers == null || SchemaIdentifiers.Count == 0) return string.Empty;
                return SchemaIdentifiers[0];
            }
        }

        public List<string> SchemaIdentifiers { get; set; } = new List<string>();

        // Erweiterungen FileDescription
        public string FileDescription
        {
            // Each header property reads "" for a missing key, and setting one adds or overwrites
            // its dictionary entry.
            get { return FileHeaderProperties.GetValueOrDefault("FileDescription", ""); }
            set { FileHeaderProperties["FileDescription"] = value; }
        }

        public string ImplementationLevel
        {
            get { return FileHeaderProperties.GetValueOrDefault("ImplementationLevel", ""); }
            set { FileHeaderProperties["ImplementationLevel"] = value; }
        }

        //Erweiterungen FileName
        public string Name
        {
            get { return FileHeaderProperties.GetValueOrDefault("Name", ""); }
            set { FileHeaderProperties["Name"] = value; }
        }

        public string TimeStamp
        {
            get { return FileHeaderProperties.GetValueOrDefault("TimeStamp", ""); }
            set { FileHeaderProperties["TimeStamp"] = value; }
        }

        public string Author
        {
            get { return FileHeaderProperties.GetValueOrDefault("Author", ""); }
            set { FileHeaderProperties["Author"] = value; }
        }

        public string Organization
        {
            get { return FileHeaderProperties.GetValueOrDefault("Organization", ""); }
            set { FileHeaderProperties["Organization"] = value; }
        }

        public string PreproccessorVersion
        {
            get { return FileHeaderProperties.GetValueOrDefault("PreprocessorVersion", ""); }
            set { FileHeaderProperties["PreprocessorVersion"] = value; }
        }

        public string OriginatingSystem
        {
            get { return FileHeaderProperties.GetValueOrDefault("OriginatingSystem", ""); }
            set { FileHeaderProperties["OriginatingSystem"] = value; }
        }

        public string Authorization
        {
            get { return FileHeaderProperties.GetValueOrDefault("Authorization", ""); }
            set { FileHeaderProperties["Authorization"] = value; }
        }

        public List<IfcContent> FileContent = new List<IfcContent>();
        public Dictionary<string, string> FileHeaderProperties = new Dictionary<string, string>();
        public IfcFileInfoContainer FileInfo = new IfcFileInfoContainer();
        #endregion

        public void LoadFile(DataControl dc, IfcFileImportParams ifiParams, out IfcImportProtocol protocol, AvaError ae)
        {
            // Set before the try so that FileName and Index name the file even when a failure
            // occurs before the full container is built below.
            FileInfo.FilePath = ifiParams.FilePath;
            TransferInFillings = ifiParams.TransferInFillings;

            // Stays null if an error is caught before the transfer finishes.
            protocol = null;
            try
            {
                ae.Report(0, "IFC-Datei wird gelesen ...");
                WriteTimeUtc = new AvaDateTime(File.GetLastWriteTimeUtc(ifiParams.FilePath), true);
                // Replaces the container with one that also carries the rule file's name and its
                // read flags.
                FileInfo = new IfcFileInfoContainer(ifiParams.FilePath, ifiParams.AvaRul);
                IfcModel ifm = new IfcModel(new IfcErrorDescriptor(ae, ifiParams.FilePath));
                ifm.ReadFile(this);

                var asm = ifm.ReadAssemblyData();

                // Cancellation is checked only between the stages: reading, preparing,
                // transferring and the final attachment.
                ae.Ct.ThrowIfCancellationRequested();
                ae.Report(0, "IFC-Daten werden vorbereitet ...");
                ifm.PrepareDataBase();

                ae.Ct.ThrowIfCancellationRequested();
                ae.Report(0, "IFC-Daten werden übernommen ...");
                var ait = new DalneTraTransfer(dc, this, ae);
                // The transfer receives the fillings flag and the schema name read from the header
                // before TransferDataBase runs.
                ait.SetInTransferFillings(ifiParams.TransferInFillings);
                ait.SetIfcSchema(ifm.IfcHeader.SchemaName);
                ifm.TransferDataBase(ait);
                protocol = ait.Protocol;

                ae.Ct.ThrowIfCancellationRequested();
                // Runs after the transfer. Each content item gets its assembly info when asm holds
                // its ElementId, and its own copy of FileInfo, so later changes here do not reach
                // the items.
                foreach (var ifc in FileContent)
                {
                    if (asm.TryGetValue(ifc.ElementId, out var info)) ifc.Assembly = info;
                    ifc.FilePaths.Add(new IfcFileInfoContainer(FileInfo));
                }

                // Stair resolution comes last, after assemblies are attached.
                StairDecomposition.Resolve(FileContent);
            }
            catch (OperationCanceledException)
            {
                // Cancellation is rethrown so the caller can stop. Every other exception is
                // reported as fatal against the file path and not rethrown.
                throw;
            }
            catch (Exception e)
            {
                ae.OnErrorFile(ifiParams.FilePath, ErrorType.Fatal, e.Message);
            }

         }
        public bool IsEqual(IAvaCollectionItem item)
        {
            var o = item as IfcFile;
            if (o == null) return false;

            // Only the file name is compared, so files of the same name in different folders count
            // as equal.
            return Index == o.Index;
        }

        public string Index => FileName;
    }
}
