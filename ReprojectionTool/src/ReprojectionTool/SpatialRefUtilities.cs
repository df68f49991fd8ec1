/*
 * Supports reprojecting a geodatabase workspace. It reads and compares the spatial references of
 * the workspace's datasets, gathers the data's overall extent, and projects that extent into a
 * target system to choose an output origin and precision. It also checks that the data lies inside
 * the target's horizon and lists geographic transformations between two datums. SetInputDataExtent
 * fills the shared X and Y lists, and GetSpatialDomain later reads its corners from them, so it
 * must run first. ReprojectPointFeature does the per-point projection for both domain methods.
 * Most methods rethrow failures as ApplicationException with a bracketed tag in front of the
 * original message.
 */
using System;
using System.Collections;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;


namespace ReprojectionTool
{
	/// <summary>
	/// Spatial reference helpers used when reprojecting a workspace.
	/// </summary>
	public class SpatialRefUtilities
	{
		/// <summary>
		/// Stored from the constructor; no method shown here reads it.
		/// </summary>
		private IApplication m_App;
		/// <summary>
		/// Transformation and direction are only set and read through the GeoTrans and GeoTransDir
		/// properties; the domain methods take a transformation as a parameter instead.
		/// </summary>
		private IGeoTransformation m_GeoTrans;
		private esriTransformDirection m_GeoTransDir;
		private ISpatialReference m_SourceSpatRef;
		private ISpatialReference m_TargetSpatRef;
		/// <summary>
		/// Holds the min and max of each non-empty extent, appended by GetFeatureExtent and left
		/// sorted, so index 0 is the overall minimum and the last entry the overall maximum.
		/// </summary>
		private ArrayList m_XDomainAL = new ArrayList();		// Source Features .MBR
		private ArrayList m_YDomainAL = new ArrayList();		// Source Features .MBR
		private double m_XMin, m_YMin;							// Output Spation Reference Origin
		private double m_Precision;								// Output spatial Reference precision	
		/// <summary>
		/// Starts true and is overwritten by every call to IsDatumSame, so it reflects the most
		/// recent comparison.
		/// </summary>
		private bool m_SameDatum = true;
		/// <summary>
		/// Paths and names default to empty strings and are kept only for the caller through the
		/// properties below.
		/// </summary>
		private string m_SourceSRPrj = string.Empty;
		private string m_TargetSRPrj = string.Empty;
		private string m_GeoTransName = string.Empty;
				


		/// <summary>
		/// Only stores the application reference; spatial references, transformation and extents
		/// must be supplied later through properties or method calls.
		/// </summary>
		public SpatialRefUtilities(IApplication App)
		{
			m_App = App;
		}

		#region public properties

		/// <summary>
		/// The setter replaces the list object itself, so GetFeatureExtent and GetSpatialDomain
		/// then work on whatever list the caller assigned.
		/// </summary>
		public System.Collections.ArrayList XDomainAL
		{
			get {return m_XDomainAL;}
			set {m_XDomainAL = value;}
		}

		public System.Collections.ArrayList YDomainAL
		{
			get {return m_YDomainAL;}
			set {m_YDomainAL = value;}
		}

		/// <summary>
		/// Also written as a side effect of IsDatumSame.
		/// </summary>
		public bool DatumSame
		{
			get{return m_SameDatum;}
			set{m_SameDatum = value;}
		}
		public string SourceSpatRefPrjFile
		{
			get	{return m_SourceSRPrj;}
			set {m_SourceSRPrj = value;}
		}
		
		public string TargetSpatRefPrjFile
		{
			get	{return m_TargetSRPrj;}
			set {m_TargetSRPrj = value;}
		}
		
		public string GeoTransformationName
		{
			get {return m_GeoTransName;}
			set {m_GeoTransName = value;}
		}
		
		public IGeoTransformation GeoTrans
		{
			get { return m_GeoTrans;}
			set { m_GeoTrans = value;}
		}
		
