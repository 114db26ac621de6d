/*
 * Turns SessionData into an opaque string and back. It first serializes to JSON with Newtonsoft
 * using Microsoft-style dates, then encrypts with a password-based crypt engine. User relies on it
 * for its serialized token. The password is read once, in the constructor.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

public class SessionDataEncyptor : ISessionDataEncyptor
{
    private const string Domain = nameof(SessionDataEncyptor);
    private const string DefaultPassword = "<DEFAULT_SESSION_PASSWORD>";

    private readonly SellenorDBICrypt _crypt;

    public SessionDataEncyptor(IOptionsMonitor<RemotingConfiguration> remotingConfiguration)
    {
        var allAccessPassword = remotingConfiguration.CurrentValue.AllAccessPassword;
        // A null, empty or whitespace AllAccessPassword falls back to the DefaultPassword
        // constant. Later changes to the monitored configuration are not picked up, because the
        // value is read only here.
        var password = string.IsNullOrWhiteSpace(allAccessPassword) ? DefaultPassword : allAccessPassword;
        _crypt = new SellenorDBCryptPassword(password);
    }

    public string Encrypt(SessionData data)
    {
        var value = JsonConvert.SerializeObject(data, SerializerSettings.Value);
        // Encrypt replaces value in place and signals failure by returning false, which becomes a
        // server error.
        if (!_crypt.Encrypt(ref value))
        {
            throw new ExceptionServerError(Domain, "Could not encrypt session data");
        }

        return value;
    }

    public SessionData Decrypt(string data)
    {
        try
        {
            // Any failure, whether decryption returns false or the JSON is malformed and throws,
            // yields null instead of an exception; User's token setter then ends up with a null
            // SessionData.
            if (!_crypt.Decrypt(ref data))
            {
                return null;
            }

            var sessionData = JsonConvert.DeserializeObject<SessionData>(data, SerializerSettings.Value);
            return sessionData;
        }
        catch (Exception)
        {
            // ignored
            return null;
        }
    }

    /// <summary>
    /// Shared by all instances and built on first use; MicrosoftDateFormat writes CreationDate in
    /// the \/Date(...)\/ form.
    /// </summary>
    private static readonly Lazy<JsonSerializerSettings> SerializerSettings = new(() => new JsonSerializerSettings
    {
        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat
    });
}
