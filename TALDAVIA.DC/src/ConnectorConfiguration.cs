using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Xml.XPath;
using System.IO;
using System.Collections;

[assembly: CLSCompliant(true)]
namespace TALDAVIA.DC
{
    /// <summary>
    /// Contains configuration file parameters for generic connectors
    /// </summary>
    public class ConnectorConfiguration
    {
        #region -- Attributes --

        private const string ENABLE_MASTER = "EnableMaster";
        private const string ENABLE_DETAIL = "EnableDetail";

        public const string CONFIGURATION_FILENAME = "renvafen.bin";
        public const string LOGGING_FILENAME = "renvafen_log.xml";

        #endregion

        #region -- Public Properties --

        /// <summary>
        /// Enable sync from stored parameters ex. "Period - Current" instead of "6"
        /// </summary>
        public bool StoredParametersEnabled { get; set; }
        /// <summary>
        /// Enable SAP company parameters
        /// </summary>
        public bool SAPCompanyParametersEnabled { get; set; }
        /// <summary>
        /// SAP functionmodule name
        /// </summary>
        public string SAPFunctionModuleName { get; set; }
        /// <summary>
        /// Exclude the last dates when selecting SAP data
        /// </summary>
        public bool SAPExcludeLastDates { get; set; }
        /// <summary>
        /// SAP Path to logging files
        /// </summary>
        public string SAP_Logging_Path { get; set; }
        /// <summary>
        /// SAP Enable logging
        /// </summary>
        public bool SAP_Logging_Enabled { get; set; }
        /// <summary>
        /// Collection of connector settings
        /// </summary>
        public IList<Connector> Connectors { get; private set; }
        /// <summary>
        /// SAP number of rows per chunk
        /// </summary>
        public int SAP_ChunkRowsCount { get; set; }
        #endregion

        #region -- Static Common --

        public static readonly ConnectorConfiguration Empty = new ConnectorConfiguration();
        public static string _SAP_Logging_Path = string.Empty;
        public static bool _SAP_Logging_Enabled = false;

        #endregion

        #region -- Construction --

        /// <summary>
        /// Gets the collections for connectors settings
        /// </summary>
        public ConnectorConfiguration()
        {
            Connectors = new List<Connector>();
        }

        #endregion

        #region -- Public Methods --

