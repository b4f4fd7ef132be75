/*
 * Defines a value type for one task entry (number, title, description, clickable flag) and a class
 * that pairs an untyped ArrayList of such items with a DoTask field. The TaskItems property reads
 * and writes the list field directly, so the list stays null until a caller assigns one, and
 * nothing here checks what the list holds.
 */
using System.Collections;
using System.Windows.Forms;
using GalmeTia.Wizard;
using TemplateSupport.Common;

namespace GalmeTia
{
    //--------------------------------------------------------------------------------------

    public struct TaskItem
    {
        public string m_sTitle;
        public string m_sDesc;
        public bool m_bIsClickable;
        public int m_nTaskNum;

        public TaskItem(int nTaskNum, bool bIsClickable, string sTitle, string sDesc)
        {
            m_sTitle = sTitle;
            m_sDesc = sDesc;
            m_bIsClickable = bIsClickable;
            m_nTaskNum = nTaskNum;
        }
    }

    //--------------------------------------------------------------------------------------

    public class TaskItemsWithFeedback
    {
        ArrayList m_arl;
        public DoTask m_doTask;

        /// <summary>
        /// Items for each task.
        /// </summary>
        public ArrayList TaskItems
        {
            get
            {
                return m_arl;
            }
            set
            {
                m_arl = value;
            }
        }
    }

    // /////////////////////////////////////////////////////////////////////////////////////
}
