// Stand-in for Oracle's ODP.NET client (Oracle.DataAccess.Client), which can't be had here: only the
// members that src/ calls. It hands on to MySqlConnector and the MariaDB server in its Oracle mode that
// start.sh beside it runs; the Oracle connect descriptor's HOST, PORT and SERVICE_NAME (the database) and
// its user and password are taken over, and a :name placeholder of a command's parameter is bound to it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Oracle.DataAccess.Types { }

namespace Oracle.DataAccess.Client
{
    public class OracleConnection : IDisposable
    {
        internal readonly MySqlConnection Connection = new MySqlConnection();

        public string ConnectionString { get; set; }

        public ConnectionState State { get { return Connection.State; } }

        public void Open()
        {
            Func<string, string> part = key => Regex.Match(ConnectionString, key + @"\s*=\s*([^;)]*)").Groups[1].Value.Trim();
            Connection.ConnectionString = new MySqlConnectionStringBuilder
            {
                Server = part("HOST"), Port = uint.Parse(part("PORT")), Database = part("SERVICE_NAME"),
                UserID = part("User Id"), Password = part("Password")
            }.ConnectionString;
            Connection.Open();
        }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }

    public class OracleParameter
    {
        public string ParameterName;
        public object Value;

        public OracleParameter(string parameterName, object obj)
        {
            ParameterName = parameterName;
            Value = obj;
        }
    }

    public class OracleCommand : IDisposable
    {
        private readonly string commandText;
        private readonly OracleConnection connection;

        public bool BindByName { get; set; }

        public List<OracleParameter> Parameters { get; } = new List<OracleParameter>();

        public OracleCommand(string cmdText, OracleConnection conn)
        {
            commandText = cmdText;
            connection = conn;
        }

        public int ExecuteNonQuery()
        {
            using (MySqlCommand command = ToMySqlCommand())
                return command.ExecuteNonQuery();
        }

        // Holds nothing of its own: each call's MySqlCommand is disposed when the call ends.
        public void Dispose()
        {
        }

        internal MySqlCommand ToMySqlCommand()
        {
            MySqlCommand command = new MySqlCommand(Regex.Replace(commandText, @":(\w+)", m =>
                Parameters.Exists(p => string.Equals(p.ParameterName, m.Groups[1].Value, StringComparison.OrdinalIgnoreCase))
                    ? "@" + m.Groups[1].Value : m.Value), connection.Connection);
            foreach (OracleParameter parameter in Parameters)
                command.Parameters.AddWithValue("@" + parameter.ParameterName, parameter.Value);
            return command;
        }
    }

    public class OracleDataAdapter
    {
        public OracleCommand SelectCommand { get; set; }

        public OracleDataAdapter(string selectCommandText, OracleConnection selectConnection)
        {
            SelectCommand = new OracleCommand(selectCommandText, selectConnection);
        }

        public int Fill(DataSet dataSet)
        {
            return new MySqlDataAdapter(SelectCommand.ToMySqlCommand()).Fill(dataSet);
        }
    }
}
