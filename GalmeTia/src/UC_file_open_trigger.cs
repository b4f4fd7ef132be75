using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// File open trigger user control 
	/// </summary>
	public class UC_file_open_trigger : UC_base_trigger
	{
		private System.ComponentModel.Container components;
		private GalmeTia.AdvancedOptionsTriggerBase advancedOptionsTriggerBase1;
		private System.Windows.Forms.TextBox m_txtFilePath;
		private System.Windows.Forms.Label m_lblTimeout;
		private GalmeTia.FilePathTypes filePathTypes1;
		private GalmeTia.FileOpenModes fileOpenModes1;

		public UC_file_open_trigger()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Clears the form editor of this UC_base_trigger object.
		/// This clears up the form fields from any data data they may be holding.
		/// </summary>		
		public override void ClearFormEditor(XmlNode xn)
		{			
			base.ClearFormEditor(xn);
		}

		/// <summary>
		/// Load the file_open_trigger configuration element into the UI.
		/// </summary>
		/// <param name="xnIn">File_open_trigger configuration element </param>
		public override int LoadFormEditor(XmlNode xnIn)
		{			
			// The path is read from the file/path element beneath the first child of the passed
			// node, which is the trigger element itself.
			LoadTextBoxWithXmlNode(m_txtFilePath, xnIn, "./child::*/file/path");	
			return base.LoadFormEditor(xnIn);
		}

		/// <summary>
		/// Save the contents of the UI into the passed in XmlNode. In this case the node will
		/// be the file_open_trigger node.		
		/// </summary>
		/// <param name="xnIn">File_open_triggger configuration element </param>
		public override int SaveFormEditor(XmlNode xnIn)
		{ 						
			// The trigger element is the first child of the passed node; without it nothing can be
			// written, so the method returns 0 and skips the base save.
			XmlNode xnTrigger = xnIn.SelectSingleNode("child::*");
			if(xnTrigger == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find the trigger node");
				return 0;	
			}		
		
			XmlNode xnFile;						
			// A path of only whitespace counts as empty, so the file element is removed rather
			// than saved blank.
			if(m_txtFilePath.Text.Trim().Length > 0)
			{
				// Reuses an existing file element or appends one, so saving twice does not create
				// duplicates.
				DataUtils.CheckAndAppendElement(xnTrigger, "file", out xnFile);
				SaveTextBoxWithXmlNode(m_txtFilePath, xnFile, ".", "path", "");
			}
			else
			{
				// Removing the element keeps a cleared path from leaving an old value behind in
				// the configuration.
				DeleteChildNode(xnTrigger, "file");
			}
			
			return base.SaveFormEditor(xnIn);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_file_open_trigger));
			this.advancedOptionsTriggerBase1 = new GalmeTia.AdvancedOptionsTriggerBase();
			this.m_txtFilePath = new System.Windows.Forms.TextBox();
			this.m_lblTimeout = new System.Windows.Forms.Label();
			this.filePathTypes1 = new GalmeTia.FilePathTypes();
			this.fileOpenModes1 = new GalmeTia.FileOpenModes();
			this.SuspendLayout();
			// 
			// statesSelAllCombBox1
			// 
			resources.ApplyResources(this.statesSelAllCombBox1, "statesSelAllCombBox1");
			// 
			// m_oConditions
			// 
			resources.ApplyResources(this.m_oConditions, "m_oConditions");
			// 
			// m_oDescription
			// 
			resources.ApplyResources(this.m_oDescription, "m_oDescription");
			// 
			// advancedOptionsTriggerBase1
			// 
			this.advancedOptionsTriggerBase1.BackColor = System.Drawing.SystemColors.Control;
			this.advancedOptionsTriggerBase1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsTriggerBase1, "advancedOptionsTriggerBase1");
			this.advancedOptionsTriggerBase1.Name = "advancedOptionsTriggerBase1";
			this.advancedOptionsTriggerBase1.Tag = "pn_file_open_trigger";
			// 
			// m_txtFilePath
			// 
			resources.ApplyResources(this.m_txtFilePath, "m_txtFilePath");
			this.m_txtFilePath.Name = "m_txtFilePath";
			this.m_txtFilePath.Tag = "ct_file_path";
			// 
			// m_lblTimeout
			// 
			resources.ApplyResources(this.m_lblTimeout, "m_lblTimeout");
			this.m_lblTimeout.Name = "m_lblTimeout";
			// 
			// filePathTypes1
			// 
			this.filePathTypes1.BackColor = System.Drawing.SystemColors.Control;
			this.filePathTypes1.ChildItemCount = 0;
			resources.ApplyResources(this.filePathTypes1, "filePathTypes1");
			this.filePathTypes1.Name = "filePathTypes1";
			// 
			// fileOpenModes1
			// 
			this.fileOpenModes1.BackColor = System.Drawing.SystemColors.Control;
			this.fileOpenModes1.ChildItemCount = 0;
			resources.ApplyResources(this.fileOpenModes1, "fileOpenModes1");
			this.fileOpenModes1.Name = "fileOpenModes1";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.ConditionsTopLocation = 176;
			this.Controls.Add(this.fileOpenModes1);
			this.Controls.Add(this.filePathTypes1);
			this.Controls.Add(this.m_txtFilePath);
			this.Controls.Add(this.m_lblTimeout);
			this.Controls.Add(this.advancedOptionsTriggerBase1);
			this.DescriptionTopLocation = 237;
			this.Name = "UC_file_open_trigger";
			this.Tag = "pn_base_trigger";
			this.Controls.SetChildIndex(this.m_oDescription, 0);
			this.Controls.SetChildIndex(this.advancedOptionsTriggerBase1, 0);
			this.Controls.SetChildIndex(this.m_lblNextState, 0);
			this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
			this.Controls.SetChildIndex(this.m_oConditions, 0);
			this.Controls.SetChildIndex(this.m_lblTimeout, 0);
			this.Controls.SetChildIndex(this.m_txtFilePath, 0);
			this.Controls.SetChildIndex(this.filePathTypes1, 0);
			this.Controls.SetChildIndex(this.fileOpenModes1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
