// Stand-in for the host library ESRI.ArcGIS.Geometry, which can't be had here: only what this
// project's files use, declared from the way they use it. Geometries, spatial references and
// geographic transformations are real; the coordinate math is handed to ProjNET.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace ESRI.ArcGIS.Geometry
{
	public interface IEnumGeometry { }
	public interface ISegment { }
	public interface ITransformation { }
	public interface ILine { }
	public interface ITransform2D { }
	public interface IPolygon : IGeometry { }
	public interface IPolyline : IGeometry { }

	public enum esriGeometryType
	{
		esriGeometryNull = 0,
		esriGeometryPoint = 1,
		esriGeometryMultipoint = 2,
		esriGeometryPolyline = 3,
		esriGeometryPolygon = 4,
		esriGeometryEnvelope = 5,
	}
	public enum esriGeometryHitPartType { }
	public enum esriTransformDirection
	{
		esriTransformForward = 0,
		esriTransformReverse = 1,
	}

	public interface IGeometry
	{
		esriGeometryType GeometryType { get; }
		ISpatialReference SpatialReference { get; set; }
		bool IsEmpty { get; }
		IEnvelope Envelope { get; }
		void Project(ISpatialReference newReferenceSystem);
		void SetEmpty();
	}

	public interface IGeometry2 : IGeometry
	{
		void ProjectEx(ISpatialReference newReferenceSystem, esriTransformDirection direction, IGeoTransformation geoTransformation, bool bAngularDensify, double maxSegmentLength, double maxDeviation);
	}

	public interface IPoint : IGeometry
	{
		double X { get; set; }
		double Y { get; set; }
		void PutCoords(double X, double Y);
	}

	public interface IEnvelope : IGeometry
	{
		double XMin { get; set; }
		double YMin { get; set; }
		double XMax { get; set; }
		double YMax { get; set; }
		void PutCoords(double XMin, double YMin, double XMax, double YMax);
		void Expand(double dx, double dy, bool asRatio);
	}

	public interface IRelationalOperator
	{
		bool Contains(IGeometry other);
	}

	/// <summary>
	/// A geometry is a list of parts, each a list of x, y pairs: one part of one pair for a
	/// point, the corners for an envelope.
	/// </summary>
	public abstract class GeometryBase : IGeometry2, IClone
	{
		internal List<List<double[]>> Parts = new List<List<double[]>>();
		private ISpatialReference m_SpatialReference;

		public abstract esriGeometryType GeometryType { get; }

		public ISpatialReference SpatialReference
		{
			get { return m_SpatialReference; }
			set { m_SpatialReference = value; }
		}

		public virtual bool IsEmpty
		{
			get { return Parts.Count == 0; }
		}

		public IEnvelope Envelope
		{
			get
			{
				EnvelopeClass env = new EnvelopeClass();
				env.SpatialReference = m_SpatialReference;
				double[][] all = Parts.SelectMany(p => p).ToArray();
				if (all.Length > 0)
					env.PutCoords(all.Min(c => c[0]), all.Min(c => c[1]), all.Max(c => c[0]), all.Max(c => c[1]));
				return env;
			}
		}

		public virtual void SetEmpty()
		{
			Parts.Clear();
		}

		public void Project(ISpatialReference newReferenceSystem)
		{
			ProjectEx(newReferenceSystem, esriTransformDirection.esriTransformForward, null, false, 0, 0);
		}

		/// <summary>
		/// bAngularDensify, maxSegmentLength and maxDeviation are ignored in this stub: each stored
		/// vertex is transformed as it is and none are added, whereas ArcObjects can densify
		/// segments during the projection.
		/// </summary>
		public void ProjectEx(ISpatialReference newReferenceSystem, esriTransformDirection direction, IGeoTransformation geoTransformation, bool bAngularDensify, double maxSegmentLength, double maxDeviation)
		{
			SpatialReference from = m_SpatialReference as SpatialReference;
			SpatialReference to = newReferenceSystem as SpatialReference;
			if (from != null && to != null && !IsEmpty)
			{
				ICoordinateTransformation transform = ESRI.ArcGIS.Geometry.SpatialReference.Transformation(from, to, geoTransformation as GeoTransformation, direction);
				bool failed = false;
				foreach (List<double[]> part in Parts)
				{
					for (int i = 0; i < part.Count; i++)
					{
						double[] xy = transform.MathTransform.Transform(new double[] { part[i][0], part[i][1] });
						failed |= double.IsNaN(xy[0]) || double.IsNaN(xy[1]) || double.IsInfinity(xy[0]) || double.IsInfinity(xy[1]);
						part[i] = xy;
					}
				}
				if (failed)
					SetEmpty();
				else if (to.HasXYPrecision() && Parts.SelectMany(p => p).Any(c => !to.InDomain(c[0], c[1])))
					throw new ArgumentOutOfRangeException(null, "The coordinates or measures are out of bounds.");
			}
			m_SpatialReference = newReferenceSystem;
		}

		public IClone Clone()
		{
			GeometryBase copy = (GeometryBase)MemberwiseClone();
			copy.Parts = Parts.Select(p => p.Select(c => (double[])c.Clone()).ToList()).ToList();
			return copy;
		}

		/// <summary>
		/// Text form used by the stand-in geodatabase: parts split by ';', pairs by ','.
		/// </summary>
		internal string ToText()
		{
			return string.Join(";", Parts.Select(p => string.Join(",", p.Select(c => c[0].ToString("R", CultureInfo.InvariantCulture) + " " + c[1].ToString("R", CultureInfo.InvariantCulture)))));
		}

		internal static GeometryBase FromText(esriGeometryType type, string text)
		{
			GeometryBase geometry;
			switch (type)
			{
				case esriGeometryType.esriGeometryPoint: geometry = new PointClass(); break;
				case esriGeometryType.esriGeometryPolyline: geometry = new PolylineClass(); break;
				case esriGeometryType.esriGeometryPolygon: geometry = new PolygonClass(); break;
				case esriGeometryType.esriGeometryMultipoint: geometry = new MultipointClass(); break;
				default: throw new NotSupportedException("Geometry type " + type);
			}
			if (!string.IsNullOrEmpty(text))
				geometry.Parts = text.Split(';').Select(p => p.Split(',').Select(c => c.Trim().Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToList()).ToList();
			return geometry;
		}
	}

	public class PointClass : GeometryBase, IPoint
	{
		public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPoint; } }

		public double X
		{
			get { return IsEmpty ? double.NaN : Parts[0][0][0]; }
			set { PutCoords(value, Y); }
		}

		public double Y
		{
			get { return IsEmpty ? double.NaN : Parts[0][0][1]; }
			set { PutCoords(IsEmpty ? 0 : X, value); }
		}

		public void PutCoords(double X, double Y)
		{
			Parts = new List<List<double[]>> { new List<double[]> { new double[] { X, Y } } };
		}
	}

	public class MultipointClass : GeometryBase
	{
		public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryMultipoint; } }
	}

	public class PolylineClass : GeometryBase, IPolyline
	{
		public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPolyline; } }
	}

	public class PolygonClass : GeometryBase, IPolygon
	{
		public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPolygon; } }
	}

	/// <summary>
	/// Its one part holds the lower left and upper right corners.
	/// </summary>
	public class EnvelopeClass : GeometryBase, IEnvelope
	{
		public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryEnvelope; } }

		public double XMin { get { return Corner(0, 0); } set { Set(0, 0, value); } }
		public double YMin { get { return Corner(0, 1); } set { Set(0, 1, value); } }
		public double XMax { get { return Corner(1, 0); } set { Set(1, 0, value); } }
		public double YMax { get { return Corner(1, 1); } set { Set(1, 1, value); } }

		private double Corner(int corner, int axis)
		{
			return IsEmpty ? double.NaN : Parts[0][corner][axis];
		}

		private void Set(int corner, int axis, double value)
		{
			if (IsEmpty)
				PutCoords(0, 0, 0, 0);
			Parts[0][corner][axis] = value;
		}

		public void PutCoords(double XMin, double YMin, double XMax, double YMax)
		{
			Parts = new List<List<double[]>> { new List<double[]> { new double[] { Math.Min(XMin, XMax), Math.Min(YMin, YMax) }, new double[] { Math.Max(XMin, XMax), Math.Max(YMin, YMax) } } };
		}

		/// <summary>
		/// As a ratio the size is scaled about the centre; otherwise dx and dy are added on each
		/// side.
		/// </summary>
		public void Expand(double dx, double dy, bool asRatio)
		{
			if (IsEmpty)
				return;
			if (asRatio)
			{
				dx = (XMax - XMin) * (dx - 1) / 2;
				dy = (YMax - YMin) * (dy - 1) / 2;
			}
			PutCoords(XMin - dx, YMin - dy, XMax + dx, YMax + dy);
		}
	}
}
