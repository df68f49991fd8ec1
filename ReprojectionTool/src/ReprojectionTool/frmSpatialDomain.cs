using System;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Utility;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ReprojectionTool
{   
	/// <summary>
	/// A Spatial Domain Form that allows user to defines the 
    /// origin and units of the coordinate system of a feature class or feature dataset
    /// </summary>
	public class frmSpatialDomain : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code
		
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

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;	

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
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
				
		#endregion
		
		//Variable declarations
		// Extent of original input geometry
		private double m_MinX;
		/// <summary>
		/// These are the raw extent bounds; btnOK_Click and CalculateXYDomain read the fields
		/// directly and bypass the rounding properties.
		/// </summary>
		private double m_MinY;
		private double m_MaxX;
		private double m_MaxY;
		// Extent after shifting origin
		private double m_MinXAfterShift = -1;
		/// <summary>
		/// -1 marks "not yet calculated": the Load handler recalculates the shifted domain when
		/// either min is still -1, so a real shifted min of exactly -1 also triggers a
		/// recalculation.
		/// </summary>
		private double m_MinYAfterShift = -1;
		private double m_MaxXAfterShift = -1;
		private double m_MaxYAfterShift = -1;

        //Precision after shifting origin
		private double m_Precision;
		private double m_RecommendedPrecision;
		private double m_OriginalPrecision;
        //Indicates whether the input geometry extent is empty
		private bool m_IsEmptySchema;

		// Domain stored in geodatabase
		private double m_ImportedXMin = -1;
		/// <summary>
		/// The -1 defaults are compared against the text boxes by CheckImportedSpatRef, so with
		/// nothing imported a typed value of -1 would still tick the imported check boxes.
		/// </summary>
		private double m_ImportedYMin = -1;
		private bool m_HasXYPrecision;
		private double m_ImportedPrecision = -1;

		private ISpatialReference m_TargetSpatRef;
		private System.Windows.Forms.CheckBox chkOriginalPrecision;
		private System.Windows.Forms.CheckBox chkImportedXY;
		private System.Windows.Forms.CheckBox chkImportedPrecision;

		#region Properties

		/// <summary>
		/// The input geometry XMin value
		/// </summary>
		public double MinX
		{
			// The extent bounds are rounded to 5 decimals on both get and set, so the fields never
			// hold more digits than the text boxes display.
			get{return System.Math.Round(m_MinX, 5);}
			set{m_MinX = System.Math.Round(value, 5);}
		}

		/// <summary>
		/// The input geometry XMax value
		/// </summary>
		public double MaxX
		{
			get{return System.Math.Round(m_MaxX, 5);}
			set{m_MaxX = System.Math.Round(value, 5);}
		}

		/// <summary>
		/// The following if for the caculated new XMin value
		/// </summary>
		public double MinXAfterShift
		{
			// No rounding here, unlike MinX; the Load handler rounds to 5 decimals only when it
			// writes the value into the text box.
			get{return m_MinXAfterShift;}
			set{m_MinXAfterShift = value;}
		}

		/// <summary>
		/// The following if for the caculated new XMax value
		/// </summary>
		public double MaxXAfterShift
		{
			get{return m_MaxXAfterShift;}
			set{m_MaxXAfterShift = value;}
		}

		/// <summary>
		/// The input geometry YMin value
		/// </summary>
		public double MinY
		{
			get{return System.Math.Round(m_MinY, 5);}
			set{m_MinY = System.Math.Round(value, 5);}
		}

		/// <summary>
		/// The input geometry YMax value
		/// </summary>
		public double MaxY
		{
			get{return System.Math.Round(m_MaxY, 5);}
			set{m_MaxY = System.Math.Round(value, 5);}
		}

		/// <summary>
		/// The following is for the caculated new YMin value
		/// </summary>
		public double MinYAfterShift
		{
			get{return m_MinYAfterShift;}
			set{m_MinYAfterShift = value;}
		}

		/// <summary>
		/// The following is for the caculated new YMax value
		/// </summary>
		public double MaxYAfterShift
		{
			get{return m_MaxYAfterShift;}
			set{m_MaxYAfterShift = value;}
		}

		/// <summary>
		/// The caculated precision
		/// </summary>
		public double Precision 
		{
			get{return m_Precision;}
			set{m_Precision = value;}
		}

		/// <summary>
		/// The original precision
		/// </summary>
		public double OriginalPrecision
		{
			get{return m_OriginalPrecision;}
			set{m_OriginalPrecision = value;}
		}

        /// <summary>
        /// The target spatial reference
        /// </summary>
		public ISpatialReference TargetSpatRef 
		{
			get{return m_TargetSpatRef;}
			set{m_TargetSpatRef = value;}
		}

        /// <summary>
        /// Indicates whether the input geometrys are empty
        /// </summary>
		public bool IsEmptySchema
		{
			get{return m_IsEmptySchema;}
			set{m_IsEmptySchema = value;}
		}

        /// <summary>
        /// Indicates whether we have atleast one XY precision
        /// </summary>
		public bool ImportSpatRef
		{
			// The property is named ImportSpatRef, but it sets the flag that enables the two
			// "imported" check boxes on load.
			get{return m_HasXYPrecision;}
			set{m_HasXYPrecision = value;}
		}

        /// <summary>
        /// The imported XMin value
        /// </summary>
		public double ImportedXMin
		{
			get{return m_ImportedXMin;} 
			set{m_ImportedXMin = value;}
		}

        /// <summary>
        /// The imported YMin value
        /// </summary>
		public double ImportedYMin
		{
			get{return m_ImportedYMin;}
			set {m_ImportedYMin = value;}
		}

        /// <summary>
        /// The imported precision value
        /// </summary>
		public double ImportedPrecision
		{
			get{return m_ImportedPrecision;} 
			set{m_ImportedPrecision = value;}
		}

		#endregion


	
		#region principal methods
        /// <summary>
        /// Create and lay out the form's controls, called from the constructor.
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
            this.label4.Text = "The coordinate range, or domain extent of the feature class, is dependent upon th" +
                "e minimum X && Y, maximum X && Y, and Precision values. The Precision is the num" +
                "ber of system units per unit of measure, and therefore specifies the degree of r" +
                "esolution.";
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
            this.label5.Text = "You may adjust the extent and precision below. Certain combinations of custom Min" +
                "X/MinY and Precision may not fit the geodatabase space.";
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

        /// <summary>
        /// Load spatial domain form.
        /// </summary>
		private void frmSpatialDomain_Load(object sender, EventArgs e)
		{
			try
			{
                //Set check box value
                if (m_HasXYPrecision)
                {
                    // Imported values can only be picked when at least one XY precision was
                    // imported; otherwise the boxes stay disabled, which keeps the -1 defaults out
                    // of reach.
                    this.chkImportedPrecision.Enabled = true;
                    this.chkImportedXY.Enabled = true;

                }
                else
                {
                    this.chkImportedPrecision.Enabled = false;
                    this.chkImportedXY.Enabled = false;
                }

                //Get recommended precision for geographic or projected geometrys
                if (m_TargetSpatRef is IProjectedCoordinateSystem)
                {
                    // The projected recommendation is 1000 units per map unit; the geographic one
                    // is much larger because a degree spans far more ground than a metre. Any
                    // other reference type keeps the previous value, which is 0 on first load.
                    m_RecommendedPrecision = 1000;
                }
                else if (m_TargetSpatRef is IGeographicCoordinateSystem)
                {
                    m_RecommendedPrecision = 15000000;
                }

                //Get X/Y domain of target input geometrys
				if (m_MinXAfterShift == -1 || m_MinYAfterShift == -1)
				{
					//Calculate new domain
                    this.CalculateXYDomain(m_RecommendedPrecision);
					// The recommended precision is capped at the largest one that still fits the
					// shifted extent. For example, an extent width of 100000 gives 2147483648 /
					// 100000 = 21474.83648, so a geographic recommendation of 15000000 is lowered
					// to that.
					if (this.GetMostPrecision() < m_RecommendedPrecision)
					{
						m_RecommendedPrecision = GetMostPrecision();
						m_Precision = GetMostPrecision();
					}
                    //Display the result
					txtPrecision.Text = System.Convert.ToString(System.Math.Round(m_Precision, 5));
					txtMinX.Text = System.Convert.ToString(System.Math.Round(m_MinXAfterShift, 5));
					txtMinY.Text = System.Convert.ToString(System.Math.Round(m_MinYAfterShift, 5));
					//Compare with imported value
					this.CheckImportedSpatRef();
				}
				else //Present new calculated domain
				{
					// The shifted extent was supplied by the caller, so only the cap is applied
					// here; m_Precision keeps its value unless the cap lowers it.
					if (this.GetMostPrecision() < m_RecommendedPrecision)
					{
						m_RecommendedPrecision = GetMostPrecision();
						m_Precision = GetMostPrecision();
					}
                    //let m_Precision be the recommended value
					txtPrecision.Text = System.Convert.ToString(System.Math.Round(m_Precision, 5));
					txtMinX.Text = System.Convert.ToString(System.Math.Round(m_MinXAfterShift, 5));
					txtMinY.Text = System.Convert.ToString(System.Math.Round(m_MinYAfterShift, 5));
					//Compare with imported value
					this.CheckImportedSpatRef();
				}
			}
			catch (Exception ex)
			{
				// Exceptions are rethrown with a tag naming the failing step; the original stack
				// trace is not kept.
				throw(new ApplicationException("[LoadSpatialDomainForm]" + ex.Message)) ;
			}			
		}

        /// <summary>
        /// Exit when cancel is clicked
        /// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

        /// <summary>
        /// Show about spatial domain form
        /// </summary>
		private void btnAbout_Click(object sender, System.EventArgs e)
		{
			frmAbout form = new frmAbout();
			form.ShowDialog();
			form.Dispose();
		}

        /// <summary>
        /// Set the domains to recommended values
        /// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			try
			{
				//Set extent to recommended 
                this.CalculateXYDomain(m_RecommendedPrecision);
				// CalculateXYDomain already set m_Precision; the text box shows the same
				// recommended value, rounded.
				txtPrecision.Text = System.Convert.ToString(System.Math.Round(m_RecommendedPrecision, 5));
				//Populate XY with recommended shift
				PopulateXY();
			}
			catch(Exception ex)
			{
				throw(new ApplicationException(ex.Message));
			}
		}

        /// <summary>
        /// Check whether the input value is empty
        /// </summary>
		private bool CheckEmptyInput()
		{
			// An empty precision returns true: btnOK_Click goes on to the branch that shows a
			// second message and restores the recommended domain. An empty MinX or MinY stops it.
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
			if (txtMinY.Text == string.Empty)
			{
				MessageBox.Show("Input MinY Value!");
                return false;
			}
			return true;
		}

        /// <summary>
        /// Apply the user specified X/Y domains. Precision value must be positive. The precision should multipy the width or height of dataset and result in a value not greater than 2,147,483,648.
        /// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
                //Check whether input value is empty
				if (!this.CheckEmptyInput())
					return;

				//Verify the shift
                if (txtPrecision.Text != string.Empty)
                {
                    double valSdePrecision = System.Convert.ToDouble(txtPrecision.Text);
                    if (valSdePrecision > 0)
                    {
                        // This check uses the raw data extent. The per-axis checks below repeat it
                        // with the user's shifted min, which gives a wider range: for example MaxX
                        // 500, shifted MinX -1000, precision 1000 gives 1500 * 1000 = 1500000,
                        // which is within 2147483648.
                        if ( ((m_MaxX -m_MinX) * valSdePrecision) <= 2147483648 &&((m_MaxY - m_MinY) * valSdePrecision) <= 2147483648  )
                        {
                            // The fields are assigned only once the MinX/MinY range checks below
                            // pass. If one rejects the input, they keep the values accepted before,
                            // and the text box is restored from them.
                        }
                        else
                        {
                            MessageBox.Show(GetPrecisionValidationMsg());
                            return;
                        }

                    }
                    else
                    {
                        MessageBox.Show(GetPrecisionValidationMsg());
                        CalculateXYDomain(m_RecommendedPrecision);
                        this.PopulateXY();
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(GetPrecisionValidationMsg());
                    CalculateXYDomain(m_RecommendedPrecision);
                    this.PopulateXY();
                    return;
                }

                if (txtMinX.Text != string.Empty)
                {
                    double valShiftMinX = System.Convert.ToDouble(txtMinX.Text);
                    double valSdePrecision = System.Convert.ToDouble(txtPrecision.Text);

                    if (valShiftMinX <= m_MinX)
                    {
                        // The typed precision is checked; the property keeps the accepted one.
                        if ((m_MaxX - valShiftMinX) * valSdePrecision > 2147483648)
                        {
                            MessageBox.Show("Min X is too small or Precision is too large!\nThe value of Precision multiplying Width should be less or equal to 2,147,483,648");
                            txtMinX.Text = System.Convert.ToString(System.Math.Round(m_MinXAfterShift, 5));
                            return;
                        }
                    }
                    else
                    {
                        // Equality is allowed by the test above, even though the message says
                        // "less than".
                        MessageBox.Show("MinX should be less than " + System.Convert.ToString(System.Math.Round(m_MinX, 5)));
                        return;
                    }
                }
                else
                {
                    // CheckEmptyInput has already stopped an empty MinX, so this is not reached.
                    MessageBox.Show("Invalid MinX value!");
                }

                if (txtMinY.Text != string.Empty)
                {
                    double valShiftMinY = System.Convert.ToDouble(txtMinY.Text);
                    double valSdePrecision = System.Convert.ToDouble(txtPrecision.Text);

                    if (valShiftMinY <= m_MinY)
                    {
                        if ((m_MaxY - valShiftMinY) * valSdePrecision > 2147483648)
                        {
                            MessageBox.Show("Min Y is too small or Precision is too large!\nThe value of Precision multiplying Height should be less or equal to 2,147,483,648");
                            txtMinY.Text = System.Convert.ToString(System.Math.Round(m_MinYAfterShift, 5));
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("MinY should be less than " + System.Convert.ToString(System.Math.Round(m_MinY, 5)));
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Invalid MinY value!");
                }
                m_MinXAfterShift = System.Convert.ToDouble(txtMinX.Text);
                m_MinYAfterShift = System.Convert.ToDouble(txtMinY.Text);
                m_Precision = System.Convert.ToDouble(txtPrecision.Text);
				Close ();
			}
			catch(Exception ex)
			{
				throw(new ApplicationException("[SpatialDomainValidationError]" + ex.Message));
			}
		}

        /// <summary>
        /// Check to apply the original precision value
        /// </summary>
		private void chkOriginalPrecision_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkOriginalPrecision.Checked)
			{
				txtPrecision.Text = System.Convert.ToString(System.Math.Round(m_OriginalPrecision, 5));
			}
		}

        /// <summary>
        /// Check to apply the imported XMin and YMin
        /// </summary>
		private void chkImportedXY_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkImportedXY.Checked)
			{
				txtMinX.Text = System.Convert.ToString(System.Math.Round(m_ImportedXMin, 5));
				txtMinY.Text = System.Convert.ToString(System.Math.Round(m_ImportedYMin, 5));
			}
		}

        /// <summary>
        /// Check to apply the imported precision value
        /// </summary>
		private void chkImportedPrecision_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkImportedPrecision.Checked)
			{
				txtPrecision.Text = System.Convert.ToString(System.Math.Round(m_ImportedPrecision, 5));
			}
		}

        /// <summary>
        /// Get precision validation message
        /// </summary>
		private string GetPrecisionValidationMsg()
		{
			return "Invalid Precision!" + "\nThe most possible precision is " + GetMostPrecision().ToString();
		}

        /// <summary>
        /// Get the most possible precision, the precision should let (extent*precision) not exceed 2,147,483,648
        /// </summary>
		private double GetMostPrecision()
		{
			try
			{
				// If the shifted width or height is zero, the double division gives Infinity
				// instead of throwing, so the catch is not reached for that case.
				double valPrecisionX = 2147483648 / (m_MaxXAfterShift - m_MinXAfterShift);
				double valPrecisionY = 2147483648 / (m_MaxYAfterShift - m_MinYAfterShift);

				// The smaller axis limit is returned so that both width and height fit.
				if (valPrecisionX < valPrecisionY)
				{
					return System.Math.Round(valPrecisionX, 5);
				}
				else
				{
					return System.Math.Round(valPrecisionY, 5);
				}
			}
			catch(Exception ex)
			{
				throw(new ApplicationException("[GetMostPrecision]" + ex.Message));
			}
		}

        /// <summary>
        /// Populate new MinX and MinY value
        /// </summary>
		private void PopulateXY()
		{
			txtMinX.Text = System.Convert.ToString(System.Math.Round(m_MinXAfterShift, 5));
			txtMinY.Text = System.Convert.ToString(System.Math.Round(m_MinYAfterShift, 5));
		}

        /// <summary>
        /// Change values of XY domain and precision with specified precision
        /// </summary>
		private void CalculateXYDomain(double Precision)
		{
			try
			{
				IEnvelope valEnvelope = new EnvelopeClass();
				valEnvelope.PutCoords(m_MinX, m_MinY, m_MaxX, m_MaxY);
				if(!m_IsEmptySchema) //If input geometries are not empty
				{
					// A non-empty extent is grown by 20% about its centre. For example, X 0..100
					// becomes -10..110. An empty schema keeps its extent as is.
					valEnvelope.Expand(1.2,1.2, true);
				}
				else
				{
					valEnvelope.Expand(1.0, 1.0, true);
				}
				//Populate newly generated domain
				m_MinXAfterShift = valEnvelope.XMin;
				m_MaxXAfterShift = valEnvelope.XMax;
				m_MinYAfterShift = valEnvelope.YMin;
				m_MaxYAfterShift = valEnvelope.YMax;
				// The parameter hides the Precision property; it only sets m_Precision.
				m_Precision = Precision;
			}
			catch(Exception ex)
			{
				throw(new ApplicationException("[SpatialDomainCalculationError]" + ex.Message));
			}
		}

        /// <summary>
        /// Check if the original precision is equal to the current one 
        /// </summary>
		private void txtPrecision_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// An empty box is left for the user to type a new value; OK asks for one.
				if (txtPrecision.Text == string.Empty)
					return;
				//Set originalPrecision
				if( System.Math.Round(this.m_OriginalPrecision,5) != System.Math.Round(System.Convert.ToDouble(txtPrecision.Text),5))
				{
					chkOriginalPrecision.Checked = false;
				}
				//Set chkImportedPrecision
				if( System.Math.Round(this.m_ImportedPrecision,5) != System.Math.Round(System.Convert.ToDouble(txtPrecision.Text),5))
				{
					chkImportedPrecision.Checked = false;
				}

			}
	        catch //Invalid Input
			{
				MessageBox.Show("Invalid input for precision!");
				//set recommended precision value 
				txtPrecision.Text = m_RecommendedPrecision.ToString();
			}
		}

        /// <summary>
        /// Check if input value of minx equals the imported one
        /// </summary>
		private void txtMinX_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Only a mismatch clears the check box; a match never ticks it here. Ticking is
				// left to CheckImportedSpatRef and the check box handlers.
				if( System.Math.Round(this.ImportedXMin, 5) != System.Math.Round(System.Convert.ToDouble(txtMinX.Text),5))
				{
					chkImportedXY.Checked = false;
				}
			}
			catch
			{
				MessageBox.Show("Invalid input for XMin!");
			}
		}

        /// <summary>
        /// Check if input value of miny equals the imported one
        /// </summary>
		private void txtMinY_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if( System.Math.Round(this.m_ImportedYMin, 5) != System.Math.Round(System.Convert.ToDouble(txtMinY.Text),5))
				{
					chkImportedXY.Checked = false;
				}
			}
			catch
			{
				MessageBox.Show("Invalid input for YMin!");
			}
		}

        /// <summary>
        /// Check original precision with imported value
        /// </summary>
		private void CheckImportedSpatRef()
		{
			 // Compare and set imported XY
			if (System.Math.Round(m_ImportedYMin, 5) == System.Math.Round(System.Convert.ToDouble(txtMinY.Text), 5)
				&& System.Math.Round(m_ImportedXMin, 5) == System.Math.Round(System.Convert.ToDouble(txtMinX.Text), 5))
			{
			   chkImportedXY.Checked = true;
			}
			else
			{
			   chkImportedXY.Checked = false;
			}
			 // Compare and set imported precision
			if (System.Math.Round(m_ImportedPrecision, 5) == System.Math.Round(System.Convert.ToDouble(txtPrecision.Text), 5))
			{
			   chkImportedPrecision.Checked = true;
			}
			else
			{
			   chkImportedPrecision.Checked = false;
			}
			// Compare and set original precision
			if (System.Math.Round(m_OriginalPrecision, 5) == System.Math.Round(System.Convert.ToDouble(txtPrecision.Text), 5))
			{
				chkOriginalPrecision.Checked = true;
			}
			else
			{
				chkOriginalPrecision.Checked = false;
			}
		}
        #endregion

    }

}