        /// <summary>
        /// Checks if connectors list contains <see cref="Connector"/> with the specified ID
        /// </summary>
        /// <param name="id">The connector ID</param>
        /// <returns>True if the list contains <see cref="Connector"/> with the specified ID;
        /// False, otherwise</returns>
        public bool Contains(Guid id)
        {
            foreach (Connector connector in Connectors)
            {
                if (connector.ID.Equals(id))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Gets a connector by the specifid connector ID
        /// </summary>
        /// <param name="id">The connector ID</param>
        /// <returns>The <see cref="Connector"/> associated with this connector ID;
        /// <see cref="Connector.Empty"/>, if no such connector ID exist</returns>
        public Connector Get(Guid id)
        {
            foreach (Connector connector in Connectors)
            {
                if (connector.ID.Equals(id))
                    return connector;
            }
            return Connector.Empty;
        }

        /// <summary>
        /// Creates a <see cref="ConnectorConfiguration"/> from XmlDocument
        /// </summary>
        /// <param name="fileName">File name containing XmlDocument</param>
        /// <returns>Loaded <see cref="ConnectorConfiguration"/></returns>
        public static ConnectorConfiguration Load(string fileName)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName");

            // Extension == "bin"
            if (fileName.EndsWith(".bin"))
            {
                using (GZipStream fileStream = new GZipStream(new FileStream(fileName, FileMode.Open, FileAccess.Read), CompressionMode.Decompress))
                {
                    return Load(fileStream);
                }
            }
            else   // Exentsion == "xml"
                return Load(new XPathDocument(fileName).CreateNavigator());
        }

        /// <summary>
        /// Creates a <see cref="ConnectorConfiguration"/> from a <see cref="Stream"/>
        /// </summary>
        /// <param name="stream">Input stream</param>
        /// <returns>Created <see cref="ConnectorConfiguration"/></returns>
        public static ConnectorConfiguration Load(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            return Load(new XPathDocument(stream).CreateNavigator());
        }

        /// <summary>
        /// Loads new configuration from xml navigator
        /// </summary>
        /// <param name="navigator">Input xml navigator</param>
        /// <returns>Loaded <see cref="ConnectorConfiguration"/></returns>
        public static ConnectorConfiguration Load(XPathNavigator navigator)
        {
            if (navigator == null)
                throw new ArgumentNullException("navigator");

            ConnectorConfiguration configuration = new ConnectorConfiguration();
            foreach (XPathNavigator connectorNavigator in navigator.Select("/RENVAFEN/Connectors/Connector"))
            {
                string idString = connectorNavigator.GetAttribute("ID", string.Empty);
                string nameString = connectorNavigator.GetAttribute("Name", string.Empty);
                string enableString = connectorNavigator.GetAttribute("Enable", string.Empty);

                Connector connector = new Connector(new Guid(idString))
                {
                    Name = nameString,
                    Enabled = ParseBool(enableString)
                };

                XPathNavigator glNavigator = connectorNavigator.SelectSingleNode("GeneralLedger");
                if (glNavigator != null)
                {
                    connector.GeneralLedger.MasterEnabled = ParseBool(glNavigator.GetAttribute(ENABLE_MASTER, string.Empty));
                    connector.GeneralLedger.DetailEnabled = ParseBool(glNavigator.GetAttribute(ENABLE_DETAIL, string.Empty));
                }

                XPathNavigator apNavigator = connectorNavigator.SelectSingleNode("AccountsPayable");
                if (apNavigator != null)
                {
                    connector.AccountsPayable.MasterEnabled = ParseBool(apNavigator.GetAttribute(ENABLE_MASTER, string.Empty));
                    connector.AccountsPayable.DetailEnabled = ParseBool(apNavigator.GetAttribute(ENABLE_DETAIL, string.Empty));
                }

                XPathNavigator arNavigator = connectorNavigator.SelectSingleNode("AccountsReceivable");
                if (arNavigator != null)
                {
                    connector.AccountsReceivable.MasterEnabled = ParseBool(arNavigator.GetAttribute(ENABLE_MASTER, string.Empty));
                    connector.AccountsReceivable.DetailEnabled = ParseBool(arNavigator.GetAttribute(ENABLE_DETAIL, string.Empty));
                }

                XPathNavigator icNavigator = connectorNavigator.SelectSingleNode("Inventory");
                if (icNavigator != null)
                {
                    connector.Inventory.MasterEnabled = ParseBool(icNavigator.GetAttribute(ENABLE_MASTER, string.Empty));
                    connector.Inventory.DetailEnabled = ParseBool(icNavigator.GetAttribute(ENABLE_DETAIL, string.Empty));
                }

                XPathNavigator pNavigator = connectorNavigator.SelectSingleNode("Payroll");
                if (pNavigator != null)
                {
                    connector.Payroll.MasterEnabled = ParseBool(pNavigator.GetAttribute(ENABLE_MASTER, string.Empty));
                    connector.Payroll.DetailEnabled = ParseBool(pNavigator.GetAttribute(ENABLE_DETAIL, string.Empty));
                }

                configuration.Connectors.Add(connector);
            }

            XPathNavigator spNavigator = navigator.SelectSingleNode("/RENVAFEN/StoredParameters");
            if (spNavigator != null)
            {
                configuration.StoredParametersEnabled = ParseBool(spNavigator.GetAttribute("Enable", string.Empty));
            }

            XPathNavigator scpNavigator = navigator.SelectSingleNode("/RENVAFEN/SAPCompanyParameters");
            if (scpNavigator != null)
            {
                configuration.SAPCompanyParametersEnabled = ParseBool(scpNavigator.GetAttribute("Enable", string.Empty));
            }

            XPathNavigator sfcNavigator = navigator.SelectSingleNode("/RENVAFEN/SAPFunctionModule");
            if (sfcNavigator != null)
            {
                configuration.SAPFunctionModuleName = sfcNavigator.GetAttribute("Name", string.Empty);
            }

            XPathNavigator slNavigator = navigator.SelectSingleNode("/RENVAFEN/SAPExcludeLastDates");
            if (slNavigator != null)
            {
                configuration.SAPExcludeLastDates = ParseBool(slNavigator.GetAttribute("Enabled", string.Empty));
            }
            return configuration;
        }

        public string LoadLogging(string fileName, string attribute)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName");

            return LoadLogging(new XPathDocument(fileName).CreateNavigator(), attribute);
        }

