/*
 * End-to-end tests of the send command. Each test creates a host object and the add-in, saves
 * options that select the local server, and connects the add-in. It registers answers for the
 * windows it expects with DialogDriver, opens a copied model and runs the menu item. It then
 * checks, through ServerTests helpers, what the server stored and which captions appeared. Dispose
 * disconnects the add-in and then disposes the driver, which throws if any answer failed. The
 * class sits in the "Server" xUnit collection, so its tests do not run in parallel with the rest
 * of that collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalvotia.CommonClasses;
using Jalvotia.CommonClasses.APIClasses;
using SolidWorks.Interop.sldworks;
using Xunit;

namespace Jalvotia.Tests
{
    /// <summary>
    /// "Send to Jalvotia" as the user runs it: the host loads the add-in and runs its command, the
    /// user answers the add-in's windows, the server replacement takes the upload.
    /// </summary>
    [Collection("Server")]
    public class SendTests : IDisposable
    {
        readonly SldWorks app = new SldWorks();
        readonly SwAddin addin = new SwAddin();
        readonly DialogDriver driver = new DialogDriver();
        /// <summary>
        /// Eight characters of a new GUID make the project name unique to this test, so that
        /// lookups by name find only this test's project.
        /// </summary>
        readonly string name = "Send " + Guid.NewGuid().ToString().Substring(0, 8);

        public SendTests()
        {
            // Points the version check at the local server.
            APICalls.GetSolidWorksVersion = "http://localhost:8080/plugins/jalvotia-solidWorks-addin.txt";
            // Clearing the cached folder check keeps a fallback state left by another test from
            // carrying over.
            CADFileIO.folderWriteable = null;
            JalvotiaOptions options = new JalvotiaOptions();
            options.General.serverType = Server.ServerTypeEnum.LOCAL;
            options.General.firstTimeRun = false;
            // Options are saved before ConnectToSW. The local server type and the false first-run
            // flag are therefore on disk before the add-in connects.
            options.Save();
            addin.ConnectToSW(app, 1);
        }

        public void Dispose()
        {
            addin.DisconnectFromSW();
            // The driver goes last: its Dispose throws with the captions shown when an answer
            // failed, after the add-in has been disconnected.
            driver.Dispose();
        }

        /// <summary>
        /// Opens a copy of the model under a name of its own, so that it is in no project yet.
        /// Returns the copy's path; the test deletes it.
        /// </summary>
        string Open(string model, bool keep = false)
        {
            // The copy sits in the original's folder, and its name has eight GUID characters added
            // before the extension. It is deleted right after it is opened unless keep is set, in
            // which case the caller edits, reopens and deletes it.
            string copy = Path.Combine(Path.GetDirectoryName(AddinTests.DataPath(model)), Path.GetFileNameWithoutExtension(model) + "-" + Guid.NewGuid().ToString().Substring(0, 8) + Path.GetExtension(model));
            File.Copy(AddinTests.DataPath(model), copy);
            Reopen(copy);
            if (!keep)
            {
                File.Delete(copy);
            }
            return copy;
        }

        void Reopen(string path)
        {
            // The path is closed first because the update test reopens a path that is already
            // open. OpenDoc6 returning null fails the test.
            app.CloseDoc(path);
            int errors = 0, warnings = 0;
            Assert.NotNull(app.OpenDoc6(path, 0, 0, "", ref errors, ref warnings));
        }

        /// <summary>
        /// Signs in on the project dialog's login tab.
        /// </summary>
        static void SignIn(Form form, string email, string password)
        {
            // The login tab is selected before the fields are filled and the button is pressed.
            LoginTab(form);
            TestHelpers.Field<TextBox>(form, "txtEmail").Text = email;
            TestHelpers.Field<TextBox>(form, "txtPassword").Text = password;
            TestHelpers.Field<Button>(form, "btnLogin").PerformClick();
        }

        /// <summary>
        /// Names a new project and presses CREATE.
        /// </summary>
        static void Create(Form form, string projectName)
        {
            TestHelpers.Field<TextBox>(form, "txtName").Text = projectName;
            TestHelpers.Field<Button>(form, "btnOK").PerformClick();
        }

        static cProject Project(string projectName, string email = "user@example.com")
        {
            // SingleOrDefault gives null when no project has the name, which several tests assert
            // on; it throws if two projects share it.
            return ServerTests.SignedIn(email).GetProjects().SingleOrDefault(p => p.name == projectName);
        }

        static cRootPartOrAssembly Latest(cProject project, string email = "user@example.com")
        {
            return ServerTests.SignedIn(email).GetLatestAssembly(project.cadId, project.id, false);
        }

        static void LoginTab(Form form)
        {
            TestHelpers.Field<TabControl>(form, "tabControl1").SelectedTab = TestHelpers.Field<TabPage>(form, "tabLogin");
        }

        static void SignOut(Form form)
        {
            LoginTab(form);
            Click(form, "btnLogout");
        }

        static void Click(Form form, string button)
        {
            TestHelpers.Field<Button>(form, button).PerformClick();
        }

        static bool Visible(Form form, string control)
        {
            return TestHelpers.Field<Control>(form, control).Visible;
        }

        [Fact]
        public void SendingThePartUploadsItsBodiesToANewProject()
        {
            driver.On("Jalvotia", form => { SignIn(form, "user@example.com", "secret"); Create(form, name); })
                  .On("Browse to component", DialogResult.No);
            // The main dialog's answer signs in and creates the project, and the browse prompt is
            // declined.
            Open("multibody.sldprt");
            app.RunMenuItem("Send to Jalvotia");

            cProject project = Project(name);
            Assert.NotNull(project);
            cRootPartOrAssembly sent = Latest(project);
            Assert.Equal(1, sent.version);
            // Children are compared by the last '-' segment of their names. A hidden body is sent
            // along with the visible ones, each as Draco data.
            Assert.Equal(new[] { "Body", "Body2", "Hidden" }, sent.children.Select(c => c.rootReference.name.Split('-').Last()));
            Assert.All(sent.children, c => Assert.Equal("DRACO", sent.rootVersions[c.rootReference.childVersionId].versionDataType));
            Assert.Contains("Browse to component", driver.Shown);
        }

        [Fact]
        public void LoadingAddsTheCommandAndUnloadingSignsOut()
        {
            // Loading registers the menu item with the add-in as its key and the callback name as
            // its value. Disconnecting must end the login made here.
            Assert.Same(addin, app.MenuItems["Send to Jalvotia"].Key);
            Assert.Equal("SendToJalvotia", app.MenuItems["Send to Jalvotia"].Value);
            swFunctions.server.SetServerType(Server.ServerTypeEnum.LOCAL);
            swFunctions.server.Login("user@example.com", "secret");
            Assert.True(swFunctions.server.IsLoggedIn());

            addin.DisconnectFromSW();
            Assert.False(swFunctions.server.IsLoggedIn());
        }

        [Fact]
        public void SendingTheAssemblyUploadsItsTree()
        {
            driver.On("Jalvotia", form => { SignIn(form, "user@example.com", "secret"); Create(form, name); })
                  .On("Browse to component", DialogResult.No);
            Open("top.sldasm");
            app.RunMenuItem("Send to Jalvotia");

            cRootPartOrAssembly sent = Latest(Project(name));
            Assert.Equal(new[] { "Bracket-1", "Bracket-2", "Frame-1", "Cover-1" }, sent.children.Select(c => c.rootReference.name));
            // The two Bracket instances share one childVersionId. The sub-assembly's child is
            // named by its path, Frame-1/Rail-1.
            Assert.Equal(sent.children[0].rootReference.childVersionId, sent.children[1].rootReference.childVersionId);
            Assert.Equal("Frame-1/Rail-1", sent.children[2].children.Single().rootReference.name);
        }

        [Fact]
        public void CancelInTheProgressWindowStopsTheSend()
        {
            driver.On("Jalvotia", form => { SignIn(form, "user@example.com", "secret"); Create(form, name); });
            // The add-in goes on in the progress window that is open, so Cancel is pressed there
            // before the traversal's first check.
            swFunctions.progressForm = new frmProgress();
            // The progress form is assigned and cancelled before the command runs. The project is
            // still created by the dialog answer, but its empty cadId and the missing browse
            // prompt show that nothing was sent.
            swFunctions.progressForm.Show();
            Click(swFunctions.progressForm, "btnCancel");
            Open("top.sldasm");
            app.RunMenuItem("Send to Jalvotia");

            Assert.Equal("", Project(name).cadId);
            Assert.DoesNotContain("Browse to component", driver.Shown);
        }

        [Fact]
        public void ConversionErrorsAreAskedAbout()
        {
            driver.On("Jalvotia", form => { SignIn(form, "user@example.com", "secret"); Create(form, name); })
                  .On("File Errors", DialogResult.No);
            // The assembly refers to a part file that is missing.
            Open("broken.sldasm");
            app.RunMenuItem("Send to Jalvotia");

            Assert.Contains("File Errors", driver.Shown);
            // Declining the File Errors window stops the send: the project exists but has no
            // cadId.
            Assert.Equal("", Project(name).cadId);
        }

        [Fact]
        public void AFailedSendIsReported()
        {
            driver.On("Jalvotia", form => { SignIn(form, "user@example.com", "secret"); Create(form, name); })
                  .On("Send failed", DialogResult.OK);
            Open("bracket.sldprt");
            // A folder stands where the zip is to be written.
            string zip = Path.Combine(JalvotiaOptions.Load().General.meshFolder, swFunctions.GetDocumentGUID((ModelDoc2)app.ActiveDoc, "Default") + "_1.zip");
            Directory.CreateDirectory(zip);
            app.RunMenuItem("Send to Jalvotia");
            Directory.Delete(zip);

            Assert.Contains("Send failed", driver.Shown);
            Assert.DoesNotContain("Browse to component", driver.Shown);
        }

        [Fact]
        public void CustomPropertiesAreSentWhenIncluded()
        {
            JalvotiaOptions options = JalvotiaOptions.Load();
            options.General.includeProperties = true;
            // The option is saved before the send runs.
            options.Save();
            driver.On("Jalvotia", form => { SignIn(form, "user@example.com", "secret"); Create(form, name); })
                  .On("Browse to component", DialogResult.No);
            Open("multibody.sldprt");
            app.RunMenuItem("Send to Jalvotia");

            cRootPartOrAssembly sent = Latest(Project(name));
            cRootVersion root = sent.rootVersions[sent.rootReference.childVersionId];
            Assert.Equal("Configuration", root.versionProperties["Description"]);
            Assert.Equal("Jalvotia", root.versionProperties["Maker"]);
            // Two property sets reach the server: the root version's properties and the assembly's
            // own versionProperties.
            Assert.Equal("String", sent.versionProperties["Description"]);
        }

        [Fact]
        public void SignInFailsWithAWrongPasswordAndSavedCredentialsSignInByThemselves()
        {
            driver.On("Jalvotia", form =>
            {
                SignIn(form, "user@example.com", "wrong");
                // A wrong password shows the failure status and leaves the dialog open for a
                // second attempt in the same answer.
                Assert.True(Visible(form, "rtStatusFail"));
                SignIn(form, "user@example.com", "secret");
                Create(form, name);
            }).On("Browse to component", DialogResult.No);
            Open("bracket.sldprt");
            app.RunMenuItem("Send to Jalvotia");
            Assert.NotNull(Project(name));

            // The next send starts signed in; signing out returns to the login tab.
            string title = null, afterLogout = null;
            driver.On("Jalvotia", form =>
            {
                title = form.Text;
                SignOut(form);
                afterLogout = form.Text;
                Click(form, "btnCancel");
            });
            Open("multibody.sldprt");
            app.RunMenuItem("Send to Jalvotia");
            // On the second send the dialog opens already signed in, with the account in its
            // title. Signing out restores the plain title, and Cancel closes the dialog without
            // sending.
            Assert.Equal("Jalvotia [user@example.com]", title);
            Assert.Equal("Jalvotia", afterLogout);
            Assert.False(swFunctions.server.IsLoggedIn());
        }

        [Fact]
        public void AnAccessKeySignsIn()
        {
            // It starts true, so the assert proves the button was found disabled while the text
            // was not a valid key.
            bool enabledForText = true;
            string title = null;
            driver.On("Jalvotia", form =>
            {
                TextBox key = TestHelpers.Field<TextBox>(form, "txtAccessKey");
                key.Text = "not-a-key";
                enabledForText = TestHelpers.Field<Button>(form, "btnLoginWithKey").Enabled;
                key.Text = ServerTests.Key;
                TestHelpers.Field<RadioButton>(form, "rdoAccessKey").Checked = true;
                Click(form, "btnLoginWithKey");
                title = form.Text;
                Create(form, name);
            }).On("Browse to component", DialogResult.No);
            Open("bracket.sldprt");
            app.RunMenuItem("Send to Jalvotia");

            Assert.False(enabledForText);
            Assert.Equal("Jalvotia [Using Access Key]", title);
            Assert.NotNull(Latest(Project(name)));
        }

        [Fact]
        public void AUserOfAnotherRegionSendsToThatRegion()
        {
            driver.On("Jalvotia", form => { SignIn(form, "us@example.com", "secret"); Create(form, name); })
                  .On("Browse to component", DialogResult.No);
            Open("bracket.sldprt");
            app.RunMenuItem("Send to Jalvotia");

            // The project and its assembly are looked up as the other account, since they belong
            // to that account's server.
            Assert.NotNull(Latest(Project(name, "us@example.com"), "us@example.com"));
        }

        [Fact]
        public void AFirstTimeUserIsToldSo()
        {
            bool failed = false;
            driver.On("Jalvotia", form =>
            {
                SignIn(form, "new@example.com", "secret");
                // A new account's sign-in shows the failure status, and then the First Time User
                // window appears, which is cancelled.
                failed = Visible(form, "rtStatusFail");
                Click(form, "btnCancel");
            }).On("First Time User", DialogResult.Cancel);
            Open("bracket.sldprt");
            app.RunMenuItem("Send to Jalvotia");

            Assert.Contains("First Time User", driver.Shown);
            Assert.True(failed);
        }

        [Fact]
        public void ProjectNamesFollowTheRulesAndTheProjectLimit()
        {
            string existing = ServerTests.SignedIn().AddProject("Existing " + name, "").name;
            Server limited = ServerTests.SignedIn("limited@example.com");
            // The limited account is given a project when it has none, so that it holds at least
            // one before the dialog tries to add another.
            if (limited.GetProjects().Count == 0)
            {
                limited.AddProject("The only project", "");
            }
            driver.On("Jalvotia", form =>
            {
                SignIn(form, "user@example.com", "secret");
                // Each rejected name raises its own window while the dialog stays open. "ab" is
                // refused by the name rules, and the existing name in upper case is refused as
                // already present.
                Create(form, "ab");
                Create(form, existing.ToUpper());
                SignOut(form);
                SignIn(form, "limited@example.com", "secret");
                Create(form, name);
                Click(form, "btnCancel");
            }).On("Project name error", DialogResult.OK).On("Project name exists", DialogResult.OK).On("Maximum Projects Exceeded", DialogResult.OK);
            Open("bracket.sldprt");
            app.RunMenuItem("Send to Jalvotia");

            // Exactly these four captions appear, in this order, so no browse prompt or any other
            // window came up and nothing was sent. The limited account gains no project.
            Assert.Equal(new[] { "Jalvotia", "Project name error", "Project name exists", "Maximum Projects Exceeded" }, driver.Shown);
            Assert.Null(Project(name, "limited@example.com"));
        }

        static void Toolbox(Form form, string setName, string itemName)
        {
            // Index 1 switches the dialog to toolbox mode. IndexOf gives -1 for an unknown set,
            // and Math.Max turns that into 0, which is taken as a new set whose description is
            // filled with the set name.
            TestHelpers.Field<ComboBox>(form, "cboProjectOrToolbox").SelectedIndex = 1;
            ComboBox sets = TestHelpers.Field<ComboBox>(form, "cboProjToolboxes");
            sets.SelectedIndex = Math.Max(0, sets.Items.IndexOf(setName));
            if (sets.SelectedIndex == 0)
            {
                TestHelpers.Field<TextBox>(form, "txtDescription").Text = setName;
            }
            TestHelpers.Field<TextBox>(form, "txtName").Text = itemName;
            Click(form, "btnOK");
        }

        [Fact]
        public void ToolboxItemsGoToANewOrAnExistingSet()
        {
            string set = "Set " + name;
            driver.On("Jalvotia", form =>
            {
                SignIn(form, "user@example.com", "secret");
                Toolbox(form, set, "M8");
                // "M8" is rejected with the name error, and "Bolt M8" then starts the new set.
                Toolbox(form, set, "Bolt M8");
            }).On("Toolbox name error", DialogResult.OK).On("Browse to component", DialogResult.No);
            Open("bracket.sldprt");
            app.RunMenuItem("Send to Jalvotia");

            // The next item goes into the set, under a name the set does not hold yet.
            driver.On("Jalvotia", form =>
            {
                // "BOLT m8" is refused as already in the set, although its case differs, and "Nut
                // M8" is then added.
                Toolbox(form, set, "BOLT m8");
                Toolbox(form, set, "Nut M8");
            }).On("Toolbox already exists", DialogResult.OK).On("Browse to component", DialogResult.No);
            Open("rail.sldprt");
            app.RunMenuItem("Send to Jalvotia");

            Assert.Contains("Toolbox name error", driver.Shown);
            Assert.Contains("Toolbox already exists", driver.Shown);
            cToolboxSet stored = ServerTests.SignedIn().GetToolboxes().Single(t => t.name == set);
            Newtonsoft.Json.Linq.JObject components = stored.components;
            Assert.Equal(new[] { "Bolt M8", "Nut M8" }, components.Properties().Select(c => (string)c.Value["name"]));
            // The set ends with exactly the two accepted items in order, each carrying an uploaded
            // value.
            Assert.All(components.Properties(), c => Assert.NotNull(c.Value["uploaded"]));
        }

        [Fact]
        public void UpdatingAProjectComparesTheAssembliesAndSendsTheNextVersion()
        {
            driver.On("Jalvotia", form => { SignIn(form, "user@example.com", "secret"); Create(form, name); })
                  .On("Browse to component", DialogResult.No);
            // keep is set so that the file can be edited, reopened and then deleted.
            string model = Open("top.sldasm", true);
            app.RunMenuItem("Send to Jalvotia");
            cProject project = Project(name);
            cRootPartOrAssembly first = Latest(project);

            // The model changes: a component is renamed, so the compare dialog asks about it.
            File.WriteAllText(model, File.ReadAllText(model).Replace("Bracket-1", "Bracket-7"));
            Reopen(model);
            File.Delete(model);
            string other = ServerTests.SignedIn().AddProject("Other " + name, "").name;
            // The main dialog's answer first picks the other project and presses OK. The Project
            // Warning is declined, and the answer then picks the first listed project. The compare
            // dialog is accepted, and unmatched components are confirmed.
            driver.On("Model already in Jalvotia", form => Click(form, "btnUpdate"))
                  .On("Jalvotia", form =>
                  {
                      ListBox projects = TestHelpers.Field<ListBox>(form, "lvProjects");
                      TestHelpers.Field<TextBox>(form, "txtComments").Text = "Renamed a bracket";
                      // A project made from another assembly is updated only when the user agrees.
                      TestHelpers.Field<CheckBox>(form, "chkShowAllProjects").Checked = true;
                      projects.SetSelected(projects.Items.Cast<object>().ToList().FindIndex(p => p.ToString() == other), true);
                      Click(form, "btnOK");
                      TestHelpers.Field<CheckBox>(form, "chkShowAllProjects").Checked = false;
                      projects.SetSelected(0, true);
                      Click(form, "btnOK");
                  })
                  .On("Project Warning", DialogResult.No)
                  .On("No Project Selected", DialogResult.OK)
                  .On("Assembly Compare For Project: " + name, form => Click(form, "btnOK"))
                  .On("Unmatched components", DialogResult.Yes)
                  .On("Browse to component", DialogResult.No);
            app.RunMenuItem("Send to Jalvotia");

            // Declining the warning is not taken for an empty selection.
            Assert.DoesNotContain("No Project Selected", driver.Shown);
            Assert.Contains("Assembly Compare For Project: " + name, driver.Shown);
            // The other project got no assembly, and the first one moves to version 2 with the
            // comment and the same root id.
            Assert.Null(Latest(Project(other)));
            cRootPartOrAssembly second = Latest(project);
            Assert.Equal(2, second.version);
            Assert.Equal("Renamed a bracket", second.comments);
            Assert.Equal(first.id, second.id);
            // Matched components keep the ids they had; the renamed one is new.
            Assert.Equal(first.children.Single(c => c.rootReference.name == "Frame-1").rootReference.id, second.children.Single(c => c.rootReference.name == "Frame-1").rootReference.id);
            Assert.DoesNotContain(first.children, c => c.rootReference.id == second.children.Single(n => n.rootReference.name == "Bracket-7").rootReference.id);
        }

        [Fact]
        public void ANewerAddinVersionStopsTheSend()
        {
            string plugins = Path.Combine(CADFileIO.GetTempFolder(), "plugins-" + Guid.NewGuid());
            Directory.CreateDirectory(plugins);
            // Newer than the add-in's 1.0.0.000, with parts of another length.
            File.WriteAllText(Path.Combine(plugins, "jalvotia-solidWorks-addin.txt"), "1.0.10");
            System.Diagnostics.Process server = ServerFixture.Start("http://127.0.0.3:8080", "EU", plugins);
            try
            {
                // The test waits for the port before pointing the version check at the new server.
                ServerFixture.WaitFor("127.0.0.3", 8080);
                APICalls.GetSolidWorksVersion = "http://127.0.0.3:8080/plugins/jalvotia-solidWorks-addin.txt";
                // Two new-version windows are expected: one from the send and one from the
                // CheckVersion call below, which passes a null server.
                driver.On("New Jalvotia version", DialogResult.OK).On("New Jalvotia version", DialogResult.OK);
                Open("bracket.sldprt");
                app.RunMenuItem("Send to Jalvotia");
                // Without a server the check makes one of its own.
                Assert.True(Jalvotia.CommonClasses.Application.CheckVersion(typeof(SwAddin).Assembly, CadSystem.SolidWorks, null));
            }
            finally
            {
                // The server process is killed in finally so that it does not outlive the test.
                server.Kill();
                server.WaitForExit();
            }

            // Only the two version windows appear, so the send stopped before the main dialog.
            Assert.Equal(new[] { "New Jalvotia version", "New Jalvotia version" }, driver.Shown);
        }
    }
}
