/*
 * Checks sign-in and sign-out of the Server client, both against the stub servers started by
 * ServerFixture and against a small HttpListener stub set up inside a test. SignedIn gives a
 * client signed in to the LOCAL server. The tests check that signing out after a region redirect
 * brings back the local address, and that a refused token leaves the client signed out.
 */
using System.Net;
using System.Text;
using System.Threading.Tasks;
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
            // The assertion fails the test at once if Login returns null.
            Assert.NotNull(server.Login(email, "secret"));
            return server;
        }

        [Fact]
        public void SigningOutAfterARegionRedirectReturnsToTheChosenServer()
        {
            // This user ends up on the US server, which is asserted before signing out.
            Server server = SignedIn("us@example.com");
            Assert.Equal("http://127.0.0.2:8080", server.GetServerAddress());

            server.Logout();
            Assert.Equal("http://localhost:8080", server.GetServerAddress());
        }

        [Fact]
        public void ASignInWhoseTokenIsRefusedGivesNoUser()
        {
            // A server that finds the user active and then refuses the token.
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.4:8080/");
                listener.Start();
                Task.Run(() =>
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext context = listener.GetContext();
                        // Only the isActive request succeeds; every other request gets 401 with
                        // the same "{}" body.
                        context.Response.StatusCode = context.Request.Url.AbsolutePath.EndsWith("isActive") ? 200 : 401;
                        byte[] body = Encoding.UTF8.GetBytes("{}");
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
                Server server = new Server();
                // OTHER_REGION with an explicit address sends the client to this listener instead
                // of the fixture servers.
                server.SetServerType(Server.ServerTypeEnum.OTHER_REGION, "http://127.0.0.4:8080");

                // Both the password sign-in and the key sign-in must return null and leave the
                // client signed out.
                Assert.Null(server.Login("user@example.com", "secret"));
                Assert.Null(server.LoginWithKey(Key));
                Assert.False(server.IsLoggedIn());
            }
        }
    }
}
