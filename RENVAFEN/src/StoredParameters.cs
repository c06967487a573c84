using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.XPath;

using TALDAVIA.DC;

namespace RENVAFEN
{
    /// <summary>
    ///   The parameters stored.
    /// </summary>
    public class StoredParameters
    {
        #region Properties

        /// <summary>
        ///   Company ID
        /// </summary>
        public string CompanyID { get; set; }


        /// <summary>
        ///   Connector ID
        /// </summary>
        public string ConnectorID { get; set; }


        /// <summary>
        ///   Connector specific parameters.
        /// </summary>
        public IDictionary<string, StoredParameter> ConnectorParameters { get; private set; }


        /// <summary>
        ///   Destination file name
        /// </summary>
        public string DestinationFileName { get; set; }


        /// <summary>
        ///   Destination Password
        /// </summary>
        public string DestinationPassword { get; set; }

        
        /// <summary>
        ///   Client number
        /// </summary>
        public string ClientNumber { get; set; }


        /// <summary>
        ///   Client name
        /// </summary>
        public string ClientName { get; set; }


        /// <summary>
        ///  Flags depicting the entities selected.
        /// </summary>
        public EntitySelectionFlags Entities { get; set; }


        /// <summary>
        ///   Language selected.
        /// </summary>
        public string Language { get; set; }


        /// <summary>
        ///   Number of maximum maximum records to load.
        /// </summary>
        public long MaxRecords { get; set; }


        /// <summary>
        ///   Is empty.
        /// </summary>
        public bool IsEmpty
        {
            get { return TimeStamp.Equals(DateTime.MinValue); }
        } // IsEmpty


        /// <summary>
        ///   Timestamp
        /// </summary>
        public DateTime TimeStamp { get; set; }


        /// <summary>
        ///   Version of the application to help migrations in the future should the
        ///   need arise.
        /// </summary>
        public string Version { get; set; }

        #endregion

        #region Methods

        /// <summary>
        ///   Initializes a new instance of the <see cref="StoredParameters" /> class.
        /// </summary>
        public StoredParameters()
        {
            CompanyID = string.Empty;
            ConnectorID = string.Empty;
            ConnectorParameters = new Dictionary<string, StoredParameter>();
            DestinationFileName = string.Empty;
            DestinationPassword = string.Empty;
            ClientName = string.Empty;
            ClientNumber = string.Empty;
            Entities = EntitySelectionFlags.None;
            Language = "English";
            MaxRecords = 0;
            TimeStamp = DateTime.MinValue;
            Version = string.Empty;
        } // public StoredParameters()


        /// <summary>
        ///     Initializes a new instance of the <see cref="StoredParameters" /> class.
        /// </summary>
        /// <param name="parameters">
        ///   The <see cref="RENVAFEN"/> to initialize from.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     When any parameter is <bvalue>null</bvalue>.
        /// </exception>
        public StoredParameters(RENVAFEN parameters)
        {
            if (parameters == null)
                throw new ArgumentNullException("parameters");

            ConnectorParameters = new Dictionary<string, StoredParameter>();
            CopyFrom(parameters);
        } // public StoredParameters(RENVAFEN parameters)


        /// <summary>
        ///   Clears the current instance values.
        /// </summary>
        public void Clear()
        {
            CompanyID = string.Empty;
            ConnectorID = string.Empty;
            ConnectorParameters.Clear();
            DestinationFileName = string.Empty;
            Entities = EntitySelectionFlags.None;
            Language = "English";
            MaxRecords = 0;
            TimeStamp = DateTime.MinValue;
            Version = string.Empty;
            ClientNumber = string.Empty;
            ClientName = string.Empty;
        } // public void Clear()


