/*
 * Lets the user build a list of authenticator group names. A data combo box filled from
 * /all_data/authenticator_group offers names, "+" appends the chosen one and "-" removes the
 * selected list entry. SelectedAuthGroups reads back the ids and can preload entries, flagging any
 * that are absent from the combo's loaded items.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
	public class AuthGroupsSelector : BidiControl
	{
		private System.Windows.Forms.ListBox listBox;
		private AsDataComboBox asDataComboBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AuthGroupsSelector()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			asDataComboBox1.SetSelectionXPath("/all_data/authenticator_group");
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listBox = new System.Windows.Forms.ListBox();
			this.asDataComboBox1 = new AsDataComboBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listBox
			// 
			this.listBox.Location = new System.Drawing.Point(0, 0);
			this.listBox.Name = "listBox";
			this.listBox.Size = new System.Drawing.Size(245, 69);
			this.listBox.TabIndex = 84;
			// 
			// asDataComboBox1
			// 
			this.asDataComboBox1.DefaultItem = "";
			this.asDataComboBox1.Location = new System.Drawing.Point(0, 71);
			this.asDataComboBox1.Name = "asDataComboBox1";
			this.asDataComboBox1.SelectedIndex = -1;
			this.asDataComboBox1.SelectedItem = "";
			this.asDataComboBox1.Size = new System.Drawing.Size(245, 24);
			this.asDataComboBox1.TabIndex = 85;
			// 
			// button1
			// 
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button1.Location = new System.Drawing.Point(251, 49);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(19, 19);
			this.button1.TabIndex = 86;
			this.button1.Text = "-";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button2.Location = new System.Drawing.Point(251, 71);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(19, 19);
			this.button2.TabIndex = 87;
			this.button2.Text = "+";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// AuthGroupsSelector
			// 
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.asDataComboBox1);
			this.Controls.Add(this.listBox);
			this.Name = "AuthGroupsSelector";
			this.Size = new System.Drawing.Size(270, 93);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clears the chosen groups and reloads the combo's entries.
		/// </summary>
		public void RefreshView()
		{
			listBox.Items.Clear();
			asDataComboBox1.RefreshView();
		}

		public void SetAllDataDoc(XmlDocument xdIn)
		{
			asDataComboBox1.SetAllDataDoc(xdIn);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			if(listBox.SelectedItem != null)
			{
				listBox.Items.Remove(listBox.SelectedItem);
			}
		}

		/// <summary>
		/// Adds the combo's current text as both id and text; a null or empty selection is ignored,
		/// and duplicates are not checked.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			string s = asDataComboBox1.SelectedItem;
			if(s != null && s != "")
			{
					AuthGroupListItem agl= new AuthGroupListItem();
					agl.m_sText = s;
					agl.m_sId = s;
					listBox.Items.Add(agl);
			}
		}


		/// <summary>
		/// The getter returns ids in list order, without any not-found suffix. The setter ignores
		/// null, appends to existing entries rather than replacing them, and casts each element to
		/// string.
		/// </summary>
		public ArrayList SelectedAuthGroups
		{
			get
			{
				ArrayList al = new ArrayList();
				foreach(AuthGroupListItem agl in listBox.Items)
				{
					al.Add(agl.m_sId);
				}
				return al;
			}

			set
			{
				if(value == null)
				{
					return;
				}

				Hashtable ht = asDataComboBox1.ItemsMap;
				AuthGroupListItem agl;
				bool foundFlag;
				string s;
				foreach(object o in value)
				{
					 
					s = (string)o;
					foundFlag = false;
					// A name counts as found only if it exactly equals a key of the combo's
					// ItemsMap.
					foreach(string sKey in ht.Keys)
					{
						if(sKey == s)
						{
							foundFlag = true;
							break;
						}
					}
					agl = new AuthGroupListItem();
					agl.m_sId = s;
					agl.m_sText = s;
					if(foundFlag == false)
						agl.m_sText += " [Not found in currently loaded data]";
					listBox.Items.Add(agl);
				}
			}
		}

		
	}
}
