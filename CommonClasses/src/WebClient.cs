/*
 * Opens pages of a web application for a chosen server environment and holds the endpoint paths
 * for its API. GetBaseUrl maps a ServerTypeEnum to a root address. The Goto methods add a page or
 * path to that address, start the result as a process, and bring its window forward when a process
 * object comes back. APICalls only supplies path and address strings.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using static CommonClasses.Server;

namespace CommonClasses
{
    public class WebClient
    {


        /// <summary>
        /// Win32 call that raises the given window to the foreground. It is used after a launch so
        /// the opened page comes to the front.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool SetForegroundWindow(IntPtr hWnd);


        /// <summary>
        /// Any value that matches no case, such as an undefined integer cast to the enum, falls to
        /// the default branch, which returns the same address as LOCAL.
        /// </summary>
        public static string GetBaseUrl(ServerTypeEnum serverType)
        {
            switch (serverType)
            {
                case ServerTypeEnum.LOCAL:
                    return "http://localhost:63341/vendor.example";
                case ServerTypeEnum.BETA:
                    return "https://beta.vendor.example";
                case ServerTypeEnum.DEVELOPMENT:
                    return "https://dev.vendor.example";
                case ServerTypeEnum.PRODUCTION:
                    return "https://www.vendor.example";
                default:
                    return "http://localhost:63341/vendor.example";
            }
        }
        /// <summary>
        /// Process.Start is given a URL rather than an executable. When Start returns null, no
        /// window is raised.
        /// </summary>
        public static void GotoUrl(string url)
        {
            Process process= Process.Start(url);
            if (process != null)
                SetForegroundWindow(process.MainWindowHandle);

        }

        /// <summary>
        /// The base and the path are joined with a single "/", so the path should not begin with
        /// one.
        /// </summary>
        public static void GotoUrl(ServerTypeEnum serverType, string url)
        {
            Process process = Process.Start(GetBaseUrl(serverType)+"/"+url);
            if (process != null)
                SetForegroundWindow(process.MainWindowHandle);
        }
        /// <summary>
        /// The project id is percent-escaped and a null id becomes empty. For example, "a b&amp;c"
        /// becomes "a%20b%26c", and a null id ends the URL at "projectid=".
        /// </summary>
        public static void GotoEditor(ServerTypeEnum serverType,string projectId)
        {
            Process process = Process.Start(GetBaseUrl(serverType)+"/designer.html?projectid="+Uri.EscapeDataString(projectId ?? string.Empty));
            if (process != null)
                SetForegroundWindow(process.MainWindowHandle);
        }
        /// <summary>
        /// Same steps as GotoEditor, but the dashboard page is opened instead.
        /// </summary>
        public static void GotoDashboard(ServerTypeEnum serverType, string projectId)
        {
            Process process = Process.Start(GetBaseUrl(serverType)+"/dashboard.html?projectid="+Uri.EscapeDataString(projectId ?? string.Empty));
            if (process != null)
                SetForegroundWindow(process.MainWindowHandle);
        }

       

    }


    /// <summary>
    /// Relative entries carry no leading slash, so they fit after a base address and "/".
    /// </summary>
    public class APICalls {

        public APICalls()
        {
        }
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
        /// These three are absolute addresses rather than paths relative to GetBaseUrl, so they
        /// point at one fixed host whatever server type is in use.
        /// </summary>
        public static string GetSolidWorksVersion = "https://www.vendor.example/plugins/vendor-solidWorks-addin.txt";
        public static string GetInventorVersion = "https://www.vendor.example/plugins/vendor-inventor-addin.txt";
        public static string GetSolidEdgeVersion = "https://www.vendor.example/plugins/vendor-solidEdge-addin.txt";
    }
}
