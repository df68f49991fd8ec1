// Stand-in for the host library ESRI.ArcGIS.Geometry, which can't be had here: the spatial
// references, their factory and the geographic transformations. A small table of predefined
// systems stands for the host's; PRJ files hold the host's text form (WKT), which ProjNET reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ESRI.ArcGIS.esriSystem;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace ESRI.ArcGIS.Geometry
{
	public interface ISpatialReference
	{
		string Name { get; }
		int FactoryCode { get; }
		void GetFalseOriginAndUnits(ref double falseX, ref double falseY, ref double xyUnits);
		void SetFalseOriginAndUnits(double falseX, double falseY, double xyUnits);
		void GetDomain(out double XMin, out double XMax, out double YMin, out double YMax);
		bool HasXYPrecision();
	}

	public interface IDatum
	{
		string Name { get; }
	}

	public interface IGeographicCoordinateSystem : ISpatialReference
	{
		IDatum Datum { get; }
	}

	public interface IGeographicCoordinateSystem2 : IGeographicCoordinateSystem { }

	public interface IProjectedCoordinateSystem : ISpatialReference
	{
		IGeographicCoordinateSystem GeographicCoordinateSystem { get; }
	}

	public interface IProjectedCoordinateSystem2 : IProjectedCoordinateSystem { }

	public interface IProjectedCoordinateSystem4 : IProjectedCoordinateSystem2
	{
		IGeometry GetHorizon(ref WKSEnvelope horizonEnvelope, ref bool isInclusive);
		IGeometry GetPCSHorizon(ref WKSEnvelope horizonEnvelope, ref bool isInclusive);
	}

	public interface IGeoTransformation
	{
		string Name { get; }
		void GetSpatialReferences(out ISpatialReference fromSpatialReference, out ISpatialReference toSpatialReference);
	}

	public interface ISpatialReferenceFactory
	{
		void ExportESRISpatialReferenceToPRJFile(string prjFile, ISpatialReference spatialReference);
		ISpatialReference CreateESRISpatialReferenceFromPRJFile(string prjFile);
	}

	public interface ISpatialReferenceFactory2 : ISpatialReferenceFactory
	{
		ISet CreatePredefinedGeographicTransformations();
	}

	public abstract class SpatialReference : ISpatialReference, IClone
	{
		// The host's low-precision grid: coordinates are whole multiples of 1/units that fit
		// in 31 bits above the false origin.
		private const double GridSpan = 2147483645;
		internal readonly string Wkt;
		private readonly string m_Name;
		private readonly int m_FactoryCode;
		private double m_FalseX, m_FalseY, m_Units;
		private bool m_HasPrecision = false;

		protected SpatialReference(string wkt, int factoryCode)
		{
			Wkt = wkt;
			m_Name = Regex.Match(wkt, "^\\w+\\[\"([^\"]*)\"").Groups[1].Value;
			m_FactoryCode = factoryCode;
		}

		public string Name { get { return m_Name; } }
		public int FactoryCode { get { return m_FactoryCode; } }

		public void GetFalseOriginAndUnits(ref double falseX, ref double falseY, ref double xyUnits)
		{
			falseX = m_FalseX;
			falseY = m_FalseY;
			xyUnits = m_Units;
		}

		public void SetFalseOriginAndUnits(double falseX, double falseY, double xyUnits)
		{
			if (xyUnits <= 0)
				throw new ArgumentException("The XY units must be positive.");
			m_FalseX = falseX;
			m_FalseY = falseY;
			m_Units = xyUnits;
			m_HasPrecision = true;
		}

		public void GetDomain(out double XMin, out double XMax, out double YMin, out double YMax)
		{
			if (!m_HasPrecision)
				throw new InvalidOperationException("The spatial reference has no XY domain.");
			XMin = m_FalseX;
			YMin = m_FalseY;
			XMax = m_FalseX + GridSpan / m_Units;
			YMax = m_FalseY + GridSpan / m_Units;
		}

		public bool HasXYPrecision()
		{
			return m_HasPrecision;
		}

		internal bool InDomain(double x, double y)
		{
			double xmin, xmax, ymin, ymax;
			GetDomain(out xmin, out xmax, out ymin, out ymax);
			return x >= xmin && x <= xmax && y >= ymin && y <= ymax;
		}

		public IClone Clone()
		{
			return (IClone)MemberwiseClone();
		}

		/// <summary>
		/// Reads the host's text form. The factory code is found by name among the predefined
		/// systems, as a PRJ file carries none.
		/// </summary>
		internal static SpatialReference FromWkt(string wkt)
		{
			wkt = wkt.Trim();
			string name = Regex.Match(wkt, "^\\w+\\[\"([^\"]*)\"").Groups[1].Value;
			SpatialReference known = Predefined.All.FirstOrDefault(s => s.Name == name);
			int code = known != null ? known.FactoryCode : 0;
			if (wkt.StartsWith("PROJCS"))
				return new ProjectedCoordinateSystemClass(wkt, code, known == null ? null : ((ProjectedCoordinateSystemClass)known).Horizon);
			if (wkt.StartsWith("GEOGCS"))
				return new GeographicCoordinateSystemClass(wkt, code);
			throw new ArgumentException("Not a coordinate system: " + name);
		}

		private static readonly Dictionary<string, ICoordinateTransformation> s_Transformations = new Dictionary<string, ICoordinateTransformation>();

		/// <summary>
		/// The transformation from one system to another. Given a geographic transformation, its
		/// parameters shift the datum it starts from: forward that is the source's, reverse the
		/// target's. With none the datums are taken as equal.
		/// </summary>
		internal static ICoordinateTransformation Transformation(SpatialReference from, SpatialReference to, GeoTransformation geoTransformation, esriTransformDirection direction)
		{
			string key = from.Wkt + "|" + to.Wkt + "|" + (geoTransformation == null ? "" : geoTransformation.Name + "|" + direction);
			lock (s_Transformations)
			{
				ICoordinateTransformation transformation;
				if (!s_Transformations.TryGetValue(key, out transformation))
				{
					CoordinateSystemFactory factory = new CoordinateSystemFactory();
					CoordinateSystem source = factory.CreateFromWkt(from.Wkt);
					CoordinateSystem target = factory.CreateFromWkt(to.Wkt);
					if (geoTransformation != null)
					{
						bool forward = direction == esriTransformDirection.esriTransformForward;
						geoTransformation.Apply(source, forward);
						geoTransformation.Apply(target, !forward);
					}
					transformation = new CoordinateTransformationFactory().CreateFromCoordinateSystems(source, target);
					s_Transformations[key] = transformation;
				}
				return transformation;
			}
		}

		internal static HorizontalDatum DatumOf(CoordinateSystem system)
		{
			ProjectedCoordinateSystem projected = system as ProjectedCoordinateSystem;
			return projected != null ? projected.GeographicCoordinateSystem.HorizontalDatum : ((GeographicCoordinateSystem)system).HorizontalDatum;
		}
	}

	public class GeographicCoordinateSystemClass : SpatialReference, IGeographicCoordinateSystem2, IDatum
	{
		/// <summary>
		/// The datum is this coordinate system itself in this stub, unlike the host, where Datum
		/// gives a separate datum object; IDatum.Name reads the DATUM entry of the text.
		/// </summary>
		internal GeographicCoordinateSystemClass(string wkt, int factoryCode) : base(wkt, factoryCode) { }

		public IDatum Datum { get { return this; } }

		string IDatum.Name
		{
			get { return Regex.Match(Wkt, "DATUM\\[\"([^\"]*)\"").Groups[1].Value; }
		}
	}

	public class ProjectedCoordinateSystemClass : SpatialReference, IProjectedCoordinateSystem4
	{
		// The geographic area of use, in degrees of its geographic system.
		internal readonly double[] Horizon;

		internal ProjectedCoordinateSystemClass(string wkt, int factoryCode, double[] horizon) : base(wkt, factoryCode)
		{
			Horizon = horizon;
		}

		public IGeographicCoordinateSystem GeographicCoordinateSystem
		{
			get
			{
				string gcs = Regex.Match(Wkt, "GEOGCS\\[.*?\\]\\],PRIMEM\\[[^\\]]*\\],UNIT\\[[^\\]]*\\]\\]").Value;
				return (IGeographicCoordinateSystem)FromWkt(gcs);
			}
		}

		public IGeometry GetHorizon(ref WKSEnvelope horizonEnvelope, ref bool isInclusive)
		{
			if (Horizon == null)
			{
				isInclusive = false;
				return null;
			}
			EnvelopeClass env = new EnvelopeClass();
			env.PutCoords(Horizon[0], Horizon[1], Horizon[2], Horizon[3]);
			env.SpatialReference = GeographicCoordinateSystem;
			horizonEnvelope = ToWks(env);
			isInclusive = true;
			return env;
		}

		/// <summary>
		/// The area of use in this system's own units: the bounds of its projected edges.
		/// </summary>
		public IGeometry GetPCSHorizon(ref WKSEnvelope horizonEnvelope, ref bool isInclusive)
		{
			if (Horizon == null)
			{
				isInclusive = false;
				return null;
			}
			List<double[]> edge = new List<double[]>();
			for (int i = 0; i <= 10; i++)
			{
				double x = Horizon[0] + (Horizon[2] - Horizon[0]) * i / 10, y = Horizon[1] + (Horizon[3] - Horizon[1]) * i / 10;
				edge.Add(new double[] { x, Horizon[1] });
				edge.Add(new double[] { x, Horizon[3] });
				edge.Add(new double[] { Horizon[0], y });
				edge.Add(new double[] { Horizon[2], y });
			}
			MultipointClass points = new MultipointClass();
			points.Parts.Add(edge);
			points.SpatialReference = GeographicCoordinateSystem;
			points.Project(this);
			IEnvelope env = points.Envelope;
			horizonEnvelope = ToWks(env);
			isInclusive = true;
			return env;
		}

		private static WKSEnvelope ToWks(IEnvelope env)
		{
			WKSEnvelope wks;
			wks.XMin = env.XMin;
			wks.YMin = env.YMin;
			wks.XMax = env.XMax;
			wks.YMax = env.YMax;
			return wks;
		}
	}

	/// <summary>
	/// A geocentric translation from one datum to another, by dx, dy and dz in metres.
	/// </summary>
	public class GeoTransformation : IGeoTransformation
	{
		private readonly string m_Name;
		private readonly int m_From, m_To;
		private readonly double m_DX, m_DY, m_DZ;

		internal GeoTransformation(string name, int fromCode, int toCode, double dx, double dy, double dz)
		{
			m_Name = name;
			m_From = fromCode;
			m_To = toCode;
			m_DX = dx;
			m_DY = dy;
			m_DZ = dz;
		}

		public string Name { get { return m_Name; } }

		public void GetSpatialReferences(out ISpatialReference fromSpatialReference, out ISpatialReference toSpatialReference)
		{
			fromSpatialReference = Predefined.Create(m_From);
			toSpatialReference = Predefined.Create(m_To);
		}

		/// <summary>
		/// Gives the system's datum the shift to the datum this transformation ends in, when it
		/// stands for the datum the transformation starts from; no shift otherwise.
		/// </summary>
		internal void Apply(CoordinateSystem system, bool isSource)
		{
			SpatialReference.DatumOf(system).Wgs84Parameters = isSource ? new Wgs84ConversionInfo(m_DX, m_DY, m_DZ, 0, 0, 0, 0) : new Wgs84ConversionInfo();
		}
	}

	/// <summary>
	/// The stand-in's predefined systems and geographic transformations.
	/// </summary>
	internal static class Predefined
	{
		private const string Degree = "PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]";
		private static readonly Dictionary<int, string> s_Gcs = new Dictionary<int, string>
		{
			{ 4326, "GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]]," + Degree },
			{ 4269, "GEOGCS[\"GCS_North_American_1983\",DATUM[\"D_North_American_1983\",SPHEROID[\"GRS_1980\",6378137.0,298.257222101]]," + Degree },
			{ 4267, "GEOGCS[\"GCS_North_American_1927\",DATUM[\"D_North_American_1927\",SPHEROID[\"Clarke_1866\",6378206.4,294.9786982]]," + Degree },
		};

		// Universal Transverse Mercator zones: code, datum prefix, geographic system, zone.
		private static readonly object[][] s_Utm =
		{
			new object[] { 32611, "WGS_1984", 4326, 11 },
			new object[] { 26911, "NAD_1983", 4269, 11 },
			new object[] { 26711, "NAD_1927", 4267, 11 },
			new object[] { 26918, "NAD_1983", 4269, 18 },
		};

		internal static readonly GeoTransformation[] Transformations =
		{
			new GeoTransformation("NAD_1983_To_WGS_1984_1", 4269, 4326, 0, 0, 0),
			new GeoTransformation("NAD_1927_To_WGS_1984_4", 4267, 4326, -8, 160, 176),
			new GeoTransformation("NAD_1927_To_WGS_1984_5", 4267, 4326, -9, 161, 179),
			new GeoTransformation("NAD_1927_To_WGS_1984_6", 4267, 4326, -8, 159, 175),
		};

		internal static IEnumerable<int> Codes
		{
			get { return s_Gcs.Keys.Concat(s_Utm.Select(u => (int)u[0])); }
		}

		internal static IEnumerable<SpatialReference> All
		{
			get { return Codes.Select(Create); }
		}

		internal static SpatialReference Create(int code)
		{
			string gcs;
			if (s_Gcs.TryGetValue(code, out gcs))
				return new GeographicCoordinateSystemClass(gcs, code);
			object[] utm = s_Utm.First(u => (int)u[0] == code);
			int zone = (int)utm[3];
			double meridian = -183 + 6 * zone;
			string wkt = string.Format(CultureInfo.InvariantCulture,
				"PROJCS[\"{0}_UTM_Zone_{1}N\",{2},PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"False_Easting\",500000.0],PARAMETER[\"False_Northing\",0.0],PARAMETER[\"Central_Meridian\",{3:0.0}],PARAMETER[\"Scale_Factor\",0.9996],PARAMETER[\"Latitude_Of_Origin\",0.0],UNIT[\"Meter\",1.0]]",
				utm[1], zone, s_Gcs[(int)utm[2]], meridian);
			return new ProjectedCoordinateSystemClass(wkt, code, new double[] { meridian - 3, 0, meridian + 3, 84 });
		}
	}

	public class SpatialReferenceEnvironmentClass : ISpatialReferenceFactory2
	{
		public void ExportESRISpatialReferenceToPRJFile(string prjFile, ISpatialReference spatialReference)
		{
			File.WriteAllText(prjFile, ((SpatialReference)spatialReference).Wkt);
		}

		public ISpatialReference CreateESRISpatialReferenceFromPRJFile(string prjFile)
		{
			return SpatialReference.FromWkt(File.ReadAllText(prjFile));
		}

		/// <summary>
		/// This stub's set holds only the four transformations of its own table, where the host's
		/// holds every predefined geographic transformation it ships.
		/// </summary>
		public ISet CreatePredefinedGeographicTransformations()
		{
			SetClass set = new SetClass();
			foreach (GeoTransformation transformation in Predefined.Transformations)
				set.Add(transformation);
			return set;
		}
	}

	public class SpatialReferenceEnvironment : SpatialReferenceEnvironmentClass { }
}
