/*
 * Implements the COM licensing object and its helpers. GetLicense loads the stored license for the
 * module's program family or fetches it from the server, checks the device and expiry, rewrites
 * the file, and answers 0 for allowed or 1 otherwise. Activation, removal and subscription checks
 * each send one JSON POST through GetResponseForApiCommand. Instance fields carry state between
 * calls: InitializeSettings and InitLicRequestExternal shape later requests, GetLicense leaves the
 * license in _currentLic for CheckLicense and GetDetailedLicenseInfo, and most calls leave a code
 * or server text in _currentMessage for GetCurrentMessage.
 */
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text;
using Newtonsoft.Json;
using File = System.IO.File;

namespace ZentaRel;

public static partial class Helper
{
    public static ZentaRel.SydanixProgTyp ModuleNumberToSydanixProgType(int module)
    {
        // Thresholds are checked in order: below 10 (negatives included) is Cad, 10 to 29 is Ava,
        // 30 to 49 is Statik, and 50 and above is None; for example, 25 gives Ava.
        if (module < 10)
        {
            return ZentaRel.SydanixProgTyp.SydanixCad;
        }

        if (module < 30)
        {
            return ZentaRel.SydanixProgTyp.SydanixAva;
        }

        if (module < 50)
        {
            return ZentaRel.SydanixProgTyp.SydanixStatik;
        }

        return ZentaRel.SydanixProgTyp.None;
    }

    /// <summary>
    /// Errors are reported through the ref string; callers treat any non-empty value as a reason to
    /// stop before contacting the server.
    /// </summary>
    public static string GetDeviceName(ref string error)
    {
        try
        {
            return Environment.MachineName;
        }
        catch (Exception ex)
        {
            error = ex.Message;
            return string.Empty;
        }
    }

    public static string GetPublicIpAddress(ref string error)
    {
        // Each endpoint is queried with a blocking wait, and the first one that answers ends the
        // loop.
        var urls = IpCheckUrls;

        using var client = new HttpClient();

        // Try each endpoint in order, returning the first successfully-trimmed response.
        foreach (var url in urls)
        {
            try
            {
                var ip = client.GetStringAsync(url).GetAwaiter().GetResult();
                return ip.Trim();
            }
            catch (Exception)
            {
                // Swallow and try next endpoint.
            }
        }

        // All attempts failed: set error and return empty string.
        error = "E0";
        return string.Empty;
    }
}

[ComVisible(true)]
[Guid("942B19DA-2CA3-4EF8-92EC-F044A8CFC6CF")]
[ClassInterface(ClassInterfaceType.None)]
public class ZentaRel : IZentaRel
{
    /// <summary>
    /// _localServer and _forceRenew are set only by InitializeSettings and stay false until it is
    /// called.
    /// </summary>
    private bool _localServer;
    private bool _forceRenew;
    /// <summary>
    /// Holds the last error code (E0 to E3) or server text. It is reset to empty before the device
    /// helpers write into it by ref, so a non-empty value afterwards means one of them failed.
    /// </summary>
    private string? _currentMessage;
    /// <summary>
    /// When set, GetLicenseFromWeb sends this data as is, instead of the caller's customer and
    /// license IDs and freshly gathered device data.
    /// </summary>
    private LicenseRequestData? _licenseRequestDataExternalInit;
    /// <summary>
    /// Survives between calls; CheckLicense and GetDetailedLicenseInfo only read what GetLicense
    /// left here.
    /// </summary>
    private WebLizenz? _currentLic;
    private int _currentLicId;

    public enum SydanixProgTyp
    {
        SydanixCad = 0,
        SydanixAva = 21,
        SydanixStatik = 40,
        None = 41
    };

