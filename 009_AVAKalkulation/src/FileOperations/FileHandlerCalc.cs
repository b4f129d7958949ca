/*
 * Loads and saves calculation data and its sheets (K2, K3, K4, K6 and BM) through file dialogs,
 * and looks up references to them by key. Each public load or save method opens a dialog, passes
 * the chosen path to a private wrapper around a loader or saver class, and collects problems in an
 * AvaError. That report is then shown through ShowReportConfirmationInStatusOrWarning. For K2, K4,
 * K6 and BM, the result of that report decides whether the loaded sheet replaces the one in the
 * CalcData. The calculation file itself is saved after its K7 entries have been linked to the
 * project's positions.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using AVAKalkulation.DataTypes;
using AVAKalkulation.Properties;
using System;
using System.IO;
using System.Windows.Forms;

namespace AVAKalkulation.FileOperations
{
  public static class FileHandlerCalc
  {
    /// <summary>
    /// Returns the sheet, line or BM entry for key, picked by T, or null. T is one of K2Line,
    /// K3Data, K4Line, K6Line or Bm. A missing K2, K4, K6 or BM entry is reported to ae under
    /// prefix. A K3 sheet that is not in the project is looked for as a template file and, if it
    /// loads with content, added to cd.K3Col. Any other T returns null with no report.
    /// </summary>
    public static object RestoreKRef<T>(string key, CalcData cd, AvaError ae, string prefix)
    {
      // With no calculation data there is nothing to search, so null is returned without any
      // report.
      if (cd == null)
        return null;
      if (typeof(T) == typeof(K2Line))
      {
        if (cd.K2.Lines.Contains(key))
          return (object) cd.K2.Lines[key];
        // After this error, control runs on through the later type checks, none of which match,
        // and reaches the null return at the Bm test.
        ae.OnError(prefix, ErrorType.Error, "K2-Zeile '{0}' kann nicht gefunden werden!", (object) key);
      }
      if (typeof(T) == typeof(K3Data))
      {
        if (cd.K3Col.Contains(key))
          return (object) cd.K3Col[key];
        // The template path is the calculation folder, then "K3", then the key with ".AK3" added.
        // For key "Mauer" this gives ...\K3\Mauer.AK3. Problems while reading the file are
        // reported to ae by the loader, not by this method.
        K3Data k3Data = FileHandlerCalc.LoadK3File(Path.Combine(LanbeVio.Globals.PathCalculation, "K3", key + ".AK3"), cd, ae);
        // Only a sheet that loaded and is not empty is added. In every other case this method adds
        // no message of its own and ends with null.
        if (k3Data != null && !k3Data.IsEmpty())
        {
          // The sheet is added to the project's collection, so the next lookup for this key is
          // served from cd.K3Col without reading the file again.
          cd.K3Col.Add(k3Data);
          ae.OnInformation("", "K3-Blatt '{0}' aus den Vorlagen wurde dem Projekt hinzugefügt!", (object) k3Data.Bezeichnung);
          return (object) k3Data;
        }
      }
      if (typeof(T) == typeof(K4Line))
      {
        if (cd.K4.Lines.Contains(key))
          return (object) cd.K4.Lines[key];
        ae.OnError(prefix, ErrorType.Error, "K4-Zeile '{0}' kann nicht gefunden werden!", (object) key);
      }
      if (typeof(T) == typeof(K6Line))
      {
        if (cd.K6.Lines.Contains(key))
          return (object) cd.K6.Lines[key];
        ae.OnError(prefix, ErrorType.Error, "K6-Zeile '{0}' kann nicht gefunden werden!", (object) key);
      }
      if (!(typeof(T) == typeof(AVAKalkulation.DataTypes.Bm)))
        return (object) null;
      AVAKalkulation.DataTypes.Bm bm = cd.Bm.GetBm(key);
      if (bm != null)
        return (object) bm;
      ae.OnError(prefix, ErrorType.Error, "BM '{0}' kann nicht gefunden werden!", (object) key);
      return (object) null;
    }

    public static void SaveCalcFile(DataControl dc, CalcData data, ToolStripStatusLabel statusLabel)
    {
      AvaError ae = new AvaError(Resources.CalcSaveTitle);
      // The target path comes from the project and the developer-build flag, so the user is not
      // asked for a path.
      string filePath = CalcData.GetFilePath(dc.Project, dc.IsDeveloperBuild);
      try
      {
        // The K7 entries get fresh position info from the project before writing, so the saved
        // file holds the current position data.
        FileHandlerCalc.ConnectK7AndCalcPositionsCol(data, dc.Project, dc.Config.Mro);
        FileHandlerCalc.SaveCalcFile(filePath, data);
      }
      catch (Exception ex)
      {
        // A failure either in linking or in writing ends up here and is reported against the
        // target path.
        ae.OnErrorFile(filePath, ErrorType.Exception, ex.Message);
      }
      ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel, Resources.CalcSavedSuccess, Resources.CalcSavedError);
    }

    /// <summary>
    /// Links each K7 entry to the project position with the same PosIndex and refreshes its info
    /// using the quantity rounding settings. Entries whose index is not in the project are left
    /// unchanged.
    /// </summary>
    private static void ConnectK7AndCalcPositionsCol(
      CalcData cd,
      LvProjectData p,
      LanbeVio.Config.Settings.SettingsMengenRounding mro)
    {
      foreach (K7Data k7Data in cd.K7Col)
      {
        LanbeVio.DataTypes.Pos.Position position = (LanbeVio.DataTypes.Pos.Position) null;
        if (p.Positions.Contains(k7Data.PosIndex))
          position = p.Positions[k7Data.PosIndex];
        if (position != null)
          k7Data.InitPosInfo(position, mro);
      }
    }

    /// <summary>
    /// Replaces cd with the file's content only if ae still reports success after loading. ae comes
    /// from the caller, so errors it already held also block the replacement. If the file does not
    /// exist, cd stays as it was and the result is whatever ae already says.
    /// </summary>
    public static bool LoadCalcFile(string filePath, ref CalcData cd, AvaError ae)
    {
      if (File.Exists(filePath))
      {
        CalcData calcFile = FileHandlerCalc.LoadCalcFile(filePath, ae);
        if (ae.IsSuccessful(false))
        {
          cd = calcFile;
          // Only the file name is kept, without its folder.
          cd.FileName = Path.GetFileName(filePath);
        }
      }
      return ae.IsSuccessful(false);
    }

    public static bool LoadK2File(DataControl dc, CalcData cd, ToolStripStatusLabel statusLabel)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog()
      {
        Title = Resources.K2LoadTitle,
        Filter = Resources.FileFilter_K2,
        InitialDirectory = LanbeVio.KalkGlobals.PathCalcK2,
        FileName = ""
      };
      if (openFileDialog.ShowDialog() != DialogResult.OK)
        return false;
      AvaError ae = new AvaError(Resources.K2LoadTitle);
      K2Data k2Data = FileHandlerCalc.LoadK2File(openFileDialog.FileName, ae);
      // The current sheet is kept so it can be put back if the report does not confirm the new
      // one.
      K2Data oldK2 = cd.K2;
      // References into K2 are refreshed after the new sheet is assigned; errors found here reach
      // the report below.
      if (ae.IsSuccessful(false))
      {
        cd.K2 = k2Data;
        cd.RefreshAllK2Refs(ae);
      }
      // The new K2 sheet is kept only when the report confirms success, otherwise cd gets its
      // old sheet back.
      if (!ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel, Resources.K2LoadedSuccess, Resources.K2LoadedError))
      {
        // If loading failed, cd.K2 was never replaced, so there is nothing to restore.
        if (cd.K2 != oldK2)
        {
          cd.K2 = oldK2;
          // A separate AvaError is used here, so messages from re-linking the old sheet do not
          // join the report that has already been shown.
          cd.RefreshAllK2Refs(new AvaError(Resources.K2LoadTitle));
        }
      }
      return ae.IsSuccessful(false);
    }

    public static void SaveK2File(DataControl dc, CalcData cd, ToolStripStatusLabel statusLabel)
    {
      SaveFileDialog saveFileDialog = new SaveFileDialog()
      {
        Title = Resources.K2SaveTitle,
        Filter = Resources.FileFilter_K2,
        InitialDirectory = LanbeVio.KalkGlobals.PathCalcK2,
        FileName = ""
      };
      if (saveFileDialog.ShowDialog() != DialogResult.OK)
        return;
      // The sheet takes its name from the chosen file name without extension, so "Muster" with any
      // extension gives "Muster". This happens before writing, so the name stays changed even if
      // saving fails.
      cd.K2.Bezeichnung = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
      AvaError ae = new AvaError(Resources.K2SaveTitle);
      try
      {
        FileHandlerCalc.SaveK2File(cd.K2, saveFileDialog.FileName);
      }
      catch (Exception ex)
      {
        ae.OnErrorFile(saveFileDialog.FileName, ErrorType.Exception, ex.Message);
      }
      ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel, Resources.K2SavedSuccess, Resources.K2SavedError);
    }

    /// <summary>
    /// Unlike K2, a K4 sheet is swapped in only after the report confirms success. No references
    /// are refreshed here. The same holds for K6 and BM below.
    /// </summary>
    public static bool LoadK4File(DataControl dc, CalcData cd, ToolStripStatusLabel statusLabel)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog()
      {
        Title = Resources.K4LoadTitle,
        Filter = Resources.FileFilter_K4,
        InitialDirectory = LanbeVio.KalkGlobals.PathCalcK4,
        FileName = ""
      };
      if (openFileDialog.ShowDialog() != DialogResult.OK)
        return false;
      AvaError ae = new AvaError(Resources.K4LoadTitle);
      // The loader gets cd as well as the path, so it can work against the current calculation
      // data.
      K4Data k4Data = FileHandlerCalc.LoadK4File(openFileDialog.FileName, cd, ae);
      if (ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel, Resources.K4LoadedSuccess, Resources.K4LoadedError))
        cd.K4 = k4Data;
      return ae.IsSuccessful(false);
    }

    public static void SaveK4File(DataControl dc, CalcData cd, ToolStripStatusLabel statusLabel)
    {
      SaveFileDialog saveFileDialog = new SaveFileDialog()
      {
        Title = Resources.K4SaveTitle,
        Filter = Resources.FileFilter_K4,
        InitialDirectory = LanbeVio.KalkGlobals.PathCalcK4,
        FileName = ""
      };
      if (saveFileDialog.ShowDialog() != DialogResult.OK)
        return;
      // As with K2, the file name without extension becomes the sheet name before writing.
      cd.K4.Bezeichnung = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
      AvaError ae = new AvaError(Resources.K4SaveTitle);
      try
      {
        FileHandlerCalc.SaveK4File(cd.K4, saveFileDialog.FileName);
      }
      catch (Exception ex)
      {
        ae.OnErrorFile(saveFileDialog.FileName, ErrorType.Exception, ex.Message);
      }
      ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel, Resources.K4SavedSuccess, Resources.K4SavedError);
    }

    public static bool LoadK6File(DataControl dc, CalcData cd, ToolStripStatusLabel statusLabel)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog()
      {
        Title = Resources.K6LoadTitle,
        Filter = Resources.FileFilter_K6,
        InitialDirectory = LanbeVio.KalkGlobals.PathCalcK6,
        FileName = ""
      };
      if (openFileDialog.ShowDialog() != DialogResult.OK)
        return false;
      AvaError ae = new AvaError(Resources.K6LoadTitle);
      K6Data k6Data = FileHandlerCalc.LoadK6File(openFileDialog.FileName, cd, ae);
      if (ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel, Resources.K6LoadedSuccess, Resources.K6LoadedError))
        cd.K6 = k6Data;
      return ae.IsSuccessful(false);
    }

    public static void SaveK6File(DataControl dc, CalcData cd, ToolStripStatusLabel statusLabel)
    {
      SaveFileDialog saveFileDialog = new SaveFileDialog()
      {
        Title = Resources.K6SaveTitle,
        Filter = Resources.FileFilter_K6,
        InitialDirectory = LanbeVio.KalkGlobals.PathCalcK6,
        FileName = ""
      };
      if (saveFileDialog.ShowDialog() != DialogResult.OK)
        return;
      // The file name without extension becomes the sheet name before writing, as for K2 and K4.
      cd.K6.Bezeichnung = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
      AvaError ae = new AvaError(Resources.K6SaveTitle);
      try
      {
        FileHandlerCalc.SaveK6File(cd.K6, saveFileDialog.FileName);
      }
      catch (Exception ex)
      {
        ae.OnErrorFile(saveFileDialog.FileName, ErrorType.Exception, ex.Message);
      }
      ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel, Resources.K6SavedSuccess, Resources.K6SavedError);
    }

    /// <summary>
    /// Returns the loaded K3 sheet, or null if the dialog is cancelled. It is returned whatever the
    /// report says, and it is not added to cd.K3Col here; that is left to the caller.
    /// </summary>
    public static K3Data LoadK3File(DataControl dc, CalcData cd, ToolStripStatusLabel statusLabel)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog()
      {
        Title = Resources.K3LoadTitle,
        Filter = Resources.FileFilter_K3,
        InitialDirectory = LanbeVio.KalkGlobals.PathCalcK3,
        FileName = ""
      };
      if (openFileDialog.ShowDialog() != DialogResult.OK)
        return (K3Data) null;
      AvaError ae = new AvaError(Resources.K3LoadTitle);
      K3Data k3File = FileHandlerCalc.LoadK3File(openFileDialog.FileName, cd, ae);
      ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel, Resources.K3LoadedSuccess, Resources.K3LoadedError);
      return k3File;
    }

    /// <summary>
    /// Unlike the K2, K4, K6 and BM saves, this one does not rename the sheet after the chosen
    /// file.
    /// </summary>
    public static void SaveK3File(DataControl dc, K3Data k3, ToolStripStatusLabel statusLabel)
    {
      SaveFileDialog saveFileDialog = new SaveFileDialog()
      {
        Title = Resources.K3SaveTitle,
        Filter = Resources.FileFilter_K3,
        InitialDirectory = LanbeVio.KalkGlobals.PathCalcK3,
        FileName = ""
      };
      if (saveFileDialog.ShowDialog() != DialogResult.OK)
        return;
      AvaError ae = new AvaError(Resources.K3SaveTitle);
      try
      {
        FileHandlerCalc.SaveK3File(k3, saveFileDialog.FileName);
      }
      catch (Exception ex)
      {
        ae.OnErrorFile(saveFileDialog.FileName, ErrorType.Exception, ex.Message);
      }
      ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel, Resources.K3SavedSuccess, Resources.K3SavedError);
    }

    public static bool LoadBmFile(DataControl dc, CalcData cd, ToolStripStatusLabel statusLabel)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog()
      {
        Title = Resources.BmLoadTitle,
        Filter = Resources.FileFilter_BM,
        InitialDirectory = LanbeVio.KalkGlobals.PathCalcBm,
        FileName = ""
      };
      if (openFileDialog.ShowDialog() != DialogResult.OK)
        return false;
      AvaError ae = new AvaError(Resources.BmLoadTitle);
      BmData bmData = FileHandlerCalc.LoadBmFile(openFileDialog.FileName, cd, ae);
      if (ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel, Resources.BmLoadedSuccess, Resources.BmLoadedError))
        cd.Bm = bmData;
      return ae.IsSuccessful(false);
    }

    public static void SaveBmFile(DataControl dc, CalcData cd, ToolStripStatusLabel statusLabel)
    {
      SaveFileDialog saveFileDialog = new SaveFileDialog()
      {
        Title = Resources.BmSaveTitle,
        Filter = Resources.FileFilter_BM,
        InitialDirectory = LanbeVio.KalkGlobals.PathCalcBm,
        FileName = ""
      };
      if (saveFileDialog.ShowDialog() != DialogResult.OK)
        return;
      // For BM, the Name property is set from the file name rather than Bezeichnung.
      cd.Bm.Name = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
      AvaError ae = new AvaError(Resources.BmSaveTitle);
      try
      {
        FileHandlerCalc.SaveBmFile(cd.Bm, saveFileDialog.FileName);
      }
      catch (Exception ex)
      {
        ae.OnErrorFile(saveFileDialog.FileName, ErrorType.Exception, ex.Message);
      }
      ae.ShowReportConfirmationInStatusOrWarning(dc, statusLabel, Resources.BmSavedSuccess, Resources.BmSavedError);
    }

    private static CalcData LoadCalcFile(string filePath, AvaError ae)
    {
      return new CalcLoader(ae).ReadCalcData(filePath);
    }

    private static void SaveCalcFile(string filePath, CalcData cd)
    {
      // The saver gets the path and a null XmlWriter. The same pattern is used by every save
      // wrapper below.
      new CalcSaver(filePath, (System.Xml.XmlWriter) null).Run(cd);
    }

    private static K2Data LoadK2File(string path, AvaError ae)
    {
      return new K2Loader(ae).Run(path);
    }

    private static void SaveK2File(K2Data k2, string path)
    {
      new K2Saver(path, (System.Xml.XmlWriter) null).Run(k2);
    }

    private static K4Data LoadK4File(string kePath, CalcData cd, AvaError ae)
    {
      return new K4Loader(ae).Run(kePath, cd);
    }

    private static void SaveK4File(K4Data k4, string path)
    {
      new K4Saver(path, (System.Xml.XmlWriter) null).Run(k4);
    }

    private static K6Data LoadK6File(string kePath, CalcData cd, AvaError ae)
    {
      return new K6Loader(ae).Run(kePath, cd);
    }

    private static void SaveK6File(K6Data k6, string path)
    {
      new K6Saver(path, (System.Xml.XmlWriter) null).Run(k6);
    }

    private static K3Data LoadK3File(string path, CalcData cd, AvaError ae)
    {
      return new K3Loader(ae).Run(path, cd);
    }

    private static void SaveK3File(K3Data k3, string path)
    {
      new K3Saver(path, (System.Xml.XmlWriter) null).Run(k3);
    }

    private static BmData LoadBmFile(string path, CalcData cd, AvaError ae)
    {
      return new BmLoader(ae).ReadBmData(path, cd);
    }

    private static void SaveBmFile(BmData bm, string path)
    {
      // Along with the BM data, the saver is given the K2 lines, K3 sheets, K4 lines and K6 lines
      // that the BM data refers to.
      new BmSaver(path, (System.Xml.XmlWriter) null).WriteBmDataDocument(bm, bm.GetReferencedK2Lines(), bm.GetReferencedK3Data(), bm.GetReferencedK4Lines(), bm.GetReferencedK6Lines());
    }
  }
}
