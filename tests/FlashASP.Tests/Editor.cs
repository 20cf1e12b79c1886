using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FlashASP.Tests
{
	// Form1 as the program joins it: shown, so that Form1_Load runs, with the registration
	// dialog closed. Run answers the modal windows that an action opens, in turn, one step each;
	// a window that no step is left for is closed. The shipped library is put back at the end.
	class Editor : IDisposable
	{
		const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
		public static readonly string Library = Path.Combine(Application.StartupPath, "FlashLib", "HTML.dat");
		public readonly Form1 Form;
		readonly byte[] library = File.ReadAllBytes(Library);
		readonly Queue<Action<Form>> steps = new Queue<Action<Form>>();
		readonly List<Form> seen = new List<Form>();
		readonly Timer timer = new Timer();
		Exception failure;

		public Editor()
		{
			timer.Interval = 50;
			timer.Tick += Answer;
			timer.Start();
			Form = new Form1();
			Assert.IsType<frmReg>(Run(() => Form.Show(), Close)[0]);
		}

		void Answer(object sender, EventArgs e)
		{
			for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
			{
				Form window = Application.OpenForms[i];
				if (!window.Modal || !window.Visible || seen.Contains(window))
					continue;
				seen.Add(window);
				Action<Form> step = steps.Count > 0 ? steps.Dequeue() : Close;
				window.BeginInvoke((MethodInvoker)delegate
				{
					try { step(window); }
					catch (Exception error) { failure = error; window.Close(); }
				});
				return;
			}
		}

		// The windows that came up, in order; each step must have been used.
		public List<Form> Run(Action action, params Action<Form>[] answers)
		{
			seen.Clear();
			foreach (Action<Form> answer in answers)
				steps.Enqueue(answer);
			action();
			if (failure != null)
				throw failure;
			Assert.Equal(answers.Length, seen.Count);
			return new List<Form>(seen);
		}

		public static void Close(Form window) { window.Close(); }

		public static Action<Form> Press(DialogResult result) { return window => window.DialogResult = result; }

		// Types the path into the file dialog held in the field and presses its Open or Save button.
		public Action<Form> Choose(string dialog, string path)
		{
			FileDialog files = Get<FileDialog>(dialog);
			return window =>
			{
				Get<ComboBox>(files, "fileNameComboBox").Text = path;
				Get<Button>(files, "openSaveButton").PerformClick();
			};
		}

		public RichTextBox Box { get { return Get<RichTextBox>("grtxt"); } }

		public void Click(string toolbar, int index)
		{
			ToolBar bar = Get<ToolBar>(toolbar);
			Call(bar, "OnButtonClick", new ToolBarButtonClickEventArgs(bar.Buttons[index]));
		}

		public void Menu(string item) { Get<MenuItem>(item).PerformClick(); }

		public T Get<T>(string field) { return Get<T>(Form, field); }

		public static T Get<T>(object owner, string field)
		{
			Type type = owner.GetType();
			while (type.GetField(field, Members) == null)
				type = type.BaseType;
			return (T)type.GetField(field, Members).GetValue(owner);
		}

		public object Call(string method, params object[] args) { return Call(Form, method, args); }

		public static object Call(object owner, string method, params object[] args)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
				foreach (MethodInfo info in type.GetMethods(Members | BindingFlags.DeclaredOnly))
					if (info.Name == method && info.GetParameters().Length == args.Length)
						return info.Invoke(owner, args);
			throw new MissingMethodException(method);
		}

		public static string Folder()
		{
			return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
		}

		public void Dispose()
		{
			timer.Dispose();
			Form.Dispose();
			File.WriteAllBytes(Library, library);
		}
	}
}
