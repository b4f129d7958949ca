/*
 * Holds the in-memory state of one SiGe project and the value types it is built from: construction
 * parts, keyword groups and dated schedule entries of project items. SiGeClass owns the item
 * lists, parts and Kenndaten, and detects unsaved changes by serializing itself through SiGeSaver
 * and comparing MD5 hashes; autosave uses the same hash to decide whether a backup is due.
 * ResetContent clears both the object and the work folders. Schedule entries are keyed by their
 * parent item's index plus a three-digit id, which the collection keeps unique on insertion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanbeVio;
using LanbeVio.AvaText.Documents;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.FileOperations;
using Baukoordination.FileOperations;
using Baukoordination.Properties;
using Baukoordination.UiControls;
using static Baukoordination.UiControls.AvaDataGridViewBauzeit;
using static Baukoordination.FileOperations.FileHandlerSiGe;

namespace Baukoordination.DataTypes
{
	public class SiGeClass
	{
        public ProjectName Id;
		public SiGeTemplate TemplateSiGe;
        public SiGeTemplate TemplateSiGeZukunft;

        public string TemplatePathSiGeLoad;
        public string TemplatePathSiGeLoadZukunft;
        public SiGeItemProjektCollection ProjectItems;
        public SiGeItemProjektCollection ProjectItemsFuture;
        public SiGeBauteilCollection Bauteile;
        public SiGeKenndaten Kenndaten;

        public bool BauteileUnited;
        public bool BauzeitActivated;
        public bool TemplateActivated;

        public bool FromRestore;
        public DocumentTracker DocumentTrack;
        /// <summary>
        /// _cleanHash is the hash of the state taken as saved, or the marker "dirty"; _autosaveHash
        /// is the hash at the last autosave backup and starts null.
        /// </summary>
        private string _cleanHash;
        private string _autosaveHash;
        private LvProjectData _refProject;

        #region GlobalSigeData
        public Leistungsbuch SelectedLb;
        public SiGeBauteil SelectedBauteil;
        #endregion

        /// <summary>
        /// Reading serializes the whole project to sg.bak in the work folder on every call. An
        /// empty baseline reads as not dirty; otherwise the current hash is compared with the
        /// stored one. Setting true stores the marker "dirty" without serializing; setting false
        /// hashes now and takes that as the clean state.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                if (string.IsNullOrEmpty(_cleanHash))
                {
                    return false;
                }

                string h = GetHash();
                return _cleanHash != h;
            }
            set => _cleanHash = value ? "dirty" : GetHash();
		}

        public SiGeClass()
        {
            Id = new ProjectName
            {
                AvaProjectPath = Globals.PathProjects
            };
            Id.InitDefaultName(Resources.DefaultSiGeProjectName);
            TemplateSiGe = new SiGeTemplate();
            TemplateSiGeZukunft = new SiGeTemplate();

            ProjectItems = new SiGeItemProjektCollection();
            ProjectItemsFuture = new SiGeItemProjektCollection();
            Bauteile = new SiGeBauteilCollection();
			Kenndaten = new SiGeKenndaten();

            // ResetProjectName after InitDefaultName leaves Name and LeistungsverzeichnisName
            // empty, and IsDirty = true only stores the marker, so the half-built object is not
            // serialized.
            ResetProjectName();
			IsDirty = true;
            FromRestore = false;
            BauteileUnited = false;
            BauzeitActivated = false;
            TemplateActivated = false;
            DocumentTrack = new DocumentTracker();
        }

        public void SetProjekt(LvProjectData refProject)
        {
	        _refProject = refProject;
	        SelectedLb = _refProject.SelectedLb;
        }

        /// <summary>
        /// Items, future items and Bauteile are duplicated via ItemCopy and Kenndaten via its copy
        /// constructor, while both templates, the referenced project and DocumentTrack are shared
        /// with the source. SelectedBauteil is not carried over and stays null.
        /// </summary>
        public SiGeClass(SiGeClass sg)
        {
            Id = new ProjectName(sg.Id);
            TemplateSiGe = sg.TemplateSiGe;
            TemplateSiGeZukunft = sg.TemplateSiGeZukunft;

			ProjectItems = (SiGeItemProjektCollection) sg.ProjectItems.ItemCopy();
			ProjectItemsFuture = (SiGeItemProjektCollection)sg.ProjectItemsFuture.ItemCopy();
            Bauteile = (SiGeBauteilCollection) sg.Bauteile.ItemCopy();
            Kenndaten = new SiGeKenndaten(sg.Kenndaten);
            _refProject = sg._refProject;
            SelectedLb = sg.SelectedLb;
            BauteileUnited = sg.BauteileUnited;
            BauzeitActivated = sg.BauzeitActivated;
            TemplateActivated = sg.TemplateActivated;

            // Hashes the copy as its clean baseline; this must follow the assignments above, or
            // the baseline would miss them.
            IsDirty = false;
            DocumentTrack = sg.DocumentTrack;
        }

        public void ResetProjectName()
        {
            Id.LeistungsverzeichnisName = "";
            Id.Name = "";
            _refProject = null;
        }

        public void ResetContent(AvaError ae)
        {
	        // Also drops the referenced project, which ResetProjectName sets to null.
	        ResetProjectName();
            Bauteile.Clear();
            Kenndaten = new SiGeKenndaten();
            ProjectItems.Clear();
            ProjectItemsFuture.Clear();
            BauteileUnited = false;
            BauzeitActivated = false;
            TemplateActivated = false;
            SelectedBauteil = null;

            // The work folder's documents belong to the plan that is left; the tracker then starts
            // on the emptied folder before the content is marked clean.
            FileHandler.FullFolderDelete(SiGePathWork, ["*"], ["*"], [], ae);
            FileHandler.FullFolderDelete(DocumentPathWork, ["*"], ["*"], [], ae);
            DocumentTrack.Init(SiGePathWork, ae);

            // Hashing after the clear makes the empty project the baseline, so a reset alone
            // reports no unsaved changes.
            IsDirty = false;
        }

        public static string[] FileExtensions = [ ".sgx", ".cpts" ];
        public static string[] Folders = [ "SiGe", "Grafik", "Dokumente" ];
		public string Path => Id.ProjektDirectoryPath;
        public string SiGePath => System.IO.Path.Combine(Path, "SiGe");
        public static string SiGePathWork => System.IO.Path.Combine(Globals.PathWork, "SiGe");
        public static string DocumentPathWork => System.IO.Path.Combine(Globals.PathWork, "Dokumente");

        public static SiGeGroupId LeistungAlle = new SiGeGroupId { Stichwort = "Alle" };

        /// <summary>
        /// With work set, the file sits in the work folder and falls back to "SiGe" when no project
        /// file name is set, giving &lt;PathWork&gt;/SiGe.sgx; otherwise the project's own path is
        /// used. The extension is always forced, so "Haus.xml" becomes "Haus.sgx".
        /// </summary>
        public string GetProjectFilePath(bool work)
        {
	        string fileName = work
		        ? System.IO.Path.Combine(Globals.PathWork, string.IsNullOrEmpty(Id.ProjektFileName) ? "SiGe" : Id.ProjektFileName)
		        : Id.ProjektFilePath;
	        return System.IO.Path.ChangeExtension(fileName, ".sgx");
        }

        public static string GetDeckblattPath(RichTextDocumentTarget target)
        {
            return GetDocxTextPath(RichTextDocumentType.Deckblatt, target);
        }

        /// <summary>
        /// Writes the project in Project mode to sg.bak and returns the saver's MD5, so only what
        /// SiGeSaver writes counts toward change detection. Any exception is swallowed and yields
        /// "dirty".
        /// </summary>
        private string GetHash()
        {
	        string hash = "dirty";
            try
            {
	            string backupSiGeFilePath = System.IO.Path.Combine(Globals.PathWork, "sg.bak");
	            var items = ProjectItems.GetListBySortId();
				using (var saver = new SiGeSaver(this, new List<SiGeItem>(items), new List<SiGeItem>(ProjectItemsFuture.GetListBySortId()), Bauteile.ToList(), backupSiGeFilePath))
				{
					saver.Run(SiGeSaveMode.Project);
					hash = saver.Md5Hash;
				}
			}
            catch (Exception)
            {
            }

            return hash;
        }

        /// <summary>
        /// Saves in AutosaveProject mode, then backs up the work file only when the handler's hash
        /// differs from the last backed-up one, so unchanged autosaves add no backup. The hash is
        /// stored only after the backup returns; exceptions go to ae under "SiGe-Autosave" and are
        /// not rethrown.
        /// </summary>
        public async Task DoAutosave(FileHandlerSiGe fhSiGe, ISaveOperation save, AvaError ae)
        {
	        try
	        {
				await fhSiGe.SaveSiGeFile(save, SiGeSaveMode.AutosaveProject, ae);
			
				if (_autosaveHash != fhSiGe.Md5Hash)
				{
					BackupHandlerSiGe backupHandler = new BackupHandlerSiGe(ae);
					backupHandler.InitHandler();
					// Runs on a pool thread and is awaited, passing only the work file's name,
					// such as SiGe.sgx.
					await Task.Run(() => backupHandler.BackupAutosaveSiGe(Globals.PathWork, System.IO.Path.GetFileName(GetProjectFilePath(true)), null));
					_autosaveHash = fhSiGe.Md5Hash;
				}
	        }
	        catch (Exception ex)
	        {
				ae.OnError("SiGe-Autosave", ErrorType.Error, ex.Message);
	        }
        }

		public bool IsDefaultProject()
        {
            SiGeClass emptyTpl = new SiGeClass();
            emptyTpl.ResetProjectName();
            return Id.IsEmpty();
		}

		private static string GetDocxTextPath(RichTextDocumentType type, RichTextDocumentTarget target)
        {
            return System.IO.Path.Combine(SiGePathWork, RichTextDocumentHandler.GetFileName(target, type));
        }

        /// <summary>
        /// Looks each stored company name up in dc.ContactMgr: for Leistung items every company
        /// source reference, for Massnahme main items each of the three company slots that is set.
        /// Only ProjectItems are visited; future items keep their Cpy.
        /// </summary>
        public void SetSiGeContactReferences(DataControl dc)
        {
            foreach (var sgi in ProjectItems)
            {
                if (sgi.CTyp == SiGeItem.ContentType.Leistung)
                {
                    foreach (var srcRef in sgi.PrimaryDataList)
                    {
                        if (srcRef is SiGeSourceReferenceCompany company)
                        {
                            company.Cpy = dc.ContactMgr.GetContact(company.Name);
                        }
                    }
                }
                else if (sgi.CTyp == SiGeItem.ContentType.Massnahme && sgi is SiGeItemProjektMain item)
                {
                    if (item.LeistungCpy != null)
                    {
                        item.LeistungCpy.Cpy = dc.ContactMgr.GetContact(item.LeistungCpy.Name);
                    }

                    if (item.CustomCpy != null)
                    {
                        item.CustomCpy.Cpy = dc.ContactMgr.GetContact(item.CustomCpy.Name);
                    }

                    if (item.UnitedCpy != null)
                    {
                        item.UnitedCpy.Cpy = dc.ContactMgr.GetContact(item.UnitedCpy.Name);
                    }
                }
            }
        }
    }

	/// <summary>
	/// A construction part whose Nummer also serves as its collection Index; equality compares
	/// Nummer and Bezeichnung, so the same number under a different name is unequal.
	/// </summary>
	[Serializable]
	public class SiGeBauteil : IAvaCollectionItem
	{
        public string Bezeichnung;
		public string Nummer;
		public string Index => Nummer;

        public SiGeBauteil(){}

        public SiGeBauteil(string nummer, string bezeichnung)
        {
			Nummer = nummer;
			Bezeichnung = bezeichnung;
        }

        public SiGeBauteil(SiGeBauteil bt)
        {
	        Nummer = bt.Nummer;
	        Bezeichnung = bt.Bezeichnung;
        }

        /// <summary>
        /// Items without a Bauteil never match, because IsEqual rejects null.
        /// </summary>
        public bool IsBtInUse(SiGeItemProjektCollection sips)
        {
	        return sips.Any(sgp => IsEqual(sgp.Bauteil));
        }

        public void Update(SiGeBauteil bt)
        {
			Nummer = bt.Nummer;
			Bezeichnung = bt.Bezeichnung;
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not SiGeBauteil bt)
            {
                return false;
            }

            return Nummer == bt.Nummer && Bezeichnung == bt.Bezeichnung;
        }

        /// <summary>
        /// Depends on Nummer alone; a part with only a name counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(Nummer);
        }

        public override string ToString()
        {
	        return Bezeichnung ?? "";
        }
	}

    public class SiGeBauteilCollection : AvaCollection<SiGeBauteil>
    {
        protected override AvaCollection<SiGeBauteil> GetCollectionConstructor()
        {
            return new SiGeBauteilCollection();
        }

        protected override SiGeBauteil Copy(SiGeBauteil item)
        {
            return new SiGeBauteil(item);
        }

        public SiGeBauteilCollection() : base(true)
        {
        }
    }

    /// <summary>
    /// Equality and emptiness look only at Stichwort, which starts as "" rather than null.
    /// </summary>
    public class SiGeGroupId
    {
        public string Stichwort;

        public SiGeGroupId()
        {
            Stichwort = "";
		}

        public SiGeGroupId(SiGeGroupId sgi)
		{
			Stichwort = sgi.Stichwort;
		}

        public void SetEmpty()
        {
            Stichwort = "";
        }

        public bool IsEqual(SiGeGroupId sgi)
        {
            return Stichwort == sgi.Stichwort;
        }

        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(Stichwort);
        }

		public override string ToString()
		{
			return Stichwort;
		}
    }

    /// <summary>
    /// Index needs Parent set, while Text tolerates a missing parent. BauteilIndex is copied from
    /// the parent's Bauteil at construction and does not follow later changes to it.
    /// </summary>
    public class SiGeBauzeitItem : IAvaCollectionItem, IAvaSortOrder
    {
        public SiGeItemProjekt Parent;
        public int Id;
		public AvaDateTime StartDate;
        public AvaDateTime EndDate;
        public string Anmerkung;

		public string BauteilIndex;

        public string Index => GetIndex(Parent.Index, Id);
        public string AlternativeSortOrder => StartDate.ToDateString8();

		public string Text
		{
			get
			{
				if (Parent == null)
				{
					return "";
				}

				return Parent.Text;
			}
		}
        
        public SiGeBauzeitItem(SiGeItemProjekt si) 
		{
			Parent = si;
			Id = 0;
			StartDate = new AvaDateTime();
            EndDate = new AvaDateTime();
            Anmerkung = "";
            BauteilIndex = si.Bauteil?.Index ?? "";
		}

        public SiGeBauzeitItem(SiGeBauzeitItem zp)
        {
            Parent = zp.Parent;
			Id = zp.Id;
			StartDate = zp.StartDate;
			EndDate = zp.EndDate;
			Anmerkung = zp.Anmerkung;
			BauteilIndex = zp.BauteilIndex;
        }

        public SiGeBauzeitItem(SiGeItemProjekt si, AvaDateTime startDate, AvaDateTime endDate)
        {
            Id = 0;
			Parent = si;
            StartDate = new AvaDateTime(startDate);
            EndDate = new AvaDateTime(endDate);
            Anmerkung = "";
            BauteilIndex = si.Bauteil?.Index ?? "";
        }

		/// <summary>
		/// Parent is ignored; Id, both dates, note and BauteilIndex must match.
		/// </summary>
		public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not SiGeBauzeitItem zp)
            {
                return false;
            }

            return Id == zp.Id 
                   && StartDate.IsEqual(zp.StartDate, false) 
                   && EndDate.IsEqual(zp.EndDate, false)
                   && Anmerkung == zp.Anmerkung
                   && BauteilIndex == zp.BauteilIndex;
        }

        /// <summary>
        /// Empty means neither date is set; valid needs both set with the start not after the end,
        /// so equal dates form a valid one-day entry.
        /// </summary>
        public bool IsEmpty()
        {
            return !StartDate.IsValid() && !EndDate.IsValid();
        }

		public bool IsValid()
		{
			return StartDate.IsValid() && EndDate.IsValid() && StartDate.ToDateTime() <= EndDate.ToDateTime();
		}

		/// <summary>
		/// Counts days inclusively: start on day 3 and end on day 5 give day 6 minus day 3, that is
		/// 3. Returns "" unless both dates are valid; an end before the start gives zero or less.
		/// </summary>
		public string Duration
        {
            get
            {
				if (!StartDate.IsValid() || !EndDate.IsValid())
				{
					return "";
				}

				return ((EndDate.ToDateTime().AddDays(1) - StartDate.ToDateTime()).Days).ToString();
            }
		}

        /// <summary>
        /// Zero-pads to three digits: parent "12" with id 5 gives "12005"; ids of 1000 or more give
        /// four digits.
        /// </summary>
        static public string GetIndex(string parentIndex, int id)
        {
            return parentIndex + id.ToString("000");
        }

        /// <summary>
        /// Only the dates change; a null note keeps the existing Anmerkung.
        /// </summary>
        public void Update(BauzeitDataAppointment bz)
        {
            Update(bz.StartDate, bz.EndDate, null);
        }

        public void Update(AvaDateTime start, AvaDateTime end, string anmerkung)
        {
	        StartDate = new AvaDateTime(start);
	        EndDate = new AvaDateTime(end);
            if (anmerkung != null)
            {
				Anmerkung = anmerkung;
            }
        }

		/// <summary>
		/// Joins dates, note and BauteilIndex without separators; Id and Parent are left out.
		/// </summary>
		public string GetCompareString()
        {
            return StartDate.ToDateString8() + EndDate.ToDateString8() + Anmerkung + BauteilIndex;
        }
	}

	public class SiGeBauzeitItemCollection : AvaCollection<SiGeBauzeitItem>
	{
		/// <summary>
		/// Keys not yet present become new entries for sip starting at Id 0, which Add moves to a
		/// free id; known keys get new dates and keep their note. Entries missing from bauzeitData
		/// stay as they are.
		/// </summary>
		public void ChangeFromBzData(Dictionary<string, BauzeitDataAppointment> bauzeitData, SiGeItemProjekt sip)
		{
			foreach (var bzItem in bauzeitData.Values)
			{
				if (!Contains(bzItem.BauzeitId))
				{
					Add(new SiGeBauzeitItem(sip, bzItem.StartDate, bzItem.EndDate));
				}
				else
				{
					this[bzItem.BauzeitId].Update(bzItem);
				}
			}
		}

		/// <summary>
		/// Drops null items and items whose parent is not a Massnahme. Otherwise raises Id until
		/// the Index is unused or Id reaches 1000: with ids 0 and 1 taken under the same parent, a
		/// new item with Id 0 is added as 2.
		/// </summary>
		public override void Add(SiGeBauzeitItem item)
        {
            if (item == null || (item.Parent != null && item.Parent.CTyp != SiGeItem.ContentType.Massnahme))
            {
                return;
            }

            while (Contains(item.Index) && item.Id < 1000)
            {
                item.Id++; 
            }

            base.Add(item);
        }

        protected override AvaCollection<SiGeBauzeitItem> GetCollectionConstructor()
        {
            return new SiGeBauzeitItemCollection();
        }

        protected override SiGeBauzeitItem Copy(SiGeBauzeitItem item)
        {
	        return new SiGeBauzeitItem(item);
        }

        /// <summary>
        /// The running value is replaced whenever it compares later by day than an entry's valid
        /// start, so the earliest start remains, beginning from AvaDateTime(false).
        /// </summary>
        public AvaDateTimeDateView GetStartDate()
        {
            AvaDateTime avaTime = new AvaDateTime(false);
            foreach (var zp in Dictionary.Values)
            {
                if (zp.StartDate.IsValid() && avaTime.CompareTo(zp.StartDate, AvaDateTime.DateComparison.Days) > 0)
                {
                    avaTime = zp.StartDate;
                }
            }

            return new AvaDateTimeDateView(avaTime);
        }

		/// <summary>
		/// Mirrors GetStartDate, keeping the latest valid end by day.
		/// </summary>
		public AvaDateTimeDateView GetEndDate()
		{
            AvaDateTime avaTime = new AvaDateTime(false);
            foreach (var zp in Dictionary.Values)
			{
				if (zp.EndDate.IsValid() && zp.EndDate.CompareTo(avaTime, AvaDateTime.DateComparison.Days) > 0)
				{
					avaTime = zp.EndDate;
				}
			}

			return new AvaDateTimeDateView(avaTime);
		}

        /// <summary>
        /// Returns 1 for an empty collection; otherwise probes ids 1 to 998 with a blank entry
        /// under the first item's parent and returns the first not contained, or 0 when all are
        /// taken.
        /// </summary>
        public int GetNextFreeId()
        {
            if (Count == 0)
            {
                return 1;
            }

            var zp = this.FirstOrDefault();
            if (zp == null)
            {
                return 1;
            }

            SiGeBauzeitItem newZp = new SiGeBauzeitItem(zp.Parent);
            for (int i = 1; i < 999; i++)
            {
                newZp.Id = i;
                if (!Contains(newZp))
                {
                    return i;
                }
            }

            return 0;
        }

        public SiGeBauzeitItemCollection() : base(true)
        {
        }
    }
}
