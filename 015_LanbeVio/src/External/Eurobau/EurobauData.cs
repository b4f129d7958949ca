/*
 * Holds one downloaded Eurobau catalog set: positions, wage, material, equipment, subcontractor
 * and calculation-line collections, stamped with the user, LBH version and data version they were
 * fetched for. LoadEurobauDataFromWeb fills it from the web service, and WriteEurobauDataFile
 * stores it as encrypted XML. ReadEurobauDataFile restores it, after which IsCorrectDataSet tells
 * whether the cached set matches the current request.
 */
using LanbeVio.DataTypes.Error;
using System.Xml;
using System.Xml.Serialization;
using LanbeVio.FileOperations.Internal.Project;

namespace LanbeVio.External.Eurobau;

[Serializable]
public class EurobauData
{
    public string User = "";
    public string? LbVersionString;
    public string? DataVersionString;
    public EurobauLohnCol                 LohnCol             = new EurobauLohnCol();
    public EurobauMaterialCol             MaterialCol         = new EurobauMaterialCol();
    public EurobauGeraetCol               GeraetCol           = new EurobauGeraetCol();
    public EurobauKalkulationszeilenCol   KalkCol             = new EurobauKalkulationszeilenCol();
    public EurobauNachunternehmerCol      NachunternehmerCol  = new EurobauNachunternehmerCol();
    public EurobauPositionCol             PositionCol         = new EurobauPositionCol();
    /// <summary>
    /// Excluded from XML, so a set restored by ReadEurobauDataFile starts with this dictionary
    /// empty.
    /// </summary>
    [XmlIgnore]
    public SortedDictionary<string, EurobauKalkulationszeilenCol> KalkColPerIndex = new SortedDictionary<string, EurobauKalkulationszeilenCol>();

    /// <summary>
    /// Exact, case-sensitive comparison of all three stamps; null matches only null.
    /// </summary>
    public bool IsCorrectDataSet(string user, string? lbVersion, string? dataVersion)
    {
        if (User != user) return false;
        if (LbVersionString != lbVersion) return false;
        if (DataVersionString != dataVersion) return false;
        return true;
    }

    /// <summary>
    /// On no connection or invalid credentials it returns without changing any field and without
    /// reporting to ae, so the previous data and stamps stay in place. The stamps are assigned only
    /// after all six collections have been fetched.
    /// </summary>
    public async Task LoadEurobauDataFromWeb(EurobauLoginInfo eurobauLogin, string lbVersion, string dataVersion, AvaError ae)
    {
        var userTokenResponse = await EurobauWebService.GetUserTokenAsync(eurobauLogin);
        if (userTokenResponse.NoConnection || userTokenResponse.InvalidCredentials)
            return;

        var ews = new EurobauWebService(userTokenResponse.Token, lbVersion, dataVersion, ae);
        PositionCol     = await ews.GetPositions();
        LohnCol         = await ews.GetLohn();
        MaterialCol     = await ews.GetMaterial();
        GeraetCol       = await ews.GetGeraeteCol();
        NachunternehmerCol = await ews.GetNachunternehmer();
        KalkCol         = await ews.GetKalkulationszeilen();

        DataVersionString   = dataVersion;
        LbVersionString     = lbVersion;
        User                = eurobauLogin.Username;
    }

    /// <summary>
    /// Returns null for a missing file (without reporting an error) and for a failed decryption;
    /// any exception is reported on ae as Error for this path. The user only feeds decryption, and
    /// the loaded User field is not compared with it here.
    /// </summary>
    public static EurobauData? ReadEurobauDataFile(string user, string dataPath, AvaError ae)
    {
        try
        {
            if (!File.Exists(dataPath)) return null;

            using var stream = new FileStream(dataPath, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete);
            var dataXml = Encryption.DecryptEurobauFile(user, stream, ae);
            if (dataXml == null) return null;
            var serializer = new XmlSerializer(typeof(EurobauData));
            using var reader = new XmlNodeReader(dataXml);
            return (EurobauData?)serializer.Deserialize(reader);
        }
        catch (Exception ex)
        {
            ae.OnErrorFile(dataPath, ErrorType.Error, ex.Message);
            return null;
        }
    }

    /// <summary>
    /// Always writes the fixed file ebws.dat under Globals.PathCalculation, holding a lock on that
    /// path plus ".lock" for the whole write.
    /// </summary>
    public void WriteEurobauDataFile(string user, AvaError ae)
    {
        // Set before the try so the catch can still name a path if Path.Combine throws.
        string dataPath = "";
        try
        {
            dataPath = Path.Combine(Globals.PathCalculation, "ebws.dat");

            using (FileOperations.Access.ResourceLockLease.Acquire(dataPath + ".lock"))
            {
                FileOperations.Access.SharedFileTransaction.Write(dataPath, staged =>
                {
                    var serializer = new XmlSerializer(typeof(EurobauData));
                    using (var fs = new FileStream(staged, FileMode.CreateNew, FileAccess.Write))
                        serializer.Serialize(fs, this);
                    Encryption.EncryptEurobauFile(user, staged, "EurobauData", ae);
                    // Encryption reports problems through ae rather than throwing; turning them
                    // into an exception here sends them to the outer catch, which records them as
                    // Fatal.
                    if (!ae.IsSuccessful())
                        throw new IOException(ae.PrintToString());
                }, FileOperations.Access.RecoveryRetention.Internal, ae.Ct);
            }
        }
        catch (Exception ex)
        {
            ae.OnErrorFile(dataPath, ErrorType.Fatal, ex.Message);
        }
    }
}
