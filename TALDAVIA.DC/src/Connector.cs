/*
 * Describes a connector plug-in (identity, author, version, supported entities, parameters) and
 * finds plug-in assemblies in a folder. Derived connectors override Connect, Select, Validate and
 * IsParameterGroupActive; the base returns the shared empty objects or accepts everything.
 * EnumerateConnectors creates an instance of each connector type it finds, while
 * EnumerateDataWriters only returns types. Both are iterators, so the folder is scanned, and a
 * null path rejected, only when the result is first enumerated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Implementation of the IConnector interface.
    /// </summary>
    public class Connector : IConnector
    {
        #region Static Members

        /// <summary>
        /// Shared placeholder connector; Connection.Empty is bound to it, and IsEmpty compares
        /// against this exact instance.
        /// </summary>
        public static readonly IConnector Empty = new Connector();

        protected static int MinYear;
        protected static int MaxYear;
        /// <summary>
        /// Runs once per process on first use of the type: with clock year Y, MinYear becomes Y -
        /// 20 and MaxYear becomes Y + 5, and neither is refreshed later.
        /// </summary>
        static Connector()
        {
            MinYear = DateTime.Now.AddYears(-20).Year;
            MaxYear = DateTime.Now.AddYears(5).Year;
        }

        #endregion Static Members

        protected Guid _id = Guid.Empty;
        protected string _author = "DORVENIA Accountancy";
        protected string _database = string.Empty;
        protected string _description = string.Empty;
        protected string _package = string.Empty;
        protected string _helpName = string.Empty;
        protected DateTime _released = new DateTime(2011, 6, 1);
        protected DateTime _expiresOn = DateTime.MaxValue;
        protected IEnumerable<IParameter> _parameters;
        protected string _version = "0.0.0.0";
        protected EntitySelectionFlags _supportedEntities;

        #region Constructors

        protected Connector()
        {
        }

        #endregion Constructors

        #region Public

        public bool IsEmpty
        {
            get { return object.ReferenceEquals(this, Empty); }
        }

        public Guid ID
        {
            get { return _id; }
        }

        public string Author
        {
            get { return _author; }
        }

        public string Database
        {
            get { return _database; }
        }

        public string Description
        {
            get { return _description; }
        }

        public string Package
        {
            get { return _package; }
        }

        public string HelpName
        {
            get { return _helpName; }
            set { _helpName = value; }
        }

        public DateTime Released
        {
            get { return _released; }
        }

        public DateTime ExpiresOn
        {
            get { return _expiresOn; }
        }

        /// <summary>
        /// Iterator over _parameters: yields nothing when the field is null, rereads the field on
        /// each enumeration and hides the underlying collection from callers.
        /// </summary>
        public IEnumerable<IParameter> Parameters
        {
            get
            {
                if (_parameters != null)
                {
                    foreach (IParameter p in _parameters)
                    {
                        yield return p;
                    }
                }
            }
        }

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public EntitySelectionFlags SupportedEntities
        {
            get { return _supportedEntities; }
            set { _supportedEntities = value; }
        }

        public virtual bool PreRequirementsAreMet
        {
            get { return true; }
        }
        #endregion Public

        #region Public methods

        /// <summary>
        /// Base Connect and Select return the shared empty connection or selection, and Validate
        /// accepts every value.
        /// </summary>
        public virtual IConnection Connect(IEnumerable<IParameter> parameters)
        {
            return Connection.Empty;
        }

        public virtual ISelection Select(IEnumerable<IParameter> parameters)
        {
            return Selection.Empty;
        }

        public virtual bool Validate(IEnumerable<IParameter> parameters, string name, object value, ref string error)
        {
            return true;
        }

        public bool CheckPackageVersion()
        {
            bool result = true;

            if (result)
            {
                if ((this.Version + ".").StartsWith(Assembly.GetExecutingAssembly().GetName().Version.ToString(2) + "."))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The same major.minor string that CheckPackageVersion compares against.
        /// </summary>
        public string GetBaseVersionDC()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString(2);
        }

        public string GetMinimumRequiredVersionFDS()
        {
            return "6.1";
        }

        public virtual bool IsParameterGroupActive(string parameterGroup, IConnection connection, ICompany company, ISelection selection)
        {
            return true;
        }

        /// <summary>
        /// Scans only the top folder for the fixed file pattern and skips files that are not .NET
        /// assemblies or whose types fail to load. Every type implementing IConnector with a public
        /// parameterless constructor is instantiated, but only subclasses of Connector are yielded,
        /// so the constructors of other implementers still run. A throwing constructor escapes as
        /// TargetInvocationException and ends the scan.
        /// </summary>
        public static IEnumerable<IConnector> EnumerateConnectors(string path)
        {
            if (path == null) throw new ArgumentNullException("path");

            string[] files = Directory.GetFiles(path, "GALRENIA.*.dll", SearchOption.TopDirectoryOnly);

            foreach (string file in files)
            {
                Assembly assembly;
                Type[] types;

                try
                {
                    assembly = Assembly.LoadFrom(Path.GetFullPath(file));
                    types = assembly.GetTypes();
                }
                catch (BadImageFormatException)
                {
                    // Not a .NET Assembly.
                    continue;
                }
                catch (ReflectionTypeLoadException)
                {
                    continue;
                }

                foreach (Type type in types)
                {
                    // Matches the interface by its full name string, not by type identity.
                    if (type.GetInterface("TALDAVIA.DC.IConnector") == null) continue;
                    // An empty type array finds only a public parameterless constructor, so types
                    // offering only protected ones, like this base class, are skipped.
                    if (type.GetConstructor(new Type[] { }) == null) continue;

                    IConnector connector = (IConnector)type.GetConstructor(new Type[] { }).Invoke(new object[] { });
                    if (type.IsSubclassOf(typeof(Connector)))
                    {
                        yield return connector;
                    }
                }
            }
        }

        /// <summary>
        /// Searches subfolders too, unlike EnumerateConnectors, and yields DataWriter subclasses
        /// without creating them; IsSubclassOf excludes DataWriter itself.
        /// </summary>
        public static IEnumerable<Type> EnumerateDataWriters(string path)
        {
            if (path == null) throw new ArgumentNullException("path");

            string[] files = Directory.GetFiles(path, "GALRENIA.*.dll", SearchOption.AllDirectories);

            foreach (string file in files)
            {
                Assembly assembly;
                Type[] types;

                try
                {
                    assembly = Assembly.LoadFrom(Path.GetFullPath(file));
                    types = assembly.GetTypes();
                }
                catch (BadImageFormatException)
                {
                    // Not a .NET Assembly.
                    continue;
                }
                catch (ReflectionTypeLoadException)
                {
                    continue;
                }

                foreach (Type type in types)
                {
                    if (!type.IsSubclassOf(typeof(DataWriter))) continue;

                    yield return type;
                }
            }
        }

        #endregion Public methods

        #region IDisposable

        /// <summary>
        /// Same dispose pattern as Company and Connection; the base holds nothing to release.
        /// </summary>
        ~Connector()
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
