/*
 * Shows the main window and checks the parameter tree that load leaves. The named editor nodes
 * stay under nodRoot and both channel lists sit under nodChannelList. Four other nodes are gone,
 * and the scan node has no children.
 */
using System.Windows.Forms;
using Xunit;

public class MainWindowTests
{
    [Fact]
    public void MainWindowLoadLeavesTheNamedEditorNodes()
    {
        App.rm = Strings.GetResourceManager();
        using (FrmMain frm = new FrmMain())
        {
            // Showing runs FrmMain_Load, whose loadUI removes the unused nodes by name.
            frm.Show();
            TreeView tree = (TreeView)frm.Controls.Find("tvwParaList", true)[0];
            // The string indexer looks nodes up by Name and returns null for a missing key, which
            // the Assert.Null checks rely on.
            TreeNode root = tree.Nodes["nodRoot"];
            Assert.NotNull(root);
            foreach (string name in new[] { "nodBaseInfo", "nodKeyswitch", "nodCommSetting", "nodScan", "nodDTMFSetting", "nodContactDTMF", "nodRadioFreq" })
            {
                Assert.NotNull(root.Nodes[name]);
            }
            Assert.NotNull(root.Nodes["nodChannelList"].Nodes["nodChannelMR"]);
            Assert.NotNull(root.Nodes["nodChannelList"].Nodes["nodChannelVFO"]);
            foreach (string name in new[] { "nodAccessories", "nodMenu", "nodContact", "nodAdvance" })
            {
                Assert.Null(root.Nodes[name]);
            }
            Assert.Empty(root.Nodes["nodScan"].Nodes);
        }
    }
}
