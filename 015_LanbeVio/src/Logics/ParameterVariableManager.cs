using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.FileOperations.Backup;
using LanbeVio.FileOperations.Internal.Parameter;
using System;
using System.Collections.Generic;
using System.IO;

namespace LanbeVio.Logics
{
    /// <summary>
    /// Parameter und Caching der Parameterlisten
    /// Parameter werden zu Parameterlisten --> Kennwerteparameterverwaltung
    /// Parameterlisten sind Parameter für bestimmte Kennwertevarianten
    /// </summary>
    public class ParameterVariableManager
    {
        #region Public Fields
        // Liste mit den Parameterlisten Dateinamen
        public ParameterListCol ParameterLists;
        // Ort wo die Parameter liegen
        public string PathParameters;
        public AvaError Ae;
        #endregion

        #region Private Fields
        // Dictionary zum Erfassen, wann eine Parameterliste zuletzt geändert wurde
        private Dictionary<string, DateTime> _loadedFiles;
        // Handler für die Verwaltung von Backups
        private BackupHandler _bh;
        #endregion

        #region Methods Load, Save, Find ...
        // neuen Parameter-Manager mit allen bekannten Parameterlisten anlegen
        public void InitParameterVariableManager(string pathParameters, AvaError ae)
        {
            // Setzt Eigenschaften
            Ae = ae;
            PathParameters = pathParameters;

            // Initialisiert die Field für Parameterlisten
            ParameterLists = new ParameterListCol();
            // fügt alle auffindbaren Parameterlisten in die Collection
            try
            {
                // Only files ending in .par are listed; the file name without extension becomes
                // the list id, and contents are loaded lazily on first lookup.
                foreach (string s in Directory.GetFiles(pathParameters, "*.par"))
                {
                    ParameterLists.Add(new ParameterList()
                    {
                        Kennung = Path.GetFileNameWithoutExtension(s),
                        FolderPath = PathParameters
                    });
                }
            }
            catch (Exception ex)
            {
                // Parameterlistenverzeichnis nicht erreichbar
                ae.OnError(ex, pathParameters, true);
            }

            // Liste der geladenen Parameterlisten erstellen
            _loadedFiles = new Dictionary<string, DateTime>();

            // Backup Handler erstellen und initialisieren
            _bh = new BackupHandler(ae);
            _bh.InitHandler();
        }

        // Gibt eine Parameterliste als Referenz zurück.
        // Wenn die Liste nicht vorhanden ist, wird Nothing zurückgegeben.
        public ParameterList GetParameterList(string kennung)
        {
            // Liste vorhanden -> refernenz auf liste zurückgeben
            return ParameterLists.Contains(kennung) ? ParameterLists[kennung] : null;
        }

        // gibt einen Heizkennwertparameter anhand der Parameterliste und dem Heizkennwert als Referenz zurück
        // Wenn keine Daten verfügbar sind, wird NOTHING zurückgegeben
        public ParameterDef GetParameter(string index)
        {
            if (String.IsNullOrEmpty(index))
            {
                return null;
            }
            // The index must have exactly one separator, as in "list|key"; "a|b|c" or "ab" give
            // null.
            var arstr = index.Split('|', StringSplitOptions.None);
            if (arstr.Length != 2)
            {
                return null;
            }
            return GetParameter(arstr[0], arstr[1]);
        }

        // gibt einen Heizkennwertparameter anhand der Parameterliste und dem Heizkennwert als Referenz zurück
        // Wenn keine Daten verfügbar sind, wird NOTHING zurückgegeben
        public ParameterDef GetParameter(string listId, string kennung)
        {
            // Referenz für die Parameter beliste holen
            var pl = GetParameterList(listId);
            // wenn die Parameterliste vorhanden ist, Parameter zurückgeben -> ansonsten null
            if (pl == null)
            {
                return null;
            }
            // Every lookup checks the file's write time, so a changed file is reloaded before the
            // parameter is read.
            LoadParameterliste(pl, Ae);
            pl = GetParameterList(listId) ?? pl;
            // Parameters are stored under a combined index built from list id and key, not under
            // the key alone.
            var index = ParameterDef.GetIndex(listId, kennung);
            return pl.Parameters.Contains(index) ? pl.Parameters[index] : null;
        }

        // lädt eine Parameterliste
        public void LoadParameterliste(ParameterList pl, AvaError ae)
        {
            try
            {
                // prüft ob die Parameterlisten Datei existiert
                if (!File.Exists(pl.FilePath))
                {
                    return;
                }
                // prüfen, ob Datei geändert wurde
                if (_loadedFiles.ContainsKey(pl.FilePath) &&
                    _loadedFiles[pl.FilePath] == File.GetLastWriteTimeUtc(pl.FilePath))
                {
                    // Datei ist noch aktuell im Cache
                    return;
                }
                // Loader erstellen
                var loader = new ParameterVariableLoader(pl.FilePath, ae);
                // Datei laden
                var newPl = loader.Run();
                // A failed load leaves the cache and the write time untouched, so the next call
                // tries again.
                if (newPl == null)
                {
                    return;
                }
                // merken, dass Datei in Cache gebracht wurde
                _loadedFiles[pl.FilePath] = File.GetLastWriteTimeUtc(pl.FilePath);
                // Datei in Cache ersetzen
                ParameterLists[newPl.Index] = newPl;
            }
            catch (Exception ex)
            {
                // Errors while loading are reported and swallowed, so callers get the cached state
                // or null.
                ae.OnError(ex, "", true);
            }
        }

        // speichert eine Parameterliste
        public void SavePlFile(ParameterList pl)
        {
            // Backup init
            _bh.BackupParameterliste(pl.FilePath, null);
            // Save Parametervariable
            var fileSaver = new ParameterVariableSaver(pl);
            fileSaver.Run();
        }

        // Fügt eine Parameterliste dem ParameterVariableManager hinzu oder aktualisiert die definierten Eigenschaften
        // oder speichert eine bereits vorhandene Parameterliste ohne weitere Änderungen
        public void UpdateParameterList(ParameterList pl, AvaError ae)
        {

            // Pfad ergänzen
            pl.FolderPath = PathParameters;
            // An existing entry is reloaded first so that changes made on disk are not lost, then
            // overwritten with the values of pl; the saved object is pl, not the merged entry.
            if (ParameterLists.Contains(pl.Index))
            {
                // Parameterliste ist bereits vorhanden
                var existingPl = ParameterLists[pl.Index];
                // Parameterliste neu laden, falls die Datei geändert wurde
                LoadParameterliste(existingPl, ae);
                // PL aktualisieren
                existingPl.UpdateFromList(pl);
            }
            else
            {
                // Parameterliste noch nicht vorhanden
                // Parameter in der Liste löschen, sofern AddParam = false ist
                var addedParams = new ParameterDefCol();
                // Only parameters with AddParam set are kept for a new list; the others are
                // dropped before saving.
                foreach (ParameterDef parameterDef in pl.Parameters)
                {
                    if (!parameterDef.AddParam) continue;
                    // Das Set "shared" verwenden und nicht das was eventuell aus unbenutzten Parametern überbleibt
                    parameterDef.Set = pl.ParameterSets[parameterDef.Set.Bezeichnung];
                    addedParams.Add(parameterDef);
                }
                // Parameterliste aus der Liste ersetzen
                pl.Parameters = addedParams;
                ParameterLists.Add(pl);
            }

            // Parameterliste speichern
            SavePlFile(pl);
        }
        #endregion // Methods Load, Save, Find
    }
}