		public esriTransformDirection GeoTransDir
		{
			get{ return m_GeoTransDir;}
			set{ m_GeoTransDir = value;}
		}
		
		public ISpatialReference SourceSpatRef
		{
			get {return m_SourceSpatRef;}
			set {m_SourceSpatRef = value;}
		}

		public ISpatialReference TargetSpatRef
		{
			get {return m_TargetSpatRef;}
			set {m_TargetSpatRef = value;}
		}

		public double XMin
		{
			get {return m_XMin;}
			set {m_XMin = value;}
		}
	
		public double YMin
		{
			get {return m_YMin;}
      set {m_YMin = value;}
		}

		public double Precision
		{
			get {return m_Precision;}
			set {m_Precision = value;}
		}
		#endregion

		#region Methods
		/// <summary>
		/// With no input, shows the create dialog; otherwise shows the edit dialog seeded with the
		/// input.
		/// </summary>
		public ISpatialReference GetSelectedSpatRef(ISpatialReference InputSpatRef)
		{
			try
			{
				//common types
				ISpatialReference tempSpatRef = null;
				//create the dialog
				ISpatialReferenceDialog2 SRDlg = new SpatialReferenceDialogClass();

				if(InputSpatRef == null)
					tempSpatRef = SRDlg.DoModalCreate(false, false, false, 0);
				else
				{
					tempSpatRef = SRDlg.DoModalEdit(InputSpatRef,
						false, false, false, false, false, false,
						false, 0);
					// A null result from the edit dialog falls back to the input, so an existing
					// reference is never replaced by null here.
					if(tempSpatRef == null)
						tempSpatRef = InputSpatRef;
				}
				return tempSpatRef;   
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException("[GetSelectedSpatRef]" + ex.Message);
			}
		}

		/// <summary>
		/// Opens the path as a personal geodatabase and returns the spatial reference of the first
		/// dataset only, and only if that first dataset is a feature dataset or feature class;
		/// otherwise returns null.
		/// </summary>
		public ISpatialReference GetSpatRef(string DBPath)
		{
			try
			{
				ISpatialReference SpatRef = null;
				AccessWorkspaceFactory pAccWSF = new AccessWorkspaceFactoryClass();				
				IWorkspace pWS = pAccWSF.OpenFromFile(DBPath,0);				
				IDataset pDataset;
				IGeoDataset pGeoDataset;
				IEnumDataset pEnumDS = pWS.get_Datasets(esriDatasetType.esriDTAny);
				pEnumDS.Reset();
				pDataset = pEnumDS.Next();
				// Only the first dataset is inspected: if it is a table, the result is null even
				// when feature classes follow.
				if(pDataset != null)
				{
					if(pDataset is IFeatureDataset || pDataset is IFeatureClass)
					{
						pGeoDataset = (IGeoDataset)pDataset;
						SpatRef  = pGeoDataset.SpatialReference;
					}

				}
				return SpatRef;   
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException("[GetSpatRef]" + ex.Message);
			}
		}

		/// <summary>
		/// Same first-dataset rule as GetSpatRef, but on an already open workspace; its error tag
		/// is also [GetSpatRef].
		/// </summary>
		public ISpatialReference GetSpatRefFromWS(IWorkspace WS)
		{
			try
			{
				ISpatialReference SpatRef = null;			
				IDataset pDataset;
				IGeoDataset pGeoDataset;
				IEnumDataset pEnumDS = WS.get_Datasets(esriDatasetType.esriDTAny);
				pEnumDS.Reset();
				pDataset = pEnumDS.Next();				
				if(pDataset != null)
				{
					if(pDataset is IFeatureDataset || pDataset is IFeatureClass)
					{
						pGeoDataset = (IGeoDataset)pDataset;
						SpatRef  = pGeoDataset.SpatialReference;
					}

				}
			
				return SpatRef;   
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException("[GetSpatRef]" + ex.Message);
			}
		}

