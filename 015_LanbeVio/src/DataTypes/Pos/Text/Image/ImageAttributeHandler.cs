using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Access;
using LanbeVio.Logics;
using LanbeVio.Properties;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Linq;

namespace LanbeVio.DataTypes.Pos.Text.Image
{
	using Image = System.Drawing.Image;

	/// <summary>
	/// Static class to handle images.
	/// </summary>
	public static class ImageAttributeHandler
	{
		/// <summary>
		/// Copy an image from its source or "real" location to the appropriate
		/// "temporary" location in an ABIS-Folder-structure.
		/// </summary>
		/// <param name="ia">The <see cref="ImageAttributes"/> of the image to copy.</param>
		/// <param name="imageFolderPath">The folder where the image should be saved.</param>
		/// <param name="prefix">Prefix to be used in error handling.</param>
		/// <param name="ae">An <see cref="AvaError"/> for error handling.</param>
		/// <param name="warnReplace">Warn, if the file exists and is replaced.</param>
		/// <param name="forceRename">Always use a collision-safe target name.
		/// Used when imported text changes can no longer identify the image uniquely.</param>
		public static void InsertImageToAbisDirectory(ImageAttributes ia, string imageFolderPath, string prefix, AvaError ae, bool warnReplace = true, bool forceRename = false, string? sourceImageFolderPath = null)
		{
			InsertImageToAbisDirectory(ia, imageFolderPath, prefix, ae, warnReplace, forceRename,
					sourceImageFolderPath, null);
		}

