// Stands in for Azure AD sign-in (login.microsoftonline.com: token endpoint for client credentials and user
// name/password, user realm) and Microsoft Graph v1.0 (graph.microsoft.com: users, groups, org contacts,
// transitive members and memberships, getByIds), which can't be had here. It is an HTTP proxy on 127.0.0.1:
// the client's proxy setting points at it, it takes each CONNECT tunnel itself and answers over HTTPS from a
// directory held in memory. Its sign-in signs the ID tokens with its certificate's key and serves that key
// (OpenID configuration, keys). It also stands in for an Exchange server's identity tokens (the token an Outlook
// add-in gets for its mailbox) and their auth metadata, answered over plain HTTP at the proxy address itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.IdentityModel.Tokens.Jwt;
using Microsoft.IdentityModel.Tokens;
using Mono.Security.X509;
using Newtonsoft.Json.Linq;

namespace AzureDirectory
{
    /// <summary>
    /// A loopback listener accepts each connection on its own task: a CONNECT request gets a 200,
    /// then a TLS handshake with the self-signed certificate built in the constructor, and HTTP
    /// requests are read from the tunnel until one asks to close; any other first request is
    /// answered as plain HTTP on the same connection. Each request is routed by method and path in
    /// Handle, which runs under a lock on _objects, so the Add methods and request handling do not
    /// overlap. Attach must run before clients connect so that the proxy and the trust file are in
    /// place, and Dispose stops the listener and deletes that file. Access tokens go into a static
    /// set shared by every instance in the process, and Graph requests are checked against it.
    /// </summary>
    public class AzureDirectoryServer : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Dictionary<string, string> _apps = new Dictionary<string, string>();
        private readonly Dictionary<string, JObject> _objects = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<string>> _members = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> _passwords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> _mailboxes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The certificate's subject, one of this instance's own: its trust file is its own too.</summary>
        private readonly string _name = "azure-stand-in-" + Guid.NewGuid().ToString("N");
        /// <summary>Tokens handed out, shared like the sign-in service's token cache in this process.</summary>
        private static readonly HashSet<string> IssuedTokens = new HashSet<string>();

        public AzureDirectoryServer()
        {
            var rsa = NewKey();
            var builder = new X509CertificateBuilder(3)
            {
                SerialNumber = Guid.NewGuid().ToByteArray(), IssuerName = "CN=" + _name, SubjectName = "CN=" + _name,
                NotBefore = DateTime.UtcNow.AddDays(-1), NotAfter = DateTime.UtcNow.AddDays(1), SubjectPublicKey = rsa
            };
            builder.Extensions.Add(new Mono.Security.X509.Extensions.SubjectAltNameExtension(null, Hosts, null, null));
            var pfx = new PKCS12 { Password = "stand-in" };
            pfx.AddCertificate(new Mono.Security.X509.X509Certificate(builder.Sign(rsa)));
            pfx.AddPkcs8ShroudedKeyBag(rsa);
            Certificate = new X509Certificate2(pfx.GetBytes(), "stand-in");
            _listener.Start();
            Task.Run(AcceptLoop);
        }

        /// <summary>
        /// A key none of whose private parts starts with a zero byte: Mono.Security writes such a part as it is, and Mono's TLS then
        /// reads no private key from the certificate (a handshake in about fifty failed so).
        /// </summary>
        private static RSACryptoServiceProvider NewKey()
        {
            while (true)
            {
                var rsa = new RSACryptoServiceProvider(2048);
                var p = rsa.ExportParameters(true);
                if (new[] { p.D, p.P, p.Q, p.DP, p.DQ, p.InverseQ }.All(part => part[0] != 0)) return rsa;
            }
        }

        /// <summary>The hosts the stand-in answers for.</summary>
        private static readonly string[] Hosts = { "login.microsoftonline.com", "graph.microsoft.com" };

        public X509Certificate2 Certificate { get; }

        private string Pem => "-----BEGIN CERTIFICATE-----\n" + Convert.ToBase64String(Certificate.RawData, Base64FormattingOptions.InsertLineBreaks) + "\n-----END CERTIFICATE-----\n";

        /// <summary>The proxy address to set in the clients.</summary>
        public string ProxyAddress => "http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port;

