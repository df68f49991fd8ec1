using System;
using System.Collections;
using System.Data;
using System.IO;

using System.Runtime.InteropServices;
using ESRI.ArcGIS.NetworkAnalysis;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.EditorExt;
using System.Windows.Forms;
using System.Xml;
namespace ReprojectionTool
{
	public sealed class ReprojectionWorker:AsyncUtils.AsyncOperation
	{
		//================= private variables ====================
		private IGxObject m_GxObj = null;              //input is a gx catalog object - might be useful for metadata work
		private IApplication m_App = null;             //input ArcCatalog application
		private ISpatialReference m_SourceSpatRef = null;//input spatial reference
		private ISpatialReference m_TargetSpatRef = null;//output spatial reference
		private SpatialRefUtilities m_SpatRefUtilities = null;//spat ref utilities object used for managing projections
		private IWorkspace m_TargetWS = null;//workspace of the output
		private Hashtable m_NetFeatCls = new Hashtable();//hashtable to track orpanjuntion featclses
		private System.IO.StreamWriter m_sw = null;
		private XmlNode m_SpatRefElem = null;
		private bool m_NetworkDetected = false;
		private bool m_OutOfBoundError = false;
		//list of coordinates that will be queried to determine the metadata extent.
		private System.Collections.ArrayList m_WestbcAL = null;
		private System.Collections.ArrayList m_EastbcAL = null;
		private System.Collections.ArrayList m_NorthbcAL = null;
		private System.Collections.ArrayList m_SouthbcAL = null;
		private System.Collections.ArrayList m_LeftbcAL = null;
		private System.Collections.ArrayList m_RightbcAL = null;
		private System.Collections.ArrayList m_BottombcAL = null;
		private System.Collections.ArrayList m_TopbcAL = null;
		
		//these variables when true cause the bounding information of the metadata to be cached
		private bool m_IsFeatureDataset = false;
		private bool m_IsStandAloneFeatCls = false;
		
		private string m_SourcePGDBPath = string.Empty;        //pathway to the input
		private string m_TargetPGDBPath = string.Empty;        //input to set the output to
		private bool m_DropGeoNet = true;                      //flag about whether or not to process networks - used to speed up performance
		private string m_SpatRefInfo = string.Empty;           //open variable to hold spatial reference info of the output for a log file
		private string m_LogFilePath = string.Empty;           //open variable to hold log file name and path - setup in this object
        //================= private variables ====================
		
		
		
		//================= public methods ====================
		//constructor
		public ReprojectionWorker(System.ComponentModel.ISynchronizeInvoke isi, IApplication App, IGxObject GxObj,
			string SourcePGDBPath, string TargetPGDBPath, SpatialRefUtilities SRUtilities, bool DropGeoNet) : base(isi)
		{
			m_App = App;
			m_GxObj = GxObj;
			m_SourcePGDBPath = SourcePGDBPath;
			m_TargetPGDBPath = TargetPGDBPath;
			m_DropGeoNet = DropGeoNet;
			m_SpatRefUtilities = SRUtilities;
		}
		//********************************************//
		//kickstart the reprojection
		protected override void DoWork()
		{
			// The cancel check runs both before and after the work, so a cancel raised during
			// ReprojectPGDB is still acknowledged.
			if(!CancelRequested){ReprojectPGDB();}
			if(CancelRequested){if(m_sw !=null)m_sw.Close();AcknowledgeCancel();}
		}
		//kickstart the reprojection
		//********************************************//
		//main control method
		public void ReprojectPGDB()
		{
			try
			{
				//interupt
				if(CancelRequested)return;
				
				SetStatusBarMsg("Starting reprojection ...");
				
				//interupt
				if(CancelRequested)return;
				
				SetData(m_SpatRefUtilities);
				
				//interupt
				if(CancelRequested)return;
				
				CopyWorkspaceStructure(m_SourcePGDBPath,m_TargetPGDBPath,m_DropGeoNet);
				
				//interupt
				if(CancelRequested)return;
				
				LoadData();
				
				//interupt
				if(CancelRequested)return;
				
				// This only adds the explanation footer. The individual failures were already
				// logged as they happened, so m_sw is known to exist whenever this flag is true.
				if (m_OutOfBoundError)
				{
					LogMsg(string.Empty);
					LogMsg(string.Empty);
					LogMsg("That feature or features was not reprojected because the extent of the new projection tilted and did not include that area .");
					LogMsg("Select and save those feature(s) listed above from your source input, reproject them separately, then append them to your reprojected output.");
				}
				
				IFeatureWorkspace FeatWS = (IFeatureWorkspace)m_TargetWS;
				IWorkspaceFactory WSFactory = new AccessWorkspaceFactoryClass();
				IWorkspace SourceWS = WSFactory.OpenFromFile(m_SourcePGDBPath,0);
				// Topology is copied after LoadData, unlike the other structure, so features are
				// already in place when the classes and rules are added.
				CopyTopology(SourceWS,FeatWS);
				
				UpdateMetadata();
				
				//interupt
				if(CancelRequested)return;
				
				DropDeltaTable();
				
				//interupt
				if(!CancelRequested)CompactPGDB();
				
				SetStatusBarMsg("Reprojection is completed");
				
				if(m_sw !=null)m_sw.Close();
				
				m_App = null;
				m_GxObj = null;
				m_NetFeatCls = null;
				m_SourceSpatRef = null;
				m_SpatRefElem = null;
				m_SpatRefUtilities = null;
				m_TargetSpatRef = null;
				
				// m_TargetWS is released only on the success path. An exception or an early cancel
				// return leaves the COM reference held.
				System.Runtime.InteropServices.Marshal.ReleaseComObject(m_TargetWS);
				System.GC.Collect();
			}
			catch (System.Exception ex)
			{
				SetStatusBarMsg("Reproject geodatabase error: " + ex.Message);
				if(m_sw !=null)m_sw.Close();
				// Each failure is rethrown as an ApplicationException carrying only the message
				// text, after it is shown in the status bar.
				throw new System.ApplicationException (ex.Message);
			}
		}
		//main control method
		//**********************************************//
		private IWorkspace GetWorkspace(string fullPathFileNameNoExt,int hWnd)
		{
			try
			{
			AccessWorkspaceFactory AccessWSFact = new AccessWorkspaceFactoryClass();
			IWorkspace Workspace = AccessWSFact.OpenFromFile(fullPathFileNameNoExt,hWnd);
			return Workspace;
			}
		catch (System.Exception ex)
		{throw new System.ApplicationException (ex.Message);}
		}
		//**********************************************//
		private bool OrphanJunctionExists(IFeatureClass FeatCls)
		{
			try
			{
			//variable for return value
			bool retval = false;
			//cast input to a network class
			INetworkClass NetCls = (INetworkClass) FeatCls;
			//get the orphan junction featureclass
			IFeatureClass Orphan = NetCls.GeometricNetwork.OrphanJunctionFeatureClass;
			//if it is null, then default is false, so don't check
			if(Orphan != null)
			{
					//check if it exists in the hashtable
					retval = m_NetFeatCls.ContainsKey(Orphan.ObjectClassID);
					//if it doesn't exist add it, and keep retval at false
					if(retval == false){m_NetFeatCls.Add(Orphan.ObjectClassID,Orphan);}
                    
			}
			//pass back to calling method whether or not it exists
			return retval;
			}
			catch(System.Exception ex){throw new System.ApplicationException ("[OrphanJuntionExists]" + ex.Message);}
		}
		
		private void LoadData()
		{
			try
			{
				IWorkspace OutFeatWS = GetWorkspace(m_TargetPGDBPath,0);
				IEnumDataset EnumDS = OutFeatWS.get_Datasets(esriDatasetType.esriDTAny);
				EnumDS.Reset();
				
				IDataset DS = EnumDS.Next();
				while(DS != null)
				{
					//interupt
                    if(CancelRequested)return;
					
					//check the input type and call the appropriate subsequent method
					if(DS is IFeatureClass)
					{
						IFeatureClass FeatCls = (IFeatureClass)DS;
						IDataset DSetFeatCls = FeatCls as IDataset;
						LoadFeatureClass(DSetFeatCls.Name);
					}
					else if (DS is IFeatureDataset)
					{
						IFeatureClassContainer FeatClsContainer = (IFeatureClassContainer)DS;
						IEnumFeatureClass EnumFeatCls = FeatClsContainer.Classes;
						EnumFeatCls.Reset();
						IFeatureClass FeatCls = EnumFeatCls.Next();
						while(FeatCls != null)
						{
							//interupt
                            if(CancelRequested)return;

							if(FeatCls is INetworkClass)
							{
								//this stops orphan juctions because they will be brought in as part of each mosaic network in therin
								if(OrphanJunctionExists(FeatCls) == false)
								{
									IDataset DSetFeatCls = FeatCls as IDataset;
									SetStatusBarMsg("Loading feature class " + DSetFeatCls.Name);
									LoadFeatureClass(DSetFeatCls.Name);
								}
							}
							else
							{
								IDataset DSetFeatCls = FeatCls as IDataset;
								SetStatusBarMsg("Loading feature class " + DSetFeatCls.Name);
								LoadFeatureClass(DSetFeatCls.Name);
							}
							FeatCls = EnumFeatCls.Next();
						}
					}
					else if(DS is ITable)
					{
						//interupt
                        if(CancelRequested)return;
						
						SetStatusBarMsg("Loading data table " + DS.Name + " ...");
						LoadDataTable(DS.Name);
					}
                    
					DS = EnumDS.Next();
				}
			}
			catch(System.Exception ex)
			{
                throw new System.ApplicationException (ex.Message);
			}
		}
		