    /// <summary>
    /// This is the main method for all license and activation related processes.
    /// If the device doesn't have a local license file from an earlier request, the initial activation will be in place. (read same function from Weblizenz-project)
    /// If the device already has a license file from before, the process differentials, depending on the license type.
    /// After a return value of 1 the property CurrentMessage may hold a short code (e.g. "E0", "E2") or an error message.
    /// </summary>
    public int GetLicense(int module, int kundenNummer, int licenseId)
    {
        // The module number only selects which program family's file is used; the module itself is
        // checked at the end by IsLicenseOk.
        var wlProgTyp = Helper.ModuleNumberToSydanixProgType(module);
        _currentLicId = 0;
        // With _forceRenew set, the file is not read and _currentLic keeps whatever an earlier
        // call left, so only a first call on a fresh object takes the no-file branch.
        if (!_forceRenew)
        {
            _currentLic = WeblizenzFileHandler.ReadLicenseFile(wlProgTyp, kundenNummer);
        }

        if (_currentLic == null)
        {
            if (licenseId == 0)
            {
                return 1; //no lic-file found and no id given for web request
            }

            _currentLic = GetLicenseFromWeb(kundenNummer, licenseId);
            if (_currentLic == null)
            {
                return 1;
            }

            if (WeblizenzValidator.IsLicenseDataExpired(_currentLic))
            {
                return 1;
            }

            // For types above 0, the expiry is capped at seven days from now. A server expiry
            // thirty days ahead is saved as seven days ahead, while one three days ahead is kept,
            // so the saved file becomes stale within a week and forces a new server fetch.
            if (_currentLic.LicenseType > 0)
            {
                var expireNew = DateTime.Now.AddDays(7);
                if (_currentLic.ExpirationDate == null || _currentLic.ExpirationDate.Value >= expireNew)
                {
                    _currentLic.ExpirationDate = expireNew;
                }
            }

            try
            {
                WeblizenzFileHandler.WriteLicenseFile(wlProgTyp, _currentLic);
            }
            catch (Exception ex)
            {
                _currentMessage = ex.Message;
                return 1;
            }
        }
        else
        {
            // we have local file
            if (_currentMessage == null)
            {
                _currentMessage = "";
            }

            // The stored DeviceId is the one sent when the file was fetched; if
            // Helper.GetDeviceUuid now returns something else, the call ends with E2. A file that
            // failed to decrypt carries an empty DeviceId, so it passes only if that call also
            // returns an empty string.
            var machineKey = Helper.GetDeviceUuid(ref _currentMessage);
            if (_currentLic.DeviceId != machineKey)
            {
                //diese deviceId ist nicht zugelassen
                _currentMessage = "E2";
                return 1;
            }
        }

        // we have lic-file from local device or web
        if (WeblizenzValidator.IsLicenseDataExpired(_currentLic) || _forceRenew || _currentLic.LicenseType == 2)
        {
            // A licenseId of 0 falls back to the ID stored in the current license.
            if (licenseId == 0) licenseId = _currentLic.LicenseId;
            _currentLic = GetLicenseFromWeb(kundenNummer, licenseId);
            if (_currentLic == null)
            {
                return 1;
            }

            if (WeblizenzValidator.IsLicenseDataExpired(_currentLic))
            {
                return 1;
            }

            if (_currentLic.LicenseType > 0)
            {
                var expireNew = DateTime.Now.AddDays(7);
                if (_currentLic.ExpirationDate == null || _currentLic.ExpirationDate.Value >= expireNew)
                {
                    _currentLic.ExpirationDate = expireNew;
                }
            }

            try
            {
                WeblizenzFileHandler.WriteLicenseFile(wlProgTyp, _currentLic);
            }
            catch (Exception ex)
            {
                _currentMessage = ex.Message;
                return 1;
            }
        }
        else if (WeblizenzValidator.ShouldRenewLicenseData(_currentLic))
        {
            // Unlike the branch above, a failed fetch here keeps the current license and
            // continues, and a failed write only sets the message.
            if (licenseId == 0) 
                licenseId = _currentLic.LicenseId;
            var newLic = GetLicenseFromWeb(kundenNummer, licenseId);
            if (newLic != null)
            {
                _currentLic = newLic;
                if (_currentLic.LicenseType > 0)
                {
                    var expireNew = DateTime.Now.AddDays(7);
                    if (_currentLic.ExpirationDate == null || _currentLic.ExpirationDate.Value >= expireNew)
                    {
                        _currentLic.ExpirationDate = expireNew;
                    }
                }

                try
                {
                    WeblizenzFileHandler.WriteLicenseFile(wlProgTyp, _currentLic);
                }
                catch (Exception ex)
                {
                    _currentMessage = ex.Message;
                }
            }
        }

        // Recorded before the final validity check, so GetCurrentLicenseId reports the license
        // even when the module check fails.
        _currentLicId = 0;
        if (_currentLic != null)
        {
            _currentLicId = _currentLic.LicenseId;
        }

        if (_currentLic == null)
        {
            return 1;
        }

        bool isLicenseOk = WeblizenzValidator.IsLicenseOk(_currentLic, module);
        return isLicenseOk ? 0 : 1;
    }

    public LicenseInfoTriple[] GetDetailedLicenseInfo(int licenseId)
    {
        var result = new List<LicenseInfoTriple>();
        // Reads the license left by the last GetLicense call, and returns an empty array when
        // there is none.
        if (_currentLic?.Entries != null)
        {
            foreach (var entry in _currentLic.Entries)
            {
                var triple = new LicenseInfoTriple
                {
                    ModuleId = entry.ModulNr,
                    LicenseCount = entry.LicenseCount
                };
                if (entry.ExpirationDate.HasValue)
                {
                    var date = entry.ExpirationDate.Value;
                    triple.ExpirationInfo = date.Year / 100 + date.Month * 1000 + date.Day * 100000;
                }
                else
                {
                    triple.ExpirationInfo = 0;
                }

                result.Add(triple);
            }
        }

        return result.ToArray();
    }

