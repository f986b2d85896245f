using System.Windows.Forms;
using Xunit;

namespace SelectROITools.Tests
{
	public class PanelTests
	{
		[Fact]
		public void LoadRegistersOnTheHostAndTurnsOffCaptureToolsWithoutLocations()
		{
			using(Example.HostForm form = Host.Start("container GLASS 0 0 75000 25000 1000"))
			{
				UserControlSelectROI1 panel = form.userControlSelectROI1;
				Assert.Same(form.GetApiInterface(1), Host.Get<P3API.P3api>(panel, "api"));
				Assert.Same(panel, form.GetApiInterface(1).userControlSelectROI1);
				Assert.False(Host.Get<Button>(panel, "buttonAutoScan").Enabled);
				CheckBox lcmOnly = Host.Get<CheckBox>(panel, "checkBoxLcmOnly");
				Assert.False(lcmOnly.Checked || lcmOnly.Enabled);
				Assert.False(Host.Get<RadioButton>(panel, "radioButtonSausageLine").Enabled);
				Assert.False(Host.Get<RadioButton>(panel, "radioButtonSpots").Enabled);
			}
		}
	}
}
