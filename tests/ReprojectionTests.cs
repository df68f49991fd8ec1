/*
 * These tests run full reprojections of a sample copy through the dialog and read the output
 * geodatabase back. They also cover the cancel paths and the checks OK makes before starting.
 * Reproject drives the dialog through target, system, an optional transformation and options, then
 * clicks OK and leaves the dialog to close itself. RecordingApplication takes the host's place, so
 * the worker's status messages are recorded and, in the cancel test, acted on while the worker is
 * mid-run. Open, Names and Datasets read the result back through the geodatabase interfaces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using CatalogStandIn;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Framework;
using System.Windows.Forms;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ReprojectionTool;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Reprojecting and cancelling: OK runs the worker to a new geodatabase, Cancel stops before
	/// or during it.
	/// </summary>
	public class ReprojectionTests
	{
		/// <summary>
		/// The catalog application with a status bar that records its messages and hands each to
		/// a hook, on the thread that writes it.
		/// </summary>
		public class RecordingApplication : IApplication, IGxApplication, IStatusBar
		{
			/// <summary>
			/// Only the selected object is taken from CatalogApplication; the status bar is this
			/// class itself.
			/// </summary>
			private readonly IGxObject m_Selected;
			/// <summary>
			/// The list is locked when written, because messages can arrive from a thread other
			/// than the test's.
			/// </summary>
			public readonly List<string> Messages = new List<string>();
			/// <summary>
			/// An empty delegate by default, so set_Message can call it without checking for null.
			/// </summary>
			public Action<string> Hook = delegate { };

			public RecordingApplication(string geodatabase)
			{
				m_Selected = new CatalogApplication(geodatabase).SelectedObject;
			}

			public IStatusBar StatusBar { get { return this; } }
			public IGxObject SelectedObject { get { return m_Selected; } }

			public void set_Message(int pane, string message)
			{
				lock (Messages)
					Messages.Add(message);
				// The hook runs outside the lock on the writer's thread, so a hook that blocks
				// also holds up whatever wrote the message.
				Hook(message);
			}
		}

		internal static IWorkspace Open(string path)
		{
			return new AccessWorkspaceFactoryClass().OpenFromFile(path, 0);
		}

		internal static List<string> Reproject(string sample, string system, string transformation = null, Action<MainProc> options = null)
		{
			return MainProcTests.Drive(sample, form =>
			{
				MainProcTests.Click(form, "btnTarget");
				MainProcTests.Click(form, "btnSpatRef");
				if (transformation != null)
					Ui.Find<ComboBox>(form, "cmbGeoTransformation").SelectedItem = transformation;
				if (options != null)
					options(form);
				// close is false because OK starts the run and the dialog closes on its own. A
				// null transformation leaves the combo box untouched.
				MainProcTests.Click(form, "btnOK");
			}, Path.GetDirectoryName(sample), "Out", system, close: false);
		}

		// The first trailhead, -116.52 43.61, worked out with PROJ's cs2cs: GRS 1980 to UTM zone
		// 11N; Clarke 1866 shifted by NAD_1927_To_WGS_1984_4's -8, 160, 176 m (+towgs84) to it;
		// met to the centimetre.
		[Theory]
		[InlineData("GCS_North_American_1983", "NAD_1983_UTM_Zone_11N", null, 538734.7794, 4828669.7976)]
		[InlineData("GCS_North_American_1927", "WGS_1984_UTM_Zone_11N", "NAD_1927_To_WGS_1984_4", 538656.2907, 4828655.4713)]
		public void OKWritesTheGeodatabaseInTheChosenSystem(string input, string system, string transformation, double x, double y)
		{
			string sample = MainProcTests.CopySample();
			// The sample's coordinates taken as North American 1927.
			if (input.EndsWith("1927"))
				File.WriteAllText(sample, File.ReadAllText(sample).Replace("North_American_1983", "North_American_1927").Replace("GRS_1980&quot;,6378137.0,298.257222101", "Clarke_1866&quot;,6378206.4,294.9786982"));
			List<string> messages = Reproject(sample, system, transformation);
			// Assert.Single requires exactly one message box, and its text must open with
			// completion and the dropped-network note.
			Assert.StartsWith("Completed\n\nGeometric network is dropped.\n", Assert.Single(messages));

			IFeatureWorkspace output = (IFeatureWorkspace)Open(Path.Combine(Path.GetDirectoryName(sample), "Out.mdb"));
			IFeatureDataset forest = output.OpenFeatureDataset("Forest");
			Assert.Equal(system, ((IGeoDataset)forest).SpatialReference.Name);
			// Equal compares the enumerated subsets in sequence, so their order matters as well as
			// their names.
			Assert.Equal(new[] { "Trailheads", "Roads", "Stands", "WaterLines", "Valves", "Forest_Topology" }, Names(forest.Subsets));
			Assert.Equal(new[] { "Forest", "Campgrounds", "Inspections", "StandInspections" }, Names(((IWorkspace)output).get_Datasets(esriDatasetType.esriDTAny)));

			// Shapes are projected, attributes copied.
			IFeatureClass trailheads = output.OpenFeatureClass("Trailheads");
			// The first feature in search order is the trailhead the expected coordinates were
			// worked out for; the 0.01 tolerance is one centimetre in the projected units.
			IFeature first = trailheads.Search(null, false).NextFeature();
			Assert.Equal(x, ((IPoint)first.Shape).X, 0.01);
			Assert.Equal(y, ((IPoint)first.Shape).Y, 0.01);
			Assert.Equal("Bear Creek", first.get_Value(first.Fields.FindField("NAME")));
			Assert.Equal(2, output.OpenFeatureClass("Campgrounds").FeatureCount(null));
			// A class outside the feature dataset is reprojected as well, not just the dataset's
			// members.
			Assert.Equal(system, ((IGeoDataset)output.OpenFeatureClass("Campgrounds")).SpatialReference.Name);

			// Table rows through the object loader, subtypes, domains, topology, metadata.
			ITable inspections = output.OpenTable("Inspections");
			Assert.Equal(3, inspections.RowCount(null));
			IRow inspection = inspections.Search(null, false).NextRow();
			Assert.Equal("J. Alvarez", inspection.get_Value(inspection.Fields.FindField("INSPECTOR")));
			ISubtypes roads = (ISubtypes)output.OpenFeatureClass("Roads");
			Assert.Equal("ROADTYPE", roads.SubtypeFieldName);
			Assert.Equal("RoadSurface", roads.get_Domain(2, "SURFACE").Name);
			Assert.Equal((short)2, roads.get_DefaultValue(2, "SURFACE"));
			ITopology topology = ((ITopologyContainer2)forest).get_Topology(0);
			Assert.Equal("Stands", ((IDataset)((ITopologyProperties)topology).Classes.Next()).Name);
			Assert.Equal("Stands must not overlap", ((ITopologyRule)((ITopologyRuleContainer)topology).Rules.Next()).Name);
			// Single also proves that exactly one relationship class was copied.
			IRelationshipClass standInspections = (IRelationshipClass)Datasets(((IWorkspace)output).get_Datasets(esriDatasetType.esriDTRelationshipClass)).Single();
			Assert.Equal("Inspections", ((IDataset)standInspections.DestinationClass).Name);
			string metadata = ((IXmlPropertySet2)((IMetadata)trailheads).Metadata).GetXml("/metadata");
			// The note names both systems, so the 1927 case shows the changed input name.
			Assert.Contains("Reprojected from " + input + " to " + system + ".", metadata);
		}

		internal static IEnumerable<string> Names(IEnumDataset datasets)
		{
			return Datasets(datasets).Select(d => d.Name);
		}

		internal static IEnumerable<IDataset> Datasets(IEnumDataset datasets)
		{
			for (IDataset dataset = datasets.Next(); dataset != null; dataset = datasets.Next())
				yield return dataset;
		}
	
		[Fact]
		public void AFeatureOutOfTheDomainIsLoggedAndKeptWithoutShape()
		{
			string sample = MainProcTests.CopySample();
			string folder = Path.GetDirectoryName(sample);
			// Options refuses a min X inside the data, so the domain is set on the form itself:
			// the features west of it fall out of the domain.
			List<string> messages = Reproject(sample, "NAD_1983_UTM_Zone_11N", null, form =>
			{
				// These private fields are written after the system is chosen and before OK. A min
				// X of 545000 lies east of the first trailhead's 538734.78 from the test above, so
				// that feature falls outside the domain.
				typeof(MainProc).GetField("m_MinXAfterShift", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, 545000.0);
				typeof(MainProc).GetField("m_MinYAfterShift", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, 4700000.0);
			});
			// The log name carries today's date and the output name; Single fails if the run wrote
			// no such file or more than one.
			string log = Directory.GetFiles(folder, "ReproToolLog_" + DateTime.Now.ToString("yyyyMMdd") + "_Out.txt").Single();
			Assert.Contains("The following features did not reproject because of errors.\nGo to the log file at ", messages[0]);
			Assert.Contains(Path.GetFileName(log), messages[0]);
			string[] lines = File.ReadAllLines(log);
			Assert.Contains("Feature Class:Trailheads OID:1 Error:The coordinates or measures are out of bounds.", lines);
			// OID 2 must not be logged with this error, so only features west of the min X are
			// refused.
			Assert.DoesNotContain("Feature Class:Trailheads OID:2 Error:The coordinates or measures are out of bounds.", lines);
			IFeature kept = ((IFeatureWorkspace)Open(Path.Combine(folder, "Out.mdb"))).OpenFeatureClass("Trailheads").Search(null, false).NextFeature();
			// The row is still written with its attributes, and its shape is either null or empty.
			Assert.True(kept.Shape == null || kept.Shape.IsEmpty);
			Assert.Equal("Bear Creek", kept.get_Value(kept.Fields.FindField("NAME")));
		}
	
		[Fact]
		public void CancelBeforeARunRemovesTheProjectionFiles()
		{
			string sample = MainProcTests.CopySample();
			string folder = Path.GetDirectoryName(sample);
			bool written = false;
			List<string> messages = MainProcTests.Drive(sample, form =>
			{
				MainProcTests.Click(form, "btnTarget");
				MainProcTests.Click(form, "btnSpatRef");
				// Both projection files are present in the output folder once a system is chosen,
				// before anything runs.
				written = File.Exists(Path.Combine(folder, "SourceSpatRef.prj")) && File.Exists(Path.Combine(folder, "TargetSpatRef.prj"));
				MainProcTests.Click(form, "btnCancel");
			}, folder, "Out", "NAD_1983_UTM_Zone_11N", close: false);
			Assert.True(written);
			Assert.Equal(new[] { "Reprojection is cancelled" }, messages);
			// Cancel must leave no .prj file in the folder and create no output geodatabase.
			Assert.Empty(Directory.GetFiles(folder, "*.prj"));
			Assert.False(File.Exists(Path.Combine(folder, "Out.mdb")));
		}

		[Fact]
		public void CancelDuringARunStopsItAndNamesThePartialOutput()
		{
			string sample = MainProcTests.CopySample();
			string target = Path.Combine(Path.GetDirectoryName(sample), "Out.mdb");
			RecordingApplication application = new RecordingApplication(sample);
			MainProc dialog = null;
			bool asked = false;
			application.Hook = message =>
			{
				// Only the domain-copy status triggers the cancel; every other message passes
				// through.
				if (message != "Copying domains ...")
					return;
				// The worker waits here until Cancel, clicked on the form's thread, has asked it to
				// stop.
				dialog.BeginInvoke(new Action(() => MainProcTests.Click(dialog, "btnCancel")));
				// The worker object and its CancelRequested flag are not public, so both are read
				// by reflection.
				object worker = typeof(MainProc).GetField("m_ReproWorker", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
				PropertyInfo requested = typeof(AsyncUtils.AsyncOperation).GetProperty("CancelRequested", BindingFlags.Instance | BindingFlags.NonPublic);
				// SpinUntil returns false after 30 seconds without a request, and the assertion on
				// asked then fails.
				asked = SpinWait.SpinUntil(() => (bool)requested.GetValue(worker), TimeSpan.FromSeconds(30));
			};
			List<string> messages = MainProcTests.Drive(sample, form =>
			{
				dialog = form;
				MainProcTests.Click(form, "btnTarget");
				MainProcTests.Click(form, "btnSpatRef");
				MainProcTests.Click(form, "btnOK");
			}, Path.GetDirectoryName(sample), "Out", "NAD_1983_UTM_Zone_11N", close: false, application: application);
			Assert.True(asked);
			// The partial output is named by its full path for the user to delete, and the file is
			// asserted to remain.
			Assert.Equal(new[] { "Reprojection is cancelled\nPlease delete the following geodatabase " + Path.GetFullPath(target).Replace('/', '\\') }, messages);
			Assert.Contains("Reprojection is cancelled", application.Messages);
			// No later stage's status and no completion appear, so the worker stopped at the
			// domain step.
			Assert.DoesNotContain(application.Messages, m => m.StartsWith("Creating feature dataset") || m == "Reprojection is completed");
			Assert.True(File.Exists(target));
		}

		[Theory]
		[InlineData("Out;", "NAD_1983_UTM_Zone_11N", false, "You must select an output personal geodatabase")]
		[InlineData("Out", "NAD_1983_UTM_Zone_18N", false, "Selected spatial reference is not valid for the geodatabase.\n\nThe input data extent fall outside the valid area of use for\nthe selected projected coordinate system.")]
		[InlineData("Out", "WGS_1984_UTM_Zone_11N", true, "You must select a Geographic Transformation\n from the lower dropdown list")]
		public void OKChecksItsInputAndStartsNothing(string outputs, string system, bool clearTransformation, string warning)
		{
			string sample = MainProcTests.CopySample();
			RecordingApplication application = new RecordingApplication(sample);
			List<string> messages = MainProcTests.Drive(sample, form =>
			{
				MainProcTests.Click(form, "btnTarget");
				MainProcTests.Click(form, "btnSpatRef");
				if (clearTransformation)
				{
					ComboBox transformations = Ui.Find<ComboBox>(form, "cmbGeoTransformation");
					// Selecting the first item and then clearing it leaves the combo box with no
					// transformation chosen after one had been.
					transformations.SelectedIndex = 0;
					transformations.SelectedIndex = -1;
				}
				// The second save dialog takes the last queued name. For "Out;" that name is empty
				// and the dialog is cancelled, which leaves OK with no output in the first case.
				MainProcTests.Click(form, "btnTarget");
				MainProcTests.Click(form, "btnOK");
			}, Path.GetDirectoryName(sample), outputs, system, application: application);
			// Last is taken because earlier steps can also show boxes, such as the out-of-area
			// warning when the system is chosen.
			Assert.Equal(warning, messages.Last());
			// The start status never appearing shows that every check runs before the worker is
			// launched.
			Assert.DoesNotContain("Starting reprojection ...", application.Messages);
			Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(sample), "Out.mdb")));
		}
	}
}
