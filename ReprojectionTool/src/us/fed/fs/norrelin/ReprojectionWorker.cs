/*
 * Reprojects an Access personal geodatabase into a new one, working on a background operation. It
 * reads the source and target spatial references from projection files, builds the new database
 * and recreates the source's domains, tables, feature datasets, feature classes, subtypes and
 * relationship classes there with no rows. It then walks the target's datasets and fills each one
 * from the source dataset of the same name, projecting every feature geometry on the way. After
 * loading, it rebuilds topologies and rewrites dataset and geodatabase metadata with a processing
 * step, the spatial reference and a combined bounding box. Finally it drops leftover DELTA_ tables
 * over an OLE DB Jet connection and compacts the file. State passes between steps through fields
 * that are filled in a fixed order, and most steps poll CancelRequested and return early.
 */
using System;
using ReprojectionTool;
using System.Data;
using System.Collections;
using System.ComponentModel;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.EditorExt;
using ESRI.ArcGIS.NetworkAnalysis;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.esriSystem;
using System.Xml;
using System.Data.OleDb;
using System.IO;
namespace us.fed.fs.norrelin {
    /// <summary>
    /// The base operation supplies CancelRequested, AcknowledgeCancel and the DoWork entry point.
    /// Each step below checks CancelRequested and returns instead of throwing, so a cancelled run
    /// can leave a target database that is only partly built.
    /// </summary>
    public sealed class ReprojectionWorker : AsyncUtils.AsyncOperation {

        #region Class Private Members
        /// <summary>
        /// Catalog object of the source geodatabase. Its metadata is exported as the starting point
        /// for the target's metadata, and its Parent is refreshed before the target is deleted or
        /// compacted.
        /// </summary>
        private IGxObject m_GxObj = null;                                         // source gx object 
        private IApplication m_App = null;                                           // main application
        private ISpatialReference m_SourceSpatRef = null;                           // source spatial reference
        private ISpatialReference m_TargetSpatRef = null;                          // target spatial reference
        /// <summary>
        /// Keyed by the ObjectClassID of each orphan junction class met while loading. A key being
        /// present means one class of that network has already been loaded; see
        /// OrphanJunctionExists.
        /// </summary>
        private Hashtable m_NetFeatCls = new Hashtable();                        // feature class belonging to network
        private SpatialRefUtilities m_SpatRefUtilities = null;               // spatial reference utility
        /// <summary>
        /// Full path of the source .mdb. Its folder also holds the temporary SourceGDBMetadata.xml
        /// used to pass metadata into the target.
        /// </summary>
        private string m_SourcePGDBPath = string.Empty;                   // source geodatabase path
        /// <summary>
        /// Full path of the target .mdb. Its folder and file name also decide where the log file
        /// goes and what it is called.
        /// </summary>
        private string m_TargetPGDBPath = string.Empty;              // target geodatabase path
        /// <summary>
        /// When true, feature classes in feature datasets are created with null class and extension
        /// IDs instead of the source's IDs.
        /// </summary>
        private bool m_DropGeoNet = true;                               // drops the geometric network
        /// <summary>
        /// Set by MakeNewPGDB. It serves as the edit workspace in LoadFeature and as the target for
        /// topology copying and compaction, and it is released at the end of ReprojectPGDB.
        /// </summary>
        private IWorkspace m_TargetWS = null;                                    // target workspace
        /// <summary>
        /// Created only when the first out-of-bounds geometry is met, so it stays null on a run
        /// with no such failures. It is closed on completion, on cancel and on error.
        /// </summary>
        private StreamWriter m_sw = null;                                    // stream writer for log-file
        /// <summary>
        /// Set by AddProcStepToMeta from the first metadata document that has an spref element;
        /// m_SpatRefInfo then holds that element's inner XML for the geodatabase-level metadata.
        /// </summary>
        private XmlNode m_SpatRefElem = null;                               // spatial reference xml node
        private string m_SpatRefInfo = string.Empty;                    // original spatial reference info
        private bool m_NetworkDetected = false;                         // is there any geometric network in database
        private string m_LogFilePath = string.Empty;                       // log file path   
        /// <summary>
        /// Set only by ReprojectFeatGeom, after CreateLogFile has run, so when it is true the log
        /// writer is open for the closing guidance lines.
        /// </summary>
        private bool m_OutOfBoundError = false;                         // if reprojection fails because outofbound
        /// <summary>
        /// The eight bounding lists are created fresh by UpdateMetadata. CacheBounding appends one
        /// value to every list per cached dataset, which keeps the indexes aligned, and
        /// UpdateGDBBoundingMeta reduces them to one extent.
        /// </summary>
        private ArrayList m_WestbcAL = null;                                   // west bounding coordinate
        private ArrayList m_EastbcAL = null;                                   // east bounding coordinate
        private ArrayList m_NorthbcAL = null;                                  // north bounding coordinate
        private ArrayList m_SouthbcAL = null;                                  // south bounding coordinate
        private ArrayList m_LeftbcAL = null;                                   // left bounding coordinate
        private ArrayList m_RightbcAL = null;                                  // right bounding coordinate
        private ArrayList m_BottombcAL = null;                                 // bottom bounding coordinate
        private ArrayList m_TopbcAL = null;                                    // top bounding coordinate
        /// <summary>
        /// One-shot flags. UpdateMetadata sets one just before a feature dataset or standalone
        /// feature class is updated, and EditMetadata clears it once that dataset's bounding box is
        /// cached. Classes inside a feature dataset are therefore never cached.
        /// </summary>
        private bool m_IsFeatureDataset = false;                        // is a feature dataset
        private bool m_IsStandAloneFeatCls = false;                     // is a standalone feature class
        #endregion

        // constructor
        public ReprojectionWorker(ISynchronizeInvoke isi, IApplication App, IGxObject GxObj, string SourcePGDBPath, string TargetPGDBPath, SpatialRefUtilities SRUtilities, bool DropGeoNet) : base(isi) {
            // Only stores the arguments. No geodatabase is opened until DoWork runs ReprojectPGDB
            // on the worker.
            m_App = App; m_GxObj = GxObj;
            m_SourcePGDBPath = SourcePGDBPath; m_TargetPGDBPath = TargetPGDBPath;
            m_DropGeoNet = DropGeoNet; m_SpatRefUtilities = SRUtilities;
        }

        // thread worker  
        protected override void DoWork() {
            // Work starts only if no cancel arrived before the worker ran.
            if (!CancelRequested) {
                ReprojectPGDB();
            }
            // Checked again after ReprojectPGDB because a cancel during the run makes it return
            // early. The log writer is closed here before the cancel is acknowledged.
            if (CancelRequested) {
                if (m_sw != null) { m_sw.Close(); }
                AcknowledgeCancel();
            }
        }

        // main reprojection processing
        public void ReprojectPGDB() {
            try {
                if (CancelRequested) { return; }
                // Status text goes to the application's status bar through m_App, which stays set
                // until the cleanup below.
                SetStatusBarMsg("Starting reprojection ...");
                if (CancelRequested) { return; }
                // SetData must run first. It deletes any earlier target file and builds
                // m_TargetSpatRef and the datum transformation that structure creation and
                // ReprojectFeatGeom depend on.
                SetData(m_SpatRefUtilities);
                if (CancelRequested) { return; }
                // The structure has to exist before LoadData, because loading walks the target's
                // datasets rather than the source's; only datasets created here receive data.
                CopyWorkspaceStructure(m_SourcePGDBPath, m_TargetPGDBPath, m_DropGeoNet);
                if (CancelRequested) { return; }
                LoadData();
                if (CancelRequested) { return; }
                // The summary lines are written only when at least one feature was inserted
                // without geometry, and they follow the per-feature lines already in the log.
                if (m_OutOfBoundError) {
                    LogMsg(string.Empty);
                    LogMsg(string.Empty);
                    LogMsg("That feature or features was not reprojected because the extent of the new projection tilted and did not include that area .");
                    LogMsg("Select and save those feature(s) listed above from your source input, reproject them separately, then append them to your reprojected output.");
                }

                // Topology is copied only after all data has been loaded. It uses a freshly opened
                // source workspace and the target workspace stored by MakeNewPGDB.
                IFeatureWorkspace PGDBWorkspace = (IFeatureWorkspace)m_TargetWS;   
                IWorkspaceFactory WSFact = new AccessWorkspaceFactoryClass();
                IWorkspace SourceWS = WSFact.OpenFromFile(m_SourcePGDBPath, 0);

                CopyTopology(SourceWS, PGDBWorkspace);
                // Metadata is rewritten after loading and topology, so the synchronized metadata
                // describes the filled datasets.
                UpdateMetadata();
                if (CancelRequested) { return; }
                // The DELTA_ tables left in the target are dropped over a separate OLE DB
                // connection before compaction.
                DropDeltaTable();
                // Compaction is skipped if a cancel arrived while the DELTA_ tables were being
                // dropped.
                if (!CancelRequested) { CompactPGDB(); }
                SetStatusBarMsg("Reprojection is completed");
                if (CancelRequested) { }
                if (m_sw != null) { m_sw.Close(); }
                // Drops the worker's references to COM objects and releases the target workspace.
                // After this SetStatusBarMsg would fail on the null m_App, so no later step may
                // report status.
                m_App = null; m_GxObj = null;
                m_NetFeatCls = null; m_SourceSpatRef = null; m_SpatRefElem = null;
                m_SpatRefUtilities = null; m_TargetSpatRef = null;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_TargetWS);
                GC.Collect();
            }
            catch (Exception e) { SetStatusBarMsg("Reproject geodatabase error: " + e.Message); if (m_sw != null) { m_sw.Close(); } throw new ApplicationException(e.Message); }
        }

