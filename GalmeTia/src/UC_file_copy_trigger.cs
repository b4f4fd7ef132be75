/*
 * Editor panel for a file copy trigger: it shows source and target path boxes next to path-type
 * and file-operation panels on top of the UC_base_trigger layout. LoadFormEditor fills both boxes
 * from file/path and target/path under the trigger element, then hands the rest to the base.
 * SaveFormEditor writes each non-blank box back to its element, or deletes that element when the
 * box is blank, and then calls the base save. Clearing is left entirely to the base class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// File copy trigger dialog
	/// </summary>
	public class UC_file_copy_trigger : UC_base_trigger
	{						
		private System.ComponentModel.Container components;
		private AdvancedOptionsTriggerBase advancedOptionsTriggerBase1;
		private GalmeTia.SourceFilePathTypes sourceFilePathTypes1;
		private GalmeTia.TargetFilePathTypes targetFilePathTypes1;
		private System.Windows.Forms.TextBox m_txtSourceFilePath;
		private System.Windows.Forms.Label m_lblSourceFilePath;
		private System.Windows.Forms.TextBox m_txtTargetFilePath;
		private System.Windows.Forms.Label label1;
		private GalmeTia.FileOperationTypes fileOperationTypes1;

		public UC_file_copy_trigger()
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
		/// Clears the form editor of this UC_file_copy_trigger object.
		/// This clears up the form fields from any data data they may be holding.
		/// </summary>		
		public override void ClearFormEditor(XmlNode xn)
		{			
			base.ClearFormEditor(xn);
		}

		/// <summary>
		/// Load the file_copy_trigger configuration element into the UI.
		/// </summary>
		/// <param name="xnIn">File_copy_trigger configuration element </param>
		public override int LoadFormEditor(XmlNode xnIn)
		{	
			// The XPath starts at the first child element of xnIn, which is the trigger element,
			// and reads the path child of its file element into the source box.
			LoadTextBoxWithXmlNode(m_txtSourceFilePath, xnIn, "./child::*/file/path");
			LoadTextBoxWithXmlNode(m_txtTargetFilePath, xnIn, "./child::*/target/path");
			return base.LoadFormEditor(xnIn);
		}

		/// <summary>
		/// Save the contents of the UI into the passed in XmlNode. In this case the node will
		/// be the file_copy_trigger node.		
		/// </summary>
		/// <param name="xnIn">File_Copy_triggger configuration element </param>
		public override int SaveFormEditor(XmlNode xnIn)
		{
			// The trigger element is the first child of the passed node; a missing one is
			// logged, and nothing is saved.
			XmlNode xnTrigger = xnIn.SelectSingleNode("child::*");
			if(xnTrigger == null)
			{
				Log.Write(Log.ll_low,  "Couldn't find the trigger element");
				return 0;
			}
		
			XmlNode xnFile;						
			// A path of only whitespace counts as empty: for example "  " trims to length 0, so
			// the file element is deleted through DeleteChildNode instead of being written with a
			// blank path.
			if(m_txtSourceFilePath.Text.Trim().Length > 0)
			{
				DataUtils.CheckAndAppendElement(xnTrigger, "file", out xnFile);
				SaveTextBoxWithXmlNode(m_txtSourceFilePath, xnFile, ".", "path", "");
			}
			else
			{
				DeleteChildNode(xnTrigger, "file");
			}
			
			XmlNode xnTarget;						
			// The target box follows the same rule, so clearing it removes the target element
			// rather than leaving a stale path in the configuration.
			if(m_txtTargetFilePath.Text.Trim().Length > 0)
			{
				DataUtils.CheckAndAppendElement(xnTrigger, "target", out xnTarget);
				SaveTextBoxWithXmlNode(m_txtTargetFilePath, xnTarget, ".", "path", "");
			}
			else
			{
				DeleteChildNode(xnTrigger, "target");
			}

			// The source and target elements are written before the base saves its shared fields,
			// and the base result is returned.
			return base.SaveFormEditor(xnIn);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_file_copy_trigger));
			this.advancedOptionsTriggerBase1 = new GalmeTia.AdvancedOptionsTriggerBase();
			this.sourceFilePathTypes1 = new GalmeTia.SourceFilePathTypes();
			this.targetFilePathTypes1 = new GalmeTia.TargetFilePathTypes();
			this.m_txtSourceFilePath = new System.Windows.Forms.TextBox();
			this.m_lblSourceFilePath = new System.Windows.Forms.Label();
			this.m_txtTargetFilePath = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.fileOperationTypes1 = new GalmeTia.FileOperationTypes();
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
			this.advancedOptionsTriggerBase1.Tag = "pn_file_copy_trigger";
			// 
			// sourceFilePathTypes1
			// 
			this.sourceFilePathTypes1.BackColor = System.Drawing.SystemColors.Control;
			this.sourceFilePathTypes1.ChildItemCount = 0;
			resources.ApplyResources(this.sourceFilePathTypes1, "sourceFilePathTypes1");
			this.sourceFilePathTypes1.Name = "sourceFilePathTypes1";
			// 
			// targetFilePathTypes1
			// 
			this.targetFilePathTypes1.BackColor = System.Drawing.SystemColors.Control;
			this.targetFilePathTypes1.ChildItemCount = 0;
			resources.ApplyResources(this.targetFilePathTypes1, "targetFilePathTypes1");
			this.targetFilePathTypes1.Name = "targetFilePathTypes1";
			// 
			// m_txtSourceFilePath
			// 
			resources.ApplyResources(this.m_txtSourceFilePath, "m_txtSourceFilePath");
			this.m_txtSourceFilePath.Name = "m_txtSourceFilePath";
			this.m_txtSourceFilePath.Tag = "ct_source_file_path";
			// 
			// m_lblSourceFilePath
			// 
			resources.ApplyResources(this.m_lblSourceFilePath, "m_lblSourceFilePath");
			this.m_lblSourceFilePath.Name = "m_lblSourceFilePath";
			// 
			// m_txtTargetFilePath
			// 
			resources.ApplyResources(this.m_txtTargetFilePath, "m_txtTargetFilePath");
			this.m_txtTargetFilePath.Name = "m_txtTargetFilePath";
			this.m_txtTargetFilePath.Tag = "ct_target_file_path";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// fileOperationTypes1
			// 
			this.fileOperationTypes1.BackColor = System.Drawing.SystemColors.Control;
			this.fileOperationTypes1.ChildItemCount = 0;
			resources.ApplyResources(this.fileOperationTypes1, "fileOperationTypes1");
			this.fileOperationTypes1.Name = "fileOperationTypes1";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.ConditionsTopLocation = 255;
			this.Controls.Add(this.fileOperationTypes1);
			this.Controls.Add(this.m_txtTargetFilePath);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_txtSourceFilePath);
			this.Controls.Add(this.m_lblSourceFilePath);
			this.Controls.Add(this.targetFilePathTypes1);
			this.Controls.Add(this.advancedOptionsTriggerBase1);
			this.Controls.Add(this.sourceFilePathTypes1);
			this.DescriptionTopLocation = 312;
			this.Name = "UC_file_copy_trigger";
			this.Tag = "pn_base_trigger";
			this.Controls.SetChildIndex(this.sourceFilePathTypes1, 0);
			this.Controls.SetChildIndex(this.m_oDescription, 0);
			this.Controls.SetChildIndex(this.advancedOptionsTriggerBase1, 0);
			this.Controls.SetChildIndex(this.targetFilePathTypes1, 0);
			this.Controls.SetChildIndex(this.m_lblNextState, 0);
			this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
			this.Controls.SetChildIndex(this.m_oConditions, 0);
			this.Controls.SetChildIndex(this.m_lblSourceFilePath, 0);
			this.Controls.SetChildIndex(this.m_txtSourceFilePath, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.m_txtTargetFilePath, 0);
			this.Controls.SetChildIndex(this.fileOperationTypes1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	}
}
