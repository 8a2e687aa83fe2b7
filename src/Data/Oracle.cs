/*
 * Oracle access helpers in two styles: static methods manage the shared connection in
 * General.Globals.conOra and run commands on it, while instance methods open a fresh connection
 * for each query and return a DataTable. Connection details come from registry settings read
 * through General.Common, and the stored password is passed through EncryptDecrypt before use.
 * Errors are not thrown to callers: the exception message goes to LastError and the method returns
 * null, -1 or false instead. ExecuteNonQuery does not open the shared connection, so OpenDatabase
 * must have succeeded before it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Oracle.DataAccess.Client;
using Oracle.DataAccess.Types;

namespace F_RunMate_II.Data
{
    public class Oracle
    {

        #region "Oracle types"
        /// <summary>
        /// Numbered from 1, so the default value 0 is not a member and GetTypeName returns null for
        /// it.
        /// </summary>
        public enum OracleType
        {
            Table = 1,
            View = 2,
            Trigger = 3,
            Index = 4,
            Sequence = 5,
            Procedure = 6,
            Function = 7,
            Package = 8
        };
        #endregion

        /// <summary>
        /// Shared by all instances and cleared at the start of each call, so it must be read right
        /// after the call it belongs to.
        /// </summary>
        public static string LastError = "";

        #region "Connection"

        #region "OpenDatabase"
        /// <summary>
        /// With forceReopen false and the connection already open, it returns true at once.
        /// Otherwise the old connection is disposed and replaced, so a command still holding the
        /// old object is left with a disposed connection.
        /// </summary>
        public static bool OpenDatabase(bool forceReopen)
        {
            LastError = "";
            if (General.Globals.conOra.State == ConnectionState.Open && !forceReopen) return true;

            try
            {
                General.Globals.conOra.Dispose();
                General.Globals.conOra = new OracleConnection();
                General.Globals.conOra.ConnectionString = GetConnectionString();
                General.Globals.conOra.Open();
                if (General.Globals.conOra.State == System.Data.ConnectionState.Open)
                    return true;
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
            }
            return false;
        }
        #endregion

        #region "New Database Connection"
        /// <summary>
        /// The caller owns the returned connection and must dispose it. A failed Open does not
        /// throw: the connection comes back closed and LastError holds the reason.
        /// </summary>
        public static OracleConnection NewDatabaseConnection()
        {
            LastError = "";
            OracleConnection cnOra = new OracleConnection();

            cnOra.ConnectionString = GetConnectionString();

            try
            {
                cnOra.Open();
            }
            catch (Exception e)
            {
                LastError = e.Message;
            }

            return cnOra;

        }
        #endregion

        #region "Get Connection String"

        public static string GetConnectionString()
        {
            string username = General.Common.GetSetting("User");
            // The password is stored under the "Zone" setting, and EncryptDecrypt turns it back
            // into plain text. A setting missing from the registry comes back null, and
            // string.Format writes null as empty text.
            string password = General.Common.EncryptDecrypt(General.Common.GetSetting("Zone"));
            string service = General.Common.GetSetting("Service");
            string server = General.Common.GetSetting("Host");
            string port = General.Common.GetSetting("Port");
            return GetConnectionString(server, port, service, username, password);
        }

        /// <summary>
        /// Builds a full connect descriptor for a dedicated server reached over TCP, and the values
        /// are inserted exactly as given.
        /// </summary>
        public static string GetConnectionString(string Host, string Port, string Service, string Username, string Password)
        {
            string strConnection = "User Id={0};Password={1};Data Source=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST={2})(PORT={3}))(CONNECT_DATA=(SERVER = DEDICATED)(SERVICE_NAME = {4})));";
            return string.Format(strConnection, Username, Password, Host, Port, Service);
        }

        #endregion

        #endregion

        #region "General Methods"

        #region "SQLDataTable"

        /// <summary>
        /// Uses and disposes its own connection, so it does not depend on OpenDatabase. A statement
        /// with no result set makes Tables[0] throw, so the caller gets null rather than an empty
        /// table.
        /// </summary>
        public DataTable OpenDataTable(string SQL)
        {
            DataTable SQLDataTable = new DataTable();
            LastError = "";
            try
            {
                using (OracleConnection cnOra = NewDatabaseConnection())
                {
                    OracleDataAdapter oraDA = new OracleDataAdapter(SQL, cnOra);
                    DataSet ds = new DataSet();
                    // Fill opens a closed connection by itself, as DbDataAdapter does.
                    oraDA.Fill(ds);
                    SQLDataTable = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return null;
            }
            return SQLDataTable;
        }

        private DataTable OpenDataTable(string SQL, params OracleParameter[] parameters)
        {
            DataTable SQLDataTable = new DataTable();
            LastError = "";
            try
            {
                using (OracleConnection cnOra = NewDatabaseConnection())
                {
                    OracleDataAdapter oraDA = new OracleDataAdapter(SQL, cnOra);
                    // Parameters are matched by their names, such as :objType, not by the order
                    // they were added.
                    oraDA.SelectCommand.BindByName = true;
                    oraDA.SelectCommand.Parameters.AddRange(parameters);
                    DataSet ds = new DataSet();
                    oraDA.Fill(ds);
                    SQLDataTable = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return null;
            }
            return SQLDataTable;
        }

        #endregion

        #region "ExecuteNonQuery"

        /// <summary>
        /// Returns the count reported by the command, or -1 after any exception, with LastError
        /// set.
        /// </summary>
        public static int ExecuteNonQuery(string SQL)
        {
            LastError = "";
            try
            {
                using (OracleCommand cmdOra = new OracleCommand(SQL, General.Globals.conOra))
                {
                    return cmdOra.ExecuteNonQuery();
                }
            }
            catch (Exception e1)
            {

                LastError = e1.Message;
                return -1;
            }


        }

        #endregion

        public DataTable GetTableNames()
        {
            string strSQL = "select TABLE_NAME from USER_TABLES order by TABLE_NAME";
            return OpenDataTable(strSQL);
        }

        public DataTable GetViewNames()
        {
            string strSQL = "select VIEW_NAME from USER_VIEWS order by VIEW_NAME";
            return OpenDataTable(strSQL);
        }

        public DataTable GetTriggerNames()
        {
            string strSQL = "select TRIGGER_NAME from USER_TRIGGERS order by TRIGGER_NAME";
            return OpenDataTable(strSQL);
        }

        public DataTable GetSequenceNames()
        {
            string strSQL = "select SEQUENCE_NAME from USER_SEQUENCES order by SEQUENCE_NAME";
            return OpenDataTable(strSQL);
        }
        public DataTable GetIndexNames()
        {
            string strSQL = "select INDEX_NAME from USER_INDEXES order by INDEX_NAME";
            return OpenDataTable(strSQL);
        }

        /// <summary>
        /// The type text can only be one of GetTypeName's fixed words. An undefined enum value
        /// gives null, which string.Format writes as empty, and the query then matches no rows.
        /// </summary>
        public DataTable GetOraObjectNames(OracleType oType)
        {
            string strType = GetTypeName(oType);
            string strSQL = "select OBJECT_NAME from user_objects ";
            strSQL += String.Format(" where object_type='{0}' order by OBJECT_NAME", strType);
            return OpenDataTable(strSQL);
        }

        /// <summary>
        /// When the query fails, the result is an empty table rather than null. A null Name is sent
        /// as DBNull, and no equality test matches DBNull, so no row comes back.
        /// </summary>
        public DataTable GetOraObjectColumns(string Name, OracleType oType)
        {
            string strSQL = "select * from user_objects ";
            strSQL += " where object_type=:objType AND OBJECT_NAME=:objName order by OBJECT_NAME";
            DataTable Original = OpenDataTable(strSQL,
                new OracleParameter("objType", (object)GetTypeName(oType) ?? DBNull.Value),
                new OracleParameter("objName", (object)Name ?? DBNull.Value));
            DataTable Transposed = new DataTable();
            if (Original != null) Transposed = Data.TransposeDataTableRow(Original);
            return Transposed;
        }

        private DataTable GetViewDefinitionTable(string ViewName)
        {
            string strSQL = "select \"TEXT\" from USER_VIEWS WHERE VIEW_NAME=:viewName";
            return OpenDataTable(strSQL, new OracleParameter("viewName", (object)ViewName ?? DBNull.Value));
        }

        /// <summary>
        /// GET_DDL takes type words like those from GetTypeName. The method returns null if the
        /// query fails or returns no row, and LastError is set in both cases.
        /// </summary>
        public string GetDDLdefinition(OracleType type, string objectName)
        {
            string strSQL = "SELECT DBMS_METADATA.GET_DDL(:objType,:objName) DF FROM DUAL";
            string retDef = null;
            try
            {
                LastError = "";
                DataTable dt = OpenDataTable(strSQL,
                    new OracleParameter("objType", (object)GetTypeName(type) ?? DBNull.Value),
                    new OracleParameter("objName", (object)objectName ?? DBNull.Value));
                // Rows[0] throws when no row came back, and the catch turns that into a null
                // result.
                if (dt != null) retDef = dt.Rows[0][0].ToString();
            }
            catch (Exception ex)
            {
                LastError = ex.Message;

            }
            return retDef;
        }

        /// <summary>
        /// The quoted aliases keep mixed-case headers such as "Column". The TABLE_NAME match is
        /// exact, so a table created without quotes must be passed in upper case, e.g. "EMP".
        /// </summary>
        public DataTable GetTableColumns(string TableName)
        {
            string strSQL = "select COLUMN_NAME \"Column\", DATA_TYPE \"Type\", DATA_LENGTH \"Length\", DATA_PRECISION \"Precision\", DATA_SCALE \"Scale\", NULLABLE \"Nullable\", DATA_DEFAULT \"Default\" from USER_TAB_COLUMNS where TABLE_NAME = :tableName";
            return OpenDataTable(strSQL, new OracleParameter("tableName", (object)TableName ?? DBNull.Value));

        }

        /// <summary>
        /// For example, OracleType.View (2) gives "VIEW". A value outside 1 to 8 matches no case
        /// and returns null.
        /// </summary>
        public string GetTypeName(OracleType theType)
        {
            string ret = null;
            switch (theType)
            {
                case OracleType.Function:
                    ret = "FUNCTION";
                    break;
                case OracleType.Index:
                    ret = "INDEX";
                    break;
                case OracleType.Package:
                    ret = "PACKAGE";
                    break;
                case OracleType.Procedure:
                    ret = "PROCEDURE";
                    break;
                case OracleType.Sequence:
                    ret = "SEQUENCE";
                    break;
                case OracleType.Table:
                    ret = "TABLE";
                    break;
                case OracleType.Trigger:
                    ret = "TRIGGER";
                    break;
                case OracleType.View:
                    ret = "VIEW";
                    break;
            }
            return ret;
        }

        #endregion

    }
}
