/*
 * Keeps contacts and Gewerke as a loaded base collection plus an add stash and a delete stash for
 * each, so edits stay pending until they are committed. Contacts and Gewerke build a merged view
 * on each call: staged additions first, then base entries not staged either way.
 * TryCommitChangesAsync locks the file, reruns the loader, backs up the file, writes the merged
 * views and then clears only the stash entries it saved. InitContactManager must run before any
 * other member, because until then every collection is null.
 */
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Backup;
using LanbeVio.FileOperations.Internal.Contact;
using LanbeVio.Properties;
using LanbeVio.UiControls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LanbeVio.Logics;

public class ContactManager
{
    private BackupHandler _bh;

    /// <summary>
    /// Base collections as last loaded or saved; the stashes below are keyed by Index and are
    /// applied over them.
    /// </summary>
    private ContactInfoDbCollection _contacts;
    private ContactInfoDbCollection _contactsAddStash;
    private ContactInfoDbCollection _contactsDeleteStash;

    private GewerkeCollection _gewerke;
    private GewerkeCollection _gewerkeAddStash;
    private GewerkeCollection _gewerkeDeleteStash;

    public ContactInfoDb SelectedContact;

    public Gewerk SelectedGewerk;

    public  string ExportFileName;
    public  string ImportFileName;

    public const string DefaultFilePath = "AvaCompanies.cbd";
    public const string DefaultFilePathSiGe = "SiGeCompanies.cbd";


    private string _currentFilePath;
    private DateTime _lastFileLoad;

    public AvaError Ae { get; private set; }



    public string CurrentFilePath => _currentFilePath;

    public GewerkeCollection Gewerke
    {
        // A new collection is built on every call, so changing the returned collection never
        // touches the stashes. Example: base {A, B}, add stash {B'}, delete stash {A} gives {B',
        // B}? No: B is skipped because its Index is in the add stash, so the result is {B'}.
        get
        {
            var tempCol = new GewerkeCollection(true);

            foreach (Gewerk gw in _gewerkeAddStash)
            {
                tempCol.Add(gw);
            }

            foreach (var gw in _gewerke.Where(x => !_gewerkeAddStash.Contains(x.Index) && !_gewerkeDeleteStash.Contains(x.Index)))
            {
                tempCol.Add(gw);
            }

            return tempCol;
        }
    }
    public ContactInfoDbCollection Contacts
    {
        get
        {
            var tempCol = new ContactInfoDbCollection();

            foreach (ContactInfoDb ci in _contactsAddStash)
            {
                tempCol.Add(ci);
            }

            foreach (var ci in _contacts.Where(x => !_contactsAddStash.Contains(x.Index) && !_contactsDeleteStash.Contains(x.Index)))
            {
                tempCol.Add(ci);
            }

            return tempCol;
        }
    }
    
    /// <summary>
    /// True while any of the four stashes holds an entry, even when the staged entry equals the
    /// stored one.
    /// </summary>
    public bool IsDirty => _gewerkeAddStash.Count > 0 ||
                           _gewerkeDeleteStash.Count > 0 ||
                           _contactsAddStash.Count > 0 ||
                           _contactsDeleteStash.Count > 0;


    /// <summary>
    /// Only the base collections are replaced and the stashes are kept, so pending edits stay in
    /// place over the new data.
    /// </summary>
    public void UpdateFromLoadedFile(GewerkeCollection gewerke, ContactInfoDbCollection contacts, string filePath)
    {
        /* load from file*/
        _gewerke = gewerke;
        _contacts = contacts;
        _currentFilePath = filePath;
    }

    #region Updater

    /// <summary>
    /// Compares the new list with the current merged view, not with the base, so entries that are
    /// already staged count as existing.
    /// </summary>
    public void UpdateGewerke(GewerkeCollection gewerkeNew)
    {
        /* update _gewerke with new*/
        var existingList = Gewerke;

        foreach (Gewerk gw in gewerkeNew)
        {
            if (!existingList.Contains(gw.Index))
            {
                // all items in new list not already exist in old list will be added
                AddGewerk(gw);
            }
        }

        foreach (Gewerk gw in existingList)
        {
            if (!gewerkeNew.Contains(gw))
            {
                // all items not existing in new list will be removed
                RemoveGewerk(gw);
            }
            else if (!gewerkeNew[gw.Index].IsEqual(gw))
            {
                // delete old and add new one:
                RemoveGewerk(gw);
                AddGewerk(gewerkeNew[gw.Index]);
            }
        }
    }

