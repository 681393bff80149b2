namespace CommonClasses
{
    partial class frmAssemblyCompare2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAssemblyCompare2));
            this.pbHeader = new System.Windows.Forms.PictureBox();
            this.chkShowUnmatchedOnly = new System.Windows.Forms.CheckBox();
            this.chkTrackMatched = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkMatchChildren = new System.Windows.Forms.CheckBox();
            this.chkMatchFullPath = new System.Windows.Forms.CheckBox();
            this.chkClearPrevious = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.btnMatchComponentId = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.treeView1 = new CommonControls.MultiSelectTreeview();
            this.label1 = new System.Windows.Forms.Label();
            this.treeView2 = new CommonControls.MultiSelectTreeview();
            this.btnAutoMatch = new System.Windows.Forms.Button();
            this.btnMatchClosest = new System.Windows.Forms.Button();
            this.btnUnmatch = new System.Windows.Forms.Button();
            this.btnMatchTransform = new System.Windows.Forms.Button();
            this.btnMatchSelected = new System.Windows.Forms.Button();
            this.btnMatchName = new System.Windows.Forms.Button();
            this.btnMatchIndex = new System.Windows.Forms.Button();
            this.rtAssy1 = new System.Windows.Forms.RichTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbHeader)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbHeader
            // 
            this.pbHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pbHeader.BackColor = System.Drawing.Color.FromArgb(255, 95, 11);
            this.pbHeader.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbHeader.Image = ((System.Drawing.Image)(resources.GetObject("pbHeader.Image")));
            this.pbHeader.Location = new System.Drawing.Point(0, 0);
            this.pbHeader.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.pbHeader.Name = "pbHeader";
            this.pbHeader.Size = new System.Drawing.Size(1537, 218);
            this.pbHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbHeader.TabIndex = 1;
            this.pbHeader.TabStop = false;
            // 
            // chkShowUnmatchedOnly
            // 
            this.chkShowUnmatchedOnly.AutoSize = true;
            this.chkShowUnmatchedOnly.Location = new System.Drawing.Point(13, 15);
            this.chkShowUnmatchedOnly.Margin = new System.Windows.Forms.Padding(4);
            this.chkShowUnmatchedOnly.Name = "chkShowUnmatchedOnly";
            this.chkShowUnmatchedOnly.Size = new System.Drawing.Size(262, 29);
            this.chkShowUnmatchedOnly.TabIndex = 12;
            this.chkShowUnmatchedOnly.Text = "Show Unmatched Only";
            this.chkShowUnmatchedOnly.UseVisualStyleBackColor = true;
            this.chkShowUnmatchedOnly.CheckedChanged += new System.EventHandler(this.chkShowUnmatchedOnly_CheckedChanged);
            // 
            // chkTrackMatched
            // 
            this.chkTrackMatched.AutoSize = true;
            this.chkTrackMatched.Checked = true;
            this.chkTrackMatched.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTrackMatched.Location = new System.Drawing.Point(308, 15);
            this.chkTrackMatched.Margin = new System.Windows.Forms.Padding(4);
            this.chkTrackMatched.Name = "chkTrackMatched";
            this.chkTrackMatched.Size = new System.Drawing.Size(314, 29);
            this.chkTrackMatched.TabIndex = 14;
            this.chkTrackMatched.Text = "Track Matched Components";
            this.chkTrackMatched.UseVisualStyleBackColor = true;
            this.chkTrackMatched.CheckedChanged += new System.EventHandler(this.chkTrackMatched_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(92, 151, 191);
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 95, 11);
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 95, 11);
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(1280, 31);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(216, 68);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 95, 11);
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 95, 11);
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(1048, 31);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(216, 68);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "&CANCEL";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkMatchChildren);
            this.panel1.Controls.Add(this.chkMatchFullPath);
            this.panel1.Controls.Add(this.chkClearPrevious);
            this.panel1.Controls.Add(this.chkShowUnmatchedOnly);
            this.panel1.Controls.Add(this.chkTrackMatched);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 1202);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1537, 108);
            this.panel1.TabIndex = 21;
            // 
            // chkMatchChildren
            // 
            this.chkMatchChildren.AutoSize = true;
            this.chkMatchChildren.Checked = true;
            this.chkMatchChildren.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMatchChildren.Location = new System.Drawing.Point(308, 70);
            this.chkMatchChildren.Margin = new System.Windows.Forms.Padding(4);
            this.chkMatchChildren.Name = "chkMatchChildren";
            this.chkMatchChildren.Size = new System.Drawing.Size(189, 29);
            this.chkMatchChildren.TabIndex = 19;
            this.chkMatchChildren.Text = "Match Children";
            this.chkMatchChildren.UseVisualStyleBackColor = true;
            this.chkMatchChildren.Visible = false;
            // 
            // chkMatchFullPath
            // 
            this.chkMatchFullPath.AutoSize = true;
            this.chkMatchFullPath.Checked = true;
            this.chkMatchFullPath.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMatchFullPath.Location = new System.Drawing.Point(13, 70);
            this.chkMatchFullPath.Margin = new System.Windows.Forms.Padding(4);
            this.chkMatchFullPath.Name = "chkMatchFullPath";
            this.chkMatchFullPath.Size = new System.Drawing.Size(194, 29);
            this.chkMatchFullPath.TabIndex = 18;
            this.chkMatchFullPath.Text = "Match Full Path";
            this.chkMatchFullPath.UseVisualStyleBackColor = true;
            this.chkMatchFullPath.Visible = false;
            // 
            // chkClearPrevious
            // 
            this.chkClearPrevious.AutoSize = true;
            this.chkClearPrevious.Checked = true;
            this.chkClearPrevious.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkClearPrevious.Location = new System.Drawing.Point(641, 15);
            this.chkClearPrevious.Margin = new System.Windows.Forms.Padding(4);
            this.chkClearPrevious.Name = "chkClearPrevious";
            this.chkClearPrevious.Size = new System.Drawing.Size(273, 29);
            this.chkClearPrevious.TabIndex = 17;
            this.chkClearPrevious.Text = "Clear Previous Matches";
            this.chkClearPrevious.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pbHeader);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1537, 195);
            this.panel2.TabIndex = 22;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.btnMatchComponentId);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.treeView1);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.treeView2);
            this.panel3.Controls.Add(this.btnAutoMatch);
            this.panel3.Controls.Add(this.btnMatchClosest);
            this.panel3.Controls.Add(this.btnUnmatch);
            this.panel3.Controls.Add(this.btnMatchTransform);
            this.panel3.Controls.Add(this.btnMatchSelected);
            this.panel3.Controls.Add(this.btnMatchName);
            this.panel3.Controls.Add(this.btnMatchIndex);
            this.panel3.Controls.Add(this.rtAssy1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 195);
            this.panel3.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1537, 1007);
            this.panel3.TabIndex = 23;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(1381, 927);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 25);
            this.label3.TabIndex = 48;
            this.label3.Text = "Unmatched";
            // 
            // btnMatchComponentId
            // 
            this.btnMatchComponentId.Location = new System.Drawing.Point(24, 22);
            this.btnMatchComponentId.Margin = new System.Windows.Forms.Padding(4);
            this.btnMatchComponentId.Name = "btnMatchComponentId";
            this.btnMatchComponentId.Size = new System.Drawing.Size(148, 60);
            this.btnMatchComponentId.TabIndex = 37;
            this.btnMatchComponentId.Text = "Match ID";
            this.toolTip1.SetToolTip(this.btnMatchComponentId, "Unique ID created by Jalvotia to identify each component in the tree");
            this.btnMatchComponentId.UseVisualStyleBackColor = true;
            this.btnMatchComponentId.Click += new System.EventHandler(this.btnMatchComponentId_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Orange;
            this.label2.Location = new System.Drawing.Point(1203, 927);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(178, 25);
            this.label2.TabIndex = 47;
            this.label2.Text = "Partially Matched";
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView1.Location = new System.Drawing.Point(24, 96);
            this.treeView1.Margin = new System.Windows.Forms.Padding(4);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedNodes = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>)(resources.GetObject("treeView1.SelectedNodes")));
            this.treeView1.Size = new System.Drawing.Size(724, 818);
            this.treeView1.TabIndex = 35;
            this.treeView1.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCollapse);
            this.treeView1.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterExpand);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.LightGreen;
            this.label1.Location = new System.Drawing.Point(1051, 927);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(147, 25);
            this.label1.TabIndex = 46;
            this.label1.Text = "Fully Matched";
            // 
            // treeView2
            // 
            this.treeView2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView2.Location = new System.Drawing.Point(757, 96);
            this.treeView2.Margin = new System.Windows.Forms.Padding(4);
            this.treeView2.Name = "treeView2";
            this.treeView2.SelectedNodes = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>)(resources.GetObject("treeView2.SelectedNodes")));
            this.treeView2.Size = new System.Drawing.Size(744, 818);
            this.treeView2.TabIndex = 36;
            this.treeView2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterSelect);
            // 
            // btnAutoMatch
            // 
            this.btnAutoMatch.Location = new System.Drawing.Point(483, 22);
            this.btnAutoMatch.Margin = new System.Windows.Forms.Padding(4);
            this.btnAutoMatch.Name = "btnAutoMatch";
            this.btnAutoMatch.Size = new System.Drawing.Size(144, 60);
            this.btnAutoMatch.TabIndex = 45;
            this.btnAutoMatch.Text = "Auto Match";
            this.toolTip1.SetToolTip(this.btnAutoMatch, "Auto match uses ID/ Index and name to try to match all components");
            this.btnAutoMatch.UseVisualStyleBackColor = true;
            this.btnAutoMatch.Click += new System.EventHandler(this.btnAutoMatch_Click);
            // 
            // btnMatchClosest
            // 
            this.btnMatchClosest.Location = new System.Drawing.Point(756, 22);
            this.btnMatchClosest.Margin = new System.Windows.Forms.Padding(4);
            this.btnMatchClosest.Name = "btnMatchClosest";
            this.btnMatchClosest.Size = new System.Drawing.Size(72, 60);
            this.btnMatchClosest.TabIndex = 38;
            this.btnMatchClosest.Text = "Match Closest";
            this.btnMatchClosest.UseVisualStyleBackColor = true;
            this.btnMatchClosest.Visible = false;
            // 
            // btnUnmatch
            // 
            this.btnUnmatch.Location = new System.Drawing.Point(1099, 22);
            this.btnUnmatch.Margin = new System.Windows.Forms.Padding(4);
            this.btnUnmatch.Name = "btnUnmatch";
            this.btnUnmatch.Size = new System.Drawing.Size(216, 60);
            this.btnUnmatch.TabIndex = 44;
            this.btnUnmatch.Text = "Unmatch Selected";
            this.btnUnmatch.UseVisualStyleBackColor = true;
            this.btnUnmatch.Click += new System.EventHandler(this.btnUnmatch_Click);
            // 
            // btnMatchTransform
            // 
            this.btnMatchTransform.Location = new System.Drawing.Point(688, 22);
            this.btnMatchTransform.Margin = new System.Windows.Forms.Padding(4);
            this.btnMatchTransform.Name = "btnMatchTransform";
            this.btnMatchTransform.Size = new System.Drawing.Size(60, 60);
            this.btnMatchTransform.TabIndex = 39;
            this.btnMatchTransform.Text = "Match Position";
            this.btnMatchTransform.UseVisualStyleBackColor = true;
            this.btnMatchTransform.Visible = false;
            // 
            // btnMatchSelected
            // 
            this.btnMatchSelected.Location = new System.Drawing.Point(1323, 22);
            this.btnMatchSelected.Margin = new System.Windows.Forms.Padding(4);
            this.btnMatchSelected.Name = "btnMatchSelected";
            this.btnMatchSelected.Size = new System.Drawing.Size(180, 60);
            this.btnMatchSelected.TabIndex = 43;
            this.btnMatchSelected.Text = "Match Selected";
            this.btnMatchSelected.UseVisualStyleBackColor = true;
            this.btnMatchSelected.Click += new System.EventHandler(this.btnMatchSelected_Click);
            // 
            // btnMatchName
            // 
            this.btnMatchName.Location = new System.Drawing.Point(332, 22);
            this.btnMatchName.Margin = new System.Windows.Forms.Padding(4);
            this.btnMatchName.Name = "btnMatchName";
            this.btnMatchName.Size = new System.Drawing.Size(144, 60);
            this.btnMatchName.TabIndex = 40;
            this.btnMatchName.Text = "Match Name";
            this.toolTip1.SetToolTip(this.btnMatchName, "Match by component name");
            this.btnMatchName.UseVisualStyleBackColor = true;
            this.btnMatchName.Click += new System.EventHandler(this.btnMatchName_Click);
            // 
            // btnMatchIndex
            // 
            this.btnMatchIndex.Location = new System.Drawing.Point(181, 22);
            this.btnMatchIndex.Margin = new System.Windows.Forms.Padding(4);
            this.btnMatchIndex.Name = "btnMatchIndex";
            this.btnMatchIndex.Size = new System.Drawing.Size(144, 60);
            this.btnMatchIndex.TabIndex = 42;
            this.btnMatchIndex.Text = "Match Index";
            this.toolTip1.SetToolTip(this.btnMatchIndex, "Component index in the feature tree (shown in square brackets)");
            this.btnMatchIndex.UseVisualStyleBackColor = true;
            this.btnMatchIndex.Click += new System.EventHandler(this.btnMatchIndex_Click);
            // 
            // rtAssy1
            // 
            this.rtAssy1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rtAssy1.Location = new System.Drawing.Point(24, 922);
            this.rtAssy1.Margin = new System.Windows.Forms.Padding(4);
            this.rtAssy1.Name = "rtAssy1";
            this.rtAssy1.Size = new System.Drawing.Size(724, 66);
            this.rtAssy1.TabIndex = 41;
            this.rtAssy1.Text = "";
            // 
            // frmAssemblyCompare2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1537, 1310);
            this.ControlBox = false;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(783, 876);
            this.Name = "frmAssemblyCompare2";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Assembly Compare";
            this.Load += new System.EventHandler(this.frmAssemblyCompare2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbHeader)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox pbHeader;
        private System.Windows.Forms.CheckBox chkShowUnmatchedOnly;
        private System.Windows.Forms.CheckBox chkTrackMatched;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnMatchComponentId;
        private System.Windows.Forms.Label label2;
        private CommonControls.MultiSelectTreeview treeView1;
        private System.Windows.Forms.Label label1;
        private CommonControls.MultiSelectTreeview treeView2;
        private System.Windows.Forms.Button btnAutoMatch;
        private System.Windows.Forms.Button btnMatchClosest;
        private System.Windows.Forms.Button btnUnmatch;
        private System.Windows.Forms.Button btnMatchTransform;
        private System.Windows.Forms.Button btnMatchSelected;
        private System.Windows.Forms.Button btnMatchName;
        private System.Windows.Forms.Button btnMatchIndex;
        private System.Windows.Forms.RichTextBox rtAssy1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkClearPrevious;
        private System.Windows.Forms.CheckBox chkMatchFullPath;
        private System.Windows.Forms.CheckBox chkMatchChildren;
    }
}
