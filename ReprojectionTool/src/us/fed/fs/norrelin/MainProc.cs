using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.EditorExt;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.NetworkAnalysis;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Utility;
using ESRI.ArcGIS.esriSystem;
using System;
using ReprojectionTool;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using esriSystem = ESRI.ArcGIS.esriSystem;

namespace us.fed.fs.norrelin
{
	/// <summary>
	/// Dialog that collects the output geodatabase path, target spatial reference, optional
	/// geographic transformation and XY domain, then runs a ReprojectionWorker and records whether
	/// it completed, failed or was cancelled.
	/// </summary>
	public class MainProc : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtSource;
		private System.Windows.Forms.TextBox txtTarget;
		private System.Windows.Forms.TextBox txtSpatRef;
		private System.Windows.Forms.Button btnTarget;
		private System.Windows.Forms.Button btnSpatRef;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbGeoTransformation;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtInputSpatRef;

		private IApplication m_App = null;
		private IGxObject m_GxObj;
		private SpatialRefUtilities m_SpatRefUtilities = null;
		private ISpatialReference m_TargetSpatRef = null;
		private ISpatialReference m_SourceSpatRef = null;		
		private SortedList m_GeoTransSL = null;
		private bool m_IsDatumSame = true;
		private string m_SourceSRPrj = @"\SourceSpatRef.prj";
		private string m_TargetSRPrj = @"\TargetSpatRef.prj";
		private ReprojectionWorker m_ReproWorker = null;
		private Label lblNetwork;
		private int m_OriginalLblNetworkHeight = 0;
		private int m_OriginalBtnOKTop = 0;
		private int m_OriginalBtnCancelTop = 0;
		private int m_OriginalFormHeight = 0;
		private Button btnSpatialDomain;
		private IGeoTransformation m_GeoTrans = null;
		private string m_DisplayMsg = string.Empty;
		private bool m_Cancelled = false;
		private bool m_Failed = false;
		private bool m_Completed = false;
		private bool m_NetworkDetected = false;
		private bool m_IsEmptySchema = false;

		private double m_MinX = 0.0;
		private double m_MinY = 0.0;
		private double m_MaxX = 0.0;
		private double m_MaxY = 0.0;

		private double m_Precision = 0.0;

		/// <summary>
		/// These four stay -1 until a domain is computed or set in the Options dialog; btnOK_Click
		/// and btnSpatialDomain_Click treat MinX and MinY both being -1 as "no domain yet".
		/// </summary>
		private double m_MinXAfterShift = -1;
		private double m_MinYAfterShift = -1;
		private double m_MaxXAfterShift = -1;
		private double m_MaxYAfterShift = -1;