		/// <summary>
		/// Copy an image and optionally take ownership of the actual image-folder copy.
		/// </summary>
		/// <param name="deferCopy">Optional staging hook used by a project-save transaction.</param>
		public static void InsertImageToAbisDirectory(ImageAttributes ia, string imageFolderPath, string prefix, AvaError ae,
				bool warnReplace, bool forceRename, string? sourceImageFolderPath, Action<string, string>? deferCopy)
		{
			try
			{
				if (ia == null || string.IsNullOrWhiteSpace(imageFolderPath)) return;

				// Placeholders such as |WORK| are expanded first, so that the file-name and
				// existence checks below work on a real path.
				string effectiveSourcePath = ResolveSemiRelativePath(ia.Source);
				string sourceFileName = Path.GetFileName(effectiveSourcePath);

				// A file of the same name in the given source folder takes precedence over the
				// path stored in the text. This is how images are found again after the text has
				// been moved to another folder.
				if (!string.IsNullOrEmpty(sourceImageFolderPath) && !string.IsNullOrEmpty(sourceFileName))
				{
					string directorySourcePath = Path.Combine(sourceImageFolderPath, sourceFileName);
					if (File.Exists(directorySourcePath))
						effectiveSourcePath = directorySourcePath;
				}

				// This runs before any existence or equality check, because a quarantined source
				// would otherwise count as missing.
				ProjectImageCleanup.RestoreIfQuarantined(effectiveSourcePath, ae);

				string targetPath = Path.Combine(imageFolderPath, Path.GetFileName(effectiveSourcePath));

				// An explicit hook always wins. The active save transaction is used only when it
				// already tracks this target path.
				if (deferCopy == null && ProjectSaveTransaction.Current is ProjectSaveTransaction transaction && transaction.Contains(targetPath))
					deferCopy = transaction.CopyImage;

				string normalizedSource = ConvertUtils.NormalizeFilepath(effectiveSourcePath);
				string normalizedTarget = ConvertUtils.NormalizeFilepath(targetPath);
				// Paths are compared case-insensitively after normalization, so "A.PNG" and
				// "a.png" in the same folder count as one file.
				bool sameFile = normalizedSource.Equals(normalizedTarget, StringComparison.OrdinalIgnoreCase);

				// Avoid self-overwrite.
				if (sameFile && !forceRename)
					return;

				// Only the same-file case with forceRename reaches here. It gets a fresh
				// GUID-suffixed name next to the original.
				if (sameFile)
					targetPath = GetUniqueImagePath(imageFolderPath, Path.GetFileName(targetPath));
				else if (forceRename && File.Exists(targetPath) && !FilesAreEqual(effectiveSourcePath, targetPath))
				{
					// Preserve identically named files from different text sources. Existing
					// identical duplicates still reuse the already copied project-local file.
					targetPath = GetUniqueImagePath(imageFolderPath, Path.GetFileName(targetPath));
				}
				else if (Path.GetExtension(targetPath).Equals(".gpt", StringComparison.OrdinalIgnoreCase))
					targetPath = DataControl.GetGrafikFileName(ae, false);

				// FilesAreEqual returns false when the target is missing, so this reuse only
				// happens if identical bytes are already there.
				if (FilesAreEqual(effectiveSourcePath, targetPath)) // if that file is already in ABIS folder
				{
					ia.Source = targetPath;
					return;
				}

				// This scratch file lets DownscaleImage read from a copy rather than from the
				// source itself.
				string workPath = DataControl.GetGrafikFileName(ae, true);

				// With no source file, the path is still redirected to the target, so a copy made
				// earlier keeps working. A warning is raised only when the target is missing too.
				if (!File.Exists(effectiveSourcePath)) // IF source image not found
				{
					ia.Source = targetPath;
					if (!File.Exists(ia.Source))
						ae.OnError(prefix, ErrorType.Warning, Resources.ImageAttributeHandler_ImageNotFoundUnderPathX, ia.Source);
				}
				else
				{
					// The GUID name keeps concurrent preparations in the work folder from
					// overwriting each other's output.
					string localPath = Path.Combine(Globals.PathWork, "ava-image-" + Guid.NewGuid().ToString("N")
							+ Path.GetExtension(effectiveSourcePath));
					// With a target size of 0, DecreaseImageQuality does no quality loop, so this
					// step only re-encodes and may change the extension.
					var cropImage = DownscaleImage(effectiveSourcePath, workPath, ref localPath, 0, ae, false);

					using (cropImage)
					{
						// AvaError can record a failure without throwing. Checking it here turns a
						// half-prepared image into the fatal path below.
						if (!ae.IsSuccessful(false) || !File.Exists(localPath))
							throw new IOException("Die Grafik konnte nicht vorbereitet werden: " + effectiveSourcePath);

						// JPEG encoding may have changed the extension to .jpg, so the target
						// follows localPath's extension.
						targetPath = Path.ChangeExtension(targetPath, Path.GetExtension(localPath));
						if (FilesAreEqual(localPath, targetPath))
						{
							// The original file already has the target name and extension. Do not
							// rewrite it merely because import placed it in a different folder.
							ia.Source = targetPath;
							try
							{
								File.Delete(localPath);
							}
							catch (Exception deleteEx)
							{
								ae.OnError(localPath, ErrorType.Warning,
										"Die temporäre Grafik konnte nicht entfernt werden: "
										+ deleteEx.Message);
							}
							return;
						}

						// Save image
						if (forceRename && File.Exists(targetPath))
						{
							// The target name may have changed above, so this collision is checked
							// again at the final name.
							targetPath = GetUniqueImagePath(imageFolderPath, Path.GetFileName(targetPath));
						}

						if (deferCopy != null)
						{
							// The hook now owns localPath and is responsible for the copy and
							// cleanup. This method does not delete it.
							deferCopy(localPath, targetPath);
						}
						else
						{
							bool replacing = File.Exists(targetPath);
							// The lease serialises writers of this target, so the checks for
							// replacing and owned state stay valid through the write.
							using var _lock = ResourceLockLease.Acquire(targetPath + ".lock");
							// This is read before the write, while the old file is still there.
							bool ownedLeftover = replacing
									&& ProjectImageCleanup.IsOwnedCopy(targetPath);

							SharedFileTransaction.Write(targetPath,
									staged => File.Copy(localPath, staged),
									RecoveryRetention.Internal, ae.Ct);

							// Only files this code created, or an earlier copy it owns, are
							// recorded. A user file that was replaced is not recorded.
							if (!replacing || ownedLeftover)
								ProjectImageCleanup.RecordCreated(targetPath);

							if (replacing && warnReplace)
								ae.OnErrorFile(targetPath, ErrorType.Warning, Resources.ImageAttributeHandler_DownscaledExistingImageReplaced);
							try
							{
								File.Delete(localPath); // delete copied image
							}
							catch (Exception cleanupEx)
							{
								ae.OnError(localPath, ErrorType.Warning,
									"Die Grafik wurde gespeichert; die temporäre Datei konnte nicht entfernt werden: "
									+ cleanupEx.Message);
							}
						}

						// Save
						ia.Source = targetPath;
					}
				}
			}
			catch (Exception e)
			{
				// Every failure, including IOExceptions thrown above, ends as a Fatal entry on
				// prefix. Nothing propagates to the caller.
				ae.OnError(prefix, ErrorType.Fatal, e.Message);
			}
		}

		/// <summary>
		/// Builds a collision-free path with a unique suffix instead of using a shared temporary name.
		/// </summary>
		private static string GetUniqueImagePath(string imageFolderPath, string fileName)
		{
			// The loop repeats while the candidate exists. Example: "plan.png" becomes "plan-<32
			// hex digits>.png".
			string candidate;

			do
			{
				candidate = Path.Combine(
					imageFolderPath,
					$"{Path.GetFileNameWithoutExtension(fileName)}-{Guid.NewGuid():N}{Path.GetExtension(fileName)}");
			}
			while (File.Exists(candidate));

			return candidate;
		}

