using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
	/// Jobs 6 and 7: OK runs the worker to a new geodatabase, Cancel stops before or during it.
	/// </summary>
	public class ReprojectionTests
	{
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
				MainProcTests.Click(form, "btnOK");
			}, Path.GetDirectoryName(sample), "Out", system, close: false);
		}

		[Theory]
		[InlineData("NAD_1983_UTM_Zone_11N", null)]
		[InlineData("WGS_1984_UTM_Zone_11N", "NAD_1983_To_WGS_1984_1")]
		public void OKWritesTheGeodatabaseInTheChosenSystem(string system, string transformation)
		{
			string sample = MainProcTests.CopySample();
			List<string> messages = Reproject(sample, system, transformation);
			Assert.Equal(new[] { "Completed\n\nGeometric network is dropped.\nYou will need to rebuild the network with ESRI \nor other data appropriate tools if you expect to \nuse a network on your reprojected data.\n\n" }, messages);

			IFeatureWorkspace output = (IFeatureWorkspace)Open(Path.Combine(Path.GetDirectoryName(sample), "Out.mdb"));
			IFeatureDataset forest = output.OpenFeatureDataset("Forest");
			Assert.Equal(system, ((IGeoDataset)forest).SpatialReference.Name);
			Assert.Equal(new[] { "Trailheads", "Roads", "Stands", "WaterLines", "Valves", "Forest_Topology" }, Names(forest.Subsets));
			Assert.Equal(new[] { "Forest", "Campgrounds", "Inspections", "StandInspections" }, Names(((IWorkspace)output).get_Datasets(esriDatasetType.esriDTAny)));

			// Shapes are projected, attributes copied.
			IFeatureClass trailheads = output.OpenFeatureClass("Trailheads");
			IFeature first = trailheads.Search(null, false).NextFeature();
			IPoint expected = SpatialRefUtilitiesTests.Projected(-116.52, 43.61, SpatialRefUtilitiesTests.System(4269), ((IGeoDataset)forest).SpatialReference);
			Assert.Equal(expected.X, ((IPoint)first.Shape).X, 3);
			Assert.Equal(expected.Y, ((IPoint)first.Shape).Y, 3);
			Assert.Equal("Bear Creek", first.get_Value(first.Fields.FindField("NAME")));
			Assert.Equal(2, output.OpenFeatureClass("Campgrounds").FeatureCount(null));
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
			IRelationshipClass standInspections = (IRelationshipClass)Names2(((IWorkspace)output).get_Datasets(esriDatasetType.esriDTRelationshipClass)).Single();
			Assert.Equal("Inspections", ((IDataset)standInspections.DestinationClass).Name);
			string metadata = ((IXmlPropertySet2)((IMetadata)trailheads).Metadata).GetXml("/metadata");
			Assert.Contains("Reprojected from GCS_North_American_1983 to " + system + ".", metadata);
		}

		internal static IEnumerable<string> Names(IEnumDataset datasets)
		{
			return Names2(datasets).Select(d => d.Name);
		}

		internal static IEnumerable<IDataset> Names2(IEnumDataset datasets)
		{
			for (IDataset dataset = datasets.Next(); dataset != null; dataset = datasets.Next())
				yield return dataset;
		}
	}
}