		private bool m_HasXYPrecisionDefined = false;
		/// <summary>
		/// Filled only when the chosen target spatial reference already has XY precision defined,
		/// and then handed to the Options dialog.
		/// </summary>
		private double m_ImportedXMin = -1;
		private double m_ImportedYMin = -1;
		private double m_ImportedPrecision = -1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MainProc(IApplication App, IGxObject GxObj)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_GxObj = GxObj;
			m_App = App;
		}

		/// <summary>
		/// Releases COM and helper references held by the form.
		/// </summary>
		~MainProc()
		{
			m_GxObj = null;
			m_App = null;
			m_SpatRefUtilities = null;
			m_TargetSpatRef = null;
			m_SourceSpatRef = null;			
			m_GeoTransSL = null;
			m_GeoTrans = null;
			m_ReproWorker = null;
		}

		/// <summary>
		/// Read by the caller after the dialog closes; set only when the reprojection completes.
		/// </summary>
		public string DisplayMsg
		{
			get{return m_DisplayMsg;}
			set{m_DisplayMsg = value;}
		}

		public bool Cancelled
		{
			get{return m_Cancelled;}
			set{m_Cancelled = value;}
		}

		public bool Failed
		{
			get{return m_Failed;}
			set{m_Failed = value;}
		}

		public bool Completed
		{
			get{return m_Completed;}
			set{m_Completed = value;}
		}

		#region Control Events
		#region Form Events
		private void MainProc_Closed(object sender, System.EventArgs e)
		{
			m_App.StatusBar.set_Message(0, "");
		}

		private void MainProc_Load(object sender, System.EventArgs e)
		{
			lblNetwork.Width = cmbGeoTransformation.Width;
			lblNetwork.Left = cmbGeoTransformation.Left;
			// Keep the designer positions before DisplayNetworks runs, because it computes the new
			// positions as offsets from these values.
			m_OriginalBtnOKTop = btnOK.Top;
			m_OriginalBtnCancelTop = btnCancel.Top;
			m_OriginalFormHeight = this.Height;
			m_OriginalLblNetworkHeight = lblNetwork.Height;

			m_SpatRefUtilities = new SpatialRefUtilities(m_App);
			txtSource.Text = GetSourcePGDBFullPath();
			txtSource.Enabled = false;
			m_SourceSpatRef = m_SpatRefUtilities.GetSpatRef(this.txtSource.Text);
			txtInputSpatRef.Text = m_SourceSpatRef.Name;
			txtInputSpatRef.Enabled = false;		
			btnOK.Enabled = false;
			btnSpatialDomain.Enabled = false;

			IGxDatabase GxDb = null;
			IWorkspace Ws = null;

			// The form assumes the selected catalog object is a database; a different object type
			// makes this cast throw.
			GxDb = (IGxDatabase)m_GxObj;
			Ws = GxDb.Workspace;

			// Any geometric network found here is reported up front, because the output will not
			// contain it.
			SortedList myList = GetNetworks(Ws);
			if(myList.Count != 0)
			{
				m_NetworkDetected = true;
				DisplayNetworks(myList);
			}
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion


		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainProc));
			this.txtSource = new System.Windows.Forms.TextBox();
			this.txtTarget = new System.Windows.Forms.TextBox();
			this.txtSpatRef = new System.Windows.Forms.TextBox();
			this.btnTarget = new System.Windows.Forms.Button();
			this.btnSpatRef = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbGeoTransformation = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtInputSpatRef = new System.Windows.Forms.TextBox();
			this.lblNetwork = new System.Windows.Forms.Label();
			this.btnSpatialDomain = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtSource
			// 
			this.txtSource.Location = new System.Drawing.Point(24, 32);
			this.txtSource.Name = "txtSource";
			this.txtSource.Size = new System.Drawing.Size(256, 20);
			this.txtSource.TabIndex = 0;
			this.txtSource.Text = "";
			// 
			// txtTarget
			// 
			this.txtTarget.BackColor = System.Drawing.Color.White;
			this.txtTarget.Enabled = false;
			this.txtTarget.Location = new System.Drawing.Point(24, 128);
			this.txtTarget.Name = "txtTarget";
			this.txtTarget.Size = new System.Drawing.Size(256, 20);
			this.txtTarget.TabIndex = 1;
			this.txtTarget.Text = "";
			this.txtTarget.TextChanged += new System.EventHandler(this.txtTarget_TextChanged);
			// 
			// txtSpatRef
			// 
			this.txtSpatRef.BackColor = System.Drawing.Color.White;
			this.txtSpatRef.Enabled = false;
			this.txtSpatRef.Location = new System.Drawing.Point(24, 176);
			this.txtSpatRef.Name = "txtSpatRef";
			this.txtSpatRef.Size = new System.Drawing.Size(256, 20);
			this.txtSpatRef.TabIndex = 2;
			this.txtSpatRef.Text = "";
			// 
			// btnTarget
			// 
			this.btnTarget.Image = ((System.Drawing.Image)(resources.GetObject("btnTarget.Image")));
			this.btnTarget.Location = new System.Drawing.Point(288, 128);
			this.btnTarget.Name = "btnTarget";
			this.btnTarget.Size = new System.Drawing.Size(24, 24);
			this.btnTarget.TabIndex = 3;
			this.btnTarget.Click += new System.EventHandler(this.btnTarget_Click);
			// 
			// btnSpatRef
			// 
			this.btnSpatRef.Image = ((System.Drawing.Image)(resources.GetObject("btnSpatRef.Image")));
			this.btnSpatRef.Location = new System.Drawing.Point(288, 176);
			this.btnSpatRef.Name = "btnSpatRef";
			this.btnSpatRef.Size = new System.Drawing.Size(24, 24);
			this.btnSpatRef.TabIndex = 4;
			this.btnSpatRef.Click += new System.EventHandler(this.btnSpatRef_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(56, 280);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(48, 24);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(200, 280);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(56, 24);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(248, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Input Personal Geodatabase";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(288, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "Output Personal Geodatabase";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 160);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(248, 16);
			this.label3.TabIndex = 9;
			this.label3.Text = "Output Coordinate System";
			// 
			// cmbGeoTransformation
			// 
			this.cmbGeoTransformation.BackColor = System.Drawing.Color.White;
			this.cmbGeoTransformation.Enabled = false;
			this.cmbGeoTransformation.Location = new System.Drawing.Point(24, 224);
			this.cmbGeoTransformation.Name = "cmbGeoTransformation";
			this.cmbGeoTransformation.Size = new System.Drawing.Size(256, 21);
			this.cmbGeoTransformation.TabIndex = 10;
			this.cmbGeoTransformation.SelectedIndexChanged += new System.EventHandler(this.cmbGeoTransformation_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 208);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(216, 16);
			this.label4.TabIndex = 11;
			this.label4.Text = "Geographic Transformation";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(24, 64);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(256, 16);
			this.label5.TabIndex = 13;
			this.label5.Text = "Input Coordinate System";
			// 
			// txtInputSpatRef
			// 
			this.txtInputSpatRef.Location = new System.Drawing.Point(24, 80);
			this.txtInputSpatRef.Name = "txtInputSpatRef";
			this.txtInputSpatRef.Size = new System.Drawing.Size(256, 20);
			this.txtInputSpatRef.TabIndex = 14;
			this.txtInputSpatRef.Text = "";
			// 
			// lblNetwork
			// 
			this.lblNetwork.Location = new System.Drawing.Point(32, 264);
			this.lblNetwork.Name = "lblNetwork";
			this.lblNetwork.Size = new System.Drawing.Size(248, 0);
			this.lblNetwork.TabIndex = 15;
			// 
			// btnSpatialDomain
			// 
			this.btnSpatialDomain.Location = new System.Drawing.Point(288, 224);
			this.btnSpatialDomain.Name = "btnSpatialDomain";
			this.btnSpatialDomain.Size = new System.Drawing.Size(56, 24);
			this.btnSpatialDomain.TabIndex = 16;
			this.btnSpatialDomain.Text = "Options";
			this.btnSpatialDomain.Click += new System.EventHandler(this.btnSpatialDomain_Click);
			// 
			// MainProc
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(362, 311);
			this.ControlBox = false;
			this.Controls.Add(this.btnSpatialDomain);
			this.Controls.Add(this.lblNetwork);
			this.Controls.Add(this.txtInputSpatRef);
			this.Controls.Add(this.txtSpatRef);
			this.Controls.Add(this.txtTarget);
			this.Controls.Add(this.txtSource);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cmbGeoTransformation);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnSpatRef);
			this.Controls.Add(this.btnTarget);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainProc";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MINENIA Reprojection Tool 1.2.1";
			this.Load += new System.EventHandler(this.MainProc_Load);
			this.Closed += new System.EventHandler(this.MainProc_Closed);
			this.LostFocus += new System.EventHandler(this.MainProc_Closed);
			this.Leave += new System.EventHandler(this.MainProc_Closed);
			this.Deactivate += new System.EventHandler(this.MainProc_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Puts a shared schema lock on every dataset in the output geodatabase.
		/// </summary>
		private void DisconnectDatasets()
		{
			AccessWorkspaceFactory AccessWsFact = null;
			IWorkspaceFactory WsFact = null;
			IWorkspace Ws = null;
			IEnumDataset EnumDs = null;
			IDataset Ds = null;
			ISchemaLock SchemaLock = null;

			AccessWsFact = new AccessWorkspaceFactoryClass();
			WsFact = (IWorkspaceFactory)AccessWsFact;
			Ws = WsFact.OpenFromFile(this.txtTarget.Text, 0);

			EnumDs = Ws.get_Datasets(esriDatasetType.esriDTAny);
			EnumDs.Reset();
			Ds = EnumDs.Next();

			while (Ds != null)
			{
				SchemaLock = Ds as ISchemaLock;
				SchemaLock.ChangeSchemaLock(esriSchemaLock.esriSharedSchemaLock);
				Ds = EnumDs.Next();
			}
		}

		private void txtTarget_TextChanged(object sender, System.EventArgs e)
		{
			// Paths are compared without regard to case, so "C:\A.mdb" and "c:\a.mdb" count as the
			// same file and the output box is cleared.
			if (this.txtTarget.Text.ToUpper() == this.txtSource.Text.ToUpper())
			{
				System.Windows.Forms.MessageBox.Show("Duplicate name as the source geodatabase.\nRename the output geodatabase.", "Output Validation",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtTarget.Text = string.Empty;
			}
		}

		/// <summary>
		/// Maps the selected name back to its transformation object and computes a default domain
		/// for it.
		/// </summary>
		private void cmbGeoTransformation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Options button is only activated after geo trans has been selected
			if (this.cmbGeoTransformation.SelectedIndex != -1)
			{
				string name = cmbGeoTransformation.SelectedItem.ToString();
				System.Collections.ICollection keys = m_GeoTransSL.GetKeyList();
				IGeoTransformation transformation; 
				// Matching is by display name; if two entries share a name, the last one in key
				// order is kept.
				foreach (string key in keys)
				{
					transformation = (IGeoTransformation)m_GeoTransSL[key];
					if (transformation.Name == name)
					{
						m_GeoTrans = transformation;
					}
				}

				//activate OK button, only if output geodb has been selected
				//geodb name won't be equal to source geodb name,
				//otherwise exception would have thrown
				btnSpatialDomain.Enabled = true;

				if (this.txtTarget.Text != string.Empty)
				{
					btnOK.Enabled = true;
				}

				// Runs after m_GeoTrans is set, because the domain calculation projects through
				// the chosen transformation.
				SetDefaultSpatialDomain();

			}
		}
		#endregion

		#region Cache Imported SRef Spatial Domain
		#region CacheImportedSpatialDomain
		/// <summary>
		/// Stores the false origin and XY units of the target spatial reference. The third output
		/// of GetFalseOriginAndUnits holds the XY units and is kept here as the precision.
		/// </summary>
		private void CacheImportedSpatialDomain()
		{
			double falseOriginX = -1;
			double falseOriginY = -1;
			double heightAboveEllipsoid = -1;

			m_TargetSpatRef.GetFalseOriginAndUnits(ref falseOriginX, ref falseOriginY, ref heightAboveEllipsoid);
			m_ImportedPrecision = heightAboveEllipsoid;
			m_ImportedXMin = falseOriginX;
			m_ImportedYMin = falseOriginY;
		}
		#endregion
		#endregion

		#region Auto Spatial Domain
		#region SetDefaultSpatialDomain
		/// <summary>
		/// Fills m_MinX..m_MaxY with the data extent in the target system, or with the projection's
		/// horizon when the schema has no data, and sets a default precision for the target type.
		/// </summary>
		private void SetDefaultSpatialDomain()
		{
			//Default Spatial Domain Calc
			//Is: Non-Empty, same datum or differnt datum
			#region notes
			/*
			Use spatialreferenceUtilities
			Call spatconvert routine specifically used for spatial domain calculation
			Same as getting default cell size
			-Call a different method, not making the conversions at the same time as the shifting
			-10% buffer around shift
			*/
			#endregion
			double inMinX = 0.0;
			double inMinY = 0.0;
			double inMaxX = 0.0;
			double inMaxY = 0.0;

			bool isNanOrInfinity = false;


			if (!m_IsEmptySchema)
			{
				m_SpatRefUtilities.GetSpatialDomain(m_SourceSpatRef, m_TargetSpatRef, m_IsDatumSame, m_GeoTrans, out isNanOrInfinity, out inMinX, out inMaxX, out inMinY, out inMaxY);
				//check for NAN or infinity tests
				if (!(isNanOrInfinity))
				{
					//exact, no extra
					m_MinX = inMinX;
					m_MinY = inMinY;
					m_MaxX = inMaxX;
					m_MaxY = inMaxY;
				}
				else
				{
					MessageBox.Show("Invalid Spatial Reference!");
					// Clearing the selection fires SelectedIndexChanged again, but with index -1,
					// so that handler does nothing further.
					this.cmbGeoTransformation.SelectedIndex = -1;
				}
			}
			else if (m_IsEmptySchema)
			{
				esriSystem.WKSEnvelope extent;
				bool isNANOrInf = false;
				extent.XMin = -1;
				extent.XMax = -1;
				extent.YMin = -1;
			    extent.YMax = -1;

				// With no features there is no extent to project, so the valid horizon of the
				// target system is used as the domain.
				m_SpatRefUtilities.GetHorizon(m_SourceSpatRef, m_TargetSpatRef, out isNANOrInf, out extent);

				m_MinX = extent.XMin;
				m_MinY = extent.YMin;
				m_MaxX = extent.XMax;
				m_MaxY = extent.YMax;
			}

			//if default is units is meters, set default precision/tolerance
			if (m_TargetSpatRef is IProjectedCoordinateSystem)
			{
				// Fixed default values chosen by target type; the Options dialog may replace them
				// through m_Precision.
				m_Precision = 1000;
			}
			else//if geographic, haven't called unit check method
			{
				m_Precision = 15000000;
			}
		}
		#endregion
		#endregion

		#region Get Input Output Info
		#region GetSourcePGDBFullPath
		/// <summary>
		/// Returns an empty string when the catalog object is not a database.
		/// </summary>
		private string GetSourcePGDBFullPath()
		{
			try
			{
				string PGDB = string.Empty;

				if (m_GxObj is IGxDatabase)
				{
					IGxDatabase GxDb = (IGxDatabase)m_GxObj;
					IWorkspace WS = GxDb.Workspace;
					PGDB = WS.PathName;
				}
				return PGDB;
			}
			catch (Exception e)
			{
				throw new System.ApplicationException("[GetSourcePGDBFullPath]" + e.Message);
			}
		}
		#endregion
		#region GetTargetPGDBFullPath
		/// <summary>
		/// Returns an empty string when the save dialog is cancelled; otherwise it returns the
		/// folder, the typed name and ".mdb".
		/// </summary>
		private string GetTargetPGDBFullPath()
		{
			try
			{
				string PGDB = string.Empty;
				string DirName = string.Empty;
				string GDBName = string.Empty;
				IGxDialog GXFileDialog = new GxDialogClass();
				IGxObjectFilter GXFilter = new GxFilterPersonalGeodatabasesClass();

				GXFileDialog.ObjectFilter = GXFilter;
				GXFileDialog.AllowMultiSelect = false;
				GXFileDialog.Title = "Navigate to select an Output Location,then Name your Output Geodatabase";
				bool GotFile = GXFileDialog.DoModalSave(0);

				if (GotFile)
				{
					if (GotFile)
					{
						DirName = GXFileDialog.FinalLocation.FullName;
						GDBName = GXFileDialog.Name;
						PGDB = DirName + @"\" + GDBName + ".mdb";
					}
				}
				return PGDB;
			}
			catch (Exception e)
			{
				throw new System.ApplicationException("[GetTargetPGDBFullPath]" + e.Message);
			}
		}
		#endregion
		#endregion

		#region Button Click

		private void btnTarget_Click(object sender, System.EventArgs e)
		{
			// OK is enabled only when both paths and a target system are set, no worker is
			// running, and a transformation is chosen whenever the list is active.
			this.txtTarget.Text = GetTargetPGDBFullPath();
			//eanble ok only if: both input output PGDB's are not empty and outputspatref is not still empty
			if (this.txtTarget.Text != string.Empty && this.txtSource.Text != string.Empty &&
				this.txtSpatRef.Text != string.Empty && m_ReproWorker == null)
			{
				if (this.cmbGeoTransformation.Enabled)
				{
					if (this.cmbGeoTransformation.SelectedIndex != -1)
					{
						this.btnOK.Enabled = true;
					}
				}
				else
				{
					if (this.txtSpatRef.Text != string.Empty)
					{
						this.btnOK.Enabled = true;
					}
				}
			}
		}

		#region btnCancel_Click
		/// <summary>
		/// Deletes the cached .prj files, stops any running worker, then closes and reports the
		/// cancellation.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			//delete prj file
			string SourceSpatRefPath = m_SpatRefUtilities.SourceSpatRefPrjFile;
			if (File.Exists(SourceSpatRefPath))
			{
				File.Delete(SourceSpatRefPath);
			}

			//delete prj file
			string TargetSpatRefPath = m_SpatRefUtilities.TargetSpatRefPrjFile;
			if (File.Exists(TargetSpatRefPath))
			{
				File.Delete(TargetSpatRefPath);
			}

			if (m_ReproWorker != null)
			{
				// Blocks until the worker stops, so the later status message is not overwritten by
				// the worker's own progress messages.
				m_ReproWorker.CancelAndWait();
			}

			//in order to show cancelled status msg in statusbar
			//Cancel thread first, then close, then set msg
			this.Close();
			m_App.StatusBar.set_Message(0, "Reprojection is cancelled");

			// The output file may already be partly written; the user is told to delete it by
			// hand.
			if (File.Exists(this.txtTarget.Text))
			{
				MessageBox.Show("Reprojection is cancelled\nPlease delete the following geodatabase " + this.txtTarget.Text, "Cancel",
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			else
			{
				MessageBox.Show("Reprojection is cancelled", "Cancel",
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

			if (File.Exists(m_SourceSRPrj))
			{
				File.Delete(m_SourceSRPrj);
			}

			if (File.Exists(m_TargetSRPrj))
			{
				File.Delete(m_TargetSRPrj);
			}

			m_ReproWorker = null;

			GC.Collect();
		}
		#endregion

		#region Worker Thread Events
		#region Reproject_Finished
		/// <summary>
		/// Runs when the worker reports success. DisplayMsg is built after Close and still reads
		/// the target path from txtTarget.
		/// </summary>
		private void Reproject_Finished(object sender, System.EventArgs e)
		{
			m_ReproWorker = null;
			this.Close();
			m_Completed = true;
			m_App.StatusBar.set_Message(0, "Reprojection is completed");
			m_DisplayMsg = GetDisplayMsg();
		}
		#endregion

		#region Reproject_Cancelled
		private void Reproject_Cancelled(object sender, System.EventArgs e)
		{
			m_Cancelled = true;
			this.Close();
			m_App.StatusBar.set_Message(0, "Reprojection is cancelled");
		}
		#endregion

		#region Reproject_Failed
		/// <summary>
		/// Both the status bar and the message box carry the worker's exception text; the status
		/// bar is written again after Close.
		/// </summary>
		private void Reproject_Failed(object sender, ThreadExceptionEventArgs e)
		{
			m_Failed = true;
			m_App.StatusBar.set_Message(0, e.Exception.Message);
			MessageBox.Show(e.Exception.Message +  "\n\nReprojection is failed" +
				 "\nPlease delete the following geodatabase " + this.txtTarget.Text, 
				 "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);

			this.Close();
			m_App.StatusBar.set_Message(0, e.Exception.Message);
		}
		#endregion
		#endregion

		#region btnOK_Click
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				//validations can be done here in this else placed in one method
				//if output spat ref empty, output exists in the same dir exist as the input pgdb, and  input = output PGDB
				//if output spat ref is empty,output spatial domain is incorrect,output same coordsys(?),

				bool Validated = ValidateInput();

				if (Validated)
				{
					//assume geotrans = "", no changes made regarding selected combobox
					string GeoTransformationName = string.Empty;
					IGeoTransformation GeoTrans = null;

					//both may not directly apply.... depends
					if (!m_IsDatumSame)
					{
						if (this.cmbGeoTransformation.Enabled && this.cmbGeoTransformation.SelectedIndex != -1)
						{
							GeoTrans = m_GeoTrans;
						}


						if (GeoTrans != null)
						{
							GeoTransformationName = GeoTrans.Name;
						}
					}

					m_SpatRefUtilities.GeoTransformationName = GeoTransformationName;
					//unless changed, default geotrans is used
					if (m_MinXAfterShift == -1 && m_MinYAfterShift == -1)
					{
						CalculateXYDomain();
					}

					m_SpatRefUtilities.XMin = m_MinXAfterShift;
					m_SpatRefUtilities.YMin = m_MinYAfterShift;

					m_SpatRefUtilities.Precision = this.m_Precision;

					// Only one worker per dialog; the controls are disabled so no settings change
					// while it runs.
					if (m_ReproWorker == null)
					{
						m_ReproWorker = new ReprojectionWorker(this, m_App, m_GxObj, this.txtSource.Text, this.txtTarget.Text, 
							                                   m_SpatRefUtilities, true);

						m_ReproWorker.Completed += new System.EventHandler(Reproject_Finished);
						m_ReproWorker.Failed += new ThreadExceptionEventHandler(Reproject_Failed);
						m_ReproWorker.Cancelled += new System.EventHandler(Reproject_Cancelled);

						this.Cursor = System.Windows.Forms.Cursors.AppStarting;

						this.btnOK.Enabled = false;
						this.btnSpatRef.Enabled = false;
						this.btnTarget.Enabled = false;
						this.cmbGeoTransformation.Enabled = false;
						btnSpatialDomain.Enabled = false;

						m_ReproWorker.Start();
					}
					else
					{
						MessageBox.Show("Invalid Spatial Domain", "Spatial Domain Validation", MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
					}
				}
				else
				{
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					if (m_ReproWorker != null)
					{
						m_ReproWorker.CancelAndWait();
					}
					this.Cursor = System.Windows.Forms.Cursors.Default;
				}
			}
				// catch the thread abort
			catch (ThreadAbortException)
			{
			}
		}
		#endregion
		#endregion

		#region GetTargetGDBName
		/// <summary>
		/// Returns the text between the last backslash and the last dot, for example
		/// "C:\data\roads.mdb" gives "roads".
		/// </summary>
		private string GetTargetGDBName(string FullPath)
		{
			try
			{
				int iStart = FullPath.LastIndexOf(@"\");
				int iEnd = FullPath.LastIndexOf(".");
				string Output = FullPath.Substring(iStart + 1, iEnd - iStart - 1);

				return Output;
			}
			catch (Exception e)
			{
				throw new ApplicationException("[GetTargetGDBName]" + e.Message);
			}
		}
		#endregion

		private string GetDisplayMsg()
		{
			string Msg = string.Empty; //to be displayed
			string TempStr = string.Empty; // construct display msg

			string CurYear, CurMonth, CurDay;

			CurYear = DateTime.Now.Year.ToString();
			CurMonth = DateTime.Now.Month.ToString("00");
			CurDay = DateTime.Now.Day.ToString("00");

			// Month and day are zero-padded, as the worker names the log.
			string SmallDateStr = CurYear + CurMonth + CurDay;

			//check to se if log file exists, if so , then add the log file msg
			string LogPath = Directory.GetParent(this.txtTarget.Text) + @"\ReproToolLog_" + SmallDateStr + "_"
				+ GetTargetGDBName(this.txtTarget.Text) + ".txt";

			if (File.Exists(LogPath))
			{
				TempStr = "The following features did not reproject because of errors.\nGo to the log file at " + LogPath +
					"\n to see the ObjectIDs and the errors.";
			}

			if (m_NetworkDetected)
			{
				Msg = "Completed" + "\n\n" + "Geometric network is dropped." + "\n" + "You will need to rebuild the network with ESRI" +
					" \n" + "or other data appropriate tools if you expect to " + " \n" + "use a network on your reprojected data." +
					"\n\n" + TempStr;
			}
			else
			{
				Msg = "Completed" + "\n\n" + TempStr;
			}
			return Msg;
		}

		#region ValidateInput
		/// <summary>
		/// Checks, in order, the output path, the target spatial reference, then the transformation
		/// choice. On success it disables OK so a second click cannot start another run.
		/// </summary>
		private bool ValidateInput()
		{
			if (this.txtTarget.Text == string.Empty)
			{
				MessageBox.Show("You must select an output personal geodatabase", "Output Validation",
					                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			else if (m_TargetSpatRef == null || this.txtSpatRef.Text == string.Empty)
			{
				MessageBox.Show("You must select an output spatial reference", "Spatial Reference Validation Error",
					            MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			else if (this.cmbGeoTransformation.Enabled && this.cmbGeoTransformation.SelectedIndex == -1)
			{
				MessageBox.Show("You must select a Geographic Transformation" + "\n" + " from the lower dropdown list",
					             "Spatial Reference Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			else
			{
			this.btnOK.Enabled = false;
			return true;
			}
		}
		#endregion

		#region CacheSpatRef
		/// <summary>
		/// Writes both spatial references as .prj files in the source geodatabase's folder,
		/// replacing any files left from an earlier selection.
		/// </summary>
		private void CacheSpatRef()
		{
			//set dir name as source db path, append filename
			m_SpatRefUtilities.SourceSpatRefPrjFile = Directory.GetParent(this.txtSource.Text) + m_SourceSRPrj;
			m_SpatRefUtilities.TargetSpatRefPrjFile = Directory.GetParent(this.txtSource.Text) + m_TargetSRPrj;
			//delete prj file before creating again
			if(File.Exists(m_SpatRefUtilities.SourceSpatRefPrjFile))
			File.Delete(m_SpatRefUtilities.SourceSpatRefPrjFile);
			
			if(File.Exists(m_SpatRefUtilities.TargetSpatRefPrjFile))
			File.Delete(m_SpatRefUtilities.TargetSpatRefPrjFile);

			ISpatialReferenceFactory PrjSpatRefFact;
			PrjSpatRefFact = new SpatialReferenceEnvironment();
			//export loc name to path, and source spatRef to path
			PrjSpatRefFact.ExportESRISpatialReferenceToPRJFile(m_SpatRefUtilities.TargetSpatRefPrjFile, m_TargetSpatRef);
			PrjSpatRefFact.ExportESRISpatialReferenceToPRJFile(m_SpatRefUtilities.SourceSpatRefPrjFile, m_SourceSpatRef);
		}
		#endregion

		#region btnSpatRef_Click
		/// <summary>
		/// Handles the choice of a target coordinate system: it checks the data extent against the
		/// system, decides whether a datum transformation is needed, and sets which controls are
		/// enabled.
		/// </summary>
		private void btnSpatRef_Click(object sender, System.EventArgs e)
		{
			try
			{
				// initiate a spatial reference object
				m_TargetSpatRef = m_SpatRefUtilities.GetSelectedSpatRef(m_TargetSpatRef);

				//may cancel out, be null
				if (m_TargetSpatRef != null)
				{
					// A domain set in Options belongs to the system it was set for: OK computes
					// one for the new system unless Options sets it again.
					m_MinXAfterShift = -1;
					m_MinYAfterShift = -1;
					//check to se if the target spat ref has definedXY precision
					m_HasXYPrecisionDefined = m_TargetSpatRef.HasXYPrecision();

					#region Cache Imported Spatial Domain
					// Only a reference that already carries XY precision has an imported domain
					// worth offering as the starting point.
					if (m_HasXYPrecisionDefined)
					{
						CacheImportedSpatialDomain();
					}
					#endregion
					//cache spatref not perm, temp, created each time new spat ref selected
					//cache spat refs, source and target - to be used by SpatRef Util object
					//test to see if spatial domain exists
					CacheSpatRef();
					AccessWorkspaceFactory myFact = new AccessWorkspaceFactoryClass();
					IWorkspace inputWS = myFact.OpenFromFile(this.txtSource.Text, 0);
					m_SpatRefUtilities.SetInputDataExtent(inputWS);
					//don't remove this call here unless used elsewhere
					IGeographicCoordinateSystem InGCS;
					IGeographicCoordinateSystem OutGCS;

					InGCS = m_SpatRefUtilities.GetGCS(m_SourceSpatRef);
					OutGCS = m_SpatRefUtilities.GetGCS(m_TargetSpatRef);

					bool IsValid = false;

					// Only projected targets are checked against the data extent and can set the
					// empty-schema flag. Geographic targets are always accepted, and any other
					// type stays invalid.
					if (m_TargetSpatRef is IProjectedCoordinateSystem)
					{
						bool IsEmptySchema = false;

						IsValid = m_SpatRefUtilities.IsCoordSysValid(inputWS, m_SourceSpatRef, m_TargetSpatRef,
							                                        out IsEmptySchema);

						m_IsEmptySchema = IsEmptySchema;
					}
					else if (m_TargetSpatRef is IGeographicCoordinateSystem)
					{
						IsValid = true;
					}

					if (IsValid)
					{
						this.txtSpatRef.Text = m_TargetSpatRef.Name;
						m_IsDatumSame = m_SpatRefUtilities.IsDatumSame(InGCS, OutGCS);
						//not all geo transformation wontbe available - an input not both
						m_SpatRefUtilities.DatumSame = m_IsDatumSame;

						if (!m_IsDatumSame)
						{
							btnSpatialDomain.Enabled = false;
							this.btnOK.Enabled = false;
							//create a sorted list of applicable geotransformation ONLY if datums differ
							//desc order indexing/retrieval will be reversed
							m_GeoTransSL = m_SpatRefUtilities.GetGeoTransSL(InGCS, OutGCS, false, string.Empty);

							// An empty list means no predefined transformation links the two
							// datums, so the run cannot proceed.
							if (m_GeoTransSL.Count > 0)
							{
								//disable default geotrans combo box, and
								//populate list box instead with only applicable geotrans
								this.cmbGeoTransformation.Enabled = true;
								ClearGeoTransList();
								PopulateGeoTrans(m_GeoTransSL);

								//be sure to clear out dropdownlist before populating it
								this.btnOK.Enabled = false;
							}
							else
							{
								MessageBox.Show("No direct geographic transformation is predefined by ESRI" + "\n" +
									"between the input and output spatial references.", "Spatial Reference Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								this.btnOK.Enabled = false;
							}
						}
						else
						{
							this.cmbGeoTransformation.Enabled = false;
							ClearGeoTransList();
							btnSpatialDomain.Enabled = true;
							SetDefaultSpatialDomain();

						}
					}
					//not valid
					else
					{
						MessageBox.Show("Selected spatial reference is not valid for the geodatabase." + "\n" + "\n" +
							"The input data extent fall outside the valid area of use for" + "\n" +
							"the selected projected coordinate system.", "Spatial Reference Validation Error",
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
						// The rejected system is the one held now, so no system is shown as chosen.
						this.txtSpatRef.Text = string.Empty;

						this.btnOK.Enabled = false;
					}

					//also selected an output geodb path after that, then this works while target geodb has valid text in txtbox
					if (!m_IsDatumSame && m_GeoTransSL != null && m_GeoTransSL.Count > 0)
					{
						if (m_ReproWorker == null)
						{
							this.btnOK.Enabled = false;
						}
					}
						//geotrans sorted list may not be empty, but exist all the same if no geotrans is needed 
					else if (!m_IsDatumSame && m_GeoTransSL == null)
					{
						this.btnOK.Enabled = false;
					}
					//no geo trans needed
					else if (IsValid && m_IsDatumSame && m_ReproWorker == null && this.txtTarget.Text != string.Empty)
					{
						this.btnOK.Enabled = true;
					}
				}
				else
				{
					MessageBox.Show("You must select a spatial reference", "Spatial Reference Validation Error",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
					btnOK.Enabled = false;
				}
			}
			catch (Exception err)
			{
				throw new ApplicationException(err.Message);
			}
		}
		#endregion

		#region PopulateGeoTrans
		/// <summary>
		/// Adds names in sorted key order, so the combo box order follows the sorted list.
		/// </summary>
		private void PopulateGeoTrans(SortedList GeoTransSL)
		{
			System.Collections.ICollection keys = GeoTransSL.GetKeyList();
			IGeoTransformation transformation;
			foreach (string key in keys)
			{
				transformation = (IGeoTransformation)GeoTransSL[key];
				this.cmbGeoTransformation.Items.Add(transformation.Name);
			}
		}
		#endregion

		#region ClearGeoTransList
		private void ClearGeoTransList()
		{
			//must undo selection first, in order to clear dropdownlist
			this.cmbGeoTransformation.SelectedIndex = -1;
			this.cmbGeoTransformation.Items.Clear();
		}
		#endregion

		#region RefreshArcCatalogTreeView
		private void RefreshArcCatalogTreeView()
		{
			IGxCatalog GxCat = new GxCatalogClass();
			IGxObject GxObj, GxObjParent;
			int IOut = 0;

			GxObj = (IGxObject)GxCat.GetObjectFromFullName(this.txtTarget.Text, out IOut);
			if (GxObj != null)
			{
				GxObjParent = GxObj.Parent;
				if (GxObjParent != null)
				{
					//cant depend on automatic refresh because of cached refs to geodb
					//needs explicit refresh
					GxObjParent.Refresh();
				}
			}
		}
		#endregion

		#region Networks
		/// <summary>
		/// Collects the names of geometric networks inside feature datasets. The keys are counters
		/// starting at 0, so the list keeps the order in which they were found.
		/// </summary>
		private SortedList GetNetworks(IWorkspace InWS)
		{
			try
			{
				SortedList NetworkList = new SortedList();
				int i = 0;

				IEnumDataset EnumDS = null;
				IDataset DS = null;
				IEnumDataset EnumSubset = null;
				IDataset Subset = null;

				EnumDS = InWS.get_Datasets(esriDatasetType.esriDTAny);
				EnumDS.Reset();
				DS = EnumDS.Next();

				while (DS != null)
				{
					if (DS is IFeatureDataset)
					{
						EnumSubset = DS.Subsets;
						EnumSubset.Reset();
						Subset = EnumSubset.Next();

						while (Subset != null)
						{
							if (Subset is IGeometricNetwork)
							{
								NetworkList.Add(i, Subset.Name);
								i++;
							}
							Subset = EnumSubset.Next();
						}
					}
					DS = EnumDS.Next();
				}
				return NetworkList;
			}
			catch (Exception e)
			{
				// The "[CopyNetwork]" tag is what callers see for any failure in this method.
				throw new System.Exception("[CopyNetwork]" + e.Message);
			}
		}

		private void DisplayNetworks(SortedList NetworksSL)
		{
			lblNetwork.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

			// Eight fixed text lines plus one per network, at 16 pixels each; with 2 networks the
			// label, buttons and form grow by 10 × 16 = 160 pixels.
			int NetworkCount = 8 + NetworksSL.Count;
			//increase label height by 16 for each line; these amounts will work as long as the text is formatted the same
			//as how it is now
			lblNetwork.Height = 16 * NetworkCount;
			btnOK.Top = m_OriginalBtnOKTop + (16 * NetworkCount);
			btnCancel.Top = m_OriginalBtnCancelTop + (16 * NetworkCount);
			//increse form height 
			this.Height = m_OriginalFormHeight + (16 * NetworkCount);

			string TempStr = string.Empty;
			string NetworkStr = string.Empty;

			System.Collections.ICollection keys = NetworksSL.GetKeyList();

			foreach (int key in keys)
			{
				NetworkStr = (string)NetworksSL[key];	
				TempStr = TempStr + NetworkStr + "\n";
			}

			lblNetwork.Text = "The following geometric Networks have been detected: \n\n" + TempStr +
				"\nThe OUTPUT of this Reprojection Tool will no longer include Networks. Your source geodatabase" + 
				" will retain its Networks. However, you will need to re-build the Networks on your OUTPUT" + 
				" after Reprojection. Click OK to continue or Cancel to stop this operation.";


		}
		#endregion

		//In order to call form's constructor, and display
		#region btnSpatialDomain_Click
		private void btnSpatialDomain_Click(object sender, System.EventArgs e)
		{
			// Passes the current domain, precision and imported values into the dialog and reads
			// back whatever the user leaves there.
			frmSpatialDomain MyForm = new frmSpatialDomain();

			//pass variable through properties

			MyForm.MinX = this.m_MinX;
			MyForm.MinY = this.m_MinY;
			MyForm.MaxX = this.m_MaxX;
			MyForm.MaxY = this.m_MaxY;

			MyForm.MinXAfterShift = this.m_MinXAfterShift;
			MyForm.MinYAfterShift = this.m_MinYAfterShift;
			MyForm.MaxXAfterShift = this.m_MaxXAfterShift;
			MyForm.MaxYAfterShift = this.m_MaxYAfterShift;

			MyForm.Precision = this.m_Precision;
			//if both present it should be alright to pass
			//data through with form
			MyForm.TargetSpatRef = this.m_TargetSpatRef;
			MyForm.OriginalPrecision = GetPrecision(this.m_SourceSpatRef);
			MyForm.IsEmptySchema = this.m_IsEmptySchema;

			//import coord sys case
			MyForm.ImportSpatRef = this.m_HasXYPrecisionDefined;
			MyForm.ImportedXMin = this.m_ImportedXMin;
			MyForm.ImportedYMin = this.m_ImportedYMin;
			MyForm.ImportedPrecision = this.m_ImportedPrecision;
		
			//pass these values through form
			//initially will be set to default min max x y values
			//user may shift and set a newMinX newMinY newMaxX newMaxY

			MyForm.ShowDialog();
			m_MinXAfterShift = MyForm.MinXAfterShift;
			m_MinYAfterShift = MyForm.MinYAfterShift;
			m_MaxXAfterShift = MyForm.MaxXAfterShift;
			m_MaxYAfterShift = MyForm.MaxYAfterShift;

			m_Precision = MyForm.Precision;

			// A domain still at -1 after the dialog closes counts as invalid and keeps OK
			// disabled.
			if (m_MinXAfterShift == -1 && m_MinYAfterShift == -1)
			{
				MessageBox.Show("Invalid Spatial Domain!");
				this.btnOK.Enabled = false;
			}
			else if(this.txtTarget.Text != string.Empty)
			{
				this.btnOK.Enabled = true;
			}
        }
		#endregion
		#region GetPrecision
		/// <summary>
		/// Returns the XY units of the reference, taken from the third output of
		/// GetFalseOriginAndUnits.
		/// </summary>
		private double GetPrecision(ISpatialReference SpatRef)
		{
			double Precision = 0.0;

			double inFalseOriginX = 0.0;
			double inFalseOriginY = 0.0;

			SpatRef.GetFalseOriginAndUnits(ref inFalseOriginX, ref inFalseOriginY, ref Precision);

			return Precision;
		}
		#endregion

		#region CalculateXYDomain
		//calling this from press of OK button
		//takes m_MinX+Y+ filled in only because DefaultResolution is computed (more than once)
		//Do after OK button so Min is calculated with shifted values - which is what we need

		//Moved this code from the SpatialUtilities class from ArcSDESpatialDomain land to here:
		//This applies to this routine and the helper class as they are making use of the imported spt-refs SpatialDomain
		//within if() statments.

		//The Min X/Y values are used to do the remaining math used to find cell factor. We could try to optomize out the call
		//by caching the code along with a unique id indicating valid/up to date but thats a future update if needed.

		private void CalculateXYDomain()
		{
			try
			{
				//1.2 explicit create envelope for max/min db extent using cell res shift
				//inMinX+Y are in input spat ref
				IEnvelope envelope = new EnvelopeClass();
				envelope.PutCoords(m_MinX, m_MinY, m_MaxX, m_MaxY);
				//worry about empty schema case at the end of this routine
				//1.5m default res, expand by 1.2
				//leave shift pt at lower l corner of extent as the default origin, otherwise default geodb uses
				//false origin(outside db extent)
				//this is the factor to use - 1.2 times in both directions- for default xy domain
				if (!m_IsEmptySchema)
				{
					// Expand with asRatio true scales width and height by 1.2 about the center; an
					// extent of 0..100 becomes -10..110.
					envelope.Expand(1.2, 1.2, true);
				}
				else
				{
					// A factor of 1 leaves the horizon extent unchanged, because it already covers
					// the whole valid area.
					envelope.Expand(1, 1, true);
				}

				m_MinXAfterShift = envelope.XMin;
				m_MinYAfterShift = envelope.YMin;
				m_MaxXAfterShift = envelope.XMax;
				m_MaxYAfterShift = envelope.YMax;
				//shift all horizontal and vertical coords
				//shift sr to use 10% space between diff domain zone
			}
			catch (System.Exception ex)
			{
				throw new ApplicationException("[SpatialDomainCalculationError]" + ex.Message);
			}
		}

		#endregion
	}
}
