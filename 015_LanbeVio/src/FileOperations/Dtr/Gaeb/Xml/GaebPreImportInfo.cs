/*
 * Holds what was read from a GAEB XML export before the import runs. It records the file's
 * identity as path, length, last write time and SHA-256 fingerprint, along with version and phase
 * data, header names, and counts of items, prices and texts. ApplyTo copies a short summary into
 * the import parameters and blocks the import when the information is incomplete. OpenVerified
 * reopens the file only if its length, timestamp and recomputed fingerprint still match the
 * recorded values. This ensures the import reads the same bytes that were inspected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Xml;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
    /// <summary>
    /// Metadata-only view of a GAEB XML export. Enumerable
    /// collections are represented by counts.
    /// </summary>
    public sealed class GaebPreImportInfo
    {
        public string FilePath { get; internal set; }
        public long Length { get; internal set; }
        public DateTime LastWriteTimeUtc { get; internal set; }
        /// <summary>
        /// Uppercase hex SHA-256 of the whole file, as produced by ComputeFingerprint. OpenVerified
        /// compares it by exact string equality, so it must be produced by that same method.
        /// </summary>
        public string Fingerprint { get; internal set; }
        /// <summary>
        /// When false, ApplyTo sets NoImportPossible and OpenVerified returns null without opening
        /// the file.
        /// </summary>
        public bool IsComplete { get; internal set; }
        public List<string> Breakdown { get; } = [];
        public List<string> Warnings { get; } = [];

        public string Namespace { get; internal set; }
        public string Version { get; internal set; }
        public string NamespaceVersion { get; internal set; }
        public string VersionDate { get; internal set; }
        public string DeclaredPhase { get; internal set; }
        public int? NamespacePhase { get; internal set; }
        public int? ExtensionPhase { get; internal set; }

        public string ProgramSystem { get; internal set; }
        public string ProgramName { get; internal set; }
        public string Date { get; internal set; }
        public string Time { get; internal set; }
        public string ProjectName { get; internal set; }
        public string ProjectLabel { get; internal set; }
        public string BoQName { get; internal set; }
        public string BoQLabel { get; internal set; }
        public string BidderName { get; internal set; }
        public bool HasBidderDetails { get; internal set; }

        public string ProjectCurrency { get; internal set; }
        public string AwardCurrency { get; internal set; }
        public string Total { get; internal set; }
        public int ItemCount { get; internal set; }
        public int CategoryCount { get; internal set; }
        public int MarkupItemCount { get; internal set; }
        public int RemarkCount { get; internal set; }
        public int PerformanceDescriptionCount { get; internal set; }
        public int SubDescriptionCount { get; internal set; }
        public int QuantityCount { get; internal set; }
        public int UnitCount { get; internal set; }
        public int UnitPriceCount { get; internal set; }
        public int ZeroUnitPriceCount { get; internal set; }
        /// <summary>
        /// Derived on each read, not stored. For example, 120 items with 95 unit prices give 25.
        /// </summary>
        public int MissingUnitPriceCount => ItemCount - UnitPriceCount;
        public int ComponentItemCount { get; internal set; }
        public int ComponentCount { get; internal set; }
        public int NotOfferedCount { get; internal set; }
        public int OutlineTextCount { get; internal set; }
        public int DetailTextCount { get; internal set; }
        public int MediaItemCount { get; internal set; }
        public int ReferenceItemCount { get; internal set; }
        public int ComplementItemCount { get; internal set; }

        /// <summary>
        /// Norm prefers Version and falls back to NamespaceVersion. ProgramSystem joins two parts
        /// and trims them, so one null part leaves no stray space: null and "X" give "X".
        /// </summary>
        public void ApplyTo(ImportParams parameters)
        {
            parameters.FilePath = FilePath;
            parameters.GaebPreImportInfo = this;
            parameters.NoImportPossible = !IsComplete;
            parameters.ShortInfo = new ImportShortInfo
            {
                Norm = $"GAEB XML {Version ?? NamespaceVersion}",
                ProgramSystem = $"{ProgramSystem} {ProgramName}".Trim(),
                PosCount = ItemCount,
                PreisCount = UnitPriceCount
            };
        }

        public FileStream OpenVerified(CancellationToken cancellationToken = default)
        {
            if (!IsComplete) return null;
            // FileShare.Read lets other readers open the file but refuses writers while this
            // stream is held.
            var stream = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                // The checks run from cheapest to most expensive. Short-circuiting means the whole
                // file is hashed only when both the length and the timestamp already match.
                if (stream.Length != Length ||
                    System.IO.File.GetLastWriteTimeUtc(FilePath) != LastWriteTimeUtc ||
                    ComputeFingerprint(stream, cancellationToken) != Fingerprint)
                {
                    stream.Dispose();
                    return null;
                }
                // Fingerprinting leaves the position at the end, so the stream is rewound before
                // being returned. The caller then owns and must dispose it.
                stream.Position = 0;
                return stream;
            }
            catch
            {
                // On any exception, including cancellation during hashing, the stream is disposed
                // before the exception is rethrown.
                stream.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Hashes from the stream's current position to its end in 64 KiB chunks and never rewinds.
        /// In OpenVerified the stream is freshly opened at position 0, so the whole file is
        /// covered.
        /// </summary>
        internal static string ComputeFingerprint(Stream stream, CancellationToken cancellationToken)
        {
            using var hash = IncrementalHash.CreateHash(HashAlgorithmName.SHA256);
            byte[] buffer = new byte[1 << 16];
            int read;
            while ((read = stream.Read(buffer, 0, buffer.Length)) != 0)
            {
                cancellationToken.ThrowIfCancellationRequested();
                hash.AppendData(buffer, 0, read);
            }
            // This check after the loop means even an empty stream observes cancellation before a
            // hash is returned.
            cancellationToken.ThrowIfCancellationRequested();
            return Convert.ToHexString(hash.GetHashAndReset());
        }
    }
}
