using System;
using System.Collections.Generic;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents the complete selection for the database used by the software
    /// </summary>
    /// <remarks>
    /// <para>
    /// The selection keeps every parameter it receives and passes the selection parameters on to
    /// the general, general ledger, accounts payable and accounts receivable selections.
    /// </para>
    /// </remarks>
    public class Selection : ISelection, IEmpty
    {
        #region Public & Protected
        /// <summary>
        /// An Empty selection
        /// </summary>
        public static readonly Selection Empty = new Selection();

        /// <summary>
        /// Gets a value indicating whether the selection is the Empty instance
        /// </summary>
        /// <returns> <c>True</c> if the selection is the Empty instance; otherwise, <c>False</c></returns>
        public bool IsEmpty
        {
            get { return object.ReferenceEquals(this, Empty); }
        }

        /// <summary>
        /// Gets or sets the selected company
        /// </summary>
        public ICompany Company { get; set; }
        /// <summary>
        /// Gets or sets the selected entities
        /// </summary>
        public EntitySelectionFlags Entities { get; set; }
        /// <summary>
        /// Gets the parameters passed to the selection
        /// </summary>
        public IEnumerable<IParameter> Parameters
        {
            get { return this._parameters.Values; }
        }
        /// <summary>
        /// Gets the general selection
        /// </summary>
        public ISelectionGeneral General { get { return this._selectionGeneral; } }
        /// <summary>
        /// Gets the general ledger selection
        /// </summary>
        public ISelectionGL GeneralLedger { get { return this._selectionGL; } }
        /// <summary>
        /// Gets the accounts payable selection
        /// </summary>
        public ISelectionAP AccountsPayable { get { return this._selectionAP; } }
        /// <summary>
        /// Gets the accounts receivable selection
        /// </summary>
        public ISelectionAR AccountsReceivable { get { return this._selectionAR; } }
        /// <summary>
        /// Gets the creditor selection
        /// </summary>
        public ISelectionC Creditors { get { return this._selectionC; } }
        /// <summary>
        /// Gets the creditor entry selection
        /// </summary>
        public ISelectionCE CreditorEntries { get { return this._selectionCE; } }
        /// <summary>
        /// Gets the debtor selection
        /// </summary>
        public ISelectionD Debtors { get { return this._selectionD; } }
        /// <summary>
        /// Gets the debtor entry selection
        /// </summary>
        public ISelectionDE DebtorEntries { get { return this._selectionDE; } }
        /// <summary>
        /// Gets the ledger account selection
        /// </summary>
        public ISelectionLA LedgerAccounts { get { return this._selectionLA; } }
        /// <summary>
        /// Gets the journal selection
        /// </summary>
        public ISelectionJ Journals { get { return this._selectionJ; } }
        /// <summary>
        /// Gets the journal entry selection
        /// </summary>
        public ISelectionJE JournalEntries { get { return this._selectionJE; } }
        /// <summary>
        /// Gets the journal entry dimension selection
        /// </summary>
        public ISelectionJD JournalEntryDimensions { get { return this._selectionJD; } }
        /// <summary>
        /// Gets the tax code selection
        /// </summary>
        public ISelectionTC TaxCodes { get { return this._selectionTC; } }
        /// <summary>
        /// Gets the username selection
        /// </summary>
        public ISelectionUN UserNames { get { return this._selectionUN; } }
        /// <summary>
        /// Gets the user group name selection
        /// </summary>
        public ISelectionUG UserGroupNames { get { return this._selectionUG; } }
        /// <summary>
        /// Gets the period selection
        /// </summary>
        public ISelectionP Periods { get { return this._selectionP; } }
        #endregion
        #region Methods
        /// <summary>
        /// Initializes the property value with a specified parameter
        /// </summary>
        /// <param name="parameter"> A <see href="TALDAVIA.DC.IParameter"> parameter payload</see> object to deserialize</param>
        public void SetParameter(IParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            this._parameters[parameter.Name] = parameter;

            if (parameter.Scope != ParameterScope.Selection)
            {
                return;
            }

            int dot = parameter.Name.IndexOf('.');
            string prefix = dot <= 0 ? string.Empty : parameter.Name.Substring(0, dot);

            switch (prefix)
            {
                case "gl":
                    this.GeneralLedger.SetParameter(parameter);
                    if (parameter.Name.ToLowerInvariant() == "gl.detail.udf1")
                    {
                        this.General.SetParameter(parameter);
                    }
                    if (parameter.Name.ToLowerInvariant() == "gl.detail.udf2")
                    {
                        this.General.SetParameter(parameter);
                    }
                    break;
                case "ap":
                    this.AccountsPayable.SetParameter(parameter);
                    break;
                case "ar":
                    this.AccountsReceivable.SetParameter(parameter);
                    break;
                default:
                    this.SetGeneralParameter(parameter);
                    break;
            }

            if (parameter.OnUpdate == null)
            {
                parameter.OnUpdate = new ParameterUpdate(this.SetParameter);
            }
        }

        /// <summary>
        /// Initializes the property values with the specified parameters
        /// </summary>
        /// <param name="parameters">The parameters to deserialize</param>
        public void SetParameters(IEnumerable<IParameter> parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            foreach (IParameter parameter in parameters)
            {
                this.SetParameter(parameter);
            }
        }

        /// <summary>
        /// Gets the metadata of the selection
        /// </summary>
        /// <returns>An <see cref="IMetadata"/> object describing the selection</returns>
        public IMetadata GetMetadata()
        {
            return new Metadata(this);
        }

        private void SetGeneralParameter(IParameter parameter)
        {
            switch (parameter.Name)
            {
                case "company":
                    if (parameter.Value is ICompany)
                    {
                        this.Company = parameter.Value as ICompany;
                    }
                    else if (parameter.Value is ICompanyProxy)
                    {
                        this.Company = (parameter.Value as ICompanyProxy).ToCompany();
                    }
                    break;
                case "checkdate":
                    this.AccountsPayable.SetParameter(parameter);
                    this.AccountsReceivable.SetParameter(parameter);
                    break;
                case "datefirst":
                    if (this.Company != null &&
                        this.Company.FinancialYearStartDate != DateTime.MinValue &&
                        this.Company.FinancialYearStartDate != (DateTime)parameter.Value)
                    {
                        parameter.Value = this.Company.FinancialYearStartDate;
                    }
                    this.General.SetParameter(parameter);
                    break;
                case "datelast":
                    if (this.Company != null &&
                        this.Company.FinancialYearEndDate != DateTime.MinValue &&
                        this.Company.FinancialYearEndDate != (DateTime)parameter.Value)
                    {
                        parameter.Value = this.Company.FinancialYearEndDate;
                    }
                    this.General.SetParameter(parameter);
                    break;
                case "yearfirst":
                    if (this.Company != null &&
                        this.Company.FinancialYearStartDate != DateTime.MinValue &&
                        this.Company.FinancialYearStartDate.Year != Convert.ToInt32(parameter.Value))
                    {
                        parameter.Value = this.Company.FinancialYearStartDate.Year;
                    }
                    this.General.SetParameter(parameter);
                    break;
                case "yearlast":
                    if (this.Company != null &&
                        this.Company.FinancialYearEndDate != DateTime.MinValue &&
                        this.Company.FinancialYearEndDate.Year != (int)parameter.Value)
                    {
                        parameter.Value = this.Company.FinancialYearEndDate.Year;
                    }
                    this.General.SetParameter(parameter);
                    break;
                case "periodfirst":
                case "periodlast":
                case "usedate":
                case "dateapar":
                case "dateopenbal":
                case "dypoperator":
                case "openbal":
                case "useyearperiod":
                case "dimension1":
                case "dimension2":
                case "dimension3":
                case "dimension4":
                case "dimension5":
                case "dimension6":
                case "dimension7":
                case "dimension8":
                case "dimension9":
                case "dimension10":
                    this.General.SetParameter(parameter);
                    break;
            }
        }
        #endregion
        #region Fields
        private readonly Dictionary<string, IParameter> _parameters = new Dictionary<string, IParameter>(StringComparer.OrdinalIgnoreCase);
        private readonly ISelectionGeneral _selectionGeneral = new SelectionGeneral();
        private readonly ISelectionGL _selectionGL = new SelectionGL();
        private readonly ISelectionAP _selectionAP = new SelectionAP();
        private readonly ISelectionAR _selectionAR = new SelectionAR();
        private readonly ISelectionC _selectionC = new SelectionC();
        private readonly ISelectionCE _selectionCE = new SelectionCE();
        private readonly ISelectionD _selectionD = new SelectionD();
        private readonly ISelectionDE _selectionDE = new SelectionDE();
        private readonly ISelectionLA _selectionLA = new SelectionLA();
        private readonly ISelectionJ _selectionJ = new SelectionJ();
        private readonly ISelectionJE _selectionJE = new SelectionJE();
        private readonly ISelectionJD _selectionJD = new SelectionJD();
        private readonly ISelectionTC _selectionTC = new SelectionTC();
        private readonly ISelectionUN _selectionUN = new SelectionUN();
        private readonly ISelectionUG _selectionUG = new SelectionUG();
        private readonly ISelectionP _selectionP = new SelectionP();
        #endregion
    }
}
