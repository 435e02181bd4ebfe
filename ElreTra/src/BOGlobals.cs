/*
 * Holds one SqlConnection and one SqlTransaction as static fields shared across the process, with
 * transaction flags, server, database and login strings, and an integer.
 */
namespace ElreTra
{
    public class BOGlobals
    {
        public static System.Data.SqlClient.SqlConnection conn;
        public static System.Data.SqlClient.SqlTransaction trans;
        public static bool gbInTransaction;
        public static bool gbTransactionError;
        public static string gsServer;
        public static string gsDatabase;
        public static string gsUser;
        public static string gsPassword;
        public static int glUID;
    }
}
