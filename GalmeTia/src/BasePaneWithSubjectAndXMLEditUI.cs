namespace GalmeTia
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Xml;
    using core.ApplicationService;

    public class BasePaneWithSubjectAndXMLEditUI : BasePaneWithXMLEditUI, ISubject
    {
        /// <summary>
        /// Stays null until SetObserver is called; SyncWithObserver fails while it is null and
        /// changes are pending.
        /// </summary>
        protected IObserver m_oObserver;        // If this is not null, then notify/update

        /// <summary>
        /// Cookie is -1 until Attach assigns one through the ref parameter in SetObserver.
        /// </summary>
        protected Int32 m_nCookie = -1;

        public BasePaneWithSubjectAndXMLEditUI()
            : base()
        {
        }

        #region ISubject Members
        /// <summary>
        /// Function is used to register for notification 
        /// from an ISubject object
        /// </summary>
        /// <param name="oObs">
        /// Reference for the Observer to be registered
        /// </param>
        public virtual void SetObserver(IObserver oObs)
        {
            // A null observer is ignored, and any earlier registration is kept.
            if (oObs == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed Observer is null");
                return;
            }
            m_oObserver = oObs;

            m_oObserver.Attach(this, ref m_nCookie);
        }
        #endregion

        /// <summary>
        /// Saves this pane's form into xn, then each direct child control that edits XML. It stops
        /// at the first failure, which can leave xn partly written.
        /// </summary>
        private Int32 SyncWithObserverInner(XmlNode xn)
        {
            Int32 nRet;

            // Sync parent level stuff
            nRet = this.SaveFormEditor(xn);
            if (nRet != (Int32)VarConstants.RetVal_Success)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "SaveFormEditor returned error, nRet = " + nRet);
                return (Int32)VarConstants.RetVal_Failure;
            }

            // Recurse through to the children for sync-ing data with xml
            foreach (System.Windows.Forms.Control oControl in this.Controls)
            {
                IUIForXMLEdit oUIForXMLEdit = oControl as IUIForXMLEdit;
                if (oUIForXMLEdit != null)
                {
                    nRet = oUIForXMLEdit.SaveFormEditor(xn);
                    if (nRet != (Int32)VarConstants.RetVal_Success)
                    {
                        LogUtils.Log.Write(LogUtils.Log.ll_low, "SaveFormEditor failed with nRet=" + nRet);
                        return (Int32)VarConstants.RetVal_Failure;
                    }
                }
            }
            return (Int32)VarConstants.RetVal_Success;
        }

        /// <summary>
        /// Checks if there are any differences between the controls and data. 
        /// If there are any differences, then syncs UI with xml data.
        /// If Observer is registered, it will notify
        /// </summary>
        /// <returns></returns>
        public virtual int SyncWithObserver()
        {
            #region Save Updated Form Data to a cloned XML
            // Clone the node here and sync the data with the 
            // clone and compare with the original XML. Update only 
            // if there are any changes. If there are no changes 
            // then no need to send a modified hint to the parent
            XmlNode xnCloned = this.m_xnCurrent.CloneNode(true);

            // A dry run against a clone detects whether anything changed without touching the live
            // node.
            Int32 nRet = SyncWithObserverInner(xnCloned);
            if (nRet != (Int32)VarConstants.RetVal_Success)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "SyncWithObserverInner returned nRet = " + nRet);
                return (Int32)VarConstants.RetVal_Failure;
            }
            #endregion

            // Update only if there are any modifications
            if (!EqualIgnoreNewlines(xnCloned.OuterXml, m_xnCurrent.OuterXml))
            {
                // sync the data with the original XmlElement object
                nRet = SyncWithObserverInner(m_xnCurrent);
                if (nRet != (Int32)VarConstants.RetVal_Success)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "SyncWithObserverInner returned nRet = " + nRet);
                    return (Int32)VarConstants.RetVal_Failure;
                }

                if (m_oObserver == null)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Parent subject is null");
                    return (Int32)VarConstants.RetVal_Failure;
                }

                // A null hint list is passed on this change notification.
                nRet = m_oObserver.Notify(m_xnCurrent, false, m_nCookie, null);
                if (nRet != (Int32)VarConstants.RetVal_Success)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Notify returned error, nRet = " + nRet);
                    return (Int32)VarConstants.RetVal_Failure;
                }
            }
            return (Int32)VarConstants.RetVal_Success;
        }

        /// <summary>
        /// Checks if xml conforms to schema and updates controls with the data from xml
        /// </summary>
        /// <param name="xn">Passed xml node</param>
        /// <returns></returns>
        private Int32 CheckClearAndLoadXml(XmlNode xn, IUIForXMLEdit oUIForXMLEdit)
        {
            Int32 nRet;
            nRet = oUIForXMLEdit.CheckAndNormalizeXml(xn);
            if (nRet != (Int32)VarConstants.RetVal_Success)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "CheckAndNormalizeXml failed with nRet=" + nRet);
                return (Int32)VarConstants.RetVal_Failure;
            }

            oUIForXMLEdit.ClearFormEditor(xn);
            nRet = oUIForXMLEdit.LoadFormEditor(xn);
            if (nRet != (Int32)VarConstants.RetVal_Success)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_debug, "LoadFormEditor failed with nRet=" + nRet);
                return (Int32)VarConstants.RetVal_Failure;
            }
            return (Int32)VarConstants.RetVal_Success;
        }

        public virtual int Update(XmlNode xn, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            // Check for null/consistency of the data with the Schema
            this.m_xnCurrent = xn;
            Int32 nRet = CheckClearAndLoadXml(xn, this);
            if (nRet != (Int32)VarConstants.RetVal_Success)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "CheckClearAndLoadXml failed with return code = " + nRet);
                return (Int32)VarConstants.RetVal_Failure;
            }

            // Look for any child controls which implements
            // IUIForXMLEdit, and recursively call Update in them
            foreach (System.Windows.Forms.Control oControl in this.Controls)
            {
                IUIForXMLEdit oUIForXMLEdit = oControl as IUIForXMLEdit;
                if (oUIForXMLEdit != null)
                {
                    nRet = CheckClearAndLoadXml(xn, oUIForXMLEdit);
                    if (nRet != (Int32)VarConstants.RetVal_Success)
                    {
                        LogUtils.Log.Write(LogUtils.Log.ll_low, "CheckClearAndLoadXml failed with nRet=" + nRet + " for control = " + oUIForXMLEdit);
                        return (Int32)VarConstants.RetVal_Failure;
                    }
                }
            }
            return (Int32)VarConstants.RetVal_Success;
        }

        // Locally used functions
        #region Misc
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasePaneWithSubjectAndXMLEditUI));
            this.SuspendLayout();
            // 
            // BasePaneWithSubjectAndXMLEditUI
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "BasePaneWithSubjectAndXMLEditUI";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Treats "\r\n" and "\n" as the same; all other characters must match exactly.
        /// </summary>
        private Boolean EqualIgnoreNewlines(string s1, string s2)
        {
            string t1 = s1.Replace("\r\n", "\n");
            string t2 = s2.Replace("\r\n", "\n");
            return t1.Equals(t2);
        }
        #endregion
    }
}