    private WebLizenz? GetLicenseFromWeb(int userId, int weblizenzId)
    {
        // Resetting to empty lets the IsNullOrEmpty test below detect an error written by any of
        // the three helpers.
        _currentMessage = null;
        _currentMessage = "";
        LicenseRequestData lrd;
        if (_licenseRequestDataExternalInit != null)
        {
            lrd = _licenseRequestDataExternalInit;
        }
        else
        {
            lrd = new LicenseRequestData
            {
                UserId = userId,
                WeblizenzId = weblizenzId,
                DeviceId = Helper.GetDeviceUuid(ref _currentMessage),
                DeviceName = Helper.GetDeviceName(ref _currentMessage),
                RequestIp = Helper.GetPublicIpAddress(ref _currentMessage),
            };
        }

        if (!string.IsNullOrEmpty(_currentMessage))
        {
            return null;
        }

        // Blocks on the async request; GetResponseForApiCommand uses ConfigureAwait(false), so the
        // wait does not need the caller's synchronization context.
        var tuple = GetResponseForApiCommand(lrd, _localServer, "getLic").GetAwaiter().GetResult();
        if (tuple.Item1 == 200)
        {
            try
            {
                var licenseRequestResponse = JsonConvert.DeserializeObject<WebLizenz>(tuple.Item2);
                if (licenseRequestResponse != null)
                {
                    // we need the DeviceId that was sent, because from server it comes "SerialNumber" which is not unique and might be empty
                    licenseRequestResponse.DeviceId = lrd.DeviceId;
                }
                return licenseRequestResponse;
            }
            catch (Exception e)
            {
                // A reply that is not valid JSON for WebLizenz leaves the exception message and
                // falls through to return null.
                _currentMessage = e.Message;
            }

        }
        else
        {
            // Negative codes come from GetResponseForApiCommand's transport failures; they and 503
            // become E0, and any other status passes the server's body text to the caller.
            if (tuple.Item1 < 0 || tuple.Item1 == 503) //connection denied - service unavailable
            {
                _currentMessage = "E0";
            }
            else
            {
                _currentMessage = tuple.Item2;
            }
        }

        return null;
    }

    private static async Task<Tuple<int, string>> GetResponseForApiCommand(LicenseRequestData lrd, bool local, string command)
    {
        string apiUrl;
        // The command name is appended either to a fixed localhost endpoint or to
        // Helper.ServerBaseUrl.
        if (local)
        {
            apiUrl = "https://localhost:7149/api/license/" + command;
        }
        else
        {
            apiUrl = Helper.ServerBaseUrl + command;
        }
        var client = new HttpClient();
        var jsonContent = new StringContent(JsonConvert.SerializeObject(lrd), Encoding.UTF8, "application/json");
        string responseString;
        // The result is the HTTP status and body, or -2 for HttpRequestException, -3 for
        // TaskCanceledException such as a timeout, and -4 for anything else, with the exception
        // message as the text.
        int httpStatus = 0;
        try
        {
            var response= await client.PostAsync(apiUrl, jsonContent).ConfigureAwait(false);
            var statusCode = response.StatusCode;
            responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            httpStatus = (int)statusCode;
        }
        catch (HttpRequestException ex)
        {
            httpStatus = -2;
            responseString = ex.Message;
        }
        catch (TaskCanceledException ex)
        {
            httpStatus = -3;
            responseString = ex.Message;
        }
        catch (Exception ex)
        {
            httpStatus = -4;
            responseString = ex.Message;
        }

        return Tuple.Create(httpStatus, responseString);
    }

    public void InitializeSettings(bool localServer, bool forceRenew)
    {
        _localServer = localServer;
        _forceRenew = forceRenew;
    }

    public string GetCurrentMessage()
    {
        return _currentMessage ?? "";
    }