    /// <summary>
    /// An entry that exists only as a staged addition is just dropped. A delete mark is added only
    /// if the base holds that Index, and never twice.
    /// </summary>
    private void RemoveGewerk(Gewerk gw)
    {
        if (_gewerkeAddStash.Contains(gw.Index))
        {
            // remove from addstash:
            _gewerkeAddStash.Remove(gw.Index);
        }

        if (_gewerke.Contains(gw.Index) && !_gewerkeDeleteStash.Contains(gw.Index))
        {
            // mark for deletion:
            _gewerkeDeleteStash.Add(gw);
        }
    }

    /// <summary>
    /// Clears a pending delete for the same Index. The indexer overwrites any addition already
    /// staged there.
    /// </summary>
    public void AddGewerk(Gewerk gw)
    {
        if (_gewerkeDeleteStash.Contains(gw.Index))
        {
            _gewerkeDeleteStash.Remove(gw.Index);
        }

        _gewerkeAddStash[gw.Index] = gw;
    }

    /// <summary>
    /// Example: gwOld and gwNew share Index 3, and base[3] equals gwNew. RemoveGewerk marks 3 for
    /// delete, AddGewerk clears that mark and stages gwNew, and the check below drops the stage, so
    /// nothing stays pending.
    /// </summary>
    public void UpdateGewerk(Gewerk gwOld, Gewerk gwNew)
    {
        RemoveGewerk(gwOld);
        AddGewerk(gwNew);

        if (_gewerke.Contains(gwNew.Index) && _gewerke[gwNew.Index].IsEqual(gwNew))
        {
            _gewerkeAddStash.Remove(gwNew.Index);
        }
    }

    /// <summary>
    /// The name is normalized before lookup. A staged addition wins over a delete mark, and a
    /// delete mark hides the base entry.
    /// </summary>
    public ContactInfoDb GetContact(string name)
    {
        name = ConvertUtils.NormalizeString(name);

        if (_contactsAddStash.Contains(name))
        {
            return _contactsAddStash[name];
        }

        if (_contactsDeleteStash.Contains(name))
        {
            return null;
        }

        if (_contacts.Contains(name))
        {
            return _contacts[name];
        }

        return null;
    }

    /// <summary>
    /// Same rules as RemoveGewerk, applied to contacts.
    /// </summary>
    public void RemoveContact(ContactInfoDb ci)
    {
        if (_contactsAddStash.Contains(ci.Index))
        {
            _contactsAddStash.Remove(ci.Index);
        }

        if (_contacts.Contains(ci.Index) && !_contactsDeleteStash.Contains(ci.Index))
        {
            _contactsDeleteStash.Add(ci);
        }
    }

    /// <summary>
    /// Unlike AddGewerk, any delete mark is kept. The entry still shows in Contacts and GetContact
    /// because the add stash is checked first.
    /// </summary>
    public void AddContact(ContactInfoDb ci)
    {
        _contactsAddStash[ci.Index] = ci;
    }

    public void UpdateContact(ContactInfoDb ciOld, ContactInfoDb ciNew)
    {
        // If the new value already equals the stored one, ciOld is removed and any staged change
        // for the new value is dropped, so editing back to the stored value leaves nothing pending.
        if (_contacts.Contains(ciNew.Index) && _contacts[ciNew.Index].IsEqual(ciNew))
        {
            RemoveContact(ciOld);
            if (_contactsAddStash.Contains(ciNew.Index))
            {
                _contactsAddStash.Remove(ciNew.Index);
            }
            if (_contactsDeleteStash.Contains(ciNew.Index))
            {
                _contactsDeleteStash.Remove(ciNew.Index);
            }
            return; // no update
        }

        // Otherwise the old entry is unstaged or marked for delete and the new one is staged under
        // its own Index.
        RemoveContact(ciOld);
        AddContact(ciNew);
    }

    #endregion

    public void InitContactManager(AvaError ae)
    {
        Ae = ae;
        _bh = new(ae);

        _gewerke = new(true);
        _gewerkeAddStash = new(true);
        _gewerkeDeleteStash = new(true);

        _contacts = new();
        _contactsAddStash = new();
        _contactsDeleteStash = new();

        // MinValue differs from any file's write time, so the first load of a path is never
        // skipped.
        _lastFileLoad = DateTime.MinValue;

        ExportFileName = "";
        ImportFileName = "";
    }

