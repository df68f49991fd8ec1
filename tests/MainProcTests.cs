/*
 * These helpers and tests open the reprojection dialog through the command, on a fresh copy of the
 * sample geodatabase, and answer each window the dialog raises. Click creates the command, hands
 * it the application and clicks it while a list of answer functions is active; each answer returns
 * true only for the form it handles. Drive builds on Click with standard answers for the main
 * dialog, message boxes, the save dialog and the coordinate system dialog, and collects the
 * message box texts for assertions. The tests then read control state on the main dialog, looking
 * controls up by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using CatalogStandIn;
using ESRI.ArcGIS.SystemUI;
using ReprojectionTool;
using Xunit;

namespace Tests
{
	/// <summary>
	/// What the dialog does, run through the command as the catalog application runs it, on a
	/// copy of the sample geodatabase.
	/// </summary>
	public class MainProcTests
	{
		internal static string CopySample()
		{
			// Each call gets its own folder under the temp path, named by a new GUID, so one
			// test's geodatabase and output files are never in another test's folder.
			string folder = Path.Combine(Path.GetTempPath(), "repro-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, "Sample.mdb");
			// The source is the Sample folder beside the test binaries; File.Copy throws if it is
			// missing, and the test fails there.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample", "Sample.mdb"), path);
			return path;
		}

		/// <summary>
		/// Clicks the command on the geodatabase; answer drives the dialog once it is shown.
		/// </summary>
		internal static void Click(string geodatabase, params Func<Form, bool>[] answers)
		{
			Click(new CatalogApplication(geodatabase), answers);
		}

		internal static void Click(object application, params Func<Form, bool>[] answers)
		{
			Ui.Run(() =>
			{
				// OnCreate must run before Enabled and OnClick. The assertion stops the test early
				// if the command is disabled for the selected object.
				ICommand command = new ReprojectionCommand();
				command.OnCreate(application);
				Assert.True(command.Enabled);
				// Disposing the object returned by Answer ends the answers once OnClick returns.
				using (Ui.Answer(answers))
					command.OnClick();
			});
		}

		/// <summary>
		/// Runs the script on the dialog once it is shown, then closes it. Message boxes are
		/// recorded and closed; the save and coordinate system dialogs take the given answers.
		/// </summary>
		internal static List<string> Drive(string geodatabase, Action<MainProc> script, string outputFolder, string outputName, string coordinateSystem, string import = "", bool close = true, object application = null)
		{
			List<string> messages = new List<string>();
			// Names for the save dialog in turn; an empty one cancels it. Systems likewise.
			Queue<string> names = new Queue<string>(outputName.Split(';'));
			// A null system still yields one empty entry, so the Peek below has something to
			// return; the system dialog then takes Cancel instead of choosing.
			Queue<string> chosenSystems = new Queue<string>((coordinateSystem ?? "").Split(';'));
			Click(application ?? new CatalogApplication(geodatabase),
				form =>
				{
					// Each answer declines a form it does not recognise by returning false, which
					// leaves that form to the other answers.
					if (!(form is MainProc))
						return false;
					script((MainProc)form);
					// Scripts that click OK or Cancel themselves pass close as false, so the
					// helper does not close the form a second time.
					if (close)
						form.Close();
					return true;
				},
				form =>
				{
					if (!Ui.IsMessageBox(form))
						return false;
					messages.Add(Ui.MessageText(form));
					form.Close();
					return true;
				},
				form =>
				{
					if (!form.Text.StartsWith("Navigate"))
						return false;
					// The last name stays queued and is reused. With "Out;" the first save dialog
					// gets Out, and every later one gets the empty name and is cancelled.
					string name = names.Count > 1 ? names.Dequeue() : names.Peek();
					Ui.Find<TextBox>(form, "Folder").Text = outputFolder;
					Ui.Find<TextBox>(form, "FileName").Text = name;
					Ui.Find<Button>(form, name == "" ? "Cancel" : "OK").PerformClick();
					return true;
				},
				form =>
				{
					if (form.Text != "Spatial Reference Properties")
						return false;
					ListBox systems = Ui.Find<ListBox>(form, "Systems");
					// Systems are reused the same way: "A;B" picks A on the first visit and B on
					// every later one. IndexOf returns -1 for an unlisted name, which clears the
					// selection.
					systems.SelectedIndex = systems.Items.IndexOf(chosenSystems.Count > 1 ? chosenSystems.Dequeue() : chosenSystems.Peek());
					Ui.Find<TextBox>(form, "Import").Text = import;
					// Whether the dialog gets OK or Cancel depends only on whether any system
					// string was passed, not on the queued name.
					Ui.Find<Button>(form, coordinateSystem == null ? "Cancel" : "OK").PerformClick();
					return true;
				});
			return messages;
		}

		internal static void Click(MainProc form, string button)
		{
			Ui.Find<Button>(form, button).PerformClick();
		}

		[Fact]
		public void OpeningShowsTheInputAndItsNetworks()
		{
			string sample = CopySample();
			string source = null, coordinateSystem = null, networks = null;
			Click(sample, form =>
			{
				if (!(form is MainProc))
					return false;
				source = Ui.Find<TextBox>(form, "txtSource").Text;
				coordinateSystem = Ui.Find<TextBox>(form, "txtInputSpatRef").Text;
				networks = Ui.Find<Label>(form, "lblNetwork").Text;
				form.Close();
				return true;
			});
			// The dialog reports the full path with backslashes, so the temp path is normalised
			// the same way before comparing.
			Assert.Equal(Path.GetFullPath(sample).Replace('/', '\\'), source);
			Assert.Equal("GCS_North_American_1983", coordinateSystem);
			Assert.Contains("WaterNet", networks);
			Assert.Contains("will no longer include Networks", networks);
		}
	
		[Fact]
		public void ChoosingTheInputAsOutputIsRefused()
		{
			string sample = CopySample();
			// This is the expected target path, built in the same backslash form the dialog shows.
			string target = null, output = Path.Combine(Path.GetDirectoryName(sample), "Out.mdb").Replace('/', '\\');
			List<string> messages = Drive(sample, form =>
			{
				Click(form, "btnTarget");
				target = Ui.Find<TextBox>(form, "txtTarget").Text;
			}, Path.GetDirectoryName(sample), "Sample", null);
			Assert.Equal(string.Empty, target);
			Assert.Equal(new[] { "Duplicate name as the source geodatabase.\nRename the output geodatabase." }, messages);

			messages = Drive(sample, form =>
			{
				Click(form, "btnTarget");
				target = Ui.Find<TextBox>(form, "txtTarget").Text;
			}, Path.GetDirectoryName(sample), "Out", null);
			Assert.Equal(output, target);
			Assert.Empty(messages);
		}

		[Fact]
		public void ChoosingASystemOnTheSameDatumEnablesOK()
		{
			string sample = CopySample();
			bool ok = false, options = false, transformations = true;
			string chosen = null;
			List<string> messages = Drive(sample, form =>
			{
				Click(form, "btnTarget");
				Click(form, "btnSpatRef");
				chosen = Ui.Find<TextBox>(form, "txtSpatRef").Text;
				ok = Ui.Find<Button>(form, "btnOK").Enabled;
				options = Ui.Find<Button>(form, "btnSpatialDomain").Enabled;
				transformations = Ui.Find<ComboBox>(form, "cmbGeoTransformation").Enabled;
			}, Path.GetDirectoryName(sample), "Out", "NAD_1983_UTM_Zone_11N");
			Assert.Empty(messages);
			Assert.Equal("NAD_1983_UTM_Zone_11N", chosen);
			Assert.True(ok);
			Assert.True(options);
			Assert.False(transformations);
		}

		[Theory]
		[InlineData("WGS_1984_UTM_Zone_11N", "", "NAD_1983_To_WGS_1984_1")]
		[InlineData("GCS_WGS_1984", "", "NAD_1983_To_WGS_1984_1")]
		[InlineData("NAD_1927_UTM_Zone_11N", "No direct geographic transformation is predefined", "")]
		[InlineData("NAD_1983_UTM_Zone_11N;NAD_1983_UTM_Zone_18N", "Selected spatial reference is not valid for the geodatabase.\n\nThe input data extent fall outside the valid area of use for\nthe selected projected coordinate system.", "")]
		public void ASystemOnAnotherDatumOrOutOfItsAreaIsChecked(string system, string warning, string transformations)
		{
			string sample = CopySample();
			bool ok = true;
			string listed = null, chosen = null;
			List<string> messages = Drive(sample, form =>
			{
				Click(form, "btnTarget");
				// btnSpatRef is clicked once per listed system, so the two-system case ends with
				// the second, out-of-area choice.
				foreach (string one in system.Split(';'))
					Click(form, "btnSpatRef");
				ok = Ui.Find<Button>(form, "btnOK").Enabled;
				chosen = Ui.Find<TextBox>(form, "txtSpatRef").Text;
				listed = string.Join(",", Ui.Find<ComboBox>(form, "cmbGeoTransformation").Items.Cast<string>());
			}, Path.GetDirectoryName(sample), "Out", system);
			// Only the out-of-area case leaves the system box empty. The other cases show the
			// chosen system, but OK stays disabled because no transformation has been picked.
			bool outOfArea = system.EndsWith("18N");
			Assert.Equal(outOfArea ? "" : system, chosen);
			Assert.False(ok);
			// An empty warning means no message box at all; otherwise exactly one box must appear,
			// and its text must start with the warning.
			Assert.Equal(warning == "" ? 0 : 1, messages.Count);
			Assert.All(messages, message => Assert.StartsWith(warning, message));
			Assert.Equal(transformations, listed);
		}

		[Fact]
		public void ChoosingATransformationEnablesOptionsAndOK()
		{
			string sample = CopySample();
			bool ok = false, options = false;
			List<string> messages = Drive(sample, form =>
			{
				Click(form, "btnTarget");
				Click(form, "btnSpatRef");
				// Picking the first listed transformation is the step that enables OK and Options.
				Ui.Find<ComboBox>(form, "cmbGeoTransformation").SelectedIndex = 0;
				ok = Ui.Find<Button>(form, "btnOK").Enabled;
				options = Ui.Find<Button>(form, "btnSpatialDomain").Enabled;
			}, Path.GetDirectoryName(sample), "Out", "WGS_1984_UTM_Zone_11N");
			Assert.Empty(messages);
			Assert.True(ok);
			Assert.True(options);
		}
	
		[Fact]
		public void OptionsShowTheComputedDomainRecommendedValuesAndAbout()
		{
			string sample = CopySample();
			string minX = null, minY = null, precision = null, reset = null, about = null;
			bool original = true, imported = true, ok = false;
			// The system string "A;B" lets the first btnSpatRef visit take the geographic system
			// and every later visit take the projected one.
			List<string> messages = Drive(sample, form =>
			{
				Click(form, "btnTarget");
				// A domain set in Options for one system is not kept for the next.
				Click(form, "btnSpatRef");
				using (Ui.Answer(options =>
				{
					if (!(options is frmSpatialDomain))
						return false;
					Ui.Find<Button>(options, "btnOK").PerformClick();
					return true;
				}))
					Click(form, "btnSpatialDomain");
				// This second click takes the projected system, because Drive dequeues until one
				// name is left.
				Click(form, "btnSpatRef");
				using (Ui.Answer(options =>
				{
					if (!(options is frmSpatialDomain))
						return false;
					minX = Ui.Find<TextBox>(options, "txtMinX").Text;
					minY = Ui.Find<TextBox>(options, "txtMinY").Text;
					precision = Ui.Find<TextBox>(options, "txtPrecision").Text;
					original = Ui.Find<CheckBox>(options, "chkOriginalPrecision").Checked;
					// These values are read before any edit: the original-precision box starts
					// unticked, and the imported box is disabled because nothing was imported.
					imported = Ui.Find<CheckBox>(options, "chkImportedXY").Enabled;
					Ui.Find<TextBox>(options, "txtPrecision").Text = "5";
					// Reset must bring the precision, edited to 5, back to the recommended 1000.
					Ui.Find<Button>(options, "btnReset").PerformClick();
					reset = Ui.Find<TextBox>(options, "txtPrecision").Text;
					// About opens another form, which is caught by the aboutForm answer given in
					// the same Answer call.
					Ui.Find<Button>(options, "btnAbout").PerformClick();
					Ui.Find<Button>(options, "btnOK").PerformClick();
					return true;
				}, aboutForm =>
				{
					if (!(aboutForm is frmAbout))
						return false;
					about = aboutForm.Text;
					aboutForm.Close();
					return true;
				}))
					Click(form, "btnSpatialDomain");
				ok = Ui.Find<Button>(form, "btnOK").Enabled;
			}, Path.GetDirectoryName(sample), "Out", "GCS_North_American_1983;NAD_1983_UTM_Zone_11N");
			Assert.Empty(messages);
			// The data lies from about 532 km east, 4817 km north; the domain starts a tenth of
			// its size below and left of it.
			Assert.InRange(double.Parse(minX), 525000, 532000);
			Assert.InRange(double.Parse(minY), 4810000, 4817000);
			Assert.Equal("1000", precision);
			Assert.False(original);
			Assert.False(imported);
			Assert.Equal("1000", reset);
			Assert.Equal("About Setting the X/Y Domain", about);
			Assert.True(ok);
		}
	}
}
