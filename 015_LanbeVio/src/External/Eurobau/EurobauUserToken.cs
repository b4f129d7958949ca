/*
 * Carries the login response: the token for later requests, the rights level that the handler
 * turns into an access level, and two flags set outside JSON that report a rejected login or a
 * missing connection.
 */
using System.Text.Json.Serialization;

namespace LanbeVio.External.Eurobau
{
    public class EurobauUserToken
    {
        [JsonPropertyName("token")]
        public string Token { get; set; }
        [JsonPropertyName("recht")]
        public int Recht { get; set; }
        [JsonPropertyName("sonderrecht")]
        public int Sonderrecht { get; set; }
        [JsonPropertyName("sonderrecht2")]
        public int Sonderrecht2 { get; set; }
        [JsonPropertyName("rollenrechte")]
        public string Rollenrechte { get; set; }
        [JsonPropertyName("userid")]
        public int UserId { get; set; }
        [JsonPropertyName("syscode")]
        public string SysCode { get; set; }
        /// <summary>
        /// Not read from JSON; the handler checks both flags before it uses Token or Recht.
        /// </summary>
        [JsonIgnore]
        public bool InvalidCredentials { get; set; }
        [JsonIgnore]
        public bool NoConnection { get; set; }
    }
}
