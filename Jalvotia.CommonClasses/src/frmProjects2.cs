/*
 * Runs a dialog that signs the user in to a server, then either creates a destination (a new
 * project, or a component in a new or existing toolbox set) or picks existing projects to update.
 * Its settings checkboxes write export options straight into options and save them. The callers
 * pass in options, a Server, the current project list and the assembly being uploaded. The Load
 * handler signs in from saved credentials, arranges the tabs and fills the lists through
 * RefreshLogin. The OK button sends the work to the update path or the create path, depending on
 * which tab is selected. Results go back to the caller through options.Project,
 * options.ToolboxItem, the caller's projectsToUpdate list and the version and scale fields on
 * assemblyToUpload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Newtonsoft.Json;

namespace Jalvotia.CommonClasses
{
    public partial class frmProjects2 : Form
    {

        /// <summary>
        /// Shared settings object and also the way results go back to the caller: Project and
        /// ToolboxItem are set here before the form closes on success.
        /// </summary>
        public JalvotiaOptions options;
        public Server server;
        /// <summary>
        /// All of the user's projects, sorted by name when fetched through GetProjects. Used for
        /// name clashes and the project-limit count, and shown when "Show All Projects" is ticked.
        /// Cleared, not nulled, on logout.
        /// </summary>
        private List<APIClasses.cProject> projects;
        /// <summary>
        /// Toolbox sets sorted by name. Entry i of this list is entry i+1 of cboProjToolboxes,
        /// because entry 0 there is newToolboxString.
        /// </summary>
        private List<APIClasses.cToolboxSet> toolboxes;
        /// <summary>
        /// Projects handed in by the caller through the second constructor; shown in the Update
        /// list while "Show All Projects" is unticked.
        /// </summary>
        private List<APIClasses.cProject> currentProjects;
        /// <summary>
        /// Caller-owned list; GetSelectedUpdateProjects clears and refills this same instance so
        /// the caller sees the final selection after Close.
        /// </summary>
        private List<APIClasses.cProject> projectsToUpdate;

        /// <summary>
        /// Assembly being sent; may be null, in which case version lookups are skipped and the
        /// version box shows "N/A".
        /// </summary>
        private cRootPartOrAssembly assemblyToUpload;

        /// <summary>
        /// While true, switching to any tab other than Login when logged out is refused with a
        /// message in tabControl1_Selecting.
        /// </summary>
        public bool showLoginMessage = true;

        /// <summary>
        /// Read only through UpdateMode(true) in SetupTabs; everywhere else the mode is judged from
        /// the selected tab.
        /// </summary>
        public bool updateMode = false;

        /// <summary>
        /// Placeholder entries; newToolboxString is always inserted at index 0 of cboProjToolboxes,
        /// which is what the index-minus-one lookups rely on.
        /// </summary>
        public string newProjectsString = "---New Project---";
        public string newToolboxString = "---New Toolbox---";

        /// <summary>
        /// Colours matching the designer's btnOK look; SetOKEnabled swaps between the default and
        /// disabled pairs.
        /// </summary>
        private Color ButtonDefaultBackColour = Color.FromArgb(92, 151, 191);
        private Color ButtonDefaultForeColour = System.Drawing.Color.White;
        private Color ButtonDisabledBackColour = Color.FromArgb(248, 248, 248);
        private Color ButtonDisabledForeColour = Color.Black;
        /// <summary>
        /// Snapshot of the list selection taken after each change, so GetLastSelectedItem can find
        /// which item was just added in the multi-select list.
        /// </summary>
        private List<ProjectListBoxItem> LastSelectedItems = new List<ProjectListBoxItem>();

        /// <summary>
        /// Parameterless form loads options from storage and builds its own Server;
        /// currentProjects, assemblyToUpload and projectsToUpdate stay null.
        /// </summary>
        public frmProjects2()
        {
            InitializeComponent();

            options = JalvotiaOptions.Load();
            server = new Server();
        }

        /// <summary>
        /// Sets the cursor around blocking server calls; callers pair SetBusy(true) with
        /// SetBusy(false).
        /// </summary>
        public void SetBusy(bool busy)
        {
            if (busy)
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            else
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Attaches the assembly structure to every project in the currently shown list whose id
        /// equals assembly.projectId; which list that is depends on the "Show All Projects" box,
        /// and a null list makes this a no-op.
        /// </summary>
        public void AddAssemblyToProject(cRootPartOrAssembly assembly)
        {
            var updateProjects = GetUpdateProjects();
            if (updateProjects!= null)
            {
                foreach (var p in updateProjects)
                {
                    if (p.id == assembly.projectId)
                    {
                        p.setAssemblyStructure(assembly);
                    }
                }
            }
        }
        /// <summary>
        /// Splits a numbering schema into prefix, bracketed part and suffix. Example: "AB[###]-X"
        /// gives s=2, e=6, so the parts are "AB", "[###]", "-X". "AB[##]" ends at the bracket,
        /// giving "AB", "[##]", "". Without a "[" followed later by "]", the whole schema stays in
        /// part 0 and the other parts are empty.
        /// </summary>
        List<string> splitSchema(string schema)
        {
            List<string> parts = new List<string>() { schema, "", "" };

            if (schema != "")
            {

                int s = schema.IndexOf("[");
                int e = schema.IndexOf("]");
                if ((s > -1) && (e > s))
                {
                    if (s >= 0)
                    {
                        parts[0] = schema.Substring(0, s);

                    }
                    if (e < (schema.Length - 1))
                    {
                        parts[2] = schema.Substring(e + 1);
                        parts[1] = schema.Substring(s, (e + 1) - s);
                    }
                    else
                    {
                        parts[1] = schema.Substring(s);
                    }
                }
            }

            return parts;
        }

        /// <summary>
        /// Reads the item and assembly numbering schemas from options and splits each into its
        /// three parts with splitSchema.
        /// </summary>
        void populateItemNumbering()
        {           
            var itemSchema = options.General.itemSchema;
            var assemblySchema = options.General.assemblySchema;

            var iparts = splitSchema(itemSchema);
            var aparts = splitSchema(assemblySchema);
        }

        /// <summary>
        /// Persists options as they currently stand; reached from btnSaveItems_Click.
        /// </summary>
        void itemNumberingToOptions()
        {
            options.Save();
        }

        /// <summary>
        /// True only while the destination combo shows "Project", one of the two literal items the
        /// designer adds. With no selection, as during the first RefreshLogin in Load, it is false,
        /// so the toolbox branch runs.
        /// </summary>
        private bool IsProject()
        {
            return (cboProjectOrToolbox.SelectedItem == "Project");
        }

        /// <summary>
        /// Skipped while the Update tab is selected, so update-mode dialogs never fetch toolboxes;
        /// a null reply is left null.
        /// </summary>
        public void GetToolboxes()
        {

            if (!UpdateMode())
            {
                SetBusy(true);
                toolboxes = server.GetToolboxes();
                if (toolboxes != null)
                {
                    toolboxes = toolboxes.OrderBy(t => t.name).ToList();
                }

                SetBusy(false);
            }
        }

        /// <summary>
        /// Chooses the full list or the caller's list by the "Show All Projects" box; either may be
        /// null.
        /// </summary>
        private List<APIClasses.cProject> GetUpdateProjects()
        {
            if (chkShowAllProjects.Checked)
            {
               return projects;
            }
            else
            {
                return currentProjects;
            } 
        }

        /// <summary>
        /// Same tab guard as GetToolboxes; in update mode projects stays null until "Show All
        /// Projects" fetches it.
        /// </summary>
        public void GetProjects()
        {
            if (!UpdateMode())
            {
                SetBusy(true);

                projects = server.GetProjects(true);

                if (projects != null)
                {
                    projects = projects.OrderBy(p => p.name).ToList();
                }

                SetBusy(false);
            }

        }

        /// <summary>
        /// Clearing on disable keeps a previously typed toolbox set name from being sent when an
        /// existing set is chosen.
        /// </summary>
        public void SetDescEnabled(bool enabled)
        {
            rtDesc.Enabled = enabled;
            txtDescription.Enabled = enabled;
            if (!enabled)
            {
                txtDescription.Text = "";
            }

        }

        /// <summary>
        /// Passing true means "logged out". Each login button sits on the same spot as its logout
        /// button, so exactly one of each pair is visible.
        /// </summary>
        private void SetLoginEnabled(bool enabled)
        {
            txtEmail.Enabled = enabled;
            txtPassword.Enabled = enabled;
            txtAccessKey.Enabled = enabled;
            btnLogin.Visible = enabled;
            btnLogout.Visible = !enabled;
            btnLoginWithKey.Visible = enabled;
            btnLogoutKey.Visible = !enabled;
        }

        /// <summary>
        /// Enables key login only for 36 characters that also parse as a Guid. Example:
        /// "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx" is 32 hex digits plus 4 hyphens = 36, while the
        /// same digits without hyphens (32 characters) are refused before parsing.
        /// </summary>
        private void CheckAccessKey()
        {
            if ((txtAccessKey.Text != "") && (txtAccessKey.Text.Length == 36))
            {
                Guid key;
                btnLoginWithKey.Enabled = Guid.TryParse(txtAccessKey.Text, out key);
            }
            else
            {
                btnLoginWithKey.Enabled = false;
            }

        }

        /// <summary>
        /// The button is flat-styled, so the colours and border are switched by hand to make the
        /// disabled state look distinct, as well as setting Enabled.
        /// </summary>
        private void SetOKEnabled(bool enabled)
        {
            if (enabled)
            {
                btnOK.BackColor = ButtonDefaultBackColour;
                btnOK.ForeColor = ButtonDefaultForeColour;
                btnOK.FlatAppearance.BorderSize = 0;
            }
            else
            {
                btnOK.BackColor = ButtonDisabledBackColour;
                btnOK.ForeColor = ButtonDisabledForeColour;
                btnOK.FlatAppearance.BorderSize = 1;
            }
            btnOK.Enabled = enabled;
        }

        /// <summary>
        /// After the server logout, RefreshLogin takes the logged-out branch, which empties the
        /// lists and moves to the Login tab.
        /// </summary>
        private void Logout()
        {
            server.Logout();

            rtStatusOk.Visible = false;
            rtStatusFail.Visible = false;

            rtKeySucceeded.Visible = false;
            rtKeyFailed.Visible = false;

            SetOKEnabled(false);
            RefreshLogin();
        }

        /// <summary>
        /// The saved useKey flag picks the radio. Both radio handlers show their own panel whenever
        /// Checked changes in either direction, so the last one fired wins. The two explicit
        /// assignments afterwards make the panels follow the final radio state.
        /// </summary>
        private void RefreshLoginTab()
        {
            rdoAccessKey.Checked = options.General.useKey;
            rdoUserLogin.Checked = !rdoAccessKey.Checked;
            pnlAccessKey.Visible = rdoAccessKey.Checked;
            pnlUserLogin.Visible = rdoUserLogin.Checked;
        }

        /// <summary>
        /// Logged in: fetch projects and toolboxes, fill the controls, lock the login inputs and
        /// show the account in the title. Logged out: empty the lists, refresh the controls to
        /// empty and force the Login tab.
        /// </summary>
        private void RefreshLogin()
        {
            RefreshLoginTab();

            if (server.IsLoggedIn())
            {
                GetProjects();
                GetToolboxes();
                RefreshProjectToolboxes();
                SetLoginEnabled(false);
                if (server.IsLoggedInWithKey())
                {
                    this.Text = "Jalvotia [Using Access Key]";
                }
                else
                {
                    this.Text = "Jalvotia [" + options.General.GetUserName() + "]";
                }

            }
            else
            {
                if (projects != null)
                {
                    projects.Clear();
                }

                if (toolboxes != null)
                {
                    toolboxes.Clear();
                }

                RefreshProjectToolboxes();
                // Selecting tabLogin passes the Selecting guard, since that guard never blocks the
                // Login page.
                tabControl1.SelectedTab = tabLogin;
                SetLoginEnabled(true);
                this.Text = "Jalvotia";
            }

        }

        /// <summary>
        /// Caller-supplied constructor. options.Project and ToolboxItem are reset so a choice from
        /// an earlier dialog is not read back as this one's result.
        /// </summary>
        public frmProjects2(JalvotiaOptions options, Server server, List<APIClasses.cProject> currentProjects, 
                            cRootPartOrAssembly assemblyToUpload, List<APIClasses.cProject> projectsToUpdate, bool updateMode)
        {
            InitializeComponent();

            this.options = options;
            this.server = server;
            this.currentProjects = currentProjects;
            this.assemblyToUpload = assemblyToUpload;
            this.options.Project = null;
            this.options.ToolboxItem = null;
            this.projectsToUpdate = projectsToUpdate;
            this.updateMode = updateMode;
        }

        /// <summary>
        /// File version of the running assembly, shown in rtVer at load.
        /// </summary>
        private string getVersion()
        {
            var version = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
            return version;
        }

        /// <summary>
        /// With the flag, returns the constructor's mode; without it, whether the Update tab is
        /// showing. Example: a create-mode dialog whose user clicks Update gets true here, so
        /// btnOK_Click runs UpdateClicked.
        /// </summary>
        private bool UpdateMode(bool byUpdateFlag = false)
        {
            if (byUpdateFlag)
            {
                return updateMode;
            }
            else
            {
                return tabControl1.SelectedTab == tabUpdate;
            }
        }

        /// <summary>
        /// Update mode removes the Create and Login tabs, leaving Update and Advanced. Otherwise
        /// the first tab shown depends on whether the server session is already live.
        /// </summary>
        private void SetupTabs()
        {
            if (UpdateMode(true))
            {
                tabControl1.TabPages.Remove(tabUpload);
                tabControl1.TabPages.Remove(tabLogin);
                tabControl1.SelectedTab = tabUpdate;
                btnOK.Text = "&UPDATE";
                
            }
            else
            {
                showLoginMessage = true;
                if (server != null && server.IsLoggedIn()) 
                {
                    tabControl1.SelectedTab = tabUpload;
                }
                else 
                {
                    tabControl1.SelectedTab = tabLogin;
                }
                btnOK.Text = "&CREATE";
            }
        }

        /// <summary>
        /// Returns the horizontal and vertical DPI as a two-item list, in that order; the Graphics
        /// is disposed by the using block.
        /// </summary>
        List<float> GetDpi()
        {
            float dpiX;
            float dpiY;

            using (Graphics graphics = this.CreateGraphics())
            {
                dpiX = graphics.DpiX;
                dpiY = graphics.DpiY;
            }

            var ret = new List<float>() { dpiX, dpiY };

            return ret;
        }

        /// <summary>
        /// Bounds of the monitor that holds most of the form.
        /// </summary>
        Rectangle GetResolution()
        {
            var res = Screen.FromControl(this).Bounds;

            return res;
        }

        /// <summary>
        /// Combo item heights follow the text box height minus 10, e.g. 68 gives 58. On screens at
        /// most 1920 wide with DPI above 100 (e.g. 144 at 150% scaling) a form shorter than 900
        /// grows to 940; otherwise the form is at least 650 tall.
        /// </summary>
        void SetSize()
        {
            cboProjectOrToolbox.ItemHeight = txtName.Height - 10;
            cboProjToolboxes.ItemHeight = cboProjectOrToolbox.ItemHeight;

            var dpi = GetDpi();

            var res = GetResolution();

            if ((res.Width <= 1920) && (dpi[0] > 100) && (this.Height < 900))
            {
                this.Height = 940;
            }
            else if (this.Height < 650)
            {
                this.Height = 650;
            }
        }

        /// <summary>
        /// Order matters here. The panel's top is recorded before HideToolboxDropDown can move it.
        /// The server type is set before the automatic login. SetupTabs runs before RefreshLogin,
        /// so its tab-based UpdateMode check sees the right page.
        /// </summary>
        private void frmProjects2_Load(object sender, EventArgs e)
        {
            SetSize();

            SetBusy(true);

            originalNameDescPanelTop = pnlNameDesc.Top;

            server.SetServerType(options.General.serverType);


            // Automatic login uses the saved email and password whenever a user name is stored and
            // no session exists.
            if ((options.General.GetUserName() != "") && (!server.IsLoggedIn()))
            {
                server.Login(options.General.GetUserName(), options.General.GetPassword());
            }

            SetupTabs();

            RefreshLogin();

            // Set directly, not via SetOKEnabled, so the designer colours stay until a login or
            // logout changes them.
            btnOK.Enabled = server.IsLoggedIn();

            // Index 0 is "Project"; the resulting SelectedIndexChanged reruns
            // RefreshProjectToolboxes in project mode.
            cboProjectOrToolbox.SelectedIndex = 0;

            // Filling the access key box fires TextChanged, which already validates; the explicit
            // CheckAccessKey also covers a key that leaves the text unchanged.
            txtEmail.Text = options.General.GetUserName();
            txtPassword.Text = options.General.GetPassword();
            txtAccessKey.Text = options.General.GetAccessKey();
            CheckAccessKey();

            // Stored quality is a fraction of the slider maximum 4, truncated: 0.75 gives 3, 0.6
            // gives 2. The product must land inside the slider's 1 to 4 range. A stored 0 leaves
            // the designer value 1.
            if (options.MeshQuality.SimpleQuality != 0)
            {
                sliderQuality.Value = (int)(options.MeshQuality.SimpleQuality * sliderQuality.Maximum);
            }

            // Each assignment that changes a box fires its CheckedChanged handler, which writes
            // the same value back and saves options again.
            chkUseScreen.Checked = options.MeshQuality.UseScreenQuality;
            chkSeperateMultibody.Checked = options.MeshQuality.MultiBodyAsAssembly;
            chkIncludeHidden.Checked = options.MeshQuality.IncludeHiddenItems;
            chkCentreBodyOrigins.Checked = options.General.centreBodyOrigins;
            chkCentrePartOrigins.Checked = options.General.centrePartOrigins;
            chkIncludeProperties.Checked = options.General.includeProperties;
            chkViewInJalvotia.Checked = options.General.viewInJalvotia;
            chkAutoMatch.Checked = options.General.autoMatch;
            chkSurface.Checked = options.MeshQuality.IncludeSurfaceBodies;
            txtMesh.Text = options.General.meshFolder;

            populateItemNumbering();

            rtVer.Text = "Ver: " + getVersion();

            SetBusy(false);
        }

        /// <summary>
        /// Top of the name/description panel at load, restored by ShowToolboxDropDown after
        /// HideToolboxDropDown moved it.
        /// </summary>
        public int originalNameDescPanelTop;
        private void SetNameDescEnabled(bool enabled)
        {

            pnlNameDesc.Enabled = enabled;
            pnlNameDesc.Visible = enabled;
        }

        /// <summary>
        /// Moves the name/description panel up into the hidden combo's place so project mode shows
        /// no gap.
        /// </summary>
        private void HideToolboxDropDown()
        {
            cboProjToolboxes.Visible = false;
            rtToolbox.Visible = false;
            pnlNameDesc.Top = cboProjToolboxes.Top;
        }

        private void ShowToolboxDropDown()
        {
            cboProjToolboxes.Visible = true;
            rtToolbox.Visible = true;
            pnlNameDesc.Top = originalNameDescPanelTop;
        }

        /// <summary>
        /// Rebuilds the Update list with fresh ProjectListBoxItem wrappers, shows the assembly's
        /// version or "N/A", and leaves nothing selected.
        /// </summary>
        private void RefreshProjects(List<APIClasses.cProject> projs)
        {
            lvProjects.Items.Clear();

            if (projs != null && projs.Count > 0)
            {
                foreach (var proj in projs)
                {
                    lvProjects.Items.Add(new ProjectListBoxItem(proj));
                }
            }

            if (assemblyToUpload != null)
            {
                rtVersion.Text = assemblyToUpload.version.ToString();
            }
            else
            {
                rtVersion.Text = "N/A";
            }

            SetProjectsUnselected();
        }

        /// <summary>
        /// The Update tab only needs the project list. The Create tab also resets the destination
        /// fields. Project mode hides the toolbox combo. Toolbox mode relabels the description box
        /// as the set name and fills the combo with the "new" entry followed by every set name.
        /// </summary>
        private void RefreshProjectToolboxes()
        {
            if (UpdateMode())
            {


                RefreshProjects(GetUpdateProjects());

            }
            else
            {

                RefreshProjects(GetUpdateProjects());

                // Overwrites the version RefreshProjects just wrote, since a new destination has
                // no version yet.
                rtVersion.Text = "N/A";

                cboProjToolboxes.Items.Clear();
                cboProjToolboxes.Text = "";
                SetDescEnabled(true);
                SetNameDescEnabled(true);

                if (IsProject())
                {
                    rtName.Text = ": Name";
                    rtDesc.Text = ": Description";
                    HideToolboxDropDown();
                }
                else
                {
                    ShowToolboxDropDown();

                    rtName.Text = ": Name";
                    rtDesc.Text = ": Set Name";

                    SetNameDescEnabled(true);
                    // The set-name box starts disabled; choosing index 0 just below fires
                    // cboProjToolboxes_SelectedIndexChanged, which enables it again. With no
                    // toolboxes loaded, the combo holds only the "new" entry and nothing is
                    // selected.
                    SetDescEnabled(false);
                    cboProjToolboxes.Items.Add(newToolboxString);
                    if (toolboxes != null)
                    {
                        foreach (var proj in toolboxes)
                        {
                            cboProjToolboxes.Items.Add(proj.name);
                        }
                        cboProjToolboxes.SelectedIndex = 0;
                    }
                }
            }
        }

        private void cboProjectOrToolbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshProjectToolboxes();
        }

        /// <summary>
        /// Only Project and ToolboxItem are cleared; the caller's projectsToUpdate list is left as
        /// it was.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            options.Project = null;
            options.ToolboxItem = null;
            this.Close();
        }

        // Check the name against the components of the toolbox set
        private NameCheckEnum CheckToolboxItemName(APIClasses.cToolboxSet toolbox, string nameToCheck="")
        {
            // An empty argument means the Name box is checked. Names under 3 characters fail, and
            // the comparison ignores case, so "bolt" clashes with an existing "BOLT". A null set
            // or a set without components returns OK.
            if (nameToCheck == "")
            {
                nameToCheck = txtName.Text;
            }
            if (nameToCheck == "" || nameToCheck.Length < 3)
            {
                return NameCheckEnum.RulesFailed;
            }

            if (toolbox != null)
            {
                if (toolbox.components != null)
                {
                    foreach (var toolboxComp in toolbox.components)
                    {
                        if (toolboxComp.Value.name != null && toolboxComp.Value.name.Value.ToUpper() == nameToCheck.ToUpper())
                        {
                            return NameCheckEnum.Exists;
                        }
                    }
                }
            }

            return NameCheckEnum.OK;
        }

        // Check the name against the existing projects or toolbox sets
        private NameCheckEnum CheckName(string nameToCheck = "")
        {
            // dynamic lets one loop walk either the project list or the toolbox-set list. An empty
            // argument falls back to txtName, so CheckName(txtDescription.Text) with an empty set
            // name checks the component name instead.
            dynamic projOrTool = null;
            if (nameToCheck == "")
            {
                nameToCheck = txtName.Text;
            }

            if (IsProject())
            {
                projOrTool = projects;
            }
            else
            {
                projOrTool = toolboxes;
            }


            if (nameToCheck == "" || nameToCheck.Length < 3)
            {
                return NameCheckEnum.RulesFailed;
            }

            if (projOrTool != null)
            {
                foreach (var proj in projOrTool)
                {
                    // Entries with an empty name are skipped rather than compared.
                    if (proj.name != "")
                    {
                        if (nameToCheck.ToUpper() == proj.name.ToUpper())
                        {
                            return NameCheckEnum.Exists;
                        }
                    }
                }
            }

            return NameCheckEnum.OK;
        }

        private void SetProjectsUnselected()
        {
            lvProjects.SelectedItems.Clear();
        }

        /// <summary>
        /// Reuses the caller's list, creating one if none was given. For each selected project with
        /// a cached assembly structure, the latest structure is fetched again before the project is
        /// added.
        /// </summary>
        private List<APIClasses.cProject> GetSelectedUpdateProjects()
        {
            if (projectsToUpdate == null)
            {
                projectsToUpdate = new List<APIClasses.cProject>();
            }
            projectsToUpdate.Clear();

            foreach (ProjectListBoxItem cb in lvProjects.SelectedItems)
            {
                // Refresh if latest set for project
                var assemblyStruct = cb.project.getAssemblyStructure();
                if (assemblyStruct != null)
                {
                    cb.project.setAssemblyStructure(server.GetLatestAssembly(assemblyStruct.id, assemblyStruct.projectId, false));
                }

                projectsToUpdate.Add(cb.project);
            }
            return projectsToUpdate;
        }

        /// <summary>
        /// Fails on an empty selection. With an assembly, every selected project whose cadId
        /// differs from the assembly id is listed one per line, and the user must answer Yes.
        /// Example: two selected, one created from another assembly, gives one name in the warning,
        /// and No returns false.
        /// </summary>
        private bool CheckSelectedProjects()
        {
            string notOnLatestProjectNames = "";
            var proceed = projectsToUpdate.Count > 0;
            if (assemblyToUpload != null)
            {
                if (projectsToUpdate.Count > 0) 
                {
                    foreach (var project in projectsToUpdate)
                    {
                        if (project.cadId != assemblyToUpload.id)
                        {
                            if (notOnLatestProjectNames != "")
                            {
                                notOnLatestProjectNames += "\n";
                            }
                            notOnLatestProjectNames += project.name;
                        }
                    }

                    if (notOnLatestProjectNames != "")
                    {
                        proceed = (MessageBox.Show("The following projects were originally created with different assemblies than the current. This could cause undesired results, do you want to continue?\n" +
                                            notOnLatestProjectNames, "Project Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes);
                    }
                }
            }
            return proceed;
        }


        /// <summary>
        /// The selection is gathered first, which also refreshes cached structures. Declining the
        /// empty-notes prompt returns with the form still open and the selection untouched.
        /// </summary>
        private void UpdateClicked()
        {
            var updateProjects = GetSelectedUpdateProjects();
            if (updateProjects.Count > 0)
            {
                if (txtComments.Text == "")
                {
                    if (MessageBox.Show("You have not entered any change notes. Would you like to continue with no comments?",
                                        "Change info missing", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                // The change notes travel to the caller on the assembly object, when there is one.
                if (assemblyToUpload != null)
                {
                    assemblyToUpload.comments = txtComments.Text;
                }
            }

            if (!CheckSelectedProjects())
            {
                // On failure the pick and the list are cleared, so the caller finds nothing to
                // update. Only an empty selection is told so; a declined warning is not.
                bool noneSelected = projectsToUpdate.Count == 0;
                options.Project = null;
                projectsToUpdate.Clear();

                if (noneSelected)
                {
                    MessageBox.Show("You have not selected any projects to update. Please select one or more projects to update and try again.", "No Project Selected", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }

            Close();
        }

        /// <summary>
        /// Zero when projects were never fetched, e.g. in update mode.
        /// </summary>
        int GetProjectCount()
        {

            if (projects != null)
            {
                return projects.Count;
            }

            return 0;
        }

        /// <summary>
        /// A new destination starts the assembly at version 1 with scale 1 and drops any previously
        /// chosen project.
        /// </summary>
        void ResetProjectAndAssembly()
        {

            if (assemblyToUpload != null)
            {
                assemblyToUpload.version = 1;
                assemblyToUpload.scaleFactor = 1;
            }
            options.Project = null;
        }

        /// <summary>
        /// The selected tab decides the path. Create mode validates the name, creates the project
        /// or toolbox item on the server, stores it in options and closes. A failed check shows a
        /// message and keeps the form open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (UpdateMode())
            {
                UpdateClicked();
            }
            else
            {
                ResetProjectAndAssembly();

                var index = cboProjToolboxes.SelectedIndex;

                // In toolbox mode CheckName compares txtName with toolbox-set names; only its
                // RulesFailed result is acted on there.
                var pCheck = CheckName();

                if (IsProject())
                {

                    var userInfo = server.GetUserInfo();

                    // Example: a limit of 5 with 5 projects already fetched blocks creation; with
                    // no user info the limit is not checked.
                    if ((userInfo != null) && (userInfo.GetMaxProjects() <= this.GetProjectCount()))
                    {
                        MessageBox.Show(string.Format("You have a maximum limit of {0} projects, and you already have {1} projects in jalvotia. Please check your subscription in accounts in jalvotia to increase your limit.", userInfo.GetMaxProjects(), this.GetProjectCount()), "Maximum Projects Exceeded", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        if (pCheck == NameCheckEnum.RulesFailed)
                        {
                            MessageBox.Show("Please enter a project name at least 3 characters long", "Project name error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        else if (pCheck == NameCheckEnum.Exists)
                        {

                            MessageBox.Show("A project with the name '" + txtName.Text + "' already exists. Please enter another name",
                                                "Project name exists", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        else
                        {
                            // A null reply leaves options.Project null, and the form still closes
                            // below.
                            var project = server.AddProject(txtName.Text, txtDescription.Text);
                            
                            if (project != null)
                            {
                                options.Project = project;
                            }

                        }
                    }

                }
                else
                {
                    var tCheck = CheckName(txtDescription.Text);
                    // Index 0 is the "new toolbox" entry: the set is created from the description
                    // text and then the component from the name.
                    if (index == 0)
                    {
                        if (pCheck == NameCheckEnum.RulesFailed)
                        {
                            MessageBox.Show("Please enter a toolbox name at least 3 characters long.", "Toolbox name error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        else if (tCheck == NameCheckEnum.RulesFailed)
                        {
                            MessageBox.Show("Please enter a toolbox set name at least 3 characters long.", "Toolbox name error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        else if (tCheck == NameCheckEnum.Exists)
                        {

                            MessageBox.Show("A toolbox set with the name '" + txtDescription.Text + "' already exists. Please enter another name.",
                                                "Toolbox set already exists", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        else
                        {
                            var toolbox = server.AddToolbox(txtDescription.Text);
                            options.ToolboxItem = server.AddToolboxToToolboxSet(txtName.Text, toolbox.id);
                        }
                    }
                    else
                    {
                        // Combo index minus one maps to the toolbox list, e.g. index 2 gives
                        // toolboxes[1], as set up in RefreshProjectToolboxes.
                        var toolbox = toolboxes[index - 1];
                        tCheck = CheckToolboxItemName(toolbox);
                        if (tCheck == NameCheckEnum.RulesFailed)
                        {
                            MessageBox.Show("Please enter a toolbox name at least 3 characters long.", "Toolbox name error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        else if (tCheck == NameCheckEnum.Exists)
                        {

                            MessageBox.Show("A toolbox component with the name '" + txtName.Text + "' already exists in toolbox set '" + toolbox.name + "'. Please enter another name.",
                                                "Toolbox already exists", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        else
                        {
                            options.ToolboxItem = server.AddToolboxToToolboxSet(txtName.Text, toolboxes[index - 1].id);
                        }

                    }
                }

                this.Close();
            }
        }

        private void cboProjectOrToolbox_DrawItem(object sender, DrawItemEventArgs e)
        {
            drawComboBoxItem((sender as ComboBox), e);
        }

        /// <summary>
        /// Items that are not CheckComboBoxItem are drawn as plain text in the form font. Check
        /// items are drawn by CheckBoxRenderer from their CheckState and Text, not from ToString.
        /// </summary>
        private void drawCheckComboBoxItem(ComboBox sender, DrawItemEventArgs e)
        {
            if (e.Index == -1)
                return;

            if (!(sender.Items[e.Index] is CheckComboBoxItem))
            {
                e.Graphics.DrawString(sender.Items[e.Index].ToString(), Font, Brushes.Black, new Point(e.Bounds.X, e.Bounds.Y));
                return;
            }

            CheckComboBoxItem item = (CheckComboBoxItem)sender.Items[e.Index];
            CheckBoxRenderer.RenderMatchingApplicationState = true;
            CheckBoxState state = item.CheckState ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
            CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.Bounds.X, e.Bounds.Y), e.Bounds, item.Text, Font, ((e.State & DrawItemState.Focus) == 0), state);

        }

        /// <summary>
        /// The designer sets owner-draw modes on these combos, so nothing appears unless this
        /// paints the background, the item text in black and the focus rectangle.
        /// </summary>
        private void drawComboBoxItem(ComboBox sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            Brush brush_Text = Brushes.Black;
            Font font = e.Font;
            if (e.Index > -1)
                e.Graphics.DrawString(sender.Items[e.Index].ToString(), font, brush_Text, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();

        }

        /// <summary>
        /// Name entry is on in toolbox mode or when the "new project" entry is chosen. The set-name
        /// box is enabled only for index 0, the "new toolbox" entry, so picking index 2 disables
        /// and clears it.
        /// </summary>
        private void cboProjToolboxes_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool nameEnabled = ((cboProjectOrToolbox.SelectedItem == "Toolbox") || (cboProjToolboxes.SelectedItem == newProjectsString));

            bool descEnabled = (cboProjToolboxes.SelectedIndex == 0);

            SetNameDescEnabled(nameEnabled);

            if (nameEnabled)
            {
                txtName.Focus();
            }
            SetDescEnabled(descEnabled);
        }

        private void cboProjToolboxes_DrawItem(object sender, DrawItemEventArgs e)
        {
            drawComboBoxItem((sender as ComboBox), e);
        }

        private void richTextBox7_TextChanged(object sender, EventArgs e)
        {
        }


        private void tabAdvanced_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The dialog opens at the saved folder; only an OK choice updates the box and saves
        /// options.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            var fDialog = new FolderBrowserDialog();
            fDialog.SelectedPath = options.General.meshFolder;
            if (fDialog.ShowDialog() == DialogResult.OK)
            {
                options.General.meshFolder = fDialog.SelectedPath;
                txtMesh.Text = fDialog.SelectedPath;
                options.Save();
            }
        }


        /// <summary>
        /// Screen quality replaces the slider, so the slider panel is disabled while this box is
        /// ticked.
        /// </summary>
        private void chkUseScreen_CheckedChanged(object sender, EventArgs e)
        {
            pnMeshQuality.Enabled = !chkUseScreen.Checked;

            options.MeshQuality.UseScreenQuality = chkUseScreen.Checked;
            options.Save();
        }

        /// <summary>
        /// Inverse of the load mapping: slider value over maximum, e.g. 3/4 = 0.75.
        /// </summary>
        private void sliderQuality_Scroll(object sender, EventArgs e)
        {
            options.MeshQuality.SimpleQuality = (double)sliderQuality.Value / (double)sliderQuality.Maximum;
            options.Save();
        }

        /// <summary>
        /// Credentials and useKey=false are saved only after a successful login. A failure just
        /// shows the red label, and the stored credentials keep their old values.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            server.Login(txtEmail.Text, txtPassword.Text);
            if (server.IsLoggedIn())
            {
                SetOKEnabled(true);
                rtStatusOk.Visible = true;
                rtStatusFail.Visible = false;
                options.General.userName = txtEmail.Text;
                options.General.password = txtPassword.Text;
                options.General.useKey = false;
                options.Save();
                RefreshLogin();

                // Switching after RefreshLogin means the Selecting guard already sees a live
                // session.
                tabControl1.SelectedTab = tabUpload;
            }
            else
            {
                rtStatusOk.Visible = false;
                rtStatusFail.Visible = true;
            }
        }

        private void rtStatusFail_TextChanged(object sender, EventArgs e)
        {

        }


        private void txtEmail_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Blocks every tab but Login while logged out, and sets the OK caption to match the target
        /// tab.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if ((!server.IsLoggedIn()) && (showLoginMessage) && (e.TabPage != tabLogin))
            {
                MessageBox.Show("Please login with your jalvotia credentials or using a jalvotia user key and try clicking the tab again.", "Login to Jalvotia", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
            }

            if (e.TabPage == tabUpdate)
            {
                btnOK.Text = "&UPDATE";
            }

            if (e.TabPage == tabUpload)
            {
                btnOK.Text = "&CREATE";
            }

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void txtSchemaPrefix_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnSaveItems_Click(object sender, EventArgs e)
        {
            itemNumberingToOptions();
        }

        /// <summary>
        /// Opens the dashboard for the configured server type.
        /// </summary>
        private void pbHeader_Click(object sender, EventArgs e)
        {
            WebClient.GotoDashboard(options.General.serverType, "");
        }

        /// <summary>
        /// Each settings checkbox writes its state into options and saves at once, so Cancel does
        /// not undo a changed setting.
        /// </summary>
        private void chkSeperateMultibody_CheckedChanged(object sender, EventArgs e)
        {
            options.MeshQuality.MultiBodyAsAssembly = chkSeperateMultibody.Checked;
            options.Save();
        }

        private void chkSurface_CheckedChanged(object sender, EventArgs e)
        {
            options.MeshQuality.IncludeSurfaceBodies = chkSurface.Checked;
            options.Save();
        }

        private void chkIncludeHidden_CheckedChanged(object sender, EventArgs e)
        {
            options.MeshQuality.IncludeHiddenItems = chkIncludeHidden.Checked;
            options.Save();
        }

        private void rtVer_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens whatever link was clicked in the login help text.
        /// </summary>
        private void rtLoginInfo_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            WebClient.GotoUrl(e.LinkText);
        }

        private void rtName_TextChanged(object sender, EventArgs e)
        {

        }

        private void pnlNameDesc_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            WebClient.GotoUrl("https://forum.vendor.example/c/questions");
        }

        private void txtMesh_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnLogout_Click(object sender, EventArgs e)
        {
            Logout();
        }

        private void cboProjects_DrawItem(object sender, DrawItemEventArgs e)
        {
            drawCheckComboBoxItem((sender as ComboBox), e);
        }

        /// <summary>
        /// Picks the project at the same index in the current update list, works out the assembly's
        /// next version and scale in the same way as lvProjects_SelectedIndexChanged, then toggles
        /// the clicked item's check state and redraws the combo.
        /// </summary>
        private void cboProjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            var projectsForUpdate = GetUpdateProjects();

            options.Project = projectsForUpdate[cboProjects.SelectedIndex];

            if (assemblyToUpload != null)
            {
                if ((options.Project.cadScaleFactor.GetValueOrDefault() == 0) || (options.Project.cadVersion.GetValueOrDefault() == 0))
                {
                    var latestAssembly = server.GetLatestAssembly(assemblyToUpload.id, options.Project.id, true);
                    if (latestAssembly != null && latestAssembly.projectId == options.Project.id)
                    {
                        assemblyToUpload.version = latestAssembly.version + 1;
                        assemblyToUpload.scaleFactor = latestAssembly.scaleFactor;
                        options.Project.cadScaleFactor = assemblyToUpload.scaleFactor;
                        options.Project.cadVersion = assemblyToUpload.version;
                    }
                    else
                    {
                        latestAssembly = server.GetLatestAssembly(options.Project.cadId, options.Project.id, true);
                        if (latestAssembly != null && latestAssembly.projectId == options.Project.id)
                        {
                            assemblyToUpload.version = latestAssembly.version + 1;
                            assemblyToUpload.scaleFactor = latestAssembly.scaleFactor;
                            options.Project.cadScaleFactor = assemblyToUpload.scaleFactor;
                            options.Project.cadVersion = assemblyToUpload.version;
                        }
                    }
                }
                else
                {
                    assemblyToUpload.version = (int)options.Project.cadVersion;
                    assemblyToUpload.scaleFactor = (double)options.Project.cadScaleFactor;
                }
            }

            ComboBox cbo = (ComboBox)sender;

            var selectedItem = (CheckComboBoxItem)cbo.SelectedItem;

            selectedItem.CheckState = !selectedItem.CheckState;

            if (assemblyToUpload != null)
            {
                rtVersion.Text = assemblyToUpload.version.ToString();
            }

            cbo.Refresh();

        }

        private void btnPrivacy_Click(object sender, EventArgs e)
        {
            WebClient.GotoUrl("https://www.vendor.example/docs/privacy.html");
        }

        private void chkCentrePartOrigins_CheckedChanged(object sender, EventArgs e)
        {
            options.General.centrePartOrigins = chkCentrePartOrigins.Checked;
            options.Save();
        }

        private void chkCentreBodyOrigins_CheckedChanged(object sender, EventArgs e)
        {
            options.General.centreBodyOrigins = chkCentreBodyOrigins.Checked;
            options.Save();
        }

        private void chkIncludeProperties_CheckedChanged(object sender, EventArgs e)
        {
            options.General.includeProperties = chkIncludeProperties.Checked;
            options.Save();
        }

        private void richTextBox9_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// On success the key and useKey=true are saved, so the next RefreshLoginTab shows the key
        /// panel.
        /// </summary>
        private void btnLoginWithKey_Click(object sender, EventArgs e)
        {
            server.LoginWithKey(txtAccessKey.Text);
            if (server.IsLoggedIn())
            {
                SetOKEnabled(true);
                rtKeySucceeded.Visible = true;
                rtKeyFailed.Visible = false;
                options.General.accessKey = txtAccessKey.Text;
                options.General.useKey = true;
                options.Save();
                RefreshLogin();
                tabControl1.SelectedTab = tabUpload;
            }
            else
            {
                rtKeySucceeded.Visible = false;
                rtKeyFailed.Visible = true;
            }
        }

        private void btnLogoutKey_Click(object sender, EventArgs e)
        {
            Logout();
        }

        private void rtKeySucceeded_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Revalidates on every keystroke so the key login button tracks the text.
        /// </summary>
        private void txtAccessKey_TextChanged(object sender, EventArgs e)
        {
            CheckAccessKey();
        }

        /// <summary>
        /// Fetches all projects on first use if none are loaded yet, as in update mode; fetched
        /// here they are not sorted. Unticking shows the caller's list again.
        /// </summary>
        private void chkShowAllProjects_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowAllProjects.Checked)
            {
                if (projects == null)
                {
                    projects = server.GetProjects(true);
                }
                RefreshProjects(projects);
            }
            else
            {
                RefreshProjects(currentProjects);
            }

        }

        private void tabUpdate_Click(object sender, EventArgs e)
        {

        }

        private void chkViewInJalvotia_CheckedChanged(object sender, EventArgs e)
        {
            options.General.viewInJalvotia = chkViewInJalvotia.Checked;
            options.Save();
        }

        /// <summary>
        /// Radio switches only change which panel shows; useKey is saved only by a successful
        /// login.
        /// </summary>
        private void rdoAccessKey_CheckedChanged(object sender, EventArgs e)
        {
            pnlAccessKey.Visible = true;
            pnlUserLogin.Visible = false;
        }

        private void rdoUserLogin_CheckedChanged(object sender, EventArgs e)
        {
            pnlAccessKey.Visible = false;
            pnlUserLogin.Visible = true;
        }

        /// <summary>
        /// Takes the item just added to the selection as options.Project. If that project has no
        /// cached version or scale (null or 0), the server is asked for its latest assembly, first
        /// by the upload's id and then by the project's cadId. Only a result for this project
        /// counts, and the next version is its version plus one, e.g. 3 becomes 4. The values are
        /// cached on the project.
        /// </summary>
        private void lvProjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            var proj = GetLastSelectedItem();
            if (proj == null)
            {
                return;
            }

            options.Project = proj.project;

            PopulateLastSelectedItems();


            if (assemblyToUpload != null)
            {
                if ((options.Project.cadScaleFactor.GetValueOrDefault() == 0)
                    || (options.Project.cadVersion.GetValueOrDefault() == 0))
                {
                    var latestAssembly = server.GetLatestAssembly(assemblyToUpload.id, options.Project.id, true);
                    if (latestAssembly != null && latestAssembly.projectId == options.Project.id)
                    {
                        assemblyToUpload.version = latestAssembly.version + 1;
                        assemblyToUpload.scaleFactor = latestAssembly.scaleFactor;
                        options.Project.cadScaleFactor = assemblyToUpload.scaleFactor;
                        options.Project.cadVersion = assemblyToUpload.version;
                        options.Project.setAssemblyStructure(latestAssembly);
                    }
                    else
                    {
                        latestAssembly = server.GetLatestAssembly(options.Project.cadId, options.Project.id, true);
                        if (latestAssembly != null && latestAssembly.projectId == options.Project.id)
                        {
                            assemblyToUpload.version = latestAssembly.version + 1;
                            assemblyToUpload.scaleFactor = latestAssembly.scaleFactor;
                            options.Project.cadScaleFactor = assemblyToUpload.scaleFactor;
                            options.Project.cadVersion = assemblyToUpload.version;
                            options.Project.setAssemblyStructure(latestAssembly);
                        }
                    }
                }
                else
                {
                    // Cached values are used as they are, so selecting the same project again
                    // keeps 4 rather than moving on to 5.
                    assemblyToUpload.version = (int)options.Project.cadVersion;
                    assemblyToUpload.scaleFactor = (double)options.Project.cadScaleFactor;
                }
            }

            if (assemblyToUpload != null)
            {
                rtVersion.Text = assemblyToUpload.version.ToString();
            }

        }

        /// <summary>
        /// Returns a selected item missing from the previous snapshot; if several are new, the last
        /// in list order wins. Example: snapshot {A}, selection {A, C} gives C. With nothing new,
        /// as after a deselection, it falls back to the first selected item, or null.
        /// </summary>
        public ProjectListBoxItem GetLastSelectedItem()
        {
            ProjectListBoxItem lastChecked = null;
            foreach (ProjectListBoxItem cb in lvProjects.SelectedItems)
            {
                if (!LastSelectedItems.Contains(cb))
                {
                    lastChecked = cb;
                }
            }

            if (lastChecked == null)
            {
                lastChecked = (ProjectListBoxItem)lvProjects.SelectedItem;
            }
            return lastChecked;
        }

        /// <summary>
        /// Called after each handled change so the next event compares against the current
        /// selection.
        /// </summary>
        public void PopulateLastSelectedItems()
        {

            LastSelectedItems.Clear();
            foreach (ProjectListBoxItem cb in lvProjects.SelectedItems)
            {
                LastSelectedItems.Add(cb);
            }
        }

        /// <summary>
        /// List item for the check-drawing combo, holding display text, a check flag and its
        /// project. ToString returns a fixed caption, so anything drawing it via ToString shows
        /// that caption instead of Text.
        /// </summary>
        public class CheckComboBoxItem
        {
            private bool _checkState;
            private APIClasses.cProject _project;
            private string _text = "";

            public CheckComboBoxItem(string text, bool initialCheckState, APIClasses.cProject project)
            {

                _checkState = initialCheckState;
                _text = text;
                _project = project;
            }

            public bool CheckState
            {
                get { return _checkState; }
                set { _checkState = value; }
            }

            public string Text
            {
                get { return _text; }
                set { _text = value; }
            }

            public APIClasses.cProject Project
            {
                get { return _project; }
                set { _project = value; }
            }

            public override string ToString()
            {
                return "Select Options";
            }
        }

        /// <summary>
        /// Wraps a project so the ListBox shows its name. Equality is by reference, and
        /// RefreshProjects creates new wrappers each time.
        /// </summary>
        public class ProjectListBoxItem
        {
            public APIClasses.cProject project;

            public override string ToString()
            {
                return project.name;
            }

            public ProjectListBoxItem(APIClasses.cProject project)
            {
                this.project = project;
            }
        }

        private void chkAutoMatch_CheckedChanged(object sender, EventArgs e)
        {
            options.General.autoMatch = chkAutoMatch.Checked;
            options.Save();
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the form's current width and height, e.g. "1498:1186".
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this.Width.ToString() + ":" + this.Height.ToString());
        }
    }
}
