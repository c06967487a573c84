/*
 * Stand-in for an accounting package's connector plug-in whose bookkeeping lies in a SQL Server
 * database, which is not to be had here (stubs/SqlServer stands in for the server). Its first page
 * asks for the server, the database and the log-in, the fields that the wizard's SQL browse
 * buttons fill; Next reads the database's tables, which hold what the data file connector's file
 * holds (see DataFileConnector.cs), and from there on it is the data file connector.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using TALDAVIA.DC;

namespace GALRENIA.DataFile
{
	/// <summary>
	/// The data file connector with a SQL Server database in place of the file.
	/// </summary>
	public class SqlDatabaseConnector : DataFileConnector
	{
		public const string GroupDatabase = "Database";

		public SqlDatabaseConnector()
		{
			_id = new Guid("8aed2dcd-10fb-4e04-afdf-3117c2bcb3bf");
			_description = "Bookkeeping database (SQL Server)";
			_package = "SQL Server";
			_database = "SQL Server";
			_helpName = "SQL Server";

			var parameters = new List<IParameter>
			{
				new Parameter
				{
					Name = "server", DisplayName = "Server", Type = ParameterType.SQLServer, Group = GroupDatabase,
					Description = "The SQL Server instance."
				},
				new Parameter
				{
					Name = "database", DisplayName = "Database", Type = ParameterType.SQLDatabase, Group = GroupDatabase,
					Description = "The database that holds the bookkeeping."
				},
				new Parameter
				{
					Name = "integratedsecurity", DisplayName = "Integrated security", Type = ParameterType.Boolean, Group = GroupDatabase,
					Value = false, Tag = "~username;~password",
					Description = "Log in as the Windows user instead of with a SQL Server login."
				},
				new Parameter
				{
					Name = "username", DisplayName = "User name", Type = ParameterType.String, Group = GroupDatabase, Optional = true,
					Description = "The SQL Server login."
				},
				new Parameter
				{
					Name = "password", DisplayName = "Password", Type = ParameterType.Password, Group = GroupDatabase, Optional = true,
					Description = "That login's password."
				},
			};
			parameters.AddRange(_parameters.Where(p => p.Group != GroupDataFile));
			_parameters = parameters;
		}

		/// <summary>
		/// Reads the bookkeeping tables of the database named by "server" and "database", logging
		/// in with "username" and "password" or with integrated security.
		/// </summary>
		public override IConnection Connect(IEnumerable<IParameter> parameters)
		{
			if (parameters == null) throw new ArgumentNullException("parameters");

			var builder = new SqlConnectionStringBuilder
			{
				DataSource = Parameter.Find(parameters, "server").ValueString,
				InitialCatalog = Parameter.Find(parameters, "database").ValueString,
				IntegratedSecurity = Convert.ToBoolean(Parameter.Find(parameters, "integratedsecurity").Value)
			};
			if (!builder.IntegratedSecurity)
			{
				builder.UserID = Parameter.Find(parameters, "username").ValueString;
				builder.Password = Parameter.Find(parameters, "password").ValueString;
			}
			var connection = new SqlDatabaseConnection(this, builder.ConnectionString);
			connection.SetParameters(parameters);
			_connection = connection;
			return connection;
		}
	}

	/// <summary>
	/// The bookkeeping tables of one database, read when the connection is made.
	/// </summary>
	public class SqlDatabaseConnection : DataFileConnection
	{
		private static readonly string[] Tables =
		{
			"Company", "Period", "LedgerAccount", "Journal", "JournalEntry", "Dimension", "Creditor", "Debtor",
			"CreditorEntry", "DebtorEntry", "Payable", "Receivable", "TaxCode", "User", "UserGroup"
		};

		public SqlDatabaseConnection(IConnector connector, string connectionString)
			: base(connector, Read(connectionString))
		{
			if (Table("Company").Rows.Count == 0 || !Table("Company").Columns.Contains("ID"))
			{
				throw new ConnectorException("The database holds no Company with an ID.");
			}
		}

		/// <summary>
		/// Each table with SELECT * FROM; a table that the database lacks stays out.
		/// </summary>
		private static DataSet Read(string connectionString)
		{
			var data = new DataSet();
			using (var connection = new SqlConnection(connectionString))
			{
				connection.Open();
				foreach (string table in Tables)
				{
					using (var adapter = new SqlDataAdapter(new SqlCommand("SELECT * FROM [" + table + "]", connection)))
					{
						try
						{
							adapter.Fill(data, table);
						}
						catch (SqlException e) when (e.Number == 208) // invalid object name
						{
						}
					}
				}
			}
			return data;
		}
	}
}
