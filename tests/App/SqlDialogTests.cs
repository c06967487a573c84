using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using RENVAFEN.GUI;
using SqlServer.StandIn;
using Xunit;

namespace Backend.Tests.App
{
	/// <summary>
	/// The SQL browse dialogs against the SQL Server stand-in, started here on a free loopback port
	/// and reached by "localhost".
	/// </summary>
	public class SqlDialogTests : IDisposable
	{
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "sql-" + Guid.NewGuid().ToString("N"));
		private readonly TdsServer _server;

		public SqlDialogTests()
		{
			// Mono's machine registry in the build output rather than the machine's.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "registry"));
			Directory.CreateDirectory(_folder);
			string example = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.xml");
			foreach (string database in new[] { "Bookkeeping", "master", "tempdb" })
			{
				File.Copy(example, Path.Combine(_folder, database + ".xml"));
			}
			TdsServer.Register();
			_server = new TdsServer(_folder, "admin", "demo", 0);
			_server.Start();
		}

		public void Dispose()
		{
			_server.Dispose();
			Directory.Delete(_folder, true);
		}

		/// <summary>The dialog's own enumeration, with a connection string as the parameter page builds it.</summary>
		private IList<string> EnumerateDatabases(string password)
		{
			var builder = new SqlConnectionStringBuilder { DataSource = "localhost," + _server.EndPoint.Port, UserID = "admin", Password = password, ConnectTimeout = 5 };
			try
			{
				return (IList<string>) typeof(FormSQLDatabase).GetMethod("EnumerateDatabases", BindingFlags.NonPublic | BindingFlags.Static)
					.Invoke(null, new object[] { builder.ConnectionString });
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		[Fact]
		public void LocalServers_ListTheRegisteredInstanceUnderTheMachineName()
		{
			Assert.Contains(Environment.MachineName, FormSQLServer.EnumerateSQLServers(true));
		}

		[Fact]
		public void Databases_AreTheServersWithoutTheSystemDatabases()
		{
			Assert.Equal(new[] { "Bookkeeping" }, EnumerateDatabases("demo"));
		}

		[Fact]
		public void WrongPassword_FailsWithTheSqlExceptionThatTheDialogCatches()
		{
			var e = Assert.Throws<SqlException>(() => EnumerateDatabases("wrong"));
			Assert.Equal(18456, e.Number);
		}
	}
}
