/*
 * Checks the Data.Oracle layer against a live server. The static constructor saves the connection
 * settings, opens the connection, rebuilds a small runners schema and loads fixed rows. Each fact
 * then reads that shared data or runs statements on it. Facts leave the rows unchanged, and the
 * password fact restores its setting in a finally block.
 */
using System.Data;
using System.Linq;
using F_RunMate_II.General;
using Xunit;

namespace F_RunMate_II.Tests
{
    // Runs against the Oracle server's stand-in that stubs/oracle/start.sh starts.
    public class OracleTests
    {
        /// <summary>
        /// Listing and query methods are instance members, used through this one instance, while
        /// opening and plain statements go through static members.
        /// </summary>
        static readonly Data.Oracle ora = new Data.Oracle();

        /// <summary>
        /// Run in order: the sequence and trigger exist before the RUN inserts, so the three runs
        /// get IDs 1, 2 and 3 from RUN_SEQ. The procedure, function and package are there only to
        /// be listed.
        /// </summary>
        static readonly string[] Schema =
        {
            "CREATE TABLE RUNNER (ID NUMBER(10) PRIMARY KEY, NAME VARCHAR2(50) DEFAULT 'anon' NOT NULL, BORN DATE)",
            "CREATE TABLE RUN (ID NUMBER(10) PRIMARY KEY, RUNNER_ID NUMBER(10) NOT NULL, KM NUMBER(6,2))",
            "CREATE OR REPLACE VIEW LONG_RUNS AS SELECT ID, KM FROM RUN WHERE KM > 20",
            "CREATE INDEX IX_RUN_RUNNER ON RUN (RUNNER_ID)",
            "CREATE SEQUENCE RUN_SEQ START WITH 1 INCREMENT BY 1",
            "CREATE OR REPLACE TRIGGER RUN_BI BEFORE INSERT ON RUN FOR EACH ROW BEGIN :NEW.ID := RUN_SEQ.NEXTVAL; END;",
            "CREATE OR REPLACE PROCEDURE ADD_RUN(p_runner NUMBER, p_km NUMBER) AS BEGIN INSERT INTO RUN (RUNNER_ID, KM) VALUES (p_runner, p_km); END;",
            "CREATE OR REPLACE FUNCTION TOTAL_KM(p_runner NUMBER) RETURN NUMBER AS t NUMBER; BEGIN SELECT SUM(KM) INTO t FROM RUN WHERE RUNNER_ID = p_runner; RETURN t; END;",
            "CREATE OR REPLACE PACKAGE RUN_PKG AS FUNCTION KM_OF(p NUMBER) RETURN NUMBER; END;",
            "INSERT INTO RUNNER (ID, NAME) VALUES (1, 'Ann')",
            "INSERT INTO RUNNER (ID, NAME) VALUES (2, 'Bob')",
            "INSERT INTO RUN (RUNNER_ID, KM) VALUES (1, 25)",
            "INSERT INTO RUN (RUNNER_ID, KM) VALUES (2, 10)",
            "INSERT INTO RUN (RUNNER_ID, KM) VALUES (1, 5)",
        };

        /// <summary>
        /// Runs once, before any fact. Zone holds the password in the form EncryptDecrypt gives,
        /// the same form the wrong-password fact writes.
        /// </summary>
        static OracleTests()
        {
            Common.SaveSetting("Host", "127.0.0.1");
            Common.SaveSetting("Port", "1521");
            Common.SaveSetting("Service", "XE");
            Common.SaveSetting("User", "runmate");
            Common.SaveSetting("Zone", Common.EncryptDecrypt("runmate"));
            Assert.True(Data.Oracle.OpenDatabase(true), Data.Oracle.LastError);
            // Clears what an earlier run left and restarts RUN_SEQ at 1. Errors here go unchecked,
            // as the objects are absent on a fresh database, and the CREATE OR REPLACE statements
            // need no drop.
            Data.Oracle.ExecuteNonQuery("DROP TABLE RUN");
            Data.Oracle.ExecuteNonQuery("DROP TABLE RUNNER");
            Data.Oracle.ExecuteNonQuery("DROP SEQUENCE RUN_SEQ");
            foreach (string sql in Schema)
            {
                Data.Oracle.ExecuteNonQuery(sql);
                // Expects each successful call to clear LastError, which the failed drops above
                // may have set.
                Assert.Equal("", Data.Oracle.LastError);
            }
        }

        static string[] Names(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(row => row[0].ToString()).ToArray();
        }