		/// <summary>
		/// Returns true unless two feature datasets or classes have spatial reference names that
		/// differ; a workspace with zero or one of them yields true.
		/// </summary>
		public bool IsSameSpatRef(IWorkspace WS)
		{
			try
			{
				bool retValue = true;
				ISpatialReference SpatRef1 = null;
				ISpatialReference SpatRef2 = null;
				IDataset pDataset;
				IGeoDataset pGeoDataset;
				IEnumDataset pEnumDS = WS.get_Datasets(esriDatasetType.esriDTAny);
				pEnumDS.Reset();
				pDataset = pEnumDS.Next();				
				// The first feature dataset found becomes the reference, and every later one is
				// compared against it, stopping at the first mismatch.
				while(pDataset != null)
				{
					if(pDataset is IFeatureDataset || pDataset is IFeatureClass)
					{
						if (SpatRef1 == null)
						{
							pGeoDataset = (IGeoDataset)pDataset;
							SpatRef1 = pGeoDataset.SpatialReference;
							retValue = true;
						}
						else
						{
							pGeoDataset = (IGeoDataset)pDataset;
							SpatRef2 = pGeoDataset.SpatialReference;

							// Comparison is by name only, so two references with the same name but
							// different parameters count as the same.
							if(SpatRef2.Name == SpatRef1.Name)
								retValue = true;
							else 
							{
								retValue = false;
								break;
							}
						}
					}
					pDataset = pEnumDS.Next();		
				}
				return retValue;
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException("[IsSameSpatRef]" + ex.Message);
			}
		}
		

		/// <summary>
		/// Compares datum names of the two geographic systems and stores the outcome in
		/// m_SameDatum.
		/// </summary>
		public bool IsDatumSame(IGeographicCoordinateSystem InGCS, IGeographicCoordinateSystem OutGCS)
		{
			try
			{
				bool b = true;
				string source = string.Empty;
				string target = string.Empty;
				source = InGCS.Datum.Name;
				target = OutGCS.Datum.Name;
				if (source == target)
					b = true;
				else
					b = false;

				m_SameDatum = b;
				return b;
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException("[IsDatumSame]" + ex.Message);
			}
		}

		/// <summary>
		/// Writes -1 to all four outputs when the dataset is null or its extent is null or empty;
		/// otherwise copies the envelope bounds.
		/// </summary>
		public void GetDSExtent(IDataset DS,out double XMin, out double XMax, out double YMin, out double YMax)
		{
			
			try
			{
				// Out parameters must be assigned before any path returns, including the
				// null-dataset case.
				XMin = -1;
				XMax = -1;
				YMin = -1;
				YMax = -1;

				
				if(DS != null)
				{
					IGeoDataset gd = (IGeoDataset)DS;
					if(gd.Extent != null)
					{
						IEnvelope _env = gd.Extent;
						if(!_env.IsEmpty)
						{
							XMin = _env.XMin;
							XMax = _env.XMax;
							YMin = _env.YMin;
							YMax = _env.YMax;
						}
					}
				}
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException("[GetFeatureExtent]" + ex.Message);
			}


		}

		/// <summary>
		/// Appends to the shared lists without clearing them, so repeated calls accumulate;
		/// SetInputDataExtent clears them first.
		/// </summary>
		public void GetFeatureExtent(IWorkspace WorkSpace, esriDatasetType DatasetType)
		{
			try
			{

				IEnumDataset DSEnum = WorkSpace.get_Datasets(DatasetType);
				DSEnum.Reset();
				
				IDataset DS = DSEnum.Next();
				while(DS != null)
				{
					// Every dataset of the requested type is cast to IGeoDataset, so only types
					// that support it should be requested.
					IGeoDataset GeoDS = (IGeoDataset)DS;
					if(GeoDS.Extent != null)
					{
						IEnvelope _Env = GeoDS.Extent;
						if(!_Env.IsEmpty)
						{
							m_XDomainAL.Add(_Env.XMin);
							m_XDomainAL.Add(_Env.XMax);
							m_YDomainAL.Add(_Env.YMin);
							m_YDomainAL.Add(_Env.YMax);
						}

					}

					DS = DSEnum.Next();

				}

				//Sort the extents because not all feature classes can't be guaranteed
				//to start from -X, -Y and finish +X, +Y
				m_XDomainAL.Sort();
				// Example: extents X [10,50] and [0,30] give the list 10,50,0,30, sorted to
				// 0,10,30,50, so the overall X range read later is 0 to 50.
				m_YDomainAL.Sort();
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException("[GetFeatureExtent]" + ex.Message);
			}

		}
		