		/// <summary>
		/// Compress an image in the given image file and save it. Return the image object.
		/// </summary>
		/// <param name="inputPath">Image file path.</param>
		/// <param name="ae">The error collector.</param>
		/// <returns>The compressed image.</returns>
		public static Image? CompressImage(string inputPath, ref string outputPath, int targetMaxSize, AvaError ae)
		{
			// Failures are only logged to ae. The caller gets null and must check ae for the
			// reason.
			Image? cropImage = null;
			try
			{
				string workPath = DataControl.GetGrafikFileName(ae, true);
				cropImage = DownscaleImage(inputPath, workPath, ref outputPath, targetMaxSize, ae, false);
			}
			catch (Exception e)
			{
				ae.OnError(inputPath, ErrorType.Error, e.Message);
			}
			return cropImage;
		}

		/// <summary>
		/// Downscale image and save it at the specified location.
		/// </summary>
		private static Image? DownscaleImage(string inputPath, string workPath, ref string outputPath, int targetSize, AvaError ae, bool warnReplace)
		{
			Image? cropImage = null;
			try
			{ // Delete existing image
				// outputPath is removed first so that the existence check after encoding can tell
				// whether an encoder wrote it.
				if (File.Exists(outputPath))
				{
					File.Delete(outputPath);
					if (warnReplace)
						ae.OnErrorFile(outputPath, ErrorType.Warning, Resources.ImageAttributeHandler_DownscaledExistingImageReplaced);
				}
			}
			catch (Exception e)
			{
				ae.OnError(outputPath, ErrorType.Error, e.Message);
				return null;
			}

			using var eps = new EncoderParameters(1);

			try
			{
				// Copy for reading
				if (!workPath.Equals(outputPath, StringComparison.OrdinalIgnoreCase))
					File.Copy(inputPath, workPath, true);
				using FileStream inputStream = new FileStream(workPath, FileMode.Open, FileAccess.Read);
				using Image orgImage = Image.FromStream(inputStream);

				// Downscale
				switch (Path.GetExtension(inputPath)?.ToLowerInvariant())
				{
					case ".bmp":
					case ".png":
						ImageCodecInfo iciPng = GetEncoderInfo("image/png");
						// If compression returns null, the decoded original is returned unchanged
						// as a fallback.
						cropImage = DecreaseImageQuality(targetSize, eps, iciPng, workPath, ae, inputPath, ref outputPath)
							?? new Bitmap(orgImage);
						break;
					case ".tmp":
					case ".jpeg":
					case ".jpg":
						ImageCodecInfo iciJpeg = GetEncoderInfo("image/jpeg");
						cropImage = DecreaseImageQuality(targetSize, eps, iciJpeg, workPath, ae, inputPath, ref outputPath)
							?? new Bitmap(orgImage);
						break;
					case ".gif":
						ImageCodecInfo ici = GetEncoderInfo("image/gif");
						cropImage = DecreaseImageQuality(targetSize, eps, ici, workPath, ae, inputPath, ref outputPath)
							?? new Bitmap(orgImage);
						break;
					default:
						// Unsupported formats still reach the copy below, so outputPath receives
						// an unmodified copy of the work file.
						ae.OnError(inputPath, ErrorType.Warning,
							"Unsupported image format."); break;
				}
				// When no encoder wrote outputPath, e.g. without a size limit, for an unsupported
				// format or a failed compression, the work file is copied there.
				if (!File.Exists(outputPath)) // if existing image was overwritten, camcelling would fail
				{
					string? directoryName = Path.GetDirectoryName(outputPath);
					if (directoryName != null && !Directory.Exists(directoryName))
						Directory.CreateDirectory(directoryName);
					if (!workPath.Equals(outputPath, StringComparison.OrdinalIgnoreCase))
						File.Copy(workPath, outputPath, true);
				}
			}
			catch (Exception e)
			{
				ae.OnError(outputPath, ErrorType.Error, e.Message);
			}
			return cropImage;
		}

		/// <summary>
		/// Compress an image given by a filepath to a specific file size.
		/// </summary>
		/// <param name="fileSize">The target file size.</param>
		/// <param name="filePath">The path to the image.</param>
		/// <returns>The compressed image.</returns>
		public static Image? CompressImage(int fileSize, string filePath, AvaError ae)
		{
			// A target of 0 is never reached, but a positive fileSize drives the loop. outputPath
			// is empty, so no extension change happens.
			var eps = new EncoderParameters(1);
			ImageCodecInfo ici = GetEncoderInfo("image/jpeg");
			string outputPath = "";
			return DecreaseImageQuality(fileSize, eps, ici, filePath, ae, filePath, ref outputPath);
		}

