/*
 * Checks the snippet library in lvwTool. Adding and editing go through frmEditData dialogs
 * answered by Edit, and the edits survive a reload of the library file. A double-click inserts the
 * selected snippet at the caret.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FlashASP.Tests
{
	public class LibraryTests
	{
		/// <summary>
		/// Fills the dialog's two boxes and presses OK, or Cancel when text is null. When
		/// expectedTitle is given, it is first checked against the title the dialog opened with.
		/// </summary>
		static Action<Form> Edit(string title, string text, string expectedTitle = null)
		{
			return dialog =>
			{
				if (expectedTitle != null)
					Assert.Equal(expectedTitle, Editor.Get<TextBox>(dialog, "txtTitle").Text);
				Editor.Get<TextBox>(dialog, "txtTitle").Text = title;
				Editor.Get<TextBox>(dialog, "txtText").Text = text;
				Editor.Get<Button>(dialog, text == null ? "btnCancel" : "btnOK").PerformClick();
			};
		}

		static string[] Entries(ListView list)
		{
			// Each entry reads title=body, sorted so that lists compare regardless of their order.
			return list.Items.Cast<ListViewItem>().Select(item => item.Text + "=" + item.Tag).OrderBy(entry => entry).ToArray();
		}

		[Fact]
		public void AddEditDeleteAreWrittenBackAndInsertAtTheCaret()
		{
			using (Editor editor = new Editor())
			{
				ListView list = editor.Get<ListView>("lvwTool");
				editor.Get<TabControl>("tabTool").SelectedIndex = 1;
				// A new snippet's dialog opens with the default title 新标题.
				editor.Run(() => editor.Menu("cmuToolAdd"), Edit("A1", "<i></i>\r\n", "新标题"));
				editor.Run(() => editor.Menu("cmuToolAdd"), Edit("A2", "<u></u>\r\n"));
				ListViewItem first = list.Items.Cast<ListViewItem>().Single(item => item.Text == "A1");
				first.Selected = true;
				editor.Run(() => editor.Menu("pmuToolEdit"), Edit("B1", "<s>\r\n</s>\r\n", "A1"));
				// Cancelling leaves B1 and its body as the first edit set them.
				editor.Run(() => editor.Menu("pmuToolEdit"), Edit("C1", null, "B1"));
				Assert.Equal("B1", first.Text);
				Assert.Equal("<s>\r\n</s>\r\n", first.Tag);
				list.SelectedItems.Clear();
				list.Items.Cast<ListViewItem>().Single(item => item.Text == "A2").Selected = true;
				editor.Menu("cmuToolDel");
				string[] entries = Entries(list);
				Assert.Equal(5, entries.Length);
				Editor.Call(editor.Get<ComboBox>("cboToolType"), "OnClick", EventArgs.Empty);
				// The entries read before the reload must match those after it, so the add, edit
				// and delete were all written to the file.
				editor.Call("loadScriptFile");
				Assert.Equal(entries, Entries(list));
				list.Items.Cast<ListViewItem>().Single(item => item.Text == "B1").Selected = true;
				editor.Box.Text = "ab";
				editor.Box.SelectionStart = 1;
				Editor.Call(list, "OnDoubleClick", EventArgs.Empty);
				Assert.Equal("a<s>\r\n</s>\r\nb", editor.Box.Text);
			}
		}

		[Fact]
		public void LoadingSplitsEntriesIntoTitlesAndBodies()
		{
			using (Editor editor = new Editor())
			{
				// Each "#^=" line starts an entry with that title, and the lines up to the next
				// one form its body, each ending in \r\n. The last line has no line end, and an
				// entry with no lines gets an empty body.
				File.WriteAllText(Editor.Library, "#^=One\r\n1\r\n#^=Two\r\n2a\r\n2b\r\n#^=Empty\r\n#^=Last\r\nend");
				editor.Call("loadScriptFile");
				Assert.Equal(new[] { "Empty=", "Last=end", "One=1\r\n", "Two=2a\r\n2b\r\n" }, Entries(editor.Get<ListView>("lvwTool")));
			}
		}
	}
}
