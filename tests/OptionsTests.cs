/*
 * Tests of the options dialog, each run against a fresh host started on a study file. They drive
 * the dialog's controls by field name through Host's reflection helpers. They then check what
 * ended up in the host's capture groups, its cut and capture settings and its console log. The
 * drawing-items table, stored spot sizes and the diffuser are checked as well. A test that opens a
 * modal warning or file dialog arms Host.Answer first, because the dialog blocks until its timer
 * answers it.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CaptureGroupManager;
using CommonTypesParms;
using Xunit;

namespace SelectROITools.Tests
{
	public class OptionsTests
	{
		/// <summary>
		/// Reads the Text of each named TextBox, in the order given, so one Assert.Equal can
		/// compare several boxes at once.
		/// </summary>
		static string[] Texts(SelectOptions options, params string[] boxes)
		{
			return boxes.Select(box => Host.Get<TextBox>(options, box).Text).ToArray();
		}

		/// <summary>Opens the options dialog from the panel on the given tab.</summary>
		static SelectOptions Options(Example.HostForm form, string tab)
		{
			SelectOptions options = Host.Options(form);
			// Tabs are chosen through the dialog's own TabControl field, so the selected tab's
			// controls are shown as they are when a user clicks that tab.
			Host.Get<TabControl>(options, "tabControl1").SelectedTab = Host.Get<TabPage>(options, tab);
			return options;
		}

		[Fact]
		public void ToolsOptionsSetTheHostsSizesAndOkHandsOnTheCustomCircle()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				captureGroupManager groups = form.GetApiInterface(1).captureGroup;
				SelectOptions options = Host.Options(form);
				Host.Get<RadioButton>(options, "radioButtonEraserSize3").PerformClick();
				Assert.Equal(pixelSizes.LARGE, groups.EraserSize);
				// Host.Click raises OnClick on the box, as a mouse click would, rather than
				// setting Checked directly.
				Host.Click(Host.Get<CheckBox>(options, "checkBox3"));
				Assert.Equal(pixelSizes.SMALL, groups.SnapToEndSize);
				Assert.False(Host.Get<CheckBox>(options, "checkBox4").Checked);

				TextBox diameter = Host.Get<TextBox>(options, "textBoxDiameter");
				diameter.Text = "abc";
				// Text that does not parse leaves the stored diameter at 0 rather than throwing.
				Assert.Equal(0f, Host.Get<float>(options, "customCircleDiam"));
				Host.Get<CheckBox>(options, "checkBoxCustomCircle").Checked = true;
				// The box is ticked before the diameter is typed, so OK has a custom circle of 800
				// to hand on to the panel.
				diameter.Text = "800";
				// Host.Log captures what the host writes to the console while OK runs, so the
				// host's change notification can be asserted afterwards.
				string log = Host.Log(() => Host.Get<Button>(options, "buttonOK").PerformClick());
				Assert.True(form.userControlSelectROI1.bCustomCircle);
				Assert.Equal(800f, form.userControlSelectROI1.sCustomCircleDiam);
				Assert.Contains("ccCustomCircleOptionChanged", log);
			}
		}

		/// <summary>
		/// The largest allowed diameter depends on the material of the study's capture location, so
		/// each material is a separate case.
		/// </summary>
		[Theory]
		[InlineData("GLASS", "2400")]
		[InlineData("GEL", "4300")]
		[InlineData("MICROTITER", "3000")]
		public void CustomCircleDiameterIsLimitedWithAWarning(string material, string limit)
		{
			using(Example.HostForm form = Host.Start(Host.Study(material)))
			{
				SelectOptions options = Host.Options(form);
				bool warned = false;
				// Typing the value raises the warning as a modal box, which only returns once the
				// Answer timer closes it. The using disposes the timer afterwards, so it cannot
				// answer a later dialog.
				using(Host.Answer(dialog => { warned = true; dialog.DialogResult = DialogResult.OK; }))
					Host.Get<TextBox>(options, "textBoxDiameter").Text = "9999";
				Assert.True(warned);
				Assert.Equal(new[] { limit }, Texts(options, "textBoxDiameter"));
				Assert.Equal(Single.Parse(limit), Host.Get<float>(options, "customCircleDiam"));
			}
		}

		[Fact]
		public void IRSpotSizesShowTheSettingsAndTestShotFiresAtTheNextSpot()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				P3API.P3api api = form.GetApiInterface(1);
				SelectOptions options = Options(form, "tabPageSpotSizes");
				// Small, medium and large each show diameter, power and duration, in that order,
				// with the values the host holds when the tab opens.
				Assert.Equal(new[] { "7.5", "50", "10", "15", "70", "25", "30", "90", "40" }, Texts(options,
					"textBoxDiamS", "textBoxPowerS", "textBoxDurationS", "textBoxDiamM", "textBoxPowerM", "textBoxDurationM", "textBoxDiamL", "textBoxPowerL", "textBoxDurationL"));
				// With the small size selected, moving the slider rewrites that size's power and
				// duration; a value of 300 gives 75 and 29.
				Host.Get<TrackBar>(options, "trackBarSpotSize").Value = 300;
				Assert.Equal(new[] { "75", "29" }, Texts(options, "textBoxPowerS", "textBoxDurationS"));
				Host.Get<Button>(options, "buttonDefault").PerformClick();
				Assert.Equal(new[] { "50", "10" }, Texts(options, "textBoxPowerS", "textBoxDurationS"));

				// Firing a test shot with the defaults logs that the diffuser was moved out, the
				// laser shot and the overlay circle.
				string log = Host.Log(() => Host.Get<Button>(options, "buttonIRShot").PerformClick());
				Assert.Equal(6f, Host.Stage(api).X);
				Assert.Contains("Lamp diffuser: OUT", log);
				Assert.Contains("IR laser fired: 50 mW, duration 10", log);
				Assert.Contains("Circle on overlay at (320, 240), radius 3", log);

				// A power of 0 is refused with a warning before anything is fired.
				Host.Get<TextBox>(options, "textBoxPowerS").Text = "0";
				bool warned = false;
				using(Host.Answer(dialog => { warned = true; dialog.DialogResult = DialogResult.OK; }))
					Host.Get<Button>(options, "buttonIRShot").PerformClick();
				Assert.True(warned);

				// A blank diameter also raises a dialog, and the log then shows that no laser was
				// fired.
				Host.Get<TextBox>(options, "textBoxDiamS").Text = "";
				using(Host.Answer(dialog => dialog.DialogResult = DialogResult.OK))
					log = Host.Log(() => Host.Get<Button>(options, "buttonIRShot").PerformClick());
				Assert.DoesNotContain("IR laser", log);
				options.Close();
			}
		}

		[Fact]
		public void SliderMapsToPowerAndDurationAndBackWithinTheLaserLimits()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				SelectOptions options = Options(form, "tabPageSpotSizes");
				TrackBar slider = Host.Get<TrackBar>(options, "trackBarSpotSize");
				Host.Get<RadioButton>(options, "radioButtonM").Checked = true;
				// At the top of the slider the medium size reads 99 and 49.
				slider.Value = 1000;
				Assert.Equal(new[] { "99", "49" }, Texts(options, "textBoxPowerM", "textBoxDurationM"));
				Host.Get<TextBox>(options, "textBoxPowerL").Text = "120";
				Host.Get<TextBox>(options, "textBoxDurationL").Text = "2";
				Host.Get<RadioButton>(options, "radioButtonL").Checked = true;
				// Selecting the large size clamps the typed 120 and 2 to 99 and 5. The slider then
				// moves back to the value of that setting: 54 * 54 = 2916, / 3 = 972, / 2 = 486
				// with integer division.
				Assert.Equal(new[] { "99", "5" }, Texts(options, "textBoxPowerL", "textBoxDurationL"));
				Assert.Equal(54 * 54 / 3 / 2, slider.Value);
				options.Close();
			}
		}

		[Fact]
		public void OkSavesAllSpotSizesWithTheOneActiveAtLoadLast()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				CutCaptureSettings settings = form.GetApiInterface(1).captureGroup.cutCaptureSettings;
				// Medium is made active on the panel before the dialog opens, so it is the size
				// active at load.
				Host.Get<RadioButton>(form.userControlSelectROI1, "rbtMediumSpot").PerformClick();
				SelectOptions options = Options(form, "tabPageSpotSizes");
				Host.Get<TextBox>(options, "textBoxPowerS").Text = "60.5";
				Host.Get<TextBox>(options, "textBoxPowerM").Text = "80";
				Host.Get<TextBox>(options, "textBoxDiamL").Text = "40";
				Host.Get<RadioButton>(options, "radioButtonL").Checked = true;
				// The dialog's radio button is left on large at OK; the setting checked afterwards
				// stays medium, from the panel.
				string log = Host.Log(() => Host.Get<Button>(options, "buttonOK").PerformClick());
				Assert.Equal(IRLaserSettings.Medium, settings.Setting);
				Assert.Equal(80, settings.IRPower);
				settings.Setting = IRLaserSettings.Small;
				// The typed 60.5 is read back as the integer 60.
				Assert.Equal(60, settings.IRPower);
				settings.Setting = IRLaserSettings.Large;
				// A diameter of 40 becomes a spot radius of 20.
				Assert.Equal(20f, settings.SpotRadius);
				string[] spots = log.Split('\n').Where(line => line.StartsWith("host: IR spot size")).ToArray();
				// OK logs four spot-size lines, and the last one is medium's, with 80 mW.
				Assert.Equal(4, spots.Length);
				Assert.Contains("power 80 mW", spots[3]);

				options = Options(form, "tabPageSpotSizes");
				// An emptied power box leaves the stored large power at its earlier 90 rather than
				// writing a value.
				Host.Get<TextBox>(options, "textBoxPowerL").Text = "";
				Host.Get<Button>(options, "buttonOK").PerformClick();
				settings.Setting = IRLaserSettings.Large;
				Assert.Equal(90, settings.IRPower);
			}
		}

		[Fact]
		public void OnlyTheFirstOpenDialogHasTheIRSpotSizesTab()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				P3API.P3api api = form.GetApiInterface(1);
				SelectOptions first = Host.Options(form);
				// A second dialog built while the first is still open comes up without the
				// spot-sizes tab.
				SelectOptions second = new SelectOptions(api, form.userControlSelectROI1);
				Func<SelectOptions, bool> hasTab = options => Host.Get<TabControl>(options, "tabControl1").Controls.Contains(Host.Get<TabPage>(options, "tabPageSpotSizes"));
				Assert.True(hasTab(first));
				Assert.False(hasTab(second));
				second.Dispose();
				// Disposing the second dialog leaves the host's open flag set; only closing the
				// first one clears it.
				Assert.True(api.IRSpotSizesOptionOpen);
				first.Close();
				Assert.False(api.IRSpotSizesOptionOpen);
			}
		}

		[Fact]
		public void OnlyEditedCaptureGroupsAreWrittenBackOnOk()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				captureGroupManager groups = form.GetApiInterface(1).captureGroup;
				SelectOptions options = Options(form, "tabPageCaptureGroups");
				PropertyGrid grid = Host.Get<PropertyGrid>(options, "propertyGridCaptureGroups");
				Host.Get<RadioButton>(options, "radioButtonGroupB").Checked = true;
				((CaptureGroup) grid.SelectedObject).LineColor = Color.Orange;
				// Only changes that pass through the PropertyValueChanged handler are written back
				// on OK. Group B is edited through it; group A's edit bypasses it, so A keeps its
				// red line colour.
				Host.Call(options, "propertyGridCaptureGroups_PropertyValueChanged", grid, null);
				Host.Get<RadioButton>(options, "radioButtonGroupA").Checked = true;
				((CaptureGroup) grid.SelectedObject).LineColor = Color.Black;
				Host.Get<Button>(options, "buttonOK").PerformClick();
				Color line = Color.Empty, selected = Color.Empty;
				groups.GetLineColors(1, ref line, ref selected);
				Assert.Equal(Color.Orange, line);
				groups.GetLineColors(0, ref line, ref selected);
				Assert.Equal(Color.Red, line);
			}
		}

		[Fact]
		public void DrawingItemsTableHasATotalRowAndSavesAsCsv()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				SelectOptions options = Options(form, "tabPageDrawingItems");
				DataTable table = Host.Get<DataTable>(options, "tItems");
				Func<int, string> row = i => String.Join(",", table.Rows[i].ItemArray);
				// Group A has three items, so the table has three item rows and a total row.
				Assert.Equal(4, table.Rows.Count);
				Assert.Equal("1,captured,12,0,950", row(0));
				Assert.Equal("2,New,0,0,0", row(1));
				// The total sums each numeric column: 12 + 0 + 4 = 16, 0 + 0 + 420 = 420, 950 + 0
				// + 0 = 950.
				Assert.Equal("Total,,16,420,950", row(3));

				string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
				// The save dialog is answered with a new temporary path. The file written there
				// has four lines, one per table row.
				using(Host.SaveAs(path))
					Host.Get<Button>(options, "buttonDISaveItems").PerformClick();
				Assert.Equal(4, File.ReadAllLines(path).Length);

				Host.Get<RadioButton>(options, "radioButtonDIGroupC").Checked = true;
				// Group C holds no items in this study, so selecting it empties the table.
				Assert.Equal(0, table.Rows.Count);
				options.Close();
			}
		}

		[Fact]
		public void ClosingPutsTheDiffuserBackAndLetsThePanelOpenANewDialog()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				SelectOptions options = Options(form, "tabPageSpotSizes");
				Assert.Contains("Lamp diffuser: OUT", Host.Log(() => Host.Get<Button>(options, "buttonIRShot").PerformClick()));
				// Cancel moves the diffuser back in, and the panel then lets a later click open a
				// new dialog instance.
				Assert.Contains("Lamp diffuser: IN", Host.Log(() => Host.Get<Button>(options, "buttonCancel").PerformClick()));
				Assert.False(form.userControlSelectROI1.OptionsOpened);
				Assert.NotSame(options, Host.Options(form));
			}
		}
	}
}
