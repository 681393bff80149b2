using Jalvotia.CommonClasses;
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
        public void SigningOutAfterARegionRedirectReturnsToTheChosenServer()
        {
            Server server = SignedIn("us@example.com");
            Assert.Equal("http://127.0.0.2:8080", server.GetServerAddress());

            server.Logout();
            Assert.Equal("http://localhost:8080", server.GetServerAddress());
        }
    }
}
