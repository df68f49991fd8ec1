/*
 * These tests exercise the utility class behind the coordinate system choice directly: the
 * area-of-use check, the domain spanned by projected corners, the dataset domain, transformation
 * lookup and datum comparison. System builds a predefined spatial reference by code through a
 * non-public factory found by reflection, and Projected projects one point to produce the expected
 * values. One SpatialRefUtilities instance, built with a null argument, serves each test; xUnit
 * creates a new class instance per test, so state set on it does not carry over.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ReprojectionTool;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The rules the coordinate system choice rests on.
	/// </summary>
	public class SpatialRefUtilitiesTests
	{
		/// <summary>
		/// A predefined system of the host stand-in, by factory code.
		/// </summary>
		internal static ISpatialReference System(int code)
		{
			// Reflection is needed because the factory type and its Create method are not public.
			// Invoke passes the code as the only argument.
			return (ISpatialReference)typeof(SpatialReferenceEnvironmentClass).Assembly.GetType("ESRI.ArcGIS.Geometry.Predefined")
				.GetMethod("Create", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { code });
		}

		internal static IPoint Projected(double x, double y, ISpatialReference from, ISpatialReference to)
		{
			IPoint point = new PointClass();
			point.PutCoords(x, y);
			// The source system must be set before Project, which converts the point's coordinates
			// in place.
			point.SpatialReference = from;
			point.Project(to);
			return point;
		}

		private readonly SpatialRefUtilities m_Utilities = new SpatialRefUtilities(null);

		[Theory]
		[InlineData(26911, true)]
		[InlineData(26918, false)]
		public void ASystemIsValidWhenItsHorizonHoldsEveryDatasetExtent(int target, bool valid)
		{
			IWorkspace sample = new AccessWorkspaceFactoryClass().OpenFromFile(MainProcTests.CopySample(), 0);
			bool empty;
			// The empty flag must come back false, because the sample holds features.
			Assert.Equal(valid, m_Utilities.IsCoordSysValid(sample, System(4269), System(target), out empty));
			Assert.False(empty);
		}

		/// <summary>
		/// A projected source is checked in the target's coordinates; a system with no known
		/// area of use (one imported under a name the stand-in doesn't predefine) is not checked.
		/// </summary>
		[Theory]
		[InlineData(26911, "", true)]
		[InlineData(26918, "", false)]
		[InlineData(26918, "Zone_12N", true)]
		public void AProjectedSourceIsCheckedInTheTargetSystem(int target, string renamed, bool valid)
		{
			string sample = MainProcTests.CopySample();
			IFeatureClass trailheads = ((IFeatureWorkspace)new AccessWorkspaceFactoryClass().OpenFromFile(sample, 0)).OpenFeatureClass("Trailheads");
			// A second geodatabase beside the sample receives one point in a projected feature
			// dataset, so the check starts from a projected source.
			IWorkspace projected = (IWorkspace)((ESRI.ArcGIS.esriSystem.IName)new AccessWorkspaceFactoryClass().Create(global::System.IO.Path.GetDirectoryName(sample), "Projected", null, 0)).Open();
			IFeatureClass points = ((IFeatureWorkspace)projected).CreateFeatureDataset("Utm", System(26911)).CreateFeatureClass("Points", trailheads.Fields, null, null, esriFeatureType.esriFTSimple, "Shape", "");
			IFeatureBuffer buffer = points.CreateFeatureBuffer();
			buffer.Shape = Projected(-116.52, 43.61, System(4269), System(26911));
			points.Insert(true).InsertFeature(buffer);
			ISpatialReference system = System(target);
			if (renamed != "")
			{
				string prj = global::System.IO.Path.Combine(global::System.IO.Path.GetDirectoryName(sample), "Renamed.prj");
				new SpatialReferenceEnvironmentClass().ExportESRISpatialReferenceToPRJFile(prj, system);
				// Only the name in the exported text changes; the parameters stay those of the
				// original code.
				global::System.IO.File.WriteAllText(prj, global::System.IO.File.ReadAllText(prj).Replace("Zone_18N", renamed));
				system = new SpatialReferenceEnvironmentClass().CreateESRISpatialReferenceFromPRJFile(prj);
			}
			bool empty;
			Assert.Equal(valid, m_Utilities.IsCoordSysValid(projected, System(26911), system, out empty));
			Assert.False(empty);
		}

		[Fact]
		public void ASchemaWithoutFeaturesIsValidAnywhere()
		{
			string folder = global::System.IO.Path.GetDirectoryName(MainProcTests.CopySample());
			IWorkspace empty = (IWorkspace)((ESRI.ArcGIS.esriSystem.IName)new AccessWorkspaceFactoryClass().Create(folder, "Empty", null, 0)).Open();
			((IFeatureWorkspace)empty).CreateFeatureDataset("Nothing", System(4269));
			bool isEmpty;
			// A dataset with no features reports empty and passes even for the system the sample
			// fails above.
			Assert.True(m_Utilities.IsCoordSysValid(empty, System(4269), System(26918), out isEmpty));
			Assert.True(isEmpty);
		}

		[Fact]
		public void TheSpatialDomainSpansAllFourProjectedCorners()
		{
			// Two longitudes and two latitudes give the extremes; the domain must cover all four
			// projected combinations, not just two opposite corners.
			m_Utilities.XDomainAL = new ArrayList { -116.6, -116.2 };
			m_Utilities.YDomainAL = new ArrayList { 43.5, 43.8 };
			bool empty;
			double xmin, xmax, ymin, ymax;
			m_Utilities.GetSpatialDomain(System(4269), System(26911), true, null, out empty, out xmin, out xmax, out ymin, out ymax);
			IPoint[] corners = { Projected(-116.6, 43.5, System(4269), System(26911)), Projected(-116.6, 43.8, System(4269), System(26911)),
				Projected(-116.2, 43.5, System(4269), System(26911)), Projected(-116.2, 43.8, System(4269), System(26911)) };
			Assert.False(empty);
			Assert.Equal(corners.Min(p => p.X), xmin, 6);
			Assert.Equal(corners.Max(p => p.X), xmax, 6);
			Assert.Equal(corners.Min(p => p.Y), ymin, 6);
			Assert.Equal(corners.Max(p => p.Y), ymax, 6);
		}

		[Fact]
		public void TheDatasetDomainIsCentredOnItsProjectedExtentAtPrecision1000()
		{
			double minX, minY, precision;
			// The arguments are min and max X, then min and max Y. The expected minimum is the
			// projected centre less a fixed offset, at three decimals.
			m_Utilities.GetDSSpatialDomain(-116.6, -116.2, 43.5, 43.8, null, System(4269), System(26911), true, null, out minX, out minY, out precision);
			IPoint low = Projected(-116.6, 43.5, System(4269), System(26911)), high = Projected(-116.2, 43.8, System(4269), System(26911));
			Assert.Equal(1000, precision);
			Assert.Equal((low.X + high.X) / 2 - 1073741.822, minX, 3);
			Assert.Equal((low.Y + high.Y) / 2 - 1073741.822, minY, 3);
		}

		[Theory]
		[InlineData(4269, 4326, "NAD_1983_To_WGS_1984_1")]
		[InlineData(4326, 4269, "NAD_1983_To_WGS_1984_1")]
		[InlineData(4326, 4267, "NAD_1927_To_WGS_1984_4,NAD_1927_To_WGS_1984_5,NAD_1927_To_WGS_1984_6")]
		[InlineData(4269, 4267, "")]
		public void TransformationsMatchThePairInEitherDirection(int source, int target, string names)
		{
			// A false flag with an empty name asks for every transformation linking the pair.
			// SortedList keys come out sorted, so the joined string has a fixed order.
			SortedList list = m_Utilities.GetGeoTransSL((IGeographicCoordinateSystem)System(source), (IGeographicCoordinateSystem)System(target), false, string.Empty);
			Assert.Equal(names, string.Join(",", list.Keys.Cast<string>()));
		}

		[Fact]
		public void ATransformationIsFoundByNameAlone()
		{
			// With the flag true and a name, the pair does not limit the result: the named
			// transformation is returned although the pair lists none above.
			SortedList list = m_Utilities.GetGeoTransSL((IGeographicCoordinateSystem)System(4269), (IGeographicCoordinateSystem)System(4267), true, "NAD_1927_To_WGS_1984_5");
			Assert.Equal(new[] { "NAD_1927_To_WGS_1984_5" }, list.Keys.Cast<string>());
		}

		[Theory]
		[InlineData(26911, true)]
		[InlineData(4326, false)]
		public void DatumsAreComparedByName(int target, bool same)
		{
			// IsDatumSame also stores its answer in DatumSame, which must match the return value.
			IGeographicCoordinateSystem gcs = m_Utilities.GetGCS(System(target));
			Assert.Equal(same, m_Utilities.IsDatumSame((IGeographicCoordinateSystem)System(4269), gcs));
			Assert.Equal(same, m_Utilities.DatumSame);
		}
	}
}