        /// <summary>
        ///   Saves the contents of the current instance to the specified writer.
        /// </summary>
        /// <param name="writer">
        ///   The writer to use.
        /// </param>
        public void Save(XmlWriter writer)
        {
            writer.WriteStartElement("Connector");
            writer.WriteAttributeString("ID", ConnectorID);
            writer.WriteElementString("CompanyID", CompanyID);

            writer.WriteStartElement("Parameters");
            foreach (StoredParameter parameter in ConnectorParameters.Values)
            {
                parameter.Save(writer);
            } // foreach
            writer.WriteEndElement();

            writer.WriteElementString("DestinationFilename", DestinationFileName);
            string savedDestinationPassword = string.IsNullOrEmpty(DestinationPassword)
                                                  ? string.Empty
                                                  : Convert.ToBase64String(Encoding.UTF8.GetBytes(DestinationPassword));
            writer.WriteElementString("DestinationPassword", savedDestinationPassword);
            writer.WriteElementString("Entities", Entities.ToString());
            writer.WriteElementString("Language", Language);
            writer.WriteElementString("MaxRecords", MaxRecords.ToString());
            writer.WriteElementString("TimeStamp", DateTime.UtcNow.ToString("u"));
            writer.WriteElementString("Version", Version);
            writer.WriteElementString("ClientName", ClientName);
            writer.WriteElementString("ClientNumber", ClientNumber);
            writer.WriteEndElement();
        } // public void Save(XmlWriter writer)


        /// <summary>
        ///   Copies out of the specified parameters.
        /// </summary>
        /// <param name="parameters">
        ///   The parameters to copy from.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///   When any parameter is <bvalue>null</bvalue>.
        /// </exception>
        public void CopyFrom(RENVAFEN parameters)
        {
            if (parameters == null)
                throw new ArgumentNullException("parameters");

            CompanyID = parameters.Company.ID;
            ConnectorID = parameters.Connector.ID.ToString();
            ConnectorParameters.Clear();
            foreach (IParameter parameter in parameters.ConnectorParameters.Values)
            {
                ConnectorParameters.Add(parameter.Name, new StoredParameter(parameter));
            } // foreach
            DestinationFileName = parameters.DestinationFilename;
            DestinationPassword = parameters.DestinationPassword;
            ClientName = parameters.ClientName;
            ClientNumber = parameters.ClientNumber;
            Entities = parameters.Company.Connection.Connector.SupportedEntities;
            Language = parameters.Language;
            MaxRecords = parameters.MaxRecords;
            TimeStamp = DateTime.UtcNow;
            Version = Assembly.GetExecutingAssembly().GetName().Version.ToString(4);
        } // public void CopyFrom(RENVAFEN parameters)


        /// <summary>
        ///   Copies into the specified parameters.
        /// </summary>
        /// <param name="parameters">
        ///   The parameters to copy to.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///   When any parameter is <bvalue>null</bvalue>.
        /// </exception>
        public void CopyTo(RENVAFEN parameters)
        {
            if (parameters == null)
                throw new ArgumentNullException("parameters");

            IParameter parameter;
            foreach (StoredParameter storedParameter in ConnectorParameters.Values)
            {
                if (parameters.ConnectorParameters.TryGetValue(storedParameter.Name, out parameter))
                {
                    storedParameter.CopyTo(parameter);
                } // if
            } // foreach
            if (string.IsNullOrEmpty(DestinationFileName))
            {
                DestinationFileName = Environment.SystemDirectory.Substring(0, 3);
            } // if
            parameters.DestinationFilename = DestinationFileName;
            parameters.DestinationPassword = DestinationPassword;
            parameters.ClientNumber = ClientNumber;
            parameters.ClientName = ClientName;
            parameters.Entities = parameters._connector.SupportedEntities;
            parameters.Language = Language;
            parameters.MaxRecords = MaxRecords;
        } // public void CopyTo(RENVAFEN Parameters)


