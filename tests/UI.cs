using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using BeldeRio.XML;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BeldeRio.Tests
{
	/// <summary>
	/// Each test runs in a new empty working folder with the settings as a fresh start has them,
	/// on an STA thread of its own. Modal dialogs are answered in turn by Dialogs.
	/// </summary>
	public class UI : IDisposable
	{
		protected static readonly string Catalog = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "catalog")) + "/";
		protected readonly string folder;
		private readonly string oldFolder;
		private static int depth;

		public UI()
		{
			oldFolder = Environment.CurrentDirectory;
			folder = Path.Combine(Path.GetTempPath(), "satellite-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Environment.CurrentDirectory = folder;
			RadiosStructure.APP_USER_BLOCK = false;
			RadiosStructure.APP_ADMIN_MODE = false;
			RadiosStructure.APP_ADULT_WARNING = false;
			RadiosStructure.APP_USER_PIN = "1234";
			RadiosStructure.APP_USER_EXPIRED = false;
			RadiosStructure.APP_URL_UPDATE = Catalog;
			FormMain.endShow = false;
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = oldFolder;
			Directory.Delete(folder, true);
		}

		protected static void CopyCatalog()
		{
			foreach (string file in Directory.GetFiles(Catalog, "*.xml"))
			{
				File.Copy(file, Path.GetFileName(file));
			}
		}

		protected static void Sta(Action body)
		{
			Exception error = null;
			Thread thread = new Thread(() =>
			{
				try { body(); }
				catch (Exception ex) { error = ex; }
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (error != null)
			{
				ExceptionDispatchInfo.Capture(error).Throw();
			}
		}

		/// <summary>
		/// Runs act while each dialog it opens (a modal form, or a form that was not open before)
		/// is handed in turn to the next answer; returns the dialogs seen.
		/// </summary>
		protected static List<Form> Dialogs(Action act, params Action<Form>[] answers)
		{
			List<Form> before = Application.OpenForms.Cast<Form>().ToList();
			List<Form> seen = new List<Form>();
			Exception error = null;
			int level = ++depth;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				if (level != depth) return;
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				{
					if (form.Visible && (form.Modal || !before.Contains(form)) && !seen.Contains(form))
					{
						seen.Add(form);
						try
						{
							if (seen.Count <= answers.Length) answers[seen.Count - 1](form);
							else form.Close();
						}
						catch (Exception ex)
						{
							error = error ?? ex;
							form.Close();
						}
						return;
					}
				}
			};
			timer.Start();
			try { act(); }
			finally { timer.Stop(); timer.Dispose(); depth--; }
			if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
			return seen;
		}

		/// <summary>The text of a message box, or the caption of any other form.</summary>
		protected static string TextOf(Form form)
		{
			FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return field != null ? (string)field.GetValue(form) : form.Text;
		}

		protected static T Get<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(owner);
		}

		protected static void Call(object owner, string name, params object[] args)
		{
			owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
		}

		/// <summary>The main window as Main makes it, shown and loaded.</summary>
		protected static FormMain Open()
		{
			FormMain form = new FormMain();
			form.Show();
			Application.DoEvents();
			return form;
		}

		protected static void RunMain()
		{
			typeof(FormMain).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		}

		/// <summary>Clicks the tool bar button with this tag in a top menu or bottom bar.</summary>
		protected static void Tool(Control bar, string tag)
		{
			ToolBar toolBar = Get<ToolBar>(bar, "toolBar1");
			ToolBarButton button = toolBar.Buttons.Cast<ToolBarButton>().First(b => (string)b.Tag == tag);
			Call(toolBar, "OnButtonClick", new ToolBarButtonClickEventArgs(button));
		}

		protected static void Top(FormMain form, string tag)
		{
			Tool(Get<Control>(form, "userControlTopMenu1"), tag);
		}

		protected static TreeView Tree(FormMain form)
		{
			return Get<TreeView>(Get<UserControlMenuLeft>(form, "userControlMenuLeft1"), "treeView1");
		}

		/// <summary>Selects the node at this path of texts (a count prefix aside) and returns it.</summary>
		protected static TreeNode Select(FormMain form, params string[] path)
		{
			TreeView tree = Tree(form);
			TreeNode node = tree.Nodes[0];
			foreach (string text in path)
			{
				tree.SelectedNode = node;
				node = node.Nodes.Cast<TreeNode>().First(n => n.Text == text || n.Text.EndsWith(") " + text));
			}
			tree.SelectedNode = node;
			return node;
		}

		protected static string Player(FormMain form)
		{
			return Get<AxWMPLib.AxWindowsMediaPlayer>(form, "axWindowsMediaPlayer1").URL;
		}

		protected static Control Browser(FormMain form)
		{
			return Get<Control>(form, "axWebBrowser1");
		}

		protected static string Label(Control owner, string name)
		{
			return Get<Label>(owner, name).Text;
		}

		/// <summary>Clicks the digits of pin on a PIN dialog, then OK if it is enabled and ok is set.</summary>
		protected static void EnterPin(Form pin, string digits, bool ok)
		{
			Call(pin, "labelClear_Click", null, EventArgs.Empty);
			foreach (char digit in digits)
			{
				Call(pin, "labelPin_Click", Get<Label>(pin, "labelPin" + digit), EventArgs.Empty);
			}
			Button buttonOK = Get<Button>(pin, "buttonOK");
			if (ok && buttonOK.Enabled) buttonOK.PerformClick();
		}

		/// <summary>Puts on PATH a stand-in for a program that writes its arguments to a file.</summary>
		protected string FakeProgram(string name)
		{
			string bin = Path.Combine(folder, "bin");
			Directory.CreateDirectory(bin);
			string path = Path.Combine(bin, name);
			File.WriteAllText(path, "#!/bin/sh\necho \"$*\" > '" + path + ".args'\n");
			System.Diagnostics.Process.Start("chmod", "+x " + path).WaitForExit();
			Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
			return path + ".args";
		}

		protected static string WaitFor(string file)
		{
			for (int i = 0; i < 100 && !File.Exists(file); i++) Thread.Sleep(50);
			Thread.Sleep(50);
			return File.ReadAllText(file).Trim();
		}
	}
}