    /// <summary>
    /// Device was checked for activation before opening the program --> there is a valid lic-file
    /// Now on every new start of the program, daily (after computer wake-up) the license must be checked 
    /// </summary>
    public int CheckLicense(string deviceId)
    {
        // E1 means no license is held, because GetLicense has not run or did not obtain one.
        if (_currentLic == null)
        {
            _currentMessage = "E1";
            return 1;
        }

        // 0...free, 1...onetime, 2...subscription
        if (_currentLic.LicenseType == 0)
        {
            return 0;
        }

        if (_currentLic.LicenseType == 1)
        {
            // One-time licenses are checked locally; a null expiry counts as valid.
            if (_currentLic.ExpirationDate != null && _currentLic.ExpirationDate < DateTime.Now)
            {
                _currentMessage = "E3";
                return 1;
            }

            return 0; //valid
        }

        if (_currentLic.LicenseType == 2)
        {
            _currentMessage = "";
            // Subscriptions are confirmed online with the caller's deviceId rather than the stored
            // one. The server's body becomes the message, and only status 200 counts as valid.
            var lrd = new LicenseRequestData()
            {
                UserId = _currentLic.KundenId,
                WeblizenzId = _currentLic.LicenseId,
                DeviceId = deviceId,
                DeviceName = Helper.GetDeviceName(ref _currentMessage),
                RequestIp = Helper.GetPublicIpAddress(ref _currentMessage)
            };
            var response = GetResponseForApiCommand(lrd, _localServer, "checkLicense").Result;
            _currentMessage = response.Item2;
            return response.Item1 == 200 ? 0 : 1;
        }

        // Unknown license types are rejected.
        return 1;
    }

    public int ActivateDevice(int module, int customerId, string activationCode)
    {
        _currentMessage = null;
        // An invalid code yields -1, which is both sent as WeblizenzId and returned later by
        // GetCurrentLicenseId.
        _currentLicId = WeblizenzEncryption.DecodeActivationCode(activationCode);

        _currentMessage = "";
        var lrd = new LicenseRequestData
        {
            UserId = customerId,
            WeblizenzId = _currentLicId,
            DeviceId = Helper.GetDeviceUuid(ref _currentMessage),
            DeviceName = Helper.GetDeviceName(ref _currentMessage),
            RequestIp = Helper.GetPublicIpAddress(ref _currentMessage)
        };
        // Stops without contacting the server when any device helper reported an error.
        if (!string.IsNullOrEmpty(_currentMessage)) return 1;
        var tuple = GetResponseForApiCommand(lrd, _localServer, "activateDevice").GetAwaiter().GetResult();
        _currentMessage = tuple.Item2;
        return tuple.Item1 == 200 ? 0 : 1;
    }

    public int GetCurrentLicenseId()
    {
        return _currentLicId;
    }

    public int RemoveDevice(int module, int customerId, int licenseId)
    {
        _currentMessage = "";
        var lrd = new LicenseRequestData
        {
            UserId = customerId,
            WeblizenzId = licenseId,
            DeviceId = Helper.GetDeviceUuid(ref _currentMessage),
            DeviceName = Helper.GetDeviceName(ref _currentMessage),
            RequestIp = Helper.GetPublicIpAddress(ref _currentMessage)
        };
        if (!string.IsNullOrEmpty(_currentMessage)) return 1;
        var tuple = GetResponseForApiCommand(lrd, _localServer, "removeDevice").GetAwaiter().GetResult();
        // The server's reply text is kept for GetCurrentMessage whatever the status.
        _currentMessage = tuple.Item2;
        return tuple.Item1 == 200 ? 0 : 1;
    }
    /// <summary>
    /// This function initializes the data for a license request that is made externally (e.g. from Weblizenz-program)
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="licenseId"></param>
    /// <param name="deviceName"></param>
    /// <param name="deviceId"></param>
    /// <param name="ipAddress"></param>
    public void InitLicRequestExternal(int userId, int licenseId, string deviceName, string deviceId, string ipAddress)
    {
        // Stays in effect for every later GetLicense server fetch until RemoveLicRequestExternal
        // is called; activation, removal and CheckLicense ignore it.
        _licenseRequestDataExternalInit = new LicenseRequestData()
        {
            UserId = userId,
            WeblizenzId = licenseId,
            DeviceName = deviceName,
            DeviceId = deviceId,
            RequestIp = ipAddress
        };
    }

    /// <summary>
    /// This function removes all external values (but not ServerLocal)
    /// </summary>
    public void RemoveLicRequestExternal()
    {
        _licenseRequestDataExternalInit = null;
    }
    
    /// <summary>
    /// Sends the license and device IDs as query parameters and returns true only for a success
    /// status whose trimmed body equals Ok, ignoring case; any exception gives false.
    /// </summary>
    private static async Task<bool> ConnectToAlternativeVerification(int licenseId, string deviceId)
    {
        string url = "https://www.licensing.example/de/license_check.php";
        using (HttpClient client = new HttpClient())
        {
            try
            {
                // Request URL, e.g.: ...php?id={licenseId}&device={deviceId}
                string requestUrl = $"{url}?id={licenseId}&device={deviceId}";
                HttpResponseMessage response = await client.GetAsync(requestUrl);
                response.EnsureSuccessStatusCode();
                // Read the plain-text response
                string result = (await response.Content.ReadAsStringAsync()).Trim();
                if (result.Equals("Ok", StringComparison.OrdinalIgnoreCase))
                    return true;
                return false;
            }
            catch (HttpRequestException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
