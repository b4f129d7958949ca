/*
 * Static entry points for loading and saving calculation data and its parts. Each load method
 * creates the matching loader and returns its result. The save methods take a lock lease on the
 * path plus ".lock" and write through SharedFileTransaction, giving the saver the staged value and
 * no writer. RestoreKRef looks up K2, K3, K4, K6 and Bm references in loaded data.
 * UpdateCalculationPosChanges chains LoadCalcFile and SaveCalcFile to rewrite a project's
 * calculation file with remapped positions.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Access;

namespace LanbeVio.FileOperations.Internal.Kalkulation;

public static class FileHandlerCalc
{
    /// <summary>
    /// Returns the element of cd selected by T with the given key, typed as object. It returns null
    /// when cd is null, when T is none of the handled types, or when nothing is found. Only the
    /// block whose type equals T runs. Misses for K2, K4, K6 and Bm are reported as warnings under
    /// prefix.
    /// </summary>
    public static object RestoreKRef<T>(string key, KalkulationData cd, AvaError ae, string prefix)
    {
        if (cd is null)
        {
            return null;
        }

        if (typeof(T) == typeof(K2Line))
        {
            if (cd.K2.Lines.Contains(key))
            {
                return cd.K2.Lines[key];
            }

            ae.OnError(prefix, ErrorType.Warning, "K2-Zeile '{0}' kann nicht gefunden werden!", key);
        }

        if (typeof(T) == typeof(K3Data))
        {
            if (cd.K3Col.Contains(key))
            {
                return cd.K3Col[key];
            }

            // A K3 sheet missing from the project is looked up as a template file named key plus
            // ".AK3" in the K3 folder under Globals.PathCalculation. For key "A" that is the file
            // A.AK3 in that folder.
            var path = Path.Combine(Globals.PathCalculation, "K3", key + ".AK3");
            try
            {
                try
                {
                    var k3 = LoadK3File(path, cd, ae);
                    // A loaded, non-empty template sheet is added to cd.K3Col, so later lookups
                    // find it in the project. If the load yields null or an empty sheet, the
                    // method returns null without a warning.
                    if (k3 != null && !k3.IsEmpty())
                    {
                        cd.K3Col.Add(k3);
                        ae.OnInformation(string.Empty, "K3-Blatt '{0}' aus den Vorlagen wurde dem Projekt hinzugefügt!",
                            k3.FileBezeichnung);
                        return k3;
                    }
                }
                catch (Exception ex)
                {
                    // Load failures are reported against the template path. The outer catch only
                    // handles an exception thrown while this report is being made.
                    ae.OnError(path, ErrorType.Error, ex.Message);
                }
            }
            catch (Exception outerEx)
            {
                ae.OnError(outerEx, string.Empty, true);
            }
        }

        if (typeof(T) == typeof(K4Line))
        {
            if (cd.K4.Lines.Contains(key))
            {
                return cd.K4.Lines[key];
            }

            ae.OnError(prefix, ErrorType.Warning, "K4-Zeile '{0}' kann nicht gefunden werden!", key);
        }

        if (typeof(T) == typeof(K6Line))
        {
            if (cd.K6.Lines.Contains(key))
            {
                return cd.K6.Lines[key];
            }

            ae.OnError(prefix, ErrorType.Warning, "K6-Zeile '{0}' kann nicht gefunden werden!", key);
        }

        if (typeof(T) == typeof(Bm))
        {
            var bm = cd.Bm.GetBm(key);
            if (bm is not null)
            {
                return bm;
            }

            ae.OnError(prefix, ErrorType.Warning, "BM '{0}' kann nicht gefunden werden!", key);
        }

        return null;
    }

    public static void ConnectK7AndCalcPositionsCol(KalkulationData cd, LvProjectData p,
        SettingsMengenRounding mro)
    {
        // Each K7 whose PosIndex matches a project position gets that position and the rounding
        // settings through InitPosInfo. Entries without a match are left unchanged.
        foreach (var k7 in cd.K7Col)
        {
            Position pos = null;
            if (p.Positions.Contains(k7.PosIndex))
            {
                pos = p.Positions[k7.PosIndex];
            }

            if (pos is not null)
            {
                k7.InitPosInfo(pos, mro);
            }
        }
    }

    public static void UpdateCalculationPosChanges(LvProjectData project,
        Dictionary<string, PositionsIndexClass> oldToNewMap,
        AvaError ae)
    {
        // Nothing happens when the project has no calculation file yet.
        var filePath = KalkulationData.GetFilePath(project, false);
        if (!File.Exists(filePath))
        {
            return;
        }

        // Loading reports to a separate error collector, so load messages do not reach ae. The
        // file is rewritten only if that load succeeded; otherwise one error is reported to ae and
        // the file is not written.
        var silentAe = new AvaError("silentCalcLoad");
        // The map becomes K7PosLoadMap, so the K7 entries are read with it before being saved
        // again.
        var kd = LoadCalcFile(filePath, silentAe, oldToNewMap);
        if (silentAe.IsSuccessful())
        {
            SaveCalcFile(filePath, kd);
        }
        else
        {
            ae.OnError(filePath, ErrorType.Error, "Fehler beim Aktualisieren der Kalkulation!");
        }
    }

    public static KalkulationData LoadCalcFile(string filePath, AvaError ae,
        Dictionary<string, PositionsIndexClass> k7PosMap = null)
    {
        // k7PosMap is optional, and when it is omitted the K7 loader receives a null map.
        var reader = new CalcLoader(ae)
        {
            K7PosLoadMap = k7PosMap
        };
        return reader.ReadCalcData(filePath);
    }

    public static void SaveCalcFile(string filePath, KalkulationData cd)
    {
        // The lease on the lock path is held for the whole write and released when the using block
        // ends. Every save method here follows the same pattern.
        using (ResourceLockLease.Acquire(filePath + ".lock"))
        {
            SharedFileTransaction.Write(filePath, staged =>
            {
                using var writer = new CalcSaver(staged, null);
                writer.Run(cd);
            }, RecoveryRetention.SharedData);
        }
    }

    public static K2Data LoadK2File(string path, AvaError ae)
    {
        var reader = new K2Loader(ae);
        return reader.Run(path);
    }

    public static void SaveK2File(K2Data k2, string path)
    {
        using (ResourceLockLease.Acquire(path + ".lock"))
        {
            SharedFileTransaction.Write(path, staged =>
            {
                using var writer = new K2Saver(staged, null);
                writer.Run(k2);
            }, RecoveryRetention.SharedData);
        }
    }

    public static K4Data LoadK4File(string kePath, KalkulationData cd, AvaError ae)
    {
        var reader = new K4Loader(ae);
        return reader.Run(kePath, cd);
    }

    public static void SaveK4File(K4Data k4, string path)
    {
        using (ResourceLockLease.Acquire(path + ".lock"))
        {
            SharedFileTransaction.Write(path, staged =>
            {
                using var writer = new K4Saver(staged, null);
                writer.Run(k4);
            }, RecoveryRetention.SharedData);
        }
    }

    public static K6Data LoadK6File(string kePath, KalkulationData cd, AvaError ae)
    {
        var reader = new K6Loader(ae);
        return reader.Run(kePath, cd);
    }

    public static void SaveK6File(K6Data k6, string path)
    {
        using (ResourceLockLease.Acquire(path + ".lock"))
        {
            SharedFileTransaction.Write(path, staged =>
            {
                using var writer = new K6Saver(staged, null);
                writer.Run(k6);
            }, RecoveryRetention.SharedData);
        }
    }

    public static K3Data LoadK3File(string path, KalkulationData cd, AvaError ae)
    {
        var rd = new K3Loader(ae);
        return rd.Run(path, cd);
    }

    public static void SaveK3File(K3Data k3, string path)
    {
        using (ResourceLockLease.Acquire(path + ".lock"))
        {
            SharedFileTransaction.Write(path, staged =>
            {
                using var writer = new K3Saver(staged, null);
                writer.Run(k3);
            }, RecoveryRetention.SharedData);
        }
    }

    public static BmData LoadBmFile(string path, KalkulationData cd, AvaError ae)
    {
        var reader = new BmLoader(ae);
        return reader.ReadBmData(path, cd);
    }

    public static void SaveBmFile(BmData bm, string path)
    {
        using (ResourceLockLease.Acquire(path + ".lock"))
        {
            SharedFileTransaction.Write(path, staged =>
            {
                using var writer = new BmSaver(staged, null);
                // Unlike the Bm segment nested in a calculation file, a standalone Bm file also
                // gets the K2 lines, K3 sheets, K4 lines and K6 lines that the Bm references.
                writer.WriteBmDataDocument(bm, bm.GetReferencedK2Lines(), bm.GetReferencedK3Data(),
                    bm.GetReferencedK4Lines(), bm.GetReferencedK6Lines());
            }, RecoveryRetention.SharedData);
        }
    }
}
