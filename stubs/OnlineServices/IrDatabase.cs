// Stand-in for the Global Caché IR database API: brands, types, models, code sets and their codes from a small data file, behind an API-key login.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;

namespace OnlineServices
{
    /// <summary>
    /// Answers the requests the program makes under its GCIRDBBaseUrl, in JSON of the shapes it
    /// reads (its GCIRDB* classes):
    ///   POST account/login (body {"Email":..,"Password":..})  any e-mail and password with text
    ///        logs in and gets a new API key
    ///   POST account/logout?apikey=KEY
    ///   GET  brands, brands/B/types, brands/B/types/T/models   open to all
    ///   GET  codesets/ID/functions                             the function names of a code set
    ///   GET  codesets/ID?apikey=KEY                            every code of the set; an unknown
    ///        key gets an empty list, which makes the program log in again
    ///   GET  codesets/ID/functions/F/codes?apikey=KEY          one code; an unknown key gets
    ///        Status "failure" with Code 2, which makes the program log in again
    /// Names in the path carry the program's letter tokens (xampx for "&amp;" and so on).
    /// A model's ID is the ID of its code set. Unknown names answer 404 Not Found.
    /// The data file (gcirdb.xml) holds brand / type / model / function elements; each function
    /// has its code in Pronto hex, and Code1 is the same code in Global Caché sendir form.
    /// </summary>
    internal class IrDatabase
    {
        private readonly List<ModelData> models = new List<ModelData>();
        private readonly Dictionary<string, string> apiKeys = new Dictionary<string, string>();
        private readonly Dictionary<string, int> codesToday = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private DateTime countingDay = DateTime.Today;
        private readonly object accountLock = new object();

        public IrDatabase(string dataFile)
        {
            XmlDocument data = new XmlDocument();
            data.XmlResolver = null;
            data.Load(dataFile);

            foreach (XmlElement brand in data.DocumentElement.SelectNodes("brand"))
            {
                foreach (XmlElement type in brand.SelectNodes("type"))
                {
                    foreach (XmlElement model in type.SelectNodes("model"))
                    {
                        ModelData m = new ModelData
                        {
                            ID = model.GetAttribute("id"),
                            Brand = brand.GetAttribute("name"),
                            Type = type.GetAttribute("name"),
                            Name = model.GetAttribute("name"),
                            Notes = model.GetAttribute("notes")
                        };
                        foreach (XmlElement function in model.SelectNodes("function"))
                        {
                            m.Functions.Add(new KeyValuePair<string, string>(function.GetAttribute("name"), function.GetAttribute("pronto")));
                        }
                        models.Add(m);
                    }
                }
            }
        }

        public HttpResponse Handle(HttpRequest request, string path, string baseUrl)
        {
            string[] p = path.TrimEnd('/').Split('/');
            for (int i = 0; i < p.Length; i++)
            {
                p[i] = fromPathToken(Uri.UnescapeDataString(p[i]));
            }
            string apiKey = request.QueryValue("apikey");

            if (p.Length == 2 && p[0] == "account" && request.Method == "POST")
            {
                if (p[1] == "login")
                {
                    return json(login(request.Body, baseUrl));
                }
                if (p[1] == "logout")
                {
                    return json(logout(apiKey));
                }
            }
            if (request.Method != "GET")
            {
                return HttpResponse.Text(405, "Method not allowed.");
            }

            if (p.Length == 1 && p[0] == "brands")
            {
                List<Brand> brands = new List<Brand>();
                foreach (ModelData m in models)
                {
                    if (!brands.Exists(b => same(b.Name, m.Brand)))
                    {
                        brands.Add(new Brand { Name = m.Brand, Links = links("types", baseUrl + "brands/" + toPathToken(m.Brand) + "/types") });
                    }
                }
                return json(brands);
            }
            if (p.Length == 3 && p[0] == "brands" && p[2] == "types")
            {
                List<TypeEntry> types = new List<TypeEntry>();
                foreach (ModelData m in models)
                {
                    if (same(m.Brand, p[1]) && !types.Exists(t => same(t.Type, m.Type)))
                    {
                        types.Add(new TypeEntry { Brand = m.Brand, Type = m.Type, Links = links("models", baseUrl + "brands/" + toPathToken(m.Brand) + "/types/" + toPathToken(m.Type) + "/models") });
                    }
                }
                return types.Count > 0 ? json(types) : notFound();
            }
            if (p.Length == 5 && p[0] == "brands" && p[2] == "types" && p[4] == "models")
            {
                List<Model> found = new List<Model>();
                foreach (ModelData m in models)
                {
                    if (same(m.Brand, p[1]) && same(m.Type, p[3]))
                    {
                        found.Add(new Model { ID = m.ID, Brand = m.Brand, Type = m.Type, Name = m.Name, Notes = m.Notes, Links = links("functions", baseUrl + "codesets/" + toPathToken(m.ID) + "/functions") });
                    }
                }
                return found.Count > 0 ? json(found) : notFound();
            }

            if (p.Length < 2 || p[0] != "codesets")
            {
                return notFound();
            }
            ModelData set = models.Find(m => m.ID == p[1]);
            if (set == null)
            {
                return notFound();
            }

            if (p.Length == 3 && p[2] == "functions")
            {
                List<FunctionEntry> functions = new List<FunctionEntry>();
                foreach (KeyValuePair<string, string> f in set.Functions)
                {
                    functions.Add(new FunctionEntry { SetID = set.ID, Function = f.Key });
                }
                return json(functions);
            }
            if (p.Length == 2)
            {
                List<CodeEntry> codes = new List<CodeEntry>();
                if (countCodes(apiKey, set.Functions.Count))
                {
                    foreach (KeyValuePair<string, string> f in set.Functions)
                    {
                        codes.Add(code(set, f, baseUrl));
                    }
                }
                return json(codes);
            }
            if (p.Length == 5 && p[2] == "functions" && p[4] == "codes")
            {
                KeyValuePair<string, string> function = set.Functions.Find(f => same(f.Key, p[3]));
                if (function.Key == null)
                {
                    return notFound();
                }
                if (!countCodes(apiKey, 1))
                {
                    return json(new CodeEntry { Status = "failure", Message = "Log in first: the API key is unknown or logged out.", Code = 2 });
                }
                return json(code(set, function, baseUrl));
            }
            return notFound();
        }

