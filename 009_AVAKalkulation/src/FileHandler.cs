/*
 * Connects the calculation screens to the library's file operations. Most operations create an
 * AvaError, call the matching FileHandlerCalc method, record any exception on that AvaError, then
 * report the outcome in a status label or as a warning. The calculation file is saved to a path
 * derived from the project and loaded from a given path. K2, K3, K4, K6 and Bm files are chosen
 * through open or save dialogs that start in folders from KalkGlobals. Loaded parts go into the
 * caller's KalkulationData, and its references are then refreshed so they point at the new
 * objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AVAKalkulation.Properties;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Pos;
using LanbeVio.FileOperations.Internal;
using LanbeVio.FileOperations.Internal.Kalkulation;

namespace AVAKalkulation
{
	internal class FileHandler
	{
		/// <summary>
		/// Saves the whole calculation to the project's fixed path and returns whether no errors
		/// were recorded; the outcome is shown in statusLabel either way.
		/// </summary>
		public static bool SaveCalcFile(LanbeVio.DataControl dc, KalkulationData data, ToolStripStatusLabel statusLabel)
		{
			AvaError ae = new AvaError(Resources.CalcSaveTitle);

			string path = KalkulationData.GetFilePath(dc.Project, dc.IsDeveloperBuild);

			try
			{
				// Runs before the write, so whatever it changes on data is part of the saved file.
				FileHandlerCalc.ConnectK7AndCalcPositionsCol(data, dc.Project, dc.Config.Mro);
				FileHandlerCalc.SaveCalcFile(path, data);
			}
			catch (Exception ex)
			{
				ae.OnErrorFile(path, ErrorType.Error, ex.Message);
			}

			bool ret = ae.IsSuccessful(false);
			// IsDirty is cleared only after a successful save, so a failed save leaves the
			// calculation marked as changed.
			if (ret)
				data.IsDirty = false;

			ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel,
				Resources.CalcSavedSuccess, Resources.CalcSavedError);

			return ret;
		}

		/// <summary>
		/// Replaces cd only on success; on any failure it returns false and leaves the caller's
		/// reference untouched. Problems are recorded on the caller's ae and not shown here.
		/// </summary>
		public static bool LoadCalcFile(string filePath, ref KalkulationData cd, AvaError ae)
		{
			// A missing file is recorded as a warning and the library loader is never called.
			if (!File.Exists(filePath))
			{
				ae.OnErrorFile(filePath, ErrorType.Warning, "Die Kalkulationsdatei wurde nicht gefunden.");
				return false;
			}

			KalkulationData data = FileHandlerCalc.LoadCalcFile(filePath, ae);
			if ((data == null) || !ae.IsSuccessful(false))
				return false;

			// Only the name part is kept, e.g. a path ending in "\Projekt\Bau.ACD" gives
			// "Bau.ACD".
			data.FileName = Path.GetFileName(filePath);
			cd = data;

			return true;
		}

		#region K2

		/// <summary>
		/// Returns false when the dialog is cancelled; otherwise returns whether ae holds no errors
		/// after loading and refreshing, so a failed refresh also yields false.
		/// </summary>
		public static bool LoadK2File(DataControl dc, KalkulationData cd, ToolStripStatusLabel statusLabel)
		{
			OpenFileDialog loadDialog = new OpenFileDialog
			{
				Title = Resources.K2LoadTitle,
				Filter = Resources.FileFilter_K2,
				InitialDirectory = KalkGlobals.PathCalcK2,
				FileName = ""
			};

			if (loadDialog.ShowDialog() == DialogResult.OK)
			{
				AvaError ae = new AvaError(Resources.K2LoadTitle);

				K2Data k2 = FileHandlerCalc.LoadK2File(loadDialog.FileName, ae);
				// The existing K2 is kept unless the load recorded no errors and returned an
				// object.
				if (ae.IsSuccessful(false) && (k2 != null))
				{
					cd.K2 = k2;
					// References into K2 are refreshed after the swap, and their errors land on
					// the same ae.
					cd.RefreshAllK2Refs(ae);
				}

				ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel,
					Resources.K2LoadedSuccess, Resources.K2LoadedError);

				return ae.IsSuccessful(false);
			}

			return false;
		}

		public static void SaveK2File(DataControl dc, KalkulationData cd, ToolStripStatusLabel statusLabel)
		{
			SaveFileDialog saveDialog = new SaveFileDialog
			{
				Title = Resources.K2SaveTitle,
				Filter = Resources.FileFilter_K2,
				InitialDirectory = KalkGlobals.PathCalcK2,
				FileName = ""
			};

			if (saveDialog.ShowDialog() == DialogResult.OK)
			{
				// The name is taken from the chosen file before writing, e.g. "Stahlbau.xyz" gives
				// "Stahlbau", and it stays set even if the write then fails.
				cd.K2.Bezeichnung = Path.GetFileNameWithoutExtension(saveDialog.FileName);

				AvaError ae = new AvaError(Resources.K2SaveTitle);

				try
				{
					FileHandlerCalc.SaveK2File(cd.K2, saveDialog.FileName);
				}
				catch (Exception ex)
				{
					ae.OnErrorFile(saveDialog.FileName, ErrorType.Error, ex.Message);
				}

				ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel,
					Resources.K2SavedSuccess, Resources.K2SavedError);
			}
		}
		#endregion

		#region K4

		public static bool LoadK4File(DataControl dc, KalkulationData cd, ToolStripStatusLabel statusLabel)
		{
			OpenFileDialog loadDialog = new OpenFileDialog
			{
				Title = Resources.K4LoadTitle,
				Filter = Resources.FileFilter_K4,
				InitialDirectory = KalkGlobals.PathCalcK4,
				FileName = ""
			};

			if (loadDialog.ShowDialog() == DialogResult.OK)
			{
				AvaError ae = new AvaError(Resources.K4LoadTitle);

				K4Data k4 = FileHandlerCalc.LoadK4File(loadDialog.FileName, cd, ae);
				// The return value of the report call decides whether the loaded K4 is adopted, so
				// the report is shown before cd changes.
				if (ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel,
					Resources.K4LoadedSuccess, Resources.K4LoadedError))
				{
					cd.K4 = k4;
					// Refresh errors go into ae after the report was shown, so they only affect
					// the return value below.
					cd.Bm.RefreshAllRefs(cd, ae);
				}

				return ae.IsSuccessful(false);
			}

			return false;
		}

		public static void SaveK4File(DataControl dc, KalkulationData cd, ToolStripStatusLabel statusLabel)
		{
			SaveFileDialog saveDialog = new SaveFileDialog
			{
				Title = Resources.K4SaveTitle,
				Filter = Resources.FileFilter_K4,
				InitialDirectory = KalkGlobals.PathCalcK4,
				FileName = ""
			};

			if (saveDialog.ShowDialog() == DialogResult.OK)
			{
				cd.K4.Bezeichnung = Path.GetFileNameWithoutExtension(saveDialog.FileName);

				AvaError ae = new AvaError(Resources.K4SaveTitle);

				try
				{
					FileHandlerCalc.SaveK4File(cd.K4, saveDialog.FileName);
				}
				catch (Exception ex)
				{
					ae.OnErrorFile(saveDialog.FileName, ErrorType.Error, ex.Message);
				}

				ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel,
					Resources.K4SavedSuccess, Resources.K4SavedError);
			}
		}
		#endregion

		#region K6

		public static bool LoadK6File(DataControl dc, KalkulationData cd, ToolStripStatusLabel statusLabel)
		{
			OpenFileDialog loadDialog = new OpenFileDialog
			{
				Title = Resources.K6LoadTitle,
				Filter = Resources.FileFilter_K6,
				InitialDirectory = KalkGlobals.PathCalcK6,
				FileName = ""
			};

			if (loadDialog.ShowDialog() == DialogResult.OK)
			{
				AvaError ae = new AvaError(Resources.K6LoadTitle);

				K6Data k6 = FileHandlerCalc.LoadK6File(loadDialog.FileName, cd, ae);
				// Same order as the K4 load: report first, then adopt and refresh only when the
				// report call returns true.
				if (ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel,
					Resources.K6LoadedSuccess, Resources.K6LoadedError))
				{
					cd.K6 = k6;
					cd.Bm.RefreshAllRefs(cd, ae);
				}

				return ae.IsSuccessful(false);
			}

			return false;
		}

		public static void SaveK6File(DataControl dc, KalkulationData cd, ToolStripStatusLabel statusLabel)
		{
			SaveFileDialog saveDialog = new SaveFileDialog
			{
				Title = Resources.K6SaveTitle,
				Filter = Resources.FileFilter_K6,
				InitialDirectory = KalkGlobals.PathCalcK6,
				FileName = ""
			};

			if (saveDialog.ShowDialog() == DialogResult.OK)
			{
				cd.K6.Bezeichnung = Path.GetFileNameWithoutExtension(saveDialog.FileName);

				AvaError ae = new AvaError(Resources.K6SaveTitle);

				try
				{
					FileHandlerCalc.SaveK6File(cd.K6, saveDialog.FileName);
				}
				catch (Exception ex)
				{
					ae.OnErrorFile(saveDialog.FileName, ErrorType.Error, ex.Message);
				}

				ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel,
					Resources.K6SavedSuccess, Resources.K6SavedError);
			}
		}
		#endregion

		#region K3

		/// <summary>
		/// Does no reporting itself; the fresh AvaError is handed back so the caller decides how to
		/// show it. It returns null when the loader threw.
		/// </summary>
		public static K3Data LoadK3File(string filePath, KalkulationData cd, out AvaError ae)
		{
			K3Data k3 = null;
			ae = new AvaError(Resources.K3LoadTitle);

			try
			{
				k3 = FileHandlerCalc.LoadK3File(filePath, cd, ae);
			}
			catch (Exception ex)
			{
				// Exceptions are recorded as warnings, not errors, unlike the save methods.
				ae.OnError(filePath, ErrorType.Warning, ex.Message);
			}

			return k3;
		}

		/// <summary>
		/// Each file gets its own AvaError and its own report, so one failing file does not stop
		/// the rest. Null results are skipped, and empty input gives an empty list.
		/// </summary>
		public static List<K3Data> LoadK3Files(IEnumerable<string> filePaths, KalkulationData cd, DataControl dc, ToolStripStatusLabel statusLabel)
		{
			List<K3Data> k3s = new List<K3Data>();

			foreach (string filePath in filePaths)
			{
				K3Data k3 = LoadK3File(filePath, cd, out AvaError ae);

				ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel,
					Resources.K3LoadedSuccess, Resources.K3LoadedError);

				if (k3 != null)
					k3s.Add(k3);
			}

			return k3s;
		}

		/// <summary>
		/// Unlike the K2, K4 and K6 saves, this leaves the name on k3 unchanged and returns whether
		/// saving succeeded.
		/// </summary>
		public static bool SaveK3File(DataControl dc, K3Data k3, ToolStripStatusLabel statusLabel)
		{
			SaveFileDialog saveDialog = new SaveFileDialog
			{
				Title = Resources.K3SaveTitle,
				Filter = Resources.FileFilter_K3,
				InitialDirectory = KalkGlobals.PathCalcK3,
				FileName = ""
			};

			if (saveDialog.ShowDialog() == DialogResult.OK)
			{
				AvaError ae = new AvaError(Resources.K3SaveTitle);

				try
				{
					FileHandlerCalc.SaveK3File(k3, saveDialog.FileName);
				}
				catch (Exception ex)
				{
					ae.OnErrorFile(saveDialog.FileName, ErrorType.Error, ex.Message);
				}

				ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel,
					Resources.K3SavedSuccess, Resources.K3SavedError);

				return ae.IsSuccessful(false);
			}

			return false;
		}
		#endregion

		public static bool LoadBmFile(DataControl dc, KalkulationData cd, ToolStripStatusLabel statusLabel)
		{
			OpenFileDialog loadDialog = new OpenFileDialog
			{
				Title = Resources.BmLoadTitle,
				Filter = Resources.FileFilter_BM,
				InitialDirectory = KalkGlobals.PathCalcBm,
				FileName = ""
			};

			if (loadDialog.ShowDialog() == DialogResult.OK)
			{
				AvaError ae = new AvaError(Resources.BmLoadTitle);

				// BM projects are given in context of an existing calculation. So this function takes a complete
				// KalkulationData object, handles loading independently and writes the data back into the cd,
				// if loading was .. well .. successful.

				string tempPath = Path.Combine(Path.GetTempPath(), "sydanix-kalk-stage-" + Guid.NewGuid().ToString("N") + ".ACD");

				try
				{
					// Saving and reloading through the temp file gives an independent copy of cd,
					// so a failing Bm load cannot leave cd half changed.
					FileHandlerCalc.SaveCalcFile(tempPath, cd);

					KalkulationData calcData = FileHandlerCalc.LoadCalcFile(tempPath, ae);
					BmData bmData = FileHandlerCalc.LoadBmFile(loadDialog.FileName, calcData, ae);

					// This single check covers errors from both the reload and the Bm load,
					// because they share ae.
					if (ae.IsSuccessful(false))
					{
						calcData.Bm = bmData;
						calcData.Bm.RefreshAllRefs(calcData, ae);

						// All parts are copied from the copy, because the refresh above ran
						// against the copy's objects. cd's own references must then be rebound.
						cd.K2 = calcData.K2;
						cd.K3Col = calcData.K3Col;
						cd.SelectedK3 = calcData.SelectedK3;
						cd.K4 = calcData.K4;
						cd.K6 = calcData.K6;
						cd.Bm = bmData;

						KalkulationReferences.RebindCalculations(cd, ae);
					}
				}
				catch (Exception ex)
				{
					// Any exception from staging, loading or copying ends up on ae, so the report
					// below still runs.
					ae.OnError(ex, string.Empty, true);
				}
				finally
				{
					// The finally block removes the staging file on success, failure or exception.
					if (File.Exists(tempPath))
						File.Delete(tempPath);
				}

				ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel,
					Resources.BmLoadedSuccess, Resources.BmLoadedError);

				return ae.IsSuccessful(false);
			}

			return false;
		}

		public static void SaveBmFile(DataControl dc, KalkulationData cd, ToolStripStatusLabel statusLabel)
		{
			SaveFileDialog saveDialog = new SaveFileDialog
			{
				Title = Resources.BmSaveTitle,
				Filter = Resources.FileFilter_BM,
				InitialDirectory = KalkGlobals.PathCalcBm,
				FileName = ""
			};

			if (saveDialog.ShowDialog() == DialogResult.OK)
			{
				// The Bm name is taken from the chosen file name without extension before writing,
				// as in the K2 save.
				cd.Bm.Name = Path.GetFileNameWithoutExtension(saveDialog.FileName);

				AvaError ae = new AvaError(Resources.BmSaveTitle);

				try
				{
					FileHandlerCalc.SaveBmFile(cd.Bm, saveDialog.FileName);
				}
				catch (Exception ex)
				{
					ae.OnErrorFile(saveDialog.FileName, ErrorType.Error, ex.Message);
				}

				ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel,
					Resources.BmSavedSuccess, Resources.BmSavedError);
			}
		}
	}
}
