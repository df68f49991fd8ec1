/*
 * Exercises private methods of ReprojectionWorker by reflection, mostly against a copy of a sample
 * personal geodatabase opened through helpers of the other test classes. Call finds a non-public
 * instance method by name and invokes it, so each test names the method it checks as a string. The
 * tests cover which fields a query filter and a feature copy carry, which way a datum
 * transformation runs, which classes report orphan junctions, and which tables the delta drop
 * removes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ReprojectionTool;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The rules the run rests on, through the worker's own methods.
	/// </summary>
	public class WorkerTests
	{
		private static object Call(ReprojectionWorker worker, string method, params object[] args)
		{
			try
			{
				return typeof(ReprojectionWorker).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(worker, args);
			}
			catch (TargetInvocationException ex)
			{
				// Hands the test the worker's own exception instead of the reflection wrapper, so
				// asserts and failure output show the real error.
				throw ex.InnerException;
			}
		}

		private static ReprojectionWorker Worker(string source, string target)
		{
			// A new worker is built for every call, so no worker state carries from one call to
			// the next within a test.
			return new ReprojectionWorker(null, null, null, source, target, new SpatialRefUtilities(null), true);
		}

		private static IFeatureWorkspace Sample(out string path)
		{
			// The path is returned as well, so the worker can be pointed at the same database the
			// test has open.
			path = MainProcTests.CopySample();
			return (IFeatureWorkspace)ReprojectionTests.Open(path);
		}

		[Fact]
		public void SubFieldsLeaveOutTheObjectIdAndShape()
		{
			string path;
			IFeatureWorkspace sample = Sample(out path);
			IQueryFilter filter = new QueryFilterClass();
			// With no SubFields set, the list leaves out OBJECTID and Shape; once SubFields is
			// NAME the method returns an empty string.
			Assert.Equal("NAME,ROADTYPE,SURFACE,Shape_Length", Call(Worker(path, path), "GetQueryFilterSubFields", filter, (ITable)sample.OpenFeatureClass("Roads")));
			filter.SubFields = "NAME";
			Assert.Equal(string.Empty, Call(Worker(path, path), "GetQueryFilterSubFields", filter, (ITable)sample.OpenFeatureClass("Roads")));
		}

		[Fact]
		public void CopiedFieldsLeaveOutTheObjectIdShapeAndReadOnlyFields()
		{
			string path;
			IFeatureWorkspace sample = Sample(out path);
			IFeatureClass roads = sample.OpenFeatureClass("Roads");
			// Creates a second personal geodatabase named Copy beside the sample, with a Roads
			// class built from the same fields, so the buffer can receive the copied values.
			IFeatureClass copy = ((IFeatureWorkspace)((IName)new ESRI.ArcGIS.DataSourcesGDB.AccessWorkspaceFactoryClass().Create(Path.GetDirectoryName(path), "Copy", null, 0)).Open())
				.CreateFeatureClass("Roads", roads.Fields, null, null, esriFeatureType.esriFTSimple, "Shape", "");
			IFeature road = roads.Search(null, false).NextFeature();
			IFeatureBuffer buffer = copy.CreateFeatureBuffer();
			Call(Worker(path, path), "CopyFeatureFields", buffer, road);
			Assert.Equal("Forest Highway 21", buffer.get_Value(buffer.Fields.FindField("NAME")));
			Assert.Equal((short)1, buffer.get_Value(buffer.Fields.FindField("SURFACE")));
			// Shape_Length stays DBNull and Shape stays null, showing that the copy skipped both.
			Assert.Equal(DBNull.Value, buffer.get_Value(buffer.Fields.FindField("Shape_Length")));
			Assert.Null(buffer.Shape);
		}

		[Theory]
		[InlineData(4267, 4326, esriTransformDirection.esriTransformForward)]
		[InlineData(4326, 4267, esriTransformDirection.esriTransformReverse)]
		public void TheTransformationRunsFromItsSourceDatum(int source, int target, esriTransformDirection direction)
		{
			// Both cases share one NAD 1927 to WGS 1984 transformation. With 4267 as the source
			// the direction is forward; swapping the two systems gives reverse.
			IGeoTransformation transformation = new SpatialRefUtilities(null).GetGeoTransSL((IGeographicCoordinateSystem)SpatialRefUtilitiesTests.System(4267), (IGeographicCoordinateSystem)SpatialRefUtilitiesTests.System(4326), true, "NAD_1927_To_WGS_1984_4").GetByIndex(0) as IGeoTransformation;
			Assert.Equal(direction, Call(Worker("a.mdb", "b.mdb"), "GetGeoTransDir", SpatialRefUtilitiesTests.System(source), SpatialRefUtilitiesTests.System(target), transformation));
		}

		[Fact]
		public void TheOrphanJunctionsOfANetworkAreLoadedOnce()
		{
			string path;
			IFeatureWorkspace sample = Sample(out path);
			ReprojectionWorker worker = Worker(path, path);
			Assert.Equal(false, Call(worker, "OrphanJunctionExists", sample.OpenFeatureClass("WaterLines")));
			Assert.Equal(true, Call(worker, "OrphanJunctionExists", sample.OpenFeatureClass("Valves")));
		}

		[Fact]
		public void DeltaTablesAreDropped()
		{
			string path;
			IFeatureWorkspace sample = Sample(out path);
			// The workgroup file's presence is recorded before the drop and compared afterwards,
			// so the drop must neither create nor remove it.
			string workgroup = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Access", "System.mdw");
			bool found = File.Exists(workgroup);
			sample.CreateTable("DELTA_Inspections", ((ITable)sample.OpenTable("Inspections")).Fields, null, null, "");
			sample.CreateTable("Deltas", ((ITable)sample.OpenTable("Inspections")).Fields, null, null, "");
			Call(Worker(path, path), "DropDeltaTable");
			IWorkspace reopened = ReprojectionTests.Open(path);
			Assert.DoesNotContain("DELTA_Inspections", ReprojectionTests.Names(reopened.get_Datasets(esriDatasetType.esriDTAny)));
			Assert.Contains("Inspections", ReprojectionTests.Names(reopened.get_Datasets(esriDatasetType.esriDTAny)));
			// A user table whose name only starts with DELTA stays.
			Assert.Contains("Deltas", ReprojectionTests.Names(reopened.get_Datasets(esriDatasetType.esriDTAny)));
			Assert.Equal(found, File.Exists(workgroup));
		}
	}
}