		/// <summary>
		/// Builds a point in the source system and projects it into the target; the point itself is
		/// changed and returned.
		/// </summary>
		private IPoint ReprojectPointFeature(double X, double Y, ISpatialReference SourceSpatRef, 
			ISpatialReference TargetSpatRef, bool IsDatumSame, IGeoTransformation GeoTrans)
		{
			try
			{
				
				//Create the input Point
				IPoint Pt = new PointClass();
				Pt.PutCoords(X,Y);
				Pt.SpatialReference = SourceSpatRef;
				// Same datum needs no transformation, so a plain Project suffices.
				if(IsDatumSame)
				{
					IGeometry geom = (IGeometry)Pt;
					geom.Project(TargetSpatRef);
				}
				else
				{
					
					//Note that Transform forward transforms from the input SR to the Out SR
					//and Transform Reverse is vice versa		
					IGeometry2 Geom2 = (IGeometry2)Pt;
					// GetGeoTransSL returns transformations of either direction, so one that starts
					// from the target GCS is applied in reverse.
					ISpatialReference GeoTransFrom, GeoTransTo;
					GeoTrans.GetSpatialReferences(out GeoTransFrom, out GeoTransTo);
					// Example: if the transformation runs from GCS A to GCS B and the target's GCS
					// is A, the points move from B to A, so Reverse is used; otherwise Forward.
					Geom2.ProjectEx(TargetSpatRef,GeoTransFrom.FactoryCode == GetGCS(TargetSpatRef).FactoryCode ?
						esriTransformDirection.esriTransformReverse : esriTransformDirection.esriTransformForward,
						GeoTrans,false,0,0);
				}
				return Pt;
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException("[ReprojectPointFeature]" + ex.Message);
			}
		}