        public string LoadLogging(XPathNavigator navigator, string attribute)
        {
            if (navigator == null)
                throw new ArgumentNullException("navigator");

            XPathNavigator lsNavigator;
            XPathNavigator lpNavigator;
            switch (attribute)
            {
                case "SAPLoggingEnabled":
                    lsNavigator = navigator.SelectSingleNode("/Parameters/SAPLoggingEnabled");
                    if (lsNavigator != null)
                    {
                        _SAP_Logging_Enabled = ParseBool(lsNavigator.GetAttribute("Enabled", string.Empty));
                        return lsNavigator.GetAttribute("Enabled", string.Empty);
                    }
                    break;
                case "SAPLogFilesDirectory":
                    lpNavigator = navigator.SelectSingleNode("/Parameters/SAPLogFilesDirectory");
                    if (lpNavigator != null)
                    {
                        _SAP_Logging_Path = lpNavigator.GetAttribute("Name", string.Empty);
                        return lpNavigator.GetAttribute("Name", string.Empty);
                    }
                    break;
                default:
                    break;
            }
            return string.Empty;
        }
        #endregion

        #region -- Private Methods --

        /// <summary>
        /// Converts text into Boolean value
        /// </summary>
        /// <param name="text">Text to be converted</param>
        /// <returns>Boolean value which represents a text value; False, if text value can't be
        /// converted into Boolean value</returns>
        private static bool ParseBool(string text)
        {
            text = (text == null) ? null : text.Trim().ToLowerInvariant();

            switch (text)
            {
                case "1":
                case "y":
                case "on":
                case "yes":
                case "true":
                case "enable":
                case "enabled":
                    return true;
                default:
                    return false;
            }
        }

        #endregion

        #region -- Private/Protected Classes --

        /// <summary>
        /// Represents the generic connector configuration
        /// </summary>
        public class Connector
        {
            #region -- Public Properties --

            /// <summary>
            /// Gets the connector identifier
            /// </summary>
            public Guid ID { get; private set; }

            /// <summary>
            /// Gets or sets the connector name
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Gets or sets the flag which indicates if this connector is enabled or not
            /// </summary>
            public bool Enabled { get; set; }

            #endregion

            /// <summary>
            /// Gets the FinancialConnector settings
            /// </summary>
            public ConnectorEntitySetting GeneralLedger { get; private set; }

            /// <summary>
            /// Gets the CreditorConnector settings
            /// </summary>
            public ConnectorEntitySetting AccountsPayable { get; private set; }

            /// <summary>
            /// Gets the DebtorConnector settings
            /// </summary>
            public ConnectorEntitySetting AccountsReceivable { get; private set; }

            /// <summary>
            /// Gets the InventoryConnector settings
            /// </summary>
            public ConnectorEntitySetting Inventory { get; private set; }

            /// <summary>
            /// Gets the Payroll settings
            /// </summary>
            public ConnectorEntitySetting Payroll { get; private set; }

            /// <summary>
            /// Create descriptor by the specified identifier
            /// </summary>
            /// <param name="ID">The connector identifier</param>
            public Connector(Guid ID)
            {
                this.ID = ID;
                Name = string.Empty;
                Enabled = true;
                GeneralLedger = new ConnectorEntitySetting();
                AccountsPayable = new ConnectorEntitySetting();
                AccountsReceivable = new ConnectorEntitySetting();
                Inventory = new ConnectorEntitySetting();
                Payroll = new ConnectorEntitySetting();
            }

            public static readonly Connector Empty = new Connector(Guid.Empty);
        }

        /// <summary>
        /// Represents the connector setting
        /// </summary>
        public class ConnectorEntitySetting
        {
            /// <summary>
            /// Gets or sets the flag which indicates is the master entitiy is enabled or not
            /// </summary>
            public bool MasterEnabled { get; set; }

            /// <summary>
            /// Gets or sets the flag which indicates is the detail entitiy is enabled or not
            /// </summary>
            public bool DetailEnabled { get; set; }

            public ConnectorEntitySetting()
            {
                MasterEnabled = true;
                DetailEnabled = true;
            }
        }

        #endregion
    }
}
