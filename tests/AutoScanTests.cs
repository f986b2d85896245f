using System;
using System.Windows.Forms;
using Xunit;

namespace SelectROITools.Tests
{
	/// <summary>
	/// The AutoScan button stays disabled while the licence is refused, so these tests call its click
	/// handler and answer the open dialog.
	/// </summary>
	public class AutoScanTests
	{
		static string ClickAutoScan(Example.HostForm form, Action<Form> answer)
		{
			using(Host.Answer(answer))
				return Host.Log(() => Host.Call(form.userControlSelectROI1, "buttonAutoScan_Click", null, EventArgs.Empty));
		}

		static Action<Form> Choose(string choice)
		{
			return dialog =>
			{
				// Checking one radio button unchecks the others in its group box, so ASOType reads
				// this choice; OK's DialogResult closes the dialog with OK.
				Host.Get<RadioButton>(dialog, choice).Checked = true;
				Host.Get<Button>(dialog, "buttonOK").PerformClick();
			};
		}

		[Theory]
		[InlineData("radioButtonTiledImage", "AutoScan opened on a tiled image")]
		[InlineData("radioButtonSavedImage", "AutoScan opened on a saved image")]
		public void EachChoiceOpensAutoScanOnIt(string choice, string opened)
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
				Assert.Contains(opened, ClickAutoScan(form, Choose(choice)));
		}

		[Fact]
		public void LiveSnapshotIsSavedAsTiffAndTheExtensionIsPutBack()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				Assert.Contains("AutoScan opened on a snapshot saved as tif", ClickAutoScan(form, Choose("radioButtonLive")));
				Assert.Equal(CommonTypesParms.imageFileExtensions.jpg, form.GetApiInterface(1).image.ImageFileExtension);
			}
		}

		[Fact]
		public void CancelOrAnOpenAutoScanDoesNothing()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				Assert.DoesNotContain("AutoScan opened", ClickAutoScan(form, dialog => Host.Get<Button>(dialog, "buttonCancel").PerformClick()));
				// Once a tiled open succeeds, CheckAutoScanOpened returns true, so the next click
				// must show no dialog and log nothing.
				ClickAutoScan(form, Choose("radioButtonTiledImage"));
				bool shown = false;
				Assert.Equal("", ClickAutoScan(form, dialog => { shown = true; dialog.Close(); }));
				Assert.False(shown);
			}
		}
	}
}
