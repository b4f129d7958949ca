/*
 * Builds one SHA-256 hex fingerprint of the open project's state from six parts: the project
 * model, the optional Abre data, the XML-serialized project config, the Mb model, the Preisspiegel
 * with its bidders, and the working documents on disk. Model parts use the string their own
 * GetHash returns. Config, Preisspiegel and document parts are hashed here. Combine joins the part
 * strings with newlines and hashes the result, so a change in any part changes the whole
 * fingerprint. If a model reports the marker hash, GetModelHash throws, and TryCreate reports the
 * error and returns false.
 */
using LanbeVio.DataTypes.Error;
using System.Buffers;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Backup
{
   public static class AutosaveFingerprint
   {
      /// <summary>
      /// If a model returns exactly this value as its hash, GetModelHash throws, so no fingerprint
      /// is produced for that state.
      /// </summary>
      private const string FailedHash = "dirty";

      /// <summary>
      /// Bildet anhand fachlicher Hauptmodelle und Dokumentdateien einen kompakten Fingerprint.
      /// Reine Checksummen ohne vorhandenen Hashwert werden an dieser Stelle bewusst berechnet.
      /// </summary>
      public static bool TryCreate(DataControl dc, AvaError ae, out string? fingerprint)
      {
         fingerprint = null;

         try
         {
            // The order of the parts is part of the result. The same parts in another order give a
            // different fingerprint, which would no longer equal one stored earlier.
            fingerprint = Combine(
            [
               GetModelHash("ATX", dc.Project.GetHash()),
               GetModelHash("ABX", dc.AbreData?.GetHash()),
               GetProjectConfigHash(dc.Config),
               GetModelHash("MBX", dc.Project.GetMb()?.GetHash()),
               GetPreisSpiegelHash(dc.Project.Spiegel),
               GetDocumentHash(Globals.PathWork, Globals.PathWorkDocuments)
            ]);
            return true;
         }
         catch (Exception caught)
         {
            // Every exception ends up here, including the one for a marker hash and I/O errors
            // from the document files. The caller then gets false and a null fingerprint.
            ae.OnError("Autosave", ErrorType.Error, caught.Message);
            return false;
         }
      }

      internal static string Combine(IEnumerable<string> components)
      {
         // Null parts become empty strings. The newline separator keeps ["ab","c"] and ["a","bc"]
         // apart. An empty sequence hashes the empty string.
         string combined = string.Join("\n", components.Select(static component => component ?? ""));
         return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(combined)));
      }

      internal static string GetDocumentHash(string workPath, string documentsPath)
      {
         // The work directory adds only its top-level .docx files, while the documents directory
         // adds every file at any depth. A directory that does not exist adds nothing.
         List<string> files = [];
         if (Directory.Exists(workPath))
            files.AddRange(Directory.GetFiles(workPath, "*.docx", SearchOption.TopDirectoryOnly));
         if (Directory.Exists(documentsPath))
            files.AddRange(Directory.GetFiles(documentsPath, "*", SearchOption.AllDirectories));

         // Paths are made distinct and sorted ignoring case, so the same file listed twice counts
         // once and the order does not depend on the file system. Each entry is its path relative
         // to workPath plus ":" plus its content hash.
         return Combine(files
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .OrderBy(static file => file, StringComparer.OrdinalIgnoreCase)
            .Select(file => Path.GetRelativePath(workPath, file) + ":" + GetFileHash(file)));
      }

      private static string GetFileHash(string filePath)
      {
         using FileStream stream = new(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
         return Convert.ToHexString(SHA256.HashData(stream));
      }

      private static string GetPreisSpiegelHash(DataTypes.Project.Spiegel.PreisSpiegel? spiegel)
      {
         // A missing Preisspiegel adds an empty part. Combine turns that into "".
         if (spiegel == null)
            return "";

         List<string> components = [GetModelHash("Preisspiegel", spiegel.GetHash())];
         // Each bidder is hashed against Globals.PathWorkSpiegel. The bidder number goes into the
         // label, so the error message names the bidder whose status failed.
         components.AddRange(spiegel.BieterDictionary.Values.Select(bieter =>
            GetModelHash($"Bieter {bieter.BieterNumber}", bieter.GetHash(Globals.PathWorkSpiegel))));
         return Combine(components);
      }

      private static string GetModelHash(string component, string? hash)
      {
         // The comparison is exact and ordinal. A null hash, from an absent model, becomes an
         // empty part.
         if (string.Equals(hash, FailedHash, StringComparison.Ordinal))
            throw new InvalidOperationException($"{component}-Status konnte nicht ermittelt werden.");
         return hash ?? "";
      }

      private static string GetProjectConfigHash(Config.ProjectConfig config)
      {
         using MemoryStream stream = new();
         // The config is hashed through its XML form, so only serialized members affect the
         // fingerprint.
         XmlSerializer serializer = new(typeof(Config.ProjectConfig));
         serializer.Serialize(stream, config);
         return Convert.ToHexString(SHA256.HashData(stream.ToArray()));
      }
   }
}
