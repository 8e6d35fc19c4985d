/*
 * Shows the caller-supplied DuplicateList of string pairs as a two-level tree: each distinct first
 * value is a parent node, and its second values are the child nodes. DuplicateList must be set
 * before the form loads. Double-clicking a child node passes its text to Util.Select, and the
 * button copies the distinct first values to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ExcelPlus
{
    public partial class DistinctDialog : Form
    {
        public DistinctDialog()
        {
            InitializeComponent();
        }

        private void DistinctDialog_Load(object sender, EventArgs e)
        {
            // Each group key becomes a parent node, and every pair with that key adds one child
            // node. So a group always has at least one child.
            foreach (var data in DuplicateList.GroupBy(x => x.Item1))
            {
                var nodes = new List<TreeNode>();
                foreach (var d in DuplicateList.Where(x => x.Item1 == data.Key)
                                               .Select(x => new TreeNode(x.Item2)))
                {
                    nodes.Add(d);
                }
                TrvDistinct.Nodes.Add(new TreeNode(data.Key, nodes.ToArray()));
            }
        }

        private void BtnClipBoard_Click(object sender, EventArgs e)
        {
            var sb = new StringBuilder();
            // Distinct keeps the first-seen order, so the clipboard lines follow the order of the
            // list, one key per line.
            foreach (string s in DuplicateList.Select(x => x.Item1).Distinct())
            {
                sb.AppendLine(s);
            }
            // Passing true asks Windows to keep the text on the clipboard after the application
            // exits.
            System.Windows.Forms.Clipboard.SetDataObject(sb.ToString(), true);
        }

        private void BtnExtra_Click(object sender, EventArgs e)
        {
 
        }

        private void TrvDistinct_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var node = ((TreeView)sender).SelectedNode;
            // Only leaf nodes, which hold second values, reach Util.Select. Parent nodes always
            // have children, so double-clicking them does nothing.
            if (node == null || node.Nodes.Count != 0) return;

            Util.Select(node.Text);
        }
    }
}
