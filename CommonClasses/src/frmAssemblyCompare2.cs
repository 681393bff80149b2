/*
 * Lets a user pair the components of two assemblies and then merge those pairs into the first one.
 * The constructor keeps both assemblies and works on copies of them. Each match button runs a
 * matching pass on the copies, and populateTreeView then redraws both trees, colours each node
 * green, orange or plain, and counts the left tree's matches for the status box. Matches are
 * two-way links through matchedComponent, and each component's tag points back at its tree node,
 * so selecting or expanding in one tree can follow the partner in the other. GetMergedAssembly
 * merges the links into the working first assembly and returns it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using APIClasses;
using CommonControls;


namespace CommonClasses
{
    public partial class frmAssemblyCompare2 : Form
    {
        /// <summary>
        /// Working assemblies that the match buttons change and the trees show; a pass that starts
        /// over replaces them with fresh copies.
        /// </summary>
        cRootPartOrAssembly assembly1;
        cRootPartOrAssembly assembly2;
        cProject project;
        /// <summary>
        /// The assemblies as passed to the constructor, kept so a pass can start again from an
        /// unmatched copy.
        /// </summary>
        cRootPartOrAssembly originalAssembly1;
        cRootPartOrAssembly originalAssembly2;
        /// <summary>
        /// Left-tree totals from the last redraw or recount; btnOK_Click reads unmatchedComponents
        /// to decide whether to warn.
        /// </summary>
        int matchedComponents = 0;
        int unmatchedComponents = 0;
        /// <summary>
        /// Set while trackMatchedNode runs, so the selection or expansion it causes in the other
        /// tree does not start tracking back again.
        /// </summary>
        bool isTracking = false;
        /// <summary>
        /// Passed on to name matching and automatic matching; this form does not read it itself.
        /// </summary>
        private int allowedDifference;

        /// <summary>
        /// One list per tree of the nodes populateNode found for the components in selectedComps;
        /// they are brought into view after a redraw.
        /// </summary>
        List<TreeNode> nodesToSelect1 = new List<TreeNode>();
        List<TreeNode> nodesToSelect2 = new List<TreeNode>();

        public frmAssemblyCompare2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Matching runs here, before the form is shown, so the first view already holds a result:
        /// Auto Match when autoMatch is true, ID matching otherwise. project may be null and only
        /// changes the title.
        /// </summary>
        public frmAssemblyCompare2(cRootPartOrAssembly assy1, cRootPartOrAssembly assy2,cProject project, bool autoMatch, int allowedDifference)
        {
            InitializeComponent();
            originalAssembly1 = assy1;
            originalAssembly2 = assy2;
            // Matching writes its links into these copies, and the originals stay as given so
            // later passes can restart from them.
            assembly1 = assy1.Copy();
            assembly2 = assy2.Copy();
            this.project = project;
            this.allowedDifference = allowedDifference;
            if (project != null)
            {
                this.Text = "Assembly Compare For Project: " + project.name;
            }
            

            MatchComponents(autoMatch);
        }

        /// <summary>
        /// Builds the trees again once the form has loaded. The parameterless constructor leaves
        /// assembly1 null, and in that case the trees stay empty.
        /// </summary>
        private void frmAssemblyCompare2_Load(object sender, EventArgs e)
        {
            if (assembly1 != null)
            {
                populateTreeView(assembly1, assembly2);
            }
        }

        /// <summary>
        /// Stores the counts in the fields as well as showing them, so btnOK_Click sees the same
        /// numbers the user sees.
        /// </summary>
        void ShowStatus(int matchedComponents, int unMatchedComponents)
        {
            this.matchedComponents = matchedComponents;
            this.unmatchedComponents = unMatchedComponents;

            this.rtAssy1.Text = "MATCHED COMPS: " + matchedComponents.ToString() + "\nUNMATCHED COMPS: " + unMatchedComponents.ToString();
        }


        /// <summary>
        /// True if the component or any component below it has no partner; a null component counts
        /// as having none unmatched. For a matched parent with one unmatched grandchild, the search
        /// goes down to that grandchild and returns true.
        /// </summary>
        public bool hasUnmatchedComponents(cPartOrAssembly component)
        {
            if (component == null)
            {
                return false;
            }

            // The component's own state is checked before its children, so an unmatched component
            // returns at once.
            if (component.matchedComponent == null)
            {
                return true;
            }

            if (component.children != null)
            {
                foreach (cPartOrAssembly comp in component.children)
                {
                    if (this.hasUnmatchedComponents(comp))
                    {
                        return true;
                    }
                }
            }

            return false;

        }

        /// <summary>
        /// Adds each given node to the tree's multi-selection and scrolls it into view; a null list
        /// does nothing.
        /// </summary>
        public void SelectNodes(MultiSelectTreeview treeView, List<TreeNode> nodesToSelect)
        {
            if (nodesToSelect != null)
            {
                foreach (TreeNode node in nodesToSelect)
                {
                    treeView.ToggleNode(node, true);
                    node.EnsureVisible();
                }

            }

        }

        /// <summary>
        /// Expands parents and scrolls as needed so each node can be seen, without selecting it; a
        /// null list does nothing.
        /// </summary>
        public void EnsureNodesVisible(MultiSelectTreeview treeView, List<TreeNode> nodes)
        {
            if (nodes != null)
            {
                foreach (TreeNode node in nodes)
                {
                    node.EnsureVisible();
                }

            }
        }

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
        /// Rebuilds both trees from scratch, so every colour and count follows the current links.
        /// Old nodes, selections and counters are cleared first. Only the left tree is counted, so
        /// the status reflects assembly1's components.
        /// </summary>
        public void populateTreeView(cRootPartOrAssembly assy1, cRootPartOrAssembly assy2, List<cPartOrAssembly> selectedComps = null)
        {
            nodesToSelect1.Clear();
            nodesToSelect2.Clear();
            treeView1.ClearSelectedNodes();
            treeView2.ClearSelectedNodes();

            matchedComponents = 0;
            unmatchedComponents = 0;
            this.treeView1.Nodes.Clear();
            this.treeView2.Nodes.Clear();

            TreeNode root1 = new TreeNode();
            TreeNode root2 = new TreeNode();

            // Children are reordered in both assemblies before any nodes are built, so each tree
            // shows them in that order.
            assy1.OrderChildrenByName(true, true);
            assy2.OrderChildrenByName(true, true);

            nodesToSelect1.Clear();
            nodesToSelect2.Clear();

            // Only this call passes countMatched, so the left tree alone feeds the counters.
            populateNode(root1, assy1, this.chkShowUnmatchedOnly.Checked, false, selectedComps, nodesToSelect1 ,true);
            populateNode(root2, assy2, this.chkShowUnmatchedOnly.Checked, false, selectedComps, nodesToSelect2);


            this.treeView1.Nodes.Add(root1);
            this.treeView2.Nodes.Add(root2);

            ExpandRootNodes(root1, root2);

            EnsureNodesVisible(this.treeView1, nodesToSelect1);
            EnsureNodesVisible(this.treeView2, nodesToSelect2);

            // Shows the counts that populateNode built up while filling the left tree.
            ShowStatus(matchedComponents, unmatchedComponents);
        }

        private bool hasUnmatchedComponents(TreeNode node)
        {
            return hasUnmatchedComponents( (cPartOrAssembly)node.Tag );
        }

        /// <summary>
        /// Recolours a node from its component's current links; with recursive set, the children
        /// are recoloured first. Manual matching uses this instead of a rebuild, because
        /// populateTreeView clears the selection.
        /// </summary>
        private void updateNode(TreeNode node, bool recursive)
        {
            if(recursive)
            {
                foreach (TreeNode subNode in node.Nodes)
                {
                    updateNode(subNode, recursive);
                }

            }

            cPartOrAssembly component = (cPartOrAssembly)node.Tag;

            bool hasUnmatched = hasUnmatchedComponents(component );

            MultiSelectTreeview treeView = (MultiSelectTreeview)node.TreeView;
            // A fresh node carries the default colours, which reset this node before the new
            // colour is applied, so a node that lost its partner turns plain again.
            TreeNode controlNode = new TreeNode();

            node.BackColor = controlNode.BackColor;
            node.ForeColor = controlNode.ForeColor;

            // Matched with something unmatched below it gives orange; matched with everything
            // below also matched gives green; unmatched stays plain. The legend labels on the form
            // use the same three colours.
            if (component.matchedComponent != null)
            {
                if (hasUnmatched)
                {
                    node.BackColor = Color.Orange;

                }
                else
                {
                    node.BackColor = Color.LightGreen;
                }
            }

            treeView.AddNodeToColourDictionary(node);


        }

        /// <summary>
        /// Fills node from component and adds a child node for each child, recursing down the tree.
        /// With unmatchedOnly, a child is shown only if it or something below it lacks a partner,
        /// so fully matched branches disappear and are not counted. The hasUnmatchedComponents
        /// parameter is the caller's result for this component and only picks orange over green.
        /// </summary>
        public void populateNode(TreeNode node, cPartOrAssembly component, bool unmatchedOnly, bool hasUnmatchedComponents, List<cPartOrAssembly> selectedComps =null, List<TreeNode> selectedNodes = null, bool countMatched=false)
        {
       

            // A component named Bracket with index 3 is shown as "Bracket[3]".
            node.Text = component.rootReference.name + "[" + component.rootReference.idx.ToString() + "]";

            if (component.matchedComponent != null)
            {
                // Only nodes that are actually built are counted, so hidden nodes never reach the
                // status.
                if (countMatched)
                {
                    matchedComponents += 1;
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
            else
            {
                if (countMatched)
                {
                    unmatchedComponents += 1;
                }
            }

            // The two-way link between node and component lets trackMatchedNode and
            // btnMatchSelected_Click go from a partner component to its node.
            node.Tag = component;
            component.tag = node;

            // selectedNodes must not be null whenever selectedComps is given, because found nodes
            // are added to it.
            if(selectedComps !=null)
            { 
                if(selectedComps.Contains(component))
                {
                    selectedNodes.Add(node);
                }
            }

            if (component.children != null)
            {
                foreach (cPartOrAssembly comp in component.children)
                {
                    // The result is used twice: to decide whether to show the child and to pick
                    // its colour.
                    bool unmatched = this.hasUnmatchedComponents(comp);
                    if ((!unmatchedOnly) || (unmatched))
                    {
                        TreeNode subNode = new TreeNode();
                        node.Nodes.Add(subNode);


                        populateNode(subNode, comp, unmatchedOnly, unmatched, selectedComps, selectedNodes, countMatched);

                    }
                }

            }
        }

        /// <summary>
        /// Checks that two nodes sit under parents that are partners. If both have parents, the
        /// left parent's partner must be the right parent itself. If neither has one, both are
        /// roots and this returns true; a root against a child returns false.
        /// </summary>
        public bool isParentMatched( TreeNode node1, TreeNode node2 )
        {

            object parentObj1 = node1.Parent != null ? node1.Parent.Tag : null;
            object parentObj2 = node2.Parent != null ? node2.Parent.Tag : null;


            if (parentObj1 != null && parentObj2 != null)
            {
                return (((cPartOrAssembly)parentObj1).matchedComponent == (cPartOrAssembly)parentObj2);
            }

            // Reached when at least one parent tag is missing; true only when both are null.
            return (parentObj1 == parentObj2);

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
        /// A null node, such as an empty selection, counts as unmatched.
        /// </summary>
        public bool isMatchedNode( TreeNode node )
        {
            if (node != null)
            {
                return ((cPartOrAssembly)node.Tag).matchedComponent != null;
            }

            return false;
        }
        /// <summary>
        /// Mirrors in the other tree what happened to node. With expandCollapse set, the partner
        /// node is expanded or collapsed to match; otherwise the partner is selected. Callers set
        /// isTracking around this call so the partner's own events do nothing.
        /// </summary>
        public void trackMatchedNode(TreeNode node, bool expandCollapse)
        {
            cPartOrAssembly matchedComp = ((cPartOrAssembly)node.Tag).matchedComponent;

            if (matchedComp != null)
            {
                TreeNode otherNode = (TreeNode)matchedComp.tag;

                // A partner that "Show Unmatched Only" leaves out keeps a node no tree holds.
                if (otherNode != null && otherNode.TreeView != null)
                {
                    if (expandCollapse)
                    {
                        if (node.IsExpanded)
                        {
                            otherNode.Expand();
                        }
                        else
                        {
                            otherNode.Collapse();
                        }
                    }
                    else
                    {
                        ((MultiSelectTreeview)otherNode.TreeView).SelectNode(otherNode);

                    }
                }

            }
            else
            {
                // An unmatched node has no partner to show, so a matched node still selected in
                // the other tree is cleared rather than left standing beside it.
                if(node.TreeView == this.treeView1)
                {
                    if (isMatchedNode(this.treeView2.SelectedNode))
                    {
                        this.treeView2.ClearSelectedNodes();
                    }
                }
                else
                {
                    if (isMatchedNode(this.treeView1.SelectedNode))
                    {
                        this.treeView1.ClearSelectedNodes();
                    }
                }
            }


        }

        /// <summary>
        /// Chooses the first pass the constructor runs. Both handlers are called directly with a
        /// null EventArgs, which they do not read.
        /// </summary>
        private void MatchComponents(bool autoMatch)
        {
            if (autoMatch)
            {
                this.btnAutoMatch_Click(this.btnAutoMatch, null);
            }
            else
            {
                this.btnMatchComponentId_Click(this.btnMatchComponentId, null);
            }
        }

        /// <summary>
        /// Matches by component ID. With Clear Previous Matches checked, the pass starts from new
        /// copies and drops all earlier and manual matches; unchecked, it adds to the links already
        /// in place.
        /// </summary>
        private void btnMatchComponentId_Click(object sender, EventArgs e)
        {
            if (this.chkClearPrevious.Checked)
            {
                assembly1 = originalAssembly1.Copy();
                assembly2 = originalAssembly2.Copy();
            }

            List<cPartOrAssembly> matchedComponents1 = new List<cPartOrAssembly>();
            List<cPartOrAssembly> matchedComponents2 = new List<cPartOrAssembly>();

            // The ID, name and index buttons differ only in which leading flag is set. The name
            // button alone passes the full-path option and allowedDifference; the others pass true
            // and 0.
            assembly1.MatchComponents(assembly2, false, false, true, false, false, true, matchedComponents1, matchedComponents2, true, true, 0);


            populateTreeView(assembly1, assembly2);
        }

        /// <summary>
        /// Matches by component name, following the same restart rule as btnMatchComponentId_Click.
        /// </summary>
        private void btnMatchName_Click(object sender, EventArgs e)
        {
            if (this.chkClearPrevious.Checked)
            {
                assembly1 = originalAssembly1.Copy();
                assembly2 = originalAssembly2.Copy();
            }

            List<cPartOrAssembly> matchedComponents1 = new List<cPartOrAssembly>();
            List<cPartOrAssembly> matchedComponents2 = new List<cPartOrAssembly>();

            assembly1.MatchComponents(assembly2, false, true, false, false, false, true, matchedComponents1, matchedComponents2, true, chkMatchFullPath.Checked,allowedDifference);

            populateTreeView(assembly1, assembly2);
        }

        /// <summary>
        /// Matches by component index, the number shown in square brackets, following the same
        /// restart rule.
        /// </summary>
        private void btnMatchIndex_Click(object sender, EventArgs e)
        {
            if (this.chkClearPrevious.Checked)
            {
                assembly1 = originalAssembly1.Copy();
                assembly2 = originalAssembly2.Copy();
            }


            List<cPartOrAssembly> matchedComponents1 = new List<cPartOrAssembly>();
            List<cPartOrAssembly> matchedComponents2 = new List<cPartOrAssembly>();

            assembly1.MatchComponents(assembly2, true, false, false, false, false, true, matchedComponents1, matchedComponents2, true, true, 0);

            populateTreeView(assembly1, assembly2);
        }

        private void btnMatchTransform_Click(object sender, EventArgs e)
        {
            assembly1 = originalAssembly1.Copy();
            assembly2 = originalAssembly2.Copy();

            List<cPartOrAssembly> matchedComponents1 = new List<cPartOrAssembly>();
            List<cPartOrAssembly> matchedComponents2 = new List<cPartOrAssembly>();

            assembly1.MatchComponents(assembly2, false, false, false, true, false, true, matchedComponents1, matchedComponents2, true, true, 0);

            populateTreeView(assembly1, assembly2);

        }

        private void btnMatchClosest_Click(object sender, EventArgs e)
        {

            assembly1 = originalAssembly1.Copy();
            assembly2 = originalAssembly2.Copy();

            List<cPartOrAssembly> matchedComponents1 = new List<cPartOrAssembly>();
            List<cPartOrAssembly> matchedComponents2 = new List<cPartOrAssembly>();

            assembly1.MatchComponents(assembly2, false, false, false, false, true, true, matchedComponents1, matchedComponents2, true, true, 0);


            populateTreeView(assembly1, assembly2);
        }

        /// <summary>
        /// Toggling the filter redraws both trees without changing any link. The counts can change
        /// too, because only shown nodes are counted.
        /// </summary>
        private void chkShowUnmatchedOnly_CheckedChanged(object sender, EventArgs e)
        {
            populateTreeView(assembly1, assembly2);
        }

        /// <summary>
        /// Links the selected left nodes to the selected right nodes pair by pair, first with first
        /// and so on, in the order SelectedNodes lists them. Nothing changes unless both sides hold
        /// the same count and, if any pair has unmatched parents, the user agrees to go on.
        /// </summary>
        private void btnMatchSelected_Click(object sender, EventArgs e)
        {
          
            List<TreeNode> selectedNodes1 = treeView1.SelectedNodes;
            List<TreeNode> selectedNodes2 = treeView2.SelectedNodes;

            List<cPartOrAssembly> matchedComponents = new List<cPartOrAssembly>();

            cPartOrAssembly matchingComponent;
            cPartOrAssembly matchedComponent;

            bool allParentsMatch = true;

            if ( (selectedNodes1 != null )  && ( selectedNodes2 !=null) )
            {

                // Two nodes on the left against three on the right stops here with a message and
                // no change.
                if (selectedNodes1.Count != selectedNodes2.Count)
                {
                    MessageBox.Show("The number of selected items must be the same on both assemblies to match components. Please ensure count is the same and try again\nLeft selection count:"+ selectedNodes1.Count.ToString() + "\nRight selection count:" + selectedNodes2.Count.ToString(),"Please change selection...",MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }


                // Every pair is checked before any is linked, so answering No leaves all links as
                // they were.
                for (int idx = 0; idx < selectedNodes1.Count; idx++)
                {


                    allParentsMatch = allParentsMatch && isParentMatched(selectedNodes1[idx], selectedNodes2[idx]);
                }

                if (!allParentsMatch)
                {
                    if (MessageBox.Show("One or more parents do not match, would you like to ignore and match anyway?", "Parents do not match", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                    {
                        return;
                    }
                    
                }

                for (int idx = 0; idx < selectedNodes1.Count; idx++)
                {
                    matchingComponent = (cPartOrAssembly)selectedNodes1[idx].Tag;
                    matchedComponent = (cPartOrAssembly)selectedNodes2[idx].Tag;

                    // A partner either had before is let go, so that no link is left one way only.
                    foreach (cPartOrAssembly oldPartner in new[] { matchingComponent.matchedComponent, matchedComponent.matchedComponent })
                    {
                        if (oldPartner != null && oldPartner != matchingComponent && oldPartner != matchedComponent)
                        {
                            oldPartner.matchedComponent = null;
                            TreeNode oldNode = (TreeNode)oldPartner.tag;
                            if (oldNode != null && oldNode.TreeView != null)
                            {
                                updateNode(oldNode, false);
                            }
                        }
                    }

                    // Both sides point at each other, because the rest of the form reads the link
                    // from either tree.
                    matchingComponent.matchedComponent = matchedComponent;
                    matchedComponent.matchedComponent = matchingComponent;

                    matchedComponents.Add(matchingComponent);
                    matchedComponents.Add(matchedComponent);

                    // This box is hidden on the form but checked by default, so children under
                    // each new pair are matched automatically and the whole subtree is recoloured.
                    if (this.chkMatchChildren.Checked)
                    {
                        matchingComponent.AutoMatch(matchedComponent, chkMatchFullPath.Checked, allowedDifference);
                    }

                    // Nodes are recoloured in place instead of rebuilding the trees, which keeps
                    // the current selection.
                    updateNode(selectedNodes1[idx], chkMatchChildren.Checked);
                    updateNode(selectedNodes2[idx], chkMatchChildren.Checked);


                }

                // The left tree is counted again, as children may have been matched too.
                this.ShowStatus(CountNodes(treeView1.Nodes, true), CountNodes(treeView1.Nodes, false));
            }

        }

        private void chkTrackMatched_CheckedChanged(object sender, EventArgs e)
        {

        }

        

        /// <summary>
        /// Only selection is tracked from the right tree; expand and collapse are tracked from the
        /// left tree alone.
        /// </summary>
        private void treeView2_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // isTracking stops any AfterSelect raised by the selection made in trackMatchedNode
            // from tracking back into this tree.
            if( (chkTrackMatched.Checked ) && (!isTracking) )
            {
                isTracking = true;
                trackMatchedNode(e.Node, false);
                isTracking=false;
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if ((chkTrackMatched.Checked) && (!isTracking))
            {
                isTracking = true;
                trackMatchedNode(e.Node, false);
                isTracking = false;
            }
        }

        /// <summary>
        /// When tracking is on, expanding a left node expands its partner on the right.
        /// </summary>
        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if ((chkTrackMatched.Checked) && (!isTracking))
            {
                isTracking = true;
                trackMatchedNode(e.Node, true);
                isTracking = false;
            }
        }

        private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if ((chkTrackMatched.Checked) && (!isTracking))
            {
                isTracking = true;
                trackMatchedNode(e.Node, true);
                isTracking = false;
            }
        }

        /// <summary>
        /// Clears the links of every selected component on both sides. Pairs are not compared, but
        /// both sides must still hold the same number of selected nodes.
        /// </summary>
        private void btnUnmatch_Click(object sender, EventArgs e)
        {
            List<TreeNode> selectedNodes1 = treeView1.SelectedNodes;
            List<TreeNode> selectedNodes2 = treeView2.SelectedNodes;

            List<cPartOrAssembly> matchedComponents = new List<cPartOrAssembly>();

            if ((selectedNodes1 != null) && (selectedNodes2 != null))
            {

                if (selectedNodes1.Count != selectedNodes2.Count)
                {
                    MessageBox.Show("The number of selected items must be the same on both assemblies to match components. Please ensure count is the same and try again\nLeft selection count:" + selectedNodes1.Count.ToString() + "\nRight selection count:" + selectedNodes2.Count.ToString(), "Please change selection...",MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }


                for (int idx = 0; idx < selectedNodes1.Count; idx++)
                {

                    ((cPartOrAssembly)selectedNodes1[idx].Tag).matchedComponent = null; 
                    ((cPartOrAssembly)selectedNodes2[idx].Tag).matchedComponent = null;

                    matchedComponents.Add((cPartOrAssembly)selectedNodes1[idx].Tag);
                    matchedComponents.Add((cPartOrAssembly)selectedNodes2[idx].Tag);
                    
                    updateNode(selectedNodes1[idx], false);
                    updateNode(selectedNodes2[idx], false);
                }
                // The status is recounted from the left tree's nodes, as in
                // btnMatchSelected_Click.
                this.ShowStatus(CountNodes(treeView1.Nodes, true), CountNodes(treeView1.Nodes, false));
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Closes with OK, first asking the user to confirm if the last status still showed
        /// unmatched components on the left.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The count comes from the last ShowStatus call, not from a fresh scan of the
            // assemblies.
            if (unmatchedComponents > 0)
            {
                if (MessageBox.Show("There are still unmatched components, would you like to continue anyway?", "Unmatched components",MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    return;
                }
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Merges the working assembly1 with its current links, not originalAssembly1, and returns
        /// it; each call runs the merge again.
        /// </summary>
        public cRootPartOrAssembly GetMergedAssembly()
        {
            assembly1.MergeWithMatched(true);
            return assembly1;
        }

        private void btnTestHash_Click(object sender, EventArgs e)
        {
            List<TreeNode> selectedNodes1 = treeView1.SelectedNodes;
            List<TreeNode> selectedNodes2 = treeView2.SelectedNodes;

            if (selectedNodes1.Count == 1)
            {
                cPartOrAssembly comp1 = (cPartOrAssembly)selectedNodes1[0].Tag;
                MessageBox.Show(comp1.rootReference.id + " : " + comp1.rootReference.GetId(""));
            }

            if (selectedNodes2.Count == 1)
            {
                cPartOrAssembly comp2 = (cPartOrAssembly)selectedNodes2[0].Tag;
                MessageBox.Show(comp2.rootReference.id + " : " + comp2.rootReference.GetId(""));
            }

            return;
        }

        /// <summary>
        /// Always starts from fresh copies whatever Clear Previous Matches says, so manual matches
        /// are lost. AutoMatch then pairs the whole tree using the full-path option and
        /// allowedDifference.
        /// </summary>
        private void btnAutoMatch_Click(object sender, EventArgs e)
        {
            assembly1 = originalAssembly1.Copy();
            assembly2 = originalAssembly2.Copy();

            assembly1.AutoMatch(assembly2, chkMatchFullPath.Checked, allowedDifference);

            populateTreeView(assembly1, assembly2);;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this.Width.ToString() + ":"+this.Height.ToString());
        }
    }

}