		/// <summary>
		/// Projects the four corners of the combined extent held in m_XDomainAL and m_YDomainAL and
		/// returns the bounding box of the projected corners.
		/// </summary>
		public void GetSpatialDomain(ISpatialReference SourceSpatRef, ISpatialReference TargetSpatRef,
			bool IsDatumSame, IGeoTransformation GeoTrans, out bool EmptyGeometry, out double XMin, 
			out double XMax, out double YMin, out double YMax)
		{
			try
			{
			
				//Convert the corners of the input extent into Out Coordinates
				//and find out the extent in the OutSR
				
				ArrayList tempXAL = new ArrayList();
				ArrayList tempYAL = new ArrayList();

				EmptyGeometry = false;
				XMin = -1;
				XMax = -1;
				YMin = -1;
				YMax = -1;
				


				IPoint ReprojectedPt;

				//Top Left corner
				ReprojectedPt = ReprojectPointFeature((double)m_XDomainAL[0], (double)m_YDomainAL[0], SourceSpatRef, 
					TargetSpatRef, IsDatumSame, GeoTrans);
				// Any corner that projects to an empty point stops the method with EmptyGeometry
				// true and the -1 bounds; empty lists make the indexing throw, which surfaces as
				// ApplicationException.
				if(!ReprojectedPt.IsEmpty)
				{
					tempXAL.Add(ReprojectedPt.X);
					tempYAL.Add(ReprojectedPt.Y);
				}
				else
				{
					EmptyGeometry = true;
					return;
				}

				//Bottom Right corner
				ReprojectedPt = ReprojectPointFeature((double)m_XDomainAL[m_XDomainAL.Count -1], (double)m_YDomainAL[m_YDomainAL.Count -1], SourceSpatRef, 
					TargetSpatRef, IsDatumSame, GeoTrans);
				if(!ReprojectedPt.IsEmpty)
				{
					tempXAL.Add(ReprojectedPt.X);
					tempYAL.Add(ReprojectedPt.Y);
				}
				else
				{
					EmptyGeometry = true;
					return;
				}
				
				//Top right corner
				ReprojectedPt = ReprojectPointFeature((double)m_XDomainAL[m_XDomainAL.Count -1], (double)m_YDomainAL[0], SourceSpatRef, 
					TargetSpatRef, IsDatumSame, GeoTrans);
				if(!ReprojectedPt.IsEmpty)
				{
					tempXAL.Add(ReprojectedPt.X);
					tempYAL.Add(ReprojectedPt.Y);
				}
				else
				{
					EmptyGeometry = true;
					return;
				}
				
				//Bottom left corner
				ReprojectedPt = ReprojectPointFeature((double)m_XDomainAL[0], (double)m_YDomainAL[m_YDomainAL.Count -1], SourceSpatRef, 
					TargetSpatRef, IsDatumSame, GeoTrans);
				if(!ReprojectedPt.IsEmpty)
				{
					tempXAL.Add(ReprojectedPt.X);
					tempYAL.Add(ReprojectedPt.Y);
				}
				else
				{
					EmptyGeometry = true;
					return;
				}
				
				//Sort the arrays so we can read off the projected extent of
				//the input data
				if(!EmptyGeometry)
				{
					// Sorting handles projections that swap or rotate corners, so the min and max
					// come from whichever corner produced them.
					tempXAL.Sort();
					tempYAL.Sort();
					
					XMin = (double)tempXAL[0];
					YMin = (double)tempYAL[0];
					
					XMax = (double)tempXAL[tempXAL.Count-1];
					YMax = (double)tempYAL[tempYAL.Count-1];
				}
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException("[GetSpatialDomain]" + ex.Message);
			}


		}