        /// <summary>
        ///   Copies into the specified dynamic parameters that are to be set via
        ///   command line options.
        /// </summary>
        /// <param name="parameters">
        ///   The parameters to copy to.
        /// </param>
        public void CopyToDynamicParameters(RENVAFEN parameters)
        {
            if (parameters != null)
            {
                IParameter parameter;
                foreach (StoredParameter storedParameter in ConnectorParameters.Values)
                {
                    if (storedParameter.Type == ParameterType.LookupEditable &&
                        parameters.ConnectorParameters.TryGetValue(storedParameter.Name, out parameter))
                    {
                        storedParameter.CopyTo(parameter);
                    } // if
                } // foreach
            } // if
        } // public void CopyToDynamicParameters(RENVAFEN parameters)


        /// <summary>
        /// Loads into a new instance of the <see cref="StoredParameters" /> class.
        /// </summary>
        /// <param name="navigator">
        ///   The navigator to use.
        /// </param>
        /// <returns>
        ///   A new instance of <see cref="StoredParameters"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///   When any parameter is <bvalue>null</bvalue>.
        /// </exception>
        public static StoredParameters Load(XPathNavigator navigator)
        {
            if (navigator == null)
                throw new ArgumentNullException("navigator");
            if (!navigator.Name.Equals("Connector"))
                throw new ArgumentException("Navigator not at correct element.");

            string connectorID = navigator.GetAttribute("ID", string.Empty);
            XPathNavigator companyIDNavigator = navigator.SelectSingleNode("CompanyID");
            XPathNavigator destinationFileNameNavigator = navigator.SelectSingleNode("DestinationFilename");
            XPathNavigator entitiesNavigator = navigator.SelectSingleNode("Entities");
            XPathNavigator languageNavigator = navigator.SelectSingleNode("Language");
            XPathNavigator maxRecordsNavigator = navigator.SelectSingleNode("MaxRecords");
            XPathNavigator timeStampNavigator = navigator.SelectSingleNode("TimeStamp");
            XPathNavigator versionNavigator = navigator.SelectSingleNode("Version");
            XPathNavigator clientNameNavigator = navigator.SelectSingleNode("ClientName");
            XPathNavigator clientNumberNavigator = navigator.SelectSingleNode("ClientNumber");

            StoredParameters parameters = new StoredParameters
                {
                    CompanyID = companyIDNavigator == null ? string.Empty: companyIDNavigator.Value,
                    ConnectorID = connectorID,
                    DestinationFileName = destinationFileNameNavigator == null ? string.Empty : destinationFileNameNavigator.Value,
                    ClientName = clientNameNavigator == null ? string.Empty : clientNameNavigator.Value,
                    ClientNumber = clientNumberNavigator == null ? string.Empty : clientNumberNavigator.Value,
                    Entities = entitiesNavigator == null
                                   ? EntitySelectionFlags.None
                                   : (EntitySelectionFlags)Enum.Parse(typeof(EntitySelectionFlags), entitiesNavigator.Value),
                    Language = languageNavigator == null ? "English" : languageNavigator.Value,
                    MaxRecords = maxRecordsNavigator == null ? 0 : long.Parse(maxRecordsNavigator.Value),
                    TimeStamp = timeStampNavigator == null ? DateTime.MinValue : DateTime.Parse(timeStampNavigator.Value),
                    Version = versionNavigator == null ? string.Empty : versionNavigator.Value,
                };

            StoredParameter storedParameter;
            foreach (XPathNavigator parameterNavigator in navigator.Select("Parameters/*"))
            {
                storedParameter = StoredParameter.Load(parameterNavigator);
                parameters.ConnectorParameters.Add(storedParameter.Name, storedParameter);
            } // foreach

            return parameters;
        } // public static StoredParameters Load(XPathNavigator navigator)


        /// <summary>
        ///   Empty stored parameters.
        /// </summary>
        public static readonly StoredParameters Empty = new StoredParameters();

        #endregion
    } // public class StoredParameters
} // namespace RENVAFEN
