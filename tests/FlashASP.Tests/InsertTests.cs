/*
 * Checks the editing commands on the current box: clipboard and undo through toolbar and menu, and
 * the HTML buttons and VBScript links that insert text and place the caret. It also checks
 * colouring of the whole text and colouring as keys are typed, the panel toggles, the status-bar
 * line, and preview and browse.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace FlashASP.Tests
{
	public class InsertTests
	{
		[Fact]
		public void CutCopyPasteUndoRedoWorkOnTheCurrentBox()
		{
			using (Editor editor = new Editor())
			{
				RichTextBox box = editor.Box;
				box.Text = "abcd";
				box.Select(4, 0);
				box.SelectedText = "X";
				// Toolbar 11 undoes the typed "X" and 12 redoes it; muUnDo and muReDo then do the
				// same.
				editor.Click("tbrTool", 11);
				Assert.Equal("abcd", box.Text);
				editor.Click("tbrTool", 12);
				Assert.Equal("abcdX", box.Text);
				editor.Menu("muUnDo");
				Assert.Equal("abcd", box.Text);
				editor.Menu("muReDo");
				Assert.Equal("abcdX", box.Text);
				box.Select(1, 2);
				// Cut (7) takes "bc" and paste (9) puts it back. Copy (8) then takes "ab", and
				// pasting it at the end gives abcdXab.
				editor.Click("tbrTool", 7);
				Assert.Equal("adX", box.Text);
				editor.Click("tbrTool", 9);
				box.Select(0, 2);
				editor.Click("tbrTool", 8);
				box.Select(5, 0);
				editor.Click("tbrTool", 9);
				// Mono's paste of rich text may add a line end after the last line.
				Assert.Equal("abcdXab", box.Text.TrimEnd('\n'));
			}
		}

		[Fact]
		public void WebButtonsAndAspLinksInsertAtTheCaretAndPlaceItAtTheMarker()
		{
			using (Editor editor = new Editor())
			{
				// Each tuple holds the button index, the text inserted and how far past the
				// insertion point the caret ends up. For example, bold leaves the caret 3 in,
				// between <b> and </b>. Font leaves it 23 in, just after the opening tag.
				var buttons = new[] { Tuple.Create(0, "<b></b>", 3), Tuple.Create(1, "<i></i>", 3), Tuple.Create(2, "<u></u>", 3),
					Tuple.Create(3, "<font size=\"\" color=\"\"></font>", 23), Tuple.Create(6, "&nbsp;", 6), Tuple.Create(7, "<br>", 4), Tuple.Create(8, "<p>", 3) };
				foreach (var button in buttons)
				{
					editor.Box.Text = "0123456789";
					editor.Box.SelectionStart = 10;
					editor.Click("tbrHtmlTool", button.Item1);
					Assert.Equal("0123456789" + button.Item2, editor.Box.Text);
					Assert.Equal(10 + button.Item3, editor.Box.SelectionStart);
				}
				// Each link inserts its snippet at the caret, and line ends are compared with \r
				// removed. For example, If leaves the caret 3 past the start, between the two
				// spaces of "If  Then".
				var links = new[] { Tuple.Create("llVBIf", "If  Then\nElse\nEnd If", 3), Tuple.Create("llVBSelect", "Select Case \n\tCase \n\n\tCase  \n\n\tCase Else\n\nEnd Select", 12),
					Tuple.Create("llVBFor", "For i= To  \n\nNext i", 6), Tuple.Create("llVBForEach", "For Each obj in \n\nNext", 16),
					Tuple.Create("llVBDo", "Do \n\nLoop", 3), Tuple.Create("llVBDoUntil", "Do Until \n\nLoop", 9), Tuple.Create("llVBScript", "<% \n\n %>", 4) };
				foreach (var link in links)
				{
					editor.Box.Text = "ab";
					editor.Box.SelectionStart = 1;
					LinkLabel label = editor.Get<LinkLabel>(link.Item1);
					Editor.Call(label, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(label.Links[0]));
					Assert.Equal("a" + link.Item2 + "b", editor.Box.Text.Replace("\r", ""));
					Assert.Equal(1 + link.Item3, editor.Box.SelectionStart);
				}
			}
		}

		[Fact]
		public void ColouringMarksTagsScriptsAndComments()
		{
			using (Editor editor = new Editor())
			{
				RichTextBox box = editor.Box;
				string text = "a<b>c<% x %>d<!-- y -->e<";
				// One letter per character of the text: K black, B blue, M maroon, G green. So
				// "<b>" is blue, "<% x %>" maroon and the comment green, while plain text and a
				// trailing "<" stay black.
				string colours = "KBBBKMMMMMMMKGGGGGGGGGGKK";
				box.Text = text;
				box.SelectionStart = 3;
				editor.Menu("muColorShow");
				// Colouring restores the caret and leaves nothing selected.
				Assert.Equal(3, box.SelectionStart);
				Assert.Equal(0, box.SelectionLength);
				for (int i = 0; i < text.Length; i++)
				{
					box.Select(i, 1);
					Color expected = new[] { Color.Black, Color.Blue, Color.Maroon, Color.Green }["KBMG".IndexOf(colours[i])];
					Assert.True(expected.ToArgb() == box.SelectionColor.ToArgb(), i + ": " + box.SelectionColor);
				}
				box.Text = "x<b";
				box.SelectionStart = 1;
				// Shift+comma is the '<' key, and pressing it after "x" at the caret sets the
				// state field nowT to HFhl.
				Editor.Call(box, "OnKeyDown", new KeyEventArgs(Keys.Oemcomma | Keys.Shift));
				Assert.Equal("HFhl", editor.Get<object>("nowT").ToString());
				// Typed inside the tag, "<b" is blue, and '>' ends the tag.
				box.Select(1, 2);
				box.SelectionColor = Color.Blue;
				box.Select(3, 0);
				Editor.Call(box, "OnKeyDown", new KeyEventArgs(Keys.OemPeriod | Keys.Shift));
				Assert.Equal("HFno", editor.Get<object>("nowT").ToString());
				// Shift+5 and Shift+1 straight after '<' set nowT to HFvs and HFmo and colour that
				// '<' maroon and green.
				foreach (var key in new[] { Tuple.Create(Keys.D5, Color.Maroon, "HFvs"), Tuple.Create(Keys.D1, Color.Green, "HFmo") })
				{
					box.Text = "<";
					box.SelectionStart = 1;
					Editor.Call(box, "OnKeyDown", new KeyEventArgs(key.Item1 | Keys.Shift));
					Assert.Equal(key.Item3, editor.Get<object>("nowT").ToString());
					box.Select(0, 1);
					Assert.Equal(key.Item2.ToArgb(), box.SelectionColor.ToArgb());
				}
				// In the middle of the text the character before the caret counts, and nothing after it is selected.
				box.Text = "<b";
				box.SelectionStart = 1;
				Editor.Call(box, "OnKeyDown", new KeyEventArgs(Keys.D5 | Keys.Shift));
				Assert.Equal("HFvs", editor.Get<object>("nowT").ToString());
				Assert.Equal(1, box.SelectionStart);
				Assert.Equal(0, box.SelectionLength);
			}
		}

		[Fact]
		public void PanelsHideAndShow()
		{
			using (Editor editor = new Editor())
			{
				Panel side = editor.Get<Panel>("plTool"), web = editor.Get<Panel>("plHtmlTool");
				MenuItem webMenu = editor.Get<MenuItem>("muHtmlTool");
				// Toolbar 5 and muHtmlTool each toggle a panel, and the menu item toggles its own
				// check too; a second round brings everything back.
				editor.Click("tbrTool", 5);
				editor.Menu("muHtmlTool");
				Assert.False(side.Visible || web.Visible || webMenu.Checked);
				editor.Click("tbrTool", 5);
				editor.Menu("muHtmlTool");
				Assert.True(side.Visible && web.Visible && webMenu.Checked);
			}
		}

		[Fact]
		public void TheStatusBarShowsTheCaretLine()
		{
			using (Editor editor = new Editor())
			{
				editor.Box.Text = "a\nb\nc\nd";
				editor.Box.SelectionStart = 4;
				// Caret 4 in "a\nb\nc\nd" sits at the start of "c", the third line, so the panel
				// reads 行:3.
				Assert.Equal("行:3", editor.Get<StatusBarPanel>("statusBarPanel1").Text);
			}
		}

		[Fact]
		public void PreviewOfAnUnsavedFileIsReportedAndBrowseEndsQuietly()
		{
			using (Editor editor = new Editor())
			{
				editor.Get<TextBox>("txtdir").Text = Editor.Folder();
				// Preview (14) with an unsaved file shows a message, which is closed. Browse (15)
				// opens no window and leaves the form shown.
				editor.Run(() => editor.Click("tbrTool", 14), Editor.Close);
				editor.Run(() => editor.Click("tbrTool", 15));
				Assert.True(editor.Form.Visible);
			}
		}
	}
}
