/*
 * Drives one export run from start to finish. Main builds the instance, Initialize reads the
 * command-line switches, loads the connector configuration and the saved parameters, enumerates
 * the connectors and creates the fixed wizard pages, and Run loads the translations and shows the
 * first page. Assigning Connector clones that connector's parameters, restores any stored values
 * and rebuilds the parameter pages in the shared static FormWizardBase._formList ahead of the
 * destination page. The pages then call Connect, Select and Validate, while Import runs on a
 * BackgroundWorker and writes through a CSV or FDB DataWriter. Log fills two DataTables,
 * ProgressComplete writes them to a .log file beside the output, and a completed import causes Run
 * to save the parameters to application data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using TALDAVIA;
using TALDAVIA.DC;
using TALDAVIA.DC.CSV;
using TALDAVIA.DC.FDB;
using DC.GUI;
using RENVAFEN.GUI;
using Image = System.Drawing.Image;

namespace RENVAFEN
{
	/// <summary>
	/// The class RENVAFEN is the main class of the application.
	/// </summary>
	public class RENVAFEN : IDisposable
	{
		private const string _systemComponentNotAvailable = "The system component:\n\n{0}\n\nis not available. Please contact your system administrator for further assistance.";
		private const string _systemComponentNotFunctional = "The system component:\n\n{0}\n\nis available but not functioning as expected. The extraction outputfiles will be stored in compressed CSV file format.\n\nDo you want to continue?";
		private const string _systemInvalidDriverType = "Invalid or incomplete driver type specified.";
		private const string _systemInvalidDriverName = "Invalid or incomplete driver name specified.";
		private const string _systemConfigurationError = "System configuration error";

		public const int MinYear = 1990, MaxYear = 2025;

		private FormDataSource _formDataSource;
		public FormEntity _formEntity;
		internal List<FormDataSourceParameters> _formDataSourceParameters;
		internal FormDestination _formDestination;
		private FormImport _formImport;
		/// <summary>
		/// Starts as the Empty sentinel rather than null so the Connector setter can compare IDs on
		/// its first assignment without a null check.
		/// </summary>
		public IConnector _connector = TALDAVIA.DC.Connector.Empty;
		private readonly BindingList<IConnector> _connectors = new BindingList<IConnector>();
		/// <summary>
		/// Connection and selection also start as Empty sentinels; the getters and
		/// ProposeDestinationFileName test IsEmpty instead of null.
		/// </summary>
		private IConnection _connection = TALDAVIA.DC.Connection.Empty;
		private ISelection _selection = TALDAVIA.DC.Selection.Empty;
		private EntitySelectionFlags _entities;
		/// <summary>
		/// Keyed by parameter name, ignoring case, and filled with the clones made in the Connector
		/// setter. The parameter pages add these same entries, so edits on the pages are what
		/// Connect, Select and Validate pass to the connector through ConnectorParameters.Values.
		/// </summary>
		private readonly Dictionary<string, IParameter> _connectorParameters = new Dictionary<string, IParameter>(StringComparer.OrdinalIgnoreCase);
		private string _driverName = string.Empty;
		private ConnectorConfiguration _connectorConfiguration = ConnectorConfiguration.Empty;
		/// <summary>
		/// Replaced by the file contents in Initialize when that file loads, and updated and saved
		/// in Run after a completed import.
		/// </summary>
		private StoredParametersCollection _storedParametersCollection = new StoredParametersCollection();
		/// <summary>
		/// Set only when importer.Import returns without throwing; Run saves the stored parameters
		/// only when this is true.
		/// </summary>
		private Boolean _importCompleted;
		private string _language = "EN";
		/// <summary>
		/// Language code passed to the translator; TranslateScreens sets it to NL for "Nederlands"
		/// and to EN for every other value.
		/// </summary>
		private string _langShort = "EN";

		/// <summary>
		/// Lives under the user's roaming application data folder; Run creates the folder if it is
		/// missing before saving.
		/// </summary>
		private string _storedParametersCollectionFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"DORVENIA Datacollector\connectorsettings.xml");

		/// <summary>
		/// Set by CreateDataSourceParameterForms: true when a parameter of the connector is named
		/// "advancedoptions" in any letter case.
		/// </summary>
		internal Boolean advancedOptionsExist;
		internal FormDataSourceParameters _formAdvancedOptions;
		/// <summary>
		/// Position in _formDataSourceParameters after which InsertDataSourceParameterForms places
		/// the company page; -1 means no position has been found.
		/// </summary>
		private int indexEntityForm = -1;
		internal FormDataSourceParameters _formDimensions;
		/// <summary>
		/// Makes the dimension-index check in Select run at most once per instance, and only after
		/// that check completes without an exception.
		/// </summary>
		private Boolean checkDimensionsIndex = true;
		internal string advancedOptionsGroupName = "advanced options";
		internal string advancedOptionsControlName = "advancedoptions";
		internal int indexAdvancedOptionsForm = -1;
		/// <summary>
		/// Defaults to true, but the Connector setter sets it to false on every assignment.
		/// </summary>
		private Boolean _auditfileSwitch = true;
		  
	 
		/// <summary>
		/// Gets or sets the audit file switch.
		/// </summary>
		/// <value>The audit file switch.</value>
		public Boolean AuditFileSwitch
		{
			get { return _auditfileSwitch; }
			set { _auditfileSwitch = value; }
		}

		/// <summary>
		/// Gets or sets the translations.
		/// </summary>
		/// <value>The language translations.</value>
		public static Hashtable htTranslate { get; set; }

		/// <summary>
		/// Gets or sets the active company in the current selection.
		/// </summary>
		public ICompany Company
		{
			// With no selection this returns the Empty company instead of reading through the
			// empty selection.
			get { return _selection.IsEmpty ? TALDAVIA.DC.Company.Empty : _selection.Company; }
			set { _selection.Company = value; }
		}

		/// <summary>
		/// Gets or sets the active database connection.
		/// </summary>
		/// <remarks>
		/// When a connection to a database is set to be the current active connection the current selection and any other
		/// selections are set to be invalid.
		/// </remarks>
		public IConnection Connection
		{
			get { return _connection; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				// Only an empty connection clears the selection; assigning a non-empty connection
				// keeps the current selection.
				if (value.IsEmpty)
				{
					_selection = TALDAVIA.DC.Selection.Empty;
				}
				_connection = value;
			}
		}

		/// <summary>
		/// Gets or sets the active database connector.
		/// </summary>
		/// <remarks>
		/// When a connection to a database is set to be the current active connection the current selection and any other
		/// selections are set to be invalid.
		/// </remarks>
		public IConnector Connector
		{
			get { return _connector; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				
				// Runs on every assignment, including re-assigning the connector that is already
				// active.
				AuditFileSwitch = false;  //reset the audit switch.

				// When the ID matches the current connector nothing else happens, so the
				// parameters, connection, selection and pages all stay as they were.
				if (value.ID != _connector.ID)
				{
                    AuditFileSwitch = false;

					// The dictionary is rebuilt from the new connector. The indexer assignment
					// means a duplicate parameter name keeps the later clone instead of throwing,
					// as Add would.
					_connectorParameters.Clear();
					foreach (IParameter parameter in value.Parameters)
					{
						_connectorParameters[parameter.Name] = parameter.Clone();
					}
					_connector = value;
					// The connection and selection belonged to the previous connector, so both go
					// back to Empty and the user must connect and select again.
					_connection = TALDAVIA.DC.Connection.Empty;
					_selection = TALDAVIA.DC.Selection.Empty;

					// Forced to true, so the check below always passes.
					_connectorConfiguration.StoredParametersEnabled = true;
					if (_connectorConfiguration.StoredParametersEnabled)
					{
						// Stored values exist only for connectors saved after an earlier completed
						// import; the collection is marked current and handed this instance so
						// those values can be applied.
						if (_storedParametersCollection.ContainsKey(_connector.ID))
						{
							_storedParametersCollection.Current = _connector.ID;
							_storedParametersCollection[_connector.ID].CopyTo(this);
						}
					}

                    
					// Starts with every entity the connector supports. It must be set before the
					// pages are built, because the second pass in CreateDataSourceParameterForms
					// filters parameters by Entities.
					Entities = Connector.SupportedEntities;

                    
					// The order matters: the new pages are built first, then every old parameter
					// and company page is removed from the shared list, and then the new ones are
					// inserted before the destination page.
					CreateDataSourceParameterForms();
					RemoveDataSourceParameterForms();
					InsertDataSourceParameterForms();
				}
			}
		}

		/// <summary>
		/// Gets the list of available connectors.
		/// </summary>
		public BindingList<IConnector> Connectors
		{
			get { return _connectors; }
		}

		/// <summary>
		/// Gets the ConnectorConfiguration instance representing the connector settings on the local machine.
		/// </summary>
		public ConnectorConfiguration ConnectorConfiguration
		{
			get { return _connectorConfiguration; }
		}

		/// <summary>
		/// Gets the dictionary containing the parameters specified for the active database connection.
		/// </summary>
		/// <remarks>
		/// The returned dictionary is case insensitive.
		/// </remarks>
		public IDictionary<string, IParameter> ConnectorParameters
		{
			get { return _connectorParameters; }
		}

		public string DestinationFilename { get; set; }

		public string DestinationPassword { get; set; }

		public string ClientNumber { get; set; }
        public string ClientName { get; set; }

		public string DriverName
		{
			get { return _driverName; }
			set { _driverName = value; }
		}

		public EntitySelectionFlags Entities
		{
			get { return _entities; }
			set
			{
				if (value != _entities)
				{
					_entities = value;
				}
			}
		}

		public BackgroundWorker ImportWorker { get; set; }

		public string Language
		{
			get { return _language; }
			set { _language = value; }
		}

		public long MaxRecords { get; set; }

		/// <summary>
		/// Gets or sets the active selection.
		/// </summary>
		/// <remarks>
		/// The active selection is initially empty and is set by calling the method RENVAFEN.Select.
		/// </remarks>
		public ISelection Selection
		{
			get { return _selection; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				_selection = value;
			}
		}

		public StoredParametersCollection StoredParametersCollection
		{
			get { return _storedParametersCollection; }
		}

		/// <summary>
		/// Gets or sets the UseFDB flag.
		/// </summary>
		/// <value>
		/// <c>true</c> when the user wants to output the data in standard output format and
		/// <c>false</c> when the user want to output the data in compressed standard output format
		/// </value>
		public Boolean UseFDB { get; set; }

		/// <summary>
		/// Gets or sets the UseCSV flag.
		/// </summary>
		/// <value>
		/// <c>true</c> when the user wants to output the data in compressed standard output format and
		/// <c>false</c> when the user want to output the data in standard output format
		/// </value>
		public Boolean UseCSV { get; set; }

		public int UseCount { get; set; }

		/// <summary>
		/// Gets the complete logfile in tabled format
		/// </summary>
		public DataTable LogTableView { get; private set; }
		public DataTable LogTable { get; private set; }
		/// <summary>
		/// Hands the current parameter values to the connector. A null or empty result returns
		/// false with no message, and an exception is shown in an error box and also returns false;
		/// the Connection property is assigned only on success.
		/// </summary>
		public Boolean Connect()
		{
			try
			{
				IConnection connection = Connector.Connect(ConnectorParameters.Values);
				if (connection == null || connection.IsEmpty)
				{
					return false;
				}
				Connection = connection;
			}
			catch (Exception exceptionInfo)
			{
                U4MessageBox.ShowError(exceptionInfo.Message, exceptionInfo, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
				return false;
			}
			return true;
		}

		/// <summary>
		/// The first pass collects the distinct group names, ignoring case, of the parameters that
		/// apply to the connector's supported entities, and skips Entity-typed parameters. The
		/// second pass builds one page per group and fills it with that group's entries from
		/// _connectorParameters. The page list must already exist, which CreateForms ensures.
		/// </summary>
		public void CreateDataSourceParameterForms()
		{
			var groupNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            
			indexEntityForm = -1;
			advancedOptionsExist = false;
			Int32 numberOfForms = 0;
            
			foreach (IParameter parameter in _connector.Parameters)
			{
			    if (parameter.Name.ToLowerInvariant() == advancedOptionsControlName)  //search for advanced options
			    {
			        advancedOptionsExist = true;  //Advanced options exist 
			    }
                // An Entity-typed parameter puts the company page after the last group counted so
                // far. For example, two groups seen before it give 2 - 1 = 1, so the company page
                // follows the second group's page.
                if (parameter.Type == ParameterType.Entity)
				{
					indexEntityForm = numberOfForms - 1;
					continue;
				}
				if (Parameter.SelectParameter(Connector.SupportedEntities, parameter) && !groupNames.ContainsKey(parameter.Group))
				{
					groupNames.Add(parameter.Group, string.Empty);
					numberOfForms++;
				}
			}

            
			// The page list is cleared before it is rebuilt, so the pages from the previous
			// connector are no longer reachable through this list.
			_formDataSourceParameters.Clear();
			numberOfForms = 0;
			int companyFormIndex = -1;
			int connectionFormIndex = -1;

			int companyParameterCount = 0;
			foreach (string groupName in groupNames.Keys)  //parameter groupnames
			{
				var formDataSourceParameter = new FormDataSourceParameters(this, groupName)
				                              	{
				                              		GroupDescription =  _connector.HelpName + ": " +  groupName
				                              	};
				formDataSourceParameter.Initialize();

				foreach (IParameter parameter in _connector.Parameters)
				{
					// When no Entity parameter set the position, the first Company-typed parameter
					// sets it while its group is processed. In the first group numberOfForms is 0,
					// so the position becomes 1.
					if (parameter.Type == ParameterType.Company && indexEntityForm == -1)
					{
						indexEntityForm = numberOfForms + 1;
					}
					// This pass filters by the selected Entities rather than the supported set;
					// right after a connector change the two are equal.
					if (Parameter.SelectParameter(Entities, parameter) && parameter.Group.Equals(groupName, StringComparison.OrdinalIgnoreCase))
					{
						formDataSourceParameter.Add(_connectorParameters[parameter.Name]);
						if (parameter.Type == ParameterType.Company)
						{
							companyParameterCount++;
						}
						if (parameter.Scope == ParameterScope.Company && companyFormIndex < 0)
						{
							companyFormIndex = numberOfForms;
						}
						if (parameter.Scope == ParameterScope.Connection && connectionFormIndex < 0)
						{
							connectionFormIndex = numberOfForms;
						}
					}
				}
				// A page that holds a Company-typed parameter triggers the selection when the user
				// presses Next and is tagged "<HelpName>;company". Any other page is tagged
				// "<HelpName>;<group>" with spaces turned into underscores, for example
				// "X;Dimensions".
				if (companyParameterCount >= 1)
				{
					formDataSourceParameter.SelectOnNext = true;
					formDataSourceParameter.Tag = _connector.HelpName + ";company";
					companyParameterCount = 0;
				}
				else
				{
					formDataSourceParameter.Tag = (_connector.HelpName + ";" + groupName).Replace(" ", "_");
				}
				_formDataSourceParameters.Add(formDataSourceParameter);
				numberOfForms++;
			}
			if (numberOfForms > 0 && companyParameterCount == 0)
			{
				_formDataSourceParameters[numberOfForms - 1].SelectOnNext = true;
			}

			// The page just before the first page that holds a connection-scoped parameter
			// connects when Next is pressed; when that parameter is on page 0 no page gets this
			// flag.
			if (connectionFormIndex > 0)
			{
				_formDataSourceParameters[connectionFormIndex - 1].ConnectOnNext = true;
			}
		}

		/// <summary>
		/// CSV takes precedence, so the /csv switch wins even though Initialize always sets UseFDB.
		/// When neither flag is set the result is null.
		/// </summary>
		public DataWriter CreateDataWriter()
		{
			if (UseCSV)
			{
				return new TALDAVIA.DC.CSV.Writer();
			}
			if (UseFDB)
			{
				return new TALDAVIA.DC.FDB.Writer();
			}
			return null;
		}

		/// <summary>
		/// Runs as the BackgroundWorker's DoWork handler. It creates the writer, passes it the
		/// destination and option parameters, and runs the importer over the current selection.
		/// Only ConnectorException is caught here; any other exception goes to the worker and
		/// reaches ProgressComplete as RunWorkerCompletedEventArgs.Error.
		/// </summary>
		public void Import(Object sender, DoWorkEventArgs eventArgs)
		{
			try
			{
				using (DataWriter dataWriter = CreateDataWriter())
				{
					dataWriter.FileCount = 1;
					dataWriter.LineCount = 0;      //changed to zero to prevent count to be printed in header

					dataWriter.Selection = Selection;
					// The destination path is split into file name and folder. MaxRecords is
					// passed as text, and DimName1 to DimName10 take the company's dimension names
					// in order. For example, a company with three dimension names fills DimName1
					// to DimName3 and leaves DimName4 to DimName10 as empty strings.
					var parameters = new List<IParameter>
					                 	{
					                 		new Parameter {Name = "filename", Value = Path.GetFileName(DestinationFilename)},
					                 		new Parameter {Name = "pathname", Value = Path.GetDirectoryName(DestinationFilename)},
					                 		new Parameter {Name = "password", Value = DestinationPassword},
					                 		new Parameter {Name = "linecountlimit", Value = MaxRecords.ToString()},
                                            new Parameter {Name = "clientname", Value = ClientName },
                                            new Parameter {Name = "clientnumber", Value = ClientNumber},
                                            new Parameter {Name = "usecount", Value = UseCount},
					                 		new Parameter {Name = "DimName1", Value = Selection.Company.DimensionNames.Count>0 ? Selection.Company.DimensionNames[0] : string.Empty},
					                 		new Parameter {Name = "DimName2", Value = Selection.Company.DimensionNames.Count>1 ? Selection.Company.DimensionNames[1] : string.Empty},
					                 		new Parameter {Name = "DimName3", Value = Selection.Company.DimensionNames.Count>2 ? Selection.Company.DimensionNames[2] : string.Empty},
					                 		new Parameter {Name = "DimName4", Value = Selection.Company.DimensionNames.Count>3 ? Selection.Company.DimensionNames[3] : string.Empty},
					                 		new Parameter {Name = "DimName5", Value = Selection.Company.DimensionNames.Count>4 ? Selection.Company.DimensionNames[4] : string.Empty},
					                 		new Parameter {Name = "DimName6", Value = Selection.Company.DimensionNames.Count>5 ? Selection.Company.DimensionNames[5] : string.Empty},
					                 		new Parameter {Name = "DimName7", Value = Selection.Company.DimensionNames.Count>6 ? Selection.Company.DimensionNames[6] : string.Empty},
					                 		new Parameter {Name = "DimName8", Value = Selection.Company.DimensionNames.Count>7 ? Selection.Company.DimensionNames[7] : string.Empty},
					                 		new Parameter {Name = "DimName9", Value = Selection.Company.DimensionNames.Count>8 ? Selection.Company.DimensionNames[8] : string.Empty},
					                 		new Parameter {Name = "DimName10", Value = Selection.Company.DimensionNames.Count>9 ? Selection.Company.DimensionNames[9] : string.Empty}
					                 	};
                   

					dataWriter.Create(parameters);
					using (var importer = new Importer(dataWriter))
					{
						// The entity choice is copied onto the writer's selection before the
						// import so the importer sees what the user ticked.
						dataWriter.Selection.Entities = Entities;
						// The finally block restores the previous cursor and closes the importer
						// on success, on an exception and on a cancel alike.
						Cursor currentCursor = Cursor.Current;
						try
						{
							Cursor.Current = Cursors.WaitCursor;
							importer.Import(dataWriter.Selection, ImportProgress);
							_importCompleted = true;
						}
						finally
						{
							Cursor.Current = currentCursor;
							importer.Close();
						}
					}
				}
			}
			catch (ConnectorException exceptionInfo)
			{                
				U4MessageBox.ShowError(exceptionInfo.Message, exceptionInfo, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// The progress callback passed to the importer. It forwards both percentages, the message
		/// and any exception to the worker, and returns false once cancellation has been requested
		/// so the importer can stop. ImportWorker must be assigned and must report progress, or
		/// ReportProgress throws InvalidOperationException.
		/// </summary>
		public Boolean ImportProgress(Int32 percentage, Int32 percentageSub, String message, Exception ex = null, Boolean showMessage = false)
		{
			ImportWorker.ReportProgress(percentage, new Progress(percentageSub, message, ex, showMessage));
			return ImportWorker.CancellationPending == false;
		}

		/// <summary>
		/// Inserts the pages in front of the destination page and puts the company page right after
		/// the page at indexEntityForm. For example, with the destination at 1, three pages and
		/// indexEntityForm 0, the list becomes source, P0, company, P1, P2, destination, import.
		/// </summary>
		public void InsertDataSourceParameterForms()
		{
			int destinationFormIndex = FormWizardBase._formList.IndexOf(_formDestination);

            
			bool setStep = false;
            
		    for (int i = 0; i <_formDataSourceParameters.Count; i++)
			{
				
				// Pages before the company position keep their own header. The page at the
				// position is headed "Select company", and every page after it is headed "Specify
				// parameters".
				if (setStep)
				{
                    
					_formDataSourceParameters[i].Header = "Specify parameters";
				}
                
				if (i == indexEntityForm)
				{
					_formDataSourceParameters[i].Header = "Select company";
				}
				FormWizardBase._formList.Insert(destinationFormIndex + i, _formDataSourceParameters[i]);
				if (i == indexEntityForm)
				{
					// Moving the base index by one keeps every later page after the company page
					// that was just inserted.
					destinationFormIndex++;
					FormWizardBase._formList.Insert(destinationFormIndex + i, _formEntity);
					setStep = true;
				}
            }
		    
            // Keeps the first parameter page in the list whose group name is exactly "Dimensions";
            // the comparison is case-sensitive.
            foreach (FormWizardBase fwb in FormWizardBase._formList)
            {
                var fdsp = fwb as FormDataSourceParameters;
                if (fdsp != null)
                {
                    if (fdsp.GetParameterGroupName() == "Dimensions")
                    {
                        _formDimensions = fdsp;
                        break;
                    }
                }
            }
		    // When advanced options exist, the last page built is taken as the advanced options
		    // page and its index is set to the page count.
		    if (advancedOptionsExist)
		    {
		        indexAdvancedOptionsForm = _formDataSourceParameters.Count;
		        _formAdvancedOptions = _formDataSourceParameters[_formDataSourceParameters.Count - 1];  //should be advanced options.
		    }

		}

		/// <summary>
		/// Builds the file name as ID, a hyphen when both ID and description are non-empty,
		/// description, then the period in brackets, then the writer's extension in lower case. For
		/// example, ID 100, description "Main Office" and periods 1 and 12 of year Y give "100-Main
		/// Office(1-Y#12-Y)" followed by the extension.
		/// </summary>
		public String ProposeDestinationFileName()
		{
			if (Selection.IsEmpty || ((Company == null) || (Company.IsEmpty)))
			{
				return string.Empty;
			}
			string extension;
			// A writer is created only to read its extension, and it is disposed straight away.
			using (DataWriter dataWriter = CreateDataWriter())
			{
				extension = dataWriter.FileExtension.ToLowerInvariant();
			}
			// Replace any invalid character in the filename
			string companyId = SanitizeFileNamePart(Company.ID.Trim());
			string description = SanitizeFileNamePart(Company.Description.Trim());
			// For the KIRP package a blank company ID is replaced by the selection's "client"
			// parameter, and the description is dropped.
			if ((companyId.Trim().Length == 0) && (Connection.Connector.Package == "KIRP"))
			{
			    companyId = Parameter.Find(Selection.Parameters, "client").ValueString;
			    description = "";
			}

			string fileName = string.Format("{0}{1}{2}", companyId, (!String.IsNullOrEmpty(description) && !String.IsNullOrEmpty(companyId)) ? "-" : "", description);
			string period = string.Empty;

			// When both period numbers are 0, a set date range gives "(dd-MM-yyyy#dd-MM-yyyy)";
			// otherwise only the first year is used, as "(Y)".
			if ((Selection.General.YearPeriodFirst.Period == 0) && (Selection.General.YearPeriodLast.Period == 0))
			{
				
                if (Selection.General.DateFirst != DateTime.MinValue && Selection.General.DateLast!=DateTime.MinValue)  //only occurs for KIRP connector.
                {  
                    period = string.Format("({0}#{1})", Selection.General.DateFirst.ToString("dd-MM-yyyy"), Selection.General.DateLast.ToString("dd-MM-yyyy"));
                }
                else
                {
                    period = string.Format("({0})", Selection.General.YearPeriodFirst.Year);
                }
                

				return string.Format("{0}{1}{2}", fileName, period, extension);
			}
			period = string.Format("({0}-{1}#{2}-{3})", Selection.General.YearPeriodFirst.Period, Selection.General.YearPeriodFirst.Year, Selection.General.YearPeriodLast.Period, Selection.General.YearPeriodLast.Year);
			return string.Format("{0}{1}{2}", fileName, period, extension);
		}

		/// <summary>
		/// Removes every parameter page and the company page from the shared list and leaves the
		/// other pages in place. The _formEntity instance is kept and inserted again later.
		/// </summary>
		public void RemoveDataSourceParameterForms()
		{
			FormWizardBase._formList.RemoveAll(delegate(FormWizardBase f)
			                    	{
			                    		if (!(f is FormDataSourceParameters))
			                    		{
			                    			return false;
			                    		}
			                    		return true;
			                    	});

            
            FormWizardBase._formList.RemoveAll(delegate(FormWizardBase f)
			{
				if (!(f is FormEntity))
				{
					return false;
				}
				return true;
			});
            
		}

		/// <summary>
		/// Asks the connector for a selection built from the current parameter values and returns
		/// false for a null or empty one. On success it stores the selection and copies the chosen
		/// entities onto it.
		/// </summary>
		public Boolean Select()
		{
			ISelection selection = Connector.Select(ConnectorParameters.Values);
			if (selection == null || selection.IsEmpty)
			{
				return false;
			}
			Selection = selection;
		    Selection.Entities = Entities;
            
            if (checkDimensionsIndex)  //only check this once, because sometimes exceptions exist in the dimension_index variables, and then fix that.
            {
                // Counts the Integer-typed parameters whose value is below 1. Convert.ToInt32
                // turns null into 0, so unset values count too, while non-numeric text throws
                // FormatException. For example, two integer parameters that are both 0 give a
                // count of 2, and the stored dynamic parameters are restored.
                Int32 zeroCounter = 0;
                //only occurs for IFS Bridge
                foreach (IParameter par in Selection.Parameters)  //We do this because dimensionindex 1 and 2 are expected.
                {
                    if (par.Type == ParameterType.Integer)
                    {
                        if (Convert.ToInt32(par.Value) < 1)
                        {
                            zeroCounter++;
                        }
                    }
                }
                if (zeroCounter == 2)
                {
                    // Any exception from restoring the stored dynamic parameters is ignored, and
                    // the selection stays as the connector returned it.
                    try
                    {
                        _storedParametersCollection[_connector.ID].CopyToDynamicParameters(this);
                    }
                    catch
                    {
                    }
                }
                checkDimensionsIndex = false;
            }

			return true;
		}

		/// <summary>
		/// Passes all current parameter values plus the name and value being checked to the
		/// connector; the message comes back through error.
		/// </summary>
		public Boolean Validate(string name, object value, ref string error)
		{
			return Connector.Validate(ConnectorParameters.Values, name, value, ref error);
		}

		/// <summary>
		/// Creates the fixed pages. The company page is created and initialized here but not added
		/// to the list, because InsertDataSourceParameterForms inserts it later. The list starts as
		/// data source, destination and import, and the wizard index is reset to the first page.
		/// </summary>
		private void CreateForms()
		{
			_formDataSource = new FormDataSource(this);
			_formEntity = new FormEntity(this);
			_formEntity.Initialize();
			_formDataSourceParameters = new List<FormDataSourceParameters>();
			_formDestination = new FormDestination(this);
			_formImport = new FormImport(this);
			FormWizardBase._formList.Add(_formDataSource);
			FormWizardBase._formList.Add(_formDestination);
			FormWizardBase._formList.Add(_formImport);
            

			foreach (FormWizardBase formWizard in FormWizardBase._formList)
			{
				formWizard.Initialize();
			}
			FormWizardBase._formIndex = 0;
			FormWizardBase._formList[0].StartPosition = FormStartPosition.CenterScreen;
		}

		/// <summary>
		/// Creates empty log tables and applies the switches, then loads the connector
		/// configuration, enumerates the connectors and creates the pages. Saved parameters are
		/// loaded last, and a failed load falls back to an empty collection so startup continues.
		/// </summary>
		private Boolean Initialize(IEnumerable<String> args)
		{
            LogTable = new DataTable();
            LogTableView = new DataTable();
            
            
            ParseCommandLine(args);
			// Set after parsing, so the check below never returns false and every run has at least
			// the FDB format available.
			UseFDB = true;
			
            
            if (UseFDB == false)
			{
				return false;
			}

            // A relative path, so the file is looked for in the current working directory; without
            // it the Empty configuration stays.
            if (File.Exists("renvafen.bin"))
            {
                _connectorConfiguration = ConnectorConfiguration.Load("renvafen.bin");
            }
			foreach (IConnector connector in TALDAVIA.DC.Connector.EnumerateConnectors("Collector"))
			{
				ConnectorConfiguration.Get(connector.ID);
				Connectors.Add(connector);
			}
            
			// Must run before any connector is assigned, because the Connector setter uses the
			// page list and the destination page created here.
			CreateForms();

			_connectorConfiguration.StoredParametersEnabled = true;
			if (_connectorConfiguration.StoredParametersEnabled)
			{
				try
				{
					if (File.Exists(_storedParametersCollectionFileName))
					{
						_storedParametersCollection = StoredParametersCollection.Load(_storedParametersCollectionFileName);
					}
				}
				catch (Exception)
				{
					_storedParametersCollection = new StoredParametersCollection();
				}
			}


			return true;
		}

		/// <summary>
		/// Switches match by prefix, case-sensitive, so "/csvfile" also turns on CSV; several
		/// switches can all apply. UseCount defaults to 1 and "/nocount" sets it to 0, and the
		/// value goes to the writer as "usecount".
		/// </summary>
		private void ParseCommandLine(IEnumerable<string> args)
		{
			UseCount = 1;                      //default increment linenumbers
			foreach (String argument in args)
			{
				if (argument.StartsWith("/fdb"))
				{
					UseFDB = true;
				}
				if (argument.StartsWith("/csv"))
				{
					UseCSV = true;
				}
				if (argument.StartsWith("/nocount"))
				{
					UseCount = 0;
				}

			}
		}

		/// <summary>
		/// Translations are loaded before the first page is shown. Application.Run blocks until
		/// that form closes, and after a completed import the stored parameters are updated from
		/// this instance and saved.
		/// </summary>
		private void Run()
		{
			ReadApplicationTexts();

			FormWizardBase._formList[0].RefreshParameters();
			Application.Run(FormWizardBase._formList[0]);

			if (_importCompleted && _connectorConfiguration.StoredParametersEnabled)
			{
				var di = new DirectoryInfo(Path.GetDirectoryName(_storedParametersCollectionFileName));
				if (!di.Exists)
				{
					di.Create();
				}
				_storedParametersCollection.Update(this);
				_storedParametersCollection.Save(_storedParametersCollectionFileName);  //save to application data
			}
		}

		/// <summary>
		/// WinForms needs a single-threaded apartment. Any exception from startup or the wizard run
		/// is shown in an error box, and using disposes the instance.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			try
			{
				
				using (var application = new RENVAFEN())
				{
					if (application.Initialize(args))
					{
						application.Run();
					}
				}
			}
			catch (Exception exceptionInfo)
			{
				U4MessageBox.ShowError(exceptionInfo.Message, exceptionInfo, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Converts to ASCII first, which turns each non-ASCII character into '?'. Because '?' is
		/// invalid in file names, it then becomes '_', so "Café" becomes "Caf_". Runs of spaces are
		/// then collapsed until none are doubled, so four spaces shrink to one.
		/// </summary>
		private static string SanitizeFileNamePart(string fileNamePart)
		{
			var sb = new StringBuilder(UnicodeToASCII(fileNamePart));
			char[] invalidChars = Path.GetInvalidFileNameChars();
			foreach (char invalidChar in invalidChars)
			{
				sb.Replace(invalidChar, '_');
			}
			string sanitizedFileNamePart = sb.ToString();
			while (sanitizedFileNamePart.IndexOf("  ") != -1)
				sanitizedFileNamePart = sanitizedFileNamePart.Replace("  ", " ");

			return sanitizedFileNamePart;
		}

		private static string UnicodeToASCII(string text)
		{
			return Encoding.ASCII.GetString(Encoding.ASCII.GetBytes(text));
		}

		#region translate

		/// <summary>
		/// Only the exact name "Nederlands" selects Dutch. Only the pages that are in the shared
		/// list at this moment get translated.
		/// </summary>
		protected void TranslateScreens(String Language)
		{
			if (Language == "Nederlands")
			{
				_langShort = "NL";
			} else
			{
				_langShort = "EN";
			}
		    foreach (FormWizardBase fwb in FormWizardBase._formList)
			{
				TranslateControls(fwb);
			}
		}

		protected void TranslateControls(Control ctlParent)
		{
			foreach (Control ctl in ctlParent.Controls)
			{
				TranslateControl(ctl);
			}
		}

		/// <summary>
		/// The match is on the exact full type name, so a class derived from GridControl takes the
		/// default path. A grid only has its columns and group panel translated and returns before
		/// its own text and children. Any exception while translating a control leaves that control
		/// and its subtree as they were.
		/// </summary>
		private void TranslateControl(Control ctl)
		{
			string ctlType = ctl.GetType().ToString().ToLower();
			switch (ctlType)
			{
				case "devexpress.xtragrid.gridcontrol":
					TranslateGrid(ctl);
					return;

				default:

					//no action
					break;
			}

			// now translate controls own text

			try
			{
				ctl.Text = TALDAVIA.DC.Translate.TL(htTranslate, ctl.Text, _langShort); 
				TranslateControls(ctl);
			}
			catch (Exception)
			{
			}
		}

		private void TranslateGrid(Control ctl)
		{
			// MainView must be a GridView; the cast throws otherwise, and no exception is caught
			// around this call.
			var gc = (DevExpress.XtraGrid.GridControl) ctl;

			DevExpress.XtraGrid.Views.Grid.GridView mv = (DevExpress.XtraGrid.Views.Grid.GridView) gc.MainView;
			foreach (GridColumn column in mv.Columns)
			{
				column.Caption = TALDAVIA.DC.Translate.TL(htTranslate, column.Caption, _langShort);
			}

			// A blank group panel gets the translated default English prompt instead of an empty
			// string.
			if (mv.GroupPanelText.Trim() == "")
			{
				mv.GroupPanelText = TALDAVIA.DC.Translate.TL(htTranslate, "Drag a column header here to group by that column", _langShort);
			}
			else
			{
				mv.GroupPanelText = TALDAVIA.DC.Translate.TL(htTranslate, mv.GroupPanelText, _langShort);
			}
		}
		#endregion
        #region logging
	    /// <summary>
	    /// Every entry goes into both LogTableView and LogTable as an eleven-value row: date, time,
	    /// full text, message, exception message, source, ID, inner exception, stack trace, flag
	    /// and extra info. Each add has its own try, so a failed add to one table does not block
	    /// the other.
	    /// </summary>
	    public void Log(string message, Exception ex = null)
	    {
	        DateTime now = DateTime.Now;
	        LogTypeFlag logTypeFlag = LogTypeFlag.Screen;

            //Check for given exception
            if (ex != null && ex is ConnectorException)
            {
                ConnectorException cex = (ConnectorException)ex;
                string innerMessage = cex.InnerException == null ? string.Empty : cex.InnerException.Message;
                logTypeFlag = LogTypeFlag.Both;
                try
                {
                    LogTableView.Rows.Add(new object[]{
                        now.ToString("yyyy-MM-dd"),
                        now.ToString("HH:mm:ss"),
                        message + "Source: " + cex.ExceptionSource + ", Id: " + cex.ExceptionID + ", Info: " + cex.ExceptionInfo + ", Message: " +cex.Message +" - "+innerMessage,
                        message,
                        cex.Message,
                        cex.ExceptionSource, 
                        cex.ExceptionID, 
                        innerMessage, 
                        cex.StackTrace, 
                        logTypeFlag,
                        cex.ExceptionInfo});
                }
                catch { }
                try
                {
                    LogTable.Rows.Add(new object[]{
                        now.ToString("yyyy-MM-dd"),
                        now.ToString("HH:mm:ss"),
                        message + "Source: " + cex.ExceptionSource + ", Id: " + cex.ExceptionID + ", Info: " + cex.ExceptionInfo + ", Message: " +cex.Message +" - "+innerMessage,
                        message,
                        cex.Message,
                        cex.ExceptionSource,
                        cex.ExceptionID,
                        innerMessage,
                        cex.StackTrace,
                        logTypeFlag,
                        cex.ExceptionInfo});
                }
                catch { }
                return;
            }
            //No exception given off
            if (ex != null)
            {
                logTypeFlag = LogTypeFlag.Both;
            }
            // A message with no exception is split on the platform newline and logged one row per
            // line. Only the first row carries the date and time; the later rows get blanks of the
            // same width, 10 and 8 spaces, so the columns line up. For example, "A" newline "B"
            // gives two rows.
            string[] lines = Regex.Split(message, Environment.NewLine);
	        if (ex == null)
	        {
	            for (int index = 0; index < lines.Length; ++index)
	            {
	                string logTime = index == 0 ? now.ToString("yyyy-MM-dd") : "".PadLeft(("yyyy-MM-dd").Length);
	                string logHour = index == 0 ? now.ToString("HH:mm:ss") : "".PadLeft(("HH:mm:ss").Length);
	                try
	                {
	                    this.LogTableView.Rows.Add(new object[]
	                    {
	                        logTime,
	                        logHour,
	                        lines[index],
	                        lines[index],
                            null,
                            null,
                            null,
                            null,
                            null,
	                        logTypeFlag,
                            null
	                    });
	                }
	                catch
	                {
	                }
                    
                    
                    try
	                {
                        this.LogTable.Rows.Add(new object[]
                        {
                            logTime,
                            logHour, 
                            lines[index],
                            lines[index],
                            null,
                            null,
                            null,
                            null,
                            null,
                            logTypeFlag,
                            null
                        });
	                }
	                catch
	                {
	                }
	            }

	        }
	        else
	        {
                try
	            {
                    LogTableView.Rows.Add(new object[] { 
                    now.ToString("yyyy-MM-dd"), 
                    now.ToString("HH:mm:ss"), 
                    message + " " + ex.Message + " " + ex.InnerException,
                    message,
                    ex.Message,
                    null,
                    null,
                    ex.InnerException,
                    ex.StackTrace, 
                    logTypeFlag,
                    null
                });
	            }
	            catch
	            {
	            }
				try
				{
				    this.LogTable.Rows.Add(new object[] { 
                    now.ToString("yyyy-MM-dd"), 
                    now.ToString("HH:mm:ss"), 
                    message + " " + ex.Message + " " + ex.InnerException,
                    message,
                    ex.Message,
                    null,
                    null,
                    ex.InnerException,
                    ex.StackTrace, 
                    logTypeFlag,
                    null
                });
				}
				catch
				{
				}
	        }
	    }
	    
        /// <summary>
        /// Writes LogTable to a file named after the destination with a .log extension in the same
        /// folder, so "data.xyz" gives "data.log". Its own path is logged first so that it appears
        /// in the file, and FileMode.Create overwrites any earlier log. A write failure is shown in
        /// an error box and is not rethrown.
        /// </summary>
        private void SaveLog()
        {
            string logPath = Path.GetDirectoryName(DestinationFilename);
            string logFileWithExtension = Path.GetFileNameWithoutExtension(DestinationFilename) + ".log";
            string logFile = Path.Combine(logPath, logFileWithExtension);
            string logFunctionalMessage = string.Empty;
            string logTypeFlag = string.Empty;
            
            //Log the name of the logfile
            Log("Log file: " + logFile);

            try
            {
                using (StreamWriter logFileWriter = new StreamWriter(new BufferedStream(new FileStream(logFile, FileMode.Create,FileAccess.Write))))
                {
                    foreach (DataRow logRow in LogTable.Rows)
                    {
                        // The counter is incremented before each item is written. Items 0 and 1,
                        // the date and time, are always written. The full text is written for rows
                        // starting with "Processing ", and the short message for all other rows.
                        // At item 4 the detail lines are added for rows flagged LogFile or Both.
                        int itemCount = 0;
                        logFunctionalMessage = logRow.ItemArray[2].ToString();
                        foreach (object dataItem in logRow.ItemArray)
                        {
                            if (itemCount++ > 0)
                            {
                                logFileWriter.Write(' ');
                            }
                            if (itemCount < 3)
                            {
                                logFileWriter.Write(dataItem.ToString());
                            }
                            if (itemCount == 3 && logFunctionalMessage.StartsWith("Processing "))
                            {
                                logFileWriter.Write(dataItem.ToString());
                            }
                            if (itemCount == 4 && !logFunctionalMessage.StartsWith("Processing "))
                            {
                                logFileWriter.Write(dataItem.ToString());
                            }
                            if (itemCount == 5)
                            {
                                logTypeFlag = logRow.ItemArray[9].ToString();
                                if (logTypeFlag == "LogFile" || logTypeFlag == "Both")
                                {
                                    if (dataItem!=null)
                                    {
                                        
                                        
                                        // Null cells come back as DBNull, whose text is empty, so
                                        // a non-empty ID marks a row logged from a
                                        // ConnectorException. Those rows get source, ID, optional
                                        // info, message and inner exception, and other exception
                                        // rows get only message and inner exception.
                                        if (logRow.ItemArray[6].ToString() != null && logRow.ItemArray[6].ToString().Length > 0) //ConnectorException
                                        {
                                            logFileWriter.Write("\r\n\tSource: " + logRow.ItemArray[5].ToString());
                                            logFileWriter.Write("\r\n\tId: " + logRow.ItemArray[6].ToString());
                                            // Only Addon
                                            if (!String.IsNullOrEmpty(logRow.ItemArray[10].ToString()))
                                            {
                                                logFileWriter.Write("\r\n\tInfo: " + logRow.ItemArray[10].ToString());
                                            }
                                            logFileWriter.Write("\r\n\tMessage: " + logRow.ItemArray[4].ToString());
                                            logFileWriter.Write("\r\n\tInner Exception: " + logRow.ItemArray[7].ToString());

                                        }
                                        else //Exceptions
                                        {
                                            logFileWriter.Write("\r\n\tMessage: " + logRow.ItemArray[4].ToString());
                                            logFileWriter.Write("\r\n\tInner exception: " + logRow.ItemArray[7].ToString());
                                        }
                                    
                                    }
                                    
                                }
                            }
                            

                        }
                        logFileWriter.WriteLine(String.Empty);
                    }
                }
            }
            catch(Exception writeLogEx)
            {
                U4MessageBox.ShowError(writeLogEx.Message, null, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }

        }
        
        /// <summary>
        /// The worker's RunWorkerCompleted handler. It logs an error as two plain rows, logs a
        /// cancel when the arguments are null or cancelled, and always saves the log afterwards.
        /// </summary>
        public void ProgressComplete(object sender, RunWorkerCompletedEventArgs eventArgs)
        {
            if (eventArgs != null && eventArgs.Error != null)
            {
                Log(String.Format("An exception occurred:"));
                Log(String.Format(" {0}", eventArgs.Error.Message));
            }

            if (eventArgs == null || eventArgs.Cancelled)
            {
                Log("Export cancelled");
            }             
            SaveLog();
        }

        #endregion

        /// <summary>
        /// This function will read the translations supplied with the FDC
        /// </summary>
        private static void ReadApplicationTexts()
        {
            htTranslate = new Hashtable();
            try
            {
                var translations = new DataSet();
                using (Stream strm = Assembly.GetExecutingAssembly().GetManifestResourceStream("RENVAFEN.Translations.xml"))
                {
                    if (strm != null)
                    {
                        using (var sr = new StreamReader(strm))
                        {
                            translations.ReadXml(sr);
                        }
                    }
                }
                foreach (DataRow translationRow in translations.Tables[0].Rows)
                {
                    string sKey = translationRow["KEY"].ToString().Trim();
                    if (!htTranslate.ContainsKey(sKey))
                    {
                        htTranslate.Add(sKey, translationRow);
                    }
                }
            }
            catch
            {

            }
           
        }

		~RENVAFEN()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Overridable part of the dispose pattern. Here it has no body, so neither Dispose nor the
		/// finalizer releases anything.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Both is its own bit rather than Screen combined with LogFile, so SaveLog must test for
		/// "Both" by name as well as "LogFile".
		/// </summary>
		[Flags]
		public enum LogTypeFlag
		{
			None = 0x00,
			Screen = 0x01,
			LogFile  = 0x02,
			Both = 0x04
		}
    }


}
