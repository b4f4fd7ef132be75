/*
 * Collapsible editor panels that map checkboxes, and for path types a server path text box, onto a
 * flags element under the first child of the edited XML node. Loading reads the flags only when
 * that element exists, so ClearFormEditor is what resets the controls between items. Saving
 * creates the element and writes every flag when any option is set, and deletes the element when
 * none is. Each panel then passes the node on to the base load or save. SourceFilePathTypes reuses
 * the path-type panel with different header text and tag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Move and copy options stored as move and copy children of the operation_types element.
	/// </summary>
	public class FileOperationTypes : CollapsibleControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox m_chkMove;
		private System.Windows.Forms.CheckBox m_chkCopy;

		public FileOperationTypes()
		{
			InitializeComponent();
		}

		public override void ClearFormEditor(XmlNode xn)
		{

			// Clear all controls, except for the ones overriden by derived classes
			m_chkCopy.Checked = m_chkMove.Checked = false;
			base.ClearFormEditor(xn);
		}

		protected virtual string PathTypeElementName
		{
			get
			{
				return "operation_types";
			}
		}

		/// <summary>
		/// When operation_types is absent the checkboxes keep whatever state they already had.
		/// </summary>
		public override int LoadFormEditor(XmlNode xnIn)
		{
			XmlNode xnFileOpModes = xnIn.SelectSingleNode("./child::*/" + PathTypeElementName);
			if (xnFileOpModes != null)
			{
				LoadCheckBoxWithXmlElem(m_chkMove, xnFileOpModes, "move");
				LoadCheckBoxWithXmlElem(m_chkCopy, xnFileOpModes, "copy");
			}

			return base.LoadFormEditor(xnIn);
		}

		/// <summary>
		/// Returns 0 without calling the base save when a box is checked but the node has no child
		/// element. With both boxes cleared the element is deleted, so an all-off state leaves no
		/// element behind.
		/// </summary>
		public override int SaveFormEditor(XmlNode xnIn)
		{
			if (m_chkMove.Checked || m_chkCopy.Checked)
			{
				// Confirm $this is an xmlelement
				XmlNode xnAccel = xnIn.SelectSingleNode("child::*");
				if (xnAccel == null)
				{
					LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find the trigger element");
					return 0;
				}

				XmlNode xnFileOpboxModes;
				// Ensures the element exists before the flag saves, which reach it by path from
				// xnAccel; the out node is not used.
				DataUtils.CheckAndAppendElement(xnAccel, PathTypeElementName, out xnFileOpboxModes);

				SaveCheckBoxWithXmlElem(m_chkMove, xnAccel, PathTypeElementName, "move", "0");
				SaveCheckBoxWithXmlElem(m_chkCopy, xnAccel, PathTypeElementName, "copy", "0");
			}
			else
			{
				DeleteChildNode(xnIn.SelectSingleNode("child::*"), PathTypeElementName);
			}
			return base.SaveFormEditor(xnIn);
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileOperationTypes));
			this.m_chkMove = new System.Windows.Forms.CheckBox();
			this.m_chkCopy = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
			this.SuspendLayout();
			// 
			// m_gbLine
			// 
			resources.ApplyResources(this.m_gbLine, "m_gbLine");
			// 
			// m_llTopTextLine
			// 
			resources.ApplyResources(this.m_llTopTextLine, "m_llTopTextLine");
			// 
			// m_chkMove
			// 
			resources.ApplyResources(this.m_chkMove, "m_chkMove");
			this.m_chkMove.Name = "m_chkMove";
			this.m_chkMove.Tag = "ct_move";
			this.m_chkMove.UseVisualStyleBackColor = true;
			// 
			// m_chkCopy
			// 
			resources.ApplyResources(this.m_chkCopy, "m_chkCopy");
			this.m_chkCopy.Name = "m_chkCopy";
			this.m_chkCopy.Tag = "ct_copy";
			this.m_chkCopy.UseVisualStyleBackColor = true;
			// 
			// FileOperationTypes
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.m_chkMove);
			this.Controls.Add(this.m_chkCopy);
			this.Name = "FileOperationTypes";
			this.Tag = "pn_file_operation_types";
			resources.ApplyResources(this, "$this");
			this.Controls.SetChildIndex(this.m_gbLine, 0);
			this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
			this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
			this.Controls.SetChildIndex(this.m_pbExpanded, 0);
			this.Controls.SetChildIndex(this.m_chkCopy, 0);
			this.Controls.SetChildIndex(this.m_chkMove, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
	/// <summary>
	/// Modify, read and create options stored as children of file_open_modes.
	/// </summary>
	public class FileOpenModes : CollapsibleControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox m_chkModify;
		private System.Windows.Forms.CheckBox m_chkRead;
		private System.Windows.Forms.CheckBox m_chkCreate;

		public FileOpenModes()
		{
			InitializeComponent();
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			// Clear all controls, except for the ones overriden by derived classes
			m_chkModify.Checked = m_chkCreate.Checked = m_chkRead.Checked = false;
			base.ClearFormEditor(xn);
		}

		protected virtual string PathTypeElementName
		{
			get
			{
				return "file_open_modes";
			}
		}

		/// <summary>
		/// As with the operation types, missing file_open_modes leaves the checkboxes unchanged.
		/// </summary>
		public override int LoadFormEditor(XmlNode xnIn)
		{
			XmlNode xnFileOpModes = xnIn.SelectSingleNode("./child::*/" + PathTypeElementName);
			if (xnFileOpModes != null)
			{
				LoadCheckBoxWithXmlElem(m_chkModify, xnFileOpModes, "modify");
				LoadCheckBoxWithXmlElem(m_chkRead, xnFileOpModes, "read");
				LoadCheckBoxWithXmlElem(m_chkCreate, xnFileOpModes, "create");
			}

			return base.LoadFormEditor(xnIn);
		}

		/// <summary>
		/// The same rule as the operation types applies with three flags. Any checked box writes
		/// all three, none checked deletes file_open_modes, and a missing child element returns 0.
		/// </summary>
		public override int SaveFormEditor(XmlNode xnIn)
		{
			if (m_chkModify.Checked || m_chkRead.Checked || m_chkCreate.Checked)
			{
				// Confirm $this is an xmlelement
				XmlNode xnAccel = xnIn.SelectSingleNode("child::*");
				if (xnAccel == null)
				{
					LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find the trigger element");
					return 0;
				}

				XmlNode xnFileOpModes;
				DataUtils.CheckAndAppendElement(xnAccel, PathTypeElementName, out xnFileOpModes);

				SaveCheckBoxWithXmlElem(m_chkModify, xnAccel, PathTypeElementName, "modify", "0");
				SaveCheckBoxWithXmlElem(m_chkRead, xnAccel, PathTypeElementName, "read", "0");
				SaveCheckBoxWithXmlElem(m_chkCreate, xnAccel, PathTypeElementName, "create", "0");
			}
			else
			{
				DeleteChildNode(xnIn.SelectSingleNode("child::*"), PathTypeElementName);
			}
			return base.SaveFormEditor(xnIn);
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileOpenModes));
			this.m_chkModify = new System.Windows.Forms.CheckBox();
			this.m_chkRead = new System.Windows.Forms.CheckBox();
			this.m_chkCreate = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
			this.SuspendLayout();
			// 
			// m_gbLine
			// 
			resources.ApplyResources(this.m_gbLine, "m_gbLine");
			// 
			// m_llTopTextLine
			// 
			resources.ApplyResources(this.m_llTopTextLine, "m_llTopTextLine");
			// 
			// m_chkModify
			// 
			resources.ApplyResources(this.m_chkModify, "m_chkModify");
			this.m_chkModify.Name = "m_chkModify";
			this.m_chkModify.Tag = "ct_modify";
			this.m_chkModify.UseVisualStyleBackColor = true;
			// 
			// m_chkRead
			// 
			resources.ApplyResources(this.m_chkRead, "m_chkRead");
			this.m_chkRead.Name = "m_chkRead";
			this.m_chkRead.Tag = "ct_read";
			this.m_chkRead.UseVisualStyleBackColor = true;
			// 
			// m_chkCreate
			// 
			resources.ApplyResources(this.m_chkCreate, "m_chkCreate");
			this.m_chkCreate.Name = "m_chkCreate";
			this.m_chkCreate.Tag = "ct_create";
			this.m_chkCreate.UseVisualStyleBackColor = true;
			// 
			// FileOpenModes
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.m_chkCreate);
			this.Controls.Add(this.m_chkModify);
			this.Controls.Add(this.m_chkRead);
			this.Name = "FileOpenModes";
			this.Tag = "pn_file_open_modes";
			resources.ApplyResources(this, "$this");
			this.Controls.SetChildIndex(this.m_chkRead, 0);
			this.Controls.SetChildIndex(this.m_chkModify, 0);
			this.Controls.SetChildIndex(this.m_chkCreate, 0);
			this.Controls.SetChildIndex(this.m_gbLine, 0);
			this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
			this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
			this.Controls.SetChildIndex(this.m_pbExpanded, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
	/// <summary>
	/// Local, network and removable options plus a server path, stored under the element named by
	/// PathTypeElementName. That name is virtual, so a subclass could store them elsewhere.
	/// </summary>
	public class FilePathTypes : CollapsibleControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox m_txtServerPath;
		private System.Windows.Forms.Label m_lblServerPath;
		private System.Windows.Forms.CheckBox m_chkRemovable;
		private System.Windows.Forms.CheckBox m_chkNetwork;
		private System.Windows.Forms.CheckBox m_chkLocal;

		public FilePathTypes()
		{
			InitializeComponent();
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			// Clear all controls, except for the ones overriden by derived classes
			m_chkLocal.Checked = m_chkNetwork.Checked = m_chkRemovable.Checked = false;
			m_txtServerPath.Text = "";
			base.ClearFormEditor(xn);
		}

        protected virtual string PathTypeElementName
        {
            get
            {
                return "file_path_types";
            }
        }

		public override int LoadFormEditor(XmlNode xnIn)
		{
            XmlNode xnFilePath = xnIn.SelectSingleNode("./child::*/" + PathTypeElementName);
			if (xnFilePath != null)
			{
				LoadCheckBoxWithXmlElem(m_chkRemovable, xnFilePath, "removable");
				LoadCheckBoxWithXmlElem(m_chkLocal, xnFilePath, "local");
				LoadCheckBoxWithXmlElem(m_chkNetwork, xnFilePath, "network");
				// The server path lives under the network element, i.e.
				// file_path_types/network/server_path.
				LoadTextBoxWithXmlNode(m_txtServerPath, xnFilePath, "network/server_path");
			}

			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// A non-blank server path alone keeps the element, but the path is written only while
			// Network is checked. Example: path "x" with no box checked creates file_path_types
			// with all flags off and no server_path.
			if (m_chkLocal.Checked || m_chkNetwork.Checked || m_chkRemovable.Checked || m_txtServerPath.Text.Trim().Length > 0)
			{
				// Confirm $this is an xmlelement
				XmlNode xnAccel = xnIn.SelectSingleNode("child::*");
				if (xnAccel == null)
				{
					LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find the trigger element");
					return 0;
				}

				XmlNode xnFilePath;
				DataUtils.CheckAndAppendElement(xnAccel, PathTypeElementName, out xnFilePath);

                SaveCheckBoxWithXmlElem(m_chkRemovable, xnAccel, PathTypeElementName, "removable", "0");
				SaveCheckBoxWithXmlElem(m_chkLocal, xnAccel, PathTypeElementName, "local", "0");
				SaveCheckBoxWithXmlElem(m_chkNetwork, xnAccel, PathTypeElementName, "network", "0");
				if (m_chkNetwork.Checked == true)
				{
					SaveTextBoxWithXmlNode(m_txtServerPath, xnAccel, PathTypeElementName + "/network", "server_path", "");
				}
			}
			else
			{
                // Runs only when nothing is checked and the path is blank, so the whole element,
                // including any stored server path, is removed.
                DeleteChildNode(xnIn.SelectSingleNode("child::*"), PathTypeElementName);
			}
			return base.SaveFormEditor(xnIn);
		}

		#region Component Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilePathTypes));
			this.m_txtServerPath = new System.Windows.Forms.TextBox();
			this.m_lblServerPath = new System.Windows.Forms.Label();
			this.m_chkRemovable = new System.Windows.Forms.CheckBox();
			this.m_chkNetwork = new System.Windows.Forms.CheckBox();
			this.m_chkLocal = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
			this.SuspendLayout();
			// 
			// m_gbLine
			// 
			resources.ApplyResources(this.m_gbLine, "m_gbLine");
			// 
			// m_llTopTextLine
			// 
			resources.ApplyResources(this.m_llTopTextLine, "m_llTopTextLine");
			// 
			// m_txtServerPath
			// 
			resources.ApplyResources(this.m_txtServerPath, "m_txtServerPath");
			this.m_txtServerPath.Name = "m_txtServerPath";
			this.m_txtServerPath.Tag = "ct_timeout";
			// 
			// m_lblServerPath
			// 
			resources.ApplyResources(this.m_lblServerPath, "m_lblServerPath");
			this.m_lblServerPath.Name = "m_lblServerPath";
			// 
			// m_chkRemovable
			// 
			resources.ApplyResources(this.m_chkRemovable, "m_chkRemovable");
			this.m_chkRemovable.Name = "m_chkRemovable";
			this.m_chkRemovable.UseVisualStyleBackColor = true;
            this.m_chkRemovable.Tag = "ct_removable";
			// 
			// m_chkNetwork
			// 
			resources.ApplyResources(this.m_chkNetwork, "m_chkNetwork");
			this.m_chkNetwork.Name = "m_chkNetwork";
			this.m_chkNetwork.UseVisualStyleBackColor = true;
            this.m_chkNetwork.Tag = "ct_network";
			// 
			// m_chkLocal
			// 
			resources.ApplyResources(this.m_chkLocal, "m_chkLocal");
			this.m_chkLocal.Name = "m_chkLocal";
			this.m_chkLocal.UseVisualStyleBackColor = true;
            this.m_chkLocal.Tag = "ct_local";
			// 
			// FilePathTypes
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.m_txtServerPath);
			this.Controls.Add(this.m_lblServerPath);
			this.Controls.Add(this.m_chkRemovable);
			this.Controls.Add(this.m_chkNetwork);
			this.Controls.Add(this.m_chkLocal);
			this.Name = "FilePathTypes";
			this.Tag = "pn_file_path_types";
			resources.ApplyResources(this, "$this");
			this.Controls.SetChildIndex(this.m_gbLine, 0);
			this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
			this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
			this.Controls.SetChildIndex(this.m_pbExpanded, 0);
			this.Controls.SetChildIndex(this.m_chkLocal, 0);
			this.Controls.SetChildIndex(this.m_chkNetwork, 0);
			this.Controls.SetChildIndex(this.m_chkRemovable, 0);
			this.Controls.SetChildIndex(this.m_lblServerPath, 0);
			this.Controls.SetChildIndex(this.m_txtServerPath, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

    /// <summary>
    /// Same editor as FilePathTypes with its own header text and tag. It does not override
    /// PathTypeElementName, so it still reads and writes file_path_types.
    /// </summary>
    public class SourceFilePathTypes : FilePathTypes
    {
        private System.ComponentModel.IContainer components;

        public SourceFilePathTypes()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gbLine
            // 
            this.m_gbLine.Location = new System.Drawing.Point(99, 8);
            // 
            // m_llTopTextLine
            // 
            this.m_llTopTextLine.Size = new System.Drawing.Size(109, 13);
            this.m_llTopTextLine.Text = "Source file path types";
            // 
            // TargetFilePathTypes
            // 
            this.Name = "TargetFilePathTypes";
            this.Tag = "pn_source_file_path_types";
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