		/// <summary>
		/// Projects the dataset's min and max corners, enlarges the box, then places the origin
		/// below the box's centre by C/M with a fixed precision of 1000.
		/// </summary>
		public void GetDSSpatialDomain(double DSXMin, double DSXMax, double DSYMin, double DSYMax,
			IDataset DS, ISpatialReference SourceSpatRef, 
			ISpatialReference TargetSpatRef, bool IsDatumSame, IGeoTransformation GeoTrans,
			out double MinX, out double MinY, out double Precision)
		{
			    try
				{

				    double M;
					double x1, y1, x2, y2, MaxX, MaxY;
					const double C = 1.073741822E+09;
					IPoint p;

					x2 = 0;
					y2 = 0;

					// Only two opposite corners are projected here, unlike the four used by
					// GetSpatialDomain.
					p = ReprojectPointFeature(DSXMin,DSYMin,SourceSpatRef,TargetSpatRef,IsDatumSame ,GeoTrans);
					x1 = p.X;
					y1 = p.Y;

					p = ReprojectPointFeature(DSXMax,DSYMax,SourceSpatRef,TargetSpatRef,IsDatumSame ,GeoTrans);
					x2 = p.X;
					y2 = p.Y;

					
					IEnvelope Env = new EnvelopeClass();
					Env.PutCoords(x1,y1,x2,y2);

					//expand the MBR to ensure that data falling just outside the MBR of the DS
					//isn't lost
					Env.Expand(5,5,true);
					// Expand(5,5,true) scales width and height by five about the centre: X 0 to
					// 100 becomes -200 to 300.
					x1 = Env.XMin;
					y1 = Env.YMin;

					MaxX = Env.XMax;
					MaxY = Env.YMax;



					//Choose the precision to use for the output spatial reference
					M = 1000;

					//Note that int32 max is 2147483647 (-2147483647) an difference of 1073741824
					//Update the origin at the same time as the adjusting the precision to ensure
					//correct headroom in _X1 and _Y1. 
					x1 = (x1 + MaxX)/2.0 - (C/M);
					// Continuing the example: the centre is 50 and C/1000 is 1073741.822, so MinX
					// is 50 - 1073741.822 = -1073691.822; the same rule applies to Y.
					y1 = (y1 + MaxY)/2.0 - (C/M);
					
					MinX = x1;
					MinY = y1;
					Precision = M;

				}

				catch(Exception ex)
				{
					throw new System.ApplicationException("[GetDSSpatialDomain][" + DS.Name + "]" +  ex.Message);
				}

		}

	
		/// <summary>
		/// Returns false as soon as any non-empty feature dataset or class falls outside the
		/// target's horizon; returns true when all fit or when there is no geometry at all.
		/// </summary>
		public bool IsCoordSysValid(IWorkspace WorkSpace, ISpatialReference SourceSpatRef, 
								ISpatialReference TargetSpatRef, out bool SchemaIsEmpty)
		{
			try
			{
				SchemaIsEmpty = false;
				bool retValue = false;
				bool ContainsInputFCExtent = false;
				bool HorizonInclusive = false;
				WKSEnvelope ProjHorizonEnv;
				ProjHorizonEnv.XMin = -1;
				ProjHorizonEnv.XMax = -1;
				ProjHorizonEnv.YMin = -1;
				ProjHorizonEnv.YMax = -1;
				

				//Get Horizon
				GetHorizon(SourceSpatRef, TargetSpatRef, out HorizonInclusive, out ProjHorizonEnv);

				//iterate through each dataset and check to make sure all the datasets are within the SRC's horizons
				IEnumDataset DSEnum = WorkSpace.get_Datasets(esriDatasetType.esriDTAny);
				DSEnum.Reset();
				
				// Only feature datasets and feature classes with a non-null, non-empty extent take
				// part; tables and empty datasets are skipped.
				IDataset DS = DSEnum.Next();
				// Stays true until a non-empty extent is seen; it later decides both the result
				// and SchemaIsEmpty.
				bool EmptyGeometry = true;
				while(DS != null)
				{
					if(DS is IFeatureDataset || DS is IFeatureClass)
					{
						IGeoDataset GeoDS = (IGeoDataset)DS;
						if(GeoDS.Extent != null)
						{
							IEnvelope pEnv = GeoDS.Extent;
							if(!pEnv.IsEmpty)
							{
								// Project alters the dataset's extent envelope in place before the
								// horizon comparison.
								EmptyGeometry = false;
								// A projected source's horizon is the target's projected one, so the
								// extent is compared in the target's coordinates.
								if(SourceSpatRef is IProjectedCoordinateSystem)
									pEnv.Project(TargetSpatRef);
								// A system without an inclusive horizon leaves the -1 envelope, which
								// holds nothing: there is no area of use to check against.
								ContainsInputFCExtent = !HorizonInclusive || HorizonContainsMaxExtent(ProjHorizonEnv.XMin, ProjHorizonEnv.XMax,
									ProjHorizonEnv.YMin, ProjHorizonEnv.YMax, pEnv.XMin, pEnv.XMax, 
									pEnv.YMin, pEnv.YMax);
								// One dataset outside the horizon ends the scan at once.
								if(!ContainsInputFCExtent)
								{
									retValue = false;
									break;
								}
								else
								{
									retValue = true;
								}
							}
						}
					}
					DS = DSEnum.Next();
				}
					
				//Added to indicate that all datasets in the file geodatabase contain no geometry and thus nothing to check
				if(EmptyGeometry == true)
				{ 
					// With no geometry to test, the result is true regardless of the horizon.
					retValue = true;
					
				}
					
				//Provide an indication to if the SR selected succeeded because the schema is empty which will still return true.
				//An application can use this info if required.
				SchemaIsEmpty = EmptyGeometry;
				return retValue;
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException("[IsSpatRefValid]" + ex.Message);
			}
		}


