/*
 * Shows a script editor dialog seeded with optional script text and language, and hands the edited
 * text and language to a caller-supplied delegate when OK succeeds. Cancel closes the form without
 * calling the delegate.
 */
using System;
using System.Windows.Forms;
using GalmeTia;

namespace TemplateSupport.Common
{
	/// <summary>
	/// Modal editor for a plug-in script; the text and language are handed back only through the
	/// callback given to a constructor.
	/// </summary>
	public class UCTmplScriptEditor : Form
	{
		public delegate void PluginCallBack( string scriptText, string language );

		PluginCallBack pCallBack;
		private UCTmplScriptIde ucTmplScriptIde1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox scriptContentsTxtBox;
		private System.Windows.Forms.Button okBtn;
		private System.Windows.Forms.Button cancelBtn;
		private System.Windows.Forms.Label scriptFieldLbl;

		public UCTmplScriptEditor( PluginCallBack pFunc )
		{
			InitializeComponent();
			pCallBack = pFunc;
		}

		public UCTmplScriptEditor( PluginCallBack pFunc, string  initText )
		{
			InitializeComponent();
			pCallBack = pFunc;
			// Only the text is set here, so the language keeps the VBScript default assigned in
			// InitializeComponent.
			this.ucTmplScriptIde1.ScriptBoxText = initText;
		}

		/// <summary>
		/// Unlike the other constructors, the text and language come first and the callback last.
		/// </summary>
		public UCTmplScriptEditor( string scriptText, string scriptLanguage, PluginCallBack pFunc )
		{
			InitializeComponent();
			pCallBack = pFunc;
			this.ucTmplScriptIde1.ScriptBoxText = scriptText;
			this.ucTmplScriptIde1.ScriptLanguage = scriptLanguage;
		}

		void okBtn_Click(object sender, EventArgs e)
		{
			// An empty language blocks OK and keeps the dialog open with an error, so the callback
			// never receives an empty language.
			if(ucTmplScriptIde1.ScriptLanguage.Length > 0)
			{
				pCallBack( ucTmplScriptIde1.ScriptBoxText, ucTmplScriptIde1.ScriptLanguage);
				// The form is disposed right after the callback, so the callback must copy
				// whatever it needs before returning.
				Dispose();
			}
			else
			{
				ucTmplScriptIde1.ShowError("Please select a language from the Language drop-down");
				// Resetting DialogResult to None overrides the OK button's DialogResult, so the
				// modal dialog stays open.
				this.DialogResult = System.Windows.Forms.DialogResult.None;
			}
		}

		void cancelBtn_Click(object sender, EventArgs e)
		{
			// The callback is not invoked, so the caller receives no script.
			Dispose();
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplScriptEditor));
			this.scriptContentsTxtBox = new System.Windows.Forms.TextBox();
			this.okBtn = new System.Windows.Forms.Button();
			this.cancelBtn = new System.Windows.Forms.Button();
			this.scriptFieldLbl = new System.Windows.Forms.Label();
			this.ucTmplScriptIde1 = new UCTmplScriptIde();
			this.SuspendLayout();

			this.scriptContentsTxtBox.Location = new System.Drawing.Point(22, 41);
			this.scriptContentsTxtBox.Multiline = true;
			this.scriptContentsTxtBox.Name = "scriptContentsTxtBox";
			this.scriptContentsTxtBox.Size = new System.Drawing.Size(0, 0);
			this.scriptContentsTxtBox.TabIndex = 0;

			this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okBtn.Location = new System.Drawing.Point(314, 342);
			this.okBtn.Name = "okBtn";
			this.okBtn.Size = new System.Drawing.Size(58, 28);
			this.okBtn.TabIndex = 1;
			this.okBtn.Text = "OK";
			this.okBtn.UseVisualStyleBackColor = true;
			this.okBtn.Click += new System.EventHandler(this.okBtn_Click);

			this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelBtn.Location = new System.Drawing.Point(378, 342);
			this.cancelBtn.Name = "cancelBtn";
			this.cancelBtn.Size = new System.Drawing.Size(58, 28);
			this.cancelBtn.TabIndex = 2;
			this.cancelBtn.Text = "&Cancel";
			this.cancelBtn.UseVisualStyleBackColor = true;
			this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);

			this.scriptFieldLbl.Location = new System.Drawing.Point(6, 9);
			this.scriptFieldLbl.Name = "scriptFieldLbl";
			this.scriptFieldLbl.Size = new System.Drawing.Size(506, 15);
			this.scriptFieldLbl.TabIndex = 3;
			this.scriptFieldLbl.Text = "Create or modify a VBScript or JScript below. Click OK when you are done to save the script.";

			this.ucTmplScriptIde1.Location = new System.Drawing.Point(3, 18);
			this.ucTmplScriptIde1.Name = "ucTmplScriptIde1";
			this.ucTmplScriptIde1.ScriptBoxText = "";
			this.ucTmplScriptIde1.ScriptLanguage = "VBScript";
			this.ucTmplScriptIde1.Size = new System.Drawing.Size(521, 359);
			this.ucTmplScriptIde1.TabIndex = 4;
			this.ucTmplScriptIde1.Tag = "pn_script_ide";

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(524, 375);
			this.Controls.Add(this.scriptFieldLbl);
			this.Controls.Add(this.cancelBtn);
			this.Controls.Add(this.okBtn);
			this.Controls.Add(this.scriptContentsTxtBox);
			this.Controls.Add(this.ucTmplScriptIde1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UCTmplScriptEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "AccessAgent Plug-in Editor";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
