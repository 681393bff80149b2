using Jalvotia.CommonClasses.APIClasses;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Jalvotia.CommonClasses
{
    /// <summary>
    /// Interface to the Jalvotia api
    /// </summary>
    public class Server
    {
        /// <summary>
        /// Source type string values
        /// </summary>
        public class SourceTypeEnum
        {
            /// <summary>
            /// SOLIDWORKS
            /// </summary>
            public static string SOLIDWORKS_ADDIN = "solidworks_addin";

            /// <summary>
            /// SOLIDEDGE 
            /// </summary>
            public static string SOLIDEDGE_ADDIN = "solidedge_addin";

            /// <summary>
            /// INVENTOR 
            /// </summary>
            public static string INVENTOR_ADDIN = "inventor_addin";
        }

        /// <summary>
        /// Server types
        /// </summary>
        public enum ServerTypeEnum
        {
            /// <summary>
            /// The local
            /// </summary>
            LOCAL = 0,

            /// <summary>
            /// The development
            /// </summary>
            DEVELOPMENT = 1,

            /// <summary>
            /// The beta
            /// </summary>
            BETA = 2,

            /// <summary>
            /// The production
            /// </summary>
            PRODUCTION = 3,

            /// <summary>
            /// The us
            /// </summary>
            US = 4,

            /// <summary>
            /// The stage
            /// </summary>
            STAGE = 5,

            /// <summary>
            /// Other regions
            /// </summary>
            OTHER_REGION = 6,
        };

        private cBearerToken bearerToken;
        private bool loggedInWithKey;
        private string sourceType = "";
        private string sourceVersion = "";

        private ServerTypeEnum serverType;
        private ServerTypeEnum previousServerType;
        private string serverAddress = "";
        private cUserInfo userInfo = new cUserInfo();

        /// <summary>
        /// Default constructor
        /// </summary>
        public Server()
        {
            //Needed for OPTIONS pre-flight request
            System.Net.ServicePointManager.Expect100Continue = true;
            // Set process-wide, which forces TLS 1.2 for every ServicePointManager-based
            // connection in the host application, not only this client.
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Gets the user information.
        /// </summary>
        /// <returns>The user information</returns>
        public cUserInfo GetUserInfo()
        {
            return userInfo;
        }

        /// <summary>
        /// Sets the type of the addin.
        /// </summary>
        /// <param name="cadSystem">The cad system</param>
        /// <param name="addinVersion">The addin version</param>
        public void SetAddinType(CadSystem cadSystem, string addinVersion)
        {
            // Leaves the previous sourceType unchanged for any CadSystem value not listed.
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
        /// Reverts ServerTypeEnum.OTHER_REGION after a failed login due to wrong region 
        /// </summary>
        public void ResetServerType()
        {
            // Only a region redirect is undone. An explicit choice such as BETA is left as it is.
            if (serverType == ServerTypeEnum.OTHER_REGION)
            {
                serverType = previousServerType;
            }
        }

        /// <summary>
        /// Sets Type of the of server.
        /// </summary>
        /// <param name="type">Server Type.</param>
        /// <param name="address">Server URL, when <paramref name="type"/> is ServerTypeEnum.OTHER_REGION</param>
        public void SetServerType(ServerTypeEnum type, string address = "")
        {
            // The token is cleared only when the type actually changes, since a token from one
            // server is not sent to another. Setting the same type again keeps the session.
            if (serverType != type)
            {
                // Only one level of history is kept. Two changes in a row lose the first server
                // type.
                previousServerType = serverType;
                serverType = type;
                bearerToken = null;
            }
            // The address is stored only for OTHER_REGION. For other types GetServerAddress
            // ignores it, and any earlier value stays in serverAddress.
            if (type == ServerTypeEnum.OTHER_REGION)
            {
                serverAddress = address;
            }
        }

        /// <summary>
        /// Gets the server address.
        /// </summary>
        /// <returns>The server address</returns>
        public string GetServerAddress()
        {
            // PRODUCTION, STAGE and any unlisted value all map to the default production address.
            switch (serverType)
            {
                case ServerTypeEnum.LOCAL:
                    return "http://localhost:8080";
                case ServerTypeEnum.DEVELOPMENT:
                    return "https://devapi.service.example";
                case ServerTypeEnum.BETA:
                    return "https://betaapi.service.example";
                case ServerTypeEnum.US:
                    return "https://usapi.service.example";
                case ServerTypeEnum.OTHER_REGION:
                    return serverAddress;
                default:
                    return "https://api.service.example";
            }
        }

        /// <summary>
        /// Gets the solid works version.
        /// </summary>
        /// <returns>The solidworks version</returns>
        public string GetSolidWorksVersion()
        {
            IRestResponse response = Request(APICalls.GetSolidWorksVersion, "", RestSharp.Method.GET, "", "");
            if (response != null)
            {
                return response.Content;
            }
            return "";
        }

        /// <summary>
        /// Gets the inventor version.
        /// </summary>
        /// <returns>The Inventor version</returns>
        public string GetInventorVersion()
        {
            IRestResponse response = Request(APICalls.GetInventorVersion, "", RestSharp.Method.GET, "", "");
            if (response != null)
            {
                return response.Content;
            }
            return "";
        }

        /// <summary>
        /// Gets the solidedge version.
        /// </summary>
        /// <returns>The SolidEdge version</returns>
        public string GetSolidEdgeVersion()
        {
            IRestResponse response = Request(APICalls.GetSolidEdgeVersion, "", RestSharp.Method.GET, "", "");
            if (response != null)
            {
                return response.Content;
            }
            return "";
        }

        /// <summary>
        /// Adds the addin information to the request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="contentType">Content type</param>
        public void AddAddinInfo(RestRequest request, string contentType)
        {
            // Both values must be set, normally through SetAddinType. Otherwise nothing is added,
            // so a request is never sent with only one of the pair.
            if (sourceType == "" || sourceVersion == "")
            {
                return;
            }
            // Form-encoded requests put these values in the query string, matching how Request
            // places the other parameters for this content type.
            if (contentType == "application/x-www-form-urlencoded")
            {
                request.AddParameter("sourceType", sourceType, RestSharp.ParameterType.QueryString);
                request.AddParameter("sourceVersion", sourceVersion, RestSharp.ParameterType.QueryString);
            }
            else
            {
                request.AddParameter("sourceType", sourceType);
                request.AddParameter("sourceVersion", sourceVersion);
            }
        }

        /// <summary>
        /// Requests the specified api.
        /// </summary>
        /// <param name="serverAddress"> Server Address </param>
        /// <param name="api">The API</param>
        /// <param name="method">The method</param>
        /// <param name="bearerToken">The bearer token</param>
        /// <param name="contentType">Content type</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="files">The files.</param>
        /// <param name="addAddinInfo">Add additional addin information to the request</param>
        /// <returns></returns>
        public IRestResponse Request(string serverAddress, string api, RestSharp.Method method, string bearerToken, string contentType = "", Dictionary<string, object> parameters = null, Dictionary<string, byte[]> files = null, bool addAddinInfo = false)
        {
            // Uses the system proxy with the Windows user's credentials, so requests work behind
            // an authenticating corporate proxy.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            proxy.Credentials = CredentialCache.DefaultCredentials;
            // A new client is created for each call, so the Authorization header added below
            // applies to this request only.
            RestClient rest = new RestClient(serverAddress);
            rest.Proxy = proxy;

            RestRequest request = new RestRequest(api, method);
            if(parameters != null)
                foreach (KeyValuePair<string,object> entry in parameters)
                {
                    if (contentType == "application/x-www-form-urlencoded")
                    {
                        request.AddParameter(entry.Key, entry.Value, RestSharp.ParameterType.QueryString);
                    }
                    else
                    {
                        request.AddParameter(entry.Key, entry.Value);
                    }
                }

            if (addAddinInfo)
            {
                AddAddinInfo(request, contentType);
            }
            // An empty token means an anonymous call, as used by the login and IsActive requests.
            if (bearerToken != "")
            {
                rest.AddDefaultHeader("Authorization", "Bearer " + bearerToken);
            }
            if (files != null)
            {
                // Every entry is sent under the same form field "file", and each is labelled gzip
                // whatever its real contents. The dictionary key becomes the uploaded file name.
                request.AddHeader("Content-Type", "multipart/form-data");
                foreach (KeyValuePair<string, byte[]> entry in files)
                {
                    request.AddFileBytes("file", entry.Value, entry.Key, "application/x-gzip");
                }
            }
            return rest.Execute(request);
        }

        /// <summary>
        /// Uploads the specified file name to the server.  Must be logged in to do this operation
        /// </summary>
        /// <param name="projectId">Project to upload to</param>
        /// <param name="toolboxId">ToolboxSet to upload to</param>
        /// <param name="fileName">Name of the file to upload</param>
        /// <param name="setStatus">True to mark the project as "unpublished".  In this state, the project will not be visible to any users other then the associate with the user's account</param>
        /// <param name="newFileName">Name to upload this file under.  Leave blank to use the locally stored <paramref name="fileName"/></param>
        /// <returns>True if the assembly is uploaded successfully</returns>
        public bool Upload(string projectId, string toolboxId, string fileName, bool setStatus, string newFileName = "")
        {
            Dictionary<string, object> parameters = null;
            Dictionary<string, byte[]> files = null;

            // The upload name is taken from the local path unless newFileName is given. For
            // example, "C:\\a\\b.gz" is uploaded as "b.gz".
            if (newFileName == "")
            {
                files = new Dictionary<string, byte[]> { { Path.GetFileName(fileName), File.ReadAllBytes(fileName) } };
            }
            else
            {
                files = new Dictionary<string, byte[]> { { newFileName, File.ReadAllBytes(fileName) } };
            }

            // projectId takes precedence. toolboxId is sent only when no project is given, and if
            // both are empty no target parameter is sent.
            if (!string.IsNullOrEmpty(projectId))
            {
                parameters = new Dictionary<string, object> { { "projectId", projectId } };
                if (setStatus)
                    parameters["projectStatus"] = "unpublished";
            }
            else if (!string.IsNullOrEmpty(toolboxId))
            {
                parameters = new Dictionary<string, object> { { "toolboxId", toolboxId } };
            }

            IRestResponse response = Request(GetServerAddress(), APICalls.Upload, RestSharp.Method.POST, bearerToken.access_token, "", parameters, files, true);
            // Only HTTP 200 counts as success. Other 2xx codes return false.
            return (response.StatusCode == HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets the latest version of an assembly by unqiue id.  Must be logged in to do this operation
        /// </summary>
        /// <returns><see cref="cRootPartOrAssembly"/> for the assembly.  Null if not found</returns>
        /// <param name="id">Assembly Id</param>
        /// <param name="projectId">Project Id</param>
        /// <param name="lightWeight">Do not include all the components, only the root</param>
        public cRootPartOrAssembly GetLatestAssembly(string id, string projectId, bool lightWeight)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                { "id", id },
                { "projectId", projectId },
                { "lightWeight", lightWeight }
            };
            if (IsLoggedIn())
            {
                IRestResponse response = Request(GetServerAddress(), APICalls.GetLatestAssembly, RestSharp.Method.GET, bearerToken.access_token, "", parameters);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<cRootPartOrAssembly>(response.Content);
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the projects associated with the given CAD Id
        /// </summary>
        /// <param name="cadId">Cad Id to look up</param>
        /// <returns>Projects with the given cad Id</returns>
        public List<cProject> GetProjectsByCadId(string cadId)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                { "cadId", cadId },
                { "lightWeight", true }
            };
            if (IsLoggedIn())
            {
                IRestResponse response = Request(GetServerAddress(), APICalls.GetProjectsByCadId, RestSharp.Method.GET, bearerToken.access_token, "", parameters);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<List<cProject>>(response.Content);
                }
            }
            return null;
        }

        /// <summary>
        /// Gets a list of all projects for which the logged in user has permissions.  Must be logged in to do this operation.
        /// </summary>
        /// <param name="lightWeight">Do not include all the components, only the root</param>
        /// <returns>List of Projects that the user has access to. NULL if the user does not have access</returns>
        public List<cProject> GetProjects(bool lightWeight = true)
        {
            Dictionary<string, object> parameters = null;
            // When lightWeight is false the flag is left out rather than sent as false.
            if (lightWeight)
                parameters = new Dictionary<string, object>
                {
                    { "lightWeight", true }
                };

            if (IsLoggedIn())
            {
                IRestResponse response = Request(GetServerAddress(), APICalls.GetProjects, RestSharp.Method.GET, bearerToken.access_token, "", parameters);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    List<cProject> projects = JsonConvert.DeserializeObject<List<cProject>>(response.Content);
                    if (projects != null)
                        projects = projects.FindAll(proj => proj.type != "tutorial");
                    return projects;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets a list of all toolbox sets for which the logged in user has permissions.  Must be logged in to do this operation.
        /// </summary>
        /// <returns>List of toolbox sets that the user has access to. NULL if the user does not have access</returns>
        public List<cToolboxSet> GetToolboxes()
        {
            if (IsLoggedIn())
            {
                IRestResponse response = Request(GetServerAddress(), APICalls.GetToolboxes, RestSharp.Method.GET, bearerToken.access_token);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<List<cToolboxSet>>(response.Content);
                }
            }
            return null;
        }
        
        /// <summary>
        /// Gets the assemblies from project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns>List of assemblies</returns>
        public List<cPartOrAssembly> GetAssembliesFromProject(cProject project)
        {
            return new List<cPartOrAssembly>();
        }

        public cPartOrAssembly GetAssembly(string assemblyId, string cadId)
        {
            return new cPartOrAssembly();
        }
        
        /// <summary>
        /// Determines whether this instance is logged in.
        /// </summary>
        /// <returns>True if logged in, false otherwise</returns>
        public bool IsLoggedIn()
        {
            // A token counts only until it expires. There is no refresh, so an expired session
            // needs a new Login call.
            return (bearerToken != null && !bearerToken.hasExpired());
        }

        /// <summary>
        /// Determines whether this instance is logged in with key.
        /// </summary>
        /// <returns>True if logged in, false otherwise</returns>
        public bool IsLoggedInWithKey()
        {
            return (bearerToken != null && !bearerToken.hasExpired() && loggedInWithKey );
        }
        
        public cProject AddProject(string name, string description)
        {
            cProject project = null;
            Dictionary<string, object> parameters = new Dictionary<string, object> { { "name", name }, { "description", description }, { "status", "processing" } };
            // There is no IsLoggedIn check here, so a token must already exist. The project is
            // created with status "processing".
            IRestResponse response = Request(GetServerAddress(), APICalls.AddProject, RestSharp.Method.POST, bearerToken.access_token, "", parameters, null, true);
            if (response != null && response.StatusCode == HttpStatusCode.OK)
            {
                project = JsonConvert.DeserializeObject<cProject>(response.Content);
            }
            return project;
        }

        public cToolboxSet AddToolbox(string name)
        {
            cToolboxSet project = null;
            Dictionary<string, object> parameters = new Dictionary<string, object> { { "name", name } };
            IRestResponse response = Request(GetServerAddress(), APICalls.AddToolbox, RestSharp.Method.POST, bearerToken.access_token, "", parameters, null, true);
            if (response != null && response.StatusCode == HttpStatusCode.OK)
            {
                cReturnObject retObj = JsonConvert.DeserializeObject<cReturnObject>(response.Content);
                // The created toolbox set is returned as a JSON string in the wrapper's object
                // field, so it is deserialized twice.
                project = JsonConvert.DeserializeObject<cToolboxSet>(retObj.@object);
            }
            return project;
        }

        public cToolboxItem AddToolboxToToolboxSet(string name, string toolboxSetId)
        {
            // The item is built locally, and the returned object is the local one whether or not
            // the server accepts it.
            cToolboxItem tbItem = new cToolboxItem(name, toolboxSetId);
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                { "name", tbItem.name },
                { "id", tbItem.id },
                { "category", tbItem.category },
                { "type", tbItem.type },
                { "src", tbItem.src },
                { "toolbox_set_id", tbItem.toolbox_set_id }
            };
            IRestResponse response = Request(GetServerAddress(), APICalls.AddToolboxToToolboxSet, RestSharp.Method.POST, bearerToken.access_token, "", parameters, null, true);
            if (response != null && response.StatusCode == HttpStatusCode.OK)
            {
                cReturnObject retObj = JsonConvert.DeserializeObject<cReturnObject>(response.Content);
                cToolboxSet tbs = JsonConvert.DeserializeObject<cToolboxSet>(retObj.@object);
            }
            return tbItem;
        }




        /// <summary>
        /// Logouts the user.
        /// </summary>
        public void Logout()
        {
            if (IsLoggedIn())
            {
                Dictionary<string, object> properties = new Dictionary<string, object> { { "bearerToken", bearerToken.access_token } };
                IRestResponse rest = Request(GetServerAddress(), APICalls.RemoveToken, RestSharp.Method.POST, bearerToken.access_token, "", properties);
                if (rest != null && rest.StatusCode == HttpStatusCode.OK)
                {
                    // The local token is kept when the server does not confirm removal, so
                    // IsLoggedIn can still return true after Logout.
                    bearerToken = null;
                }
            }
            // Runs even when not logged in or when the token removal fails, so the next login
            // starts from the server chosen before any region redirect.
            ResetServerType();
        }
        /// <summary>
        /// Gets the login append string based on the current sourceType
        /// </summary>
        /// <returns>Text to append to the Username</returns>
        public string GetLoginAppendString()
        {
            if (sourceType == SourceTypeEnum.INVENTOR_ADDIN)
            {
                return "@@@ai";
            }else if (sourceType == SourceTypeEnum.SOLIDWORKS_ADDIN)
            {
                return "@@@sw";
            }else if (sourceType == SourceTypeEnum.SOLIDEDGE_ADDIN)
            {
                return "@@@se";
            }
            // Without a known add-in type the suffix is just "@@@". The suffix is added to the
            // user name for the token request only, not to the IsActive check.
            return "@@@";
        }

        /// <summary>
        /// Logins the user using a key
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>Null if login failed</returns>
        public cUserInfo LoginWithKey(string key)
        {
            loggedInWithKey = false;

            //First check if we are active since the correct server address might be set
            if (!IsActive("", "", key))
            {
                return null;
            }

            Dictionary<string, object> parameters = new Dictionary<string, object> {
                { "username", "key" + GetLoginAppendString() },
                { "password", key },
                { "grant_type", "password" },
                { "client_id", "null" },
                { "client_secret", "null" }
            }; ;
            IRestResponse token = Request(GetServerAddress(), APICalls.LoginWithKey, RestSharp.Method.POST, "", "", parameters);
            if (token != null && token.StatusCode == HttpStatusCode.OK)
            {
                // The token is stored before user info is fetched, so if that request fails the
                // instance stays logged in while userInfo keeps its previous value.
                bearerToken = JsonConvert.DeserializeObject<cBearerToken>(token.Content);
                IRestResponse rest = Request(GetServerAddress(), APICalls.GetUserInfo, RestSharp.Method.GET, bearerToken.access_token);
                if (rest.StatusCode == HttpStatusCode.OK)
                {
                    cReturnObject rObj = JsonConvert.DeserializeObject<cReturnObject>(rest.Content);
                    dynamic parsed = JObject.Parse(rObj.@object);
                    userInfo = cUserInfo.fromObject(parsed);
                    // A missing subscription is treated as a first-time account. The user is sent
                    // to the website, and both token and user info are cleared so the call returns
                    // null.
                    if (userInfo == null || userInfo.subscription == null)
                    {
                        if (MessageBox.Show("This is a first time user. Click OK to log in to the website at https://www.service.example/login.html and then try again.", "First Time User", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            WebClient.GotoUrl(serverType, "login.html");
                        }
                        userInfo = null;
                        bearerToken = null;
                    }
                    else
                    {
                        userInfo.login = key;
                        // Set only after a subscription is confirmed. It is reset at the start of
                        // each key login, so IsLoggedInWithKey reflects the last attempt.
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
        /// Determines whether the specified user is active.
        /// </summary>
        /// <param name="email">The email.</param>
        /// <param name="password">The password.</param>
        /// <param name="key">The key.</param>
        /// <returns>True if the user can login, false otherwise</returns>
        public bool IsActive(string email, string password, string key)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object> { { "email", email }, { "password", password }, { "key", key } };
            // Posted, so that the password travels in the body and not in the address.
            IRestResponse rest = Request(GetServerAddress(), APICalls.IsActive, RestSharp.Method.POST, "", "", parameters);
            if (rest != null && rest.StatusCode == HttpStatusCode.OK)
            {
                cReturnObject retObj = JsonConvert.DeserializeObject<cReturnObject>(rest.Content);
                AuthErrorEnum authError = retObj.GetAuthError();
                if (authError == AuthErrorEnum.OK)
                {
                    return true;
                }else if(authError == AuthErrorEnum.UserInDifferentRegion)
                {
                    string server = retObj.GetObjectPropertyAsString("address");
                    // The redirect is followed only while not already on OTHER_REGION, so the
                    // recursive call below can redirect at most once. A second
                    // UserInDifferentRegion answer from the region server falls through to return
                    // false without looping.
                    if(server != "" && serverType != ServerTypeEnum.OTHER_REGION && IsRegionAddressAcceptable(server))
                    {
                        // Switching to OTHER_REGION records the prior type in previousServerType
                        // and drops the bearer token, so ResetServerType can later return to the
                        // original server.
                        SetServerType(ServerTypeEnum.OTHER_REGION, server);
                        // The second check runs against the region address just set, with the same
                        // credentials, so its result decides the login.
                        return IsActive(email, password, key);
                    }
                }
                else
                {
                    // Any other auth error undoes a region redirect made earlier in this call
                    // chain, so a failed login does not leave the client pointed at the redirected
                    // server.
                    ResetServerType();
                }
            }
            // Also reached on a non-OK HTTP status, a null response, or a redirect that was
            // refused. None of these reset the server type.
            return false;
        }

        /// <summary>
        /// Checks that a region address is an absolute URL that keeps the transport security of the current server.
        /// </summary>
        /// <param name="address">The region server address.</param>
        /// <returns>True if the address can be used</returns>
        private bool IsRegionAddressAcceptable(string address)
        {
            Uri target;
            Uri current;
            if (!Uri.TryCreate(address, UriKind.Absolute, out target))
            {
                return false;
            }
            // An https region address is always accepted, whatever the current server uses.
            if (target.Scheme == Uri.UriSchemeHttps)
            {
                return true;
            }
            return target.Scheme == Uri.UriSchemeHttp
                && Uri.TryCreate(GetServerAddress(), UriKind.Absolute, out current)
                && current.Scheme == Uri.UriSchemeHttp;
        }

        /// <summary>
        /// Logins the user with a username and password.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <returns>Null if login failed</returns>
        public cUserInfo Login(string userName, string password)
        {
            if (!IsActive(userName, password, ""))
            {
                return null;
            }

            // Cleared only after IsActive passes, so a rejected password login leaves the previous
            // key-login flag unchanged.
            loggedInWithKey = false;

            Dictionary<string, object> parameters = new Dictionary<string, object> {
                { "username", userName + GetLoginAppendString() } ,
                { "password", password } ,
                { "grant_type", "password" },
                { "client_id", "null" },
                { "client_secret", "null" }
            }; 
            IRestResponse token = Request(GetServerAddress(), APICalls.Login, RestSharp.Method.POST, "", "", parameters);
            if (token != null && token.StatusCode == HttpStatusCode.OK)
            {
                bearerToken = JsonConvert.DeserializeObject<cBearerToken>(token.Content);

                IRestResponse rest = Request(GetServerAddress(), APICalls.GetUserInfo, RestSharp.Method.GET, bearerToken.access_token);
                if (rest.StatusCode == HttpStatusCode.OK)
                {
                    cReturnObject rObj = JsonConvert.DeserializeObject<cReturnObject>(rest.Content);
                    dynamic parsed = JObject.Parse(rObj.@object);
                    userInfo = cUserInfo.fromObject(parsed);
                    // Same first-time-user handling as the key login. The token is discarded so
                    // IsLoggedIn returns false.
                    if(userInfo == null || userInfo.subscription == null)
                    {
                        if (MessageBox.Show("This is a first time user. Click OK to log in to the website at https://www.service.example/login.html and then try again.", "First Time User", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            WebClient.GotoUrl(serverType, "login.html");
                        }
                        userInfo = null;
                        bearerToken = null;
                    }
                    else
                    {
                        userInfo.login = userName;
                        // The password is kept in memory on the returned user info object.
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