		/// <summary>
		/// Uses strict comparisons on every side, so an extent touching the horizon edge counts as
		/// outside: horizon X 0 to 100 with data X 0 to 50 gives false.
		/// </summary>
		private bool HorizonContainsMaxExtent(double HorizonXMin, double HorizonXMax,
			double HorizonYMin, double HorizonYMax, double MaxExtXMin, double MaxExtXMax,
			double MaxExtYMin, double MaxExtYMax)
		{
			bool RetValue = false;
			//Determines whether the max extent of the input data is contained within the 
			//horizon extent

			if((MaxExtXMin > HorizonXMin && MaxExtXMin < HorizonXMax) && 
				(MaxExtXMax < HorizonXMax && MaxExtXMax > HorizonXMin) && 
				(MaxExtYMin > HorizonYMin && MaxExtYMin < HorizonYMax) && 
				(MaxExtYMax > HorizonYMin && MaxExtYMax < HorizonYMax))
			{
				RetValue = true;
			}
			return RetValue;
		}

		/// <summary>
		/// Uses a relational Contains against the horizon geometry; a null horizon gives false.
		/// </summary>
		private bool ProjHorizonContainsPoint(double X, double Y, IGeometry ProjHorizonGeom)
		{

			bool RetValue = false;
			IPoint Point = new PointClass();
			Point.PutCoords(X,Y);

			//Determines whether a point falls within the projected horizon region
			if(ProjHorizonGeom != null)
			{
				IRelationalOperator RelOp = (IRelationalOperator)ProjHorizonGeom;
				if(Point != null)
				{
					RetValue = RelOp.Contains((IGeometry)Point);
				}
			}
			return RetValue;
		}

		/// <summary>
		/// Only a projected target yields a horizon; a geographic or other target leaves Inclusive
		/// false and the -1 envelope.
		/// </summary>
		public void GetHorizon(ISpatialReference SourceSpatRef, ISpatialReference TargetSpatRef, out bool  Inclusive, out WKSEnvelope HorizonEnv)
		{
			WKSEnvelope Env = new WKSEnvelope();
			IGeometry HorizonGeom;
			WKSEnvelope OutputHorizonEnv = new WKSEnvelope();
			try
			{
				Inclusive = false;
				HorizonEnv.XMin = -1;
				HorizonEnv.XMax = -1;
				HorizonEnv.YMin = -1;
				HorizonEnv.YMax = -1;
				
				HorizonGeom = null;
				IGeometry OutputHorizonGeom = null;
				bool PCSInclusive = false;
				bool GCSInclusive = false;

				// The branch is entered when the target implements either interface, but the body
				// casts to IProjectedCoordinateSystem4.
				if((TargetSpatRef as IProjectedCoordinateSystem2) != null || (TargetSpatRef as IProjectedCoordinateSystem4) != null)
				{
					IProjectedCoordinateSystem4 PCS = (IProjectedCoordinateSystem4)TargetSpatRef;
					if(SourceSpatRef is IProjectedCoordinateSystem)
					{
						
						// A projected source takes the PCS horizon envelope, which is in the
						// target's projected units, matching IsCoordSysValid projecting the extent
						// into the target first.
						HorizonGeom = PCS.GetPCSHorizon(ref Env, ref PCSInclusive);
						if(PCSInclusive)
						{
							HorizonEnv = Env;
							Inclusive = PCSInclusive;
						}
					}
					else if(SourceSpatRef is IGeographicCoordinateSystem)
					{
						// A geographic source takes the geographic horizon envelope, so
						// unprojected source extents can be compared directly.
						OutputHorizonGeom = PCS.GetHorizon(ref OutputHorizonEnv, ref GCSInclusive);
						if(GCSInclusive)
						{
							HorizonEnv = OutputHorizonEnv;
							Inclusive = GCSInclusive;
						}
					}
				}
				else if(TargetSpatRef is IGeographicCoordinateSystem)
				{
					IGeographicCoordinateSystem2 GCS = (IGeographicCoordinateSystem2)TargetSpatRef;
				}
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException("[GetHorizon]" + ex.Message);
			}

		}

