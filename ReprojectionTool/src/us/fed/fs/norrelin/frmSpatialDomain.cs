/*
 * A modal dialog that lets the user choose the X/Y domain origin (MinX, MinY) and precision for a
 * target spatial reference. Load reads the extent, target spatial reference, schema flag, and the
 * imported and original values, so these properties must be set before the form is shown. Load
 * then derives a recommended precision and a padded domain, fills the text boxes and syncs the
 * check boxes. OK checks that each span, from the typed origin to the data maximum, times the
 * precision fits in 2147483648 units. Only then does it store the typed values in MinXAfterShift,
 * MinYAfterShift and Precision and close; Cancel only closes.
 */
using System;
using ReprojectionTool;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;

namespace us.fed.fs.norrelin
{
	/// <summary>
	/// Summary description for frmSpatialDomain.
	/// </summary>
	public class frmSpatialDomain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtMinX;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtMinY;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtPrecision;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnAbout;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox chkOriginalPrecision;
		private System.Windows.Forms.CheckBox chkImportedXY;
		private System.Windows.Forms.CheckBox chkImportedPrecision;
		
		/// <summary>
		/// Data extent. The MinX/MaxX/MinY/MaxY properties round it to five decimals on set and on
		/// get.
		/// </summary>
		private double m_MinX = 0;
		private double m_MinY = 0;
		private double m_MaxX = 0;
		private double m_MaxY = 0;
	
		/// <summary>
		/// Precision in effect: CalculateXYDomain sets it, Load may lower it to the largest
		/// precision that fits, and a successful OK overwrites it from the text box.
		/// </summary>
		private double m_Precision = 0;
		/// <summary>
		/// Load sets this to 1000 for a projected target or 15000000 for a geographic one,
		/// otherwise it stays 0, and then caps it with GetMostPrecision.
		/// </summary>
		private double m_RecommendedPrecision = 0;
		private double m_OriginalPrecision = 0;

		/// <summary>
		/// Load treats -1 in MinXAfterShift or MinYAfterShift as not yet computed and derives the
		/// padded domain itself.
		/// </summary>
		private double m_MinXAfterShift = -1;
		private double m_MinYAfterShift = -1;
		private double m_MaxXAfterShift = -1;
		private double m_MaxYAfterShift = -1;

		/// <summary>
		/// When true, CalculateXYDomain keeps the extent at its own size instead of enlarging it by
		/// 20%.
		/// </summary>
		private bool m_IsEmptySchema = false;

		/// <summary>
		/// Exposed as ImportSpatRef. On Load it only decides whether the two imported-value check
		/// boxes are enabled.
		/// </summary>
		private bool m_HasXYPrecision = false;
		/// <summary>
		/// Stays -1 until set. Checking the matching box copies it into the text boxes.
		/// </summary>
		private double m_ImportedXMin = -1;
		private double m_ImportedYMin = -1;
		private double m_ImportedPrecision = -1;		

		private ISpatialReference m_TargetSpatRef = null;		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        
		/// <summary>
		/// Constuctor for the Spatial Domain Form
		/// </summary>
		/// 
		public frmSpatialDomain()
		{
			// 
			// Required for Windows Form Designer support
			//
			InitializeComponent();	
		}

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

		public double MinX
		{
			get{return Math.Round(m_MinX,5);}
			// A stored value such as 1.234567 becomes 1.23457, so later comparisons use the
			// rounded extent.
			set{m_MinX = Math.Round(value,5);}
		}
		public double MaxX
		{
			get{return Math.Round(m_MaxX,5);}
			set{m_MaxX = Math.Round(value,5);}
		}
		public double MinXAfterShift
		{
			// Not rounded here; values are rounded to five decimals only where they are written to
			// the text boxes.
			get{return m_MinXAfterShift; }
			set{m_MinXAfterShift = value;}
		}
		public double MaxXAfterShift
		{
			get{return m_MaxXAfterShift; }
			set{m_MaxXAfterShift = value; }
		}