        //  get a geodatabase
        private IWorkspace GetWorkspace(string fullPathFileNameNoExt, int hWnd) {
            // Opens a personal geodatabase through a new Access workspace factory. Every caller
            // passes 0 as the window handle, and any failure is rethrown as ApplicationException
            // with only the message.
            try {
                AccessWorkspaceFactory workspaceFactory = new AccessWorkspaceFactoryClass();
                IWorkspace workspace = ((IWorkspaceFactory)workspaceFactory).OpenFromFile(fullPathFileNameNoExt, hWnd);
                return workspace;
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // check whether orphan junction feature class exists
        private bool OrphanJunctionExists(IFeatureClass FeatCls) {
            // Returns false the first time a network's orphan junction class is seen, and records
            // its ObjectClassID; it returns true for every later class of the same network.
            // Example: network classes A then B. For A the ID is absent, so it is added, the
            // method returns false and LoadData loads A. For B the ID is found, the method returns
            // true and B is skipped. If the network has no orphan junction class, it returns false
            // and records nothing.
            try {
                bool exist = false;
                INetworkClass NetFeatCls = (INetworkClass)FeatCls;
                IFeatureClass OrphanJuncFeatCls = NetFeatCls.GeometricNetwork.OrphanJunctionFeatureClass;
                if (OrphanJuncFeatCls != null) {
                    exist = m_NetFeatCls.ContainsKey(OrphanJuncFeatCls.ObjectClassID);
                    if (!exist) { m_NetFeatCls.Add(OrphanJuncFeatCls.ObjectClassID, OrphanJuncFeatCls); } // assume input feature classes within geometric network are all member of the geometric network itself
                }
                return exist;
            }
            catch (Exception e) { throw new ApplicationException("[OrphanJuntionExists]" + e.Message); }
        }

        // load input data as is into new reprojected geodatabase
        private void LoadData() {
            try {
                // Walks the target database, so only datasets that CopyWorkspaceStructure created
                // are filled. Each is matched to its source by name.
                IWorkspace TWS = GetWorkspace(m_TargetPGDBPath, 0);
                IEnumDataset TargetEnumDataset = TWS.get_Datasets(esriDatasetType.esriDTAny);
                TargetEnumDataset.Reset();
                IDataset TargetDataset = TargetEnumDataset.Next();
                while (TargetDataset != null) {
                    if (CancelRequested) { return; }
                    // A feature class is tested before ITable because a feature class is also a
                    // table; with this order it goes to LoadFeatureClass and not to the object
                    // loader.
                    if (TargetDataset is IFeatureClass) { LoadFeatureClass(TargetDataset.Name); }
                    else if (TargetDataset is IFeatureDataset) {
                        IFeatureClassContainer FeatClsContainer = (IFeatureClassContainer)TargetDataset;
                        IEnumFeatureClass TargetEnumFeatCls = FeatClsContainer.Classes;
                        TargetEnumFeatCls.Reset();
                        IFeatureClass TargetFeatCls = TargetEnumFeatCls.Next();
                        IDataset TargetDS = null;
                        while (TargetFeatCls != null) {
                            if (CancelRequested) { return; }
                            // Classes that act as network classes pass through
                            // OrphanJunctionExists, which lets only the first class of each
                            // network through to loading.
                            if (TargetFeatCls is INetworkClass) {
                                if (!OrphanJunctionExists(TargetFeatCls)) {
                                    TargetDS = TargetFeatCls as IDataset;
                                    SetStatusBarMsg("Loading feature class " + TargetDS.Name);
                                    LoadFeatureClass(TargetDS.Name);
                                }
                            }
                            else { TargetDS = TargetFeatCls as IDataset; SetStatusBarMsg("Loading feature class " + TargetDS.Name); LoadFeatureClass(TargetDS.Name); }
                            TargetFeatCls = TargetEnumFeatCls.Next();
                        }
                    }
                    else if (TargetDataset is ITable) {
                        if (CancelRequested) { return; }
                        SetStatusBarMsg("Loading data table " + TargetDataset.Name + " ...");
                        LoadDataTable(TargetDataset.Name);
                    }
                    TargetDataset = TargetEnumDataset.Next();
                }
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // load feature class into reprojected geodatabase
        private void LoadFeatureClass(string FeatClsName) {
            try {
                // The target class is looked up first. Both lookups reopen their workspace by
                // path, and the method returns silently if either class comes back null.
                IFeatureClass OutFeatCls = GetFeatCls(m_TargetPGDBPath, FeatClsName);
                if (OutFeatCls == null) { return; }
                IFeatureClass InFeatCls = GetFeatCls(m_SourcePGDBPath, FeatClsName);
                if (InFeatCls == null) { return; }
                LoadFeature(InFeatCls, OutFeatCls);
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // get feature dataset
        private IFeatureDataset GetFeatDS(string stringWorkspace, string FeatDatasetName) {
            // Opens the named feature dataset in the personal geodatabase at the given path. A
            // failure is rethrown as ApplicationException with only the message.
            try {
                IFeatureDataset FeatDS = null;
                AccessWorkspaceFactory workspaceFactory = new AccessWorkspaceFactoryClass();
                IFeatureWorkspace FeatWS = (IFeatureWorkspace)GetWorkspace(stringWorkspace, 0);
                FeatDS = FeatWS.OpenFeatureDataset(FeatDatasetName);
                return FeatDS;
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // get feature class from workspace
        private IFeatureClass GetFeatCls(string stringWorkspace, string stringFeatureClass) {
            // Opens the named feature class in a workspace reopened from the given path.
            // LoadFeatureClass calls it once for the target path and once for the source path with
            // the same class name.
            try {
                IFeatureClass FeatCls = null;
                AccessWorkspaceFactory workspaceFactory = new AccessWorkspaceFactoryClass();
                IFeatureWorkspace FeatWS = (IFeatureWorkspace)GetWorkspace(stringWorkspace, 0);
                FeatCls = FeatWS.OpenFeatureClass(stringFeatureClass);
                return FeatCls;
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // load input feature class data into output feature class
        private void LoadFeature(IFeatureClass InFeatCls, IFeatureClass OutFeatCls) {
            try {
                // One edit session with undo enabled and one edit operation wrap the whole class
                // load. Both are stopped, with edits saved, only after the final flush.
                IWorkspaceEdit WksEdit = (IWorkspaceEdit)m_TargetWS;
                WksEdit.StartEditing(true);
                WksEdit.StartEditOperation();
                int NumOfRow = 0;
                int Counter = 0;
                int Counter2 = 0;
                // Non-recycling search over every source feature, because the null filter applies
                // no conditions.
                IFeatureCursor FeatCursor = InFeatCls.Search(null, false);
                IFeatureCursor NewFeatCursor = null;
                // Insert(true) gives a buffered insert cursor. Rows are written on Flush, which
                // happens every 50 inserts and once more after the loop. Example, 130 features:
                // flushes after 50 and 100, then the final flush writes the last 30.
                NewFeatCursor = OutFeatCls.Insert(true);
                // One buffer is reused for every feature. Each pass overwrites its shape and the
                // copied fields before InsertFeature.
                IFeatureBuffer NewFeatBuffer = OutFeatCls.CreateFeatureBuffer();
                IFeature Feat = FeatCursor.NextFeature();
                while (Feat != null) {
                    // A cancel leaves the loop, so the final flush and the end of the edit session
                    // still run.
                    if (CancelRequested) { break; }
                    ReprojectFeatGeom(NewFeatBuffer, Feat);
                    CopyFeatureFields(NewFeatBuffer, Feat);
                    NewFeatCursor.InsertFeature(NewFeatBuffer);
                    if (++NumOfRow == 50) { NewFeatCursor.Flush(); NumOfRow = 0; }
                    ++Counter;
                    ++Counter2;
                    // Progress is reported every 20 features, and FeatureCount(null) recounts the
                    // source each time. Example, 130 features: six messages, at 20, 40, 60, 80,
                    // 100 and 120.
                    if (Counter2 == 20) {
                        IDataset OutDS = OutFeatCls as IDataset;
                        SetStatusBarMsg("Loading feature class " + OutDS.Name + " " + Counter + " of " + InFeatCls.FeatureCount(null) + " records");
                        Counter2 = 0;
                    }
                    Feat = FeatCursor.NextFeature();
                }
                NewFeatCursor.Flush();
                WksEdit.StopEditOperation();
                WksEdit.StopEditing(true);
                // Drops the cursor and buffer references and forces a garbage collection before
                // the next class is loaded.
                NewFeatCursor = null; FeatCursor = null; NewFeatBuffer = null; GC.Collect();
            }
            catch (Exception e) { throw new ApplicationException("[LoadFeature]" + e.Message); }
        }

        // reproject feature geometry
        private void ReprojectFeatGeom(IFeatureBuffer OutFeatBuff, IFeature InFeat) {
            try {
                // When SetData found both datums the same, a plain Project is enough. Otherwise
                // ProjectEx applies the transformation and direction that SetData stored on the
                // utilities object.
                if (m_SpatRefUtilities.DatumSame) {
                    IGeometry Geo = InFeat.Shape;
                    Geo.Project(m_TargetSpatRef);
                    OutFeatBuff.Shape = Geo; 
                }
                else {
                    IGeometry2 Geo = (IGeometry2)InFeat.Shape;
                    Geo.ProjectEx(m_TargetSpatRef, m_SpatRefUtilities.GeoTransDir, m_SpatRefUtilities.GeoTrans, false, 0, 0);
                    OutFeatBuff.Shape = Geo;
                }
            }
            catch (Exception e) {
                // The class name and OID are taken from the source feature for the log line and
                // for the rethrown message.
                IDataset TargetClassDS = InFeat.Class as IDataset;

                // Only this exact message is tolerated. The failure is logged with class name and
                // OID, the buffer's shape is set to null, and LoadFeature still inserts the
                // feature without geometry. Any other error aborts the load with the class name
                // and OID in the message.
                if (e.Message == "The coordinates or measures are out of bounds.") {
                    m_OutOfBoundError = true;
                    // The log file is created on the first out-of-bounds feature only, so a run
                    // without such failures writes no log.
                    if (m_sw == null) {
                        CreateLogFile();
                        LogMsg("Feature Class:" + TargetClassDS.Name + " OID:" + InFeat.OID + " Error:" + e.Message);
                    }
                    else { LogMsg("Feature Class:" + TargetClassDS.Name + " OID:" + InFeat.OID + " Error:" + e.Message); }
                    OutFeatBuff.Shape = null;
                }
                else { throw new ApplicationException("[ReprojectFeatGeom][" + TargetClassDS.Name + InFeat.OID + "]" + e.Message); }
            }
        }

        // copy input feature fields value/data to output features
        // assumes that the input feature class and output feature class definitions are identical in number of fields and data type
        // fields though they may be named or aliased different
        private void CopyFeatureFields(IFeatureBuffer featureBuffer, IFeature feature) {
            try {
                // specify the destination feature and fields
                IRowBuffer targetFeature = (IRowBuffer)featureBuffer;
                // Target fields are looked up by name in the buffer's own field set, not by
                // position.
                IFields targetFields = targetFeature.Fields;

                // specify the source feature and fields
                IFields sourceFields = feature.Fields;

                for (int i = 0; i <= sourceFields.FieldCount - 1; i++) {
                    if (CancelRequested) { return; }
                    IField sourceField = sourceFields.get_Field(i);
                    // Geometry is set separately by ReprojectFeatGeom, the OID is assigned on
                    // insert, and non-editable fields cannot be written.
                    if (sourceField.Type != esriFieldType.esriFieldTypeGeometry && sourceField.Type != esriFieldType.esriFieldTypeOID && sourceField.Editable) { // skip shape field and oid field
                        int targetIndex = targetFields.FindField(sourceField.Name);
                        // A source field with no same-named target field is skipped and its buffer
                        // value is not set.
                        if (targetIndex != -1) { featureBuffer.set_Value(targetIndex, feature.get_Value(i)); }
                    }
                }
            }
            catch (Exception e) { throw new ApplicationException("[CopyFeatureFields]" + e.Message); }
        }

        // load input data table into output data table
        private void LoadDataTable(string ObjectName) {
            try {
                // The source table is opened first so its row count can be shown. Both tables are
                // opened through name objects by GetDataTable.
                ITable InTable = GetDataTable(m_SourcePGDBPath, ObjectName);  
                if (CancelRequested) { return; }
                SetStatusBarMsg("Loading data table " + ObjectName + " " + InTable.RowCount(null).ToString() + " records ...");
                ITable OutTable = GetDataTable(m_TargetPGDBPath, ObjectName);
                if (CancelRequested) { return; }
                IQueryFilter QueryFilter = new QueryFilterClass();
                // The subfield list leaves out shape and BLOB fields, so those columns are not
                // read from the source.
                QueryFilter.SubFields = GetQueryFilterSubFields(QueryFilter, InTable);
                // The output field list is built from the input table's fields, in the same order.
                IFields Fields = CopyTableFields(OutTable, InTable);
                if (CancelRequested) { return; }
                IObjectLoader ObjectLoader = new ObjectLoaderClass();
                if (CancelRequested) { return; }
                IEnumInvalidObject InvalidTableRow;
                // Copies the rows selected by QueryFilter from InTable into OutTable. The DELTA_
                // tables removed later by DropDeltaTable are named after this loader's work in the
                // comments below.
                ObjectLoader.LoadObjects(null, InTable, QueryFilter, OutTable, Fields, false, 0, false, false, 10, out InvalidTableRow);
                if (CancelRequested) { return; }
            }
            catch (Exception e) { throw new ApplicationException("[LoadDataTable][" + ObjectName + "]" + e.Message); }
        }

        // copy table fields from input data table into output data table
        private IFields CopyTableFields(ITable outTable, ITable inTable) {
            try {
                IFields InFields = inTable.Fields;
                // Builds a new Fields collection that holds the input's field objects in input
                // order. The edit interface returned is the same object as OutFields.
                IFields OutFields = new FieldsClass();
                IFieldsEdit OutFieldsEdit = (IFieldsEdit)OutFields;
                for (int i = 0; i <= InFields.FieldCount - 1; i++) { // new fields did not inherit field's read-only property
                    IField Fields = InFields.get_Field(i);
                    OutFieldsEdit.AddField(Fields);
                }
                return OutFieldsEdit;
            }
            catch (Exception e) { throw new ApplicationException("[CopyTableFields]" + e.Message); }
        }

        // get output data table sub fields
        private string GetQueryFilterSubFields(IQueryFilter InQueryFilter, ITable InTable) {
            try {
                string OutString = string.Empty;
                // A list is built only when SubFields is "*", the value a new QueryFilterClass
                // starts with; otherwise an empty string is returned. Example: fields OBJECTID,
                // NAME, SHAPE (geometry) and DOC (BLOB) give "OBJECTID,NAME".
                if (InQueryFilter.SubFields == "*") {
                    for (int i = 0; i <= InTable.Fields.FieldCount - 1; i++) {
                        if (InTable.Fields.get_Field(i).Type != esriFieldType.esriFieldTypeGeometry && InTable.Fields.get_Field(i).Type != esriFieldType.esriFieldTypeBlob) { // ignore shape field and BLOB
                            if (OutString == "") { OutString = InTable.Fields.get_Field(i).Name; }
                            else { OutString = OutString + "," + InTable.Fields.get_Field(i).Name; }
                        }
                    }
                }
                return OutString;
            }
            catch (Exception e) { throw new ApplicationException("[GetQueryFilterSubFields]" + e.Message); }
        }

        // get data table
        private ITable GetDataTable(string WSPath, string ObjectName) {
            try {
                IWorkspace WS = GetWorkspace(WSPath, 0);
                // The name object reuses the open workspace's connection properties with the
                // Access factory ProgID. The table is then opened through a TableName, and a
                // missing table surfaces as an exception tagged "[GetTable]".
                IWorkspaceName WSName = new WorkspaceNameClass();
                WSName.WorkspaceFactoryProgID = "esriDataSourcesGDB.AccessWorkspaceFactory.1";
                WSName.ConnectionProperties = WS.ConnectionProperties;

                ITableName TableName = new TableNameClass();
                IDatasetName DatasetName = (IDatasetName)TableName;
                DatasetName.WorkspaceName = WSName;
                DatasetName.Name = ObjectName;
                IName Name = (IName)DatasetName;

                ITable Table = null;
                Table = (ITable)Name.Open();
                return Table;
            }
            catch (Exception e) { throw new ApplicationException("[GetTable]" + e.Message); }
        }

        // remove target workspace if its existence
        public void RemoveGeodatabase(string WorkspacePath) {
            try {
                // The geodatabase is deleted only if CanDelete allows it; otherwise the file is
                // left in place and no error is raised.
                IWorkspace WS = GetWorkspace(WorkspacePath, 0);
                IDataset DS = (IDataset)WS;
                if (DS.CanDelete()) {
                    // The worker's target workspace reference is dropped, a collection forced and
                    // the catalog parent refreshed before Delete is attempted.
                    m_TargetWS = null;
                    GC.Collect();
                    m_GxObj.Parent.Refresh();
                    DS.Delete();
                }
            }
            catch (Exception e) { throw new ApplicationException("[RemoveGeodatabase]" + e.Message); }
        }

        // make target workspace (empty)
        private IWorkspace MakeNewPGDB(string PGDBPath) {
            try {
                int LastBSlash = 0;
                // Splits the path at the last backslash. Example: "C:\data\out.mdb" gives folder
                // "C:\data" and name "out.mdb". A path with no backslash makes LastIndexOf return
                // -1, and Substring throws.
                LastBSlash = PGDBPath.LastIndexOf("\\");
                string PGDBPathNoDBName = PGDBPath.Substring(0, LastBSlash);
                string DBName = PGDBPath.Substring(LastBSlash + 1);
                IPropertySet PropSet = new PropertySetClass();
                PropSet.SetProperty("Database", PGDBPathNoDBName + "\\" + DBName);
                AccessWorkspaceFactory workspaceFactory = new AccessWorkspaceFactoryClass();
                // Create returns a name object, and opening it gives the workspace for the new
                // empty database.
                IName name = (IName)((IWorkspaceFactory)workspaceFactory).Create(PGDBPathNoDBName, DBName, PropSet, 0);
                IWorkspace workspace = (IWorkspace)name.Open();
                // m_TargetWS is assigned here and CopyGDBMetadata runs at once, so geodatabase
                // metadata is in place before any dataset is created.
                m_TargetWS = workspace;
                CopyGDBMetadata();
                return workspace;
            }
            catch (Exception e) { throw new Exception("[MakeNewPGDB]" + e.Message); }
        }

        // copy source geodatabase metadata
        private void CopyGDBMetadata() {
            // The export writes an XML file that the import reads back, so this order is required.
            // The file is the only hand-off between the two.
            CacheGDBMeta(m_GxObj);
            ImportGDBMetadata();
        }

        // cache source geodatabase metadata into a file
        private void CacheGDBMeta(IGxObject GxObj) {
            try {
                // The source catalog object is cast to IMetadata, so it must be a catalog object
                // that carries metadata.
                IMetadata MetaDB = (IMetadata)GxObj;
                ExportXML ExportMetaDB = new ExportXMLClass();
                // The file sits next to the source .mdb, and any earlier copy is deleted before
                // export.
                string Filename = Directory.GetParent(m_SourcePGDBPath) + "\\SourceGDBMetadata.xml";
                if (File.Exists(Filename)) { File.Delete(Filename); }
                ((IMetadataExport)ExportMetaDB).Export(MetaDB, Filename);
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // make new SDE workspace
        private IWorkspace MakeNewSDE(string DBPath) {
            // Splits the path at the last backslash. The part before it is the directory argument
            // passed to the SDE factory, and the part after it is the database name.
            int LastBSlash = 0;
            LastBSlash = DBPath.LastIndexOf("\\");
            string InstNameSDE = DBPath.Substring(0, LastBSlash);
            string DBName = DBPath.Substring(LastBSlash + 1);
            // Connection properties for the SDE factory are built here before Create and Open, in
            // the same way as for the Access case.
            IPropertySet PropSet = new PropertySetClass();
            PropSet.SetProperty("SERVER", "norrelin");
            PropSet.SetProperty("DATABASE", DBName);
            PropSet.SetProperty("USER", "default");
            PropSet.SetProperty("PASSWORD", "<password>");
            PropSet.SetProperty("INSTANCE", 5171);
            PropSet.SetProperty("VERSION", "sde.DEFAULT");
            SdeWorkspaceFactory workspaceFactory = new SdeWorkspaceFactoryClass();
            IName name = (IName)((IWorkspaceFactory)workspaceFactory).Create(InstNameSDE, DBName, PropSet, 0);
            IWorkspace workspace = (IWorkspace)name.Open();
            return workspace;
        }
      
        // copy domains
        private void CopyDomains(IWorkspace SourceWS, IWorkspace TargetWS) {
            try {
                // Domains are copied before any structure because CopySubtypes later looks them up
                // by name in the target workspace.
                IWorkspaceDomains2 WSDomains = (IWorkspaceDomains2)SourceWS;
                IWorkspaceDomains2 TargetWSDomains = (IWorkspaceDomains2)TargetWS;
                if (WSDomains.Domains != null) {
                    IEnumDomain EnumDomain = WSDomains.Domains;
                    EnumDomain.Reset();
                    IDomain Domain = EnumDomain.Next();
                    while (Domain != null) {
                        if (CancelRequested) { return; }
                        // Each source domain is cloned, and the clone is added to the target
                        // workspace.
                        IClone CloneDomain = (IClone)Domain;
                        TargetWSDomains.AddDomain((IDomain)CloneDomain.Clone());
                        Domain = EnumDomain.Next();
                    }
                }
            }
            catch (Exception e) { throw new Exception("[CopyDomains]" + e.Message); }
        }

        // set spatial reference domain to new custom spatial reference domain (this done so the ranges are within new source domain)
        private void SetSpatialDomainToSR() {
            try {
                double OrigX, OrigY, OrigPrec;
                OrigX = 0; OrigY = 0; OrigPrec = 0;
                // Moves the target reference's false origin to the utilities' XMin and YMin with
                // its Precision. This reference is then used for every feature dataset and
                // standalone feature class created in the target.
                m_TargetSpatRef.SetFalseOriginAndUnits(m_SpatRefUtilities.XMin, m_SpatRefUtilities.YMin, m_SpatRefUtilities.Precision);
                m_TargetSpatRef.GetFalseOriginAndUnits(ref OrigX, ref OrigY, ref OrigPrec);
                ISpatialReference SpatRefTolerance = m_TargetSpatRef;
                double MinX, MinY, MaxX, MaxY;
                MinX = 0; MinY = 0; MaxX = 0; MaxY = 0;
                SpatRefTolerance.GetDomain(out MinX, out MaxX, out MinY, out MaxY);
            }
            catch (Exception e) { throw new Exception(e.Message); }
        }

        // add input network feature class into network loader class
        private void AddFeatClsToNetworkLoader(IGeometricNetwork GeoNetwork, INetworkLoader2 NetLoader, esriFeatureType FeatureType) {
            try {
                // Lists the network's classes of the requested feature type, then adds each one to
                // the loader by name.
                IEnumFeatureClass FeatClses = GeoNetwork.get_ClassesByType(FeatureType);
                FeatClses.Reset();
                IFeatureClass FeatCls = FeatClses.Next();
                bool Add = false;
                while (FeatCls != null) {
                    Add = false;
                    IDataset FeatClsDS = FeatCls as IDataset; // cast feature class as dataset
                    if (CancelRequested) { return; }
                    // Applies only to simple junctions. The network's orphan junction class is
                    // recognised by name and left out, so only the network's other junction
                    // classes are added.
                    if (FeatureType == esriFeatureType.esriFTSimpleJunction) { // if creating orphan junction, make sure that it was not exist (avoid creating duplicate orphan junctions) 
                        IDataset OrphJuncFeatClsDS = GeoNetwork.OrphanJunctionFeatureClass as IDataset;
                        if (FeatClsDS.Name != OrphJuncFeatClsDS.Name) { Add = true; }
                    }
                    else { Add = true; }
                    if (Add) { NetLoader.AddFeatureClass(FeatClsDS.Name, FeatureType, null, false); }
                    FeatCls = FeatClses.Next();
                }
            }
            catch (Exception e) { throw new Exception("[AddFeatClsToNetworkLoader]" + e.Message); }
        }

        // make empty network loader class
        private void MakeNetworkLoader(IDataset InDS, IFeatureDataset OutFeatDS) {
            try {
                IGeometricNetwork InGeoNetwork = InDS as IGeometricNetwork;

                // The loader targets the output feature dataset and reuses the source network's
                // name and type with a snap tolerance of 1.
                INetworkLoader2 NetworkLoader = new NetworkLoaderClass();
                IDatasetName DSName = (IDatasetName)OutFeatDS.FullName; // geometric network feature dataset name in target pgdb
                NetworkLoader.FeatureDatasetName = DSName;
                NetworkLoader.NetworkName = InDS.Name;
                NetworkLoader.NetworkType = InGeoNetwork.NetworkType;
                NetworkLoader.SnapTolerance = 1;
                if (CancelRequested) { return; }

                // Complex edges are added first, then simple junctions, then simple edges.
                // LoadNetwork builds the network from what was added.
                AddFeatClsToNetworkLoader(InGeoNetwork, NetworkLoader, esriFeatureType.esriFTComplexEdge);// add complex edge
                if (CancelRequested) { return; }

                AddFeatClsToNetworkLoader(InGeoNetwork, NetworkLoader, esriFeatureType.esriFTSimpleJunction);// add simple junction
                if (CancelRequested) { return; }

                AddFeatClsToNetworkLoader(InGeoNetwork, NetworkLoader, esriFeatureType.esriFTSimpleEdge);// add simple edge
                if (CancelRequested) { return; }

                NetworkLoader.LoadNetwork();
            }
            catch (Exception e) { throw new Exception("[CopyGeometricNetwork]" + e.Message); }
        }

        // copy feature class structure (use create feature class method)
        private void CopyFeatClsStructure(IFeatureClass FeatCls, IFeatureDataset OutFeatDS, bool DropGeoNet) {
            try {
                IFeatureClass TargetFeatCls;
                UID FeatClsEXTCLSID, FeatClsCLSID;
                if (DropGeoNet) { // don't include Geometric Network if strip out network is set true, by setting CLSID and EXTCLSID to nothing
                    FeatClsCLSID = null;
                    FeatClsEXTCLSID = null;
                }
                else {
                    FeatClsEXTCLSID = FeatCls.EXTCLSID;
                    FeatClsCLSID = FeatCls.CLSID;
                }
                if (CancelRequested) { return; }
                IDataset FeatClsDS = FeatCls as IDataset;
                // Created as a simple feature class with the source's fields and shape field name
                // inside the target dataset. Its alias and metadata are copied right after.
                TargetFeatCls = OutFeatDS.CreateFeatureClass(FeatClsDS.Name, FeatCls.Fields, FeatClsCLSID, FeatClsEXTCLSID, esriFeatureType.esriFTSimple, FeatCls.ShapeFieldName, "");
                IObjectClass TargetObjClass = TargetFeatCls;
                IClassSchemaEdit ClassSchema = TargetObjClass as IClassSchemaEdit;
                ClassSchema.AlterAliasName(FeatCls.AliasName);
                CopyMetadata(FeatCls as IDataset, TargetFeatCls as IDataset);
            }
            catch (Exception e) {
                string ErrMsg = string.Empty;
                ErrMsg = "ArcGIS 9.2 geodatabases can only create/contain high precision feature classes. Older versions of ArcGIS did not always create high precision data. Users therefore need to migrate 9.1 and earlier datasets to a high precision geodatabase. There is a two step process to achieve an upgraded personal geodatabase: \n\n1. In ArcCatalog, right click the personal geodatabase, and go to Properties…\nClick Upgrade Personal Geodatabase button, then Click OK button to dismiss the dialog. \n\n2. In ArcMap, go to ArcToolbox>Data Management Tools>Database>UpgradeSpatial Reference.  Do this step to each dataset or to each stand alone feature class.\n\nRelated articles can also be found at ArcGIS9.2 Desktop Help>Geodatabase and ArcSDE>Building a geodatabase>Creating a geodatabase>Geodatabase migration>Migrating to high precision.";
                // Only the precision-mismatch message is replaced with upgrade guidance; every
                // other error passes through with its own message.
                if (e.Message == "The spatial reference precision models do not match.") { throw new Exception(ErrMsg); }
                else { throw new Exception(e.Message); }
            }
        }

        // check if input contain geometric network or not
        private void CopyNetwork(IWorkspace InWS, IFeatureWorkspace OutFeatWS) {
            // Copies nothing. It only scans each feature dataset's subsets and sets
            // m_NetworkDetected when one of them is a geometric network.
            try {
                IEnumDataset DSs = InWS.get_Datasets(esriDatasetType.esriDTAny);
                DSs.Reset();
                IDataset FeatDS = DSs.Next();
                while (FeatDS != null) {
                    if (CancelRequested) { return; }
                    if (FeatDS is IFeatureDataset) {
                        IEnumDataset FeatClss = FeatDS.Subsets;
                        FeatClss.Reset();
                        IDataset FeatCls = FeatClss.Next();
                        while (FeatCls != null) {
                            if (CancelRequested) { return; }
                            if (FeatCls is IGeometricNetwork) { m_NetworkDetected = true; }
                            FeatCls = FeatClss.Next();
                        }
                    }
                    FeatDS = DSs.Next();
                }
            }
            catch (Exception e) { throw new Exception("[CopyNetwork]" + e.Message); }
        }

        // copy metadata from source to target (that could either BE any type of dataset)
        private void CopyMetadata(IDataset SourceDS, IDataset TargetDS) {
            try {
                // Does nothing unless both datasets carry metadata. The whole /metadata XML is
                // copied, then the Sync attribute is set and a forced Synchronize refreshes the
                // properties that come from the target dataset itself.
                if (SourceDS is IMetadata && TargetDS is IMetadata) {
                    IMetadata SourceMeta = SourceDS as IMetadata;
                    IMetadata TargetMeta = TargetDS as IMetadata;
                    IXmlPropertySet2 SourceMetaProp = SourceMeta.Metadata as IXmlPropertySet2;
                    IXmlPropertySet2 TargetMetaProp;
                    string XmlDoc = SourceMetaProp.GetXml("/metadata");
                    TargetMetaProp = TargetMeta.Metadata as IXmlPropertySet2;
                    TargetMetaProp.SetXml(XmlDoc);
                    TargetMetaProp.SetAttribute("/*", "Sync", "TRUE", esriXmlSetPropertyAction.esriXSPAAddOrReplace); // set the synchronized attribute on the root element
                    TargetMeta.Metadata = TargetMetaProp as IPropertySet; // change to new metadata and synchronize
                    TargetMeta.Synchronize(esriMetadataSyncAction.esriMSAAlways, 0);
                }
            }
            catch (Exception e) { throw new Exception("[CopyNetwork]" + e.Message); }
        }

        // copy (and create) feature dataset structure
        private void CopyFeatureDatasetStructure(IFeatureWorkspace OutFeatWS, IFeatureDataset InFeatDS, bool DropGeoNet) {
            try {
                IFeatureWorkspace OrigFeatWS = (IFeatureWorkspace)InFeatDS.Workspace;
                IFeatureDataset OutFeatDS = null;
                // The dataset is created with m_TargetSpatRef, already adjusted by
                // SetSpatialDomainToSR, and member classes are created inside it.
                OutFeatDS = OutFeatWS.CreateFeatureDataset(InFeatDS.Name, m_TargetSpatRef); // create feature dataset
                CopyMetadata(InFeatDS, OutFeatDS); // copy feature dataset level metadata and sycronize
                IEnumDataset InFeatClses = InFeatDS.Subsets;
                InFeatClses.Reset();
                for (IDataset InFeatCls = InFeatClses.Next(); InFeatCls != null; InFeatCls = InFeatClses.Next()) {
                    if (CancelRequested) { return; }
                    // Geometric networks themselves are not created here for either DropGeoNet
                    // value. Only their member feature classes are handled by the branch below.
                    if (InFeatCls is IGeometricNetwork) { // if a geometric network
                        if (!DropGeoNet) { continue; }
                    }
                    else if (InFeatCls is IFeatureClass) { // if a feature class
                        bool Add = false;
                        IFeatureClass InFeatureCls = (IFeatureClass)InFeatCls;
                        SetStatusBarMsg("Creating feature class " + InFeatCls.Name + " structure ...");
                        // For a network class, the network's orphan junction class is recognised
                        // by name and not created. Every other class, network or plain, is
                        // created.
                        if (InFeatCls is INetworkClass) { // feature class part of the network
                            INetworkClass NetInFeatCls = (INetworkClass)InFeatCls;
                            IFeatureClass NetOrphJuncFeatCls = NetInFeatCls.GeometricNetwork.OrphanJunctionFeatureClass;
                            IDataset NetOrphJuncFeatClsDS = NetOrphJuncFeatCls as IDataset;
                            IDataset FeatClsDS = InFeatureCls as IDataset;
                            if (NetOrphJuncFeatClsDS.Name != FeatClsDS.Name) { Add = true; } // if not orphan junction feature class
                        }
                        else { Add = true; }
                        if (Add) {
                            CopyFeatClsStructure(InFeatureCls, OutFeatDS, DropGeoNet);
                            // Both classes are reopened by name, so subtypes are read from the
                            // source workspace and written to the class just created in the output
                            // workspace.
                            CopySubtypes(OrigFeatWS.OpenFeatureClass(InFeatCls.Name), OutFeatWS.OpenFeatureClass(InFeatCls.Name));
                        }
                    }
                    else { continue; }
                }
            }
            catch (Exception e) { throw new Exception(e.Message); }
        }

        // copy relationship class that is NOT embedded within a feature dataset
        private void CopyTopLevelRelClass(IWorkspace InWS, IFeatureWorkspace OutFeatWS) {
            try {
                // Enumerates only relationship classes stored at workspace level. Those inside
                // feature datasets are handled by CopyLowLevelRelClass.
                IEnumDataset RelClses = InWS.get_Datasets(esriDatasetType.esriDTRelationshipClass);
                RelClses.Reset();
                IDataset RelClsDS = RelClses.Next();
                IRelationshipClass InRelCls = null;
                IRelationshipClass OutRelCls = null;
                while (RelClsDS != null) {
                    if (CancelRequested) { return; }
                    InRelCls = (IRelationshipClass)RelClsDS;
                    IDataset OriginDS = (IDataset)InRelCls.OriginClass;
                    IDataset DestDS = (IDataset)InRelCls.DestinationClass;
                    SetStatusBarMsg("Creating relationship class " + RelClsDS.Name + " ...");
                    // Origin and destination are resolved by name in the output through GetClass,
                    // so both classes must already exist there. Every relationship property is
                    // copied, and GetRelClsFields supplies attribute fields only for attributed
                    // classes.
                    OutRelCls = OutFeatWS.CreateRelationshipClass(RelClsDS.Name, (IObjectClass)GetClass(OriginDS, OutFeatWS), (IObjectClass)GetClass(DestDS, OutFeatWS), InRelCls.ForwardPathLabel, InRelCls.BackwardPathLabel, InRelCls.Cardinality, InRelCls.Notification, InRelCls.IsComposite, InRelCls.IsAttributed, GetRelClsFields(InRelCls), InRelCls.OriginPrimaryKey, InRelCls.DestinationPrimaryKey, InRelCls.OriginForeignKey, InRelCls.DestinationForeignKey);
                    CopyMetadata(InRelCls as IDataset, OutRelCls as IDataset);
                    RelClsDS = RelClses.Next();
                }
            }
            catch (Exception e) { throw new Exception("[CopyTopLevelRelClass]" + e.Message); }
        }

        // copy relationship class that is embedded within a feature dataset
        private void CopyLowLevelRelClass(IWorkspace InWS, IFeatureWorkspace OutFeatWS) {
            try {
                // Visits each feature dataset, so the output must already hold a feature dataset
                // of the same name, created by CopyFeatureDatasetStructure.
                IEnumDataset FeatDSClses = InWS.get_Datasets(esriDatasetType.esriDTFeatureDataset);
                FeatDSClses.Reset();
                IFeatureDataset InFeatDS = (IFeatureDataset)FeatDSClses.Next();
                IRelationshipClass InRelCls = null;
                IRelationshipClass OutRelCls = null;
                while (InFeatDS != null) { // all datasets
                    if (CancelRequested) { return; }
                    IRelationshipClassContainer InRelClsContainer = (IRelationshipClassContainer)InFeatDS; // find all relationship classes for each feature dataset  
                    IRelationshipClassContainer OutRelClsContainer = (IRelationshipClassContainer)(OutFeatWS.OpenFeatureDataset(InFeatDS.Name));
                    IEnumRelationshipClass InRelClses = InRelClsContainer.RelationshipClasses;
                    InRelClses.Reset();
                    IRelationshipClass InRelClsNested = InRelClses.Next();
                    while (InRelClsNested != null) { // all Relationship Class
                        if (CancelRequested) { return; }
                        IDataset RelClsDS = (IDataset)InRelClsNested;
                        IDataset OriginDS = (IDataset)InRelClsNested.OriginClass;
                        IDataset DestDS = (IDataset)InRelClsNested.DestinationClass;
                        if (CancelRequested) { return; }
                        SetStatusBarMsg("Creating relationship class " + RelClsDS.Name + " ...");
                        // Created through the output dataset's container, so the new class sits
                        // inside that dataset, as its source does.
                        OutRelCls = OutRelClsContainer.CreateRelationshipClass(RelClsDS.Name, (IObjectClass)GetClass(OriginDS, OutFeatWS), (IObjectClass)GetClass(DestDS, OutFeatWS), InRelClsNested.ForwardPathLabel, InRelClsNested.BackwardPathLabel, InRelClsNested.Cardinality, InRelClsNested.Notification, InRelClsNested.IsComposite, InRelClsNested.IsAttributed, GetRelClsFields(InRelClsNested), InRelClsNested.OriginPrimaryKey, InRelClsNested.DestinationPrimaryKey, InRelClsNested.OriginForeignKey, InRelClsNested.DestinationForeignKey);
                        CopyMetadata(InRelClsNested as IDataset, OutRelCls as IDataset);
                        InRelClsNested = InRelClses.Next();
                    }
                    InFeatDS = (IFeatureDataset)FeatDSClses.Next();
                }
            }
            catch (Exception e) { throw new Exception("[CopyLowLevelRelClass]" + e.Message); }
        }

        // copy relationship classes 
        private void CopyRelClass(IWorkspace InWS, IFeatureWorkspace OutFeatWS) {
            // Workspace-level relationship classes are copied first, then those nested in feature
            // datasets.
            if (CancelRequested) { return; }
            CopyTopLevelRelClass(InWS, OutFeatWS);
            CopyLowLevelRelClass(InWS, OutFeatWS);
        }

        // Get as IClass
        private IClass GetClass(IDataset DS, IFeatureWorkspace OutFWS) {
            try {
                IClass ObjClass = null;
                // Feature classes are opened as feature classes and everything else as tables,
                // always by name in the output workspace.
                if (DS is IFeatureClass) { ObjClass = OutFWS.OpenFeatureClass(DS.Name); }
                else { ObjClass = OutFWS.OpenTable(DS.Name); }
                return ObjClass;
            }
            catch (Exception e) { throw new Exception("[GetClass]" + e.Message); }
        }

        // copy related class fields from input class fields
        private IFields GetRelClsFields(IRelationshipClass RelCls) {
            try {
                IFields RelClsFields = null;
                // Only an attributed relationship class has its own fields passed on; otherwise
                // null is returned.
                if (RelCls.IsAttributed) {
                    IClass Cls = (IClass)RelCls;
                    RelClsFields = Cls.Fields;
                }
                return RelClsFields;
            }
            catch (Exception e) { throw new Exception("[GetRelClsFields]" + e.Message); }
        }

        // copy feature class subtypes
        private void CopySubtypes(IFeatureClass InFeatCls, IFeatureClass OutFeatCls) {
            try {
                ISubtypes InSubtypes = (ISubtypes)InFeatCls;
                ISubtypes OutSubtypes = (ISubtypes)OutFeatCls;
                // Nothing is done for a class without subtypes. The subtype field is set before
                // AddSubtype because subtypes are keyed on it.
                if (!InSubtypes.HasSubtype) { return; }
                IDataset OutDataset = (IDataset)OutFeatCls;
                IWorkspaceDomains OutWSDomains = (IWorkspaceDomains)OutDataset.Workspace;
                IDomain InDomain = null;
                IDomain OutDomain = null;
                OutSubtypes.SubtypeFieldName = InSubtypes.SubtypeFieldName;
                IFields InFields = InFeatCls.Fields;
                int SubtypeCode = 0;
                string SubtypeName = string.Empty;
                IEnumSubtype EnumSubtype = InSubtypes.Subtypes;
                EnumSubtype.Reset();
                SubtypeName = EnumSubtype.Next(out SubtypeCode);
                // Enumeration ends on a null or empty name. Each subtype is added, then its
                // per-field defaults and domains are copied.
                while (SubtypeName != null && SubtypeName != string.Empty) { // add all Subtypes
                    if (CancelRequested) { return; }
                    OutSubtypes.AddSubtype(SubtypeCode, SubtypeName);
                    string InFieldName = string.Empty;
                    for (int i = 0; i <= InFields.FieldCount - 1; i++) { // transfer subtype fields
                        if (CancelRequested) { return; }
                        InFieldName = InFields.get_Field(i).Name;
                        object DefaultValue = InSubtypes.get_DefaultValue(SubtypeCode, InFieldName);
                        // A default is copied only for editable, non-geometry, non-OID fields, and
                        // only when it is not DBNull.
                        if (InFields.get_Field(i).Type != esriFieldType.esriFieldTypeGeometry && InFields.get_Field(i).Type != esriFieldType.esriFieldTypeOID && InFields.get_Field(i).Editable && DefaultValue != DBNull.Value) {
                            OutSubtypes.set_DefaultValue(SubtypeCode, InFieldName, DefaultValue);
                        }
                        // The domain is matched by name in the target workspace. If CopyDomains
                        // did not create it there, the field keeps no domain for that subtype.
                        InDomain = InSubtypes.get_Domain(SubtypeCode, InFieldName);
                        if (InDomain != null) {
                            OutDomain = OutWSDomains.get_DomainByName(InDomain.Name);
                            if (OutDomain != null && InFieldName != "Enabled") {/* ignore label point's enabled field*/ OutSubtypes.set_Domain(SubtypeCode, InFieldName, OutDomain); }
                        }
                    }
                    SubtypeName = EnumSubtype.Next(out SubtypeCode);
                }
                // The default subtype is set after every subtype has been added, so its code
                // already exists.
                OutSubtypes.DefaultSubtypeCode = InSubtypes.DefaultSubtypeCode; // transfer default Subtype
            }
            catch (Exception e) { throw new Exception("[CopySubtypes]" + e.Message); }
        }

        // Assign target spatial reference to input table structure spatial reference (prevent error when feature created)
        private void AssignSRToStandaloneFeatCls(IFields FeatClsFields, ISpatialReference TargetSpatRef) {
            try {
                // Every geometry field in the collection gets the target reference.
                // CopyStandAloneFeatClsStructure passes this same collection to
                // CreateFeatureClass.
                for (int j = 0; j <= FeatClsFields.FieldCount - 1; j++) {
                    if (CancelRequested) { return; }
                    IField FeatClsField = FeatClsFields.get_Field(j);
                    if (FeatClsField.Type == esriFieldType.esriFieldTypeGeometry) {
                        IGeometryDef FeatClsGeoDef = FeatClsField.GeometryDef;
                        IGeometryDefEdit FeatClsGeoDefEdit = (IGeometryDefEdit)FeatClsGeoDef;
                        FeatClsGeoDefEdit.SpatialReference = TargetSpatRef;
                    }
                }
            }
            catch (Exception e) { throw new ApplicationException("[AssignSRToStandaloneFeatCls]" + e.Message); }
        }

        // copy input table structure table (use create table method)
        private void CopyTableStructure(IDataset Dataset, IFeatureWorkspace FeatWS) {
            try {
                ITable InTable = (ITable)Dataset;
                if (CancelRequested) { return; }
                // Unlike feature classes, tables keep the source's class and extension IDs.
                ITable OutTable = FeatWS.CreateTable(Dataset.Name, InTable.Fields, InTable.CLSID, InTable.EXTCLSID, "");
                CopyMetadata(Dataset, OutTable as IDataset);
            }
            catch (Exception e) { throw new ApplicationException("[CopyTableStructure]" + e.Message); }
        }

        // copy standalone feature class structure (use create feature class method)
        private void CopyStandAloneFeatClsStructure(IDataset Dataset, IFeatureWorkspace FeatWS) {
            try {
                IFeatureClass InFeatCls = (IFeatureClass)Dataset;
                AssignSRToStandaloneFeatCls(InFeatCls.Fields, m_TargetSpatRef);
                if (CancelRequested) { return; }
                // Standalone feature classes are always created as simple classes with null class
                // IDs, whatever DropGeoNet is.
                IFeatureClass OutFeatCls = FeatWS.CreateFeatureClass(Dataset.Name, InFeatCls.Fields, null, null, esriFeatureType.esriFTSimple, InFeatCls.ShapeFieldName, "");
                CopyMetadata(Dataset, OutFeatCls as IDataset);
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // add input topology class into output topology class
        private void AddClassToTopology(IWorkspace InWS, IFeatureWorkspace OutFeatWS, ITopology InTopo, ITopology OutTopo) {
            try {
                ITopologyProperties TopoProp = InTopo as ITopologyProperties;
                IEnumFeatureClass FeatClses = TopoProp.Classes;
                FeatClses.Reset();
                IFeatureClass FeatCls = FeatClses.Next();
                IFeatureClass OutFeatCls = null;
                IDataset FeatClsDS = null;
                while (FeatCls != null) {
                    // A class is skipped if it is not a topology class or is not currently in the
                    // topology. Otherwise its same-named output class is added with the source's
                    // weight, XY rank and Z rank.
                    if (FeatCls is ITopologyClass) {
                        ITopologyClass InTopoClass = FeatCls as ITopologyClass;
                        if (InTopoClass.IsInTopology) {
                            FeatClsDS = FeatCls as IDataset;
                            OutFeatCls = OutFeatWS.OpenFeatureClass(FeatClsDS.Name);
                            if (OutFeatCls != null) { OutTopo.AddClass((IClass)OutFeatCls, InTopoClass.Weight, InTopoClass.XYRank, InTopoClass.ZRank, false); }
                        }
                    }
                    FeatCls = FeatClses.Next();
                }
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // add input topology rules into output topology
        private void AddRuleToTopology(IWorkspace InWS, IFeatureWorkspace OutFeatWS, ITopology InTopo, ITopology OutTopo) {
            try {
                ITopologyRuleContainer InTopoRuleContainer = (InTopo as ITopologyRuleContainer);
                ITopologyRuleContainer OutputTopoRuleContainer = (OutTopo as ITopologyRuleContainer);
                IEnumRule EnumRule = InTopoRuleContainer.Rules;
                EnumRule.Reset();
                IRule Rule = null;
                ITopologyRule TopoRule = null;
                ITopologyRule NewTopoRule = null;
                Rule = EnumRule.Next();
                while (Rule != null) {
                    TopoRule = (Rule as ITopologyRule);
                    NewTopoRule = new TopologyRuleClass();
                    NewTopoRule.AllDestinationSubtypes = TopoRule.AllDestinationSubtypes;
                    NewTopoRule.AllOriginSubtypes = TopoRule.AllOriginSubtypes;
                    NewTopoRule.DestinationSubtype = TopoRule.DestinationSubtype;
                    NewTopoRule.Name = TopoRule.Name;
                    NewTopoRule.OriginSubtype = TopoRule.OriginSubtype;
                    NewTopoRule.TopologyRuleType = TopoRule.TopologyRuleType;
                    NewTopoRule.TriggerErrorEvents = TopoRule.TriggerErrorEvents;
                    IFeatureWorkspaceManage2 WorkspaceManager = (InWS as IFeatureWorkspaceManage2);
                    // Class IDs differ between databases, so each rule's IDs are translated
                    // through names. The source ID gives a name in the source workspace, that name
                    // is opened in the output, and the output class's ID is used. Example: origin
                    // ID 12 named "Parcels" in the source becomes whatever ID "Parcels" has in the
                    // target, say 4.
                    string OriginClassName = WorkspaceManager.GetObjectClassNameByID(TopoRule.OriginClassID);
                    IFeatureClass FeatCls1 = OutFeatWS.OpenFeatureClass(OriginClassName);
                    NewTopoRule.OriginClassID = FeatCls1.ObjectClassID;
                    string DestinationClassName = WorkspaceManager.GetObjectClassNameByID(TopoRule.DestinationClassID);
                    IFeatureClass FeatCls2 = OutFeatWS.OpenFeatureClass(DestinationClassName);
                    NewTopoRule.DestinationClassID = FeatCls2.ObjectClassID;
                    // A rule that the output topology cannot accept is dropped without an error.
                    if (OutputTopoRuleContainer.get_CanAddRule(NewTopoRule)) { OutputTopoRuleContainer.AddRule(NewTopoRule); }
                    Rule = EnumRule.Next();
                }
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // copy/move the input topology into output feature workspace
           private void CopyTopology(IWorkspace InWS, IFeatureWorkspace OutFeatWS) {
            try {
                IEnumDataset InDSEnum = InWS.get_Datasets(esriDatasetType.esriDTFeatureDataset);
                IDataset InDS = null;
                IDataset OutDS = null;
                InDSEnum.Reset();
                InDS = InDSEnum.Next();
                ITopologyContainer2 InDSTopoContainer = null;
                ITopologyContainer2 OutDSTopoContainer = null;
                ITopology InTopo = null;
                ITopology OutTopo = null;
                while (InDS != null) {
                    if (CancelRequested) { return; }
                    InDSTopoContainer = (InDS as ITopologyContainer2); // find all feature dataset that contain topology
                    // Only feature datasets with at least one topology are handled. The output
                    // dataset is opened by the same name.
                    if (InDSTopoContainer != null && InDSTopoContainer.TopologyCount != 0) {
                        OutDS = OutFeatWS.OpenFeatureDataset(InDS.Name);
                        OutDSTopoContainer = (OutDS as ITopologyContainer2);
                        for (int i = 0; i <= InDSTopoContainer.TopologyCount - 1; i++) { // for each topology
                            InTopo = InDSTopoContainer.get_Topology(i);
                            IDataset InTopoDS = (InTopo as IDataset);
                            // Cluster tolerance and maximum error count are copied. Classes are
                            // added before rules because the rules refer to classes that must
                            // already be in the topology.
                            OutTopo = OutDSTopoContainer.CreateTopology(InTopoDS.Name, InTopo.ClusterTolerance, InTopo.MaximumGeneratedErrorCount, "");
                            SetStatusBarMsg("Creating topology " + InTopoDS.Name + "...");
                            AddClassToTopology(InWS, OutFeatWS, InTopo, OutTopo);
                            AddRuleToTopology(InWS, OutFeatWS, InTopo, OutTopo);
                        }
                    }
                    InDS = InDSEnum.Next();
                }
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // copy / move input workspace into target workspace
        private void CopyWorkspaceStructure(string SourcePGDB, string TargetPGDB, bool DropNetwork) {
            try {
                // MakeNewPGDB also stores m_TargetWS and imports the geodatabase metadata before
                // anything else is created.
                IWorkspace OutWS = MakeNewPGDB(TargetPGDB);
                if (OutWS == null) { return; }
                IFeatureWorkspace OutFeatWS = (IFeatureWorkspace)OutWS; // convert to feature workspace
                IWorkspaceFactory WSFactory = new AccessWorkspaceFactoryClass();
                if (CancelRequested) { return; }
                IWorkspace InWS = WSFactory.OpenFromFile(SourcePGDB, 0); // open existing pgdb
                SetStatusBarMsg("Copying domains ...");
                // Domains come first so the subtype copying inside feature datasets can find them
                // by name.
                CopyDomains(InWS, OutWS); // copy all domains
                if (CancelRequested) { return; }
                IEnumDataset InWSDSs = InWS.get_Datasets(esriDatasetType.esriDTAny); // copy standalone feature class, and feature datasets
                InWSDSs.Reset();
                IDataset InWSDS = InWSDSs.Next();
                while (InWSDS != null) { // filter out any other than feature class, table or feature datasets
                    if (CancelRequested) { return; }
                    // IFeatureClass is tested before ITable, because a feature class is also a
                    // table.
                    if (InWSDS is IFeatureClass) {
                        SetStatusBarMsg("Creating stand alone feature class " + InWSDS.Name + " structure ..."); // create standalone feature class
                        CopyStandAloneFeatClsStructure(InWSDS, OutFeatWS);
                    }
                    else if (InWSDS is ITable) {
                        SetStatusBarMsg("Creating table " + InWSDS.Name + " structure ..."); // create table
                        CopyTableStructure(InWSDS, OutFeatWS);
                    }
                    else if (InWSDS is IFeatureDataset) {
                        SetStatusBarMsg("Creating feature dataset " + InWSDS.Name + " structure ..."); // create all feature datasets & class within feature dataset
                        CopyFeatureDatasetStructure(OutFeatWS, (IFeatureDataset)InWSDS, DropNetwork);
                    }
                    InWSDS = InWSDSs.Next();
                }
                SetStatusBarMsg("Creating relationship classes ..."); // copy top level (non embedded) relationship classes (and embedded)
                // Relationship classes come last because GetClass opens their origin and
                // destination by name in the output.
                CopyRelClass(InWS, OutFeatWS);
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // check whether an 'system.mdw' file exists, needed by the OLEDB connection for deleting the Delta_ table (after the object loader), if not found create one!
        private void CheckSystemMdwFile(out string SystemMdwPath, out bool SystemMdwFound) {
            try {
                // Looks first in the user's application data folder, then under Program
                // Files\Common Files\System on the drive root of the system directory. Example: a
                // system directory on C: gives root "C:\".
                string AppDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string SysDir = Directory.GetDirectoryRoot(Environment.SystemDirectory + "\\");
                string TempSystemMdwPath = string.Empty;
                bool IsSystemMdWFound = true;
                if (File.Exists(AppDataDir + "\\Microsoft\\Access\\System.mdw")) { TempSystemMdwPath = AppDataDir + "\\Microsoft\\Access\\System.mdw"; }
                else if (File.Exists(SysDir + "Program Files\\Common Files\\System\\System.mdw")) { TempSystemMdwPath = SysDir + "Program Files\\Common Files\\System\\System.mdw"; }
                else { // if both (AppDataDir and SysDir) are not found
                    // When neither file exists, a copy is taken from the assembly's folder into
                    // the application data location. Found is reported as false so that
                    // DropDeltaTable deletes that copy afterwards.
                    IsSystemMdWFound = false;
                    string CodePath = this.GetType().Assembly.Location; // get code (dll) location    
                    string AssemblyMdwPath = Directory.GetParent(CodePath).ToString() + "\\System.mdw";
                    Directory.CreateDirectory(AppDataDir + "\\Microsoft\\Access");
                    // If the assembly folder has no System.mdw, File.Copy throws and the failure
                    // is rethrown as ApplicationException.
                    File.Copy(AssemblyMdwPath, AppDataDir + "\\Microsoft\\Access\\System.mdw");
                    TempSystemMdwPath = AppDataDir + "\\Microsoft\\Access\\System.mdw";
                }
                SystemMdwPath = TempSystemMdwPath;
                SystemMdwFound = IsSystemMdWFound;
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // grant public permission to MSysObject (needed for OLEdb connection, which were used for deleting "Delta_" table created by the object loader)
        private void GrantPublicToMSysObjects(string StrConn) {
            try {
                OleDbConnection Conn = new OleDbConnection();
                Conn.ConnectionString = StrConn;
                OleDbCommand Cmd = new OleDbCommand();
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.Text;
                // Gives read access to MSysObjects so that GetDELTADataset can list table names
                // from it.
                Cmd.CommandText = "GRANT SELECT ON TABLE MSysObjects TO PUBLIC";  
                Conn.Open();
                // The connection is closed whether or not the grant succeeds.
                try { Cmd.ExecuteNonQuery(); }
                finally { Conn.Close(); }
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // get Delta dataset from ado.net connection using OLEDB provider 
        private DataSet GetDELTADataset(OleDbConnection OleDbConn) {
            try {
                DataSet OutDataset = null;
                OleDbCommand OleDbCmd = new OleDbCommand();
                OleDbCmd.Connection = OleDbConn;
                // LIKE with "_" matches any single character, so it is bracketed to match only
                // names that start with "DELTA_".
                OleDbCmd.CommandText = "SELECT Name FROM  MSysObjects WHERE Name like 'DELTA[_]%' ";
                DataSet DS = new DataSet("DELTA");
                OleDbDataAdapter OleDbAdapter = new OleDbDataAdapter(OleDbCmd);
                // Fills table "DeltaTableNames" with one row per matching object name, in column
                // Name.
                OleDbAdapter.Fill(DS, "DeltaTableNames");
                OutDataset = DS;
                return OutDataset;
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // find and drop Delta table from target pgdb, delta table is a (event table as per ESRI geodatabase versioning), created by the object loader after loading data
        private void DropDeltaTable() {
            try {
                string SystemMdwPath; bool SystemMdwFound;
                CheckSystemMdwFile(out SystemMdwPath, out SystemMdwFound);
                // The connection string uses the Jet 4.0 provider as Admin in shared mode, with
                // the system database found or created by CheckSystemMdwFile.
                string MDBPath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + m_TargetPGDBPath + ";User ID=Admin;Mode=Share Deny None;Persist Security Info=False;Jet OLEDB:System Database=" + SystemMdwPath;
                // The grant runs on its own connection before the query connection is opened.
                GrantPublicToMSysObjects(MDBPath);
                OleDbConnection OledbConn = new OleDbConnection();
                OledbConn.ConnectionString = MDBPath;
                OledbConn.Open();
                try {
                DataSet DS = GetDELTADataset(OledbConn);
                DataTable DT = DS.Tables["DeltaTableNames"];
                DataColumn DC = DT.Columns["Name"];
                DataRow DR = null;
                string DropSQL = "DROP TABLE ";
                string DeltaTableName = string.Empty;
                OleDbCommand OleDbCmd = new OleDbCommand();
                OleDbCmd.Connection = OledbConn;
                for (int i = 0; i <= DT.Rows.Count - 1; i++) {
                    DR = DT.Rows[i];
                    DeltaTableName = DR[DC].ToString();
                    // Each name is bracketed and DropSQL is reset after every statement. Example:
                    // DELTA_X gives "DROP TABLE [DELTA_X]".
                    DropSQL += "[" + DeltaTableName + "]";
                    OleDbCmd.CommandText = DropSQL;
                    OleDbCmd.ExecuteNonQuery();
                    DropSQL = "DROP TABLE ";
                }
                }
                finally { OledbConn.Close(); }
                // The copy is removed only when CheckSystemMdwFile made it, and only after the
                // connection is closed.
                if (!SystemMdwFound) { File.Delete(SystemMdwPath); } // if original system.mdw does not exist in Application Data\Microsoft\Access, or its SysDir counterpart, delete the assembly's copy
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // compact target geodatabase
        private void CompactPGDB() {
            try {
                SetStatusBarMsg("Compacting geodatabase ...");
                // Skipped when the workspace cannot compact. A collection and a catalog refresh
                // come first, and any exception is discarded, so a failed compaction does not fail
                // the run.
                if (m_TargetWS != null && m_TargetWS is IDatabaseCompact) {
                    IDatabaseCompact DSCompact = (IDatabaseCompact)m_TargetWS;
                    GC.Collect(); m_GxObj.Parent.Refresh();
                    if (DSCompact.CanCompact()) { DSCompact.Compact(); }
                }
            }
            catch (Exception) { }
        }

        // get GeoTransformation object
        private IGeoTransformation GetGeoTrans(IGeographicCoordinateSystem SourceGCS, IGeographicCoordinateSystem TargetGCS, string GeoTransName) {
            try {
                IGeoTransformation SelectedGeoTrans = null;
                // Scans the transformations offered by the utilities for the requested name. The
                // last match wins, and null is returned when none matches.
                SortedList TransList = m_SpatRefUtilities.GetGeoTransSL(SourceGCS, TargetGCS, true, GeoTransName);
                ICollection TransListKeys = TransList.GetKeyList();
                foreach (string TransListKey in TransListKeys) {
                    IGeoTransformation GeoTrans = (IGeoTransformation)TransList[TransListKey];
                    if (GeoTrans.Name == GeoTransName) { SelectedGeoTrans = GeoTrans; }
                }
                return SelectedGeoTrans;
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // get GeoTransformation direction (esriTransformDirection.esriTransformReverse / Forward)
        private esriTransformDirection GetGeoTransDir(IGeographicCoordinateSystem SourceGCS, IGeographicCoordinateSystem TargetGCS, IGeoTransformation GeoTrans) {
            try {
                esriTransformDirection GeotransDirection = esriTransformDirection.esriTransformForward;
                ISpatialReference FromSR, ToSR;
                GeoTrans.GetSpatialReferences(out FromSR, out ToSR);
                // Direction comes from factory codes. From-source and to-target means forward;
                // from-target and to-source means reverse; if neither pair matches, the value
                // stays forward.
                if (FromSR.FactoryCode == SourceGCS.FactoryCode && ToSR.FactoryCode == TargetGCS.FactoryCode) { GeotransDirection = esriTransformDirection.esriTransformForward; }
                else if (FromSR.FactoryCode == TargetGCS.FactoryCode && ToSR.FactoryCode == SourceGCS.FactoryCode) { GeotransDirection = esriTransformDirection.esriTransformReverse; }
                return GeotransDirection;
            }
            catch (Exception e) { throw new ApplicationException("[GetGeoTransDir]" + e.Message); }
        }

        // set data
        private void SetData(SpatialRefUtilities SpatRefUtilities) {
            try {
                if (CancelRequested) { return; }
                // Any earlier target file is removed before anything new is created at that path.
                if (File.Exists(m_TargetPGDBPath)) { RemoveGeodatabase(m_TargetPGDBPath); } // if target pgdb exist remove it
                m_SpatRefUtilities = SpatRefUtilities;
                ISpatialReferenceFactory2 SpatRefFactory = new SpatialReferenceEnvironmentClass();
                if (CancelRequested) { return; }
                m_SourceSpatRef = SpatRefFactory.CreateESRISpatialReferenceFromPRJFile(SpatRefUtilities.SourceSpatRefPrjFile);
                if (CancelRequested) { return; }
                m_TargetSpatRef = SpatRefFactory.CreateESRISpatialReferenceFromPRJFile(SpatRefUtilities.TargetSpatRefPrjFile);
                // Adjusts the false origin right after the target reference is built and before
                // any dataset uses it.
                SetSpatialDomainToSR();
                if (CancelRequested) { return; }
                // Both .prj files are deleted once both references have been read, since they
                // serve only as input here.
                string SourcePRJPath = SpatRefUtilities.SourceSpatRefPrjFile; // remove both prj file on exit
                if (File.Exists(SourcePRJPath)) { File.Delete(SourcePRJPath); }
                if (CancelRequested) { return; }
                string TargetPRJPath = SpatRefUtilities.TargetSpatRefPrjFile;
                if (File.Exists(TargetPRJPath)) { File.Delete(TargetPRJPath); }
                // GeoTrans and GeoTransDir are stored on the utilities object that
                // ReprojectFeatGeom reads. This happens only when the datums differ.
                if (!m_SpatRefUtilities.DatumSame) { // assign geo trans and geo trans dir if datum are different
                    if (CancelRequested) { return; }
                    IGeographicCoordinateSystem SourceGCS = SpatRefUtilities.GetGCS(m_SourceSpatRef);
                    if (CancelRequested) { return; }
                    IGeographicCoordinateSystem TargetGCS = SpatRefUtilities.GetGCS(m_TargetSpatRef);
                    if (CancelRequested) { return; }
                    m_SpatRefUtilities.GeoTrans = GetGeoTrans(SourceGCS, TargetGCS, SpatRefUtilities.GeoTransformationName);
                    if (CancelRequested) { return; }
                    m_SpatRefUtilities.GeoTransDir = GetGeoTransDir(SourceGCS, TargetGCS, m_SpatRefUtilities.GeoTrans);
                }
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // import source geodatabase metadata
        private void ImportGxObjMeta(IGxObject GxObj) {
            try {
                // Imports only if the cached file exists, then sets Sync, forces synchronization
                // and deletes the file.
                if (GxObj != null) {
                    IMetadata GxObjProp = (IMetadata)GxObj;
                    ImportXML MetaDBImport = new ImportXMLClass();
                    string Filename = Directory.GetParent(m_SourcePGDBPath) + "\\SourceGDBMetadata.xml";
                    if (File.Exists(Filename)) {
                        ((IMetadataImport)MetaDBImport).Import(Filename, GxObjProp);
                        IXmlPropertySet2 GxObjMetaProp = GxObjProp.Metadata as IXmlPropertySet2;
                        GxObjMetaProp.SetAttribute("/*", "Sync", "TRUE", esriXmlSetPropertyAction.esriXSPAAddOrReplace); // set the synchronized attribute on the root element
                        GxObjProp.Metadata = GxObjMetaProp as IPropertySet; // change to new metadata and synchronize
                        GxObjProp.Synchronize(esriMetadataSyncAction.esriMSAAlways, 0);
                        File.Delete(Filename);
                    }
                }
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // discover source pgdb meta and write to/update target pgdb
        private void ImportGDBMetadata() {
            try {
                SetStatusBarMsg("Importing geodatabase metadata ...");
                IGxCatalog GxCatalog = new GxCatalogClass();
                int outShellType;
                // Resolves the target .mdb to a catalog object by full path. A null result or
                // shell type 0 means nothing is done. An enumeration contributes only its first
                // element.
                object o = GxCatalog.GetObjectFromFullName(m_TargetPGDBPath, out outShellType);
                GxCatalog.Close();
                IGxObject GxObj = null;
                if (o != null && outShellType != 0) {
                    if (o is IEnumGxObject) {
                        IEnumGxObject EnumGxObj = o as IEnumGxObject;
                        EnumGxObj.Reset();
                        GxObj = EnumGxObj.Next();
                        if (GxObj is IMetadata) { ImportGxObjMeta(GxObj); }
                    }
                    else if (o is IGxObject) {
                        GxObj = o as IGxObject;
                        ImportGxObjMeta(GxObj);
                    }
                }
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // discover target pgdb meta and update it
        private void UpdateGDBMetadata() {
            try {
                SetStatusBarMsg("Copying geodatabase metadata ...");
                IGxCatalog GxCatalog = new GxCatalogClass();
                int outShellType;
                object o = GxCatalog.GetObjectFromFullName(m_TargetPGDBPath, out outShellType);
                GxCatalog.Close();
                IGxObject GxObj = null;
                if (o != null && outShellType != 0) {
                    if (o is IEnumGxObject) {
                        IEnumGxObject EnumGxObj = o as IEnumGxObject;
                        EnumGxObj.Reset();
                        GxObj = EnumGxObj.Next();
                        if (GxObj is IMetadata) {
                            IMetadata GxObjProp = GxObj as IMetadata;
                            // EditMetadata runs first: it adds the processing step and can fill
                            // m_SpatRefInfo. The spatial reference and bounding updates then use
                            // that state and the lists gathered from earlier datasets.
                            EditMetadata(GxObjProp);
                            UpdateGDBSpatRefMeta(GxObjProp);
                            UpdateGDBBoundingMeta(GxObjProp);
                        }
                    }
                    else if (o is IGxObject) {
                        GxObj = o as IGxObject;
                        IMetadata GxObjProp = GxObj as IMetadata;
                        EditMetadata(GxObjProp);
                        UpdateGDBSpatRefMeta(GxObjProp);
                        UpdateGDBBoundingMeta(GxObjProp);
                    }
                }
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // add bounding to metadata node
        private void AddNewBoundingNode(XmlDocument XmlDoc, string NodeName, string NodeParent, string NodeValue) {
            try {
                // If the child element exists, only its text is replaced. Otherwise a new element
                // is appended under its parent, and the missing parent, spdom and idinfo are
                // created upward as needed. Example: spdom exists without bounding. The westbc
                // call creates bounding holding westbc and appends it to spdom; the eastbc call
                // then finds bounding and appends after its last child.
                XmlNode MetaNode = XmlDoc.SelectSingleNode("/metadata");
                XmlNode IdInfoNode = XmlDoc.SelectSingleNode("/metadata/idinfo");
                XmlNode SpDomNode = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom");
                XmlNode NodeParentNode = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/" + NodeParent);
                XmlNode ChildNameNode = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/" + NodeParent + "/" + NodeName);
                XmlElement NewNode = null;
                if (ChildNameNode == null) {
                    NewNode = XmlDoc.CreateElement(NodeName);
                    NewNode.InnerText = NodeValue;
                }
                else { ChildNameNode.InnerText = NodeValue; }
                if (ChildNameNode == null) { // if node does not exist
                    if (NodeParentNode != null) { // node parent exist
                        NodeParentNode.InsertAfter(NewNode, NodeParentNode.LastChild);
                    }
                    else { // if direct parent does not exist
                        NodeParentNode = XmlDoc.CreateElement(NodeParent);
                        NodeParentNode.AppendChild(NewNode);
                        if (SpDomNode != null) { // if spdom exist
                            SpDomNode.AppendChild(NodeParentNode);
                        }
                        else { // if spdom does not exist
                            SpDomNode = XmlDoc.CreateElement("spdom");
                            SpDomNode.AppendChild(NodeParentNode);
                            if (IdInfoNode != null) { // if idinfo exist
                                IdInfoNode.AppendChild(SpDomNode);
                            }
                            else { // if idinfo does not exist
                                IdInfoNode = XmlDoc.CreateElement("idinfo");
                                IdInfoNode.AppendChild(SpDomNode);
                                if (MetaNode != null) { // if metadata exist
                                    MetaNode.AppendChild(IdInfoNode);
                                }
                                else { // if metadata does not exist
                                    MetaNode = XmlDoc.CreateElement("metadata");
                                    MetaNode.AppendChild(IdInfoNode);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // update metadata bounding coordinate
        private void UpdateGDBBoundingMeta(IMetadata Meta) {
            try {
                if (m_WestbcAL.Count == 0) { return; } // nothing was cached, so there is no bounding information to write
                // After an ascending sort, west, south, left and bottom take the smallest values
                // and east, north, right and top the largest, giving the extent that covers every
                // cached dataset. Example: west values -120.3 and -118.1 give -120.3; east values
                // -117.0 and -115.2 give -115.2.
                m_WestbcAL.Sort(); m_EastbcAL.Sort(); m_NorthbcAL.Sort(); m_SouthbcAL.Sort();
                m_LeftbcAL.Sort(); m_RightbcAL.Sort(); m_BottombcAL.Sort(); m_TopbcAL.Sort();

                IXmlPropertySet2 MetaProp = Meta.Metadata as IXmlPropertySet2;
                string XmlDoc = MetaProp.GetXml("/metadata");
                XmlDocument Xmldoc = new XmlDocument();
                Xmldoc.LoadXml(XmlDoc);

                double Westbc, Eastbc, Northbc, Southbc, Leftbc, Rightbc, Bottombc, Topbc;
                // Each list holds one entry per dataset cached by CacheBounding, including -1 where
                // a node was missing.
                Westbc = (double)m_WestbcAL[0];
                Eastbc = (double)m_EastbcAL[m_EastbcAL.Count - 1];
                Northbc = (double)m_NorthbcAL[m_NorthbcAL.Count - 1];
                Southbc = (double)m_SouthbcAL[0];
                Leftbc = (double)m_LeftbcAL[0];
                Rightbc = (double)m_RightbcAL[m_RightbcAL.Count - 1];
                Bottombc = (double)m_BottombcAL[0];
                Topbc = (double)m_TopbcAL[m_TopbcAL.Count - 1];
                
                // Geographic bounds go under bounding and local bounds under lboundng. The values
                // are written with double.ToString.
                AddNewBoundingNode(Xmldoc, "westbc", "bounding", Westbc.ToString());
                AddNewBoundingNode(Xmldoc, "eastbc", "bounding", Eastbc.ToString());
                AddNewBoundingNode(Xmldoc, "northbc", "bounding", Northbc.ToString());
                AddNewBoundingNode(Xmldoc, "southbc", "bounding", Southbc.ToString());
                AddNewBoundingNode(Xmldoc, "leftbc", "lboundng", Leftbc.ToString());
                AddNewBoundingNode(Xmldoc, "rightbc", "lboundng", Rightbc.ToString());
                AddNewBoundingNode(Xmldoc, "bottombc", "lboundng", Bottombc.ToString());
                AddNewBoundingNode(Xmldoc, "topbc", "lboundng", Topbc.ToString());

                // The edited XML is written back and the Sync attribute set on the root before the
                // metadata is reassigned.
                MetaProp.SetXml(Xmldoc.InnerXml);
                MetaProp.SetAttribute("/*", "Sync", "TRUE", esriXmlSetPropertyAction.esriXSPAAddOrReplace); // set the synchronized attribute on the root element
                Meta.Metadata = MetaProp as IPropertySet;
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // update metadata spatial reference
        private void UpdateGDBSpatRefMeta(IMetadata Meta) {
            try {
                IXmlPropertySet2 MetaProp = Meta.Metadata as IXmlPropertySet2;
                string XmlDoc = MetaProp.GetXml("/metadata");
                XmlDocument Xmldoc = new XmlDocument();
                Xmldoc.LoadXml(XmlDoc);
                XmlNode SpRef = null;
                XmlNode MetaNode = Xmldoc.SelectSingleNode("/metadata");
                SpRef = Xmldoc.SelectSingleNode("/metadata/spref");
                if (MetaNode != null) {
                    // An existing spref element is detached and reused; otherwise a new one is
                    // created. Either way its content becomes the cached m_SpatRefInfo, and it is
                    // appended at the end of /metadata.
                    if (SpRef != null) { MetaNode.RemoveChild(SpRef); SpRef.InnerXml = string.Empty; } else { SpRef = Xmldoc.CreateElement("spref"); }
                    SpRef.InnerXml = m_SpatRefInfo;
                    MetaNode.AppendChild(SpRef);
                    MetaProp.SetXml(Xmldoc.InnerXml);
                    Meta.Metadata = MetaProp as IPropertySet;
                    Meta.Synchronize(esriMetadataSyncAction.esriMSAAlways, 0);
                }
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // add means of production to metadata level
        private void AddProcStepToMeta(XmlDocument XmlDoc) {
            try {
                XmlNode MetaNode = XmlDoc.SelectSingleNode("/metadata");
                XmlNode DataQualNode = XmlDoc.SelectSingleNode("/metadata/dataqual");
                XmlNode LineageNode = XmlDoc.SelectSingleNode("/metadata/dataqual/lineage");
                // The step text names the source and target references and is stamped with the
                // current local time. Missing lineage, dataqual or metadata elements are created
                // around it.
                XmlElement ProdCSNode = XmlDoc.CreateElement("procstep"); // procedure step
                XmlElement ProDescNode = XmlDoc.CreateElement("procdesc"); // description
                ProDescNode.InnerText = "Reprojected from " + m_SourceSpatRef.Name + " to " + m_TargetSpatRef.Name + ".";
                XmlElement ProDateNode = XmlDoc.CreateElement("procdate"); // date
                ProDateNode.InnerText = DateTime.Now.ToString();
                ProdCSNode.AppendChild(ProDescNode);
                ProdCSNode.AppendChild(ProDateNode);
                if (LineageNode != null) {
                    LineageNode.InsertAfter(ProdCSNode, LineageNode.LastChild);
                }
                else {
                    LineageNode = XmlDoc.CreateElement("lineage");
                    LineageNode.AppendChild(ProdCSNode);
                    if (DataQualNode != null) {
                        DataQualNode.AppendChild(LineageNode);
                    }
                    else {
                        DataQualNode = XmlDoc.CreateElement("dataqual");
                        DataQualNode.AppendChild(LineageNode);
                        if (MetaNode != null) {
                            MetaNode.AppendChild(DataQualNode);
                        }
                        else {
                            MetaNode = XmlDoc.CreateElement("metadata");
                            MetaNode.AppendChild(DataQualNode);
                        }
                    }
                }
                XmlNode SpRef = null;
                // m_SpatRefInfo is taken from the first document seen that has an spref element.
                // While none has been found, every call looks again.
                if (m_SpatRefElem == null) {
                    SpRef = XmlDoc.SelectSingleNode("/metadata/spref");
                    m_SpatRefElem = SpRef;
                    if (SpRef != null) { m_SpatRefInfo = m_SpatRefElem.InnerXml; }
                }
            }
            catch (Exception) { }
        }

        // cache bounding 
        private void CacheBounding(XmlDocument XmlDoc) {
            try {
                XmlNode Westbc = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/bounding/westbc");
                XmlNode Eastbc = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/bounding/eastbc");
                XmlNode Northbc = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/bounding/northbc");
                XmlNode Southbc = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/bounding/southbc");
                XmlNode Leftbc = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/lboundng/leftbc");
                XmlNode Rightbc = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/lboundng/rightbc");
                XmlNode Bottombc = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/lboundng/bottombc");
                XmlNode Topbc = XmlDoc.SelectSingleNode("/metadata/idinfo/spdom/lboundng/topbc");
                // A missing node leaves -1 in its place. Every call appends exactly one value to
                // each of the eight lists.
                double WestbcD = -1, EastbcD = -1, NorthbcD = -1, SouthbcD = -1, LeftbcD = -1, RightbcD = -1, BottombcD = -1, TopbcD = -1;
                if (Westbc != null) { WestbcD = Convert.ToDouble(Westbc.InnerText); }
                if (Eastbc != null) { EastbcD = Convert.ToDouble(Eastbc.InnerText); }
                if (Northbc != null) { NorthbcD = Convert.ToDouble(Northbc.InnerText); }
                if (Southbc != null) { SouthbcD = Convert.ToDouble(Southbc.InnerText); }
                m_WestbcAL.Add(WestbcD); m_EastbcAL.Add(EastbcD); m_NorthbcAL.Add(NorthbcD); m_SouthbcAL.Add(SouthbcD);
                if (Leftbc != null) { LeftbcD = Convert.ToDouble(Leftbc.InnerText); }
                if (Rightbc != null) { RightbcD = Convert.ToDouble(Rightbc.InnerText); }
                if (Bottombc != null) { BottombcD = Convert.ToDouble(Bottombc.InnerText); }
                if (Topbc != null) { TopbcD = Convert.ToDouble(Topbc.InnerText); }
                m_LeftbcAL.Add(LeftbcD); m_RightbcAL.Add(RightbcD); m_BottombcAL.Add(BottombcD); m_TopbcAL.Add(TopbcD);
            }
            catch (Exception) { }
        }

        // edit metadata
        private void EditMetadata(IMetadata SourceMD) {
            try {
                IXmlPropertySet2 OutFeatMetaProp = SourceMD.Metadata as IXmlPropertySet2;
                string XmlDoc = OutFeatMetaProp.GetXml("/metadata");
                XmlDocument Xmldoc = new XmlDocument();
                Xmldoc.LoadXml(XmlDoc);
                // A set flag makes this call cache the document's bounds and then clears the flag,
                // so only the dataset updated right after the flag was set is cached.
                if (m_IsFeatureDataset) { CacheBounding(Xmldoc); m_IsFeatureDataset = false; }
                if (m_IsStandAloneFeatCls) { CacheBounding(Xmldoc); m_IsStandAloneFeatCls = false; }
                // Every metadata document edited here, at dataset or geodatabase level, gets a new
                // processing step.
                AddProcStepToMeta(Xmldoc);
                // The edited XML is written back and a forced Synchronize refreshes the properties
                // that come from the dataset itself.
                OutFeatMetaProp.SetXml(Xmldoc.InnerXml);
                SourceMD.Metadata = OutFeatMetaProp as IPropertySet;
                SourceMD.Synchronize(esriMetadataSyncAction.esriMSAAlways, 0);
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // update target dataset metadata
        private void UpdateDSMeta(IDataset DS) {
            try {
                if (DS is IMetadata) {
                    IMetadata MetaProp = DS as IMetadata;
                    // Only XML metadata is handled. It is synchronized first so it reflects the
                    // target dataset, then edited.
                    if (MetaProp.Metadata is IXmlPropertySet) {
                        MetaProp.Synchronize(esriMetadataSyncAction.esriMSAAlways, 0);
                        EditMetadata(MetaProp);
                    }
                }
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // update metadata
        private void UpdateMetadata() {
            try {
                // The lists are recreated on every run, so bounds never carry over from an earlier
                // run.
                m_WestbcAL = new ArrayList(); m_EastbcAL = new ArrayList(); m_NorthbcAL = new ArrayList(); m_SouthbcAL = new ArrayList();
                m_LeftbcAL = new ArrayList(); m_RightbcAL = new ArrayList(); m_BottombcAL = new ArrayList(); m_TopbcAL = new ArrayList();

                AccessWorkspaceFactory WSFactory = new AccessWorkspaceFactoryClass();
                IWorkspace TargetWS = ((IWorkspaceFactory)WSFactory).OpenFromFile(m_TargetPGDBPath, 0);

                IEnumDataset DSEnum = TargetWS.get_Datasets(esriDatasetType.esriDTAny);
                DSEnum.Reset(); IDataset DS = DSEnum.Next();
                IFeatureClassContainer FeatClassContainer;
                IEnumFeatureClass EnumFeatClass;
                IFeatureClass FeatClass;
                IDataset FeatClassDataset = null;
                while (DS != null) {
                    if (DS is IFeatureClass) { // if feature class update it (this cover standalone feature class)
                        FeatClass = (IFeatureClass)DS;
                        FeatClassDataset = FeatClass as IDataset;
                        SetStatusBarMsg("Updating " + FeatClassDataset.Name + " metadata ...");
                        // Standalone feature classes and feature datasets set a flag so their
                        // bounds are cached.
                        m_IsStandAloneFeatCls = true;
                        UpdateDSMeta(FeatClassDataset);
                    }
                    else if (DS is IFeatureDataset) { // if feature dataset update it as well as any feature classes within it
                        m_IsFeatureDataset = true;
                        SetStatusBarMsg("Updating " + DS.Name + " metadata ...");
                        UpdateDSMeta(DS);
                        FeatClassContainer = (IFeatureClassContainer)DS;
                        EnumFeatClass = FeatClassContainer.Classes;
                        EnumFeatClass.Reset();
                        FeatClass = EnumFeatClass.Next();
                        // Member classes of a feature dataset are updated without a flag, so their
                        // bounds are not added to the lists.
                        while (FeatClass != null) {
                            FeatClassDataset = FeatClass as IDataset;
                            SetStatusBarMsg("Updating " + FeatClassDataset.Name + " metadata ...");
                            UpdateDSMeta(FeatClassDataset);
                            FeatClass = EnumFeatClass.Next();
                        }
                    }
                    DS = DSEnum.Next();
                }
                SetStatusBarMsg("Updating geodatabase level metadata ...");
                // Geodatabase-level metadata comes last because it uses the bounds and spatial
                // reference gathered above.
                UpdateGDBMetadata();  // finally update pgdb level metadata
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        // get geodatabase name without extension
        private string GetTargetGDBName(string FullPath) {
            try {
                int LastFSlash = FullPath.LastIndexOf("\\");
                int LastMdb = FullPath.LastIndexOf(".");
                // Takes the text between the last backslash and the last dot. Example:
                // "C:\data\out.mdb" has its backslash at 7 and dot at 11, so Substring(8, 3) gives
                // "out".
                string Result = FullPath.Substring(LastFSlash + 1, LastMdb - LastFSlash - 1);
                return Result;
            }
            catch (Exception e) { throw new ApplicationException("[GetTargetGDBName]" + e.Message); }
        }

        // set the application status bar message
        private void SetStatusBarMsg(string Msg) { m_App.StatusBar.set_Message(0, Msg); }

        // create log file
        private void CreateLogFile() {
            string CurrYear, CurrMonth, CurrDay, CurrentDate;
            CurrYear = DateTime.Now.Year.ToString();
            CurrMonth = DateTime.Now.Month.ToString("00");
            CurrDay = DateTime.Now.Day.ToString("00");
            // Month and day are zero-padded, so each date gives its own digits.
            CurrentDate = CurrYear + CurrMonth + CurrDay;
            // The log goes next to the target, named ReproToolLog_ followed by the date, an
            // underscore and the target name, with a .txt extension.
            m_LogFilePath = Directory.GetParent(m_TargetPGDBPath) + "\\ReproToolLog_" + CurrentDate + "_" + GetTargetGDBName(m_TargetPGDBPath) + ".txt";
            // Any existing log of that name is deleted first, so the appending writer starts from
            // an empty file.
            if (File.Exists(m_LogFilePath)) { File.Delete(m_LogFilePath); }
            m_sw = new StreamWriter(m_LogFilePath, true);
        }

        // log message
        private void LogMsg(string msg) { m_sw.WriteLine(msg); m_sw.Flush(); }
    }
}
