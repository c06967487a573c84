using System;
using System.Runtime.Serialization;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents the connector exception
    /// </summary>
    public class ConnectorException : Exception
    {
        private string _exceptionSource;

        #region -- Public Properties --

        /// <summary>
        /// Gets or sets the name of the exception source
        /// </summary>
        public string ExceptionSource
        {
            get { return _exceptionSource; }
            protected set { _exceptionSource = value; }
        }

        /// <summary>
        /// Gets or sets the identifier of the user connected to this exception
        /// i.e. CreditorID, JournalEntry, TaxCode, User, etc.
        /// </summary>
        public string ExceptionID { get; protected set; }

        /// <summary>
        /// Gets or sets the information related to this exception
        /// </summary>
        public string ExceptionInfo { get; protected set; }

        #endregion

        #region -- Constructors --

        /// <summary>
        /// Creates a <see cref="ConnectorException"/>
        /// </summary>
        public ConnectorException() : base() { }

        /// <summary>
        /// Creates a <see cref="ConnectorException"/>
        /// </summary>
        /// <param name="message">Exception message</param>
        public ConnectorException(string message) : base(message) { }

        /// <summary>
        /// Creates a <see cref="ConnectorException"/>
        /// </summary>
        /// <param name="info">
        /// The <see cref="SerializationInfo"/> that holds the serialized object data about the excepion); 
        /// thrown.
        /// </param>
        /// <param name="context">
        /// The <see cref="StreamingContext"/> that contains contextual information about the source
        /// or destination.
        /// </param>
        public ConnectorException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Creates a <see cref="ConnectorException"/>
        /// </summary>
        /// <param name="innerException">Exception associated with Exceptio type</param>
        public ConnectorException(string message, Exception innerException, string id = null, string info = null) : base(message, innerException)
        {
            // Get the class name of the inner exception
            if (innerException != null)
            {
                string[] typeNameParts = innerException.GetType().ToString().Split('.');
                _exceptionSource = typeNameParts[typeNameParts.Length - 1];
                _exceptionSource = _exceptionSource.Equals("Exception") ? _exceptionSource : _exceptionSource.Replace("Exception", string.Empty);
            }

            ExceptionID = id;
            ExceptionInfo = info;
        }
        #endregion
    }
}
