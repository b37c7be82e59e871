using System;
using BLL;

namespace StandardModules
{
    /// <summary>
    /// Carries the task an event refers to; null asks the host for a new task.
    /// </summary>
    public class TaskEventArgs : EventArgs
    {
        public FolderTaskItem Task;

        public TaskEventArgs(FolderTaskItem task)
        {
            this.Task = task;
        }
    }
}
