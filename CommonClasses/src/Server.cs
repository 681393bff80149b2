/*
 * Wraps the add-in's REST traffic with a remote service: choosing the base address for an
 * environment, logging in for a bearer token, and sending authorized requests for projects,
 * assemblies and toolboxes. Every network call goes through Request, which builds a RestSharp
 * client with the system proxy, adds parameters, optional add-in identification and file parts,
 * and returns the raw response for the caller to check. Most methods read
 * bearerToken.access_token, so Login or LoginWithKey must succeed first; the read methods check
 * IsLoggedIn. SetAddinType should come before logging in, since it sets the username suffix and
 * the add-in info attached to requests. Changing the server type drops the token.
 */
using CommonClasses.InterApp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace CommonClasses
{
    public class Server
    {
        /// <summary>
        /// String constants, not an enum, identifying the calling add-in; one is stored in
        /// sourceType by SetAddinType and compared in GetLoginAppendString.
        /// </summary>
        public class SourceTypeEnum
        {
            public static string SOLIDWORKS_ADDIN = "solidworks_addin";
            public static string SOLIDEDGE_ADDIN = "solidedge_addin";
            public static string INVENTOR_ADDIN = "inventor_addin";
        }
        /// <summary>
        /// Picks the base address in GetServerAddress; PRODUCTION has no case of its own there and
        /// takes the default branch.
        /// </summary>
        public enum ServerTypeEnum
        {
            LOCAL,
            DEVELOPMENT,
            BETA,
            PRODUCTION,
            US
        }
        /// <summary>
        /// Null means logged out. Login and LoginWithKey set it, and it is cleared by SetServerType
        /// on a change, by a successful Logout, and by the first-time-user path.
        /// </summary>
        private APIClasses.cBearerToken bearerToken;
        /// <summary>
        /// Starts as an empty object, so GetUserInfo returns non-null before any login; the
        /// first-time-user path sets it to null.
        /// </summary>
        APIClasses.cUserInfo userInfo = new APIClasses.cUserInfo();
        /// <summary>
        /// True only after LoginWithKey finds a subscription; both login methods reset it to false
        /// first.
        /// </summary>
        private bool loggedInWithKey;
        /// <summary>
        /// Not initialised, so it holds the enum's first member, LOCAL, until SetServerType is
        /// called with another value.
        /// </summary>
        ServerTypeEnum serverType;
        /// <summary>
        /// Both stay empty until SetAddinType; while either is empty, AddAddinInfo adds nothing and
        /// GetLoginAppendString returns the bare suffix.
        /// </summary>
        string sourceType = "";
        string sourceVersion = "";

        /// <summary>
        /// Both settings are static on ServicePointManager, so they apply to every connection in
        /// the process, not only this instance; TLS 1.2 is the only protocol allowed from then on.
        /// </summary>
        public Server()
        {
            System.Net.ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }
        /// <summary>
        /// Returns the field as it stands: the initial empty object, the last logged-in user, or
        /// null after a first-time-user login.
        /// </summary>
        public APIClasses.cUserInfo GetUserInfo()
        {
            return userInfo;
        }
        /// <summary>
        /// The version is stored even when empty, and an empty version stops AddAddinInfo from
        /// sending either value.
        /// </summary>
        public void SetAddinType(CadSystem cadSystem, string addinVersion)
        {
            switch (cadSystem)
            {
                case CadSystem.Inventor:
                    sourceType = SourceTypeEnum.INVENTOR_ADDIN;
                    break;
                case CadSystem.SolidEdge:
                    sourceType = SourceTypeEnum.SOLIDEDGE_ADDIN;
                    break;
                case CadSystem.SolidWorks:
                    sourceType = SourceTypeEnum.SOLIDWORKS_ADDIN;
                    break;
            }
            sourceVersion = addinVersion;
        }
        /// <summary>
        /// The token is dropped only on a real change, so a token from one address is never sent to
        /// another, while re-selecting the current type keeps the session.
        /// </summary>
        public void SetServerType(ServerTypeEnum type)
        {
            if (serverType != type)
            {
                serverType = type;
                bearerToken = null;
            }
        }
        /// <summary>
        /// Example: BETA returns the beta address; PRODUCTION, like any value without a case, falls
        /// to the default address.
        /// </summary>
        public string GetServerAddress()
        {
            switch (serverType)
            {
                case ServerTypeEnum.LOCAL:
                    return "http://localhost:8080";
                case ServerTypeEnum.DEVELOPMENT:
                    return "https://api.dev.vendor.example";
                case ServerTypeEnum.BETA:
                    return "https://betaapi.vendor.example";
                case ServerTypeEnum.US:
                    return "https://usapi.vendor.example";
                default:
                    return "https://api.vendor.example";
            }
        }
        /// <summary>
        /// The APICalls value is passed as the client's base address with an empty resource path
        /// and no token, so this works without login and ignores GetServerAddress. The body is
        /// returned whatever the status code; "" comes back only for a null response.
        /// </summary>
        public string GetSolidWorksVersion()
        {
            var response = Request(APICalls.GetSolidWorksVersion, "", Method.GET, "");
            if (response != null)
            {
                return response.Content;
            }
            return "";
        }
        /// <summary>
        /// Same pattern as GetSolidWorksVersion, for the Inventor endpoint.
        /// </summary>
        public string GetInventorVersion()
        {
            var response = Request(APICalls.GetInventorVersion, "", Method.GET, "");
            if (response != null)
            {
                return response.Content;
            }
            return "";
        }
        /// <summary>
        /// Same pattern as GetSolidWorksVersion, for the Solid Edge endpoint.
        /// </summary>
        public string GetSolidEdgeVersion()
        {
            var response = Request(APICalls.GetSolidEdgeVersion, "", Method.GET, "");
            if (response != null)
            {
                return response.Content;
            }
            return "";
        }

        /// <summary>
        /// Both values are needed or nothing is added. The content-type branch mirrors the one
        /// Request uses for the caller's parameters, so add-in info is added the same way as the
        /// other parameters.
        /// </summary>
        public void AddAddinInfo(RestRequest request, string contentType)
        {
            if (sourceType == "" || sourceVersion == "")
            {
                return;
            }
            if (contentType == "application/x-www-form-urlencoded")
            {
                request.AddParameter("sourceType", sourceType, ParameterType.GetOrPost);
                request.AddParameter("sourceVersion", sourceVersion, ParameterType.GetOrPost);
            }
            else
            {
                request.AddParameter("sourceType", sourceType);
                request.AddParameter("sourceVersion", sourceVersion);
            }
        }
        /// <summary>
        /// The bearerToken parameter shadows the field of the same name, and only the argument is
        /// used here. Callers pass an empty token for login requests. RestSharp's Execute returns
        /// non-OK statuses rather than throwing, so every caller checks StatusCode itself.
        /// </summary>
        public IRestResponse Request(string serverAddress, string api, RestSharp.Method method, string bearerToken, string contentType = "",
            Dictionary<string, object> parameters = null, Dictionary<string, byte[]> files = null, bool addAddinInfo = false)
        {
            // Uses the system default proxy with the current user's Windows credentials, so
            // requests can pass an authenticating proxy.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            proxy.Credentials = CredentialCache.DefaultCredentials;
            var client = new RestClient(serverAddress);
            client.Proxy = proxy;
            var request = new RestRequest(api, method);
            if (parameters != null)
            {
                foreach (var kvp in parameters)
                {
                    // For form-urlencoded content, parameters are added explicitly as GetOrPost,
                    // so a GET puts them in the query string and a POST in the body.
                    if (contentType == "application/x-www-form-urlencoded")
                    {
                        request.AddParameter(kvp.Key, kvp.Value, ParameterType.GetOrPost);
                    }
                    else
                    {
                        request.AddParameter(kvp.Key, kvp.Value);
                    }
                }
            }
            if (addAddinInfo)
            {
                AddAddinInfo(request, contentType);
            }
            // An empty string means no Authorization header is added at all.
            if (bearerToken != "")
            {
                client.AddDefaultHeader("Authorization", "Bearer " + bearerToken);
            }
            if (files != null)
            {
                // Every file goes under the same form field "file", with the dictionary key as its
                // file name and an x-gzip content type whatever the bytes are.
                request.AddHeader("Content-Type", "multipart/form-data");
                foreach (var f in files)
                {
                    request.AddFileBytes("file", f.Value, f.Key, "application/x-gzip");
                }
            }
            var response = client.Execute(request);
            return response;
        }
        /// <summary>
        /// newFileName only renames the uploaded part; the bytes always come from fileName.
        /// Example: fileName "C:\d\m.gz" with newFileName "" is sent as "m.gz". projectId wins over
        /// toolboxId, and setStatus matters only with a projectId; with neither id, only the file
        /// is sent. Returns true only for HTTP 200.
        /// </summary>
        public bool Upload(string projectId, string toolboxId, string fileName, bool setStatus, string  newFileName = "")
        {
            Dictionary<string, object> parameters = null;
            Dictionary<string, byte[]> files = null;
            if(newFileName == "")
            {
                files = new Dictionary<string, byte[]>
                {
                    { 
                        Path.GetFileName(fileName),
                        File.ReadAllBytes(fileName) 
                    }
                };
            } else
            {
                files = new Dictionary<string, byte[]>
                {
                    {
                        newFileName,
                        File.ReadAllBytes(fileName)
                    }
                };
            }
           
            if (!String.IsNullOrEmpty(projectId))
            {
                parameters = new Dictionary<string, object>
                {
                    { "projectId", projectId }
                };
                if (setStatus)
                {
                    parameters.Add("projectStatus", "unpublished");
                }
            }
            else if(!String.IsNullOrEmpty(toolboxId))
            {
                parameters = new Dictionary<string, object>
                {
                    { "toolboxId", toolboxId }
                };
            }
            // Needs a prior login, since the token is read here without an IsLoggedIn check.
            var response = Request(GetServerAddress(), APICalls.Upload, RestSharp.Method.POST, bearerToken.access_token, "", parameters, files, true);
            return (response.StatusCode == HttpStatusCode.OK);
        }

        /// <summary>
        /// Returns null when not logged in or on any non-OK status; for this GET the three values
        /// become query parameters.
        /// </summary>
        public cRootPartOrAssembly GetLatestAssembly(string id, string projectId, bool lightWeight)
        {
            var parameters = new Dictionary<string, object>
                {
                    { "id", id },
                    { "projectId", projectId },
                    { "lightWeight", lightWeight }
                };
            if (IsLoggedIn())
            {
                var response = Request(GetServerAddress(), APICalls.GetLatestAssembly, RestSharp.Method.GET, bearerToken.access_token, "", parameters);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<cRootPartOrAssembly>(response.Content);
                }
            }
            return null;
        }
        /// <summary>
        /// Always asks for the lightweight form; null is returned when not logged in or on failure.
        /// </summary>
        public List<APIClasses.cProject> GetProjectsByCadId(string cadId)
        {
            var parameters = new Dictionary<string, object>
                {
                    { "cadId", cadId },
                    { "lightWeight", true }
                };
            if (IsLoggedIn())
            {
                var response = Request(GetServerAddress(), APICalls.GetProjectsByCadId, RestSharp.Method.GET, bearerToken.access_token, "", parameters);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<List<APIClasses.cProject>>(response.Content);
                }
            }
            return null;
        }
        /// <summary>
        /// When lightWeight is false, no parameter is sent at all rather than lightWeight=false, so
        /// the server's default applies.
        /// </summary>
        public List<APIClasses.cProject> GetProjects(bool lightWeight = true)
        {
            Dictionary<string, object> parameters = null;
            if(lightWeight)
            {
                parameters = new Dictionary<string, object>
                {
                    { "lightWeight", lightWeight }
                };
            }
            if (IsLoggedIn())
            {                
                var response = Request(GetServerAddress(), APICalls.GetProjects, RestSharp.Method.GET, bearerToken.access_token, "", parameters);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                   var projects = JsonConvert.DeserializeObject<List<APIClasses.cProject>>(response.Content);
                    if(projects != null)
                    {
                        // Projects whose type is "tutorial" are left out; a null deserialization
                        // result is returned as null.
                        projects = projects.FindAll(proj => proj.type != "tutorial");
                    }
                    return projects;
                }
            }
            return null;
        }
        /// <summary>
        /// Sends no parameters, only the bearer token.
        /// </summary>
        public List<APIClasses.cToolboxSet> GetToolboxes()
        {           
            if (IsLoggedIn())
            {
                var response = Request(GetServerAddress(), APICalls.GetToolboxes, RestSharp.Method.GET, bearerToken.access_token);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<List<APIClasses.cToolboxSet>>(response.Content);
                }
            }
            return null;
        }
        public List<cPartOrAssembly> GetAssembliesFromProject(APIClasses.cProject project)
        {
            List<cPartOrAssembly> assemblies = new List<cPartOrAssembly>();
            return assemblies;
        }
        public cPartOrAssembly GetAssembly(string assemblyId, string cadId)
        {
            var assembly = new cPartOrAssembly();
            return assembly;
        }
        /// <summary>
        /// Checked locally through the token's hasExpired; the server is not contacted.
        /// </summary>
        public bool IsLoggedIn()
        {            
            return (bearerToken != null && (!bearerToken.hasExpired()));
        }
        /// <summary>
        /// Also requires that the current token came from LoginWithKey.
        /// </summary>
        public bool IsLoggedInWithKey()
        {
            return (bearerToken != null && (!bearerToken.hasExpired()) && loggedInWithKey);
        }
        /// <summary>
        /// New projects start with status "processing". The response body is the project itself,
        /// unlike AddToolbox, which unwraps a return object. Returns null on failure.
        /// </summary>
        public APIClasses.cProject AddProject(string name, string description)
        {
            APIClasses.cProject project = null;
            var parameters = new Dictionary<string, object>
                {
                    { "name", name },
                    { "description", description },
                    { "status", "processing" }
                };
            var response = Request(GetServerAddress(), APICalls.AddProject, RestSharp.Method.POST, bearerToken.access_token, "", parameters, null, true);
            if (response != null && response.StatusCode == HttpStatusCode.OK)
            {
                project = JsonConvert.DeserializeObject<APIClasses.cProject>(response.Content);
            }
            return project;
        }
        /// <summary>
        /// The body is a return object whose object field holds JSON text, so it is deserialized
        /// twice to reach the toolbox set.
        /// </summary>
        public APIClasses.cToolboxSet AddToolbox(string name)
        {
            APIClasses.cToolboxSet toolboxSet = null;
            var parameters = new Dictionary<string, object>
                {
                    { "name", name },
                };
            var response = Request(GetServerAddress(), APICalls.AddToolbox, RestSharp.Method.POST, bearerToken.access_token, "", parameters, null, true);
            if (response != null && response.StatusCode == HttpStatusCode.OK)
            {
                var json = JsonConvert.DeserializeObject<APIClasses.cReturnObject>(response.Content);
                toolboxSet = JsonConvert.DeserializeObject<APIClasses.cToolboxSet>(json.@object);
            }
            return toolboxSet;
        }
        /// <summary>
        /// The returned item is the one built locally from name and toolboxSetId, whatever the
        /// server answers.
        /// </summary>
        public APIClasses.cToolboxItem AddToolboxToToolboxSet(string name, string toolboxSetId)
        {
            var toolboxItem = new APIClasses.cToolboxItem(name, toolboxSetId) ;
            var parameters = new Dictionary<string, object>
                {
                    { "name", toolboxItem.name },
                    { "id", toolboxItem.id },
                    { "category", toolboxItem.category },
                    { "type", toolboxItem.type },
                    { "src", toolboxItem.src },
                    { "toolbox_set_id", toolboxItem.toolbox_set_id }
                };
            var response = Request(GetServerAddress(), APICalls.AddToolboxToToolboxSet, RestSharp.Method.POST, bearerToken.access_token, "", parameters, null, true);
            if (response != null && response.StatusCode == HttpStatusCode.OK)
            {
                var json = JsonConvert.DeserializeObject<APIClasses.cReturnObject>(response.Content);
                var toolboxSet = JsonConvert.DeserializeObject<APIClasses.cToolboxSet>(json.@object);
            }
            return toolboxItem;
        }

        /// <summary>
        /// The token goes both as the Authorization header and as a parameter. It is cleared only
        /// on HTTP 200; otherwise IsLoggedIn stays true. userInfo is not reset, but
        /// IsLoggedInWithKey becomes false once the token is null.
        /// </summary>
        public void Logout()
        {
            if (IsLoggedIn())
            {
                var parameters = new Dictionary<string, object>
                {
                    { "bearerToken", bearerToken.access_token }
                };
                var response = Request(GetServerAddress(), APICalls.RemoveToken, RestSharp.Method.POST, bearerToken.access_token, "", parameters, null, false);
                if (response != null && response.StatusCode == HttpStatusCode.OK)
                {
                    bearerToken = null;
                }
            }
        }
        public string GetLoginAppendString()
        {
            if(sourceType == SourceTypeEnum.INVENTOR_ADDIN)
            {
                return "@@@ai";
            }
            else if (sourceType == SourceTypeEnum.SOLIDWORKS_ADDIN)
            {
                return "@@@sw";
            }
            else if (sourceType == SourceTypeEnum.SOLIDEDGE_ADDIN)
            {
                return "@@@se";
            }
            return "@@@";
        }
        /// <summary>
        /// The key is sent as the password under the fixed username "key" plus the add-in suffix.
        /// userInfo keeps its previous value if either request fails; a failed token request
        /// returns null.
        /// </summary>
        public APIClasses.cUserInfo LoginWithKey(string key)
        {
            // Reset first so a failed or first-time login never leaves the key flag from an
            // earlier session.
            loggedInWithKey = false;
            var parameters = new Dictionary<string, object>
                {
                    { "username", "key" + GetLoginAppendString() },
                    { "password", key },
                    { "grant_type", "password" },
                    { "client_id", "null" },
                    { "client_secret", "null" }
                };
            var response = Request(GetServerAddress(), APICalls.LoginWithKey, RestSharp.Method.POST, "", "", parameters);
            if (response != null && response.StatusCode == HttpStatusCode.OK)
            {
                bearerToken = JsonConvert.DeserializeObject<APIClasses.cBearerToken>(response.Content);
                // The user-info request uses the token just received; if it is not OK, the token
                // stays set and the previous userInfo is returned.
                response = Request(GetServerAddress(), APICalls.GetUserInfo, RestSharp.Method.GET, bearerToken.access_token);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var json = JsonConvert.DeserializeObject<APIClasses.cReturnObject>(response.Content);
                    dynamic jsonObject = JObject.Parse(json.@object);
                    userInfo = APIClasses.cUserInfo.fromObject(jsonObject);
                    // A missing subscription is treated as a first-time user: the user may open
                    // the site's login page, then both token and userInfo are cleared and null is
                    // returned.
                    if ((userInfo == null) || (userInfo.subscription == null))
                    {
                        if (MessageBox.Show("This is a first time user. Click OK to log in to the website at https://www.vendor.example/login.html and then try again.", "First Time User", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            WebClient.GotoUrl(serverType, "login.html");
                        }
                        userInfo = null;
                        bearerToken = null;
                    } else
                    {
                        // The key is stored as the login value, and only this path marks the
                        // session as key-based.
                        userInfo.login = key;
                        loggedInWithKey = true;
                    }
                }
            }
            else
            {
                return null;
            }
            return userInfo;
        }
        /// <summary>
        /// Sends a password grant with the add-in suffix on the username and the literal string
        /// "null" as client id and secret. Returns null when the token request fails or on the
        /// first-time-user path.
        /// </summary>
        public APIClasses.cUserInfo Login(string userName, string password)
        {
            loggedInWithKey = false;
            var parameters = new Dictionary<string, object>
                {
                    { "username", userName + GetLoginAppendString() },
                    { "password", password },
                    { "grant_type", "password" },
                    { "client_id", "null" },
                    { "client_secret", "null" }
                };
            var response = Request(GetServerAddress(), APICalls.Login, RestSharp.Method.POST, "", "",  parameters);
            if (response != null && response.StatusCode == HttpStatusCode.OK)
            {
                bearerToken = JsonConvert.DeserializeObject<APIClasses.cBearerToken>(response.Content);
                // A second request with the new token fetches the user's details; if it is not OK,
                // the token stays set and the previous userInfo is returned.
                response = Request(GetServerAddress(), APICalls.GetUserInfo, RestSharp.Method.GET, bearerToken.access_token);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var json = JsonConvert.DeserializeObject<APIClasses.cReturnObject>(response.Content);
                    dynamic jsonObject = JObject.Parse(json.@object);
                    userInfo = APIClasses.cUserInfo.fromObject(jsonObject);
                    // Same first-time-user handling as LoginWithKey: a prompt to visit the login
                    // page, then token and userInfo are cleared.
                    if ((userInfo == null) || (userInfo.subscription == null))
                    {
                        if (MessageBox.Show("This is a first time user. Click OK to log in to the website at https://www.vendor.example/login.html and then try again.", "First Time User", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            WebClient.GotoUrl(serverType, "login.html");
                        }
                        userInfo = null;
                        bearerToken = null;
                    } else
                    {
                        // The plain userName, without the suffix, and the password are kept on the
                        // returned user info.
                        userInfo.login = userName;
                        userInfo.password = password;
                    }
                }
            }
            else
            {
                return null;
            }
            return userInfo;
        }
    }
}
