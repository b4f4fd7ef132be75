/*
 * Edits one integer policy value in a NumericUpDown bounded by the limits passed to Init, which
 * sets the range before any values are loaded. LoadPolicyValue parses text into SetValue,
 * ClearFormEditor restores the stored default, and GetPolicyValueFromControl reads the value back
 * as text; 1 means success, 0 failure.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using PolicyDataUtils;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for PolicyControlPolicyValueWithNumericUpDown.
	/// </summary>
	public class PolicyControlPolicyValueWithNumericUpDown : BasePolicyControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private int      m_nDefaultValue;
		private int      m_nMaxValue;
		private int      m_nMinValue;

		public PolicyControlPolicyValueWithNumericUpDown()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Hands type, value type and id to the base Init, then stores the limits; the default is
		/// only used by ClearFormEditor.
		/// </summary>
		public void Init(PolicyType pt,string sPolicyId, int nDefaultValue, int nMaxValue, int nMinValue, PolicyValueType pvt)
		{
			Init(pt,pvt,sPolicyId);
			m_nDefaultValue = nDefaultValue;
			m_nMaxValue     = nMaxValue;
			m_nMinValue     = nMinValue;
			numericUpDown1.Minimum = nMinValue;
			numericUpDown1.Maximum = nMaxValue;


		}


		/// <summary>
		/// The node argument is not read.
		/// </summary>
		public void ClearFormEditor(XmlNode xn)
		{
			this.numericUpDown1.Value = m_nDefaultValue;
		}

		public int SetValue(int nValue)
		{
			// NumericUpDown throws ArgumentOutOfRangeException for a value outside
			// Minimum..Maximum.
			numericUpDown1.Value = nValue;
			return 1;
		}

		public override int LoadPolicyValue(string sValue)
		{
		
			if(sValue==null || sValue.Length==0)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Passed value is empty or null");
				return 0;
			}
			try
			{
				// "42" sets 42, while "4.2", "abc" or an out-of-range number throws, is logged
				// below and yields 0.
				int n = System.Convert.ToInt32(sValue);
				return SetValue(n);
			}
			catch(Exception ex)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Caught exception ex = " + ex.ToString() );
				return 0;
			}
		}
		public override int GetPolicyValueFromControl(out string sVal)
		{
			
			sVal = System.Convert.ToString(numericUpDown1.Value);
			return 1;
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Component Designer support - 
		/// do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(0, 0);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(309, 20);
			this.numericUpDown1.TabIndex = 0;
			// 
			// PolicyControlPolicyValueWithNumericUpDown
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.numericUpDown1});
			this.Name = "PolicyControlPolicyValueWithNumericUpDown";
			this.Size = new System.Drawing.Size(309, 23);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
