/*
 * Holds the single connection shared by OpenDatabase and ExecuteNonQuery.
 */
using Oracle.DataAccess.Client;

namespace F_RunMate_II.General
{
    public static class Globals
    {
        public static OracleConnection conOra = new OracleConnection();
    }
}
