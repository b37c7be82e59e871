/*
 * Holds constant settings, chiefly a connection string format whose three placeholders take the
 * user, password and database.
 */
namespace SyncService.Classes
{
    public class ApplicationConfig
    {
        public const string PimeroVersion = "5.5";

        public const string ConnectionStringFormat = "XpoProvider=Firebird;" +
	    "User={0};Password={1};Database={2};" +
	    "DataSource=127.0.0.1;Role=PIMEROROLE;ServerType=0;Charset=UTF8";

        public ApplicationConfig()
        {
        }
    }
}
