// Stand-in for part of the U8 HR client framework: the tree view that shows the departments.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace UFIDA.U8.HR.Framework.WinControls
{
    public class MyTreeView : TreeView
    {
        public bool IsDelayLoad { get; set; }

        public TreeLoadMode TreeLoadMode { get; set; }

        public object TreeObject { get; set; }

        // One root "全部部门" (Tag ""), under it the departments nested by code prefix.
        public void LoadTree()
        {
            BeginUpdate();
            Nodes.Clear();
            TreeNode root = Nodes.Add("全部部门");
            root.Tag = "";
            DptTree tree = TreeObject as DptTree;
            if (tree != null)
            {
                DataTable data = tree.GetDepartments();
                Dictionary<string, TreeNode> byCode = new Dictionary<string, TreeNode>();
                List<string> codes = new List<string>();
                foreach (DataRow row in data.Rows)
                {
                    string code = Convert.ToString(row["cdepcode"]).Trim();
                    if (code.Length == 0 || byCode.ContainsKey(code))
                    {
                        continue;
                    }
                    TreeNode node = new TreeNode("(" + code + ") " + Convert.ToString(row["cdepname"]).Trim());
                    node.Tag = code;
                    byCode.Add(code, node);
                    codes.Add(code);
                }
                foreach (string code in codes)
                {
                    TreeNode parent = root;
                    for (int len = code.Length - 1; len > 0; len--)
                    {
                        TreeNode found;
                        if (byCode.TryGetValue(code.Substring(0, len), out found))
                        {
                            parent = found;
                            break;
                        }
                    }
                    parent.Nodes.Add(byCode[code]);
                }
            }
            EndUpdate();
        }
    }
}
