/*
 * Connects a login to the remote calculation data service, caches the server's version lists and a
 * downloaded data set, and turns downloaded positions into calculated prices. CreateAsync builds
 * the handler and runs InitializeAsync. InitializeAsync reads the cached header, fetches a user
 * token, sets Access from the token's rights, compares the server's version lists with the cache
 * and rewrites the cache when they differ, then loads data from the local file or the web. Header
 * and Data are shared state that LoadData, FromLbKenndaten and ToKalkuliertePreise rely on, so
 * those calls need a finished initialisation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Threading.Tasks;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.FileOperations.Internal.Project;
using LanbeVio.FileOperations.Access;

namespace LanbeVio.External.Eurobau
{
    [Serializable]
    public class EurobauHandler
    {
        public EurobauLoginInfo Login;
        public EurobauHeaderInfo Header;
        /// <summary>
        /// Null until InitializeAsync or LoadData fills it; ToKalkuliertePreise dereferences it
        /// without a check.
        /// </summary>
        public EurobauData Data;

        /// <summary>
        /// Assigned only after both token checks pass, so a rejected or offline login leaves it at
        /// its default, None.
        /// </summary>
        public EurobauAccess Access;

        /// <summary>
        /// Protected so instances come from CreateAsync, which can await the asynchronous setup
        /// that a constructor cannot.
        /// </summary>
        protected EurobauHandler() { }

        /// <summary>
        /// Uses whatever Login is current, so it depends on CreateAsync having set it.
        /// </summary>
        public virtual Task<EurobauAiPositionCol> FindPositionsAsync(string searchText, string lbVersion, AvaError ae)
        {
            return EurobauWebService.FindPositionsAsync(Login, searchText, lbVersion, ae);
        }

        /// <summary>
        /// Errors never escape this method. A failure inside the try is reported to ae, and the
        /// method then goes on with whatever header was read from the file, so a cached header
        /// still lets the data file load after a failed web request. Invalid credentials and no
        /// connection instead return at once, leaving Data null.
        /// </summary>
        private async Task InitializeAsync(EurobauLoginInfo eurobauLogin, AvaError ae)
        {
            Login = eurobauLogin;
            try
            {
                // Read first so it serves both as a fallback and as the baseline for the version
                // comparison below; a missing file yields null.
                Header = EurobauHeaderInfo.ReadEurobauHeaderInfo(eurobauLogin.Username, ae);
                EurobauUserToken etd = await EurobauWebService.GetUserTokenAsync(eurobauLogin);
                if (etd.InvalidCredentials)
                {
                    ae.OnError("Eurobau Login", ErrorType.Error, "Logininformationen ungültig!");
                    return;
                }
                if (etd.NoConnection)
                {
                    ae.OnError("Eurobau Login", ErrorType.Error, "Es konnte keine Verbindung zum Datenserver hergestellt werden!");
                    return;
                }
                Access = EurobauAccess.None;
                // The demo account is recognised by username before the rights level is looked at.
                // Otherwise rights of 3 or more give Full, exactly 2 gives Preise and anything
                // lower stays None, e.g. Recht 5 gives Full and Recht 1 gives None.
                if (eurobauLogin.Username == "democalc@vendor.example") Access = EurobauAccess.Demo;
                else if (etd.Recht >= 3) Access = EurobauAccess.Full;
                else if (etd.Recht == 2) Access = EurobauAccess.Preise;
                var headerWeb = new EurobauHeaderInfo();
                // The token from the successful login authorises the two version requests; only
                // the first string of each returned pair is parsed.
                var ews = new EurobauWebService(etd.Token, null, null, ae);
                headerWeb.LbVersionList = EurobauLbVersion.InitializeEurobauLbVersions(await ews.SendDataRequestAsync(EurobauFunction.GetLbhVersion));
                headerWeb.DataVersionList = EurobauDataVersion.InitializeEurobauDataVersions(await ews.SendDataRequestAsync(EurobauFunction.GetCalcVersion));
                // The cache is replaced and written back when no header was cached or when either
                // version list differs, so an unchanged server list causes no rewrite.
                if (Header == null || !headerWeb.IsEqual(Header))
                {
                    Header = headerWeb;
                    Header.WriteEurobauHeaderInfo(Login.Username, ae);
                }
            }
            catch (Exception e)
            {
                ae.OnError(e, "");
            }
            // Without a header, from file or web, there are no version lists to pick a data set
            // from, so loading stops here.
            if (Header == null) return;
            Data = EurobauData.ReadEurobauDataFile(eurobauLogin.Username, Path.Combine(Globals.PathCalculation, "ebws.dat"), ae);
            if (Data == null)
            {
                // The newest versions are chosen by taking the last entry of each list, so the
                // order of the lists decides which data set is downloaded.
                await LoadData(Header.DataVersionList.Last().ToString(), Header.LbVersionList.Last().ToString(), ae);
            }
            if (Data != null)
            {
                // Rebuilt from KalkCol on every initialisation by grouping calculation rows by
                // position number: rows 1 and 2 of position 98112100 end up in one collection
                // under that key.
                Data.KalkColPerIndex = new SortedDictionary<string, EurobauKalkulationszeilenCol>();
                foreach (EurobauKalkulationszeilen ek in Data.KalkCol)
                {
                    if (!Data.KalkColPerIndex.ContainsKey(ek.PosNr))
                    {
                        Data.KalkColPerIndex.Add(ek.PosNr, new EurobauKalkulationszeilenCol());
                    }
                    Data.KalkColPerIndex[ek.PosNr].Add(ek);
                }
            }
        }
        /// <summary>
        /// Always returns a handler, even when initialisation failed; callers learn of failures
        /// only through ae and through a null Header or Data.
        /// </summary>
        public static async Task<EurobauHandler> CreateAsync(EurobauLoginInfo eurobauLogin, AvaError ae)
        {
            var handler = new EurobauHandler();
            await handler.InitializeAsync(eurobauLogin, ae);
            return handler;
        }

        /// <summary>
        /// Returns at once when the current Data already matches the user and both versions.
        /// Otherwise Data is replaced by a fresh instance before the download, so a failed download
        /// leaves an empty set in place of the old one. Only a set with at least one position is
        /// written to the file.
        /// </summary>
        public async Task LoadData(string dataVersion, string lbVersion, AvaError ae)
        {
            if (Data != null && Data.IsCorrectDataSet(Login.Username, lbVersion, dataVersion))
            {
                return;
            }
            Data = new EurobauData();
            await Data.LoadEurobauDataFromWeb(Login, lbVersion, dataVersion, ae);
            if (Data.PositionCol.Count > 0)
            {
                Data.WriteEurobauDataFile(Login.Username, ae);
            }
        }

        /// <summary>
        /// Returns the first header entry whose Sachgebiet equals the book's LbKennung and whose
        /// Version equals its VersionsNummer. It returns null when the book or Header is null or
        /// when nothing matches.
        /// </summary>
        public EurobauLbVersion FromLbKenndaten(Leistungsbuch? lb)
        {
            if (lb != null && Header != null)
            {
                foreach (EurobauLbVersion elv in Header.LbVersionList)
                {
                    if (lb.Kenndaten.LbKennung == elv.Sachgebiet && lb.Kenndaten.VersionsNummer == elv.Version)
                        return elv;
                }
            }
            return null;
        }

        /// <summary>
        /// Collects the Index of every book that FromLbKenndaten can match, i.e. the books that the
        /// cached version lists cover; an empty collection or a missing Header gives an empty list.
        /// </summary>
        public List<String> GetEurobauRestrictionFromLbCol(LeistungsbuchCollection lbCol)
        {
            List<String> resList = new List<String>();
            foreach (Leistungsbuch lb in lbCol)
            {
                if (FromLbKenndaten(lb) != null)
                    resList.Add(lb.Index);
            }
            return resList;
        }

        public KalkulierterPreisCollection ToKalkuliertePreise(DataControl dc, Leistungsbuch lb, AvaError ae)
        {
            KalkulierterPreisCollection kpc = new KalkulierterPreisCollection();
            foreach (EurobauPosition ep in Data.PositionCol)
            {
                // Inserts a dot after the first two characters to form the text index, e.g.
                // 20911100 becomes 20.911100; a Positionsnummer shorter than two characters makes
                // Substring throw.
                string index = ep.Positionsnummer.Substring(0, 2) + "." + ep.Positionsnummer.Substring(2);
                Positionstext pt = dc.Ptm.GetPositionstext(null, new TextIndexClass(index, false, lb, ae), ae, false);
                // Positions without a matching text in the project are skipped without any report.
                if (pt != null)
                {
                    KalkulierterPreisSelectable kpx = new KalkulierterPreisSelectable(pt);
                    // Share 1 takes the labour cost and share 2 the sum of material and other
                    // costs, e.g. Lohn 12.50, Material 8.00 and Sonstiges 1.50 give 12.50 and
                    // 9.50.
                    kpx.SetPreisanteil(1, ep.Lohn);
                    kpx.SetPreisanteil(2, ep.Material + ep.Sonstiges);
                    kpx.Selected = true;
                    kpc.Add(kpx);
                }
            }
            return kpc;
        }

        /// <summary>
        /// Holds the server's list of book versions and data versions, cached in one encrypted XML
        /// file under Globals.PathCalculation.
        /// </summary>
        [Serializable]
        public class EurobauHeaderInfo
        {
            public EurobauLbVersionCollection LbVersionList;
            public EurobauDataVersionCollection DataVersionList;

            /// <summary>
            /// Holds a lock file for the whole write, serialises into the staged path handed in by
            /// SharedFileTransaction.Write, then encrypts that staged file in place.
            /// </summary>
            public void WriteEurobauHeaderInfo(string user, AvaError ae)
            {
                string path = Path.Combine(Globals.PathCalculation, "ebws.info");
                try
                {
                    using var fileLock = ResourceLockLease.Acquire(path + ".lock");
                    SharedFileTransaction.Write(path, (staged) =>
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(EurobauHeaderInfo));
                        // CreateNew fails if the staged path already exists, so an old file is
                        // never partly overwritten.
                        using (FileStream fs = new FileStream(staged, FileMode.CreateNew, FileAccess.Write))
                        {
                            serializer.Serialize(fs, this);
                        }
                        // ae may already carry errors from earlier steps, so only a change in its
                        // printed text counts as a failure of this encryption; without the
                        // comparison, any earlier error would abort every write.
                        string errorsBefore = ae.PrintToString(false, false);
                        Encryption.EncryptEurobauFile(user, staged, "EurobauHeaderInfo", ae);
                        if (!ae.IsSuccessful() && ae.PrintToString(false, false) != errorsBefore)
                        {
                            throw new IOException(ae.PrintToString(false, false));
                        }
                    }, RecoveryRetention.Internal, ae.Ct);
                }
                catch (Exception e)
                {
                    // Every failure, including the lock, the serialisation or the thrown
                    // encryption error, is reported as fatal for this path and is not rethrown.
                    ae.OnErrorFile(path, ErrorType.Fatal, e.Message);
                }
            }

            /// <summary>
            /// Returns null for a missing file, which is the normal case on first use, for a file
            /// that does not decrypt, and after reporting any exception. The share flags let
            /// another process replace or delete the file while it is open.
            /// </summary>
            public static EurobauHeaderInfo ReadEurobauHeaderInfo(string user, AvaError ae)
            {
                string fname = Path.Combine(Globals.PathCalculation, "ebws.info");
                try
                {
                    if (!File.Exists(fname))
                    {
                        return null;
                    }
                    {
                        using var fs = new FileStream(fname, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                        XmlDocument xd = Encryption.DecryptEurobauFile(user, fs, ae);
                        if (xd == null)
                        {
                            return null;
                        }
                        XmlSerializer serializer = new XmlSerializer(typeof(EurobauHeaderInfo));
                        using (XmlReader reader = new XmlNodeReader(xd))
                        {
                            return (EurobauHeaderInfo)serializer.Deserialize(reader);
                        }
                    }
                }
                catch (Exception e)
                {
                    ae.OnErrorFile(fname, ErrorType.Fatal, e.Message);
                    return null;
                }
            }

            /// <summary>
            /// Both this header and hi need non-null version lists; InitializeAsync checks hi for
            /// null before calling.
            /// </summary>
            public bool IsEqual(EurobauHeaderInfo hi)
            {
                return DataVersionList.IsEqual(hi.DataVersionList) && LbVersionList.IsEqual(hi.LbVersionList);
            }
        }

        /// <summary>
        /// Ordered levels that InitializeAsync derives from the token's rights or from the demo
        /// username.
        /// </summary>
        public enum EurobauAccess
        {
            None = 0,
            Demo = 1,
            Preise = 2,
            Full = 3
        }

    }
}