		public double MinY
		{
			get{return Math.Round(m_MinY,5);}
			set{m_MinY = Math.Round(value,5);}
		}
		public double MaxY
		{
			get{return Math.Round(m_MaxY,5);}
			set{m_MaxY = Math.Round(value,5);}
		}	
		public double MinYAfterShift
		{
			get{return m_MinYAfterShift;}
			set{m_MinYAfterShift = value;}
		}
		public double MaxYAfterShift
		{
			get{return m_MaxYAfterShift;}
			set{m_MaxYAfterShift = value;}
		}
	
		public double Precision
		{
			get{return m_Precision;}
			set{m_Precision = value;}
		}
		public double OriginalPrecision
		{
			get{return m_OriginalPrecision;}
			set{m_OriginalPrecision = value;}
		}	
		public ISpatialReference TargetSpatRef
		{
			get{return m_TargetSpatRef;}
			set{m_TargetSpatRef = value;}
		}
		public bool IsEmptySchema
		{
			get{return m_IsEmptySchema;}
			set{m_IsEmptySchema = value;}
		}

		public bool ImportSpatRef
		{
			get{return m_HasXYPrecision; }
			set{m_HasXYPrecision = value; }
		}

		public double ImportedXMin
		{
			get{return m_ImportedXMin;}
			set{m_ImportedXMin = value;}
		}

		public double ImportedYMin
		{
			get{return m_ImportedYMin;}
			set{m_ImportedYMin = value;}
		}

