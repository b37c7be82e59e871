// Stand-in for the exceptions of DevExpress XPO that the object store throws: LockingException
// when a row was changed by someone else since it was read (optimistic locking), and
// UnableToOpenDatabaseException when the database can't be opened or created.
using System;

namespace DevExpress.Xpo.Exceptions
{
    public class LockingException : Exception
    {
        public LockingException(string message) : base(message) { }
    }
}

namespace DevExpress.Xpo.DB.Exceptions
{
    public class UnableToOpenDatabaseException : Exception
    {
        public UnableToOpenDatabaseException(string connectionString, Exception innerException)
            : base("Unable to open database: " + innerException.Message, innerException) { }
    }
}