		/// <summary>
		/// Clears the shared lists, then collects feature class extents followed by feature dataset
		/// extents; each GetFeatureExtent call re-sorts the whole list.
		/// </summary>
		public void SetInputDataExtent(IWorkspace SourceWorkSpace)
		{
			try
			{
				m_XDomainAL.Clear();
				m_YDomainAL.Clear();
				//Get extent from FCs
				GetFeatureExtent(SourceWorkSpace, esriDatasetType.esriDTFeatureClass);
				//Get extent from FDS
				GetFeatureExtent(SourceWorkSpace, esriDatasetType.esriDTFeatureDataset);
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// Returns the target itself for a geographic system, the underlying GCS for a projected
		/// one, and null for anything else.
		/// </summary>
		public IGeographicCoordinateSystem GetGCS(ISpatialReference SpatRef)
		{
			try
			{
				IGeographicCoordinateSystem retValue = null;
				if(SpatRef is IProjectedCoordinateSystem)
				{
					IProjectedCoordinateSystem PCS = (IProjectedCoordinateSystem)SpatRef;
					retValue = PCS.GeographicCoordinateSystem;
				}
				else if(SpatRef is IGeographicCoordinateSystem)
				{
					retValue = (IGeographicCoordinateSystem)SpatRef;
				}


				return retValue;

			}
			catch(Exception ex)
			{
				throw new System.ApplicationException("[GetGCS]" + ex.Message);
			}
		}

		/// <summary>
		/// Scans every predefined geographic transformation; with no name given it keeps those
		/// linking the two GCS factory codes in either direction, otherwise only the one with the
		/// given name.
		/// </summary>
		public SortedList GetGeoTransSL(IGeographicCoordinateSystem SourceGCS, IGeographicCoordinateSystem TargetGCS, bool IsGeoTransNameAvailable, string GeoTransName)
		{
			try
			{
				SortedList retList = new SortedList();
				ISpatialReferenceFactory2 spatRefFactory2 = new SpatialReferenceEnvironmentClass(); 
				ISet set = spatRefFactory2.CreatePredefinedGeographicTransformations(); 

				set.Reset();
				ISpatialReference Src;
				ISpatialReference Out;

				// The first item is read before the loop, and the loop runs set.Count times,
				// taking the next item at the end of each pass.
				IGeoTransformation GeoTrans = (IGeoTransformation)set.Next();
				for(int i=0; i<=set.Count-1;i++) 
				{ 
					if(!IsGeoTransNameAvailable)
					{
						GeoTrans.GetSpatialReferences(out Src, out Out);
						// Both directions are accepted, which is why ReprojectPointFeature chooses
						// the direction itself; the name check skips duplicate keys, which
						// SortedList.Add would reject.
						if(((Src.FactoryCode == SourceGCS.FactoryCode && Out.FactoryCode == TargetGCS.FactoryCode) || 
							(Src.FactoryCode == TargetGCS.FactoryCode && Out.FactoryCode == SourceGCS.FactoryCode)) &&
							!retList.ContainsKey(GeoTrans.Name))
						{
							retList.Add(GeoTrans.Name, GeoTrans);
						}
					}
					else
					{
						// In name mode the GCS arguments are not consulted at all.
						if(GeoTrans.Name == GeoTransName)
						{
							if(!retList.ContainsKey(GeoTrans.Name))
							{
								retList.Add(GeoTrans.Name, GeoTrans);
							}
						}
					}
					GeoTrans = (IGeoTransformation)set.Next(); 
				} 				
				return retList;
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException("[GetGeoTransSL]" + ex.Message);
			}
		}

		#endregion
	}
}
