/*
 * Extends the XPO Session so outside code can subscribe to the points just before and after a
 * nested unit of work commits. Each override runs the base handling first, then raises the
 * matching event with this session as sender and the same arguments.
 */
using System;
using DevExpress.Xpo;
using System.Xml.Serialization;
using DevExpress.Xpo.DB;
using System.Resources;
using BLL.Resources;
using System.Data.SqlClient;
using System.Windows.Forms;

using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.DB.Exceptions;
namespace BLL
{
    public class PimeroSession : Session
    {
        // Delegates.
        EventHandler<SessionManipulationEventArgs> beforeCommitNestedUnitOfWork;
        /// <summary>
        /// The custom accessors store handlers in the private delegate field that the matching
        /// override invokes.
        /// </summary>
        public event EventHandler<SessionManipulationEventArgs> BeforeCommitNestedUnitOfWork
        {
            add { beforeCommitNestedUnitOfWork += value; }
            remove { beforeCommitNestedUnitOfWork -= value; }
        }
        EventHandler<SessionManipulationEventArgs> afterCommitNestedUnitOfWork;
        public event EventHandler<SessionManipulationEventArgs> AfterCommitNestedUnitOfWork
        {
            add { afterCommitNestedUnitOfWork += value; }
            remove { afterCommitNestedUnitOfWork -= value; }
        }
        // Constructors.
        public PimeroSession()
        {

        }

     
        protected override void OnBeforeCommitNestedUnitOfWork(SessionManipulationEventArgs e)
        {
            // Subscribers run only after the base handling has returned.
            base.OnBeforeCommitNestedUnitOfWork(e);
            if (beforeCommitNestedUnitOfWork != null)
                beforeCommitNestedUnitOfWork(this, e);
        }
        protected override void OnAfterCommitNestedUnitOfWork(SessionManipulationEventArgs e)
        {
            base.OnAfterCommitNestedUnitOfWork(e);
            if (afterCommitNestedUnitOfWork != null)
                afterCommitNestedUnitOfWork(this, e);
        }
    }
}