        private Login login(byte[] body, string baseUrl)
        {
            LoginRequest credentials = null;
            try
            {
                using (MemoryStream stream = new MemoryStream(body))
                {
                    credentials = (LoginRequest)new DataContractJsonSerializer(typeof(LoginRequest)).ReadObject(stream);
                }
            }
            catch (SerializationException)
            {
            }
            if (credentials == null || string.IsNullOrEmpty(credentials.Email) || string.IsNullOrEmpty(credentials.Password))
            {
                return new Login { Status = "failure", Message = "An e-mail address and a password are required." };
            }

            lock (accountLock)
            {
                string key = Guid.NewGuid().ToString("N");
                apiKeys[key] = credentials.Email;
                return new Login
                {
                    Status = "success",
                    Message = "Logged in.",
                    Account = new Account
                    {
                        ApiKey = key,
                        Email = credentials.Email,
                        IsLoggedIn = true,
                        CodesRequestedToday = codesRequestedToday(credentials.Email),
                        AccountType = "standard",
                        Links = links("logout", baseUrl + "account/logout?apikey=" + key)
                    }
                };
            }
        }

        private Login logout(string apiKey)
        {
            lock (accountLock)
            {
                string email;
                if (apiKey == null || !apiKeys.TryGetValue(apiKey, out email))
                {
                    return new Login { Status = "failure", Message = "The API key is unknown or already logged out." };
                }
                apiKeys.Remove(apiKey);
                return new Login { Status = "success", Message = "Logged out.", Account = new Account { Email = email, IsLoggedIn = false, CodesRequestedToday = codesRequestedToday(email) } };
            }
        }

        /// <summary>
        /// Counts codes handed to the account of the key; false when the key is not logged in.
        /// </summary>
        private bool countCodes(string apiKey, int count)
        {
            lock (accountLock)
            {
                string email;
                if (apiKey == null || !apiKeys.TryGetValue(apiKey, out email))
                {
                    return false;
                }
                codesToday[email] = codesRequestedToday(email) + count;
                return true;
            }
        }

        private int codesRequestedToday(string email)
        {
            if (countingDay != DateTime.Today)
            {
                codesToday.Clear();
                countingDay = DateTime.Today;
            }
            int count;
            return codesToday.TryGetValue(email, out count) ? count : 0;
        }

        private static CodeEntry code(ModelData set, KeyValuePair<string, string> function, string baseUrl)
        {
            return new CodeEntry
            {
                Status = "success",
                SetID = set.ID,
                Function = function.Key,
                Code1 = sendirFromPronto(function.Value),
                HexCode1 = function.Value,
                Links = links("self", baseUrl + "codesets/" + toPathToken(set.ID) + "/functions/" + toPathToken(function.Key) + "/codes")
            };
        }

