using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SelectROITools.Tests
{
	/// <summary>
	/// Starts the example host as the program does, on a study file the test writes, and acts on the
	/// panel's and dialog's controls by name as a user would.
	/// </summary>
	internal static class Host
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>A container with one capture location of the given material, and four items.</summary>
		internal static string[] Study(string locationMaterial)
		{
			return new string[] {
				"container GLASS 0 0 75000 25000 1000",
				"location " + locationMaterial + " 2000 2000 20000 21000 1020",
				"item A 1 5000 6000 5400 6300 unselected captured unselected 12 0 950",
				"item A 2 8000 9000 8600 9800 selected unselected unselected 0 0 0",
				"item A 3 12000 4000 12300 4200 unselected unselected cut 4 420 0",
				"item B 7 30000 5000 30500 5500 unselected unselected unselected 0 0 0" };
		}

		internal static Example.HostForm Start(params string[] study)
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
			File.WriteAllLines(path, study);
			Example.HostForm form = new Example.HostForm(new P3API.P3api(path));
			form.Show();
			Application.DoEvents();
			return form;
		}

		/// <summary>Opens the options dialog with the panel's "..." button.</summary>
		internal static SelectOptions Options(Example.HostForm form)
		{
			Get<Button>(form.userControlSelectROI1, "button1").PerformClick();
			return Get<SelectOptions>(form.userControlSelectROI1, "so");
		}

		internal static T Get<T>(object owner, string field)
		{
			return (T) owner.GetType().GetField(field, Members).GetValue(owner);
		}

		internal static object Call(object owner, string method, params object[] args)
		{
			return owner.GetType().GetMethod(method, Members).Invoke(owner, args);
		}

		internal static void Click(Control control)
		{
			Call(control, "OnClick", EventArgs.Empty);
		}

		internal static void Click(Control control, MouseButtons button, int x, int y)
		{
			MouseEventArgs e = new MouseEventArgs(button, 1, x, y, 0);
			Call(control, "OnMouseDown", e);
			Call(control, "OnMouseUp", e);
		}

		/// <summary>Where the host stand-in's stage is, in slide coordinates.</summary>
		internal static System.Drawing.PointF Stage(P3API.P3api api)
		{
			float x, y;
			api.hardware.GetCurrentStagePosition(out x, out y, true);
			return new System.Drawing.PointF(x, y);
		}

		/// <summary>What the host stand-in logs while the action runs.</summary>
		internal static string Log(Action action)
		{
			TextWriter console = Console.Out;
			StringWriter log = new StringWriter();
			Console.SetOut(log);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(console);
			}
			return log.ToString();
		}

		/// <summary>Answers the next modal dialog, as a user would, until the returned timer is disposed.</summary>
		internal static IDisposable Answer(Action<Form> answer)
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach(Form form in Application.OpenForms)
				{
					if(form.Modal)
					{
						timer.Stop();
						answer(form);
						return;
					}
				}
			};
			timer.Start();
			return timer;
		}

		/// <summary>Chooses the item on the owner's context menu once it is shown, as a user would.</summary>
		internal static void Choose(Control owner, string menu, string item)
		{
			ContextMenu contextMenu = Get<ContextMenu>(owner, menu);
			MenuItem menuItem = Get<MenuItem>(owner, item);
			owner.BeginInvoke((MethodInvoker) delegate
			{
				Call(Get<object>(contextMenu, "tracker"), "ExecFocusedItem", contextMenu, menuItem);
			});
		}

		/// <summary>Answers the next file dialog with the file name and its Save button.</summary>
		internal static IDisposable SaveAs(string path)
		{
			return Answer(delegate(Form dialog)
			{
				foreach(Control control in dialog.Controls)
				{
					if(control is ComboBox && ((ComboBox) control).DropDownStyle == ComboBoxStyle.DropDown)
						control.Text = path;
				}
				foreach(Control control in dialog.Controls)
				{
					if(control is Button && control.Text == "Save")
						((Button) control).PerformClick();
				}
			});
		}
	}
}
