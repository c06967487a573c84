/*
 * Keeps a connector's connection settings both as a case-insensitive dictionary of named
 * parameters and as typed properties such as HostName, HostPort and UserName. SetParameter is the
 * single entry point: it always stores the parameter. For connection-scoped parameters it also
 * copies the value into the matching property and hooks the parameter's OnUpdate back to itself.
 * Derived classes override Open, ConnectionString and Version; the base returns Company.Empty and
 * empty strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Implementation of the IConnection interface.
    /// </summary>
    public class Connection : IConnection
    {
        #region Static Members

        /// <summary>
        /// Shared placeholder bound to Connector.Empty; IsEmpty compares against this exact
        /// instance.
        /// </summary>
        public static readonly Connection Empty = new Connection(TALDAVIA.DC.Connector.Empty);

        #endregion Static Members

        /// <summary>
        /// Keyed by name ignoring case, so "Host" and "host" replace each other; Parameters exposes
        /// the stored values.
        /// </summary>
        protected readonly Dictionary<string, IParameter> _parameters = new Dictionary<string, IParameter>(StringComparer.OrdinalIgnoreCase);

        protected IConnector _connector = TALDAVIA.DC.Connector.Empty;
        protected string _hostName = string.Empty;
        protected int _hostPort = 0;
        protected string _prefix = string.Empty;
        protected string _database = string.Empty;
        protected string _fileName = string.Empty;
        protected bool _integratedSecurity = false;
        protected string _userName = string.Empty;
        protected string _password = string.Empty;
        protected bool _importCancelled = false;

        #region Constructors

        /// <summary>
        /// Rejects null so Connector is never null; the constructor is protected, so instances come
        /// from derived classes or Empty.
        /// </summary>
        protected Connection(IConnector connector)
        {
            if (connector == null) throw new ArgumentNullException("connector");
            _connector = connector;
        }

        #endregion Constructors

        #region Public

        public bool IsEmpty
        {
            get { return object.ReferenceEquals(this, Empty); }
        }

        public IConnector Connector
        {
            get { return _connector; }
        }

        public string HostName
        {
            get { return _hostName; }
            set { _hostName = value; }
        }

        public int HostPort
        {
            get { return _hostPort; }
            set { _hostPort = value; }
        }

        public string Database
        {
            get { return _database; }
            set { _database = value; }
        }

        public string Prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public bool IntegratedSecurity
        {
            get { return _integratedSecurity; }
            set { _integratedSecurity = value; }
        }

        public virtual string ConnectionString
        {
            get { return string.Empty; }
        }

        public IEnumerable<IParameter> Parameters
        {
            get { return _parameters.Values; }
        }

        public virtual string Version
        {
            get { return string.Empty; }
        }

        public bool ImportCancelled
        {
            get { return _importCancelled; }
            set { _importCancelled = value; }
        }

        #endregion Public

        #region Public methods

        /// <summary>
        /// Case-insensitive lookup that returns Parameter.Empty rather than null for an unknown
        /// name; it throws only for a null name.
        /// </summary>
        public IParameter GetParameter(string name)
        {
            if (name == null) throw new ArgumentNullException("name");

            IParameter parameter;
            if (!_parameters.TryGetValue(name, out parameter)) return Parameter.Empty;
            return parameter;
        }

        public virtual ICompany Open(string id)
        {
            return Company.Empty;
        }



        /// <summary>
        /// Stores or replaces the parameter first, so it stays recorded even if a conversion below
        /// throws.
        /// </summary>
        public virtual void SetParameter(IParameter parameter)
        {
            if (parameter == null) throw new ArgumentNullException("parameter");
            _parameters[parameter.Name] = parameter;

            // Only connection-scoped parameters reach the typed properties and get the update
            // hook; other scopes are only stored.
            if (parameter.Scope == ParameterScope.Connection)
            {
                // Unlike the dictionary, this switch compares case-sensitively. Only lower-case
                // names such as "hostname" set a property; "HostName" is stored but leaves
                // HostName unchanged, and unlisted names are stored only.
                switch (parameter.Name)
                {
                    case "host":
                    case "hostname":
                    case "server":
                    case "servername":
                        HostName = parameter.ValueString; break;
                    case "port":
                    case "hostport":
                        // Int32.Parse throws FormatException for non-numeric text and
                        // OverflowException beyond the int range.
                        HostPort = Int32.Parse(parameter.ValueString); break;
                    case "database":
                        Database = parameter.ValueString; break;
                    case "filename":
                        FileName = parameter.ValueString; break;
                    case "integratedsecurity":
                        // Unboxes Value directly, so it must already hold a bool; a string value
                        // throws InvalidCastException.
                        IntegratedSecurity = (bool)parameter.Value; break;
                    case "user":
                    case "username":
                        UserName = parameter.ValueString; break;
                    case "password":
                        Password = parameter.ValueString; break;
                    case "prefix":
                    case "tableprefix":
                        Prefix = parameter.ValueString; break;
                }

                // Lets a later OnUpdate call re-apply the parameter through SetParameter; an
                // existing handler is kept, which also stops the hook being set twice.
                if (parameter.OnUpdate == null)
                {
                    parameter.OnUpdate = new ParameterUpdate(SetParameter);
                }
            }
        }

        /// <summary>
        /// Applies parameters in order; parameters before a failing one stay applied.
        /// </summary>
        public void SetParameters(IEnumerable<IParameter> parameters)
        {
            if (parameters == null)
                throw new ArgumentNullException("parameters");

            try
            {
                foreach (var p in parameters)
                {
                    SetParameter(p);
                }
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception carrying only the message, so callers cannot catch
                // the original type, such as FormatException, and the inner stack is not kept.
                throw new Exception(ex.Message);
            }
        }

        #endregion Public methods

        #region IDisposable

        ~Connection()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion IDisposable
    }
}