		//**********************************************//
		private void LoadFeatureClass(string FeatClsName)
		{
			try
			{
			//get the output feature class - the empty structure in the new geodatabase (target)
			IFeatureClass OutFeatureClass = GetFeatCls(m_TargetPGDBPath,FeatClsName);
			// A class that is missing from either geodatabase is skipped without an error.
			if(OutFeatureClass == null) return;
			//get the input workspace - the current selected geodatabase (source)
			IFeatureClass InFeatureClass = GetFeatCls(m_SourcePGDBPath,FeatClsName);
			if(InFeatureClass == null)return;
			//load features into the empty structure setup in the new spatial reference
			LoadFeature(InFeatureClass,OutFeatureClass);
			}
			catch(System.Exception ex){throw new System.ApplicationException (ex.Message);}
		}
		//**********************************************//
		private IFeatureDataset GetFeatDS(string stringWorkspace, string FeatDatasetName)
		{
			try
			{
			IFeatureDataset featureDataset = null;
			AccessWorkspaceFactoryClass WSFactory = new AccessWorkspaceFactoryClass();
			IFeatureWorkspace FeatWorkspace = (IFeatureWorkspace) GetWorkspace(stringWorkspace,0);
			featureDataset = FeatWorkspace.OpenFeatureDataset(FeatDatasetName);
			return featureDataset;
			}
			catch (System.Exception ex)
			{throw new System.ApplicationException (ex.Message);}
		}
		//**********************************************//
		//get the feature class as a featureclass object passed into a string - in case its in a dataset it doesn't matter
		private IFeatureClass GetFeatCls(string stringWorkspace, string stringFeatureClass)
		{
			try
			{
			IFeatureClass featureClass = null;
			AccessWorkspaceFactoryClass WSFactory = new AccessWorkspaceFactoryClass();
			IFeatureWorkspace FeatWorkspace = (IFeatureWorkspace) GetWorkspace(stringWorkspace,0);
			featureClass = FeatWorkspace.OpenFeatureClass(stringFeatureClass);
			return featureClass;
			}
			catch (System.Exception ex)
			{throw new System.ApplicationException (ex.Message);}
		}
		//**********************************************//
		//transfer features into the structure setup in the new spatial reference
		private void LoadFeature(IFeatureClass InFeatCls, IFeatureClass OutFeatCls)
		{
			try
			{
				//start editing and enclose the operation
				IWorkspaceEdit WorkspaceEdit = (IWorkspaceEdit)m_TargetWS;
				// Each feature class is loaded in its own edit session and operation on the target
				// workspace, and the session is saved at the end. A cancel leaves the loop for
				// that end too.
				WorkspaceEdit.StartEditing(true);
                WorkspaceEdit.StartEditOperation();
				
				int insertsSinceFlush=0;
				int featuresLoaded=0;
				int featuresSinceStatus = 0;
				//search out all the features in the input
				IFeatureCursor searchFeatureCursor = InFeatCls.Search(null,false);
				//create a feature buffer and feature cursor to use to populate the features to the output
				IFeatureBuffer FeatBuff = null;
				IFeatureCursor FeatCursor = null;
				//set the cursor to hold any data goodies in the input
				FeatCursor = OutFeatCls.Insert(true);
				//from feature class create feature buffer
				FeatBuff = OutFeatCls.CreateFeatureBuffer();
				//start the looping
				IFeature searchFeature = searchFeatureCursor.NextFeature();
				while (searchFeature != null)
				{

                    //interupt
                    if(CancelRequested)break;
                    
					//reproject input geometry
					ReprojectFeatGeom(FeatBuff,searchFeature);
					//copy fields
					CopyFeatureFields(FeatBuff,searchFeature);
					//insert features
					FeatCursor.InsertFeature(FeatBuff);
					//flush memory buffer every 50 inserts
					//clear variable back to zero to restart the counting process
					if(++insertsSinceFlush == 50){FeatCursor.Flush();insertsSinceFlush = 0;}
					
					//update the progress message
					//counter variable
					featuresLoaded++;
					featuresSinceStatus++;
					// The status message is updated every 20 features. FeatureCount is re-queried
					// on each update to get the total.
					if(featuresSinceStatus == 20)
					{
					IDataset OutDS = (IDataset) OutFeatCls;
					SetStatusBarMsg("Loading feature class " + OutDS.Name + " " +  featuresLoaded + " of " + InFeatCls.FeatureCount(null) + " records");
					featuresSinceStatus = 0;
					}
					
					//cycle
					searchFeature = searchFeatureCursor.NextFeature();
				}
				
				//do a last flush to catch any remaining inserts
				FeatCursor.Flush();
				
				//stop editing
                WorkspaceEdit.StopEditOperation();
				WorkspaceEdit.StopEditing(true);
				//clean up any remaining variables
				FeatCursor = null;
				searchFeatureCursor = null;
				FeatBuff = null;
				GC.Collect();
				
			}
			catch(System.Exception ex){throw new System.ApplicationException ("[LoadFeature]" +ex.Message);}
		}

		//**********************************************//
		//reproject the geometry
		private void ReprojectFeatGeom(IFeatureBuffer OutFeatBuff, IFeature InFeat)
		{
			try
			{
                //check if the datum is the same
                if (m_SpatRefUtilities.DatumSame)
                {

                    //get the feature of the input
                    IGeometry Geom = InFeat.Shape;
                    //do a simple projection
                    Geom.Project(m_TargetSpatRef);
                    //put into the output structure the reprojected feature
                    OutFeatBuff.Shape = Geom;
                }
                else
                {
					//use this projection method when a geographic transformation exists
					IGeometry2 InFeature = (IGeometry2) InFeat.Shape;
					// GeoTrans and GeoTransDir are only filled in SetData when DatumSame is false,
					// so this branch depends on that step having run.
					InFeature.ProjectEx(m_TargetSpatRef,m_SpatRefUtilities.GeoTransDir,m_SpatRefUtilities.GeoTrans,false,0,0);
					OutFeatBuff.Shape = (IGeometry)InFeature;
                }
			}
			catch (System.Exception ex)
			{
				IDataset DSetInFeatCls = InFeat.Class as IDataset;

				// Only this exact message is treated as a feature outside the new extent. Any
				// other projection failure is rethrown and stops the whole load. The comparison is
				// on the message text, so a localized or reworded message would not match and the
				// feature would be rethrown.
				if(ex.Message == "The coordinates or measures are out of bounds.")
				{
					m_OutOfBoundError = true;

					// The log file is created lazily, on the first out-of-bounds feature, so no
					// log is written when every feature projects. m_sw stays open for the rest of
					// the run and is closed in ReprojectPGDB.
					if(m_sw == null)
					{
						CreateLogFile();
						LogMsg("Feature Class:" + DSetInFeatCls.Name + " OID:" + InFeat.OID + " Error:" + ex.Message);
					}
					else
					{
						LogMsg("Feature Class:" + DSetInFeatCls.Name + " OID:" + InFeat.OID + " Error:" + ex.Message);
					}

					// The shape is cleared so the shared buffer does not carry the previous
					// feature's geometry. The caller still inserts the row, so the attributes are
					// kept with an empty shape, and the OID is written to the log so the feature
					// can be redone by hand.
					OutFeatBuff.Shape = null;
					return;
				}

				throw new System.ApplicationException ("[ReprojectFeatGeom][" + DSetInFeatCls.Name + InFeat.OID + "]" + ex.Message);
			}
		}

		//**********************************************//
		//copy each field minus geometry in the input feature to the output feature
		private void CopyFeatureFields(IFeatureBuffer featureBuffer, IFeature feature)
		{
			// Get the featureBuffer Fields collection
			try
			{
				IFields FieldsBuff = featureBuffer.Fields;
				IFields InputFields = feature.Fields;

				// Cycle through the featureBuffer fields, setting those it can based on the Feature's internal Fields collection
				for (int index = 0; index <= InputFields.FieldCount - 1; index++)
				{

                    //interupt
                    if(CancelRequested)return;
                    
					// Find a field with the same name in the featureBuffer (Get it's object type)
					IField field = InputFields.get_Field(index);
					// The OID and geometry fields are skipped because the target assigns its own
					// OID and the shape is set by ReprojectFeatGeom. Fields are matched by name,
					// and a name missing from the target is ignored.
					if ((field.Type != esriFieldType.esriFieldTypeGeometry)  
                        && (field.Type != esriFieldType.esriFieldTypeOID)
						&& (field.Editable == true))
					{
						// Find the index to the featureBuffer field that corresponds
						int indexBuffer = FieldsBuff.FindField(field.Name);

						// Check if the same field exists in the target feature's Fields collection                      
						if (indexBuffer != -1)
						{
							featureBuffer.set_Value(indexBuffer, feature.get_Value(index)); // Set the value for the target field 
						}
					}
				}
			}
			catch(System.Exception ex)
			{
				throw new System.ApplicationException ("[CopyFeatureFields]" + ex.Message);
			}
		}
		#region loaddatatable

		//**********************************************//
		private void LoadDataTable(string ObjectName)
		{
			try
			{
				//pass the source workspace into the get in source ITable (input) variable
				ITable InTable = GetDataTable(m_SourcePGDBPath,ObjectName);

                //interupt
                if(CancelRequested)return;
                
				SetStatusBarMsg("Loading data table " + ObjectName + " " + InTable.RowCount(null).ToString() + " records ...");
                //pass the target workspace into the get out target ITable (output) variable
				ITable OutTable = GetDataTable(m_TargetPGDBPath,ObjectName);

                //interupt
                if(CancelRequested)return;
                
				IQueryFilter QueryFilter = new QueryFilterClass();
				// The sub-field list leaves out geometry and OID fields. A new QueryFilter starts
				// with "*", which is the only case GetQueryFilterSubFields expands; any other
				// value gives an empty list.
				QueryFilter.SubFields = GetQueryFilterSubFields(QueryFilter,InTable);
                
				IFields DestFlds = CopyTableFields(OutTable,InTable);
                
                //interupt
                if(CancelRequested)return;
                
                //setup the object loader and load the data
				IObjectLoader ObjectLoader = new ObjectLoader();
                
                //interupt
                if(CancelRequested)return;
                
                IEnumInvalidObject InvalidObjectInfo;
                // Rows that fail to load are returned through InvalidObjectInfo, which is not
                // examined.
                ObjectLoader.LoadObjects(null,InTable,QueryFilter,OutTable,DestFlds,false,0,false,false,10,out InvalidObjectInfo);
                
                //interupt
                if(CancelRequested)return;
			}
			catch (System.Exception ex)
			{
                throw new System.ApplicationException ("[LoadDataTable][" + ObjectName + "]" + ex.Message);
			}
		} 
        #endregion

		//**********************************************//
		//copy the fields from the entered table.  Used for minor feature classes or regular classes with no sister geometry in a featuredataset
		private IFields CopyTableFields(ITable outTable, ITable inTable)
		{
			try
			{
				IFields inFields =inTable.Fields;
				IFields newFields = new Fields();
				IFieldsEdit outFields = (IFieldsEdit) newFields;
				IField field;
				for(int index = 0; index <=  inFields.FieldCount - 1;index++)
				{
					field = inFields.get_Field(index);
					outFields.AddField(field);
				}
				
				return outFields;
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException ("[CopyTableFields]" + ex.Message);
			}
		}
		//**********************************************//
		//get the field names and creat a string with those values, used in the source geometry query filter
		//the names are delimitted by a comma, for instance 'name,type,number'
		private string GetQueryFilterSubFields(IQueryFilter InQueryFilter, ITable InTable)
		{
			try
			{
				string retval = string.Empty;
				if(InQueryFilter.SubFields == "*")
				{
					for(int ii = 0; ii <= InTable.Fields.FieldCount - 1;ii++)
					{
						if(InTable.Fields.get_Field(ii).Type != esriFieldType.esriFieldTypeGeometry 
						&& InTable.Fields.get_Field(ii).Type != esriFieldType.esriFieldTypeOID)
						{
							// Names are joined with commas and no spaces, for example
							// "NAME,TYPE,CODE".
							if(retval == "")
							{
								retval = InTable.Fields.get_Field(ii).Name;
							}
							else
							{
								retval = retval + "," + InTable.Fields.get_Field(ii).Name;
							}
						}
					}
				}
				return retval;
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException ("[GetQueryFilterSubFields]" + ex.Message);
			}
		}
		//**********************************************//
		private ITable GetDataTable(string WSPath,string ObjectName)
		{
			try
			{
			IWorkspace WS = GetWorkspace(WSPath,0);
			IWorkspaceName WName = new WorkspaceNameClass();
			// The table is opened through a name object that carries the workspace's connection
			// properties, not through OpenTable.
			WName.WorkspaceFactoryProgID = "esriDataSourcesGDB.AccessWorkspaceFactory.1";
			WName.ConnectionProperties = WS.ConnectionProperties;
			ITableName TName = new TableNameClass();
			IDatasetName DName = (IDatasetName) TName;
			DName.WorkspaceName = WName;
			DName.Name = ObjectName;
			IName Name = (IName) DName;
			
			ITable newTable = null;
			newTable = (ITable) Name.Open();
			return newTable;
			}
			catch(System.Exception ex){throw new System.ApplicationException ("[GetTable]" + ex.Message);}
		}
        