		public double ImportedPrecision
		{
			get{return m_ImportedPrecision;}
			set{m_ImportedPrecision = value;}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtMinX = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.txtMinY = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtPrecision = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnAbout = new System.Windows.Forms.Button();
			this.btnReset = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.chkOriginalPrecision = new System.Windows.Forms.CheckBox();
			this.chkImportedXY = new System.Windows.Forms.CheckBox();
			this.chkImportedPrecision = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// txtMinX
			// 
			this.txtMinX.Location = new System.Drawing.Point(104, 160);
			this.txtMinX.Name = "txtMinX";
			this.txtMinX.Size = new System.Drawing.Size(144, 20);
			this.txtMinX.TabIndex = 0;
			this.txtMinX.Text = "";
			this.txtMinX.TextChanged += new System.EventHandler(this.txtMinX_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 160);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Min X:";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(200, 376);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(56, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(32, 192);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Min Y: ";
			// 
			// txtMinY
			// 
			this.txtMinY.Location = new System.Drawing.Point(104, 192);
			this.txtMinY.Name = "txtMinY";
			this.txtMinY.Size = new System.Drawing.Size(144, 20);
			this.txtMinY.TabIndex = 4;
			this.txtMinY.Text = "";
			this.txtMinY.TextChanged += new System.EventHandler(this.txtMinY_TextChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 224);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 24);
			this.label3.TabIndex = 5;
			this.label3.Text = "Precision: ";
			// 
			// txtPrecision
			// 
			this.txtPrecision.Location = new System.Drawing.Point(104, 224);
			this.txtPrecision.Name = "txtPrecision";
			this.txtPrecision.Size = new System.Drawing.Size(144, 20);
			this.txtPrecision.TabIndex = 6;
			this.txtPrecision.Text = "";
			this.txtPrecision.TextChanged += new System.EventHandler(this.txtPrecision_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(312, 64);
			this.label4.TabIndex = 7;
			this.label4.Text = "The coordinate range, or domain extent of the feature class, is dependent upon t" +
				"he minimum X && Y, maximum X && Y, and Precision values. The Precision is the nu" +
				"mber of system units per unit of measure, and therefore specifies the degree of" +
				" resolution.";
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(280, 376);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(48, 24);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnAbout
			// 
			this.btnAbout.Location = new System.Drawing.Point(8, 264);
			this.btnAbout.Name = "btnAbout";
			this.btnAbout.Size = new System.Drawing.Size(168, 24);
			this.btnAbout.TabIndex = 9;
			this.btnAbout.Text = "About Setting the X/Y Domain";
			this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point(200, 264);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(128, 24);
			this.btnReset.TabIndex = 10;
			this.btnReset.Text = "Recommended Values";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(24, 88);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(280, 48);
			this.label5.TabIndex = 11;
			this.label5.Text = "You may adjust the extent and precision below. Certain combinations of custom Mi" +
				"nX/MinY and Precision may not fit the geodatabase space.";
			// 
			// chkOriginalPrecision
			// 
			this.chkOriginalPrecision.Location = new System.Drawing.Point(152, 296);
			this.chkOriginalPrecision.Name = "chkOriginalPrecision";
			this.chkOriginalPrecision.Size = new System.Drawing.Size(168, 24);
			this.chkOriginalPrecision.TabIndex = 12;
			this.chkOriginalPrecision.Text = "Use the original precision";
			this.chkOriginalPrecision.CheckedChanged += new System.EventHandler(this.chkOriginalPrecision_CheckedChanged);
			// 
			// chkImportedXY
			// 
			this.chkImportedXY.Location = new System.Drawing.Point(152, 320);
			this.chkImportedXY.Name = "chkImportedXY";
			this.chkImportedXY.Size = new System.Drawing.Size(168, 24);
			this.chkImportedXY.TabIndex = 13;
			this.chkImportedXY.Text = "Use Imported XMin && YMin";
			this.chkImportedXY.CheckedChanged += new System.EventHandler(this.chkImportedXY_CheckedChanged);
			// 
			// chkImportedPrecision
			// 
			this.chkImportedPrecision.Location = new System.Drawing.Point(152, 344);
			this.chkImportedPrecision.Name = "chkImportedPrecision";
			this.chkImportedPrecision.Size = new System.Drawing.Size(176, 24);
			this.chkImportedPrecision.TabIndex = 14;
			this.chkImportedPrecision.Text = "Use Imported precision value";
			this.chkImportedPrecision.CheckStateChanged += new System.EventHandler(this.chkImportedPrecision_CheckedChanged);
			// 
			// frmSpatialDomain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(338, 423);
			this.ControlBox = false;
			this.Controls.Add(this.chkImportedPrecision);
			this.Controls.Add(this.chkImportedXY);
			this.Controls.Add(this.chkOriginalPrecision);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.btnAbout);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtPrecision);
			this.Controls.Add(this.txtMinY);
			this.Controls.Add(this.txtMinX);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSpatialDomain";
			this.ShowInTaskbar = false;
			this.Text = "X/Y Domain";
			this.Load += new System.EventHandler(this.frmSpatialDomain_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each text assignment below fires a TextChanged handler that may clear check boxes, so
		/// CheckImportedSpatRef runs last and sets their final state.
		/// </summary>
		private void frmSpatialDomain_Load(object sender, System.EventArgs e)
		{
			try
			{
				if( m_HasXYPrecision)
				{
					chkImportedPrecision.Enabled = true;
					chkImportedXY.Enabled = true;
				}
				else
				{
					chkImportedPrecision.Enabled = false;
					chkImportedXY.Enabled = false;
				}

				if (m_TargetSpatRef is IProjectedCoordinateSystem)
				{
					m_RecommendedPrecision = 1000;
				}
				else if (m_TargetSpatRef is IGeographicCoordinateSystem)
				{
					m_RecommendedPrecision = 15000000;
				}
				
				if (m_MinXAfterShift == -1 || m_MinYAfterShift == -1)
				{						
					// Pads the data extent and sets m_Precision to the recommended value before
					// the cap is checked.
					CalculateXYDomain(m_RecommendedPrecision);

					// The cap uses the padded spans. For example, a geographic span of 432 degrees
					// allows about 4971026.963, which replaces 15000000.
					if(GetMostPrecision() < m_RecommendedPrecision)
					{
						m_RecommendedPrecision = GetMostPrecision();
						m_Precision = GetMostPrecision();
					}

					txtPrecision.Text = Convert.ToString(Math.Round(m_Precision,5));
					txtMinX.Text = Convert.ToString(Math.Round(m_MinXAfterShift,5));
					txtMinY.Text = Convert.ToString(Math.Round(m_MinYAfterShift,5));

					CheckImportedSpatRef();
				}
				else
				{
					// The domain came from the caller, so GetMostPrecision here uses the caller's
					// MaxXAfterShift and MaxYAfterShift.
					if(GetMostPrecision() < m_RecommendedPrecision)
					{
						m_RecommendedPrecision = GetMostPrecision();
						m_Precision = GetMostPrecision();
					}                 

					txtPrecision.Text = Convert.ToString(Math.Round(m_Precision,5));
					txtMinX.Text = Convert.ToString(Math.Round(m_MinXAfterShift,5));
					txtMinY.Text = Convert.ToString(Math.Round(m_MinYAfterShift,5));

					CheckImportedSpatRef();
				}
		
			}
			catch(Exception ex)
			{
				// Any failure during loading is rethrown with a tag naming where it happened.
				throw new System.ApplicationException("[LoadSpatialDomainForm]" + ex.Message);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnAbout_Click(object sender, System.EventArgs e)
		{
			frmAbout aboutForm = new frmAbout();
			aboutForm.ShowDialog();
			aboutForm.Dispose();
		}

		/// <summary>
		/// Recomputes the padded domain from the data extent and shows the recommended precision.
		/// This also sets m_Precision before OK is ever pressed.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			try
			{						
				CalculateXYDomain(m_RecommendedPrecision);

				txtPrecision.Text = Convert.ToString(Math.Round(m_RecommendedPrecision,5));
				PopulateXY();
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException(ex.Message);
			}
		}

		private bool CheckEmptyInput()
		{
			// An empty precision goes on to OK's precision message; an empty MinX or MinY stops OK.
			if (txtPrecision.Text == string.Empty)
			{
				MessageBox.Show("Input Precision Value!");
				return true;
			}
			if (txtMinX.Text == string.Empty)
			{
				MessageBox.Show("Input MinX Value!");
				return false;
			}
			if(txtMinY.Text == string.Empty)
			{
				MessageBox.Show("Input MinY Value!");
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Checks the precision, then MinX, then MinY. Any rejection shows a message and returns
		/// with the form still open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string str;
			
			try
			{
				if (!CheckEmptyInput())
					return;

				if (txtPrecision.Text != string.Empty)
				{
					double Prec = Convert.ToDouble(txtPrecision.Text);					
					if (Prec > 0 )
					{ 
						// Tested against the data extent. For example, a width of 500 at precision
						// 5000000 gives 2.5e9, which exceeds 2147483648 and is rejected.
						if (((m_MaxX - m_MinX) * Prec <= 2147483648)&&((m_MaxY - m_MinY) * Prec <= 2147483648))
						{ 
							// The typed values are stored only when both spans fit at the typed
							// precision and the MinX/MinY checks below pass.
						}
						else 
						{
							MessageBox.Show(GetPrecisionValidationMsg());
							return;
						}
					}
					else 
					{
						// A zero or negative precision resets the origin boxes to a freshly padded
						// domain. That also resets m_Precision to the recommended value, but
						// txtPrecision keeps the typed text.
						MessageBox.Show(GetPrecisionValidationMsg());
						CalculateXYDomain(m_RecommendedPrecision);
						PopulateXY();
						return;		
					}
				}
				else 
				{
					MessageBox.Show(GetPrecisionValidationMsg());						
					CalculateXYDomain(m_RecommendedPrecision);
					PopulateXY();
					return;
				}
		
				if (txtMinX.Text != string.Empty)
				{
					double x = Convert.ToDouble(txtMinX.Text); 
					double Prec = Convert.ToDouble(txtPrecision.Text); 
					// The origin may not exceed the data minimum. For example, with MaxX 100, a
					// typed MinX of -1000 and precision 2000000, the product 1100 × 2000000 =
					// 2.2e9 is rejected.
					if (x <= m_MinX)
					{
						if ((m_MaxX - x) * Prec > 2147483648)
						{
							MessageBox.Show("Min X is too small or Precision is too large!\n"+"The value of Precision multiplying Width should be less or equal to 2,148,483,648");
							// Restores the last accepted origin in the box.
							txtMinX.Text = Convert.ToString(Math.Round(m_MinXAfterShift,5));
							return;
						}
					}
					else 
					{
						str = "MinX should be less than " + Convert.ToString(Math.Round(m_MinX,5));
						MessageBox.Show(str);
						return;
					}
				}
				else
					MessageBox.Show("Invalid MinX value!");
				
				if (txtMinY.Text != string.Empty)
				{
					string sMinY = txtMinY.Text;
					double y = Convert.ToDouble(sMinY);
					double Prec = Convert.ToDouble(txtPrecision.Text);
					if (y <= m_MinY)
					{
						if ((m_MaxY - y) * Prec > 2147483648)
						{
							MessageBox.Show("Min Y is too small or Precision is too large!\n"+"The value of Precision multiplying Height should be less or equal to 2,148,483,648");
							txtMinY.Text = Convert.ToString(Math.Round(m_MinYAfterShift,5));
							return;
						}
					}
					else
					{
						str = "MinY should be less than " + Convert.ToString( Math.Round(m_MinY,5));
						MessageBox.Show(str);
						return;
					}
				}
				else
					MessageBox.Show("Invalid MinY value!");

				// The typed values reach the fields only after every check has passed.
				m_MinXAfterShift = Convert.ToDouble(txtMinX.Text);
				m_MinYAfterShift = Convert.ToDouble(txtMinY.Text);
				m_Precision = Convert.ToDouble(txtPrecision.Text);
				this.Close();
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException("[SpatialDomainValidationError]" + ex.Message);
			}
		}
	
		private void chkOriginalPrecision_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking leaves the text alone; only checking copies the value in. The two
			// imported-value handlers below work the same way.
			if(chkOriginalPrecision.Checked==true)
				txtPrecision.Text = Convert.ToString(Math.Round(m_OriginalPrecision,5));		
		}

		private void chkImportedXY_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkImportedXY.Checked==true)
			{				
				// Each assignment fires the MinX/MinY TextChanged handler. The text now matches
				// the imported value, so the box stays checked.
				txtMinX.Text = Convert.ToString(Math.Round(m_ImportedXMin,5));
				txtMinY.Text = Convert.ToString(Math.Round(m_ImportedYMin,5));
			}
		}

		private void chkImportedPrecision_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkImportedPrecision.Checked == true)
			{
				txtPrecision.Text = Convert.ToString(Math.Round(m_ImportedPrecision,5));				
			}
		}

		private string GetPrecisionValidationMsg()
		{
			return "Invalid Precision!\n"+ "The most possible precision is " + GetMostPrecision().ToString();
		}

		/// <summary>
		/// Returns the smaller of 2147483648 divided by each padded span, rounded to five decimals.
		/// For example, spans of 1200 and 600 give 1789569.70667 and 3579139.41333, so
		/// 1789569.70667 is returned. A zero span divides to positive infinity without throwing.
		/// </summary>
		private double GetMostPrecision()
		{
			try
			{
				double xPrec = 2147483648 / (m_MaxXAfterShift - m_MinXAfterShift);
				double yPrec = 2147483648 / (m_MaxYAfterShift - m_MinYAfterShift);

				if (xPrec < yPrec)				
					return Math.Round(xPrec,5);
				else
					return Math.Round(yPrec,5);
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException("[GetMostPrecision]"+ ex.Message);
			}
		}

		private void PopulateXY()
		{
			// Setting the text fires txtMinX_TextChanged and txtMinY_TextChanged, which clear
			// chkImportedXY if the values differ from the imported origin.
			txtMinX.Text = Convert.ToString(Math.Round(m_MinXAfterShift,5));
			txtMinY.Text = Convert.ToString(Math.Round(m_MinYAfterShift,5));		
		}

		private void CalculateXYDomain(double Precision)
		{
			try
			{
				// Expand with asRatio true scales the envelope about its centre. A factor of 1.2
				// turns X 0..100 into -10..110.
				IEnvelope pEnv = new EnvelopeClass();
				pEnv.PutCoords( m_MinX, m_MinY, m_MaxX, m_MaxY );
				
				if(!m_IsEmptySchema)
					pEnv.Expand( 1.2, 1.2, true );
				else
					pEnv.Expand( 1, 1, true );

				m_MinXAfterShift = pEnv.XMin;
				m_MinYAfterShift = pEnv.YMin;		
				m_MaxXAfterShift = pEnv.XMax;
				m_MaxYAfterShift = pEnv.YMax;				
				
				// The argument becomes the active precision even though the domain itself does not
				// depend on it.
				m_Precision = Precision;
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException("[SpatialDomainCalculationError]" + ex.Message);
			}
		}

		private void txtPrecision_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// An empty box is left for the user to type a new value; OK asks for one.
				if (txtPrecision.Text == string.Empty)
					return;
				// The checks only ever clear a box here; CheckImportedSpatRef is what checks them.
				if(Math.Round(m_OriginalPrecision,5)!=Math.Round(Convert.ToDouble(txtPrecision.Text),5))
					chkOriginalPrecision.Checked = false;
				if(Math.Round(m_ImportedPrecision,5)!=Math.Round(Convert.ToDouble(txtPrecision.Text),5))
					chkImportedPrecision.Checked = false;
			}
			catch(Exception)
			{
				MessageBox.Show("Invalid input for precision!");
				txtPrecision.Text = m_RecommendedPrecision.ToString();
			}
			
		}

		private void txtMinX_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(Math.Round(m_ImportedXMin,5)!=Math.Round(Convert.ToDouble(txtMinX.Text),5))
					chkImportedXY.Checked = false;
			}
			catch(Exception)
			{
				// Unlike precision, bad origin text is left in the box, and OK's conversion later
				// fails on it.
				MessageBox.Show("Invalid input for XMin!");
			}
		}

		private void txtMinY_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(Math.Round(m_ImportedYMin,5)!=Math.Round(Convert.ToDouble(txtMinY.Text),5))
					chkImportedXY.Checked = false;
			}
			catch(Exception)
			{
				MessageBox.Show("Invalid input for YMin!");
			}
		}

		private void CheckImportedSpatRef()
		{
			if(Math.Round(m_ImportedYMin,5) == Math.Round(Convert.ToDouble(txtMinY.Text),5) &&
				Math.Round(m_ImportedXMin,5) == Math.Round(Convert.ToDouble(txtMinX.Text),5)  )
			{
				// Checking this box fires its handler, which copies in the imported origin. The
				// text boxes already hold that value, so nothing changes.
				chkImportedXY.Checked = true;
			}
			else 
			{
				chkImportedXY.Checked = false;
			}

			if(Math.Round(m_ImportedPrecision,5)==Math.Round(Convert.ToDouble(txtPrecision.Text),5))
			{
				chkImportedPrecision.Checked = true;
			}
			else
			{
				chkImportedPrecision.Checked = false;
			}

			if(Math.Round(m_OriginalPrecision,5)==Math.Round(Convert.ToDouble(txtPrecision.Text),5))
			{
				chkOriginalPrecision.Checked = true;
			}
			else
			{
				chkOriginalPrecision.Checked = false;
			}
		}
	}
}
