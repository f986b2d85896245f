// The example host: the host program's part and no more. It builds the host stand-in from the study
// file named as the first argument (none: an empty study) and places the Select panel on a form whose
// public GetApiInterface hands that stand-in to the panel.
using System;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SelectROITools.Tests")]

namespace Example
{
	public class HostForm : System.Windows.Forms.Form
	{
		private P3API.P3api api;
		internal SelectROITools.UserControlSelectROI1 userControlSelectROI1;

		public HostForm(P3API.P3api api)
		{
			this.api = api;
			this.userControlSelectROI1 = new SelectROITools.UserControlSelectROI1();
			this.userControlSelectROI1.Location = new System.Drawing.Point(0, 0);
			this.ClientSize = new System.Drawing.Size(280, 376);
			this.Controls.Add(this.userControlSelectROI1);
			this.Text = "Select";
		}

		public P3API.P3api GetApiInterface(int version)
		{
			return this.api;
		}

		/// <summary>
		/// Once shown, the host refreshes the panel that registered itself on the api.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			this.userControlSelectROI1.UpdateControl();
		}

		[STAThread]
		static void Main(string[] args)
		{
			Application.Run(new HostForm(new P3API.P3api(args.Length > 0 ? args[0] : null)));
		}
	}
}
