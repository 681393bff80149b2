using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvotia.CommonControls
{
    /// <summary>
    /// A TreeView in which several nodes can be selected: a click selects one node, a ctrl-click
    /// adds it to the selection or takes it out. Selected nodes are highlighted; a deselected node
    /// gets back the colours recorded for it.
    /// </summary>
    public class MultiSelectTreeview : TreeView
    {
        private List<TreeNode> selectedNodes = new List<TreeNode>();
        private Dictionary<TreeNode, Color[]> colourDictionary = new Dictionary<TreeNode, Color[]>();

        /// <summary>
        /// In the order the nodes were selected. Setting null clears the selection.
        /// </summary>
        public List<TreeNode> SelectedNodes
        {
            get
            {
                return new List<TreeNode>(selectedNodes);
            }
            set
            {
                ClearSelectedNodes();
                if (value != null)
                {
                    foreach (TreeNode node in value)
                    {
                        ToggleNode(node, true);
                    }
                }
            }
        }

        /// <summary>
        /// Records the node's present colours as the ones it gets back when deselected.
        /// </summary>
        public void AddNodeToColourDictionary(TreeNode node)
        {
            colourDictionary[node] = new Color[] { node.BackColor, node.ForeColor };
            if (selectedNodes.Contains(node))
            {
                Highlight(node);
            }
        }

        /// <summary>
        /// Makes the node the only selected one.
        /// </summary>
        public void SelectNode(TreeNode node)
        {
            ClearSelectedNodes();
            ToggleNode(node, true);
            SelectedNode = node;
        }

        public void ToggleNode(TreeNode node, bool select)
        {
            if (select && !selectedNodes.Contains(node))
            {
                if (!colourDictionary.ContainsKey(node))
                {
                    AddNodeToColourDictionary(node);
                }
                selectedNodes.Add(node);
                Highlight(node);
            }
            else if (!select && selectedNodes.Remove(node))
            {
                Color[] colours;
                if (colourDictionary.TryGetValue(node, out colours))
                {
                    node.BackColor = colours[0];
                    node.ForeColor = colours[1];
                }
            }
        }

        public void ClearSelectedNodes()
        {
            foreach (TreeNode node in SelectedNodes)
            {
                ToggleNode(node, false);
            }
        }

        private void Highlight(TreeNode node)
        {
            node.BackColor = SystemColors.Highlight;
            node.ForeColor = SystemColors.HighlightText;
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                ToggleNode(e.Node, !selectedNodes.Contains(e.Node));
            }
            else
            {
                SelectNode(e.Node);
            }
        }
    }
}
