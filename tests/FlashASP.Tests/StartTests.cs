/*
 * xUnit tests that drive a fresh Editor through startup, the registration dialog and the About
 * dialog, disposing it after each test.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace FlashASP.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsTheEditorBehindTheRegistrationDialogWithTheFirstLibrary()
		{
			using (Editor editor = new Editor())
			{
				Assert.True(editor.Form.Visible);
				// Startup opens exactly one tab, with the HTML.dat tool library selected and
				// showing four tools.
				Assert.Equal(1, editor.Get<TabControl>("tabctl").TabCount);
				Assert.Equal("HTML.dat", editor.Get<ComboBox>("cboToolType").Text);
				Assert.Equal(4, editor.Get<ListView>("lvwTool").Items.Count);
			}
		}

		[Fact]
		public void RegistrationRefusesWrongAndEmptyCodes()
		{
			using (Editor editor = new Editor())
			{
				var windows = editor.Run(() => editor.Menu("muiReg"), dialog =>
				{
					foreach (string code in new[] { "0000-0000-0000-0000", "" })
					{
						Editor.Get<TextBox>(dialog, "txtRegCode").Text = code;
						Editor.Get<Button>(dialog, "btnReg").PerformClick();
						// A refused code leaves the dialog open, so the next code can be tried in
						// it.
						Assert.True(dialog.Visible);
					}
					Assert.NotEqual("", Editor.Get<TextBox>(dialog, "txtMachineCode").Text);
					dialog.Close();
				}, Editor.Close, Editor.Close);
				Assert.IsType<frmReg>(windows[0]);
				Assert.Equal("注册", windows[1].Text);
				// The version, company and product passed here match the registry path opened
				// below.
				SoftReg reg = SoftReg.Instance("2.01", "BrilaRen", "Fsp");
				Assert.False(reg.IsReg());
				RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\BrilaRen\Fsp\2.01");
				// The refused codes left nothing stored here.
				Assert.Null(key.GetValue("RegCode"));
				key.SetValue("RegCode", "0000-0000-0000-0000");
				Assert.False(reg.IsReg());
				// Removing the value restores the empty state that the null check above expects on
				// the next run.
				key.DeleteValue("RegCode");
			}
		}

		[Fact]
		public void AboutShowsTitleAndVersion()
		{
			using (Editor editor = new Editor())
			{
				var windows = editor.Run(() => editor.Menu("mnuAbout"), dialog =>
				{
					Assert.Equal(editor.Form.Text, Editor.Get<Label>(dialog, "label1").Text);
					Assert.Contains("2.01", Editor.Get<Label>(dialog, "label2").Text);
					Editor.Get<Button>(dialog, "btnOK").PerformClick();
				});
				Assert.Equal("关于", windows[0].Text);
				// Clicking OK hides the About dialog.
				Assert.False(windows[0].Visible);
			}
		}
	}
}
