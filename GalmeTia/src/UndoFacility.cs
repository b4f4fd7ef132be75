using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

namespace GalmeTia
{
    class UndoFacility
    {
        // a global singleton object so not every object will need access to the tracker and events will be shared
        private static UndoFacility ms_ufInstance;
        // an internal stack for the undo data
        private Stack<XmlNode> m_stNodes;
        // whether we should or should not save. save if true, do not save if false. default is true.
        private bool m_bMonitoring = true;

        // Privates
        private UndoFacility()
        {
            m_stNodes = new Stack<XmlNode>();
        }
        
        // Public methods
        public static UndoFacility GetInstance()
        {
            if (ms_ufInstance == null)
                ms_ufInstance = new UndoFacility();
            return ms_ufInstance;
        }

        // Properties
        public bool UndoAvailable
        {
            get
            {
                // The bottom entry is the state at load time, so at least two snapshots are needed
                // before one can be undone.
                return (m_stNodes.Count > 1);
            }
        }
        public bool UndoMonitoring
        {
            set
            {
                m_bMonitoring = value;
            }
        }

        // Methods
        // retrieve the last saved undo data (actually will pop off the most recent and return the second most recent)
        // when the file is loaded, there will be one item on the stack. when a change is made, like to file properties or a dialogue box which has a file change for sure, the save function fires
        // and records a copy of the xmldataset. now there are two xmldatasets in the stack. an undo will cause the most recent to be popped off and the second most recent will be shown
        public System.Xml.XmlNode Retrieve()
        {
            // Removes the current snapshot and returns the previous one, which stays on the stack
            // as the new current state. With one or no entries it shows a message box and returns
            // null.
            if (m_stNodes.Count > 1)
            {
                m_stNodes.Pop();
                return m_stNodes.Peek();
            }
            else
            {
                MessageBox.Show("Count = " + m_stNodes.Count, "Retrieved Null");
                return null;
            }
        }
        // save the data, save the current node in its state before changes are made. technically, we should never save the final version of the changes.
        // imagine we load the file. the current version is to be saved to the stack but not to the file yet. at this point, we have one item in the undo stack
        // imagine a change is made. at this point, save is called and the dataset in its current form (the first saved version, now tis a copy in the undo stack)
        // goes into the stack of the dataset. now there is a copy and it is the one time copy of the origianl dataset that is actually the real dataset
        // imagine no change is tode. save is not called again.
        // imagine a subsequent change is made.
        // that change initiates the save() function again. the current version is copied and now there are three versions of the dataset.
        // also, the version of the saved version is modified to represent this change. but the version of the earlier change is preserved. so the first item is first item,
        // and there are now two versions of the dataset that are different. the stack has every change now.
        // an undo performs a pop. the last change is removed and the second xmldataset is displayed on the screen.
        // in this way, the items in the stack are always showing the current version being edited. changes are undoable. and changes which have no corresponding version
        // to the last object on the stack are eliminated
        public void Save(System.Xml.XmlNode xn)
        {
            if (!m_bMonitoring)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_medium, "Ignoring save as undo monitoring is off");
                return;
            }

            // Identical consecutive snapshots are skipped by comparing serialised XML, so saves
            // with no real change add no undo step.
            if (xn == null)
                return;
            if (m_stNodes.Count > 0 && m_stNodes.Peek().OuterXml == xn.OuterXml)
                return;
            // A deep clone is stored so later edits to the live document cannot alter saved
            // snapshots.
            m_stNodes.Push(xn.CloneNode(true));
        }
        public void ClearAll()
        {
            // Clears the load-time baseline too; undo stays unavailable until two saves have been
            // made again.
            m_stNodes.Clear();
        }
    }
}
