using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using PolicyDataUtils;

namespace GalmeTia
{
	/// <summary>
	/// Policy value chosen from a fixed set: each choice is a number (the stored value) with its
	/// localized text.
	/// </summary>
	public class PolicyControlPolicyValueWithEnum : BasePolicyControl
	{
		/// <summary>
		/// A choice of the list: the value and the text shown for it.
		/// </summary>
		private class PolicyValueItem
		{
			public int m_nValue;
			public string m_sText;
			public override string ToString()
			{
				return m_sText;
			}
		}

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ComboBox comboBox1;
		private Dictionary<int, string> m_dictValues = new Dictionary<int, string>();
		private int m_nDefaultValue;

		public PolicyControlPolicyValueWithEnum()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets the policy and its choices (value to text); nDefaultValue is chosen when the
		/// editor is cleared.
		/// </summary>
		public void Init(PolicyType pt, PolicyValueType pvt, string sPolicyId,
			Dictionary<int, string> dictValues, int nDefaultValue)
		{
			Init(pt, pvt, sPolicyId);
			m_dictValues = new Dictionary<int, string>(dictValues);
			m_nDefaultValue = nDefaultValue;

			comboBox1.Items.Clear();
			foreach (KeyValuePair<int, string> kvp in m_dictValues)
			{
				PolicyValueItem pvi = new PolicyValueItem();
				pvi.m_nValue = kvp.Key;
				pvi.m_sText = kvp.Value;
				comboBox1.Items.Add(pvi);
			}
		}

		/// <summary>
		/// The node is not read; the default given to Init is chosen.
		/// </summary>
		public void ClearFormEditor(XmlNode xn)
		{
			SelectValue(m_nDefaultValue);
		}

		private bool SelectValue(int nValue)
		{
			foreach (PolicyValueItem pvi in comboBox1.Items)
			{
				if (pvi.m_nValue == nValue)
				{
					comboBox1.SelectedItem = pvi;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns 1 when the text is the number of one of the choices, 0 otherwise.
		/// </summary>
		public override int LoadPolicyValue(string sValue)
		{
			int nValue;
			if (sValue == null || !Int32.TryParse(sValue.Trim(), out nValue))
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Policy value is not a number: " + sValue);
				return 0;
			}
			if (!SelectValue(nValue))
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Policy value is not one of the choices: " + sValue);
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// The number of the chosen value; 0 is returned when nothing is chosen.
		/// </summary>
		public override int GetPolicyValueFromControl(out string sVal)
		{
			PolicyValueItem pvi = comboBox1.SelectedItem as PolicyValueItem;
			if (pvi == null)
			{
				sVal = "";
				return 0;
			}
			sVal = Convert.ToString(pvi.m_nValue);
			return 1;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolicyControlPolicyValueWithEnum));
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox1, "comboBox1");
			this.comboBox1.Name = "comboBox1";
			// 
			// PolicyControlPolicyValueWithEnum
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.comboBox1);
			this.Name = "PolicyControlPolicyValueWithEnum";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
