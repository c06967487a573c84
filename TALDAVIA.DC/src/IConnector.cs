using System;
using System.Collections.Generic;

namespace TALDAVIA.DC
{
    public interface IConnector : IDisposable, IEmpty
    {
        /// <summary>
        /// Unique identification as GUID.
        /// </summary>
        Guid ID { get; }

        /// <summary>
        /// Name of the author.
        /// </summary>
        string Author { get; }

        /// <summary>
        /// Name of the database for which it was written.
        /// </summary>
        string Database { get; }

        /// <summary>
        /// General description of this connector.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Name of the package in which this connector is used.
        /// </summary>
        string Package { get; }

        /// <summary>
        /// Version of this connector.
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Name of the help file in the application folder.
        /// </summary>
        string HelpName { get; set; }

        /// <summary>
        /// Is the environment right for the connector to run? For example, are the necessary runtime components installed?
        /// </summary>
        bool PreRequirementsAreMet { get; }

        /// <summary>
        /// Date of the release.
        /// </summary>
        DateTime Released { get; }

        /// <summary>
        /// Expiry date of this version.
        /// </summary>
        DateTime ExpiresOn { get; }

        /// <summary>
        /// Enumerate the connector parameters.
        /// </summary>
        IEnumerable<IParameter> Parameters { get; }

        /// <summary>
        /// Packages can set this with supported entities that are known.
        /// </summary>
        EntitySelectionFlags SupportedEntities { get; set; }

        IConnection Connect(IEnumerable<IParameter> parameters);

        ISelection Select(IEnumerable<IParameter> parameters);

        bool Validate(IEnumerable<IParameter> parameters, string name, object value, ref string error);

        /// <summary>
        /// True if the current package version is sufficient.
        /// </summary>
        bool CheckPackageVersion();

        string GetBaseVersionDC();
        string GetMinimumRequiredVersionFDS();
        bool IsParameterGroupActive(string parameterGroup, IConnection connection, ICompany company,
            ISelection selection);
    }
}
