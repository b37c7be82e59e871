/*
 * Tells a generic database backend apart from Firebird.
 */
namespace BLL.DAL
{
	public enum DBMS_Types{Generic, Firebird}
}