		//**********************************************//
		public void RemoveGeodatabase(string WorkspacePath)
		{
			try
			{
                        IWorkspace OutWSPace = GetWorkspace(WorkspacePath,0);
                        IDataset OutDS = (IDataset) OutWSPace;
                        if (OutDS.CanDelete())
                        {

                            // The reference is cleared and a collection forced, and the catalog
                            // parent refreshed, before Delete. This is done to let go of handles
                            // on the file first.
                            m_TargetWS = null;
                            System.GC.Collect();
                            m_GxObj.Parent.Refresh();
                            OutDS.Delete();
                        }
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException ("[RemoveGeodatabase]" + ex.Message);
			}
		}
		//**********************************************//
		private IWorkspace MakeNewPGDB(string PGDBPath)
		{
			try
			{
				//this method takes a string and creates a new mdb file, 
				//the string pathfilename is seperated into path and filename

			int LIndex = PGDBPath.LastIndexOf(@"\");
			// The path is split at the last backslash into a folder and a file name for Create. A
			// path with no backslash makes LIndex -1, so Substring throws.
			string PathName = PGDBPath.Substring(0,LIndex );
			string FileName = PGDBPath.Substring(LIndex+1);
			
			PropertySetClass Propset = new PropertySetClass();
			Propset.SetProperty( "Database", PathName + @"\" + FileName);

			AccessWorkspaceFactory AccessWSFact = new AccessWorkspaceFactoryClass();
			IName WorkspaceName = (IName) AccessWSFact.Create(PathName, FileName, Propset, 0);
			IWorkspace Workspace = (IWorkspace) WorkspaceName.Open();
			m_TargetWS = Workspace;
			
			//add the source metadata to it
			CopyGDBMetadata();
			
			return Workspace;
			}
			catch (System.Exception ex)
			{throw new System.Exception ("[MakeNewPGDB]" + ex.Message);}
		}
        
		#region copygeodatabasemetadata

		private void CopyGDBMetadata()
		{
			CacheGDBMeta(m_GxObj);
			//add it to the new geodatabase
			ImportGDBMetadata();
		}

		//**********************************************//
		private void CacheGDBMeta(IGxObject GxObj)
		{
			try
			{
			//have to cast the input object as an IMetadata object so that it can be exported to XML - pass it into GDB variable
			IMetadata GDB = (IMetadata) GxObj;
			//create an exportXML object to export out the metadata
			IMetadataExport ExportXMLObj = new ExportXMLClass();
			//the exported XML file is put beside the source geodatabase and called SourceGDBMetadata.xml
			string ExportName = System.IO.Directory.GetParent(m_SourcePGDBPath) + @"\SourceGDBMetadata.xml";
			//delete the file if it exists in the location it is needed
			if(System.IO.File.Exists(ExportName)){System.IO.File.Delete(ExportName);}
			//export them out to the sourcegdbmetadata.xml file
            ExportXMLObj.Export(GDB,ExportName);
			}
			catch (System.Exception ex)
			{throw new System.ApplicationException (ex.Message);}
		}
		#endregion		

		#region makenewsde - unused
		//not currently used
		private IWorkspace MakeNewSDE(string DBPath)
		{
			int LIndex = DBPath.LastIndexOf(@"\");
			string PathName = DBPath.Substring(0,LIndex );
			string FileName = DBPath.Substring(LIndex+1);
			
			PropertySetClass Propset = new PropertySetClass();
			Propset.SetProperty( "SERVER", "sdeserver.example");
			Propset.SetProperty( "DATABASE", FileName);
			Propset.SetProperty( "USER", "default");
			Propset.SetProperty( "PASSWORD", "<password>");
			Propset.SetProperty( "INSTANCE", 5171);
			Propset.SetProperty( "VERSION", "sde.DEFAULT");
           
			SdeWorkspaceFactory SdeWSFact = new SdeWorkspaceFactoryClass();
			IName WorkspaceName = (IName) SdeWSFact.Create(PathName, FileName, Propset, 0);
			IWorkspace Workspace = (IWorkspace) WorkspaceName.Open();
			return Workspace;
		}
		#endregion 

		//**********************************************//
		private void CopyDomains(IWorkspace SourceWS, IWorkspace TargetWS)
		{
			try
			{
				IWorkspaceDomains2 SourceWSDomains = (IWorkspaceDomains2)SourceWS;
				IWorkspaceDomains2 TargetWSDomains = (IWorkspaceDomains2) TargetWS;
				if(SourceWSDomains.Domains != null)
				{
					IEnumDomain enumDomain = SourceWSDomains.Domains;
					enumDomain.Reset();
					IDomain thisdomain = enumDomain.Next();
					while (thisdomain != null)
					{

                        //interupt
                        if(CancelRequested)return;
                        
						// Domains are cloned before being added so that the target gets its own
						// copies.
						IClone cloneDomain = (IClone)thisdomain as IClone;
						TargetWSDomains.AddDomain((IDomain)cloneDomain.Clone());
						thisdomain = enumDomain.Next();
					}
				}
			}
			catch (System.Exception ex)
			{throw new System.Exception ("[CopyDomains]" + ex.Message);}
		}
        #region notusedbyset
		//**********************************************//
		private void SetSpatialDomainToSR()
		{
			try
			{
			double xorigin = 0;
			double yorigin = 0;
			double xyunits = 0;
            
			m_TargetSpatRef.SetFalseOriginAndUnits(m_SpatRefUtilities.XMin,m_SpatRefUtilities.YMin,m_SpatRefUtilities.Precision);
			m_TargetSpatRef.GetFalseOriginAndUnits(ref xorigin,ref yorigin,ref xyunits);

			double xmin = 0;
			double ymin = 0;
			double xmax = 0;
			double ymax = 0;
            //the domain was just re-set for the new spatialref
			m_TargetSpatRef.GetDomain(out xmin, out xmax, out  ymin, out ymax);
			}
            catch (System.Exception ex)
            {
                throw new System.Exception (ex.Message); 
            }
		}
        #endregion
		//**********************************************//
		private void AddFeatClsToNetworkLoader(IGeometricNetwork GeoNetwork,INetworkLoader2 NetLoader, esriFeatureType FeatureType)
		{
			try
			{
				IEnumFeatureClass EnumFeatCls = GeoNetwork.get_ClassesByType(FeatureType);

				EnumFeatCls.Reset();
				IFeatureClass FeatCls = EnumFeatCls.Next();
				bool safeToContinue = false;
				
				while(FeatCls != null)
				{
					safeToContinue = false;
					//interupt
                    if(CancelRequested)return;

					IDataset DSetFeatCls = FeatCls as IDataset;

					if(FeatureType == esriFeatureType.esriFTSimpleJunction)
					{
						// The orphan junction class is excluded from the simple junctions added to
						// the loader.
						IDataset DSetOrphan = GeoNetwork.OrphanJunctionFeatureClass as IDataset;
						if(DSetFeatCls.Name != DSetOrphan.Name){safeToContinue = true;}
					}
					else
					{
						safeToContinue = true;
					}

					if(safeToContinue == true){NetLoader.AddFeatureClass(DSetFeatCls.Name,FeatureType,null,false);}
					FeatCls = EnumFeatCls.Next();
				}
			}
			catch (System.Exception ex)
			{throw new System.ApplicationException ("[AddFeatClsToNetworkLoader]" + ex.Message);}
		}
		//**********************************************//
		private void MakeNetworkLoader(IDataset InDS, IFeatureDataset OutFeatDS)
		{
			try
			{
				IGeometricNetwork GeoNetwork = InDS as IGeometricNetwork;
				INetworkLoader2 NetLoader = new NetworkLoaderClass();
				IDatasetName OutDSName = (IDatasetName) OutFeatDS.FullName;
				
				NetLoader.FeatureDatasetName = OutDSName;
				NetLoader.NetworkName = InDS.Name;
				NetLoader.NetworkType = GeoNetwork.NetworkType;

				// The snap tolerance is fixed at 1, in the units of the target dataset.
				NetLoader.SnapTolerance = 1;
				//load source network into a geo network for reproject
                //interupt
                if(CancelRequested)return;
				AddFeatClsToNetworkLoader(GeoNetwork,NetLoader,esriFeatureType.esriFTComplexEdge);
                //interupt
                if(CancelRequested)return;
				AddFeatClsToNetworkLoader(GeoNetwork,NetLoader,esriFeatureType.esriFTSimpleJunction);
                //interupt
                if(CancelRequested)return;
				AddFeatClsToNetworkLoader(GeoNetwork,NetLoader,esriFeatureType.esriFTSimpleEdge);
                //interupt
                if(CancelRequested)return;
				NetLoader.LoadNetwork();
			}
			catch (System.Exception ex)
			{
				throw new System.Exception ("[CopyGeometricNetwork]" + ex.Message);
			}
		}
		//**********************************************//
		private void CopyFeatClsStructure(IFeatureClass FeatCls,IFeatureDataset OutFeatDS,bool DropGeoNet)
		{
			try
			{
				UID ExtCLSID,CLSID;
				//really in this scenario the choice to drop is null, because geometric networks, dimensions, and relationshipclasses cannot exisit outside of datasets anyway
                if(DropGeoNet)
				{
					CLSID = null;
					ExtCLSID = null;
				}
				else
				{
					ExtCLSID = FeatCls.EXTCLSID;
					CLSID = FeatCls.CLSID;

				}
                //interupt
                if(CancelRequested)return;
                
				IDataset DSetFeatCls = FeatCls as IDataset;
				IFeatureClass NewFeatCls = OutFeatDS.CreateFeatureClass(DSetFeatCls.Name,FeatCls.Fields,CLSID,ExtCLSID,
					esriFeatureType.esriFTSimple,FeatCls.ShapeFieldName,"");
				//alias names are not set by createfeatclass, so set manually here
				IClassSchemaEdit classschema = NewFeatCls as IClassSchemaEdit;
                
				// CreateFeatureClass does not carry the alias over, so it is set here after
				// creation.
				classschema.AlterAliasName(FeatCls.AliasName);
                
				CopyMetadata(FeatCls as IDataset,NewFeatCls as IDataset);
			}
			catch (System.Exception ex)
			{
                string HoldMsg = string.Empty;
                HoldMsg = "ArcGIS 9.2 geodatabases can only create/contain high precision feature classes. Older versions of ArcGIS did not always create high precision data. Users therefore need to migrate 9.1 and earlier datasets to a high precision geodatabase. There is a two step process to achieve an upgraded personal geodatabase: "
                    + "\n\n" + "1. In ArcCatalog, right click the personal geodatabase, and go to Properties…" 
                    + "\n" + "Click Upgrade Personal Geodatabase button, then Click OK button to dismiss the dialog. " 
                    + "\n\n" + "2. In ArcMap, go to ArcToolbox>Data Management Tools>Database>UpgradeSpatial Reference.  Do this step to each dataset or to each stand alone feature class." 
                    + "\n\n" + "Related articles can also be found at ArcGIS9.2 Desktop Help>Geodatabase and ArcSDE>Building a geodatabase>Creating a geodatabase>Geodatabase migration>Migrating to high precision.";
                
                // Matching on the exact message text turns a precision-model mismatch into upgrade
                // instructions. Any other error passes through with its message unchanged.
                if(ex.Message == "The spatial reference precision models do not match.")
                {
                    throw new System.Exception (HoldMsg);
                }
                else
                {
                    throw new System.Exception(ex.Message); 
                }
			}
		}
		//**********************************************//
		private void CopyNetwork(IWorkspace InWS,IFeatureWorkspace OutFeatWS)
		{
			try
			{
				IEnumDataset EnumDS = InWS.get_Datasets(esriDatasetType.esriDTAny);
				EnumDS.Reset();
				IDataset DS = EnumDS.Next();
				while(DS != null)
				{

                    //interupt
                    if(CancelRequested)return;
                    
					//datasets are the only place networks can exist
					if(DS is IFeatureDataset)
					{
						IEnumDataset EnumDS2 = DS.Subsets;
						EnumDS2.Reset();
						IDataset DS2  = EnumDS2.Next();
						while (DS2 != null)
						{

                            //interupt
                            if(CancelRequested)return;
                            
							// This only records that a network exists. It stops scanning the
							// current dataset at the first network it finds.
							if(DS2 is IGeometricNetwork){m_NetworkDetected = true;break;}
							DS2 = EnumDS2.Next();
						}
					}
					DS = EnumDS.Next();
				}
			}
			catch (System.Exception ex)
			{throw new System.Exception ("[CopyNetwork]" + ex.Message);}
		}
		
		
		//**********************************************//
		private void CopyMetadata(IDataset SourceDS, IDataset TargetDS)
		{
			try
			{
				if((SourceDS as IMetadata) != null && (TargetDS as IMetadata) != null)
				{
					IMetadata SourceMD = SourceDS as IMetadata;
					IMetadata TargetMD = TargetDS as IMetadata;

					IXmlPropertySet2 SourceProps = SourceMD.Metadata as IXmlPropertySet2;
					IXmlPropertySet2 TargetProps;
					
					// The source metadata XML replaces the target's whole document, and then
					// synchronization updates the parts that came from the data.
					string newsourceprops = SourceProps.GetXml("/metadata");
					TargetProps = TargetMD.Metadata as IXmlPropertySet2;
					
					TargetProps.SetXml(newsourceprops);
                    
					// Setting Sync to TRUE, followed by Synchronize, refreshes properties such as
					// the spatial reference and extent from the new dataset.
					TargetProps.SetAttribute("/*","Sync","TRUE",esriXmlSetPropertyAction.esriXSPAAddOrReplace);
					IPropertySet PropSet = TargetProps as IPropertySet;

					TargetMD.Metadata = PropSet;

					TargetMD.Synchronize(esriMetadataSyncAction.esriMSAAlways,0);
				}
			}
			catch (System.Exception ex)
			{
				throw new System.Exception ("[CopyNetwork]" + ex.Message);
			}
		}
		
		//**********************************************//
		private void CopyFeatureDatasetStructure(IFeatureWorkspace OutFeatWS,IFeatureDataset InFeatDS,bool DropGeoNet)
		{
			try
			{
				IFeatureWorkspace InFeatWS = (IFeatureWorkspace) InFeatDS.Workspace;
				IFeatureDataset FeatDSNew = null;
				// The dataset is created with the target spatial reference, and the feature
				// classes created inside it take on that reference.
				FeatDSNew = OutFeatWS.CreateFeatureDataset(InFeatDS.Name,m_TargetSpatRef);
				CopyMetadata(InFeatDS,FeatDSNew);
				
				IEnumDataset EnumDS = InFeatDS.Subsets;
				EnumDS.Reset();
				//get dataset, check if network
				//yes, skip; for each feature class create the structure
				for( IDataset DS = EnumDS.Next(); DS != null; DS = EnumDS.Next())
				{
				
					if (CancelRequested) return;
					
					// Geometric networks are skipped here, so they are never rebuilt in the
					// target. Network member classes are created as plain simple feature classes.
					if(DS is IGeometricNetwork )
					{
						//networks are not copied
					}
					else if (DS is IFeatureClass)
					{
						bool safeToContinue = false;

						IFeatureClass InFeatCls = (IFeatureClass) DS;
						SetStatusBarMsg("Creating feature class " + DS.Name + " structure ...");
						
						if(DS is INetworkClass)
						{
							INetworkClass NetCls = DS as INetworkClass;
							IFeatureClass OrphanCls = (IFeatureClass) NetCls.GeometricNetwork.OrphanJunctionFeatureClass;

							IDataset DSOrp = OrphanCls as IDataset;
							IDataset DSInFeatCls = InFeatCls as IDataset;
							
							// The orphan junction class is excluded by name. It is not created as
							// a plain class.
							if(DSOrp.Name != DSInFeatCls.Name)
							{safeToContinue = true;}
						}
						else
						{
							safeToContinue = true;
						}
						
						if(safeToContinue == true)
						{
							CopyFeatClsStructure(InFeatCls,FeatDSNew,DropGeoNet);
							// Subtypes are copied after the class is created, and domains are
							// looked up by name in the target. This relies on CopyDomains having
							// already run in CopyWorkspaceStructure.
							CopySubtypes(InFeatWS.OpenFeatureClass(DS.Name),OutFeatWS.OpenFeatureClass(DS.Name));
						}
					}
				}
			}
			catch (System.Exception ex)
			{throw new System.Exception (ex.Message);}
		}
		//**********************************************//
		private void CopyTopLevelRelClass(IWorkspace InWS, IFeatureWorkspace OutFeatWS)
		{
			try
			{
				//get a worksapce, enumerate all of the datasets
				IEnumDataset EnumDS = InWS.get_Datasets(esriDatasetType.esriDTRelationshipClass);
				EnumDS.Reset();
				
				//cast these two commonly used variables
				IDataset DSRelCls = EnumDS.Next();
				IRelationshipClass RelCls = null;
				IRelationshipClass NewRelCls = null;
				
				while(DSRelCls != null)
				{
					//interupt
                    if(CancelRequested)return;
                    
					RelCls = (IRelationshipClass) DSRelCls;
					IDataset OriginDS = (IDataset) RelCls.OriginClass;
					IDataset DestDS = (IDataset) RelCls.DestinationClass;
					
					SetStatusBarMsg("Creating relationship class " + DSRelCls.Name + " ...");
					//create the top level relate class
					//interupt
                    if(CancelRequested)return;
                    
					// Origin and destination are reopened by name in the target, so both classes
					// must already exist there. This is why CopyRelClass runs after all tables and
					// classes are created.
					NewRelCls = OutFeatWS.CreateRelationshipClass( DSRelCls.Name,
						(IObjectClass) GetClass(OriginDS,OutFeatWS),(IObjectClass) GetClass(DestDS,OutFeatWS),
						RelCls.ForwardPathLabel, RelCls.BackwardPathLabel, RelCls.Cardinality,
						RelCls.Notification, RelCls.IsComposite, RelCls.IsAttributed,
						GetRelClsFields(RelCls), RelCls.OriginPrimaryKey, RelCls.DestinationPrimaryKey,
						RelCls.OriginForeignKey, RelCls.DestinationForeignKey);
                    //interupt
                    if(CancelRequested)return;
                    
					CopyMetadata((DSRelCls as IDataset),(NewRelCls as IDataset));
					DSRelCls = EnumDS.Next(); 

				}

				return;
			}
			catch (System.Exception ex)
			{throw new System.Exception ("[CopyTopLevelRelClass]" + ex.Message);}
		}
		//**********************************************//
		private void CopyLowLevelRelClass(IWorkspace InWS, IFeatureWorkspace OutFeatWS)
		{
			try
			{
				//enumerate through the top level datasets and look for featuredataset objets
				IEnumDataset EnumDS = InWS.get_Datasets(esriDatasetType.esriDTFeatureDataset);
				EnumDS.Reset();
				IFeatureDataset FeatDS = (IFeatureDataset) EnumDS.Next();
				IRelationshipClass RelCls = null;
				while(FeatDS != null)
				{
					//interupt
                    if(CancelRequested)return;
					
                    //cast featdset to get the relationship class container object - this stores the featuredataset rel classes
					IRelationshipClassContainer RelClsContainer = FeatDS as IRelationshipClassContainer;
					//open the featureworkspace - target input, casting it as a relspaceclass cont object
					IRelationshipClassContainer NewRelClassContainer = OutFeatWS.OpenFeatureDataset(FeatDS.Name) as IRelationshipClassContainer;
					//get the relationship class enumerator of that featuredataset from the input
					IEnumRelationshipClass InEnumRelClass = RelClsContainer.RelationshipClasses;
					InEnumRelClass.Reset();
					//pull in the relclass
					IRelationshipClass RelClass = InEnumRelClass.Next();
					while(RelClass != null)
					{
						//interupt
                        if(CancelRequested)return;
                        
						IDataset DSRel = (IDataset) RelClass;
						//cast objecte for origin - required in setup of the relate class
						IDataset OriginDS = (IDataset) RelClass.OriginClass;
						IDataset DestDS = (IDataset) RelClass.DestinationClass;

                        //interupt
                        if(CancelRequested)return;
                        
						SetStatusBarMsg("Creating relationship class " + DSRel.Name + " ...");
						//create the relate class
						RelCls = NewRelClassContainer.CreateRelationshipClass( DSRel.Name,
							(IObjectClass) GetClass(OriginDS,OutFeatWS),(IObjectClass) GetClass(DestDS,OutFeatWS),
							RelClass.ForwardPathLabel, RelClass.BackwardPathLabel, RelClass.Cardinality,
							RelClass.Notification, RelClass.IsComposite, RelClass.IsAttributed,
							GetRelClsFields(RelClass), RelClass.OriginPrimaryKey, RelClass.DestinationPrimaryKey,
							RelClass.OriginForeignKey, RelClass.DestinationForeignKey);
						//copy the metadata object that resides for each IDataset into new copy object
                        //interupt
                        if(CancelRequested)return;
                        
						CopyMetadata((DSRel as IDataset),(RelCls as IDataset));
						RelClass = InEnumRelClass.Next();
					}
					FeatDS = (IFeatureDataset) EnumDS.Next();
				}
			}
			catch (System.Exception ex)
			{throw new System.Exception ("[CopyLowLevelRelClass]" + ex.Message);}
		}
		//**********************************************//
		private void CopyRelClass(IWorkspace InWS, IFeatureWorkspace OutFeatWS)
		{
				//interupt
                if(CancelRequested)return;
				CopyTopLevelRelClass(InWS,OutFeatWS);//copy top level relclasses
				
				// Top-level relationship classes are created first, then those that live inside
				// feature datasets.
				CopyLowLevelRelClass(InWS,OutFeatWS);//copy featuredataset relclasses
		}
		//**********************************************//

		private IClass GetClass(IDataset DS, IFeatureWorkspace OutFWS)
		{
			try
			{
				//pass in an IDataset object to test if it is a featureclass or not
				IClass RetVal = null;
				
				if(DS is IFeatureClass)
				{
					RetVal= OutFWS.OpenFeatureClass(DS.Name);
				}
				else
				{
					RetVal= OutFWS.OpenTable(DS.Name);
				}
				//return the appropriate object to the calling function
				return RetVal;
			}
			catch (System.Exception ex)
			{throw new System.Exception ("[GetClass]" + ex.Message);}
		}
		//**********************************************//
		private IFields GetRelClsFields(IRelationshipClass RelCls)
		{
			try
			{
				// Null fields are passed for non-attributed relationship classes. For attributed
				// ones, the relationship class's own fields are reused.
				IFields RetFields = null;
				if(RelCls.IsAttributed == true)
				{
					IClass ObjClass = (IClass) RelCls;
					RetFields = ObjClass.Fields;
				}
				return RetFields;
			}
			catch (System.Exception ex)
			{throw new System.Exception ("[GetRelClsFields]" + ex.Message);}
		}
		#region ESRISAMPLESUPDATED

		private void CopySubtypes(IFeatureClass InFeatCls, IFeatureClass OutFeatCls)
		{
			try
			{
			ISubtypes InSubtypes = (ISubtypes) InFeatCls;
			ISubtypes OutSubtypes = (ISubtypes) OutFeatCls;

			//interupt
            if(CancelRequested)return;

			// check if the feature class contains subtypes
			if (InSubtypes.HasSubtype == false) return;
            
			// convert the feature class to a dataset
			IDataset DS = (IDataset)OutFeatCls;
			// get the workspace domains
			IWorkspaceDomains WSDomains = (IWorkspaceDomains) DS.Workspace;
			// declare domain variables
			IDomain pSourceDomain = null;
			IDomain pOutDomain = null;
			// get and set the subtype field 
			OutSubtypes.SubtypeFieldName = InSubtypes.SubtypeFieldName;
			IFields SourceFields = InFeatCls.Fields;
			// get the subtypes and loop through them
			int subCode = 0; 
			string subName = string.Empty;
			IEnumSubtype EnumSubtype = InSubtypes.Subtypes;
			EnumSubtype.Reset();
			subName = EnumSubtype.Next (out subCode);
			// add the subtype
			while ((subName != null) && (subName != string.Empty))
			{

                //interupt
                if(CancelRequested)return;
                
				OutSubtypes.AddSubtype (subCode, subName);
				
				// get the default values and domains
				string fieldName = string.Empty;
				for (int fieldIndex = 0; fieldIndex <= SourceFields.FieldCount - 1; fieldIndex++)
				{
				
					if (CancelRequested) return;
				
					fieldName = SourceFields.get_Field(fieldIndex).Name;

					object defValue = InSubtypes.get_DefaultValue (subCode, fieldName);
					// copy the default value
					if ((SourceFields.get_Field(fieldIndex).Type !=  esriFieldType.esriFieldTypeGeometry) 
						&& (SourceFields.get_Field(fieldIndex).Type !=  esriFieldType.esriFieldTypeOID)
						&& (SourceFields.get_Field(fieldIndex).Editable == true)
						&& (defValue != System.DBNull.Value))
					{
						OutSubtypes.set_DefaultValue(subCode, fieldName, defValue);
					}
					// get the source domain
					pSourceDomain = InSubtypes.get_Domain (subCode, fieldName);
					if (pSourceDomain != null)
					{
						// get the destination domain
						pOutDomain = WSDomains.get_DomainByName (pSourceDomain.Name);
						// set the domain
						if (pOutDomain != null && fieldName != "ENABLED")
						{
							OutSubtypes.set_Domain (subCode, fieldName, pOutDomain);
						}
					}
				}
				subName = EnumSubtype.Next (out subCode);
			}
			// set the default subtype
			OutSubtypes.DefaultSubtypeCode = InSubtypes.DefaultSubtypeCode;
			return;
			}
		catch (System.Exception ex)
		{throw new System.Exception ("[CopySubtypes]" + ex.Message);}
		}
		#endregion
		
		//**********************************************//
		private void AssignSRToStandaloneFeatCls(IFields FeatClsFields, ISpatialReference TargetSpatRef)
		{
		try
		{
			for(int i = 0; i < FeatClsFields.FieldCount; i++)
			{
				//interupt
                if(CancelRequested)return;
                
				IField FeatField = FeatClsFields.get_Field(i);
				if(FeatField.Type == esriFieldType.esriFieldTypeGeometry)
				{
					IGeometryDef GeoDef = FeatField.GeometryDef;
					IGeometryDefEdit GeoDefEdit = (IGeometryDefEdit) GeoDef;
					GeoDefEdit.SpatialReference = TargetSpatRef;
				}
			}
		}
		catch (System.Exception ex)
		{throw new System.ApplicationException ("[AssignSRToStandaloneFeatCls]" + ex.Message);}
		}
		//**********************************************//
		private void CopyTableStructure(IDataset Dataset,IFeatureWorkspace FeatWS)
		{
			try
			{
				ITable InTable = (ITable) Dataset;
				//interupt
                if(CancelRequested)return;
				
				// Tables keep the source CLSID and EXTCLSID, which is unlike stand-alone feature
				// classes, where null is passed.
				ITable NewTable = FeatWS.CreateTable(Dataset.Name, InTable.Fields, InTable.CLSID, InTable.EXTCLSID, "");
				CopyMetadata(Dataset,NewTable as IDataset);
			}
			catch (System.Exception ex)
			{throw new System.ApplicationException ("[CopyTableStructure]" + ex.Message);}
		}
		//**********************************************//
		private void CopyStandAloneFeatClsStructure(IDataset Dataset, IFeatureWorkspace FeatWS)
		{
			try
			{
				//cast the dataset as a featureclass
				IFeatureClass InFeatCls = (IFeatureClass) Dataset;
				//loop through each field and set the spatref object to the new output
				AssignSRToStandaloneFeatCls(InFeatCls.Fields,m_TargetSpatRef);
				//now create the outoput featurclass
				//interupt
                if(CancelRequested)return;
				IFeatureClass OutFeatCls = FeatWS.CreateFeatureClass( Dataset.Name, InFeatCls.Fields, null, null,
					esriFeatureType.esriFTSimple, InFeatCls.ShapeFieldName, "" );
				CopyMetadata(Dataset ,OutFeatCls as IDataset);
			}
			catch (System.Exception ex)
			{throw new System.ApplicationException (ex.Message);}
		}
		//**********************************************//
		private void AddClassToTopology(IWorkspace InWS, IFeatureWorkspace OutFeatWS, ITopology InTopo, ITopology OutTopo)
		{
			//transfer featureclass entries in a topology
			try
			{
				//using intopo as a properties class due to call
					ITopologyProperties TopoProp = InTopo as ITopologyProperties;
					//using the called properties , get the enum of the feature classes
					IEnumFeatureClass TopoFeatClasses = TopoProp.Classes;
					//restart the counter
					TopoFeatClasses.Reset();
					//will be used in the upcoming while loop
					IFeatureClass InFeatClass = TopoFeatClasses.Next();
					IFeatureClass NewFeatClass = null;
					//casted dset for grabbing name
					IDataset DSetInFeatCls = null;
					//loop through each in the input topology
					while (InFeatClass != null)
					{
						//check if the featclss is a topologyclass, if it is, then we want to add it to the output
						if(InFeatClass is ITopologyClass)
						{
							//cast it as a topologyclass
							ITopologyClass TopoClass = InFeatClass as ITopologyClass;
							//then check each topoclass to be sure its 'in the topology'
							if(TopoClass.IsInTopology)
							{
								//dset for grabbing name
								DSetInFeatCls = InFeatClass as IDataset;
								//pull in the right output featclass from the new outfeatclass
								NewFeatClass = OutFeatWS.OpenFeatureClass(DSetInFeatCls.Name);
								//like input feat class, check for null
								if (NewFeatClass != null)
								{
									//actually add the class after setting weight, xyrank, and zrank
									OutTopo.AddClass(NewFeatClass,TopoClass.Weight,TopoClass.XYRank,TopoClass.ZRank,false);
								}
							}
							
							
						}
						//get the next featclass
						InFeatClass = TopoFeatClasses.Next();
					}
			}
    
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}
		//**********************************************//
		private void AddRuleToTopology(IWorkspace InWS, IFeatureWorkspace OutFeatWS, ITopology InTopo, ITopology OutTopo)
		{
			//transfer the rules of a topology
			try
			{
				//this is to cast the input topology container as something we can request rules from
				ITopologyRuleContainer InTopoRuleCon = InTopo as ITopologyRuleContainer;
				ITopologyRuleContainer OutTopoRuleCon = OutTopo as ITopologyRuleContainer;
				//setup enum
				IEnumRule EnumRule = InTopoRuleCon.Rules;
				EnumRule.Reset();
				//setup variables for use in while statement
				IRule RuleIn = null;
				ITopologyRule TopoRuleIn = null;
				ITopologyRule TopoRuleOut = null;
				//start while
				RuleIn = EnumRule.Next();
				while (RuleIn != null)
				{

                    //interupt
                    if(CancelRequested)return;
                    
					//cast the input rule
					TopoRuleIn = RuleIn as ITopologyRule;
					//set up a new topology rule - this will be added to the output
					TopoRuleOut = new TopologyRuleClass();
					//setup all the variables from the input rule onto the output rule
					TopoRuleOut.AllDestinationSubtypes = TopoRuleIn.AllDestinationSubtypes;
					TopoRuleOut.AllOriginSubtypes = TopoRuleIn.AllOriginSubtypes;
					TopoRuleOut.DestinationSubtype = TopoRuleIn.DestinationSubtype;
					TopoRuleOut.Name = TopoRuleIn.Name;
					TopoRuleOut.OriginSubtype = TopoRuleIn.OriginSubtype;
					TopoRuleOut.TopologyRuleType = TopoRuleIn.TopologyRuleType;
					TopoRuleOut.TriggerErrorEvents = TopoRuleIn.TriggerErrorEvents;
					
					//cast the input container as a workspace object so that we can call the class by id method
					IFeatureWorkspaceManage2 InFeatWSManage = InWS as IFeatureWorkspaceManage2;
					
					//setup rule variables for the origin
					string name = InFeatWSManage.GetObjectClassNameByID(TopoRuleIn.OriginClassID);
					IFeatureClass tmpFeatClass = OutFeatWS.OpenFeatureClass(name);
					//set the new origin to the output rule
					TopoRuleOut.OriginClassID = tmpFeatClass.ObjectClassID;
					
					//setup rule variables, same as above, for the destination featclass
 					name = InFeatWSManage.GetObjectClassNameByID(TopoRuleIn.DestinationClassID);
					tmpFeatClass = OutFeatWS.OpenFeatureClass(name);
					//set the input rule destination to the output rule
					TopoRuleOut.DestinationClassID = tmpFeatClass.ObjectClassID;
					
					//now that all the variables are good, test the rule to see if it is addable to the container
					if (OutTopoRuleCon.get_CanAddRule(TopoRuleOut))
					{
						//add the rule to the output container
						OutTopoRuleCon.AddRule(TopoRuleOut);
					}
					//check for more input rules in the while statement
					RuleIn = EnumRule.Next();
				} 

			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}
		//**********************************************//
		private void CopyTopology(IWorkspace InWS, IFeatureWorkspace OutFeatWS)
		{
			try
			{
				//create an enumeration off the input workspace only using the featuredataset sets
				IEnumDataset EnumDS = InWS.get_Datasets(esriDatasetType.esriDTFeatureDataset);
				IDataset InFeatDS = null;
				IDataset OutFeatDS = null;
				EnumDS.Reset();
				InFeatDS = EnumDS.Next();
				//create some IdataRelated objects
				ITopologyContainer2 ContainerIn = null;
				ITopologyContainer2 ContainerOut = null;
				//these are used to cast to below iteration through topologies in a dataset
				ITopology TopoIn = null;
				ITopology TopoOut = null;
				//loop through the input topology datasets, deal with null
				while (InFeatDS != null)
				{

                    //interupt
                    if(CancelRequested)return;
                    
					//casted that object above to topologycontainer2
					ContainerIn = InFeatDS as ITopologyContainer2;
					//if the container isnt null, and there are topologies in the dataset, do the following
					if(ContainerIn != null && ContainerIn.TopologyCount != 0)
					{
					
						
						OutFeatDS = OutFeatWS.OpenFeatureDataset(InFeatDS.Name);
						ContainerOut = OutFeatDS as ITopologyContainer2;
						//allow 'ii' to loop through every topology in the dataset - ttypical counter
						for (int ii = 0;ii <= ContainerIn.TopologyCount - 1; ii++)
						{
							//setup input topology variable
							TopoIn = ContainerIn.get_Topology(ii);
							//dataset ease
							IDataset DSet = TopoIn as IDataset;
							//create a topology in the output featuredataset container
							
							TopoOut = ContainerOut.CreateTopology(DSet.Name,TopoIn.ClusterTolerance,TopoIn.MaximumGeneratedErrorCount,"");
							SetStatusBarMsg("Creating topology " + DSet.Name + "...");
							
							//this puts the featureclasses that exisit in the input toplology into the output topology
							AddClassToTopology(InWS,OutFeatWS,TopoIn,TopoOut);
							//this puts the topology rules into the output topology
							AddRuleToTopology(InWS,OutFeatWS,TopoIn,TopoOut);
						}
					}
					//grab another iDataset for looping
					InFeatDS = EnumDS.Next();
				}
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}

		//**********************************************//
		//used to create an structure that is empty so that we can call layer load features into that structure
		private void CopyWorkspaceStructure(string SourcePGDB, string TargetPGDB, bool DropNetwork)
		{
			try
			{
				//make the empty PGDB - passed in in spatial ref
				IWorkspace OutWS = MakeNewPGDB(TargetPGDB);
				//if this is null, exit
				if(OutWS == null){return;}
				IFeatureWorkspace OutFeatWS = OutWS as IFeatureWorkspace;
				//setup a workspace factory object for metabase 0
				IWorkspaceFactory WSFactory = new AccessWorkspaceFactoryClass();

				//interupt
                if(CancelRequested)return;
                //open that workspace from the source directory, sourcepgdb
				IWorkspace InWS = WSFactory.OpenFromFile(SourcePGDB,0);
				//copy the domains from the source to the target
				SetStatusBarMsg("Copying domains ...");
                //pass the workspace and the targetworkspace object as these are required on domain copy
				CopyDomains(InWS,OutWS);
				//interupt
                if(CancelRequested)return;
                
				//enumerate all of the workspace datasets for use in dataset copy from GDB to GDB
				IEnumDataset EnumDS = InWS.get_Datasets(esriDatasetType.esriDTAny);
				//standard reset procedure
				EnumDS.Reset();
				IDataset DS = EnumDS.Next();
				//above DS is a catchall for datasets in the workspace - if any of these types are found - do it.
				while(DS != null)
				{

                    //interupt
                    if(CancelRequested)return;
                    
					//feature class query, make sure it isnt null
					if(DS is IFeatureClass)
					{
						SetStatusBarMsg("Creating stand alone feature class " + DS.Name + " structure ...");
						//pass in the dataset as idataset so that we can cast as appropriate objects, pass in the outgdb too
						CopyStandAloneFeatClsStructure(DS,OutFeatWS);
					}
					else if (DS is ITable)
					{
						SetStatusBarMsg("Creating table " + DS.Name + " structure ...");
						CopyTableStructure(DS,OutFeatWS);
					}

					else if (DS is IFeatureDataset)
					{
						SetStatusBarMsg("Creating feature dataset " + DS.Name + " structure ...");
						CopyFeatureDatasetStructure(OutFeatWS, DS as IFeatureDataset,DropNetwork);
					}
					DS = EnumDS.Next();
				}
				SetStatusBarMsg("Creating relationship classes ...");
				CopyRelClass(InWS, OutFeatWS);
			}

			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}
		#region systemmdw

		//**********************************************//
		private void CheckSystemMdwFile(out string SystemMdwPath, out bool SystemMdwFound)
		{
			try
			{
			//used for compacting the geodatabase
			//basically a required admin lib file for database compaction, tells it what the system operator is
			string AppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			string SystemDisk = System.IO.Directory.GetDirectoryRoot(System.Environment.SystemDirectory + @"\");
			string SystemDir = string.Empty;//must point to system.mdw - find location
			bool FoundSystemMdw = true;
			
			// Jet needs a workgroup file. The per-user Access copy is tried first, then the common
			// system copy, and finally one shipped beside this assembly is copied into the
			// per-user folder. In that last case SystemMdwFound is false so DropDeltaTable deletes
			// the copy afterwards.
			if(System.IO.File.Exists(AppData + @"\Microsoft\Access\System.mdw"))
			{
				SystemDir = AppData + @"\Microsoft\Access\System.mdw";
			}
			else if (System.IO.File.Exists(SystemDisk + @"Program Files\Common Files\System\System.mdw"))
			{SystemDir = SystemDisk + @"Program Files\Common Files\System\System.mdw";}
			else
			{
				FoundSystemMdw = false;
				string ExecutingFile = GetType().Assembly.Location;
				string SourceFile = System.IO.Directory.GetParent(ExecutingFile) + @"\System.mdw";
				System.IO.Directory.CreateDirectory(AppData + @"\Microsoft\Access");
				System.IO.File.Copy(SourceFile,AppData + @"\Microsoft\Access\System.mdw");
				SystemDir = AppData + @"\Microsoft\Access\System.mdw";
			}
			SystemMdwPath = SystemDir;
			SystemMdwFound = FoundSystemMdw;
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}
		//***********************************************//
		private void GrantPublicToMSysObjects(string StrConn)
		{
			try
			{
				//a required step for compaction - grants select on the system objects table
				System.Data.OleDb.OleDbConnection MyOleDbConnection = new System.Data.OleDb.OleDbConnection();
				MyOleDbConnection.ConnectionString = StrConn;
				System.Data.OleDb.OleDbCommand myOleDbCommand = new System.Data.OleDb.OleDbCommand();
				myOleDbCommand.Connection = MyOleDbConnection;
				myOleDbCommand.CommandType = System.Data.CommandType.Text;
				myOleDbCommand.CommandText = @"GRANT SELECT ON TABLE MSysObjects TO PUBLIC";
				MyOleDbConnection.Open();
				try{myOleDbCommand.ExecuteNonQuery();}
				finally{MyOleDbConnection.Close();}
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}
		//***********************************************//
		private System.Data.DataSet GetDELTADataset(System.Data.OleDb.OleDbConnection OleDbConn)
		{
			try
			{
				System.Data.DataSet RetVal = null;
				//open up an ole db connection, send it a string
				System.Data.OleDb.OleDbCommand OleDbCommandObj = new System.Data.OleDb.OleDbCommand();
				OleDbCommandObj.Connection = OleDbConn;
				// Only objects whose names start with DELTA_ are picked up and dropped. Under the
				// OLE DB provider the underscore is a wildcard, so it is bracketed to match itself.
				OleDbCommandObj.CommandText = "SELECT Name FROM  MSysObjects WHERE Name like 'DELTA[_]%' ";
				//create a fill deltadataset object - fill it with stuff that is the msysobjects table
				System.Data.DataSet DeltaDataset = new System.Data.DataSet("DELTA");
				System.Data.OleDb.OleDbDataAdapter OleDbDataAdapterObj = new System.Data.OleDb.OleDbDataAdapter(OleDbCommandObj);
				//name the object in the dataset 
				OleDbDataAdapterObj.Fill(DeltaDataset, "DeltaTableNames");
				RetVal = DeltaDataset;
				return RetVal;
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}
		#endregion systemmdw
		//***********************************************//
		private void DropDeltaTable()
		{
			try
			{
			//check the system mdw to see if it is actually there
			string SystemMdwPath = string.Empty;
			bool SystemMdwFound = false;
			CheckSystemMdwFile(out SystemMdwPath, out SystemMdwFound);
			string OLEDB_Connstring = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + m_TargetPGDBPath + ";" +
				"User ID=Admin;Mode=Share Deny None;Persist Security Info=False;Jet OLEDB:System Database=" + SystemMdwPath;
			
			// Select permission on MSysObjects is granted first, because the DELTA_ table names
			// are read from that system table.
			GrantPublicToMSysObjects(OLEDB_Connstring);

			System.Data.OleDb.OleDbConnection MyOleDbConnection = new System.Data.OleDb.OleDbConnection();
			//send the connection string to the connection
			MyOleDbConnection.ConnectionString = OLEDB_Connstring;
			MyOleDbConnection.Open();
			try{
			//get the dataset as a dataset object, this dataset should contain all names of the delta tables
			System.Data.DataSet myDataSet = GetDELTADataset(MyOleDbConnection);
			System.Data.DataTable myTable = myDataSet.Tables["DeltaTableNames"];
			System.Data.DataColumn myColumn = myTable.Columns["Name"];
			System.Data.DataRow myRow = null;
			//overal sql string
			String deleteSqlString = "DROP TABLE ";
			//just a name buffer
			String TableName = string.Empty;
			//ole db command tied to the ole connection.  executing it with each table name will drop the lock table
			System.Data.OleDb.OleDbCommand myOleDbCommand = new System.Data.OleDb.OleDbCommand();
			myOleDbCommand.Connection = MyOleDbConnection;
			
			for(int i = 0; i <= myTable.Rows.Count - 1; i++)
			{
				myRow = (System.Data.DataRow) myTable.Rows[i];
				TableName = myRow[myColumn].ToString();
				
				// Names are wrapped in brackets so names with special characters still parse. The
				// command text is reset after each table, so each DROP names exactly one table.
				deleteSqlString = deleteSqlString + "[" + TableName + "]";
				myOleDbCommand.CommandText = deleteSqlString;
				myOleDbCommand.ExecuteNonQuery();
				deleteSqlString = "DROP TABLE ";
			}
			}
			finally{MyOleDbConnection.Close();}
			//if a systemmdw is found, dont delete it, otherwise delete it.
			if(SystemMdwFound == false){System.IO.File.Delete(SystemMdwPath);}
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}
		//***********************************************//
		//this is really a topology fix routine - running the topologies without a compaction yields empty results
		private void CompactPGDB()
		{
			try
			{
				SetStatusBarMsg("Compacting geodatabase ...");
				// Compaction is only attempted when the workspace supports it. Every exception
				// here is swallowed, so a failed compaction does not fail the run.
				if( m_TargetWS != null && m_TargetWS is IDatabaseCompact)
				{
					IDatabaseCompact DBCompact = (IDatabaseCompact) m_TargetWS;
					// Collecting and refreshing the catalog before CanCompact is done to release
					// references to the database file.
					System.GC.Collect();
					m_GxObj.Parent.Refresh();
					if (DBCompact.CanCompact())
					{
						DBCompact.Compact();
					}
				}
			}
			catch(System.Exception){}//no exceptions
		}

		//**********************************************//
		private IGeoTransformation GetGeoTrans(IGeographicCoordinateSystem SourceGCS, IGeographicCoordinateSystem TargetGCS, string GeoTransName)
		{
			try
			{
				IGeoTransformation RetVal = null;
				System.Collections.SortedList GeoTransSort = m_SpatRefUtilities.GetGeoTransSL(SourceGCS,TargetGCS,true,GeoTransName);
				System.Collections.ICollection GTList = GeoTransSort.GetKeyList();

				// If several transformations share the requested name, the last one in sorted key
				// order wins. If none match, null is returned.
				foreach(string key in GTList)
				{
					IGeoTransformation GeoTrans = (IGeoTransformation) GeoTransSort[key];
					if(GeoTrans.Name == GeoTransName)
					{
						RetVal = GeoTrans;
					}
				}
				return RetVal;
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}
		//**********************************************//
		private esriTransformDirection GetGeoTransDir(IGeographicCoordinateSystem SourceGCS, IGeographicCoordinateSystem TargetGCS, IGeoTransformation GeoTrans)
		{
			try
			{
				esriTransformDirection RetVal = esriTransformDirection.esriTransformForward;
				ISpatialReference spatialRef1, spatialRef2;
				GeoTrans.GetSpatialReferences(out spatialRef1, out spatialRef2);
				// Factory codes decide the direction. Forward is used when the transformation's
				// first reference matches the source, reverse when it is listed the other way
				// round. If neither matches, the default stays forward.
				if(spatialRef1.FactoryCode == SourceGCS.FactoryCode && spatialRef2.FactoryCode == TargetGCS.FactoryCode)
				{
					RetVal = esriTransformDirection.esriTransformForward;
				}
				else if (spatialRef1.FactoryCode == TargetGCS.FactoryCode && spatialRef2.FactoryCode == SourceGCS.FactoryCode)
				{
					RetVal = esriTransformDirection.esriTransformReverse;
				}
				return RetVal;
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException ("[GetGeoTransDir]" + ex.Message);
			}
		}
		//**********************************************//
		private void SetData( SpatialRefUtilities SpatRefUtilities)
		{
			try
			{
				//interupt off
                if(CancelRequested)return;
                
                // An existing file at the target path is deleted before anything else, so the run
                // always starts from a new geodatabase.
                if(System.IO.File.Exists(m_TargetPGDBPath)){RemoveGeodatabase(m_TargetPGDBPath);}
				
				
				//get a handle to the spatref utilities
				m_SpatRefUtilities = SpatRefUtilities;
				//create a factory object for spatial ref object creation
				ISpatialReferenceFactory SpatRefFact = new SpatialReferenceEnvironmentClass();
				
				//interupt off
                if(CancelRequested)return;
                
                //populate the source spatial ref using the spat util source var
				m_SourceSpatRef = SpatRefFact.CreateESRISpatialReferenceFromPRJFile(SpatRefUtilities.SourceSpatRefPrjFile);
				
				//interupt off
                if(CancelRequested)return;
                
                //populate the target spatial ref using the spat util target var
				m_TargetSpatRef = SpatRefFact.CreateESRISpatialReferenceFromPRJFile(SpatRefUtilities.TargetSpatRefPrjFile);
				//set the spatial referene domain to the entered values in the spatref tool
				SetSpatialDomainToSR();
				
				//interupt off
                if(CancelRequested)return;
                
                //delete the files since they no longer are going to be accesed.
				string PrjFile = SpatRefUtilities.SourceSpatRefPrjFile;
				// The .prj files are deleted once read, because they are used only to build the
				// two spatial references.
				if (System.IO.File.Exists(PrjFile)){System.IO.File.Delete(PrjFile);}
				
				//interupt off
                if(CancelRequested)return;
                
                //repeat for target
				PrjFile = SpatRefUtilities.TargetSpatRefPrjFile;
				if (System.IO.File.Exists(PrjFile)){System.IO.File.Delete(PrjFile);}
				
				//only do this if the source and target are different
				if (m_SpatRefUtilities.DatumSame == false)
				{
				
					//interupt off
                    if(CancelRequested)return;
                    
                    //get the geographic coordinate system of the source
					IGeographicCoordinateSystem InGeoCoordSys = SpatRefUtilities.GetGCS(m_SourceSpatRef);
					
					//interupt off
                    if(CancelRequested)return;
                    
                    //same as above for the target
					IGeographicCoordinateSystem OutGeoCoordSys = SpatRefUtilities.GetGCS(m_TargetSpatRef);
					
					//get the geographic transformation based on source and target geographic coordinate systems
					//and the transformation direction using the source and target geo's plus this geotrans variable
					
					//interupt off
                    if(CancelRequested)return;
                    
                    m_SpatRefUtilities.GeoTrans = GetGeoTrans(InGeoCoordSys,OutGeoCoordSys,SpatRefUtilities.GeoTransformationName);
					
					//interupt off
                    if(CancelRequested)return;
                    
                    m_SpatRefUtilities.GeoTransDir = GetGeoTransDir(InGeoCoordSys,OutGeoCoordSys,SpatRefUtilities.GeoTrans);
				}
				
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}
		//**********************************************//
		private void ImportGxObjMeta(IGxObject GxObj)
		{
			try
			{
				if (GxObj != null)
				{
					IMetadata GDB = (IMetadata) GxObj;
					IMetadataImport Import = new ImportXMLClass();
					string ImportName =  System.IO.Directory.GetParent(m_SourcePGDBPath) + @"\SourceGDBMetadata.xml" ; 

					if (System.IO.File.Exists(ImportName))
					{
						Import.Import(ImportName,GDB);
						
						IXmlPropertySet2 GDBProps = GDB.Metadata as IXmlPropertySet2;
						
						GDBProps.SetAttribute("/*","Sync","TRUE",esriXmlSetPropertyAction.esriXSPAAddOrReplace);
						GDB.Metadata = GDBProps as IPropertySet;
						GDB.Synchronize(esriMetadataSyncAction.esriMSAAlways,0);
						
						System.IO.File.Delete(ImportName);
						
					}
					
				}
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}

		//**********************************************//
		//will handle only import, import and update, or if not geodb nor gxobject, then just on the dataset and metapath
		private void ImportGDBMetadata()
		{
			try
			{
			SetStatusBarMsg("Importing geodatabase metadata ...");
			IGxCatalog GxCatalog = new GxCatalogClass();
			int GxCatalogInt = 0;
			object GxCatalogObject = GxCatalog.GetObjectFromFullName(m_TargetPGDBPath,out GxCatalogInt);
			GxCatalog.Close();
			//cast as GxObject
			IGxObject GxObjectGDB = null;
			// GetObjectFromFullName may return either an enumeration or a single object, and a
			// zero count means nothing was found. Both shapes are handled.
			if(GxCatalogObject != null && GxCatalogInt != 0)
			{
				if(GxCatalogObject is IEnumGxObject)
				{
					IEnumGxObject EnumGxObjCat = GxCatalogObject as IEnumGxObject;
					EnumGxObjCat.Reset();
					GxObjectGDB = EnumGxObjCat.Next();
					if(GxObjectGDB is IMetadata)
					{
						ImportGxObjMeta(GxObjectGDB);
					}
				}
				else if (GxCatalogObject is IGxObject)
				{
					GxObjectGDB = GxCatalogObject as IGxObject;
					ImportGxObjMeta(GxObjectGDB);
				}
			}
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}
		//**********************************************//
		//will handle only import, import and update, or if not geodb nor gxobject, then just on the dataset and metapath
		private void UpdateGDBMetadata()
		{
			try
			{
			SetStatusBarMsg("Copying geodatabase metadata ...");
			
			IGxCatalog GxCatalog = new GxCatalogClass();
			int GxCatalogInt = 0;
			object GxCatalogObject = GxCatalog.GetObjectFromFullName(m_TargetPGDBPath,out GxCatalogInt);
			GxCatalog.Close();
			//cast as GxObject
			IGxObject GxObjectGDB = null;
			if(GxCatalogObject != null && GxCatalogInt != 0)
			{

				//if it is an enum, cast it to an enum first, otherwise it seems to be null when cast directly to gxobject
				if(GxCatalogObject is IEnumGxObject)
				{
					IEnumGxObject EnumGxObjCat = GxCatalogObject as IEnumGxObject;
					EnumGxObjCat.Reset();
					GxObjectGDB = EnumGxObjCat.Next();
					//then check if its got meta data
					if(GxObjectGDB is IMetadata)
					{
						//cast the result as metadata
						IMetadata MetaGDB = GxObjectGDB as IMetadata;
						EditMetadata(MetaGDB);
						//adjust the records to be accurate
						UpdateGDBSpatRefMeta(MetaGDB);
						UpdateGDBBoundingMeta(MetaGDB);
					}
				}
				else if (GxCatalogObject is IGxObject)
				{
					GxObjectGDB = GxCatalogObject as IGxObject;
					IMetadata MetaGDB = GxObjectGDB as IMetadata;
					EditMetadata(MetaGDB);
					UpdateGDBSpatRefMeta(MetaGDB);
					UpdateGDBBoundingMeta(MetaGDB);
				}
			}
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}
		//**********************************************//
		private void AddNewBoundingNode(System.Xml.XmlDocument XmlDoc, string NodeName, string NodeParent, string NodeValue)
		{
			try
			{
			XmlNode RootNode;
			XmlNode MetaNode;
			XmlNode SpdomNode;
			XmlNode ParentNode;
			XmlNode TargetNode;
			XmlElement BoundElem = null;
			RootNode = XmlDoc.SelectSingleNode("/metadata");
			MetaNode = XmlDoc.SelectSingleNode("/metadata/idinfo");
			SpdomNode = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom");
			ParentNode = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/" + NodeParent);
			TargetNode = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/" + NodeParent + "/" + NodeName);
			
			// A missing element is created with the value. An existing element has its text
			// replaced. Missing parent elements are built up one level at a time.
			if(TargetNode == null)
			{
				//if the element doesn't exist
				BoundElem = XmlDoc.CreateElement(NodeName);
				BoundElem.InnerText = NodeValue;
			}
			else
			{
				//if the element does exist
				TargetNode.InnerText = NodeValue;
			}

			// The new element is appended as the parent's last child, so the order of the calls
			// determines the element order.
			if(TargetNode == null)
			{
				if(ParentNode != null)
				{
					ParentNode.InsertAfter(BoundElem,ParentNode.LastChild);
				}
				else
				{
					ParentNode = XmlDoc.CreateElement(NodeParent);
					ParentNode.AppendChild(BoundElem);
					
					if(SpdomNode != null)
					{
						SpdomNode.AppendChild(ParentNode);
					}
					else
					{
						SpdomNode = XmlDoc.CreateElement("spdom");
						SpdomNode.AppendChild(ParentNode);
						
						if(MetaNode != null)
						{
							MetaNode.AppendChild(SpdomNode);
						}
						else
						{
							MetaNode = XmlDoc.CreateElement("idinfo");
							MetaNode.AppendChild(SpdomNode);
							if(RootNode != null)
							{
								RootNode.AppendChild(MetaNode);
							}
							else
							{
								RootNode = XmlDoc.CreateElement("metadata");
								RootNode.AppendChild(MetaNode);
							}
						}
					}
				}
			}
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}
		//**********************************************//
		private void UpdateGDBBoundingMeta(IMetadata Meta)
		{
			try
			{
			//nothing was cached, so there is no bounding information to write
			if(m_WestbcAL.Count == 0) return;

			m_WestbcAL.Sort();
			m_EastbcAL.Sort();
			m_NorthbcAL.Sort();
			m_SouthbcAL.Sort();
			m_LeftbcAL.Sort();
			m_RightbcAL.Sort();
			m_BottombcAL.Sort();
			m_TopbcAL.Sort();
			
			//cast metadata as xml prop set
			IXmlPropertySet2 MetaProp = Meta.Metadata as IXmlPropertySet2;
			//return a string to get a document object
			string XMLStr = MetaProp.GetXml("/metadata");
			//create the doc object
			System.Xml.XmlDocument XMLDoc = new System.Xml.XmlDocument();
			XMLDoc.LoadXml(XMLStr);
			
			//retreive the extremes of the cached bounding values
			double westbcvalue = (double) m_WestbcAL[0];
			double eastbcvalue = (double) m_EastbcAL[m_EastbcAL.Count - 1];
			double northbcvalue = (double) m_NorthbcAL[m_NorthbcAL.Count - 1];
			double southbcvalue = (double) m_SouthbcAL[0];
			
			double leftbcvalue = (double) m_LeftbcAL[0];
			double rightbcvalue = (double) m_RightbcAL[m_RightbcAL.Count - 1];
			double bottombcvalue = (double) m_BottombcAL[0];
			double topbcvalue = (double) m_TopbcAL[m_TopbcAL.Count - 1];
				
			//call the next method - adds bounding information, need to be careful about order of bounding information!!
			AddNewBoundingNode(XMLDoc,"westbc","bounding",westbcvalue.ToString());
			AddNewBoundingNode(XMLDoc,"eastbc","bounding",eastbcvalue.ToString());
			AddNewBoundingNode(XMLDoc,"northbc","bounding",northbcvalue.ToString());
			AddNewBoundingNode(XMLDoc,"southbc","bounding",southbcvalue.ToString());
			
			AddNewBoundingNode(XMLDoc,"leftbc","lboundng",leftbcvalue.ToString());
			AddNewBoundingNode(XMLDoc,"rightbc","lboundng",rightbcvalue.ToString());
			AddNewBoundingNode(XMLDoc,"bottombc","lboundng",bottombcvalue.ToString());
			AddNewBoundingNode(XMLDoc,"topbc","lboundng",topbcvalue.ToString());

			
			//create the document and call using the setxml method
			MetaProp.SetXml(XMLDoc.InnerXml);
			MetaProp.SetAttribute("/*","Sync","TRUE",esriXmlSetPropertyAction.esriXSPAAddOrReplace);
			//finally this has to be cast as a property set to make it the same type as the input
			Meta.Metadata = MetaProp as IPropertySet;
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}
		//**********************************************//
		//update the spatial reference section of the metadata
		private void UpdateGDBSpatRefMeta(IMetadata Meta)
		{
			try
			{
			//cast metadata as xml prop set
			IXmlPropertySet2 MetaProp = Meta.Metadata as IXmlPropertySet2;
			//return a string to get a document object
			string XMLStr = MetaProp.GetXml("/metadata");
			//create the doc object
			System.Xml.XmlDocument XMLDoc = new System.Xml.XmlDocument();
			XMLDoc.LoadXml(XMLStr);
			
			//create a null object
			XmlNode NodeProcessed = null;
			XmlNode RootNode = XMLDoc.SelectSingleNode("/metadata");
			NodeProcessed = XMLDoc.SelectSingleNode("/metadata/spref");
			
			if(RootNode != null)
			{
				if(NodeProcessed != null)
				{
					// The old spref node is removed and rebuilt from m_SpatRefInfo, so that the
					// spatial reference section is replaced rather than appended.
					RootNode.RemoveChild(NodeProcessed);
					NodeProcessed.InnerXml = string.Empty;
				}
				else
				{
					NodeProcessed = XMLDoc.CreateElement("spref");
				}
				// m_SpatRefInfo is captured by AddProcStepToMeta from the first document that has
				// an spref node, which is a dataset already synchronized to the target reference.
				NodeProcessed.InnerXml = m_SpatRefInfo;
				RootNode.AppendChild(NodeProcessed);

				MetaProp.SetXml(XMLDoc.InnerXml);
				Meta.Metadata = MetaProp as IPropertySet;
				Meta.Synchronize(esriMetadataSyncAction.esriMSAAlways,0);
			}



		}
		catch (System.Exception ex)
		{
			throw new System.ApplicationException (ex.Message);
		}
		}
		//**********************************************//
		//adds a process step to the lineage and caches the spatial reference info
		private void AddProcStepToMeta(System.Xml.XmlDocument XmlDoc)
		{
			try
			{
				XmlNode NodeRoot = XmlDoc.SelectSingleNode("/metadata");
				XmlNode NodeDI = XmlDoc.SelectSingleNode("/metadata/dataqual");
				XmlNode NodeLiniage = XmlDoc.SelectSingleNode("/metadata/dataqual/lineage");
				XmlElement NodeProcysStep = XmlDoc.CreateElement("procstep");
				XmlElement NodeProcsDes = XmlDoc.CreateElement("procdesc");

                // Each pass adds a process step, recording the source and target reference names
                // and the local time of processing, at the end of the lineage.
                NodeProcsDes.InnerText = "Reprojected from " + m_SourceSpatRef.Name + " to " + m_TargetSpatRef.Name + ".";
				XmlElement NodeDateTimeProcessed = XmlDoc.CreateElement("procdate");
				NodeDateTimeProcessed.InnerText = DateTime.Now.ToString();
				NodeProcysStep.AppendChild(NodeProcsDes);
				NodeProcysStep.AppendChild(NodeDateTimeProcessed);
				if(NodeLiniage != null)
				{
					NodeLiniage.InsertAfter(NodeProcysStep,NodeLiniage.LastChild);
				}
				else
				{
					NodeLiniage = XmlDoc.CreateElement("lineage");
					NodeLiniage.AppendChild(NodeProcysStep);
					if(NodeDI != null)
					{
						NodeDI.AppendChild(NodeLiniage);
					}
					else
					{
						NodeDI = XmlDoc.CreateElement("dataqual");
						NodeDI.AppendChild(NodeLiniage);
						if(NodeRoot != null)
						{
							NodeRoot.AppendChild(NodeDI);
						}
						else
						{
							NodeRoot = XmlDoc.CreateElement("metadata");
							NodeRoot.AppendChild(NodeDI);
						}
					}
				}
				//get spatial ref info - what the new output will be projected to
				XmlNode XmlNodeSpatRef = null;

				// The spatial reference section is cached only once, from the first document that
				// reaches this point.
				if(m_SpatRefElem == null)
				{
					XmlNodeSpatRef = XmlDoc.SelectSingleNode("/metadata/spref");
					m_SpatRefElem = XmlNodeSpatRef;
					if(XmlNodeSpatRef != null){m_SpatRefInfo = m_SpatRefElem.InnerXml;}
				}
			}
			catch(System.Exception)
			{}
		}
		//**********************************************//
		private void CacheBounding(System.Xml.XmlDocument XmlDoc)
		{
			try
			{
				XmlNode NodeProcWestBC = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/bounding/westbc");
				XmlNode NodeProcEastBC = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/bounding/eastbc");
				XmlNode NodeProcNorthBC = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/bounding/northbc");
				XmlNode NodeProcSouthBC = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/bounding/southbc");
				
				XmlNode NodeProcLeftBC = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/lboundng/leftbc");
				XmlNode NodeProcRightBC = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/lboundng/rightbc");
				XmlNode NodeProcBottomBC = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/lboundng/bottombc");
				XmlNode NodeProcTopBC = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/lboundng/topbc");

				// A missing node is cached as -1 rather than skipped. This keeps all eight lists
				// the same length, but a -1 can become the minimum or maximum once the lists are
				// sorted in UpdateGDBBoundingMeta.
				double WestBC = -1;double EastBC = -1;double NorthBC = -1;double SouthBC = -1;
				double LeftBC = -1;double RightBC = -1;double BottomBC = -1;double TopBC = -1;

				if(NodeProcWestBC != null){WestBC = Convert.ToDouble(NodeProcWestBC.InnerText);}
				if(NodeProcEastBC != null){EastBC = Convert.ToDouble(NodeProcEastBC.InnerText);}
				if(NodeProcNorthBC != null){NorthBC = Convert.ToDouble(NodeProcNorthBC.InnerText);}
				if(NodeProcSouthBC != null){SouthBC = Convert.ToDouble(NodeProcSouthBC.InnerText);}
				
				m_WestbcAL.Add(WestBC);
				m_EastbcAL.Add(EastBC);
				m_NorthbcAL.Add(NorthBC);
				m_SouthbcAL.Add(SouthBC);

				if(NodeProcLeftBC != null){LeftBC = Convert.ToDouble(NodeProcLeftBC.InnerText);}
				if(NodeProcRightBC != null){RightBC = Convert.ToDouble(NodeProcRightBC.InnerText);}
				if(NodeProcBottomBC != null){BottomBC = Convert.ToDouble(NodeProcBottomBC.InnerText);}
				if(NodeProcTopBC != null){TopBC = Convert.ToDouble(NodeProcTopBC.InnerText);}

				m_LeftbcAL.Add(LeftBC);
				m_RightbcAL.Add(RightBC);
				m_BottombcAL.Add(BottomBC);
				m_TopbcAL.Add(TopBC);
			}
			catch(System.Exception)
			{}
		}
		//**********************************************//
		private void EditMetadata(IMetadata SourceMD)
		{
			try
			{
			//convert to xmlpropertset
			IXmlPropertySet2 SourceProps = SourceMD.Metadata as IXmlPropertySet2;
			//get a real object to ping and manipulate as xml
			string XMLStr = SourceProps.GetXml("/metadata");
			//load up the xml document
			System.Xml.XmlDocument XMLDoc = new System.Xml.XmlDocument();
			XMLDoc.LoadXml(XMLStr);
			// The two flags are reset right after use, so bounding is cached only once for each
			// flagged call. A feature dataset's own metadata is cached, but the classes inside it
			// are not, because the flag is already false when their UpdateDSMeta calls arrive.
			if(m_IsFeatureDataset == true)
			{
				CacheBounding(XMLDoc);
          
				m_IsFeatureDataset = false;
			}
			if(m_IsStandAloneFeatCls == true)
			{
				
				CacheBounding(XMLDoc);
				
				m_IsStandAloneFeatCls = false;
			}
			AddProcStepToMeta(XMLDoc);
			//write the XML file back into the meta data and update it
			SourceProps.SetXml(XMLDoc.InnerXml);
			SourceMD.Metadata = SourceProps as IPropertySet;
			
			SourceMD.Synchronize(esriMetadataSyncAction.esriMSAAlways,0);
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}
		//**********************************************//

		private void UpdateDSMeta(IDataset DS)
		{
			try
			{
			// Datasets without an XML property set are skipped. Those that have one are
			// synchronized before being edited.
			if(DS is IMetadata)
			{
				//cast the input
				IMetadata DSMeta = DS as IMetadata;
				//if it is null, then the dataset / featureclasses wont have metadata, so check for valid props
				if(DSMeta.Metadata is IXmlPropertySet)
				{
					//sync up the source and target
					DSMeta.Synchronize(esriMetadataSyncAction.esriMSAAlways,0);
					EditMetadata(DSMeta);
				}
			
			}
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}
		//**********************************************//
		private void UpdateMetadata()
		{
			//taking the source gdb metadata and inserting it into new feature classes
			try
			{
				//initialize the arraylists to get bounding coordinates
				m_WestbcAL = new System.Collections.ArrayList();
				// The lists are created here, at the start of the metadata pass. Each run
				// therefore begins with an empty cache, and CacheBounding is only reached through
				// this pass.
				m_EastbcAL = new System.Collections.ArrayList();
				m_NorthbcAL = new System.Collections.ArrayList();
				m_SouthbcAL = new System.Collections.ArrayList();
				
				m_LeftbcAL = new System.Collections.ArrayList();
				m_RightbcAL = new System.Collections.ArrayList();
				m_BottombcAL = new System.Collections.ArrayList();
				m_TopbcAL = new System.Collections.ArrayList();
				//get a handle to the geodatabase
			AccessWorkspaceFactory FactGDB = new AccessWorkspaceFactoryClass();
			IWorkspace WSGDB = FactGDB.OpenFromFile(m_TargetPGDBPath,0);
			//enumerate all of the datasets
			IEnumDataset EnumDS = WSGDB.get_Datasets(esriDatasetType.esriDTAny);
			EnumDS.Reset();
			IDataset DS = EnumDS.Next();
			//get a feature datasetcontainer from a dataset
			IFeatureClassContainer FeatContainer;
			//get an enumeration of featclasses in a dataset
			IEnumFeatureClass EnumDSFC;
			//create a dset/fclss variables to house data
			IFeatureClass FC;
			IDataset DSFC = null;
			//loop through enum
			while(DS != null)
			{
				if(DS is IFeatureClass)
				{
					//if it is a featureclass, assing to a feature class object
					FC = (IFeatureClass) DS;
					DSFC = FC as IDataset;
					
					SetStatusBarMsg("Updating " + DSFC.Name + " metadata ...");
					// This flag must be set before UpdateDSMeta. EditMetadata reads it and then
					// clears it, so only this feature class's extent is added to the cache.
					m_IsStandAloneFeatCls = true;//for bounding - we want to get bounding for this FeatCls
					UpdateDSMeta(DSFC);
				}
				else if(DS is IFeatureDataset)
				{
					//if it is a feature dataset, cast it as a featureclasscontainer for next actionable action
					m_IsFeatureDataset = true;
					SetStatusBarMsg("Updating " + DS.Name + " metadata ...");
					UpdateDSMeta(DS);
					FeatContainer = (IFeatureClassContainer) DS;
					EnumDSFC = FeatContainer.Classes;
					EnumDSFC.Reset();
					FC = EnumDSFC.Next();
					while(FC != null)
					{
						DSFC = FC as IDataset;
						SetStatusBarMsg("Updating " + DSFC.Name + " metadata ...");
						UpdateDSMeta(DSFC);
						FC = EnumDSFC.Next();
					}
				}
				DS = EnumDS.Next();
			}

			SetStatusBarMsg("Updating geodatabase level metadata ...");
			UpdateGDBMetadata();
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException (ex.Message);
			}
		}
		//**********************************************//
		//used to get the geodb name out of the complete path
		private string GetTargetGDBName(string FullPath)
		{
			try
			{
			int LastSlashIndex = FullPath.LastIndexOf(@"\");
			int LastPeriodIndex = FullPath.LastIndexOf(@".");
			// This takes the text between the last backslash and the last period. For example,
			// "C:\data\Out.mdb" gives "Out". A path with no period makes the length negative, so
			// Substring throws.
			string retval = FullPath.Substring(LastSlashIndex+1,LastPeriodIndex-LastSlashIndex-1);
			return retval;
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException ("[GetTargetGDBName]" + ex.Message);
			}
		}
		//**********************************************//
		//set the value of the status bar
		private void SetStatusBarMsg(string Msg)
		{
			m_App.StatusBar.set_Message(0,Msg);
			
			
		}
		//**********************************************//
		//create the log file
		private void CreateLogFile()
		{
			//create some timing goodies
			string YearStr,MonthStr,DayStr;
			YearStr = DateTime.Now.Year.ToString();
			MonthStr = DateTime.Now.Month.ToString("00");
			DayStr = DateTime.Now.Day.ToString("00");
			// The month and day are zero-padded, so each date gives its own digits. An existing log
			// with the same name, from the same day, is deleted first.
			string YearMonDay = YearStr + MonthStr + DayStr;
			//create the file name
			m_LogFilePath = System.IO.Directory.GetParent(m_TargetPGDBPath) + @"\ReproToolLog_" + YearMonDay + "_" + GetTargetGDBName(m_TargetPGDBPath) + ".txt";
			//set the file to delete
			if (System.IO.File.Exists(m_LogFilePath)){System.IO.File.Delete(m_LogFilePath);}
			//setup the streamwriter object to write out stuff
			m_sw = new System.IO.StreamWriter(m_LogFilePath,true);
		}
		//**********************************************//
		//log a msg
		private void LogMsg(string msg)
		{
			m_sw.WriteLine(msg);
			m_sw.Flush();
		}
	}
}