    public async Task LoadContacts(string fileName)
    {
        try
        {
            var filePath = Path.Combine(Globals.PathCompanies, fileName);

            // Skips reloading only when both the path and the file's UTC write time match the last
            // successful load.
            if (_currentFilePath == filePath && _lastFileLoad == File.GetLastWriteTimeUtc(filePath))
            {
                return; // file was not changed since last load
            }

            await Task.Run(() =>
            {
                ContactDatabaseLoader cDbLoader = new(this, filePath, Ae);
                cDbLoader.Run();
            }).ConfigureAwait(false);

            // Path and timestamp are stored only after the loader returns without throwing. On an
            // exception, the previous path is the one reported.
            _currentFilePath = filePath;
            _lastFileLoad = File.GetLastWriteTimeUtc(filePath);
        }
        catch (Exception ex)
        {
            Ae.OnError(ex, _currentFilePath, true);
        }
    }

    public void CommitChanges()
    {
        // Blocks the caller until the commit ends. The success flag is discarded, and errors reach
        // Ae through the finally block below.
        TryCommitChangesAsync().GetAwaiter().GetResult();
    }

    public async Task<bool> TryCommitChangesAsync()
    {
        // Only one commit runs at a time. Errors are collected in a separate operation and passed
        // to Ae only in the finally block.
        await _commitGate.WaitAsync().ConfigureAwait(false);
        AvaError operation = Ae.CreateOperation();
        try
        {
            if (!IsDirty)
            {
                return true;
            }
            if (string.IsNullOrWhiteSpace(_currentFilePath))
            {
                throw new InvalidOperationException("Keine Kontaktdatenbank ausgewählt.");
            }

            return await Task.Run(() =>
            {
                using ResourceLockLease lease = ResourceLockLease.Acquire(_currentFilePath + ".lock");
                if (File.Exists(_currentFilePath))
                {
                    // Reruns the loader against this manager before the merged views are taken
                    // below.
                    new ContactDatabaseLoader(this, _currentFilePath, operation).Run();
                }
                if (!operation.IsSuccessful(false))
                {
                    return false;
                }

                // Snapshots of what is being saved, so the cleanup below can tell these entries
                // apart from ones staged later.
                List<ContactInfoDb> added = _contactsAddStash.ToList();
                List<ContactInfoDb> deleted = _contactsDeleteStash.ToList();
                List<Gewerk> gewerkeAdded = _gewerkeAddStash.ToList();
                List<Gewerk> gewerkeDeleted = _gewerkeDeleteStash.ToList();
                // Copies of the merged views are written and later become the new base.
                ContactInfoDbCollection contacts = (ContactInfoDbCollection)Contacts.ItemCopy();
                GewerkeCollection gewerke = (GewerkeCollection)Gewerke.ItemCopy();

                BackupHandler backup = new(operation);
                backup.InitHandler();
                if (File.Exists(_currentFilePath))
                {
                    backup.BackupCpyDb(_currentFilePath);
                }
                // A backup warning becomes a fatal error, so the data is written only when the
                // backup finished cleanly.
                if (operation.HasWarning())
                {
                    operation.OnError(_currentFilePath, ErrorType.Fatal, "Die erforderliche Sicherung wurde nicht vollständig erstellt; die Kontakte wurden nicht gespeichert.");
                }
                if (!operation.IsSuccessful(false))
                {
                    return false;
                }

                DateTime savedTimestamp = DateTime.MinValue;
                // The saver writes to the path passed in by the transaction. That file's write
                // time is captured there.
                SharedFileTransaction.Write(_currentFilePath, path =>
                {
                    using ContactDatabaseSaver saver = new(this, path, contacts, gewerke);
                    saver.Run();
                    savedTimestamp = File.GetLastWriteTimeUtc(path);
                }, RecoveryRetention.SharedData, operation.Ct);

                // Once the write has returned, the saved copies replace the base and their indexes
                // are rebuilt.
                _contacts = contacts;
                _gewerke = gewerke;
                _contacts.UpdateIndex();
                _gewerke.UpdateIndex();

                // A stash entry is removed only if the same object still sits at that Index.
                // Example: if contact 7 was restaged with a new object during the write, that
                // object stays pending.
                foreach (var ci in added)
                {
                    if (_contactsAddStash.Contains(ci.Index) && ReferenceEquals(_contactsAddStash[ci.Index], ci))
                    {
                        _contactsAddStash.Remove(ci.Index);
                    }
                }
                foreach (var ci in deleted)
                {
                    if (_contactsDeleteStash.Contains(ci.Index) && ReferenceEquals(_contactsDeleteStash[ci.Index], ci))
                    {
                        _contactsDeleteStash.Remove(ci.Index);
                    }
                }
                foreach (var entry in gewerkeAdded)
                {
                    if (_gewerkeAddStash.Contains(entry.Index) && ReferenceEquals(_gewerkeAddStash[entry.Index], entry))
                    {
                        _gewerkeAddStash.Remove(entry.Index);
                    }
                }
                foreach (var entry in gewerkeDeleted)
                {
                    if (_gewerkeDeleteStash.Contains(entry.Index) && ReferenceEquals(_gewerkeDeleteStash[entry.Index], entry))
                    {
                        _gewerkeDeleteStash.Remove(entry.Index);
                    }
                }
     
                // Stored as the load time, so a later LoadContacts compares against it.
                _lastFileLoad = savedTimestamp;
                return true;
            }).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            // A failure is reported into the operation, the shared access state is invalidated and
            // false is returned, while the stashes stay as they were.
            ResourceFailure.FromException(_currentFilePath, ResourceOperation.Modify, ex).Report(operation);
            ResourceAccess.Shared.Invalidate();
            return false;
        }
        finally
        {
            // Runs on every path, including early returns, so the gate is always released.
            foreach (var error in operation.ErrorList)
            {
                Ae.OnError(error);
            }
            _commitGate.Release();
        }
    }