        /// <summary>
        /// A learned Pronto code (0000, carrier word, once pairs, repeat pairs, durations) as a
        /// Global Caché sendir command for module 1, connector 1: the carrier in Hz, one repeat,
        /// the offset at which repeats start, and the same durations in carrier cycles.
        /// </summary>
        private static string sendirFromPronto(string pronto)
        {
            string[] words = pronto.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int[] w = new int[words.Length];
            for (int i = 0; i < words.Length; i++)
            {
                w[i] = Convert.ToInt32(words[i], 16);
            }
            if (w.Length < 4 || w[0] != 0 || w[1] == 0 || w.Length != 4 + 2 * (w[2] + w[3]))
            {
                throw new InvalidDataException("Not a learned Pronto code: " + pronto);
            }

            StringBuilder sendir = new StringBuilder("sendir,1:1,1,");
            sendir.Append((int)Math.Round(1000000 / (w[1] * 0.241246))).Append(",1,").Append(w[2] > 0 ? 2 * w[2] + 1 : 1);
            for (int i = 4; i < w.Length; i++)
            {
                sendir.Append(',').Append(w[i]);
            }
            return sendir.ToString();
        }

        /// <summary>
        /// The program's letter tokens for characters that cannot stand in a path segment.
        /// </summary>
        private static readonly string[,] pathTokens =
        {
            { "&", "xampx" }, { "/", "xfslx" }, { ">", "xgtx" }, { "<", "xltx" },
            { ":", "xcolx" }, { "?", "xquex" }, { "%", "xmodx" }, { "+", "xaddx" }
        };

        private static string toPathToken(string text)
        {
            for (int i = 0; i < pathTokens.GetLength(0); i++)
            {
                text = text.Replace(pathTokens[i, 0], pathTokens[i, 1]);
            }
            return Uri.EscapeDataString(text);
        }

        private static string fromPathToken(string text)
        {
            for (int i = 0; i < pathTokens.GetLength(0); i++)
            {
                text = text.Replace(pathTokens[i, 1], pathTokens[i, 0]);
            }
            return text;
        }

        private static bool same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static List<Link> links(string rel, string href)
        {
            return new List<Link> { new Link { Rel = rel, Href = href } };
        }

        private static HttpResponse notFound()
        {
            return HttpResponse.Text(404, "Not found.");
        }

        private static HttpResponse json<T>(T value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(T)).WriteObject(stream, value);
                return HttpResponse.Bytes("application/json; charset=utf-8", stream.ToArray());
            }
        }

        internal class ModelData
        {
            public string ID, Brand, Type, Name, Notes;
            public List<KeyValuePair<string, string>> Functions = new List<KeyValuePair<string, string>>();
        }

        [DataContract]
        internal class LoginRequest
        {
            [DataMember] public string Email { get; set; }
            [DataMember] public string Password { get; set; }
        }

        [DataContract]
        internal class Login
        {
            [DataMember(EmitDefaultValue = false)] public string Status { get; set; }
            [DataMember(EmitDefaultValue = false)] public string Message { get; set; }
            [DataMember(EmitDefaultValue = false)] public Account Account { get; set; }
        }

        [DataContract]
        internal class Account
        {
            [DataMember(EmitDefaultValue = false)] public string ApiKey { get; set; }
            [DataMember(EmitDefaultValue = false)] public string Email { get; set; }
            [DataMember] public bool IsLoggedIn { get; set; }
            [DataMember] public int CodesRequestedToday { get; set; }
            [DataMember(EmitDefaultValue = false)] public string AccountType { get; set; }
            [DataMember(EmitDefaultValue = false)] public List<Link> Links { get; set; }
        }

        [DataContract]
        internal class Brand
        {
            [DataMember] public string Name { get; set; }
            [DataMember] public List<Link> Links { get; set; }
        }

        [DataContract]
        internal class TypeEntry
        {
            [DataMember] public string Brand { get; set; }
            [DataMember] public string Type { get; set; }
            [DataMember] public List<Link> Links { get; set; }
        }

        [DataContract]
        internal class Model
        {
            [DataMember] public string ID { get; set; }
            [DataMember] public string Brand { get; set; }
            [DataMember] public string Type { get; set; }
            [DataMember] public string Name { get; set; }
            [DataMember] public string Notes { get; set; }
            [DataMember] public List<Link> Links { get; set; }
        }

        [DataContract]
        internal class FunctionEntry
        {
            [DataMember] public string SetID { get; set; }
            [DataMember] public string Function { get; set; }
        }

        [DataContract]
        internal class CodeEntry
        {
            [DataMember(EmitDefaultValue = false)] public string Status { get; set; }
            [DataMember(EmitDefaultValue = false)] public string Message { get; set; }
            [DataMember] public int Code { get; set; }
            [DataMember(EmitDefaultValue = false)] public string SetID { get; set; }
            [DataMember(EmitDefaultValue = false)] public string Function { get; set; }
            [DataMember(EmitDefaultValue = false)] public string Code1 { get; set; }
            [DataMember(EmitDefaultValue = false)] public string HexCode1 { get; set; }
            [DataMember(EmitDefaultValue = false)] public List<Link> Links { get; set; }
        }

        [DataContract]
        internal class Link
        {
            [DataMember] public string Rel { get; set; }
            [DataMember] public string Href { get; set; }
        }
    }
}
