/*
 * Checks the directory pane. Enter types a folder into txtdir and sends Enter, which lists that
 * folder in tvwdir. The tests then check filtering, refresh, going up, the history menu, the auto
 * toggle, and deletion from both disk and tree. Names sorts the node texts so the checks do not
 * depend on listing order.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FlashASP.Tests
{
	public class FolderTests
	{
		static string[] Names(TreeNodeCollection nodes)
		{
			return nodes.Cast<TreeNode>().Select(node => node.Text).OrderBy(name => name).ToArray();
		}

		static void Enter(Editor editor, string folder)
		{
			editor.Get<TextBox>("txtdir").Text = folder;
			Editor.Call(editor.Get<TextBox>("txtdir"), "OnKeyPress", new KeyPressEventArgs('\r'));
		}

		[Fact]
		public void TheTreeListsFiltersRefreshesAndRemembersFolders()
		{
			using (Editor editor = new Editor())
			{
				string folder = Editor.Folder();
				Directory.CreateDirectory(Path.Combine(folder, "sub"));
				foreach (string name in new[] { "a.htm", "b.txt", "c.asp", "d.aspx", "sub/e.htm" })
					File.WriteAllText(Path.Combine(folder, name), "");
				TreeView tree = editor.Get<TreeView>("tvwdir");
				Enter(editor, folder);
				// The default filter leaves out b.txt, while subfolders are listed as nodes
				// holding their own files.
				Assert.Equal(new[] { "a.htm", "c.asp", "d.aspx", "sub" }, Names(tree.Nodes));
				Assert.Equal(new[] { "e.htm" }, Names(tree.Nodes.Cast<TreeNode>().Single(node => node.Text == "sub").Nodes));
				editor.Get<ComboBox>("cboFilter").SelectedIndex = 1;
				// Filter index 1 lets b.txt in.
				Assert.Equal(new[] { "a.htm", "b.txt", "c.asp", "d.aspx", "sub" }, Names(tree.Nodes));
				File.WriteAllText(Path.Combine(folder, "f.txt"), "");
				editor.Click("tbrDirTool", 4);
				// Refresh (button 4) picks up the new f.txt: the five listed entries plus it make
				// six.
				Assert.Equal(6, tree.Nodes.Count);
				editor.Click("tbrDirTool", 0);
				// Button 0 moves txtdir to the parent folder and lists it, so the test folder
				// shows up as a node.
				Assert.Equal(Path.GetDirectoryName(folder), editor.Get<TextBox>("txtdir").Text);
				Assert.Contains(Path.GetFileName(folder), Names(tree.Nodes));
				// An empty path leaves the current listing as it was.
				Enter(editor, "");
				Assert.Contains(Path.GetFileName(folder), Names(tree.Nodes));
				// The same folder in upper case adds no new history item, and the items keep their
				// original spelling.
				editor.Call("addHistoryDir", folder.ToUpper());
				MenuItem history = editor.Get<MenuItem>("muiHistoryDir");
				Assert.Equal(new[] { folder, Path.GetDirectoryName(folder) }, history.MenuItems.Cast<MenuItem>().Select(item => item.Text));
				// Picking a history item lists that folder again, including f.txt.
				history.MenuItems[0].PerformClick();
				Assert.Equal(folder, editor.Get<TextBox>("txtdir").Text);
				Assert.Equal(6, tree.Nodes.Count);
				ToolBarButton auto = editor.Get<ToolBar>("tbrDirTool").Buttons[9];
				// Button 9 starts pushed, and each click toggles it.
				editor.Click("tbrDirTool", 9);
				Assert.False(auto.Pushed);
				editor.Click("tbrDirTool", 9);
				Assert.True(auto.Pushed);
			}
		}

		[Fact]
		public void DeleteRemovesNestedAndTopLevelItemsFromDiskAndTree()
		{
			using (Editor editor = new Editor())
			{
				string folder = Editor.Folder();
				Directory.CreateDirectory(Path.Combine(folder, "sub/inner"));
				Directory.CreateDirectory(Path.Combine(folder, "top"));
				File.WriteAllText(Path.Combine(folder, "sub/a.htm"), "");
				File.WriteAllText(Path.Combine(folder, "top/b.htm"), "");
				TreeView tree = editor.Get<TreeView>("tvwdir");
				Enter(editor, folder);
				TreeNode sub = tree.Nodes.Cast<TreeNode>().Single(node => node.Text == "sub");
				// The nodes are copied with ToArray before the loop because deleting removes them
				// from their collections. Each node's Tag holds its full path.
				foreach (TreeNode node in sub.Nodes.Cast<TreeNode>().Concat(new[] { tree.Nodes.Cast<TreeNode>().Single(node => node.Text == "top") }).ToArray())
				{
					tree.SelectedNode = node;
					editor.Run(() => editor.Click("tbrDirTool", 7));
					Assert.False(File.Exists((string)node.Tag) || Directory.Exists((string)node.Tag));
				}
				Assert.Empty(sub.Nodes);
				Assert.Equal(new[] { "sub" }, Names(tree.Nodes));
			}
		}
	}
}
