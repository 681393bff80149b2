/*
 * Holds the request paths and web addresses used to reach the server, as public static string
 * fields that callers read by name. The relative paths begin with "api/" or "auth/" and carry no
 * leading slash, so they fit a base address joined with a slash, as WebClient.GotoUrl does.
 */
namespace Jalvotia.CommonClasses
{
    public class APICalls
    {
        public APICalls() { }
        public static string GetProjects = "api/getProjects";
        public static string GetProjectsByCadId = "api/getProjectsByCadId";
        public static string GetLatestAssembly = "api/getLatestAssembly";
        public static string GetToolboxes = "api/getToolboxSets";
        public static string Upload = "api/upload";
        public static string GetAssembly = "api/getAssembly";
        public static string GetAssemblies = "api/getAssemblies";
        public static string Login = "auth/login";
        public static string LoginWithKey = "auth/loginWithKey";
        public static string GetUserInfo = "auth/getUser";
        public static string RemoveToken = "auth/removeToken";
        public static string AddProject = "api/addUpdateProject";
        public static string AddToolbox = "api/addUpdateToolboxSet";
        public static string AddToolboxToToolboxSet = "api/addToolboxToToolboxSet";
        /// <summary>
        /// This and the next two entries are full absolute addresses, not relative paths, so they
        /// must not be joined to a base URL.
        /// </summary>
        public static string GetSolidWorksVersion = @"https://www.jalvotia.com/plugins/jalvotia-solidWorks-addin.txt";
        public static string GetInventorVersion = @"https://www.jalvotia.com/plugins/jalvotia-inventor-addin.txt";
        public static string GetSolidEdgeVersion = @"https://www.jalvotia.com/plugins/jalvotia-solidEdge-addin.txt";
        public static string IsActive = "auth/isActive";
	}
}
