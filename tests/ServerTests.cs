using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvotia.CommonClasses;
using Jalvotia.CommonClasses.APIClasses;
using Xunit;

namespace Jalvotia.Tests
{
    /// <summary>
    /// Server against the server replacement.
    /// </summary>
    [Collection("Server")]
    public class ServerTests
    {
        public const string Key = "0f8fad5b-d9cb-469f-a165-70867728950e";

        public static Server SignedIn(string email = "user@example.com")
        {
            Server server = new Server();
            server.SetAddinType(CadSystem.SolidWorks, "1.0.0.000");
            server.SetServerType(Server.ServerTypeEnum.LOCAL);
            Assert.NotNull(server.Login(email, "secret"));
            return server;
        }

        [Fact]
        public void PasswordSignInAndAWrongPassword()
        {
            Server server = SignedIn();
            Assert.True(server.IsLoggedIn());
            Assert.False(server.IsLoggedInWithKey());
            Assert.Equal("user@example.com", server.GetUserInfo().email);
            Assert.Equal(100, server.GetUserInfo().GetMaxProjects());

            Server wrong = new Server();
            wrong.SetServerType(Server.ServerTypeEnum.LOCAL);
            Assert.Null(wrong.Login("user@example.com", "wrong"));
            Assert.False(wrong.IsLoggedIn());
        }

        [Fact]
        public void KeySignIn()
        {
            Server server = new Server();
            server.SetAddinType(CadSystem.SolidWorks, "1.0.0.000");
            server.SetServerType(Server.ServerTypeEnum.LOCAL);
            Assert.Equal("user@example.com", server.LoginWithKey(Key).email);
            Assert.True(server.IsLoggedInWithKey());
        }

        [Fact]
        public void AUserOfAnotherRegionIsSentToItsServerOnce()
        {
            Server server = SignedIn("us@example.com");
            Assert.Equal("http://127.0.0.2:8080", server.GetServerAddress());
            Assert.NotNull(server.GetProjects());

            server.Logout();
            Assert.False(server.IsLoggedIn());
            Assert.Equal("http://localhost:8080", server.GetServerAddress());
        }

        [Fact]
        public void AddProjectThenGetProjects()
        {
            Server server = SignedIn();
            string name = "Project " + Guid.NewGuid();
            cProject project = server.AddProject(name, "A test project");
            Assert.Equal(name, project.name);
            Assert.Contains(server.GetProjects(), p => p.id == project.id && p.description == "A test project");
        }

        [Fact]
        public void ToolboxSetsHoldTheirItems()
        {
            Server server = SignedIn();
            cToolboxSet set = server.AddToolbox("Fasteners " + Guid.NewGuid());
            cToolboxItem item = server.AddToolboxToToolboxSet("M6 bolt", set.id);

            cToolboxSet stored = server.GetToolboxes().Single(t => t.id == set.id);
            Assert.Equal("M6 bolt", (string)stored.components[item.id].name);
            Assert.Equal(item.id + ".zip", (string)stored.components[item.id].src);
        }

        [Fact]
        public void AnUploadedZipBecomesTheProjectsLatestAssembly()
        {
            Server server = SignedIn();
            cProject project = server.AddProject("Upload " + Guid.NewGuid(), "");
            cRootPartOrAssembly assembly = TestHelpers.Assembly("UP" + Guid.NewGuid(), "Bolt-1", "Nut-1");
            assembly.version = 3;
            assembly.scaleFactor = 0.5;
            string folder = CADFileIO.GetTempFolder();
            Assert.True(assembly.ToZip(folder, server, true, project.id));

            cProject stored = Assert.Single(server.GetProjectsByCadId(assembly.id));
            Assert.Equal(project.id, stored.id);
            Assert.Equal(assembly.id, stored.cadId);
            cRootPartOrAssembly latest = server.GetLatestAssembly(assembly.id, project.id, false);
            Assert.Equal(project.id, latest.projectId);
            Assert.Equal(3, latest.version);
            Assert.Equal(0.5, latest.scaleFactor);
            Assert.Equal(new[] { "Bolt-1", "Nut-1" }, latest.children.Select(c => c.rootReference.name));
            Assert.Null(server.GetLatestAssembly(assembly.id, project.id, true).children);
        }

        [Fact]
        public void LogoutSignsOut()
        {
            Server server = SignedIn();
            server.Logout();
            Assert.False(server.IsLoggedIn());
            Assert.Null(server.GetProjects());
        }
    }
}