        /// <summary>
        /// Sends this process's HTTPS clients through the stand-in (the system proxy setting) and lets them
        /// trust its certificate: Mono's user trust folder (read by its TLS) holds it, until Dispose.
        /// </summary>
        public void Attach()
        {
            Environment.SetEnvironmentVariable("https_proxy", ProxyAddress);
            Directory.CreateDirectory(Path.GetDirectoryName(TrustFile));
            File.WriteAllText(TrustFile, Pem);
        }

        /// <summary>Named by the OpenSSL hash of the subject (one CN): SHA-1 of its canonical DER, first 4 bytes.</summary>
        private string TrustFile
        {
            get
            {
                var value = Encoding.UTF8.GetBytes(_name);
                var atv = new byte[] { 0x30, (byte)(7 + value.Length), 0x06, 0x03, 0x55, 0x04, 0x03, 0x0C, (byte)value.Length }.Concat(value).ToArray();
                var hash = SHA1.Create().ComputeHash(new byte[] { 0x31, (byte)atv.Length }.Concat(atv).ToArray());
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "new-certs", "Trust");
                return Path.Combine(folder, BitConverter.ToUInt32(hash, 0).ToString("x8") + ".0");
            }
        }

        public void AddApp(string clientId, string secret) => _apps[clientId] = secret;

        public void AddUser(string id, string upn, string displayName, string mail, string password = null, string mailboxGuid = null)
        {
            Add(id, "user", new JObject { ["userPrincipalName"] = upn, ["displayName"] = displayName, ["mail"] = mail });
            if (password != null)
            {
                _passwords[upn] = password;
            }
            if (mailboxGuid != null)
            {
                _mailboxes[upn] = mailboxGuid;
            }
        }

        public void AddContact(string id, string displayName, string mail) =>
            Add(id, "orgContact", new JObject { ["displayName"] = displayName, ["mail"] = mail });

        public void AddGroup(string id, string displayName, string mail, params string[] memberIds)
        {
            Add(id, "group", new JObject { ["displayName"] = displayName, ["mail"] = mail, ["mailEnabled"] = mail != null });
            _members[id] = memberIds.ToList();
        }

        private void Add(string id, string type, JObject o)
        {
            o["@odata.type"] = "#microsoft.graph." + type;
            o["id"] = id;
            lock (_objects) _objects[id] = o;
        }

        private async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = await _listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                var _ = Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var ssl = new SslStream(client.GetStream()))
            {
                try
                {
                    if (!ReadHead(client.GetStream(), out var connect, out var headers)) return;
                    if (connect[0] == "CONNECT")
                    {
                        Write(client.GetStream(), "HTTP/1.1 200 Connection established\r\n\r\n");
                        ssl.AuthenticateAsServer(Certificate, false, SslProtocols.Tls12, false);
                        while (ServeOne(ssl)) { }
                    }
                    else if (ServeOne(client.GetStream(), connect, headers)) // plain HTTP to the stand-in itself
                    {
                        while (ServeOne(client.GetStream())) { }
                    }
                }
                catch (IOException) { }
            }
        }

        private static bool ReadHead(Stream s, out string[] requestLine, out Dictionary<string, string> headers)
        {
            var head = new StringBuilder();
            requestLine = null;
            headers = null;
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                var b = s.ReadByte();
                if (b < 0) return false;
                head.Append((char)b);
            }
            var lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            requestLine = lines[0].Split(' ');
            headers = lines.Skip(1).Select(l => l.Split(new[] { ':' }, 2))
                .ToDictionary(p => p[0].Trim(), p => p[1].Trim(), StringComparer.OrdinalIgnoreCase);
            return true;
        }

        private bool ServeOne(Stream s, string[] requestLine = null, Dictionary<string, string> headers = null)
        {
            if (requestLine == null && !ReadHead(s, out requestLine, out headers)) return false;
            if (headers.TryGetValue("Expect", out var expect) && expect.StartsWith("100"))
            {
                Write(s, "HTTP/1.1 100 Continue\r\n\r\n");
            }
            var body = new MemoryStream();
            if (headers.TryGetValue("Transfer-Encoding", out var te) && te.Contains("chunked"))
            {
                int size;
                while ((size = Convert.ToInt32(ReadLine(s), 16)) > 0)
                {
                    Copy(s, body, size);
                    ReadLine(s);
                }
                ReadLine(s);
            }
            else if (headers.TryGetValue("Content-Length", out var length))
            {
                Copy(s, body, int.Parse(length));
            }

            var target = requestLine[1].Split(new[] { '?' }, 2);
            var query = (target.Length > 1 ? target[1] : "").Split('&').Where(p => p.Length > 0).Select(p => p.Split(new[] { '=' }, 2))
                .ToDictionary(p => Uri.UnescapeDataString(p[0].Replace('+', ' ')), p => p.Length > 1 ? Uri.UnescapeDataString(p[1].Replace('+', ' ')) : "");
            var path = target[0].Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            int status;
            JToken answer;
            try
            {
                lock (_objects) answer = Handle(requestLine[0], path, query, headers, Encoding.UTF8.GetString(body.ToArray()), out status);
            }
            catch (FormatException e)
            {
                status = 400;
                answer = GraphError("BadRequest", e.Message);
            }
            var bytes = Encoding.UTF8.GetBytes(answer.ToString());
            Write(s, $"HTTP/1.1 {status} {(HttpStatusCode)status}\r\nContent-Type: application/json\r\nContent-Length: {bytes.Length}\r\n\r\n");
            s.Write(bytes, 0, bytes.Length);
            s.Flush();
            return !(headers.TryGetValue("Connection", out var c) && c.Equals("close", StringComparison.OrdinalIgnoreCase));
        }

        private JToken Handle(string method, string[] path, Dictionary<string, string> query, Dictionary<string, string> headers, string body, out int status)
        {
            status = 200;
            if (method == "POST" && path.Length == 4 && path[1] == "oauth2" && path[3] == "token")
            {
                return Token(path[0], ParseForm(body), out status);
            }
            if (path.Length == 3 && path[0] == "common" && path[1] == "discovery" && path[2] == "instance")
            {
                var host = headers["Host"].Split(':')[0];
                return new JObject { ["api-version"] = "1.1", ["tenant_discovery_endpoint"] = $"https://{host}/common/v2.0/.well-known/openid-configuration",
                    ["metadata"] = new JArray(new JObject { ["preferred_network"] = host, ["preferred_cache"] = host, ["aliases"] = new JArray(host) }) };
            }
            if (path.Length == 3 && path[0] == "common" && path[1].Equals("userrealm", StringComparison.OrdinalIgnoreCase))
            {
                return new JObject { ["ver"] = "1.0", ["account_type"] = "Managed", ["domain_name"] = path[2].Split('@').Last(),
                    ["cloud_instance_name"] = "microsoftonline.com", ["cloud_audience_urn"] = "urn:federation:MicrosoftOnline" };
            }
            if (path.Length == 4 && path[1] == "v2.0" && path[2] == ".well-known" && path[3] == "openid-configuration")
            {
                var host = "https://" + headers["Host"].Split(':')[0];
                return new JObject { ["issuer"] = $"{host}/{path[0]}/v2.0", ["token_endpoint"] = $"{host}/{path[0]}/oauth2/v2.0/token",
                    ["authorization_endpoint"] = $"{host}/{path[0]}/oauth2/v2.0/authorize", ["jwks_uri"] = $"{host}/{path[0]}/discovery/v2.0/keys" };
            }
            var x5t = Base64UrlEncoder.Encode(Certificate.GetCertHash());
            if (path.Length == 4 && path[1] == "discovery" && path[3] == "keys")
            {
                var key = ((RSA)Certificate.PublicKey.Key).ExportParameters(false);
                return new JObject { ["keys"] = new JArray(new JObject { ["kty"] = "RSA", ["use"] = "sig", ["kid"] = Certificate.Thumbprint, ["x5t"] = x5t,
                    ["n"] = Base64UrlEncoder.Encode(key.Modulus), ["e"] = Base64UrlEncoder.Encode(key.Exponent), ["x5c"] = new JArray(Convert.ToBase64String(Certificate.RawData)) }) };
            }
            if (string.Join("/", path) == "metadata/json/1") // the key's certificate as PEM text: Mono reads no bare Base64 certificate
            {
                return new JObject { ["id"] = "_" + _name, ["version"] = "1.0", ["name"] = "Exchange", ["keys"] = new JArray(new JObject { ["usage"] = "signing",
                    ["keyinfo"] = new JObject { ["x5t"] = x5t }, ["keyvalue"] = new JObject { ["type"] = "x509Certificate", ["value"] = Pem } }) };
            }
            if (method == "POST" && string.Join("/", path) == "exchange/identitytoken")
            {
                return IdentityToken(ParseForm(body), out status);
            }
            if (path.Length < 2 || path[0] != "v1.0")
            {
                status = 404;
                return GraphError("NotFound", "Unknown address");
            }
            // Any token issued in this process, by any instance, is accepted for every Graph call
            // and never expires, though the token answer gives expires_in 3600; Graph checks each
            // token's audience, permissions and expiry.
            if (!headers.TryGetValue("Authorization", out var auth) || !auth.StartsWith("Bearer ") || !IssuedTokens.Contains(auth.Substring(7)))
            {
                status = 401;
                return GraphError("InvalidAuthenticationToken", "Access token is empty or invalid.");
            }

            var type = path[1] == "users" ? "user" : path[1] == "groups" ? "group" : path[1] == "contacts" ? "orgContact" : null;
            IEnumerable<JObject> found;
            if (path.Length == 2)
            {
                found = OfType(_objects.Values, type);
            }
            else if (path.Length == 3 && method == "POST" && path[2] == "getByIds")
            {
                var request = JObject.Parse(body);
                var ids = request["ids"].Values<string>().ToList();
                found = _objects.Values.Where(o => ids.Contains((string)o["id"]) && request["types"].Values<string>().Contains(TypeOf(o)));
            }
            else
            {
                var item = FindObject(path[2], type);
                // A photo request always gives 404 here, while Graph returns the photo when the
                // user has one.
                if (item == null || path.Length == 5 && path[3] == "photo")
                {
                    status = 404;
                    return GraphError("Request_ResourceNotFound", $"Resource '{path[2]}' does not exist.");
                }
                if (path.Length == 3)
                {
                    return item;
                }
                var id = (string)item["id"];
                var wanted = path.Length > 4 ? path[4].Substring(path[4].LastIndexOf('.') + 1) : null;
                if (path[3] == "transitiveMembers")
                {
                    found = OfType(Transitive(id).Select(m => _objects[m]), wanted);
                }
                else if (path[3] == "transitiveMemberOf")
                {
                    found = OfType(_members.Keys.Where(g => Transitive(g).Contains(id)).Select(g => _objects[g]), wanted);
                }
                else
                {
                    status = 404;
                    return GraphError("NotFound", "Unknown address");
                }
            }

            if (query.TryGetValue("$filter", out var filter) && filter.Length > 0)
            {
                var matches = new Filter(filter).Parse();
                found = found.Where(matches);
            }
            // Every match comes back in one value array with no @odata.nextLink, and $top and
            // $select are ignored; Graph pages large results and honours both options.
            var value = new JArray(found);
            var result = new JObject { ["value"] = value };
            // $count is answered here without the ConsistencyLevel: eventual header, which Graph
            // requires for $count on directory objects.
            if (query.TryGetValue("$count", out var count) && count == "true")
            {
                result["@odata.count"] = value.Count;
            }
            return result;
        }

        /// <summary>
        /// The tenant from the path is never checked, so any tenant name signs in, whereas the
        /// sign-in service rejects tenants it doesn't know; a scope parameter is neither required
        /// nor read, and the token issued is not tied to one.
        /// </summary>
        private JToken Token(string tenant, Dictionary<string, string> form, out int status)
        {
            form.TryGetValue("grant_type", out var grant);
            form.TryGetValue("client_id", out var clientId);
            string subject;
            if (grant == "client_credentials")
            {
                if (clientId == null || !_apps.TryGetValue(clientId, out var secret) || !form.TryGetValue("client_secret", out var given) || secret != given)
                {
                    status = 401;
                    return new JObject { ["error"] = "invalid_client", ["error_description"] = "Invalid client secret provided." };
                }
                subject = clientId;
            }
            else if (grant == "password")
            {
                form.TryGetValue("username", out var user);
                if (user == null || !_passwords.TryGetValue(user, out var password) || !form.TryGetValue("password", out var given) || password != given)
                {
                    status = 400;
                    return new JObject { ["error"] = "invalid_grant", ["error_description"] = "Error validating credentials due to invalid username or password." };
                }
                subject = (string)_objects.Values.First(o => string.Equals((string)o["userPrincipalName"], user, StringComparison.OrdinalIgnoreCase))["id"];
            }
            else
            {
                status = 400;
                return new JObject { ["error"] = "unsupported_grant_type", ["error_description"] = "Unsupported grant type." };
            }

            status = 200;
            var token = Guid.NewGuid().ToString("N");
            IssuedTokens.Add(token);
            var answer = new JObject { ["token_type"] = "Bearer", ["expires_in"] = 3600, ["ext_expires_in"] = 3600, ["access_token"] = token };
            if (grant == "password")
            {
                var upn = form["username"];
                answer["id_token"] = Sign(new JwtPayload { ["oid"] = subject, ["tid"] = tenant, ["preferred_username"] = upn,
                    ["iss"] = "https://login.microsoftonline.com/" + tenant + "/v2.0", ["aud"] = clientId, ["ver"] = "2.0" });
                answer["client_info"] = Base64Url(new JObject { ["uid"] = subject, ["utid"] = tenant }.ToString());
            }
            return answer;
        }

        /// <summary>The Exchange identity token of a mailbox user (user name and password): its application context names the mailbox and the metadata address of the key.</summary>
        private JToken IdentityToken(Dictionary<string, string> form, out int status)
        {
            form.TryGetValue("username", out var user);
            if (user == null || !_passwords.TryGetValue(user, out var password) || !form.TryGetValue("password", out var given) || password != given || !_mailboxes.ContainsKey(user))
            {
                status = 401;
                return new JObject { ["error"] = "invalid_grant", ["error_description"] = "Invalid user name or password, or the user has no mailbox." };
            }
            status = 200;
            var appctx = new JObject { ["msexchuid"] = _mailboxes[user], ["version"] = "ExIdTok.V1", ["amurl"] = ProxyAddress + "/metadata/json/1" };
            return new JObject { ["token"] = Sign(new JwtPayload { ["aud"] = ProxyAddress, ["iss"] = "00000002-0000-0ff1-ce00-000000000000@" + _name,
                ["isbrowserhostedapp"] = "true", ["appctx"] = appctx.ToString(Newtonsoft.Json.Formatting.None) }) };
        }

        /// <summary>A token of the payload, valid for an hour, signed with the certificate's key (its header names the key: kid, x5t).</summary>
        private string Sign(JwtPayload payload)
        {
            var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            payload["nbf"] = payload["iat"] = now;
            payload["exp"] = now + 3600;
            return new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(new JwtHeader(new X509SigningCredentials(Certificate)), payload));
        }

        private JObject FindObject(string key, string type) =>
            OfType(_objects.Values, type).FirstOrDefault(o => string.Equals((string)o["id"], key, StringComparison.OrdinalIgnoreCase)
                || string.Equals((string)o["userPrincipalName"], key, StringComparison.OrdinalIgnoreCase));

        /// <summary>Members of a group and of all groups nested in it.</summary>
        private HashSet<string> Transitive(string groupId)
        {
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var open = new Queue<string>(new[] { groupId });
            while (open.Count > 0)
            {
                if (!_members.TryGetValue(open.Dequeue(), out var members)) continue;
                foreach (var m in members.Where(m => _objects.ContainsKey(m) && seen.Add(m)))
                {
                    open.Enqueue(m);
                }
            }
            return seen;
        }

        private static IEnumerable<JObject> OfType(IEnumerable<JObject> items, string type) =>
            type == null ? items : items.Where(o => TypeOf(o) == type);

        private static string TypeOf(JObject o) => ((string)o["@odata.type"]).Substring("#microsoft.graph.".Length);

        private static JObject GraphError(string code, string message) =>
            new JObject { ["error"] = new JObject { ["code"] = code, ["message"] = message } };

        private static Dictionary<string, string> ParseForm(string body) =>
            body.Split('&').Where(p => p.Length > 0).Select(p => p.Split(new[] { '=' }, 2))
                .ToDictionary(p => Uri.UnescapeDataString(p[0].Replace('+', ' ')), p => p.Length > 1 ? Uri.UnescapeDataString(p[1].Replace('+', ' ')) : "");

        private static string Base64Url(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s)).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        private static string ReadLine(Stream s)
        {
            var line = new StringBuilder();
            int b;
            while ((b = s.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r') line.Append((char)b);
            }
            return line.ToString();
        }

        private static void Copy(Stream from, Stream to, int count)
        {
            var buffer = new byte[count];
            int read, offset = 0;
            while (offset < count && (read = from.Read(buffer, offset, count - offset)) > 0) offset += read;
            to.Write(buffer, 0, offset);
        }

        private static void Write(Stream s, string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            s.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            _listener.Stop();
            if (File.Exists(TrustFile)) File.Delete(TrustFile);
        }

        /// <summary>
        /// The OData $filter forms Graph is sent here: or, and, not(...), brackets, "prop eq|ne value"
        /// (value a 'string', null, true or false) and startswith(prop,'text'); strings compare without case.
        /// </summary>
        private class Filter
        {
            private readonly List<string> _tokens = new List<string>();
            private int _at;

            public Filter(string text)
            {
                for (var i = 0; i < text.Length;)
                {
                    if (char.IsWhiteSpace(text[i])) { i++; continue; }
                    if ("(),".IndexOf(text[i]) >= 0) { _tokens.Add(text[i++].ToString()); continue; }
                    var start = i;
                    if (text[i] == '\'')
                    {
                        for (i++; i < text.Length && !(text[i] == '\'' && (i + 1 == text.Length || text[i + 1] != '\'')); i += text[i] == '\'' ? 2 : 1) { }
                        i++;
                    }
                    else
                    {
                        while (i < text.Length && !char.IsWhiteSpace(text[i]) && "(),".IndexOf(text[i]) < 0) i++;
                    }
                    _tokens.Add(text.Substring(start, i - start));
                }
            }

            public Func<JObject, bool> Parse()
            {
                var result = Or();
                if (_at != _tokens.Count) throw new FormatException("Invalid filter clause");
                return result;
            }

            private string Next() => _at < _tokens.Count ? _tokens[_at++] : throw new FormatException("Invalid filter clause");

            private bool Take(string token)
            {
                if (_at < _tokens.Count && _tokens[_at] == token) { _at++; return true; }
                return false;
            }

            private Func<JObject, bool> Or()
            {
                var left = And();
                while (Take("or")) { var l = left; var r = And(); left = o => l(o) || r(o); }
                return left;
            }

            private Func<JObject, bool> And()
            {
                var left = Unary();
                while (Take("and")) { var l = left; var r = Unary(); left = o => l(o) && r(o); }
                return left;
            }

            private Func<JObject, bool> Unary()
            {
                if (Take("not")) { var inner = Unary(); return o => !inner(o); }
                if (Take("("))
                {
                    var inner = Or();
                    if (!Take(")")) throw new FormatException("Invalid filter clause");
                    return inner;
                }
                var name = Next();
                if (name == "startswith")
                {
                    Take("(");
                    var prop = Next();
                    Take(",");
                    var prefix = Literal(Next()) as string;
                    if (!Take(")")) throw new FormatException("Invalid filter clause");
                    return o => ((string)o[prop])?.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) == true;
                }
                var op = Next();
                var value = Literal(Next());
                // Any other operator gives a 400 here, and so does the in form, because its
                // opening bracket fails as a value in Literal; Graph accepts in and several range
                // operators on directory properties.
                if (op != "eq" && op != "ne") throw new FormatException("Unsupported filter operator " + op);
                Func<JObject, bool> eq = o => Equal(o[name], value);
                return op == "eq" ? eq : o => !eq(o);
            }

            private static object Literal(string token)
            {
                if (token.StartsWith("'")) return token.Substring(1, token.Length - 2).Replace("''", "'");
                if (token == "null") return null;
                if (token == "true" || token == "false") return token == "true";
                throw new FormatException("Unsupported filter value " + token);
            }

            private static bool Equal(JToken field, object value)
            {
                if (field == null || field.Type == JTokenType.Null) return value == null;
                if (value is bool b) return field.Type == JTokenType.Boolean && (bool)field == b;
                return value is string s && field.Type == JTokenType.String && string.Equals((string)field, s, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
