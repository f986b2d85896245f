/*
 * Tests of the selection panel in the example host, run on a study file written for each test.
 * They click or set the panel's controls and call its handlers through reflection. They then read
 * back the host's drawing tool, capture groups, stage and focus position and console log. Some
 * tests open the options dialog and then change the host from outside, to check that UpdateControl
 * copies the host's state back into the panel and refreshes the dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonTypesParms;
using Xunit;

namespace SelectROITools.Tests
{
	public class PanelTests
	{
		/// <summary>
		/// Converts the ListBox rows to strings so they can be compared with an array; the rows
		/// show item IDs, with a trailing star on some.
		/// </summary>
		static string[] Rows(ListBox list)
		{
			return list.Items.Cast<object>().Select(row => row.ToString()).ToArray();
		}

		[Fact]
		public void LoadRegistersOnTheHostAndTurnsOffCaptureToolsWithoutLocations()
		{
			// The study has a container but no capture location, so the auto-scan, LCM-only,
			// sausage-line and spot tools are all turned off at load.
			using(Example.HostForm form = Host.Start("container GLASS 0 0 75000 25000 1000"))
			{
				UserControlSelectROI1 panel = form.userControlSelectROI1;
				Assert.Same(form.GetApiInterface(1), Host.Get<P3API.P3api>(panel, "api"));
				// Loading links the panel and the host both ways.
				Assert.Same(panel, form.GetApiInterface(1).userControlSelectROI1);
				Assert.False(Host.Get<Button>(panel, "buttonAutoScan").Enabled);
				CheckBox lcmOnly = Host.Get<CheckBox>(panel, "checkBoxLcmOnly");
				Assert.False(lcmOnly.Checked || lcmOnly.Enabled);
				Assert.False(Host.Get<RadioButton>(panel, "radioButtonSausageLine").Enabled);
				Assert.False(Host.Get<RadioButton>(panel, "radioButtonSpots").Enabled);
			}
		}

		[Fact]
		public void ToolButtonsSetTheHostsToolAndShowTheSelectedImage()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				UserControlSelectROI1 panel = form.userControlSelectROI1;
				// The button names and tools are parallel arrays: the button at each index must
				// set the tool at the same index.
				string[] buttons = { "rbtDraw", "rbtDrawCircle", "DrawRectangle1", "radioButtonEraser", "radioButtonSausageLine", "radioButtonSpots", "radioButtonRuler", "rbtDrag" };
				drawingTool[] tools = { drawingTool.freeHand, drawingTool.circle, drawingTool.rectangle, drawingTool.eraser, drawingTool.captureSausageLine, drawingTool.captureSpot, drawingTool.ruler, drawingTool.move };
				string log = null;
				for(int i = 0; i < buttons.Length; i++)
				{
					RadioButton button = Host.Get<RadioButton>(panel, buttons[i]);
					log = Host.Log(() => button.PerformClick());
					drawingTool tool;
					form.GetApiInterface(1).GetDrawingTool(out tool);
					Assert.Equal(tools[i], tool);
					// The clicked button takes the selected picture as its background.
					Assert.Same(Host.Get<PictureBox>(panel, "pictureBoxSelected").Image, button.BackgroundImage);
				}
				// The last click, on drag, left the ruler.
				Assert.Contains("controlMouseLButton", log);
				// Once drag was chosen, the ruler button is back on its normal picture.
				Assert.Same(Host.Get<PictureBox>(panel, "pictureBoxNormal").Image, Host.Get<RadioButton>(panel, "radioButtonRuler").BackgroundImage);
			}
		}

		[Fact]
		public void UpdateControlMirrorsTheHostAndRefreshesTheOpenDialog()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				UserControlSelectROI1 panel = form.userControlSelectROI1;
				P3API.P3api api = form.GetApiInterface(1);
				SelectOptions options = Host.Options(form);
				// Each change is made on the host directly, and nothing reaches the panel until
				// UpdateControl runs.
				api.NotifyParentForm(userControlClicks.controlMouseDrawCircle, userControlTypes.none, 0);
				api.captureGroup.cutCaptureSettings.Setting = IRLaserSettings.Large;
				// Removes the third item of group A, item 3.
				api.captureGroup.DeleteItemsInGroup(0, 2);
				panel.UpdateControl();
				Assert.True(Host.Get<RadioButton>(panel, "rbtDrawCircle").Checked);
				Assert.True(Host.Get<RadioButton>(panel, "rbtLargeSpot").Checked);
				// The list keeps items 1 and 2; the stars in this study are on items 1 and 3,
				// whose lines carry captured and cut.
				Assert.Equal(new[] { "1*", "2" }, Rows(Host.Get<ListBox>(panel, "listBoxDrawingItems")));
				// The open dialog's group data is refreshed too: item 3's cut area of 420 no
				// longer counts, leaving 0.
				Assert.Equal(0, Host.Get<CaptureGroupManager.CaptureGroup[]>(options, "CaptureGroups")[0].Area_Cut);
			}
		}

		[Fact]
		public void CaptureGroupListSwitchesTheActiveGroupAndDrawsIt()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				UserControlSelectROI1 panel = form.userControlSelectROI1;
				ListBox groups = Host.Get<ListBox>(panel, "listBoxCaptureGroup");
				ListBox items = Host.Get<ListBox>(panel, "listBoxDrawingItems");
				// Index 1 is group B, whose only item is 7.
				groups.SelectedIndex = 1;
				Assert.Equal(1, form.GetApiInterface(1).captureGroup.GetActiveCaptureGroup());
				Assert.Equal(new[] { "7" }, Rows(items));
				groups.SelectedIndex = 0;
				Assert.Equal(new[] { "1*", "2", "3*" }, Rows(items));
				// Row 1, item 2, is the only item listed as selected in the study, so it is the
				// only row highlighted.
				Assert.Equal(new[] { 1 }, items.SelectedIndices.Cast<int>());

				// The active group A is filled dark gray, B silver, and each letter takes its line colour.
				using(Bitmap bitmap = new Bitmap(40, 40))
				using(Graphics g = Graphics.FromImage(bitmap))
				{
					// The handler is called directly with two rows, each 20 pixels high, so row 0
					// covers y 0 to 19 and row 1 covers y 20 to 39.
					for(int i = 0; i < 2; i++)
						Host.Call(panel, "listBoxCaptureGroup_DrawItem", groups, new DrawItemEventArgs(g, groups.Font, new Rectangle(0, 20 * i, 40, 20), i, DrawItemState.None));
					Assert.Equal(Color.DarkGray.ToArgb(), bitmap.GetPixel(38, 2).ToArgb());
					Assert.Equal(Color.Silver.ToArgb(), bitmap.GetPixel(38, 22).ToArgb());
					// Scans the 800 pixels of one 40 by 20 row for the given colour.
					Func<int, Color, bool> letterIn = (top, color) => Enumerable.Range(0, 800).Any(p => bitmap.GetPixel(p % 40, top + p / 40).ToArgb() == color.ToArgb());
					Assert.True(letterIn(0, Color.Red) && letterIn(20, Color.Lime));
				}
			}
		}

		[Fact]
		public void ClickOnAnItemSelectsItAndCentresTheStageOnIt()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				UserControlSelectROI1 panel = form.userControlSelectROI1;
				P3API.P3api api = form.GetApiInterface(1);
				ListBox items = Host.Get<ListBox>(panel, "listBoxDrawingItems");
				// A left click at (5, 3) lands on row 0, item 1, whose corners are (5000, 6000)
				// and (5400, 6300). The stage moves to its centre, (5200, 6150).
				string log = Host.Log(() => Host.Click(items, MouseButtons.Left, 5, 3));
				Assert.Equal(drawingItemStatus.selected, api.captureGroup.GetDrawingItem(0).Status);
				Assert.Equal(drawingItemStatus.unselected, api.captureGroup.GetDrawingItem(1).Status);
				Assert.Equal(new PointF(5200, 6150), Host.Stage(api));
				Assert.Contains("Drawing Item Settings", log);

				// A click that leaves no row selected unselects every item of the group.
				Host.Call(panel, "listBoxDrawingItems_MouseDown", items, new MouseEventArgs(MouseButtons.Left, 1, 5, 3, 0));
				// Clearing the selection after the mouse-down leaves no row selected.
				items.ClearSelected();
				Assert.Equal(drawingItemStatus.unselected, api.captureGroup.GetDrawingItem(0).Status);
			}
		}

		[Fact]
		public void DeleteObjectAndDeleteAllRemoveItems()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				UserControlSelectROI1 panel = form.userControlSelectROI1;
				P3API.P3api api = form.GetApiInterface(1);
				ListBox items = Host.Get<ListBox>(panel, "listBoxDrawingItems");
				// The menu choice is posted with BeginInvoke, so it runs once the right click
				// below has shown the context menu.
				Host.Choose(panel, "contextMenu1", "menuItemIListDelObj");
				// The click lands on row 1, so item 2 is the one deleted.
				Host.Click(items, MouseButtons.Right, 5, items.ItemHeight + 3);
				Assert.Equal(new[] { "1*", "3*" }, Rows(items));
				Assert.Equal(2, api.captureGroup.NumberItems(0));

				Button deleteAll = Host.Get<Button>(panel, "buttonDelAllItems");
				// Answering No to the confirmation keeps both items.
				using(Host.Answer(dialog => dialog.DialogResult = DialogResult.No))
					deleteAll.PerformClick();
				Assert.Equal(2, api.captureGroup.NumberItems(0));
				using(Host.Answer(dialog => dialog.DialogResult = DialogResult.Yes))
					deleteAll.PerformClick();
				Assert.Empty(items.Items);
				Assert.Equal(0, api.captureGroup.NumberItems(0));
			}
		}

		[Fact]
		public void DeleteSelectedObjectsGoesFromLastToFirst()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				UserControlSelectROI1 panel = form.userControlSelectROI1;
				ListBox items = Host.Get<ListBox>(panel, "listBoxDrawingItems");
				// Item 2 is already selected from the study, so rows 0 and 1 are both selected
				// before the delete.
				items.SetSelected(0, true);
				Host.Get<MenuItem>(panel, "menuItemIListDelSelObj").PerformClick();
				Assert.Equal(new[] { "3*" }, Rows(items));
				// Only item 3 remains, now at index 0 of the group.
				Assert.Equal(3, form.GetApiInterface(1).captureGroup.GetDrawingItem(0).ID);
			}
		}

		[Fact]
		public void SpotSizeButtonSetsTheSettingAndTheIRSpotRadius()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				CaptureGroupManager.CutCaptureSettings settings = form.GetApiInterface(1).captureGroup.cutCaptureSettings;
				string log = Host.Log(() => Host.Get<RadioButton>(form.userControlSelectROI1, "rbtMediumSpot").PerformClick());
				Assert.Equal(IRLaserSettings.Medium, settings.Setting);
				// Medium sets a radius of 7.5, half of the medium diameter of 15 shown on the
				// dialog's spot-sizes tab.
				Assert.Equal(7.5f, settings.IRSpotRadius);
				Assert.Contains("Cut and Capture Settings", log);
			}
		}

		[Fact]
		public void StoredPositionsAreAddedVisitedAndRemoved()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				UserControlSelectROI1 panel = form.userControlSelectROI1;
				P3API.P3api api = form.GetApiInterface(1);
				Label label = Host.Get<Label>(panel, "labelStoredPosition");
				// 80000 lies past the container's width of 75000, so the third stored position is
				// off the container.
				float[] stops = { 5000, 8000, 80000 };
				foreach(float x in stops)
				{
					api.MoveStage(stageMoveType.absolute, x, 6000, true, true);
					// Each stop is given focus x / 100, so the first stop has focus 50.
					api.hardware.SetFocusEx(x / 100, true, false);
					Host.Get<Button>(panel, "buttonAdd").PerformClick();
				}
				// The label shows the number of the current stored position.
				Assert.Equal("3", label.Text);

				Host.Get<Button>(panel, "buttonFirst").PerformClick();
				float z;
				api.hardware.GetCurrentFocusPositionEx(out z, true);
				Assert.Equal(new PointF(5000, 6000), Host.Stage(api));
				Assert.Equal(50, z);
				Host.Get<Button>(panel, "buttonNext").PerformClick();
				Assert.Equal("2", label.Text);

				// Position 3 lies off the container: it is reported and not moved to.
				string log = Host.Log(() => Host.Get<Button>(panel, "buttonLast").PerformClick());
				Assert.Contains("Stored position 3 is not valid.", log);
				Assert.Equal(new PointF(8000, 6000), Host.Stage(api));
				Assert.Equal("2", label.Text);

				// Numbers keep rising after a deletion.
				Host.Get<Button>(panel, "buttonDel").PerformClick();
				// After position 2 is deleted the label shows 3, so positions are not renumbered.
				// The next one added is therefore 4.
				Assert.Equal("3", label.Text);
				Host.Get<Button>(panel, "buttonAdd").PerformClick();
				Assert.Equal("4", label.Text);
				Host.Get<Button>(panel, "buttonDelAll").PerformClick();
				Assert.Equal("", label.Text);
			}
		}

		[Fact]
		public void LcmOnlySetsTheHostsMode()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				CheckBox lcmOnly = Host.Get<CheckBox>(form.userControlSelectROI1, "checkBoxLcmOnly");
				Assert.True(lcmOnly.Enabled);
				lcmOnly.Checked = true;
				Assert.True(form.GetApiInterface(1).LcmOnly);
			}
		}

		[Fact]
		public void OptionsOpenOnceFromTheButtonOrARightClick()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				UserControlSelectROI1 panel = form.userControlSelectROI1;
				SelectOptions first = Host.Options(form);
				Assert.True(first.Visible);
				Assert.Same(first, Host.Options(form));
				first.Close();
				// A right click on the panel's background also opens a dialog, a new instance once
				// the first is closed.
				Host.Click(Host.Get<Panel>(panel, "panel1"), MouseButtons.Right, 120, 280);
				SelectOptions second = Host.Get<SelectOptions>(panel, "so");
				Assert.NotSame(first, second);
				Assert.True(second.Visible);
				second.Close();
			}
		}

		[Fact]
		public void MirroredLaysTheSelectGroupOutRightToLeftAndBack()
		{
			using(Example.HostForm form = Host.Start(Host.Study("GLASS")))
			{
				UserControlSelectROI1 panel = form.userControlSelectROI1;
				Control group = Host.Get<GroupBox>(panel, "groupBox1");
				Button deleteAll = Host.Get<Button>(panel, "buttonDelAllItems");
				int left = deleteAll.Left;
				panel.Mirrored = true;
				// When mirrored, a control's left edge becomes the group's width minus its old
				// right edge; setting Mirrored back to false restores the old left edge.
				Assert.Equal(group.Width - (left + deleteAll.Width), deleteAll.Left);
				panel.Mirrored = false;
				Assert.Equal(left, deleteAll.Left);
			}
		}
	}
}
