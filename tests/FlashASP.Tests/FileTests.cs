/*
 * Drives Form1's file commands through the Editor harness: new, open, save, save-as, close and
 * exit. The checks cover the tabs, the text box, the disk and the library file. Toolbar buttons
 * are reached by index and menu items by field name. Every modal window an action opens is
 * answered by the steps given to Run, in order.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace FlashASP.Tests
{
	public class FileTests
	{
		[Fact]
		public void NewFileAddsNumberedEmptyTabs()
		{
			using (Editor editor = new Editor())
			{
				TabControl tabs = editor.Get<TabControl>("tabctl");
				// Button 0 of tbrTool and muFileNew each add a tab, numbered from 1 beside the
				// first tab, so two new files make three tabs.
				editor.Click("tbrTool", 0);
				Assert.Equal("新文件1", tabs.SelectedTab.Text);
				editor.Menu("muFileNew");
				Assert.Equal("新文件2", tabs.SelectedTab.Text);
				Assert.Equal(3, tabs.TabCount);
				Assert.Equal("", editor.Box.Text);
			}
		}

		[Fact]
		public void OpenLoadsTheFileAndListsItsFolder()
		{
			using (Editor editor = new Editor())
			{
				string folder = Editor.Folder(), path = Path.Combine(folder, "a.htm");
				File.WriteAllText(path, "<p>a</p>");
				TabControl tabs = editor.Get<TabControl>("tabctl");
				// The open dialog is answered by typing the path into it, and the opened file's
				// folder is then listed in txtdir and the tree.
				editor.Run(() => editor.Menu("menuItem8"), editor.Choose("opendlg", path));
				Assert.Equal("<p>a</p>", editor.Box.Text);
				Assert.EndsWith("a.htm", tabs.SelectedTab.Text);
				Assert.False(editor.Box.Modified);
				Assert.Equal(folder, editor.Get<TextBox>("txtdir").Text);
				TreeView tree = editor.Get<TreeView>("tvwdir");
				Assert.Equal("a.htm", tree.Nodes[0].Text);
				editor.Run(() => editor.Click("tbrTool", 1), editor.Choose("opendlg", path));
				tree.SelectedNode = tree.Nodes[0];
				Editor.Call(tree, "OnDoubleClick", System.EventArgs.Empty);
				// The first tab plus three opens makes four tabs: by menu, by toolbar button 1 and
				// by double-clicking the node. Opening the same path again adds a tab rather than
				// reusing one.
				Assert.Equal(4, tabs.TabCount);
				Assert.Equal(path, editor.Box.Tag);
				// A file gone since the tree was listed is reported and leaves no tab; no node does nothing.
				File.Delete(path);
				tree.SelectedNode = tree.Nodes[0];
				// The message for the vanished file is answered by Close. The later double-click
				// with no node selected opens no window, so it needs no Run.
				editor.Run(() => Editor.Call(tree, "OnDoubleClick", System.EventArgs.Empty), Editor.Close);
				tree.SelectedNode = null;
				Editor.Call(tree, "OnDoubleClick", System.EventArgs.Empty);
				Assert.Equal(4, tabs.TabCount);
			}
		}

		[Fact]
		public void TheFirstTabSavesUnderANameThenBackToIt()
		{
			using (Editor editor = new Editor())
			{
				string path = Path.Combine(Editor.Folder(), "first.htm");
				editor.Box.Text = "<p>hello</p>";
				// The first tab has no path yet, so Save (button 2) asks for a name through
				// savedlg. menuItem4 then writes to that path with no dialog, which Run checks by
				// expecting no window.
				editor.Run(() => editor.Click("tbrTool", 2), editor.Choose("savedlg", path));
				Assert.Equal("<p>hello</p>", File.ReadAllText(path));
				Assert.EndsWith("first.htm", editor.Get<TabControl>("tabctl").SelectedTab.Text);
				editor.Box.Text = "<p>again</p>";
				editor.Run(() => editor.Menu("menuItem4"));
				Assert.Equal("<p>again</p>", File.ReadAllText(path));
				// A save that fails is reported.
				Directory.Delete(Path.GetDirectoryName(path), true);
				// With its folder deleted the write fails, and the message that reports it is
				// closed.
				editor.Run(() => editor.Click("tbrTool", 2), Editor.Close);
			}
		}

		[Fact]
		public void SaveAsWritesANewFileAndKeepsThePathWhenCancelled()
		{
			using (Editor editor = new Editor())
			{
				string folder = Editor.Folder(), first = Path.Combine(folder, "a.htm"), second = Path.Combine(folder, "b.htm");
				File.WriteAllText(first, "old");
				editor.Call("openFile", first);
				editor.Box.Text = "new";
				// Save As (menuItem9) writes the second path and leaves the opened file untouched.
				editor.Run(() => editor.Menu("menuItem9"), editor.Choose("savedlg", second));
				Assert.Equal("old", File.ReadAllText(first));
				Assert.Equal("new", File.ReadAllText(second));
				Assert.EndsWith("b.htm", editor.Get<TabControl>("tabctl").SelectedTab.Text);
				// Closing the save dialog cancels it, so the box keeps b.htm as its path and the
				// next plain save goes there.
				editor.Run(() => editor.Menu("menuItem9"), Editor.Close);
				Assert.Equal(second, editor.Box.Tag);
				editor.Box.Text = "newer";
				editor.Run(() => editor.Menu("menuItem4"));
				Assert.Equal("newer", File.ReadAllText(second));
			}
		}

		[Fact]
		public void CloseAsksForAModifiedTabAndKeepsTheLast()
		{
			using (Editor editor = new Editor())
			{
				TabControl tabs = editor.Get<TabControl>("tabctl");
				editor.Call("newFile");
				editor.Box.Modified = true;
				// Closing a modified tab asks first, and Cancel keeps the tab.
				editor.Run(() => editor.Click("tbrTool", 3), Editor.Press(DialogResult.Cancel));
				// Yes brings up the save dialog for this pathless tab. Closing that dialog leaves
				// the tab open, so two tabs remain.
				editor.Run(() => editor.Menu("menuItem10"), Editor.Press(DialogResult.Yes), Editor.Close);
				Assert.Equal(2, tabs.TabCount);
				// No discards the changes and the tab closes.
				editor.Run(() => editor.Menu("menuItem10"), Editor.Press(DialogResult.No));
				Assert.Equal(1, tabs.TabCount);
				// Closing the last tab opens no window and keeps it, and the box left is rtxt.
				editor.Run(() => editor.Menu("menuItem10"));
				Assert.Equal(1, tabs.TabCount);
				Assert.Same(editor.Get<RichTextBox>("rtxt"), editor.Box);
			}
		}

		[Fact]
		public void ExitWarnsAboutUnsavedFilesAndWritesTheLibrary()
		{
			using (Editor editor = new Editor())
			{
				ListView list = editor.Get<ListView>("lvwTool");
				editor.Box.Modified = true;
				list.Items[0].Text = "kept";
				// Exit asks because the box is modified. No keeps the form shown, yet the library
				// has already been written with the renamed entry as a "#^=" title line.
				editor.Run(() => editor.Menu("menuItem14"), Editor.Press(DialogResult.No));
				Assert.True(editor.Form.Visible);
				Assert.Contains("#^=kept\r\n", File.ReadAllText(Editor.Library));
				list.Items[0].Text = "left";
				// Yes lets the exit go on, the form closes and the library is written again.
				editor.Run(() => editor.Menu("menuItem14"), Editor.Press(DialogResult.Yes));
				Assert.False(editor.Form.Visible);
				Assert.Contains("#^=left\r\n", File.ReadAllText(Editor.Library));
			}
		}
	}
}
