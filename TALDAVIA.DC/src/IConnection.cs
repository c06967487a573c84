using System;
using System.Collections.Generic;

namespace TALDAVIA.DC
{
    public interface IConnection : IDisposable, IEmpty
    {
        /// <summary>
        /// The connector that created this connection.
        /// </summary>
        IConnector Connector { get; }

        /// <summary>
        /// The host name of the server.
        /// </summary>
        string HostName { get; set; }

        /// <summary>
        /// The port number of the server.
        /// </summary>
        int HostPort { get; set; }

        /// <summary>
        /// The database name.
        /// </summary>
        string Database { get; set; }

        /// <summary>
        /// The table name prefix (or owner for SQL).
        /// </summary>
        string Prefix { get; set; }

        /// <summary>
        /// The path name for Gupta databases.
        /// </summary>
        string FileName { get; set; }

        /// <summary>
        /// Is integrated security enabled?
        /// </summary>
        bool IntegratedSecurity { get; set; }

        /// <summary>
        /// The user name for the connection.
        /// </summary>
        string UserName { get; set; }

        /// <summary>
        /// The password for the user.
        /// </summary>
        string Password { get; set; }

        /// <summary>
        /// The connection string that can be passed to the database.
        /// </summary>
        string ConnectionString { get; }

        /// <summary>
        /// Enumerate the parameters.
        /// </summary>
        IEnumerable<IParameter> Parameters { get; }

        /// <summary>
        /// Version of this interface.
        /// </summary>
        string Version { get; }

        bool ImportCancelled { get; }

        /// <summary>
        /// Installs the license, connects to the database, validates expected tables and returns a company interface.
        /// </summary>
        /// <returns>company interface or null if the database is not connectable</returns>
        ICompany Open(string id);

        /// <summary>
        /// Get the parameter with name.
        /// </summary>
        IParameter GetParameter(string name);

        /// <summary>
        /// Replaces the interface parameter with the same name.
        /// </summary>
        void SetParameter(IParameter parameter);
    }
}