        [Fact]
        public void OpenDatabaseFollowsTheSettings()
        {
            Assert.True(Data.Oracle.OpenDatabase(false));
            Assert.Equal(ConnectionState.Open, Data.Oracle.NewDatabaseConnection().State);
            try
            {
                // A wrong password must make a forced open fail and leave a new connection not
                // open, each with an Access denied message.
                Common.SaveSetting("Zone", Common.EncryptDecrypt("wrong"));
                Assert.False(Data.Oracle.OpenDatabase(true));
                Assert.Contains("Access denied", Data.Oracle.LastError);
                Assert.NotEqual(ConnectionState.Open, Data.Oracle.NewDatabaseConnection().State);
                Assert.Contains("Access denied", Data.Oracle.LastError);
            }
            finally
            {
                // Restores the right password and reconnects, so facts run after this one still
                // work.
                Common.SaveSetting("Zone", Common.EncryptDecrypt("runmate"));
                Data.Oracle.OpenDatabase(true);
            }
        }

        [Fact]
        public void ExecuteNonQueryGivesRowsAffected()
        {
            // Runner 1 has two runs, of 25 and 5 km. KM = KM changes no value, so the data stay as
            // the other facts expect.
            Assert.Equal(2, Data.Oracle.ExecuteNonQuery("UPDATE RUN SET KM = KM WHERE RUNNER_ID = 1"));
            // A failing statement gives -1 and an error message rather than an exception.
            Assert.Equal(-1, Data.Oracle.ExecuteNonQuery("UPDATE NO_SUCH_TABLE SET X = 1"));
            Assert.NotEmpty(Data.Oracle.LastError);
        }

        [Fact]
        public void OpenDataTableGivesTheRows()
        {
            // KM, declared NUMBER(6,2), must come back as decimal, so the first run's 25 km
            // compares equal to 25m.
            DataTable runs = ora.OpenDataTable("SELECT ID, KM FROM RUN ORDER BY ID");
            Assert.Equal(new[] { "1", "2", "3" }, Names(runs));
            Assert.Equal(25m, runs.Rows[0]["KM"]);
            Assert.Null(ora.OpenDataTable("SELECT NOTHING FROM NO_SUCH_TABLE"));
            Assert.NotEmpty(Data.Oracle.LastError);
        }

        [Fact]
        public void ListingsNameEachKindOfObject()
        {
            Assert.Equal("RUN RUNNER", string.Join(" ", Names(ora.GetTableNames())));
            Assert.Equal("LONG_RUNS", string.Join(" ", Names(ora.GetViewNames())));
            Assert.Equal("RUN_BI", string.Join(" ", Names(ora.GetTriggerNames())));
            Assert.Equal("RUN_SEQ", string.Join(" ", Names(ora.GetSequenceNames())));
            Assert.Equal("IX_RUN_RUNNER", string.Join(" ", Names(ora.GetIndexNames())));
            // These are the expected names for each OracleType from 1 to 8, so type 4 must list
            // the index and type 5 the sequence.
            string[] byType = { "RUN RUNNER", "LONG_RUNS", "RUN_BI", "IX_RUN_RUNNER", "RUN_SEQ", "ADD_RUN", "TOTAL_KM", "RUN_PKG" };
            for (int type = 1; type <= 8; type++)
                Assert.Equal(byType[type - 1], string.Join(" ", Names(ora.GetOraObjectNames((Data.Oracle.OracleType)type))));
        }

        [Fact]
        public void ObjectColumnsAreTheObjectsPropertiesOneRowEach()
        {
            // Expects the shape TransposeDataTableRow gives: one row per property, named under
            // Property, with its value in column 1.
            DataTable properties = ora.GetOraObjectColumns("RUNNER", Data.Oracle.OracleType.Table);
            Assert.Equal("RUNNER", properties.Select("Property = 'OBJECT_NAME'")[0][1]);
            Assert.Equal("TABLE", properties.Select("Property = 'OBJECT_TYPE'")[0][1]);
            Assert.NotEmpty((string)properties.Select("Property = 'CREATED'")[0][1]);
        }

        [Fact]
        public void DDLdefinitionComesFromTheServer()
        {
            string ddl = ora.GetDDLdefinition(Data.Oracle.OracleType.Table, "RUNNER");
            Assert.StartsWith("CREATE TABLE RUNNER", ddl);
            // The expected text reads VARCHAR(50) where the schema wrote VARCHAR2(50).
            Assert.Contains("NAME VARCHAR(50) DEFAULT 'anon' NOT NULL", ddl);
            Assert.Null(ora.GetDDLdefinition(Data.Oracle.OracleType.View, "NO_SUCH_VIEW"));
            Assert.NotEmpty(Data.Oracle.LastError);
        }

        [Fact]
        public void TableColumnsGiveTypeAndNullability()
        {
            DataTable columns = ora.GetTableColumns("RUNNER");
            Assert.Equal("ID NAME BORN", string.Join(" ", Names(columns)));
            DataRow name = columns.Rows[1];
            Assert.Equal("VARCHAR", name["Type"]);
            Assert.Equal(50L, System.Convert.ToInt64(name["Length"]));
            Assert.Equal("N", name["Nullable"]);
            Assert.Equal("'anon'", name["Default"]);
            // BORN was declared without NOT NULL, so it must be nullable.
            Assert.Equal("Y", columns.Rows[2]["Nullable"]);
        }
    }
}