    /// <summary>
    /// Drops every pending change and leaves the base collections as they are.
    /// </summary>
    public void CancelCommit()
    {
        _contactsAddStash.Clear();
        _contactsDeleteStash.Clear();

        _gewerkeAddStash.Clear();
        _gewerkeDeleteStash.Clear();
    }

    /// <summary>
    /// Returns only the file name, or null when the dialog is cancelled or the copy fails. A file
    /// picked outside the initial folder is first copied into that folder under a lock.
    /// </summary>
    public static string OpenContactDbFile(string initialFolder)
    {
        OpenFileDialog importDialog = new() { Filter = Resources.ContactManager_FileExtensionFileFilter, InitialDirectory = initialFolder };
        if (importDialog.ShowDialog() == DialogResult.OK)
        {
            var importFile = importDialog.FileName;
            // The folders are compared after normalization, so the same folder written differently
            // does not trigger a copy.
            if (importFile != null && ConvertUtils.NormalizeFilepath(Path.GetDirectoryName(importDialog.FileName)) !=
                ConvertUtils.NormalizeFilepath(importDialog.InitialDirectory))
            {
                var targetFilePath = Path.Combine(importDialog.InitialDirectory, Path.GetFileName(importFile));
                try
                {
                    using ResourceLockLease lease = ResourceLockLease.Acquire(targetFilePath + ".lock");
                    SharedFileTransaction.Write(targetFilePath, staged => File.Copy(importFile, staged), RecoveryRetention.SharedData);
                    importFile = targetFilePath;
                }
                catch (Exception ex)
                {
                    // The error is shown to the user here and is not passed to Ae.
                    FormUtils.ShowMessageBoxError(ex.Message);
                    return null;
                }
            }

            return Path.GetFileName(importFile);

        }

        return null;
    }


    #region Properties

    /// <summary>
    /// Capacity 1 lets one commit hold the gate while the others wait.
    /// </summary>
    private readonly SemaphoreSlim _commitGate = new(1);

    /// <summary>
    /// Reads only the base collection, so staged additions and deletions do not affect the
    /// suggestions.
    /// </summary>
    public AutoCompleteStringCollection GetAutoCompleteCollection()
    {
        AutoCompleteStringCollection acsc = new();
        if (_contacts == null)
        {
            return new();
        }

        foreach (var ci in _contacts)
        {
            if (!string.IsNullOrEmpty(ci.FirmenName))
            {
                acsc.Add(ci.FirmenName);
            }
        }
        return acsc;
    }

    /// <summary>
    /// Stages deletion of every visible contact. Staged additions are dropped, and base entries get
    /// delete marks until a commit or CancelCommit.
    /// </summary>
    public void ClearContacts()
    {
        // mark all to delete
        var contactsCol = Contacts;
        foreach(var ci in contactsCol.ToList())
        {
            RemoveContact(ci);
        }
    }


    #endregion

}