		/// <summary>
		/// Decrease the image quality until the encoded image fits the target size.
		/// </summary>
		private static Image? DecreaseImageQuality(int targetSize, EncoderParameters eps, ImageCodecInfo ici, string filePath, AvaError ae, string inputPath, ref string outputPath)
		{
			// Quality starts at 92 and is halved toward 0. The first step is 45.
			int maxQuality = 92;
			int quotientQuality = 45;
			int minQuality = 0;
			int quality = maxQuality;

			byte[]? bStreamByte;
			string? tempPath = null;

			try
			{
				// The extension is changed only for JPEG output, so later steps agree with the
				// encoded format.
				if (ici.FormatDescription == "JPEG" && !string.IsNullOrEmpty(outputPath) && Path.GetExtension(outputPath) != ".jpg")
					outputPath = Path.ChangeExtension(outputPath, ".jpg");

				long actualSize = SaveNewImage(eps, ici, quality, filePath, ae)?.Length ?? 0;

				// Decrease quality
				if (actualSize > targetSize && targetSize != 0)
				{
					// Downscale large images to at most 1280 pixels first.
					using (var before = Image.FromFile(filePath))
					{
						// Example: a 4000×3000 picture has aspect 1.333, so it becomes 1280×960
						// before the quality search.
						if (before.Width > 1280 || before.Height > 1280)
						{
							float aspect = (float)before.Width / before.Height;
							int w;
							int h;
							if (before.Width > before.Height)
							{
								w = 1280;
								h = (int)(1280 / aspect);
							}
							else
							{
								h = 1280;
								w = (int)(1280 * aspect);
							}

							using var smaller = new Bitmap(before, w, h);
							tempPath = Path.GetTempFileName();
							smaller.Save(tempPath, ici, eps);
							filePath = tempPath;
						}
					}

					// Loop until size is met or quality decrease is no longer effective
					do
					{
						long lastStreamSize = actualSize;

						bStreamByte = SaveNewImage(eps, ici, quality, filePath, ae);
						actualSize = bStreamByte?.Length ?? 0;

						//Check if last effort had any effect
						if ((quotientQuality == 1 && actualSize == lastStreamSize) || actualSize <= targetSize)
						{
							break;
						}

						// Refine quality
						if (actualSize > targetSize)
						{
							// Example: 92 drops by 46 to 46, then by 23 to 23, and so on, with a
							// step of at least 1.
							quotientQuality = (quality - minQuality) / 2;
							if (quotientQuality < 1) quotientQuality = 1;
							quality -= quotientQuality;
						}

					} while (actualSize != 0);

					//If the image is still too big, convert it to jpg (if possible), which is more compressable

					if (actualSize > targetSize)
					{
						// PNG and GIF get one retry as JPEG. JPEG input that is still too large is
						// given up with a warning.
						if (ici.FormatDescription == "PNG" || ici.FormatDescription == "GIF")
						{
							ImageCodecInfo jpgIci = GetEncoderInfo("image/jpeg");
							Image? jpgImage = DecreaseImageQuality(targetSize, eps, jpgIci, filePath, ae, inputPath, ref outputPath);

							if (jpgImage != null)
							{
								ae.OnError(inputPath, ErrorType.Warning,
									"Bild musste in jpg konvertiert werden, um klein genug zu werden!");
								return jpgImage;
							}
							return null;
						}

						ae.OnError(inputPath, ErrorType.Warning, string.Format("Bild konnte nicht ausreichend komprimiert werden. ({0} Bytes)", targetSize));
						return null;
					}
				}

				// Convert to final image
				bStreamByte = SaveNewImage(eps, ici, quality, filePath, ae);

				if (targetSize != 0 && bStreamByte != null && bStreamByte.Length != 0 && !string.IsNullOrEmpty(outputPath))
				{
					string? outputDirectory = Path.GetDirectoryName(outputPath);
					if (!string.IsNullOrEmpty(outputDirectory))
						Directory.CreateDirectory(outputDirectory);
					File.WriteAllBytes(outputPath, bStreamByte);
				}

				return bStreamByte == null || bStreamByte.Length == 0
					? null
					: Image.FromStream(new MemoryStream(bStreamByte));
			}
			finally
			{
				// The resized temp file is always removed. A failed delete is ignored so the
				// result is not lost.
				if (tempPath != null && File.Exists(tempPath))
				{
					try
					{
						File.Delete(tempPath);
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Save a compressed copy of an image file into memory.
		/// </summary>
		/// <param name="eps">The params on how the image should be saved.</param>
		/// <param name="ici">The image file time.</param>
		/// <param name="quality">The quality the image should have.</param>
		/// <param name="filePath">The path of the image to compress.</param>
		/// <param name="ae">The error collector.</param>
		/// <returns>The compressed image.</returns>
		private static byte[]? SaveNewImage(EncoderParameters eps, ImageCodecInfo ici, int quality, string filePath, AvaError ae)
		{
			byte[]? bStreamByte = null;
			try
			{
				if (File.Exists(filePath))
				{
					using Image img = Image.FromFile(filePath);
					using MemoryStream outStream = new MemoryStream();

					// The same EncoderParameters object is overwritten on each call, so callers
					// must not share eps concurrently.
					eps.Param[0] = new EncoderParameter(Encoder.Quality, quality);

					img.Save(outStream, ici, eps);
					bStreamByte = outStream.ToArray();
				}
				else
				{
					ae.OnError(filePath, ErrorType.Error, Resources.ImageAttributeHandler_GrafikNotExisting);
				}

			}
			catch (Exception e)
			{
				ae.OnError(filePath, ErrorType.Error, e.Message);
			}
			return bStreamByte;
		}

		/// <summary>
		/// Get the image encoder information.
		/// </summary>
		/// <param name="mimeType">The image encoder type.</param>
		/// <returns>The image encoder.</returns>
		private static ImageCodecInfo? GetEncoderInfo(string mimeType)
		{
			int j;
			ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
			for (j = 0; j < encoders.Length; ++j)
			{
				if (encoders[j].MimeType == mimeType)
				{
					return encoders[j];
				}
			}
			return null;
		}

		/// <summary>
		/// Create image folder.
		/// </summary>
		/// <param name="ae">The error collector.</param>
		private static void CreateImageFolder(string imageFolderPath, AvaError ae)
		{
			try
			{
				if (!Directory.Exists(imageFolderPath))
					Directory.CreateDirectory(imageFolderPath);
			}
			catch (Exception e)
			{
				ae.OnError(imageFolderPath, ErrorType.Fatal, e.Message);
			}
		}

		/// <summary>
		/// Compares two image files by similar size (matching byte length) and same content.
		/// </summary>
		/// <param name="path1">The first file path to compare.</param>
		/// <param name="path2">The second file path to compare.</param>
		/// <returns>True if both files exist, have the same size, and identical content; otherwise false.</returns>
		private static bool FilesAreEqual(string path1, string path2)
		{
			// A missing file never counts as equal, so callers can also use this as an existence
			// check.
			if (!File.Exists(path1) || !File.Exists(path2))
				return false;
			FileInfo f1 = new FileInfo(path1);
			FileInfo f2 = new FileInfo(path2);
			if (f1.Length != f2.Length)
				return false;
			const int chunkSize = 4096;
			byte[] buffer1 = new byte[chunkSize];
			byte[] buffer2 = new byte[chunkSize];
			using FileStream fs1 = new FileStream(path1, FileMode.Open, FileAccess.Read);
			using FileStream fs2 = new FileStream(path2, FileMode.Open, FileAccess.Read);

			int bytesRead;
			while ((bytesRead = fs1.Read(buffer1, 0, chunkSize)) != 0)
			{
				// ReadAtLeast allows short reads on fs2. The lengths were equal at the start, so a
				// shortfall means the file changed meanwhile.
				if (fs2.ReadAtLeast(buffer2.AsSpan(0, bytesRead), bytesRead, false) != bytesRead)
					return false;

				if (!buffer1.AsSpan(0, bytesRead).SequenceEqual(buffer2.AsSpan(0, bytesRead)))
					return false;
			}
			// This catches fs2 having grown since the length check.
			return fs2.ReadByte() == -1;
		}

		/// <summary>
		/// Extract image attributes from matching xml node.
		/// </summary>
		/// <param name="imgNode">The xml node containing the image attribute.</param>
		/// <param name="place">Some info on the place where it is extracted.</param>
		/// <param name="ae">Error collector.</param>
		/// <returns>The found and extracted <see cref="ImageAttributes"/>.</returns>
		private static ImageAttributes GetImageAttributeFromXmlNode(XElement imgNode, string place, AvaError ae)
		{
			var ia = new ImageAttributes();

			XAttribute? ias = imgNode.Attribute("src");
			if (ias != null)
				ia.Source = ResolveSemiRelativePath(ias.Value);
			else
				ae.OnError(place, ErrorType.Error, Resources.ImageAttributeHandler_NoImagePath);

			XAttribute? iaa = imgNode.Attribute("imgAlign");
			// On a parse failure, TryParse still writes the enum default into the field.
			if (iaa != null && !Enum.TryParse(iaa.Value, out ia.Alignment))
				ae.OnError(place, ErrorType.Warning, string.Format(Resources.ImageAttributeHandler_InvalidAlignment, iaa.Value));

			XAttribute? ira = imgNode.Attribute("imgRef");
			if (ira != null && !Enum.TryParse(ira.Value, out ia.Reference))
				ae.OnError(place, ErrorType.Warning, string.Format(Resources.ImageAttributeHandler_InvalidReference, ira.Value));

			XAttribute? iw = imgNode.Attribute("width");
			if (iw != null && !int.TryParse(iw.Value, out ia.Width))
				ae.OnError(place, ErrorType.Warning, string.Format(Resources.ImageAttributeHandler_InvalidWidth, iw.Value));

			XAttribute? ih = imgNode.Attribute("height");
			if (ih != null && !int.TryParse(ih.Value, out ia.Height))
				ae.OnError(place, ErrorType.Warning, string.Format(Resources.ImageAttributeHandler_InvalidHeight, ih.Value));

			return ia;
		}

		/// <summary>
		/// (Re)copies an image to the given directory and returns the new path.
		/// If already present, the existing file is kept (no overwrite).
		/// </summary>
		/// <param name="imagePath">The original path to the image.</param>
		/// <param name="tempImageFolder">The target directory for the copy.</param>
		/// <param name="ae">Error collector for diagnostics.</param>
		/// <returns>The path of the copied image, or an empty string on failure.</returns>
		public static string CopyImageToTempImageFolder(string imagePath, string tempImageFolder, AvaError ae)
		{
			// On failure, the returned path may name a file that does not exist. Only empty input
			// returns "".
			string tempGrafik = "";
			if (string.IsNullOrEmpty(imagePath))
				return "";
			try
			{
				// Ensure target folder exists
				if (!Directory.Exists(tempImageFolder))
					Directory.CreateDirectory(tempImageFolder);

				// Build target file path
				tempGrafik = Path.Combine(tempImageFolder, Path.GetFileName(imagePath));

				// Only copy if it doesn't already exist
				if (!File.Exists(tempGrafik))
					File.Copy(imagePath, tempGrafik);
			}
			catch (Exception ex)
			{
				ae.OnError(tempGrafik, ErrorType.Error, ex.Message);
			}

			return tempGrafik;
		}

		/// <summary>
		/// Update all image paths of the given positions text. Init the copying process of images from its save space to ABIS.
		/// </summary>
		/// <param name="pt">The positions text.</param>
		/// <param name="grafikPath">The folder to save all images to.</param>
		/// <param name="place">Info on the place projected by an image error.</param>
		/// <param name="external">Shall images be relative or absolute?</param>
		/// <param name="ae">Error collector.</param>
		public static void UpdateGrafikPath(Positionstext pt, string grafikPath, string place, bool external, AvaError ae,
				bool forceRename = false, string? sourceImageFolderPath = null)
		{
			UpdateGrafikPath(pt, grafikPath, place, external, ae, forceRename, sourceImageFolderPath, null);
		}

		/// <summary>
		/// Update all image paths of the given positions text and optionally defer the actual copy
		/// through a project-save transaction.
		/// </summary>
		public static void UpdateGrafikPath(Positionstext pt, string grafikPath, string place, bool external, AvaError ae,
				bool forceRename, string? sourceImageFolderPath, Action<string, string>? deferCopy)
		{
			try
			{
				UpdateGrafikPaths(pt.GetContentObject(0), grafikPath, place, external, ae, forceRename,
						sourceImageFolderPath, deferCopy);

				foreach (PositionstextContent ptc in pt.GetContentAlternatives())
				{
					UpdateGrafikPaths(ptc, grafikPath, place, external, ae, forceRename, sourceImageFolderPath, deferCopy);
				}
			}
			catch (Exception e)
			{
				// One bad content object stops the rest. The error is logged as a warning with the
				// text's prefix.
				ae.OnError(pt.PrintPrefix(false, "Z"), ErrorType.Warning, Resources.ImageAttributeHandler_ErrorUpdatingGraphikPaths, e.Message);
			}
		}

		/// <summary>
		/// Updates all image paths in the image comments of the given <see cref="Mengenberechnung"/>.
		/// </summary>
		/// <param name="mb">The <see cref="Mengenberechnung"/>.</param>
		/// <param name="grafikPath">The target folder to store images.</param>
		/// <param name="place">Contextual info for error reporting (e.g., file or method name).</param>
		/// <param name="ae">Error collector for logging image path resolution issues.</param>
		public static void UpdateGrafikPath(Mengenberechnung mb, string grafikPath, string place, AvaError ae)
		{
			try
			{
				foreach (MbLine mbl in mb)
				{
					if (mbl is MblKommentar kom && kom.KType == MblKommentar.KommentarType.Image)
					{
						InsertImageToAbisDirectory(kom.Ia, grafikPath, place, ae, false);
					}
				}
			}
			catch (Exception e)
			{
				ae.OnError(place, ErrorType.Warning, Resources.ImageAttributeHandler_ErrorUpdatingGraphikPaths, e.Message);
			}
		}

		/// <summary>
		/// Update the image paths anywhere in the given positions text content
		/// </summary>
		/// <param name="ptc">The given positions text content</param>
		/// <param name="grafikPath">The folder to save the images to</param>
		/// <param name="external">Do images need an external or relative folder path? </param>
		private static void UpdateGrafikPaths(PositionstextContent ptc, string grafikPath, string place, bool external, AvaError ae,
				bool forceRename = false, string? sourceImageFolderPath = null, Action<string, string>? deferCopy = null)
		{
			// A wrapper root is added because Langtext may hold several top-level elements.
			XDocument dom = XDocument.Parse("<lt>" + (string)ptc.Langtext + "</lt>");
			IEnumerable<XElement> images = dom.Descendants("img");

			foreach (XElement imageNode in images)
			{
				ImageAttributes ia = GetImageAttributeFromXmlNode(imageNode, place, ae);
				InsertImageToAbisDirectory(ia, grafikPath, place, ae, false, forceRename, sourceImageFolderPath, deferCopy);

				// external stores placeholder paths. Otherwise absolute paths are written back.
				string resPath = external ? MakePathSemiRelative(ia.Source) : ResolveSemiRelativePath(ia.Source);
				imageNode.SetAttributeValue("src", resPath);
			}

			System.Text.StringBuilder sb = new();

			var domLanguageText = dom.Root
				?? new XElement("lt");

			// Every node is rebuilt: a long text may hold text directly under the root (mixed content,
			// as a long text read from the old format does).
			domLanguageText.Nodes()
				.ToList()
				.ForEach(x => sb.Append(x));

			var content = sb.ToString();

			ptc.Langtext = (LargeString)content;
		}

		/// <summary>
		/// Converts the absolute path into a "semi-relative" version using placeholders
		/// for base folders: |TEXTE|, |PROJECT|, or |WORK|.
		/// If the path is external (not in one of the base folders), it is returned unchanged.
		/// </summary>
		/// <param name="path">The full absolute path to convert.</param>
		/// <returns>A path with a placeholder prefix if internal, else the original path.</returns>
		public static string MakePathSemiRelative(string path)
		{
			if (string.IsNullOrEmpty(path))
				return path;

			// Normalize paths
			string normPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			string normTexts = Path.GetFullPath(Globals.PathTexts).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			string normProjects = Path.GetFullPath(Globals.PathProjects).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			string normWork = Path.GetFullPath(Globals.PathWork).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

			// Check if within TEXTE
			if (IsWithinFolder(normPath, normTexts))
				return "|TEXTE|" + normPath.Substring(normTexts.Length);

			// Check if within PROJECT
			if (IsWithinFolder(normPath, normProjects))
				return "|PROJECT|" + normPath.Substring(normProjects.Length);

			// Check if within WORK
			if (IsWithinFolder(normPath, normWork))
				return "|WORK|" + normPath.Substring(normWork.Length);

			// External path, leave unchanged
			return path;
		}

		/// <summary>
		/// Checks whether the normalized path is the base folder itself or lies inside it.
		/// </summary>
		private static bool IsWithinFolder(string normPath, string normBase)
		{
			return normPath.Equals(normBase, StringComparison.OrdinalIgnoreCase)
				|| normPath.StartsWith(normBase + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)
				|| normPath.StartsWith(normBase + Path.AltDirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Resolve a path that may begin with a placeholder like |TEXTE|, |PROJECT|, or |WORK|.
		/// </summary>
		/// <param name="path">The input path (e.g. "|TEXTE|\file.png").</param>
		/// <returns>The fully resolved path (e.g. "C:\Texts\file.png").</returns>
		public static string ResolveSemiRelativePath(string path)
		{
			if (string.IsNullOrEmpty(path))
				return path;

			// Substring lengths 7, 9 and 6 are the lengths of the placeholder tokens.
			if (path.StartsWith("|TEXTE|", StringComparison.OrdinalIgnoreCase))
				return Path.Combine(Globals.PathTexts, path.Substring(7).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));

			if (path.StartsWith("|PROJECT|", StringComparison.OrdinalIgnoreCase))
				return Path.Combine(Globals.PathProjects, path.Substring(9).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));

			if (path.StartsWith("|WORK|", StringComparison.OrdinalIgnoreCase))
				return Path.Combine(Globals.PathWork, path.Substring(6).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));

			return path;
		}

		/// <summary>
		/// Search for all image / graphics in the given positions text and save it into a list.
		/// </summary>
		/// <param name="pt">The positions text.</param>
		/// <param name="contentId">The id of the content to search.</param>
		/// <param name="lbImagePaths">List of existing and found imagepath.</param>
		public static void AddGrafikenFromPositionstextToList(Positionstext pt, int contentId, List<ImageAttributes> lbImagePaths)
		{
			// Only entries added in this call get this text's prefix. Earlier entries keep theirs.
			int firstNew = lbImagePaths.Count;
			AddGrafikenFromPositionstextContentToList(pt.GetContentObject(contentId), lbImagePaths);
			for (int i = firstNew; i < lbImagePaths.Count; i++)
				lbImagePaths[i].Prefix = pt.PrintPrefix(false, "Z");
		}

		/// <summary>
		/// Search for image / graphics in the given positions text content and save it into a list.
		/// </summary>
		/// <param name="ptc">The positions text content.</param>
		/// <param name="lbImagePaths">List of existing and found imagepath.</param>
		private static void AddGrafikenFromPositionstextContentToList(PositionstextContent ptc, List<ImageAttributes> lbImagePaths)
		{
			XDocument dom = XDocument.Parse("<lt>" + (string)ptc.Langtext + "</lt>");
			IEnumerable<XElement> images = dom.Descendants("img");
			lbImagePaths.AddRange(images.Select(Selector));
		}

		/// <summary>
		/// Select all image attributes from the given xml image node.
		/// </summary>
		/// <param name="imageNode">The found image node / xml element.</param>
		/// <returns>The image attributes in the node.</returns>
		private static ImageAttributes Selector(XElement imageNode)
		{
			// Parse problems are collected in a throwaway AvaError and are never reported.
			return GetImageAttributeFromXmlNode(imageNode, "", new AvaError(""));
		}

		/// <summary>
		/// Search for all image / graphics in the given leistungsbuch and save it into a list.
		/// </summary>
		/// <param name="lbTexte">The collection of texts in the leistungsbuch.</param>
		/// <returns>All the image attributes in the list.</returns>
		public static List<ImageAttributes> GetAllGrafikPathsFromLeistungsbuch(PositionstextCollection lbTexte)
		{
			List<ImageAttributes> projectImagePaths = new List<ImageAttributes>();
			foreach (Positionstext pt in lbTexte)
			{
				AddGrafikenFromPositionstextToList(pt, 0, projectImagePaths);
			}
			return projectImagePaths;
		}

		/// <summary>
		/// Search for all image / graphics in the given project and save it into a list.
		/// </summary>
		/// <param name="ae">Error collector to catch error for image extraction from xml etc.</param>
		/// <returns>The collection of image attributes in that project.</returns>
		public static List<ImageAttributes> GetAllGrafikPathsFromProject(DataControl dc, LvProjectData p, AvaError ae)
		{
			List<ImageAttributes> projectImagePaths = new List<ImageAttributes>();

			// Only positions of a type above Og are searched.
			IEnumerable<Position> lPos = p.Positions.Where(lp => lp.Typ > DataTypes.Pos.Enums.PosTyp.Og);
			foreach (Position pos in lPos)
			{
				var pt = dc.Ptm.GetPositionstext(p, pos, ae, true);

				if (pt != null)
				{
					int firstNew = projectImagePaths.Count;
					AddGrafikenFromPositionstextToList(pt, pos.ContentId, projectImagePaths);
					// The position's own prefix replaces the text prefix that
					// AddGrafikenFromPositionstextToList set.
					for (int i = firstNew; i < projectImagePaths.Count; i++)
						projectImagePaths[i].Prefix = pos.PrintPrefix(false, "Z");
				}
			}
			return projectImagePaths;
		}

		/// <summary>
		/// Search for all image / graphics in the <see cref="Mengenberechnung"/> and save it into a list.
		/// </summary>
		/// <param name="mb">The <see cref="Mengenberechnung"/>.</param>
		/// <returns>All the image attributes in the list.</returns>
		public static List<ImageAttributes> GetAllGrafikPathsFromMb(Mengenberechnung mb)
		{
			List<ImageAttributes> projectImagePaths = new List<ImageAttributes>();
			foreach (MbLine mbl in mb)
			{
				if (mbl is MblKommentar kom && kom.KType == MblKommentar.KommentarType.Image)
				{
					// The line's own ImageAttributes object is added, so setting Prefix changes
					// the model.
					kom.Ia.Prefix = mbl.Prefix;
					projectImagePaths.Add(kom.Ia);
				}
			}
			return projectImagePaths;
		}

		/// <summary>
		/// Search for all image / graphics in the abrechnung and save it into a list.
		/// </summary>
		/// <param name="amBl">The abrechnung.</param>
		/// <returns>All the image attributes in the list.</returns>
		public static List<ImageAttributes> GetAllGrafikPathsFromAmBl(AbreAmBl amBl)
		{
			List<ImageAttributes> projectImagePaths = new();

			List<MbLine> abrHil = amBl.GetMb(MbType.AbrechnungHilfsberechnung).ToList();
			foreach (MbLine mbl in abrHil)
			{
				GetKommentarGrafiken(mbl, projectImagePaths);
			}

			List<MbLine> abr = amBl.GetMb(MbType.Abrechnung).ToList();
			foreach (MbLine mbl in abr)
			{
				GetKommentarGrafiken(mbl, projectImagePaths);
			}

			return projectImagePaths;
		}

		/// <summary>
		/// Get all image paths from the given image comments.
		/// </summary>
		/// <remarks>
		/// "mbl" shall be an image comment, in that case, all image paths are added to the list.
		/// </remarks>
		/// <param name="mbl"><see cref="MbLine"/> to be searched in for image comments.</param>
		/// <param name="projectImagePaths">List to add image paths (if any image comment).</param>
		private static void GetKommentarGrafiken(MbLine mbl, List<ImageAttributes> projectImagePaths)
		{
			if (mbl is MblAbreKommentar mbak)
			{
				void addImage(ImageAttributes ia)
				{
					ia.Prefix = mbl.Prefix;
					projectImagePaths.Add(ia);
				}

				if (mbak.KType == MblKommentar.KommentarType.Image)
				{
					addImage(mbak.Ia);
				}

				// Both the original image and the updated comment's image are listed.
				if (mbak.UpdatedKommentar != null && mbak.UpdatedKommentar.KType == MblKommentar.KommentarType.Image)
				{
					addImage(mbak.UpdatedKommentar.Ia);
				}
			}

			// If MblAbreKommentar derives from MblKommentar, this can add mbak.Ia a second time.
			if (mbl is MblKommentar kom && kom.KType == MblKommentar.KommentarType.Image)
			{
				kom.Ia.Prefix = mbl.Prefix;
				projectImagePaths.Add(kom.Ia);
			}
		}
	}
}
