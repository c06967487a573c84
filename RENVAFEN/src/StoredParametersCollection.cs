using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;

namespace RENVAFEN
{
    /// <summary>
    ///   The parameters stored.
    /// </summary>
    public class StoredParametersCollection : Dictionary<Guid, StoredParameters>
    {
        #region Properties

        /// <summary>
        ///   Current connector parameters.
        /// </summary>
        public Guid Current { get; set; }


        /// <summary>
        ///   Stored schema version.
        /// </summary>
        public string Version { get; private set; }


        /// <summary>
        ///   Current language.
        /// </summary>
        public string CurrentLanguage { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        ///   Initializes a new instance of the <see cref="StoredParametersCollection" /> class.
        /// </summary>
        public StoredParametersCollection()
        {
            Current = Guid.Empty;
            Add(Guid.Empty, new StoredParameters());
        } // public StoredParametersCollection()


        /// <summary>
        /// Copies into the specified parameter.
        /// </summary>
        /// <param name="connectorID">
        ///   Connector id parameters to use
        /// </param>
        /// <param name="parameter">
        ///   The parameter to copy
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///   When any parameter is <bvalue>null</bvalue>.
        /// </exception>
        public void CopyTo(Guid connectorID, TALDAVIA.DC.IParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            if (!ContainsKey(connectorID))
                return;

            StoredParameter storedParameter;
            if (!this[connectorID].ConnectorParameters.TryGetValue(parameter.Name, out storedParameter))
            {
                return;
            } // if

            storedParameter.CopyTo(parameter);
        } // public void CopyTo(Guid connectorID, TALDAVIA.DC.IParameter parameter)


        /// <summary>
        ///   Saves the contents of the current instance to the specified stream.
        /// </summary>
        /// <param name="stream">
        ///   The stream to use.
        /// </param>
        public void Save(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            XmlWriterSettings settings = new XmlWriterSettings
                {
                    Indent = true,
                };
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                Save(writer);
            } // using
        } // public void Save(Stream stream)


        /// <summary>
        ///   Saves the contents of the current instance to the specified file.
        /// </summary>
        /// <param name="fileName">
        ///   The file to use.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///   When any parameter is <bvalue>null</bvalue>.
        /// </exception>
        public void Save(string fileName)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName");

            XmlWriterSettings settings = new XmlWriterSettings
                {
                    Indent = true,
                    CloseOutput = true,
                };
            using (XmlWriter writer = XmlWriter.Create(new FileStream(fileName, FileMode.Create, FileAccess.Write), settings))
            {
                Save(writer);
            } // using
        } // public void Save(string fileName)


        /// <summary>
        ///   Saves the contents of the current instance to the specified writer.
        /// </summary>
        /// <param name="writer">
        ///   The writer to use.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///   When any parameter is <bvalue>null</bvalue>.
        /// </exception>
        public void Save(XmlWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");

            writer.WriteStartElement("RENVAFEN");
            writer.WriteAttributeString("Version", Assembly.GetExecutingAssembly().GetName().Version.ToString(4));
            writer.WriteAttributeString("CurrentLanguage", CurrentLanguage);

            foreach (KeyValuePair<Guid, StoredParameters> pair in this)
            {
                if (pair.Key == Guid.Empty)
                    continue;
                pair.Value.Save(writer);
            } // foreach
            writer.WriteElementString("Current", Current.ToString());
            writer.WriteEndElement();
        } // public void Save(XmlWriter writer)


        /// <summary>
        ///   Updates the current instance from the specified parameters.
        /// </summary>
        /// <param name="parameters">
        ///   The parameters to use.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///   When any parameter is <bvalue>null</bvalue>.
        /// </exception>
        public void Update(RENVAFEN parameters)
        {
            if (parameters == null)
                throw new ArgumentNullException("parameters");

            this[Current = parameters.Connector.ID] = new StoredParameters(parameters);
        } // public void Update(RENVAFEN parameters)


        /// <summary>
        ///   Loads from the specified stream.
        /// </summary>
        /// <param name="stream">
        ///   The stream to use.
        /// </param>
        /// <returns>
        ///   A reference to a new instance of <see cref="StoredParametersCollection"/>.
        /// </returns>
        public static StoredParametersCollection Load(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            using (XmlReader reader = XmlReader.Create(stream, CreateReaderSettings()))
            {
                return Load(new XPathDocument(reader));
            } // using
        } // public static StoredParametersCollection Load(Stream stream)


        /// <summary>
        ///   Loads from the specified file.
        /// </summary>
        /// <param name="fileName">
        ///   The file to load.
        /// </param>
        /// <returns>
        ///   A reference to a new instance of <see cref="StoredParametersCollection"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///   When any parameter is <bvalue>null</bvalue>.
        /// </exception>
        public static StoredParametersCollection Load(string fileName)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName");

            using (XmlReader reader = XmlReader.Create(fileName, CreateReaderSettings()))
            {
                return Load(new XPathDocument(reader));
            } // using
        } // public static StoredParametersCollection Load(string fileName)


        /// <summary>
        ///   Creates reader settings that do not resolve external entities.
        /// </summary>
        private static XmlReaderSettings CreateReaderSettings()
        {
            return new XmlReaderSettings
                {
                    DtdProcessing = DtdProcessing.Ignore,
                    XmlResolver = null,
                };
        } // private static XmlReaderSettings CreateReaderSettings()


        /// <summary>
        ///   Loads from the specified document.
        /// </summary>
        /// <param name="document">
        ///   The document to load.
        /// </param>
        /// <returns>
        ///   A reference to a new instance of <see cref="StoredParametersCollection"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///   When any parameter is <bvalue>null</bvalue>.
        /// </exception>
        public static StoredParametersCollection Load(XPathDocument document)
        {
            if (document == null)
                throw new ArgumentNullException("document");

            return Load(document.CreateNavigator().SelectSingleNode("/RENVAFEN"));
        } // public static StoredParametersCollection Load(XPathDocument document)


        /// <summary>
        ///   Loads from the specified navigator.
        /// </summary>
        /// <param name="navigator">
        ///   The navigator to use.
        /// </param>
        /// <returns>
        ///   A reference to a new instance of <see cref="StoredParametersCollection"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///   When any parameter is <bvalue>null</bvalue>.
        /// </exception>
        public static StoredParametersCollection Load(XPathNavigator navigator)
        {
            if (navigator == null)
                throw new ArgumentNullException("navigator");
            if (!navigator.Name.Equals("RENVAFEN"))
                throw new ArgumentException("Navigator not at correct start element.");

            StoredParametersCollection collection = new StoredParametersCollection
                {
                    Version = navigator.GetAttribute("Version", string.Empty),
                    CurrentLanguage = navigator.GetAttribute("CurrentLanguage", string.Empty)
                };

            StoredParameters parameters;
            Guid connectorID;
            foreach (XPathNavigator connectorNavigator in navigator.Select("Connector"))
            {
                parameters = StoredParameters.Load(connectorNavigator);
                connectorID = new Guid(parameters.ConnectorID);
                collection.Add(connectorID, parameters);
            } // foreach

            XPathNavigator currentNavigator = navigator.SelectSingleNode("Current");
            if (currentNavigator != null)
            {
                collection.Current = new Guid(currentNavigator.Value);
            } // if

            return collection;
        } // public static StoredParametersCollection Load(XPathNavigator navigator)

        #endregion
    } // public class StoredParametersCollection
} // namespace RENVAFEN
