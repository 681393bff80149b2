/*
 * Shows two part/assembly trees side by side so a user can pair their components and then merge
 * the left tree with its partners. The constructor keeps the two inputs as originals and works on
 * the results of their Copy methods. Each match button may take fresh copies, then runs one
 * matching strategy and rebuilds both tree views through populateTreeView and populateNode. Each
 * tree node and its component point at each other through node.Tag and component.tag, and matched
 * components point at each other through matchedComponent; node colours, tracking across trees and
 * manual matching all rely on these links. The matched and unmatched totals shown, and read by OK,
 * come from the left tree only.
 */
using Jalvotia.CommonControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvotia.CommonClasses
{
    public partial class frmAssemblyCompare2 : Form
    {
        #region Global Variables
        /// <summary>
        /// Nodes whose components were passed as selectedComps to populateTreeView; they are
        /// gathered while the trees are built and scrolled into view afterwards. Both lists are
        /// emptied at the start of every rebuild.
        /// </summary>
        List<TreeNode> nodesToSelect1 = new List<TreeNode>();
        List<TreeNode> nodesToSelect2 = new List<TreeNode>();
        /// <summary>
        /// Working assemblies that the match buttons change; every rebuild of the tree views reads
        /// these, and GetMergedAssembly returns assembly1.
        /// </summary>
        cRootPartOrAssembly assembly1 = null;
        cRootPartOrAssembly assembly2 = null;
        APIClasses.cProject project = null;
        /// <summary>
        /// The assemblies given to the constructor; match buttons that start over take fresh copies
        /// from these, so earlier matches on the working pair are dropped.
        /// </summary>
        cRootPartOrAssembly originalAssembly1 = null;
        cRootPartOrAssembly originalAssembly2 = null;
        /// <summary>
        /// Totals from the left tree, set through ShowStatus; btnOK_Click reads unmatchedComponents
        /// to decide whether to warn.
        /// </summary>
        int matchedComponents = 0;
        int unmatchedComponents = 0;
        /// <summary>
        /// Set while one tree's handler moves the other tree, so the other tree's AfterSelect,
        /// raised by that move, does not track back.
        /// </summary>
        bool isTracking = false;
        /// <summary>
        /// Passed on to name matching and AutoMatch; this form does not read it otherwise.
        /// </summary>
        int allowedDifference = 0;
        #endregion

        #region Form Events
        /// <summary>
        /// With this constructor the assemblies stay null, so the Load handler builds no trees.
        /// </summary>
        public  frmAssemblyCompare2()
        {
            InitializeComponent();            
        }
        /// <summary>
        /// assy1 and assy2 must not be null, as Copy is called on both at once. project may be
        /// null, and then the title keeps its designer text. Matching runs here, before the form
        /// loads, so the trees are built once by the match and again in the Load handler.
        /// </summary>
        public frmAssemblyCompare2(cRootPartOrAssembly assy1, cRootPartOrAssembly assy2, APIClasses.cProject project, bool autoMatch, int allowedDifference)
        {
            InitializeComponent();
            originalAssembly1 = assy1;
            originalAssembly2 = assy2;
            assembly1 = assy1.Copy();
            assembly2 = assy2.Copy();
            this.project = project;
            this.allowedDifference = allowedDifference;
            if (this.project != null)
            {
                this.Text = "Assembly Compare For Project: " + project.name;
            }
            // Because chkClearPrevious starts checked, the ID match chosen when autoMatch is false
            // also takes fresh copies of the originals.
            MatchComponents(autoMatch);
        }
        private void frmAssemblyCompare2_Load(object sender, EventArgs e)
        {
            // Null only when the parameterless constructor was used.
            if (assembly1 != null)
            {
                populateTreeView(assembly1, assembly2);
            }
        }
        private void ShowStatus(int matchedComponents, int unMatchedComponents)
        {
            // The fields are overwritten so the OK check sees the totals last shown; for 12 and 3
            // the box reads two lines, MATCHED COMPS: 12 and UNMATCHED COMPS: 3.
            this.matchedComponents = matchedComponents;
            this.unmatchedComponents = unMatchedComponents;
            rtAssy1.Text = "MATCHED COMPS: " + matchedComponents.ToString() + "\nUNMATCHED COMPS: " + unMatchedComponents.ToString();
            return;
        }
        #endregion

        #region TreeView Functions
        /// <summary>
        /// True when the component itself or any component below it has no partner. The search is
        /// depth first and stops at the first unmatched one, so a component without a partner
        /// returns true at once without looking at its children. Null gives false.
        /// </summary>
        public bool hasUnmatchedComponents(cPartOrAssembly component)
        {
            if (component == null)
            {
                return false;
            }
            if (component.matchedComponent == null)
            {
                return true;
            }
            if (component.children != null)
            {
                foreach (cPartOrAssembly child in component.children)
                {
                    if (hasUnmatchedComponents(child))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Selects every listed node through the tree's ToggleNode(node, true) and scrolls to it; a
        /// null list does nothing. EnsureNodesVisible below only scrolls and leaves the selection
        /// alone.
        /// </summary>
        public void SelectNodes(MultiSelectTreeview treeView, List<TreeNode> nodesToSelect)
        {
            if (nodesToSelect == null)
            {
                return;
            }
            foreach (TreeNode node in nodesToSelect)
            {
                treeView.ToggleNode(node, true);
                node.EnsureVisible();
            }
        }
        public void EnsureNodesVisible(MultiSelectTreeview treeView, List<TreeNode> nodes)
        {
            if (nodes == null)
            {
                return;
            }
            foreach (TreeNode node in nodes)
            {
                node.EnsureVisible();
            }
        }
        /// <summary>
        /// Only the top level is opened; deeper levels stay collapsed unless EnsureVisible opens
        /// their ancestors.
        /// </summary>
        public void ExpandRootNodes(TreeNode rootNode1, TreeNode rootNode2)
        {
            if (rootNode1 != null)
            {
                rootNode1.Expand();
            }
            if (rootNode2 != null)
            {
                rootNode2.Expand();
            }
        }
        /// <summary>
        /// Rebuilds both trees from scratch and resets the totals. Selection is cleared before the
        /// nodes are removed, so the multi-select list holds no node that has left its tree.
        /// Children are sorted in the model before nodes are built, so node order follows that
        /// sort. Only the left tree is built with countMatched set, so the status shows left-side
        /// totals; with Show Unmatched Only, nodes left out are not counted.
        /// </summary>
        public void populateTreeView(cRootPartOrAssembly assy1, cRootPartOrAssembly assy2, List<cPartOrAssembly> selectedComps = null)
        {
            nodesToSelect1.Clear();
            nodesToSelect2.Clear();

            treeView1.ClearSelectedNodes();
            treeView2.ClearSelectedNodes();
            matchedComponents = 0;
            unmatchedComponents = 0;
            treeView1.Nodes.Clear();
            treeView2.Nodes.Clear();

            TreeNode node1 = new TreeNode();
            TreeNode node2 = new TreeNode();
            assy1.OrderChildrenByName(true, true);
            assy2.OrderChildrenByName(true, true);
            nodesToSelect1.Clear();
            nodesToSelect2.Clear();

            populateNode(node1, assy1, chkShowUnmatchedOnly.Checked, false, selectedComps, nodesToSelect1, true);
            populateNode(node2, assy2, chkShowUnmatchedOnly.Checked, false, selectedComps, nodesToSelect2);

            treeView1.Nodes.Add(node1);
            treeView2.Nodes.Add(node2);
            ExpandRootNodes(node1, node2);
            EnsureNodesVisible(treeView1, nodesToSelect1);
            EnsureNodesVisible(treeView2, nodesToSelect2);
            // Reports the counts that populateNode added to the fields during the left build.
            ShowStatus(matchedComponents, unmatchedComponents);
        }
        /// <summary>
        /// Assumes the node's Tag holds a cPartOrAssembly, as populateNode sets it.
        /// </summary>
        private bool hasUnmatchedComponents(TreeNode node)
        {
            return hasUnmatchedComponents((cPartOrAssembly)node.Tag);
        }
        /// <summary>
        /// Recolours a node after its match changes; with recursive set, children are done first,
        /// then the node itself. Colours are reset to a new TreeNode's defaults before the matched
        /// colour, so an unmatched node loses any earlier green or orange. Only this node and, when
        /// recursive, its descendants are recoloured; ancestors keep their colours. The node must
        /// sit in a MultiSelectTreeview, since its TreeView is cast and then called.
        /// </summary>
        private void updateNode(TreeNode node, bool recursive)
        {
            if (recursive)
            {
                foreach (TreeNode node2 in node.Nodes)
                {
                    updateNode(node2, recursive);
                }
            }
            cPartOrAssembly component = (cPartOrAssembly)node.Tag;
            // Computed live from the model, unlike populateNode, which takes this from its caller.
            bool unmatchedComponents = hasUnmatchedComponents(component);
            var treeView = (MultiSelectTreeview)node.TreeView;
            var defaultNode = new TreeNode();
            node.BackColor = defaultNode.BackColor;
            node.ForeColor = defaultNode.ForeColor;
            if (component.matchedComponent != null)
            {
                if (unmatchedComponents)
                {
                    node.BackColor = Color.Orange;
                }
                else
                {
                    node.BackColor = Color.LightGreen;
                }
            }
            // The tree is given the node only after its colours are final.
            treeView.AddNodeToColourDictionary(node);
        }
        /// <summary>
        /// Fills node from component, then builds one child node per shown child, recursing down.
        /// hasUnmatchedComponents comes from the parent's check of this component, so for a matched
        /// node it is true when something below is unmatched: matched with an unmatched descendant
        /// gives orange, matched with everything below matched gives green, and an unmatched node
        /// keeps the default colour. With unmatchedOnly, a child is shown only if it or a
        /// descendant is unmatched, so fully matched branches vanish. With countMatched set, each
        /// shown node adds one to exactly one total.
        /// </summary>
        public void populateNode(
            TreeNode node,
            cPartOrAssembly component,
            bool unmatchedOnly,
            bool hasUnmatchedComponents,
            List<cPartOrAssembly> selectedComps = null,
            List<TreeNode> selectedNodes = null,
            bool countMatched = false)
        {
            // The label is the name followed by the index in brackets, e.g. Bracket[3] for name
            // Bracket and idx 3.
            node.Text = component.rootReference.name + "[" + component.rootReference.idx.ToString() + "]";
            if (component.matchedComponent != null)
            {
                if (countMatched)
                {
                    matchedComponents++;
                }
                if (hasUnmatchedComponents)
                {
                    node.BackColor = Color.Orange;
                }
                else
                {
                    node.BackColor = Color.LightGreen;
                }
            }
            else if (countMatched)
            {
                unmatchedComponents++;
            }
            node.Tag = component;
            // The link back lets code holding a component find its node, as trackMatchedNode and
            // btnMatchSelected_Click do through a partner's tag. A component left out of this
            // build keeps the node set by an earlier one.
            component.tag = node;
            if (selectedComps != null)
            {
                if (selectedComps.Contains(component))
                {
                    // selectedNodes must be non-null whenever selectedComps is given, or this Add
                    // throws.
                    selectedNodes.Add(node);
                }
            }

            if (component.children != null)
            {
                foreach (cPartOrAssembly child in component.children)
                {
                    bool childHasUnmatched = this.hasUnmatchedComponents(child);
                    // Same as !unmatchedOnly || childHasUnmatched.
                    if ((unmatchedOnly && childHasUnmatched) || !unmatchedOnly)
                    {
                        TreeNode childNode = new TreeNode();
                        node.Nodes.Add(childNode);
                        populateNode(childNode, child, unmatchedOnly, childHasUnmatched, selectedComps, selectedNodes, countMatched);
                    }
                }
            }
        }
        /// <summary>
        /// True when both nodes are roots, or when the left parent's partner is the right parent's
        /// component. A root paired with a non-root gives false, since exactly one parent tag is
        /// null. btnMatchSelected_Click uses it to warn before matching under unpaired parents.
        /// </summary>
        public bool isParentMatched(TreeNode node1, TreeNode node2)
        {
            // Parent is null for a root; populateNode gives every other node's parent a Tag.
            object parent = node1.Parent?.Tag;
            object parent2 = node2.Parent?.Tag;
            if (parent != null && parent2 != null)
            {
                return (((cPartOrAssembly)parent).matchedComponent == ((cPartOrAssembly)parent2));
            }
            else
            {
                return (parent == parent2);
            }
        }
        /// <summary>
        /// The nodes shown, with all below them, that are matched (or unmatched), as populateNode
        /// counts them.
        /// </summary>
        private int CountNodes(TreeNodeCollection nodes, bool matched)
        {
            int count = 0;
            foreach (TreeNode node in nodes)
            {
                if (isMatchedNode(node) == matched)
                {
                    count++;
                }
                count += CountNodes(node.Nodes, matched);
            }
            return count;
        }
        /// <summary>
        /// A null node, as when a tree has no selection, counts as not matched.
        /// </summary>
        public bool isMatchedNode(TreeNode node)
        {
            if (node != null)
            {
                cPartOrAssembly component = (cPartOrAssembly)node.Tag;
                return component.matchedComponent != null;
            }
            return false;
        }
        /// <summary>
        /// Mirrors one tree's action in the other. With expandCollapse, the partner node is opened
        /// or closed to follow node's state; otherwise the partner is selected, which raises the
        /// other tree's AfterSelect, kept from tracking back by isTracking. When node has no
        /// partner, the other tree's selection is cleared only if it shows a matched node, so a
        /// pair from an earlier click does not look current.
        /// </summary>
        public void trackMatchedNode(TreeNode node, bool expandCollapse)
        {
            cPartOrAssembly comp1 = (cPartOrAssembly)node.Tag;
            cPartOrAssembly comp2 = comp1.matchedComponent;
            if (comp2 != null)
            {
                TreeNode node2 = (TreeNode)comp2.tag;
                // A partner that "Show Unmatched Only" leaves out keeps a node no tree holds.
                if (node2 != null && node2.TreeView != null)
                {
                    if (expandCollapse)
                    {
                        if (node.IsExpanded)
                        {
                            node2.Expand();
                        }
                        else
                        {
                            node2.Collapse();
                        }
                    }
                    else
                    {
                        ((MultiSelectTreeview)node2.TreeView).SelectNode(node2);
                    }
                }
            }
            else
            {
                if (node.TreeView == treeView1)
                {
                    if (isMatchedNode(treeView2.SelectedNode))
                    {
                        treeView2.ClearSelectedNodes();
                    }
                }
                else if (isMatchedNode(treeView1.SelectedNode))
                {
                    treeView1.ClearSelectedNodes();
                }
            }
        }
        #endregion

        #region Form functions
        /// <summary>
        /// The first match, run by the constructor: the auto match when asked, else a match by ID.
        /// </summary>
        void MatchComponents(bool autoMatch)
        {
            if (autoMatch)
            {
                btnAutoMatch_Click(btnAutoMatch, null);
            }
            else
            {
                btnMatchComponentId_Click(btnMatchComponentId, null);

            }
        }
        /// <summary>
        /// With Clear Previous Matches checked, matching restarts from fresh copies of the
        /// originals; unchecked, it adds to the matches already on the working pair. The two lists
        /// are handed to MatchComponents and not read afterwards here.
        /// </summary>
        private void btnMatchComponentId_Click(object sender, EventArgs e)
        {
            if (chkClearPrevious.Checked)
            {
                assembly1 = originalAssembly1.Copy();
                assembly2 = originalAssembly2.Copy();
            }
            List<cPartOrAssembly> unmatched1 = new List<cPartOrAssembly>();
            List<cPartOrAssembly> unmatched2 = new List<cPartOrAssembly>();
                // Of the first five flags only the third is set; the index and name buttons set
                // the first and second, the position and closest buttons the fourth and fifth.
                assembly1.MatchComponents(assembly2, false, false, true, false, false, true, unmatched1, unmatched2, true, true, 0);
                populateTreeView(assembly1, assembly2);
        }
        private void btnMatchName_Click(object sender, EventArgs e)
        {

            if (chkClearPrevious.Checked)
            {
                assembly1 = originalAssembly1.Copy();
                assembly2 = originalAssembly2.Copy();
            }
            List<cPartOrAssembly> unmatched1 = new List<cPartOrAssembly>();
            List<cPartOrAssembly> unmatched2 = new List<cPartOrAssembly>();
            // Unlike the ID and index runs, this one passes the full path box and
            // allowedDifference instead of true and 0.
            assembly1.MatchComponents(assembly2, false, true, false, false, false, true, unmatched1, unmatched2, true, chkMatchFullPath.Checked, allowedDifference);

            populateTreeView(assembly1, assembly2);
        }

        private void btnMatchIndex_Click(object sender, EventArgs e)
        {
            if (chkClearPrevious.Checked)
            {
                assembly1 = originalAssembly1.Copy();
                assembly2 = originalAssembly2.Copy();
            }
            List<cPartOrAssembly> unmatched1 = new List<cPartOrAssembly>();
            List<cPartOrAssembly> unmatched2 = new List<cPartOrAssembly>();
            assembly1.MatchComponents(assembly2, true, false, false, false, false, true, unmatched1, unmatched2, true, true, 0);

            populateTreeView(assembly1, assembly2);
        }
        private void btnMatchTransform_Click(object sender, EventArgs e)
        {

            // Always starts from fresh copies, whatever Clear Previous Matches says; the same
            // holds for btnMatchClosest_Click and btnAutoMatch_Click.
            assembly1 = originalAssembly1.Copy();
            assembly2 = originalAssembly2.Copy();
            List<cPartOrAssembly> unmatched1 = new List<cPartOrAssembly>();
            List<cPartOrAssembly> unmatched2 = new List<cPartOrAssembly>();
            assembly1.MatchComponents(assembly2, false, false, false, true, false, true, unmatched1, unmatched2, true, true, 0);

            populateTreeView(assembly1, assembly2);
        }

        private void btnMatchClosest_Click(object sender, EventArgs e)
        {

            assembly1 = originalAssembly1.Copy();
            assembly2 = originalAssembly2.Copy();
            List<cPartOrAssembly> unmatched1 = new List<cPartOrAssembly>();
            List<cPartOrAssembly> unmatched2 = new List<cPartOrAssembly>();
            assembly1.MatchComponents(assembly2, false, false, false, false, true, true, unmatched1, unmatched2, true, true, 0);

            populateTreeView(assembly1, assembly2);
        }

        /// <summary>
        /// A full rebuild is needed because populateNode decides which nodes exist; the totals are
        /// recounted with it.
        /// </summary>
        private void chkShowUnmatchedOnly_CheckedChanged(object sender, EventArgs e)
        {
            populateTreeView(assembly1, assembly2);
        }

        /// <summary>
        /// Pairs the i-th selected node on the left with the i-th on the right, by position in the
        /// two SelectedNodes lists. Unequal counts stop with an error, and a parent mismatch the
        /// user declines stops before any link changes. For each pair the links are set both ways
        /// and the pair's nodes recoloured, with their subtrees when Match Children is checked.
        /// </summary>
        private void btnMatchSelected_Click(object sender, EventArgs e)
        {
            List<TreeNode> selectedNodes = treeView1.SelectedNodes;
            List<TreeNode> selectedNodes2 = treeView2.SelectedNodes;
            // This local list shadows the field of the same name; ShowStatus below writes the
            // field.
            List<cPartOrAssembly> matchedComponents = new List<cPartOrAssembly>();
            cPartOrAssembly comp1 = null;
            cPartOrAssembly comp2 = null;
            bool parentsMatched = true;
            if (selectedNodes != null && selectedNodes2 != null)
            {
                if (selectedNodes.Count != selectedNodes2.Count)
                {
                    MessageBox.Show("The number of selected items must be the same on both assemblies to match components. Please ensure count is the same and try again\n" +
                        "Left selection count:" + selectedNodes.Count.ToString() + "\n" +
                        "Right selection count:" + selectedNodes2.Count.ToString(), "Please change selection...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                for (int ctr = 0; ctr < selectedNodes.Count; ctr++)
                {
                    // Every pair is checked first, so a refusal leaves all pairs as they were.
                    parentsMatched = parentsMatched && isParentMatched(selectedNodes[ctr], selectedNodes2[ctr]);
                }
                if (!parentsMatched)
                {
                    if (MessageBox.Show("One or more parents do not match, would you like to ignore and match anyway?", "Parents do not match", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                }
                for (int ctr = 0; ctr < selectedNodes.Count; ctr++)
                {
                    comp1 = (cPartOrAssembly)selectedNodes[ctr].Tag;
                    comp2 = (cPartOrAssembly)selectedNodes2[ctr].Tag;
                    // A partner either had before is let go, so that no link is left one way only.
                    foreach (cPartOrAssembly oldPartner in new[] { comp1.matchedComponent, comp2.matchedComponent })
                    {
                        // Example: with A1 matched to B1 and A2 to B2, matching A1 to B2 clears B1
                        // and A2 and recolours their nodes; the new pair needs no clearing since
                        // it is linked next.
                        if (oldPartner != null && oldPartner != comp1 && oldPartner != comp2)
                        {
                            oldPartner.matchedComponent = null;
                            TreeNode oldNode = (TreeNode)oldPartner.tag;
                            if (oldNode != null && oldNode.TreeView != null)
                            {
                                updateNode(oldNode, false);
                            }
                        }
                    }
                    comp1.matchedComponent = comp2;
                    comp2.matchedComponent = comp1;
                    matchedComponents.Add(comp1);
                    matchedComponents.Add(comp2);
                    // Match Children is hidden but starts checked, so by default each pair's
                    // children are auto-matched and the whole subtrees recoloured.
                    if (chkMatchChildren.Checked)
                    {
                        comp1.AutoMatch(comp2, chkMatchFullPath.Checked, allowedDifference);
                    }
                    updateNode(selectedNodes[ctr], chkMatchChildren.Checked);
                    updateNode(selectedNodes2[ctr], chkMatchChildren.Checked);
                }
                // The left tree is counted again, as children may have been matched too.
                ShowStatus(CountNodes(treeView1.Nodes, true), CountNodes(treeView1.Nodes, false));
            }
        }

        private void chkTrackMatched_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Selecting on either side selects the partner on the other when Track Matched Components
        /// is checked.
        /// </summary>
        private void treeView2_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (chkTrackMatched.Checked)
            {
                if (!isTracking)
                {
                    isTracking = true;
                    trackMatchedNode(e.Node, false);
                    isTracking = false;
                }
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (chkTrackMatched.Checked)
            {
                if (!isTracking)
                {
                    isTracking = true;
                    trackMatchedNode(e.Node, false);
                    isTracking = false;
                }
            }
        }

        /// <summary>
        /// Only the left tree has expand and collapse handlers, so opening or closing mirrors from
        /// left to right only.
        /// </summary>
        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (chkTrackMatched.Checked)
            {
                if (!isTracking)
                {
                    isTracking = true;
                    trackMatchedNode(e.Node, true);
                    isTracking = false;
                }
            }
        }

        private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (chkTrackMatched.Checked)
            {
                if (!isTracking)
                {
                    isTracking = true;
                    trackMatchedNode(e.Node, true);
                    isTracking = false;
                }
            }
        }

        /// <summary>
        /// Clears the link on both selected components of each pair, paired by position as in
        /// btnMatchSelected_Click, and recolours just those nodes. Unequal counts stop with the
        /// same message as matching.
        /// </summary>
        private void btnUnmatch_Click(object sender, EventArgs e)
        {
            List<TreeNode> selectedNodes = treeView1.SelectedNodes;
            List<TreeNode> selectedNodes2 = treeView2.SelectedNodes;
            List<cPartOrAssembly> unmatchedComponents = new List<cPartOrAssembly>();
            if (selectedNodes != null && selectedNodes2 != null)
            {
                if (selectedNodes.Count != selectedNodes2.Count)
                {
                    MessageBox.Show("The number of selected items must be the same on both assemblies to match components. Please ensure count is the same and try again\n" +
                            "Left selection count:" + selectedNodes.Count.ToString() + "\n" +
                            "Right selection count:" + selectedNodes2.Count.ToString(), "Please change selection...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                for (int ctr = 0; ctr < selectedNodes.Count; ctr++)
                {
                    ((cPartOrAssembly)selectedNodes[ctr].Tag).matchedComponent = null;
                    ((cPartOrAssembly)selectedNodes2[ctr].Tag).matchedComponent = null;
                    unmatchedComponents.Add((cPartOrAssembly)selectedNodes[ctr].Tag);
                    unmatchedComponents.Add((cPartOrAssembly)selectedNodes2[ctr].Tag);
                    updateNode(selectedNodes[ctr], false);
                    updateNode(selectedNodes2[ctr], false);
                }
                // Totals are counted from the shown left tree, as after a manual match.
                ShowStatus(CountNodes(treeView1.Nodes, true), CountNodes(treeView1.Nodes, false));
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The warning rests on the last totals shown, which come from the left tree; zero
        /// unmatched closes at once.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (unmatchedComponents > 0)
            {
                if (MessageBox.Show("There are still unmatched components, would you like to continue anyway?", "Unmatched components", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Calls MergeWithMatched(true) on assembly1 and returns it, so the result depends on the
        /// matches last made on the working pair. Nothing in this form calls it, so the caller
        /// decides when the merge happens.
        /// </summary>
        public cRootPartOrAssembly GetMergedAssembly()
        {
            assembly1.MergeWithMatched(true);
            return assembly1;
        }

        /// <summary>
        /// Each tree is checked on its own: with one node selected in both, two boxes appear, left
        /// first. Each shows the reference id and the result of GetId with an empty argument,
        /// joined by a colon.
        /// </summary>
        private void btnTestHash_Click(object sender, EventArgs e)
        {
            List<TreeNode> selectedNodes = treeView1.SelectedNodes;
            List<TreeNode> selectedNodes2 = treeView2.SelectedNodes;
            if (selectedNodes.Count == 1)
            {
                cPartOrAssembly comp1 = (cPartOrAssembly)selectedNodes[0].Tag;
                MessageBox.Show(comp1.rootReference.id + " : " + comp1.rootReference.GetId(""));
            }
            if (selectedNodes2.Count == 1)
            {
                cPartOrAssembly comp2 = (cPartOrAssembly)selectedNodes2[0].Tag;
                MessageBox.Show(comp2.rootReference.id + " : " + comp2.rootReference.GetId(""));
            }
        }

        /// <summary>
        /// Starts from fresh copies and lets AutoMatch, given the full path box and
        /// allowedDifference, match the whole pair at once.
        /// </summary>
        private void btnAutoMatch_Click(object sender, EventArgs e)
        {
            assembly1 = originalAssembly1.Copy();
            assembly2 = originalAssembly2.Copy();
            assembly1.AutoMatch(assembly2, chkMatchFullPath.Checked, allowedDifference);

            populateTreeView(assembly1, assembly2);
        }

        /// <summary>
        /// Shows the form's outer width and height as width:height.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this.Width.ToString() + ":" + this.Height.ToString());
        }

        /// <summary>
        /// Reveals the position and closest buttons, which the designer hides.
        /// </summary>
        public void showAll()
        {
            btnMatchClosest.Visible = true;
            btnMatchTransform.Visible = true;
        }
        #endregion

        /// <summary>
        /// The designer wires this name to the closest button; it passes straight on to
        /// btnMatchClosest_Click.
        /// </summary>
        private void btnMatchClosest_Click_1(object sender, EventArgs e)
        {
            btnMatchClosest_Click(sender, e);
        }
    }
}
