/*
 * Runs a Windows Forms dialog that takes a personal geodatabase picked in ArcCatalog and starts a
 * background ReprojectionWorker to copy it into a new personal geodatabase under another
 * coordinate system. The source path and coordinate system come from the catalog object when the
 * form loads. Choosing an output system validates it against the source data, compares datums and,
 * when they differ, lists geographic transformations that the user must pick from. Each choice
 * recomputes the XY domain and precision, which the Options dialog can override. OK copies these
 * settings into the shared SpatialRefUtilities, starts the worker, and the worker's Completed,
 * Failed or Cancelled event closes the form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.EditorExt;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Utility;
using System.IO;

namespace ReprojectionTool
{
	/// <summary>
	/// Summary description for MainProc.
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
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbGeoTransformation;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtInputSpatRef;
		/// <summary>
		/// Catalog object for the source geodatabase; Load and GetSourcePGDBFullPath read its
		/// workspace, and it is passed on to the worker.
		/// </summary>
		IGxObject m_GxObj = null;
		IApplication m_App = null;
		/// <summary>
		/// Shared settings object: this form writes the transformation name, XMin, YMin, Precision,
		/// the datum flag and the prj file paths into it, and the worker is given the same
		/// instance.
		/// </summary>
		SpatialRefUtilities m_SpatRefUtilities = null;
		ISpatialReference m_TargetSpatRef = null;
		/// <summary>
		/// Bare file names kept for the final clean-up in btnCancel_Click; CacheSpatRef puts them
		/// after the source geodatabase's folder to build the paths it writes.
		/// </summary>
		System.String m_SourceSRPrj = @"\SourceSpatRef.prj";
		System.String m_TargetSRPrj = @"\TargetSpatRef.prj";
		ISpatialReference m_SourceSpatRef = null;
		/// <summary>
		/// Transformations offered between the source and target geographic systems, filled by
		/// btnSpatRef_Click, with IGeoTransformation values; the combo box shows their Name values
		/// in key order.
		/// </summary>
		SortedList m_GeoTransSL = null;
		private System.Windows.Forms.Label lblNetwork;
		private string m_DisplayMsg = string.Empty;
		ReprojectionWorker m_ReproWorker = null;
		/// <summary>
		/// Control positions and form height as designed, recorded in Load so DisplayNetworks can
		/// shift from a fixed base.
		/// </summary>
		int m_OriginalLblNetworkHeight = 0;
		int m_OriginalBtnOKTop = 0;
		int m_OriginalBtnCancelTop = 0;
		int m_OriginalFormHeight = 0;
		private System.Windows.Forms.Button btnSpatialDomain;
		IGeoTransformation m_GeoTrans = null;
		/// <summary>
		/// Default XY domain of the target system, set by SetDefaultSpatialDomain and used as the
		/// starting envelope for CalculateXYDomain and for the Options dialog.
		/// </summary>
		double m_MinX = 0;
		double m_MinY = 0;
		double m_MaxX = 0;
		double m_MaxY = 0;
		/// <summary>
		/// -1.0 in both MinXAfterShift and MinYAfterShift means no domain has been set yet:
		/// btnOK_Click then computes one, and btnSpatialDomain_Click treats it as an invalid
		/// result.
		/// </summary>
		double m_MinXAfterShift = -1.0;
		double m_MinYAfterShift = -1.0;
		double m_MaxXAfterShift = -1.0;
		double m_MaxYAfterShift = -1.0;
		/// <summary>
		/// Precision handed to the worker; SetDefaultSpatialDomain sets it from the kind of target
		/// system, and the Options dialog may replace it.
		/// </summary>
		double m_Precision = 0;
		bool m_Cancelled = false;
		bool m_Failed = false;
		bool m_Completed = false;
		bool m_NetworkDetected = false;
		bool m_IsEmptySchema = false;
		/// <summary>
		/// Starts true so that, before any target is chosen, btnOK_Click looks up no transformation
		/// name.
		/// </summary>
		bool m_IsDatumSame = true;
		bool m_HasXYPrecisionDefined = false;
		/// <summary>
		/// False origin and resolution of a target system that already carries XY precision,
		/// captured by CacheImportedSpatialDomain and passed to the Options dialog; -1.0 until
		/// then.
		/// </summary>
		double m_ImportedXMin = -1.0;
		double m_ImportedYMin = -1.0;
		double m_ImportedPrecision = -1.0;


		public MainProc(IApplication App, IGxObject GxObj)
		{
			// Controls are created first, so the handlers that InitializeComponent wires can rely
			// on them once the form shows.
			InitializeComponent();

			m_GxObj = GxObj;
			m_App = App;
		}

		/// <summary>
		/// Only drops the references to the held objects; it releases nothing itself.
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
		/// Status values stay readable after the form closes: Reproject_Finished sets Completed and
		/// builds DisplayMsg, Reproject_Cancelled sets Cancelled and Reproject_Failed sets Failed.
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
		/// <summary>
		/// Hooked to Closed, Deactivate, LostFocus and Leave, so the message in status bar slot 0
		/// is cleared each time the form closes or loses focus; any status set before Close is
		/// wiped.
		/// </summary>
		private void MainProc_Closed(object sender, System.EventArgs e)
		{
			//clear message
			m_App.StatusBar.set_Message(0,"");
		}
		private void MainProc_Load(object sender, System.EventArgs e)
		{
			// Puts the network notice in the same column and width as the transformation list.
			lblNetwork.Width = cmbGeoTransformation.Width;
			lblNetwork.Left = cmbGeoTransformation.Left;

			// Recorded before DisplayNetworks runs, because it offsets the buttons and the form
			// from these values.
			m_OriginalBtnOKTop = btnOK.Top;
			m_OriginalBtnCancelTop = btnCancel.Top;
			m_OriginalFormHeight = this.Height;

			m_OriginalLblNetworkHeight = lblNetwork.Height;

			m_SpatRefUtilities = new SpatialRefUtilities(m_App);
			//GetSourcePGDB
			txtSource.Text = GetSourcePGDBFullPath();
			txtSource.Enabled = false;
			//GetSRfromSourcePGDB
			m_SourceSpatRef = m_SpatRefUtilities.GetSpatRef(txtSource.Text);
			txtInputSpatRef.Text = m_SourceSpatRef.Name;
			txtInputSpatRef.Enabled = false;

			// OK and Options stay off until an output system is chosen in btnSpatRef_Click.
			btnOK.Enabled = false;
			btnSpatialDomain.Enabled = false;

			IGxDatabase pgdb = m_GxObj as IGxDatabase;
			IWorkspace srcWS = pgdb.Workspace;

			// Any geometric network found makes the form taller and lists the networks, and
			// m_NetworkDetected later adds a notice to the completion message.
			SortedList NetworksSL = GetNetworks(srcWS);
			if(NetworksSL.Count > 0)
			{
				m_NetworkDetected = true;
				DisplayNetworks(NetworksSL);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainProc));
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
			// 
			// txtTarget
			// 
			this.txtTarget.BackColor = System.Drawing.Color.White;
			this.txtTarget.Enabled = false;
			this.txtTarget.Location = new System.Drawing.Point(24, 128);
			this.txtTarget.Name = "txtTarget";
			this.txtTarget.Size = new System.Drawing.Size(256, 20);
			this.txtTarget.TabIndex = 1;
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
			this.Text = "MINENIA Reprojection Tool 1.3.1";
			this.Deactivate += new System.EventHandler(this.MainProc_Closed);
			this.Closed += new System.EventHandler(this.MainProc_Closed);
			this.LostFocus += new System.EventHandler(this.MainProc_Closed);
			this.Leave += new System.EventHandler(this.MainProc_Closed);
			this.Load += new System.EventHandler(this.MainProc_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		private void DisconnectDatasets()
		{
			// Opens the output geodatabase and sets a shared schema lock on every dataset it lists
			// at the top level; subsets inside feature datasets are not visited.
			AccessWorkspaceFactory accessFact = new AccessWorkspaceFactoryClass();
			IWorkspace workspace = accessFact.OpenFromFile(txtTarget.Text,0); 
			IEnumDataset enumDs = workspace.get_Datasets(esriDatasetType.esriDTAny);
			IDataset pDataset = null;

			enumDs.Reset();
			pDataset = enumDs.Next();
			ISchemaLock pSchemaLock = null;

			while(pDataset!=null)
			{
				pSchemaLock=pDataset as ISchemaLock;
				pSchemaLock.ChangeSchemaLock(ESRI.ArcGIS.Geodatabase.esriSchemaLock.esriSharedSchemaLock);

				pDataset = enumDs.Next();
			}
		}
		private void txtTarget_TextChanged(object sender, System.EventArgs e)
		{
			// Comparison ignores case, so the output path "C:\GIS\Data.MDB" is rejected when the
			// source is "c:\gis\data.mdb"; clearing the box raises this handler again, and an
			// empty text then passes.
			if(txtTarget.Text.ToUpper() == txtSource.Text.ToUpper())
			{
				MessageBox.Show("Duplicate name as the source geodatabase.\nRename the output geodatabase.","Output Validation",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				txtTarget.Text = string.Empty;
			}
		}
		/// <summary>
		/// Occurs when an item in selection was changed.
		/// </summary>
		private void cmbGeoTransformation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Setting SelectedIndex to -1, as ClearGeoTransList and SetDefaultSpatialDomain do,
			// raises this event again; the check skips that case.
			if(cmbGeoTransformation.SelectedIndex != -1)
			{
				string strSelectedItem = cmbGeoTransformation.SelectedItem.ToString();
				ICollection Keys = m_GeoTransSL.GetKeyList();
				IGeoTransformation geotransform = null;
				// Matches by display name across all entries, so when two transformations share a
				// name, the last one in key order is kept.
				foreach(string strKey in Keys)
				{
					geotransform = (IGeoTransformation)(m_GeoTransSL[strKey]);
					if (geotransform.Name == strSelectedItem)
						m_GeoTrans = geotransform;
				}

				btnSpatialDomain.Enabled = true;

				// OK also needs an output path, so choosing a transformation before a target
				// leaves it off.
				if(txtTarget.Text != string.Empty)
					btnOK.Enabled = true;

				// A new transformation changes the projected extent, so the default domain and
				// precision are worked out again.
				SetDefaultSpatialDomain();
			}
		}

		private void CacheImportedSpatialDomain()
		{
			// Reads the false origin and resolution the chosen target already carries, so the
			// Options dialog can offer them as the imported domain.
			double falseEasting = -1;
			double falseNorthing = -1;
			double resolution = -1;
			m_TargetSpatRef.GetFalseOriginAndUnits(ref falseEasting,ref falseNorthing,ref resolution);

			m_ImportedPrecision = resolution;
			m_ImportedXMin = falseEasting;
			m_ImportedYMin = falseNorthing;
		}
		/// <summary>
		/// Get Default Spatial Domain
		/// </summary>
		private void SetDefaultSpatialDomain()
		{
			// Sets m_MinX..m_MaxY and m_Precision for the current source, target and
			// transformation; btnSpatRef_Click calls it for equal datums and the combo handler
			// calls it after a transformation is picked.
			double xmin = 0;
			double ymin = 0;
			double xmax = 0;
			double ymax = 0;
			bool isValidTransform;
			// With features present the domain comes from projecting the data; with an empty
			// schema the target's horizon for the source system is used instead.
			if(m_IsEmptySchema == false)
			{
				m_SpatRefUtilities.GetSpatialDomain(m_SourceSpatRef, m_TargetSpatRef, m_IsDatumSame, m_GeoTrans,
					out isValidTransform, out xmin, out xmax, out ymin, out ymax);
				if(isValidTransform == false)
				{
					m_MinX = xmin;
					m_MinY = ymin;
					m_MaxX = xmax;
					m_MaxY = ymax;
				}
				else
				{
					MessageBox.Show("Invalid Spatial Reference!");
					// Clearing the selection raises SelectedIndexChanged, which ignores index -1.
					cmbGeoTransformation.SelectedIndex = -1;
				}
			}
			else
			{
				//GetSpatRefHorizon
				WKSEnvelope wksEnv;
				bool isValidHorizon;
				wksEnv.XMin = -1;
				wksEnv.XMax = -1;
				wksEnv.YMin = -1;
				wksEnv.YMax = -1;

				m_SpatRefUtilities.GetHorizon(m_SourceSpatRef, m_TargetSpatRef, out isValidHorizon, out wksEnv);
				m_MinX = wksEnv.XMin;
				m_MinY = wksEnv.YMin;
				m_MaxX = wksEnv.XMax;
				m_MaxY = wksEnv.YMax;
			}

			// Projected targets get 1000.0 and all others 15000000.0; this value is used unless
			// the Options dialog sets another.
			if ((m_TargetSpatRef is IProjectedCoordinateSystem))      
			{
				m_Precision = 1000.0;
			}
			else
			{
				m_Precision = 15000000.0;
			}
		}


		/// <summary>
		/// Returns the workspace path of the catalog object, or an empty string when that object is
		/// not a database; any failure is rethrown with the method name in front of its message.
		/// </summary>
		private string GetSourcePGDBFullPath()
		{
			try
			{
				string strAbsoluteFileName = string.Empty;
				if(m_GxObj is IGxDatabase)
				{
					IGxDatabase gxDb= (IGxDatabase)m_GxObj;
					IWorkspace workspace = gxDb.Workspace;
					strAbsoluteFileName = workspace.PathName;
				}
				return strAbsoluteFileName;
			}
			catch(System.Exception caught)
			{
				throw new System.ApplicationException("[GetSourcePGDBFullPath]" + caught.Message);
			}
		}
		private string GetTargetPGDBFullPath()
		{
			try
			{
				string sAbsoluteFileName=string.Empty;
				string sTempName=string.Empty;
				string sName=string.Empty;
				// The catalog save dialog shows only personal geodatabases; the user picks a
				// folder and types a name.
				IGxDialog gxDialog = new GxDialogClass();
				IGxObjectFilter objFilter = new GxFilterPersonalGeodatabasesClass();

				//GxFilterPersonalGeodatabase=Filters personal geodatabases graphically.
				gxDialog.ObjectFilter = objFilter;
				gxDialog.AllowMultiSelect = false;
				gxDialog.Title = "Navigate to select an Output Location,then Name your Output Geodatabase";

				//5. Get Final selected destination
				bool status = gxDialog.DoModalSave(0);
				// On cancel the empty string is returned, which btnTarget_Click treats as no
				// output chosen.
				if(status)
				{
					sTempName=gxDialog.FinalLocation.FullName;
					sName=gxDialog.Name;
					// The folder and typed name are joined with ".mdb" added, so choosing folder
					// C:\out and name proj gives C:\out\proj.mdb.
					sAbsoluteFileName=sTempName + @"\" + sName + ".mdb";
				}
				return sAbsoluteFileName;
			}
			catch(System.Exception caught)
			{
				throw new System.ApplicationException("[GetTargetPGDBFullPath]" + caught.Message);
			}
		}
		private void btnTarget_Click(object sender, System.EventArgs e)
		{
			// Setting the text raises txtTarget_TextChanged, which may reset it to empty when it
			// equals the source path.
			txtTarget.Text = GetTargetPGDBFullPath();
			if(txtTarget.Text != string.Empty)
			{
				if(txtSource.Text != string.Empty)
				{
					if(txtSpatRef.Text != string.Empty)
					{
						// OK is turned on only while no worker exists; when a transformation list
						// is active, one of its entries must also be selected.
						if (m_ReproWorker == null)
						{
							if(cmbGeoTransformation.Enabled == true)
							{
								if(cmbGeoTransformation.SelectedIndex != -1)
								{
									btnOK.Enabled = true;
								}
							}
							else
							{
								if(txtSpatRef.Text != string.Empty)
									btnOK.Enabled = true;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Cancel
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			//Remove all prj file
			string strTestSRPrjFile = m_SpatRefUtilities.SourceSpatRefPrjFile;
			// The prj files written by CacheSpatRef are removed before the worker is stopped and
			// the form closed.
			if(File.Exists(strTestSRPrjFile) == true)
			{
				File.Delete(strTestSRPrjFile);
			}
			string strSuggestSRPrjFile = m_SpatRefUtilities.TargetSpatRefPrjFile;
			if(File.Exists(strSuggestSRPrjFile) == true)
			{
				File.Delete(strSuggestSRPrjFile);
			}
			// CancelAndWait is expected to block until the background work stops, so the message
			// boxes below appear after it ends.
			if(m_ReproWorker != null)
				m_ReproWorker.CancelAndWait();

			//Close form, then set the message, which closing clears
			Close();
			m_App.StatusBar.set_Message(0,"Reprojection is cancelled");

			// An output file that already exists holds partial results, so the user is asked to
			// delete it.
			if(File.Exists(txtTarget.Text))
			{
				MessageBox.Show("Reprojection is cancelled\nPlease delete the following geodatabase " + txtTarget.Text,"Cancel",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
			else
			{
				MessageBox.Show("Reprojection is cancelled","Cancel",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
			// These checks use the bare names from the fields, which differ from the folder-based
			// paths deleted above.
			if(File.Exists(m_SourceSRPrj))
				File.Delete(m_SourceSRPrj);
			if(File.Exists(m_TargetSRPrj))
				File.Delete(m_TargetSRPrj);

			m_ReproWorker = null;
			GC.Collect();
		}
		/// <summary>
		/// Raised by the worker when the copy succeeds; the worker reference is dropped first so no
		/// later handler reuses it.
		/// </summary>
		private void Reproject_Finished(object sender, EventArgs e)
		{
			m_ReproWorker = null;
			Close();
			m_Completed = true;
			m_App.StatusBar.set_Message(0,"Reprojection is completed");
			// Built after Close, and it looks for a log file next to the output geodatabase.
			m_DisplayMsg = GetDisplayMsg();
		}
		private void Reproject_Cancelled(object sender, EventArgs e)
		{
			m_Cancelled = true;
			Close();
			m_App.StatusBar.set_Message(0,"Reprojection is cancelled");
		}
		/// <summary>
		/// The status is set before and after Close, because closing runs MainProc_Closed, which
		/// empties the status bar.
		/// </summary>
		private void Reproject_Failed(object sender, ThreadExceptionEventArgs e)
		{
			m_Failed = true;
			m_App.StatusBar.set_Message(0,e.Exception.Message);
			MessageBox.Show(e.Exception.Message + "\n\nReprojection is failed\nPlease delete the following geodatabase " + txtTarget.Text,"Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			Close();
			m_App.StatusBar.set_Message(0,e.Exception.Message);
		}
		/// <summary>
		/// Reproject
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			//2. Store input attributes
			try
			{
				// Flow: validate, pass on the transformation name, fill in a domain if none was
				// set, copy XMin, YMin and Precision to the shared utilities, then start the
				// worker with its three outcome events wired.
				bool isValidInput = ValidateInput();
				if(isValidInput == true)
				{
					//3. GetGeoTrans
					string geoName = string.Empty;
					IGeoTransformation geoTransform = null;
					// The name is passed on only when the datums differ and an entry is selected;
					// otherwise an empty name is stored.
					if(m_IsDatumSame == false)
					{
						if(cmbGeoTransformation.Enabled == true && cmbGeoTransformation.SelectedIndex != -1)
						{
							geoTransform = m_GeoTrans;
						}
						if(geoTransform != null)
							geoName = geoTransform.Name;
					}
					m_SpatRefUtilities.GeoTransformationName = geoName;

					// Example: with default bounds 0..100 in X and no Options visit,
					// CalculateXYDomain sets m_MinXAfterShift to -10.
					if (m_MinXAfterShift == -1.0 && m_MinYAfterShift == -1.0)
						CalculateXYDomain();//Assuming no xy domain has been set

					m_SpatRefUtilities.XMin =  m_MinXAfterShift;
					m_SpatRefUtilities.YMin =  m_MinYAfterShift;
					m_SpatRefUtilities.Precision =  m_Precision;
					//4. Reproject in Background
					if (m_ReproWorker == null)
					{
						// Every input control is disabled before Start so the settings cannot
						// change while the worker runs.
						m_ReproWorker = new ReprojectionWorker(this,m_App, m_GxObj,txtSource.Text, txtTarget.Text, m_SpatRefUtilities,true);
						m_ReproWorker.Completed += new EventHandler(Reproject_Finished);
						m_ReproWorker.Failed += new ThreadExceptionEventHandler(Reproject_Failed);
						m_ReproWorker.Cancelled += new EventHandler(Reproject_Cancelled);
						this.Cursor = Cursors.AppStarting;

						btnOK.Enabled = false;
						btnSpatRef.Enabled = false;
						btnTarget.Enabled = false;
						cmbGeoTransformation.Enabled = false;
						btnSpatialDomain.Enabled = false;
						m_ReproWorker.Start();
					}
					else
					{
						// A second click while a worker exists starts nothing and shows this
						// warning.
						MessageBox.Show("Invalid Spatial Domain", "Spatial Domain Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else
				{
					// This branch runs only when ValidateInput fails: a worker is stopped only if
					// one has been made.
					this.Cursor = Cursors.WaitCursor;
					if(m_ReproWorker != null) m_ReproWorker.CancelAndWait();
					this.Cursor = Cursors.Default;//return default
				}
			}
			catch(ThreadAbortException)
			{
			}

		}
		/// <summary>
		/// GetTargetGDBName
		/// </summary>
		private string GetTargetGDBName(string FullPath)
		{
			// Takes the text between the last backslash and the last dot: "C:\data\out.mdb" has
			// the backslash at 7 and the dot at 11, giving Substring(8, 3) = "out".
			try
			{
				int found = FullPath.LastIndexOf("\\");
				int foundDot = FullPath.LastIndexOf(".");
				string targetGdbName = FullPath.Substring(found+1,foundDot-found-1);
				return targetGdbName;
			}
			catch(System.Exception caught)
			{
				throw new System.ApplicationException("[GetTargetGDBName]" + caught.Message);
			}
		}
		/// <summary>
		/// Generate DisplayMsg
		/// </summary>
		private string GetDisplayMsg()
		{
			// The log file name is ReproToolLog_ plus today's date as four-digit year, two-digit
			// month and two-digit day, an underscore and the output geodatabase's name; if that
			// file exists in the output folder, its path is added to the message.
			string txtNetworkMsg = string.Empty;
			string txtErrorMsg = string.Empty;
			string year;
			string month;
			string day;
			string fileName;
			
		DateTime dateTimeNow = System.DateTime.Now;
		year = dateTimeNow.Year.ToString();
		month = dateTimeNow.Month.ToString("00");
		day = dateTimeNow.Day.ToString("00");
		//Check logfile
		fileName = year+month+day;
		string fullLogPath = System.IO.Directory.GetParent(txtTarget.Text) + @"\ReproToolLog_" + fileName + "_" + GetTargetGDBName(txtTarget.Text) + ".txt";

		if(File.Exists(fullLogPath))
		{
			txtErrorMsg = "The following features did not reproject because of errors.\nGo to the log file at " + fullLogPath + "\n to see the ObjectIDs and the errors.";
		}

			// A detected network adds a notice that the output has no networks to the completion
			// text.
			if (m_NetworkDetected == true)
			{
				txtNetworkMsg = "Completed\n\nGeometric network is dropped.\nYou will need to rebuild the network with ESRI \nor other data appropriate tools if you expect to \nuse a network on your reprojected data.\n\n" + txtErrorMsg;

			}
			else
			{
				txtNetworkMsg = "Completed\n\n" + txtErrorMsg;
			}

			return txtNetworkMsg;
		}

		/// <summary>
		/// Validate Input
		/// </summary>
		private bool ValidateInput()
		{
			// Each check shows its own warning and returns false at the first failure, in this
			// order: output path, output system, transformation choice.
			if(txtTarget.Text == string.Empty)
			{
				MessageBox.Show("You must select an output personal geodatabase","Output Validation",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}

			//Invalid GCS or Projection
			if ((m_TargetSpatRef == null) || (txtSpatRef.Text == string.Empty))
			{
				MessageBox.Show("You must select an output spatial reference","Spatial Reference Validation Error",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}
			// The list is enabled only when the datums differ and transformations were found, so
			// only then is a selection required.
			if(cmbGeoTransformation.Enabled == true)
			{
				if(cmbGeoTransformation.SelectedIndex == -1)
				{
					MessageBox.Show("You must select a Geographic Transformation\n from the lower dropdown list","Spatial Reference Validation Error",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return false;			
				}
			}
			// OK is turned off on success so a second click cannot start another run.
			btnOK.Enabled = false;

			return true;
		}
		/// <summary>
		/// CacheSpatRef
		/// </summary>
		private void CacheSpatRef()
		{
			// Both prj paths sit in the source geodatabase's folder; old files are deleted before
			// the current target and source systems are exported.
			m_SpatRefUtilities.SourceSpatRefPrjFile = System.IO.Directory.GetParent(txtSource.Text) + m_SourceSRPrj;
			m_SpatRefUtilities.TargetSpatRefPrjFile = System.IO.Directory.GetParent(txtSource.Text) + m_TargetSRPrj;

			if(File.Exists(m_SpatRefUtilities.SourceSpatRefPrjFile)==true)
			{
				File.Delete(m_SpatRefUtilities.SourceSpatRefPrjFile);
			}
			if(File.Exists(m_SpatRefUtilities.TargetSpatRefPrjFile)==true)
				File.Delete(m_SpatRefUtilities.TargetSpatRefPrjFile);

			ISpatialReferenceFactory pSpRefFactory  =   new SpatialReferenceEnvironment();
			pSpRefFactory.ExportESRISpatialReferenceToPRJFile(m_SpatRefUtilities.TargetSpatRefPrjFile,m_TargetSpatRef);
			pSpRefFactory.ExportESRISpatialReferenceToPRJFile(m_SpatRefUtilities.SourceSpatRefPrjFile,m_SourceSpatRef);
		}
		/// <summary>
		/// OutputSpatRef
		/// </summary>
		private void btnSpatRef_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The current target is passed in as the starting choice; null means no system was
				// picked.
				m_TargetSpatRef = m_SpatRefUtilities.GetSelectedSpatRef(m_TargetSpatRef);
				if(m_TargetSpatRef != null)
				{
					// A domain set in Options belongs to the system it was set for: OK computes
					// one for the new system unless Options sets it again.
					m_MinXAfterShift = -1.0;
					m_MinYAfterShift = -1.0;
					// A target that already has XY precision keeps its false origin and resolution
					// for the Options dialog.
					m_HasXYPrecisionDefined = m_TargetSpatRef.HasXYPrecision();
					if(m_HasXYPrecisionDefined == true)
						CacheImportedSpatialDomain();

					// Writes the prj files for the newly chosen target and the source.
					CacheSpatRef();

					ESRI.ArcGIS.DataSourcesGDB.AccessWorkspaceFactory accessFact = new AccessWorkspaceFactoryClass();
					IWorkspace sourceWorkspace = accessFact.OpenFromFile(txtSource.Text,0);
					//Check Target spatial ref
					m_SpatRefUtilities.SetInputDataExtent(sourceWorkspace);
					IGeographicCoordinateSystem gcsSource = m_SpatRefUtilities.GetGCS(m_SourceSpatRef);
					IGeographicCoordinateSystem gcsOut = m_SpatRefUtilities.GetGCS(m_TargetSpatRef);
					bool isValid = false;
					// Only projected targets are checked against the data's extent, and only that
					// check updates m_IsEmptySchema; a geographic target is accepted and leaves
					// the flag as it was.
					if(m_TargetSpatRef is IProjectedCoordinateSystem)
					{
						bool IsEmptyFeatures = false;
						isValid = m_SpatRefUtilities.IsCoordSysValid(sourceWorkspace, m_SourceSpatRef,m_TargetSpatRef, out IsEmptyFeatures);
						m_IsEmptySchema = IsEmptyFeatures;
					}
					else if(m_TargetSpatRef is IGeographicCoordinateSystem)
					{
						isValid = true;
					}
					if(isValid == true)
					{
						txtSpatRef.Text = m_TargetSpatRef.Name;
						m_IsDatumSame = m_SpatRefUtilities.IsDatumSame(gcsSource,gcsOut);
						m_SpatRefUtilities.DatumSame = m_IsDatumSame;
						// Different datums need a chosen transformation before a domain can be
						// computed, so OK and Options stay off until the combo box handler runs.
						if(m_IsDatumSame == false)
						{
							btnSpatialDomain.Enabled = false;
							btnOK.Enabled = false;
							m_GeoTransSL = m_SpatRefUtilities.GetGeoTransSL(gcsSource,gcsOut,false,string.Empty);
							if(m_GeoTransSL.Count > 0)
							{
								cmbGeoTransformation.Enabled =true;
								ClearGeoTransList();
								PopulateGeoTrans(m_GeoTransSL);
								btnOK.Enabled = false;
							}
							else
							{
								//Stop
								MessageBox.Show("No direct geographic transformation is predefined by ESRI\nbetween the input and output spatial references.","Spatial Reference Validation Error",MessageBoxButtons.OK,MessageBoxIcon.Warning);
								btnOK.Enabled = false;
							}
						}
						else
						{
							cmbGeoTransformation.Enabled = false;
							ClearGeoTransList();
							btnSpatialDomain.Enabled = true;
							SetDefaultSpatialDomain();
						}

					}
					else
					{
						//Stop
						MessageBox.Show("Selected spatial reference is not valid for the geodatabase.\n\nThe input data extent fall outside the valid area of use for\nthe selected projected coordinate system.","Spatial Reference Validation Error",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						// The rejected system is the one held now, so no system is shown as chosen.
						txtSpatRef.Text = string.Empty;
						btnOK.Enabled = false;
					}

					// Final gate on OK: it is turned on only for a valid target on the same datum,
					// with no worker yet and an output path given.
					if(m_IsDatumSame == false && m_GeoTransSL.Count > 0)
					{
						if(m_ReproWorker == null)
						{
							btnOK.Enabled = false;
						}
					}
					else
					{
						if(m_IsDatumSame == false && m_GeoTransSL == null)
						{
							btnOK.Enabled = false;
						}
						else
						{
							if (isValid && m_IsDatumSame == true)
							{
								if(m_ReproWorker == null)
								{
									if(txtTarget.Text != string.Empty)
									{
										btnOK.Enabled = true;
									}
								}
							}
						}
					}
				}
				else
				{
					//Stop
					MessageBox.Show("You must select a spatial reference","Spatial Reference Validation Error",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					btnOK.Enabled = false;
				}
			}
			catch(System.Exception caught)
			{
				// Any failure is rethrown with only the original message.
				throw new System.ApplicationException(caught.Message);
			}
		}
		/// <summary>
		/// Populate GeoTransformation
		/// </summary>
		private void PopulateGeoTrans(SortedList GeoTransSL)
		{
			// Adds each transformation's Name in key order; the combo box handler maps a selected
			// name back to its object.
			ICollection Keys = GeoTransSL.GetKeyList();
			IGeoTransformation geotransform = null;
			foreach(string strKey in Keys)
			{ 
				geotransform = (IGeoTransformation)GeoTransSL[strKey];       
				cmbGeoTransformation.Items.Add(geotransform.Name);
			}
		}
		/// <summary>
		/// ClearGeoTrans
		/// </summary>
		private void ClearGeoTransList()
		{
			// Selection is cleared before the items so no stale index remains; that raises
			// SelectedIndexChanged with -1.
			cmbGeoTransformation.SelectedIndex = -1;
			cmbGeoTransformation.Items.Clear();
		}

		private void RefreshArcCatalogTreeView()
		{
			int outputCode=0;
			// Looks up the output geodatabase in the catalog and refreshes its parent folder so
			// the catalog tree shows it.
			IGxCatalog gxCatalog = new GxCatalogClass();
			IGxObject gxDb = (IGxObject)gxCatalog.GetObjectFromFullName(txtTarget.Text, out outputCode);
			if( gxDb != null )
			{
				IGxObject gxProject = (IGxObject)gxDb.Parent;
				if (gxProject != null)
					gxProject.Refresh();
			}
		}
		/// <summary>
		/// GetListOfNetworks
		/// </summary>
		private SortedList GetNetworks(IWorkspace InWS)
		{
			try
			{
				// Keys are running integers from 0, so the list keeps networks in the order found,
				// and names are the values.
				SortedList NetworksSL = new System.Collections.SortedList();
				int ID = 0;
				IEnumDataset enumDS = InWS.get_Datasets(esriDatasetType.esriDTAny);

				enumDS.Reset();
				IDataset pDataset = enumDS.Next();
				while (pDataset != null)
				{
					// Networks are looked for only one level down, inside feature datasets.
					if(pDataset is IFeatureDataset)
					{
						IEnumDataset enumDS2 =  pDataset.Subsets;
						enumDS2.Reset();
						IDataset pDataset2 = enumDS2.Next();
						while(pDataset2 != null)
						{
							if(pDataset2 is IGeometricNetwork)
							{
								NetworksSL.Add(ID, pDataset2.Name);
								ID++;
							}
							pDataset2 = enumDS2.Next();

						}
					}
					pDataset = enumDS.Next();
				}
				return NetworksSL;
			}
			catch(System.Exception caught)
			{
				throw new System.Exception("[CopyNetwork]" + caught.Message);
			}
		}
		/// <summary>
		/// DisplayNetworks
		/// </summary>
		private void DisplayNetworks(SortedList NetworksSL)
		{
			lblNetwork.BorderStyle = BorderStyle.Fixed3D;
			// Grows the notice by 16 pixels per row, with 8 rows plus one per network: 2 networks
			// give 10 rows, so the label is 160 high and the buttons and form move down by 160.
			int iRange = 8 + NetworksSL.Count;
			lblNetwork.Height = 16 * iRange;

			btnOK.Top = m_OriginalBtnOKTop + (16 * iRange);
			btnCancel.Top = m_OriginalBtnCancelTop + (16 * iRange);
			this.Height = m_OriginalFormHeight + (16 * iRange);

			string allNetworks = string.Empty;
			string thisNetwork = string.Empty;
			ICollection Keys = NetworksSL.GetKeyList();
			foreach(int ThisKey in Keys)
			{ 
				thisNetwork = (string)NetworksSL[ThisKey];
				allNetworks = allNetworks + thisNetwork + "\n";
			}
			lblNetwork.Text = "The following geometric Networks have been detected: \n\n" + allNetworks + "\nThe OUTPUT of this Reprojection Tool will no longer include Networks. Your source geodatabase will retain its Networks. However, you will need to re-build the Networks on your OUTPUT after Reprojection. Click OK to continue or Cancel to stop this operation.";
		}
		private void btnSpatialDomain_Click(object sender, System.EventArgs e)
		{
			// Passes the current default domain, any shifted domain, precision, the source
			// resolution and the imported values into the modal dialog, then reads the shifted
			// domain and precision back.
			frmSpatialDomain spatialDom = new frmSpatialDomain();

			spatialDom.MinX = m_MinX;
			spatialDom.MinY = m_MinY;
			spatialDom.MaxX = m_MaxX;
			spatialDom.MaxY = m_MaxY;
			spatialDom.MinXAfterShift = m_MinXAfterShift;
			spatialDom.MinYAfterShift = m_MinYAfterShift;
			spatialDom.MaxXAfterShift = m_MaxXAfterShift;
			spatialDom.MaxYAfterShift = m_MaxYAfterShift;
			spatialDom.Precision = m_Precision;
			spatialDom.TargetSpatRef = m_TargetSpatRef;
			spatialDom.OriginalPrecision = GetPrecision(m_SourceSpatRef);
			spatialDom.IsEmptySchema = m_IsEmptySchema;
			spatialDom.ImportSpatRef = m_HasXYPrecisionDefined;
			spatialDom.ImportedXMin = m_ImportedXMin;
			spatialDom.ImportedYMin = m_ImportedYMin;
			spatialDom.ImportedPrecision = m_ImportedPrecision;
			spatialDom.ShowDialog();

			m_MinXAfterShift = spatialDom.MinXAfterShift;
			m_MinYAfterShift = spatialDom.MinYAfterShift;
			m_MaxXAfterShift = spatialDom.MaxXAfterShift;
			m_MaxYAfterShift = spatialDom.MaxYAfterShift;
			m_Precision = spatialDom.Precision;
			// Both minimums still at -1.0 after the dialog means no usable domain, so OK is turned
			// off.
			if (m_MinXAfterShift == -1.0 && m_MinYAfterShift == -1.0)
			{
				MessageBox.Show("Invalid Spatial Domain!");
				btnOK.Enabled = false;
			}
			else
			{
				if(txtTarget.Text != string.Empty)
					btnOK.Enabled = true;
			}
		}
		/// <summary>
		/// GetResolution
		/// </summary>
		private double GetPrecision(ISpatialReference SpatRef)
		{
			double dgdblFalseX = 0;
			double dgdblFalseY = 0;
			double dgdblResolution = 0;
			// Only the resolution is returned; the false origin values are discarded.
			SpatRef.GetFalseOriginAndUnits(ref dgdblFalseX, ref dgdblFalseY, ref dgdblResolution);
			return dgdblResolution;
		}
		/// <summary>
		/// CalculateXYDomain
		/// </summary>
		private void CalculateXYDomain()
		{
			try
			{
				// Builds the domain from the default bounds; with features it is scaled about its
				// centre by 1.2, so X 0..100 becomes -10..110, and an empty schema keeps the
				// bounds as they are.
				IEnvelope pEnv = new EnvelopeClass();
				pEnv.PutCoords(m_MinX,m_MinY,m_MaxX,m_MaxY);

				if(m_IsEmptySchema == false)
				{
					pEnv.Expand(1.20,1.20,true);
				}
				else
				{
					pEnv.Expand(1.0,1.0,true);
				}
				m_MinXAfterShift = pEnv.XMin;
				m_MinYAfterShift = pEnv.YMin;
				m_MaxXAfterShift =  pEnv.XMax;
				m_MaxYAfterShift =  pEnv.YMax;
			}
			catch(System.Exception caught)
			{
				throw new System.ApplicationException("[SpatialDomainCalculationError]"+ caught.Message);
			}
		}

	}
}
