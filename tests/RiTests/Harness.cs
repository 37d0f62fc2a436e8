using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RiTests
{
	/// <summary>
	/// One navigation program stand-in with a slot folder of its own, ended with the test.
	/// </summary>
	public sealed class Navi : IDisposable
	{
		private Process m_Process;
		public readonly string Dir;

		public Navi(bool start = true)
		{
			Dir = Path.Combine(Path.GetTempPath(), "ri-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Dir);
			Environment.SetEnvironmentVariable("RI_SLOTDIR", Dir);
			if (!start) return;
			ProcessStartInfo psi = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Navigator.exe"));
			psi.UseShellExecute = false;
			psi.WorkingDirectory = Dir;
			m_Process = Process.Start(psi);
			Assert.True(Ui.Until(() => File.Exists(Path.Combine(Dir, "tns")), 30000), "navigator did not start");
		}

		public bool Exited(int ms)
		{
			return m_Process.WaitForExit(ms);
		}

		public void Dispose()
		{
			if (m_Process != null && !m_Process.HasExited) m_Process.Kill();
		}
	}

	/// <summary>
	/// Drives the programs' forms as a user would: types into boxes, clicks buttons and menu
	/// entries, and reads the protocol list, pumping messages while it waits.
	/// </summary>
	public static class Ui
	{
		public static T Get<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		public static void Type(object form, string box, string text)
		{
			Get<TextBox>(form, box).Text = text;
		}

		public static void Click(object form, string button)
		{
			Get<Button>(form, button).PerformClick();
		}

		public static List<string> Log(object form)
		{
			return Get<ListBox>(form, "lstResult").Items.Cast<object>().Select(o => o.ToString()).ToList();
		}

		public static bool Until(Func<bool> done, int ms = 15000)
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (sw.ElapsedMilliseconds < ms)
			{
				Application.DoEvents();
				if (done()) return true;
				Thread.Sleep(10);
			}
			return done();
		}

		/// <summary>Pumps until the form logs a line containing text; fails otherwise.</summary>
		public static void Wait(object form, string text)
		{
			Assert.True(Until(() => Log(form).Any(l => l.Contains(text))), "no \"" + text + "\" in:\n" + string.Join("\n", Log(form)));
		}

		/// <summary>Pumps for a while so that whatever else would arrive has arrived.</summary>
		public static void Settle(int ms = 1500)
		{
			Until(() => false, ms);
		}

		/// <summary>RiTest's main form, started as its Main starts it.</summary>
		public static Form Main()
		{
			Form main = (Form)Activator.CreateInstance(typeof(RiTest.frmMain));
			main.Show();
			return main;
		}

		/// <summary>Opens a Function menu page of RiTest's main form.</summary>
		public static Form Page(Form main, string menu)
		{
			Get<MenuItem>(main, menu).PerformClick();
			return Get<Form>(main, "m_frm");
		}
	}
}
