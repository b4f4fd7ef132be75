/*
 * Hosts an XML text editor with a search bar bound to its text box, and exchanges XML with an
 * observer in both directions. Update receives a node, deep-clones it and shows the copy.
 * SyncWithObserver parses the edited text back into a node and hands it to the observer's Notify,
 * together with the cookie that Attach set in SetObserver. SetObserver must therefore run before
 * SyncWithObserver.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices; // For CompilerGenerated
using System.Drawing;

using LogUtils;



namespace GalmeTia
{
    /// <summary>
    /// Editable XML view with a search bar, kept in sync with its observer.
    /// </summary>
    public class AsObsXMLEditor : BidiControl, ISubject
    {
        public int rc_bad_xml = -1;

        /// <summary>
        /// Return codes: 1 means success and 0 means any failure, and callers compare results
        /// against rc_success.
        /// </summary>
        public const int rc_success = 1;
        public const int rc_gen_failure = 0;

        /// <summary>
        /// Deep copy of the last node received in Update; the editor shows this copy, not the
        /// caller's node.
        /// </summary>
        private System.Xml.XmlNode m_xnData;
        private AsXMLEditor m_asXMLEditor;

        private System.ComponentModel.Container components;

        private AsSearchBar m_sbFind;
        private IObserver m_oObserver;
        /// <summary>
        /// Cookie filled in by the observer's Attach, -1 until SetObserver runs, and passed back on
        /// each Notify.
        /// </summary>
        private int m_nCookie;

        public AsObsXMLEditor()
        {
            InitializeComponent();
            m_oObserver = null;
            m_nCookie = -1;

            // Binds the search bar to the editor's text box, so InitializeComponent must have
            // created both controls first.
            m_sbFind.SetTextBox(m_asXMLEditor.TextBox);            
        }

        public void SetReadOnly(bool bReadonly)
        {
            m_asXMLEditor.TextBox.ReadOnly = bReadonly;
        }

        #region IObserver Members

        /// <summary>
        /// A null node clears the editor and returns success without clearing the search bar.
        /// Otherwise the search is reset, the node is cloned and shown, and any code other than
        /// rc_success from SetXMLNode becomes rc_gen_failure.
        /// </summary>
        public int Update(System.Xml.XmlNode xn, System.Collections.Generic.List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            if (xn == null)
            {
                m_asXMLEditor.SetXMLNode(null);
                return rc_success;
            }
            m_sbFind.Clear();
            if (xn == null)
            {
                LogUtils.Log.Write(Log.ll_low, "XML Node passed is NULL");
                return rc_gen_failure;
            }

            // CloneNode(true) copies the whole subtree, so edits stay apart from the observer's
            // node until SyncWithObserver sends them.
            m_xnData = xn.CloneNode(true);
            int nRc = m_asXMLEditor.SetXMLNode(m_xnData);
            if (nRc != rc_success)
            {
                LogUtils.Log.Write(Log.ll_low, "SetXMLNode returned error = " + nRc);
                return rc_gen_failure;
            }

            return rc_success;
        }

        #endregion

        #region ISubject Members

        /// <summary>
        /// Sends edits only when the editor is dirty; a clean editor returns rc_success without
        /// calling the observer.
        /// </summary>
        public int SyncWithObserver()
        {
            if (this.m_oObserver == null)
            {
                LogUtils.Log.Write(Log.ll_low, "The subject is null, no one to update");
            }

            if (this.m_asXMLEditor.DataDirty == true)
            {
                try
                {
                    int nRc;
                    System.Xml.XmlNode xn;
                    // Empty or whitespace-only text is sent as a null node instead of being
                    // parsed.
                    if (this.m_asXMLEditor.Xml.Trim().Length == 0)
                    {
                        xn = null;
                    }
                    else
                    {
                        System.Xml.XmlDocument xdTmp = new System.Xml.XmlDocument();
                        try
                        {
                            // Malformed XML shows the parse error to the user and is rethrown to
                            // the outer catch, which logs it and returns rc_gen_failure.
                            xdTmp.InnerXml = this.m_asXMLEditor.Xml.Trim();
                            // SelectSingleNode(".") on the document element yields that element
                            // itself.
                            xn = xdTmp.DocumentElement.SelectSingleNode(".");
                        }
                        catch (Exception ex)
                        {
                            UserMessages.ParseXMLError();
                            throw ex;
                        }

                    }                                               
                    nRc = this.m_oObserver.Notify(xn, true, this.m_nCookie, null);
                    if (nRc != rc_success)
                    {
                        LogUtils.Log.Write(Log.ll_low, "Failed to notify the subject, got error = " + nRc);
                        return rc_gen_failure;
                    }
                    // The dirty flag is cleared only after Notify succeeds, so a failed sync is
                    // tried again on the next call.
                    this.m_asXMLEditor.DataDirty = false;
                }
                catch (Exception ex)
                {
                    LogUtils.Log.Write(Log.ll_low, "Setting outer xml gave an error = " + ex);
                    return rc_gen_failure;
                }
            }

            return rc_success;
        }

        public void SetObserver(IObserver oObserver)
        {
            this.m_oObserver = oObserver;
            this.m_oObserver.Attach(this, ref m_nCookie);
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
                if (components != null) 
                    components.Dispose();
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsObsXMLEditor));
            this.m_asXMLEditor = new AsXMLEditor();
            this.m_sbFind = new AsSearchBar();
            this.SuspendLayout();
            // 
            // m_asXMLEditor
            // 
            this.m_asXMLEditor.DataDirty = false;
            resources.ApplyResources(this.m_asXMLEditor, "m_asXMLEditor");
            this.m_asXMLEditor.Name = "m_asXMLEditor";
            // 
            // m_sbFind
            // 
            resources.ApplyResources(this.m_sbFind, "m_sbFind");
            this.m_sbFind.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_sbFind.Name = "m_sbFind";
            // 
            // AsObsXMLEditor
            // 
            this.Controls.Add(this.m_asXMLEditor);
            this.Controls.Add(this.m_sbFind);
            this.Name = "AsObsXMLEditor";
            resources.ApplyResources(this, "$this");
            this.Tag = "pn_xml_editor";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
