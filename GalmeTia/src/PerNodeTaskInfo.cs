/*
 * Holds a task's title and its description together for one node.
 */
using System;

namespace GalmeTia
{
    public struct PerNodeTaskInfo
    {
        public String m_sTaskTitle;
        public String m_sTaskDesc;
    }
}
