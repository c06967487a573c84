/*
 * A wizard page of checkboxes where the user picks which accounting entity kinds to process, kept
 * as a flags value in the shared _main.Entities. Each box is enabled only when the connector's
 * SupportedEntities has its flag, and is then checked from _main.Entities. Going Next or Previous
 * writes the checked boxes back into _main.Entities. Every checkbox change re-evaluates whether
 * Next is enabled, which needs at least one box checked. For connectors whose description contains
 * both "AX" and "2012", the Dimensions box also adds or removes a dimensions parameter page in the
 * shared wizard page list.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using TALDAVIA.DC;

namespace RENVAFEN
{
	public class FormEntity : global::RENVAFEN.GUI.FormWizardBase
	{
		/// <summary>
		/// Shared wizard state: the connector, company and selection are read from it, and the
		/// Entities flags are read and written by this page.
		/// </summary>
		private readonly RENVAFEN _main;

		private IContainer components;
		/// <summary>
		/// Its caption is rewritten in RefreshParameters to include the connector's help name.
		/// </summary>
		private GroupControl _entityGroup;

		private GroupControl _generalGroup;
		private GroupControl _apGroup;
		private GroupControl _glGroup;
		private CheckEdit _journalEntries;
		private CheckEdit _accountsPayable;
		private CheckEdit _creditors;
		private GroupControl _arGroup;
		private CheckEdit _accountsReceivable;
		private CheckEdit _debtors;
		private CheckEdit _legerAccounts;
		private CheckEdit _periods;
		private CheckEdit _userNames;
		private CheckEdit _taxCodes;
		private CheckEdit _dimensions;
		private CheckEdit _journals;
		private CheckEdit _creditorEntries;
		private CheckEdit _debtorEntries;
		private SimpleButton _enableDisable;
		/// <summary>
		/// Toggle for the enable/disable button: true means the next toggle checks every supported
		/// entity, false means it clears them all.
		/// </summary>
		private bool EnableAll=true;

		public FormEntity(RENVAFEN main)
		{
			_main=main;
			InitializeComponent();
			base.Header="Select entities";
			// Right after InitializeComponent no box is checked, so this leaves Next disabled.
			EnableNext(this,new EventArgs());
		}

		public override bool Initialize()
		{
			// Boxes must be enabled first, because SetCheckMarks only checks boxes that are
			// enabled; in the opposite order every box would stay unchecked.
			EnableCheckMarks();
			SetCheckMarks();
			return base.Initialize ();
		}

		/// <summary>
		/// ORs the flag of each checked box; with no box checked the result is 0. Example: with
		/// Debtors and Periods checked, the result is Debtor|Period.
		/// </summary>
		public EntitySelectionFlags GetCheckMarks()
		{
			EntitySelectionFlags entities=0;

			if (_accountsPayable.Checked)
				entities|=EntitySelectionFlags.AccountsPayable;
			if (_accountsReceivable.Checked)
				entities|=EntitySelectionFlags.AccountsReceivable;
			if (_creditors.Checked)
				entities|=EntitySelectionFlags.Creditor;

			if (_creditorEntries.Checked)
				entities|=EntitySelectionFlags.CreditorEntries;

			if (_debtors.Checked)
				entities|=EntitySelectionFlags.Debtor;
			if (_debtorEntries.Checked)
				entities|=EntitySelectionFlags.DebtorEntries;
			if (_legerAccounts.Checked)
				entities|=EntitySelectionFlags.LedgerAccount;
			if (_journals.Checked)
				entities|=EntitySelectionFlags.Journal;
			if (_journalEntries.Checked)
				entities|=EntitySelectionFlags.JournalEntry;
			if (_dimensions.Checked)
				entities|=EntitySelectionFlags.AccountingDimensions;
			if (_taxCodes.Checked)
				entities|=EntitySelectionFlags.TaxCode;
			if (_userNames.Checked)
				entities|=EntitySelectionFlags.UserName;
			if (_periods.Checked)
				entities|=EntitySelectionFlags.Period;

			return entities;
		}

		public override void OnNextClick(object sender,EventArgs eventArgs)
		{
			// The selection is stored before base navigation, so later pages see the current
			// choice.
			_main.Entities=GetCheckMarks();
			base.OnNextClick (sender,eventArgs);
		}

		public override void OnPreviousClick(object sender,System.EventArgs eventArgs)
		{
			// The selection is also saved when going back, so returning to this page can restore
			// it.
			_main.Entities=GetCheckMarks();
			base.OnPreviousClick (sender,eventArgs);
		}

		public override bool RefreshParameters()
		{
			// The current selection is captured first because ShowEnableDisable overwrites
			// _main.Entities with all supported entities.
			EntitySelectionFlags entities=_main.Entities;
			EnableAll=true;
			ShowEnableDisable();
			// Only when a stored parameter set is current is the captured selection restored.
			// Otherwise every supported entity stays checked.
			if (_main.StoredParametersCollection.Current!=Guid.Empty)
			{
				_main.Entities=entities;
				SetCheckMarks();
			}
			// Spaces in the help name become underscores, e.g. "A B" gives a Tag of
			// "A_B;Entities".
			Tag=_main.Connector.HelpName.Replace(" ","_")+";Entities";
			_entityGroup.Text=_main.Connector.HelpName+": Entities";

			// The period table is read here only for a selected company whose connector package
			// name starts with the tested prefix.
			if (_main.Selection.Company!=null)
				if (_main.Selection.Company.Connection.Connector.Package.StartsWith("UNIT4"))
					_main.Selection.Company.ReadPeriodTable();
			return base.RefreshParameters();
		}

		public void EnableCheckMarks()
		{
			// Each box is enabled exactly when its flag is present in the connector's supported
			// set.
			EntitySelectionFlags entities=_main.Connector.SupportedEntities;
			_accountsPayable.Enabled=(entities&EntitySelectionFlags.AccountsPayable)!=0;
			_accountsReceivable.Enabled=(entities&EntitySelectionFlags.AccountsReceivable)!=0;

			_debtors.Enabled=(entities&EntitySelectionFlags.Debtor)!=0;
			_debtorEntries.Enabled=(entities&EntitySelectionFlags.DebtorEntries)!=0;
			_creditors.Enabled=(entities&EntitySelectionFlags.Creditor)!=0;
			_creditorEntries.Enabled=(entities&EntitySelectionFlags.CreditorEntries)!=0;
			_legerAccounts.Enabled=(entities&EntitySelectionFlags.LedgerAccount)!=0;
			_journals.Enabled=(entities&EntitySelectionFlags.Journal)!=0;
			_journalEntries.Enabled=(entities&EntitySelectionFlags.JournalEntry)!=0;
			_dimensions.Enabled=(entities&EntitySelectionFlags.AccountingDimensions)!=0;
			_taxCodes.Enabled=(entities&EntitySelectionFlags.TaxCode)!=0;
			_userNames.Enabled=(entities&EntitySelectionFlags.UserName)!=0;
			_periods.Enabled=(entities&EntitySelectionFlags.Period)!=0;
		}

		public void SetCheckMarks()
		{
			// A box ends up checked only if it is enabled and its flag is set, so flags for
			// unsupported entities are dropped from the display.
			EntitySelectionFlags entities=_main.Entities;

			_accountsPayable.CheckState=_accountsPayable.Enabled && 
				(entities&EntitySelectionFlags.AccountsPayable)!=0 ? CheckState.Checked : CheckState.Unchecked;
			_accountsReceivable.CheckState=_accountsReceivable.Enabled &&  
				(entities&EntitySelectionFlags.AccountsReceivable)!=0 ? CheckState.Checked : CheckState.Unchecked;
			_creditors.CheckState=_creditors.Enabled &&  
				(entities&EntitySelectionFlags.Creditor)!=0 ? CheckState.Checked : CheckState.Unchecked;
			_creditorEntries.CheckState=_creditorEntries.Enabled &&  
				(entities&EntitySelectionFlags.CreditorEntries)!=0 ? CheckState.Checked : CheckState.Unchecked;

			_debtors.CheckState=_debtors.Enabled &&  
				(entities&EntitySelectionFlags.Debtor)!=0 ? CheckState.Checked : CheckState.Unchecked;
			_debtorEntries.CheckState=_debtorEntries.Enabled &&  
				(entities&EntitySelectionFlags.DebtorEntries)!=0 ? CheckState.Checked : CheckState.Unchecked;
			_journals.CheckState=_journals.Enabled &&  
				(entities&EntitySelectionFlags.Journal)!=0 ? CheckState.Checked : CheckState.Unchecked;
			_journalEntries.CheckState=_journalEntries.Enabled &&  
				(entities&EntitySelectionFlags.JournalEntry)!=0 ? CheckState.Checked : CheckState.Unchecked;
			// Dimensions additionally requires the company to have at least one dimension name;
			// with none, it stays unchecked even when requested.
			_dimensions.CheckState=(_dimensions.Enabled &&  
				(entities&EntitySelectionFlags.AccountingDimensions)!=0) && (_main.Company.DimensionNames.Count > 0)? CheckState.Checked : CheckState.Unchecked;

			_legerAccounts.CheckState=_legerAccounts.Enabled &&  
				(entities&EntitySelectionFlags.LedgerAccount)!=0 ? CheckState.Checked : CheckState.Unchecked;
			_taxCodes.CheckState=_taxCodes.Enabled &&  
				(entities&EntitySelectionFlags.TaxCode)!=0 ? CheckState.Checked : CheckState.Unchecked;
			_userNames.CheckState=_userNames.Enabled &&  
				(entities&EntitySelectionFlags.UserName)!=0 ? CheckState.Checked : CheckState.Unchecked;
			_periods.CheckState=_periods.Enabled &&  
				(entities&EntitySelectionFlags.Period)!=0 ? CheckState.Checked : CheckState.Unchecked;
		}

		/// <summary>
		/// Every checkbox's CheckStateChanged is wired here, so Next tracks the selection after
		/// each change, including programmatic ones from SetCheckMarks.
		/// </summary>
		private void EnableNext(object sender,EventArgs eventArgs)
		{
			bool enable=false;
			if (CountCheckMarks()!=0)
				enable=true;
			this[ButtonIndex.Next].Enabled=enable;
		}

		/// <summary>
		/// Returns how many of the 13 boxes are checked, from 0 to 13.
		/// </summary>
		private int CountCheckMarks()
		{
			int cnt=0;

			if (_accountsPayable.Checked)
				cnt++;
			if (_accountsReceivable.Checked)
				cnt++;

			if (_debtors.Checked)
				cnt++;
			if (_debtorEntries.Checked)
				cnt++;
			if (_creditors.Checked)
				cnt++;
			if (_creditorEntries.Checked)
				cnt++;
			if (_journals.Checked)
				cnt++;
			if (_journalEntries.Checked)
				cnt++;
			if (_dimensions.Checked)
				cnt++;

			if (_legerAccounts.Checked)
				cnt++;
			if (_taxCodes.Checked)
				cnt++;
			if (_userNames.Checked)
				cnt++;
			if (_periods.Checked)
				cnt++;

			return cnt;
		}

		private void _enableDisable_Click(object sender,EventArgs e)
		{
			ShowEnableDisable();
		}

		private void ShowEnableDisable()
		{
			// When set, this branch checks every supported entity and relabels the button so that
			// the next click clears them.
			if (EnableAll)
			{
				EnableAll=false;
				_main.Entities=_main.Connector.SupportedEntities;
				SetCheckMarks();
				_enableDisable.Text="Disable all entities";
				return;
			}
			EnableAll=true;
			// A zero flags value unchecks every box through SetCheckMarks, which in turn disables
			// Next through the change events.
			_main.Entities=0;
			SetCheckMarks();
			CountCheckMarks();
			_enableDisable.Text="Enable all entities";
		}

		private void _dimensions_CheckedChanged(object sender,EventArgs e)
		{
			bool isExist=false;

			// The page list is adjusted only for connectors whose description contains both "AX"
			// and "2012"; for any other connector the handler does nothing.
			if (_main.Connection.Connector.Description.Contains("AX") && _main.Connection.Connector.Description.Contains("2012"))
				if (_dimensions.Checked == false)
				{
					// On uncheck, only the first parameter page whose group name is "Dimensions"
					// is removed from the shared page list.
					foreach (GUI.FormWizardBase form in GUI.FormWizardBase._formList)
					{
						FormDataSourceParameters parameterForm = form as FormDataSourceParameters;
						if (parameterForm != null && parameterForm.GetParameterGroupName() == "Dimensions")
						{
							GUI.FormWizardBase._formList.Remove(form);
							// The loop stops right after Remove, so enumeration does not continue
							// over the changed list.
							break;
						}
					}
				}
				else
				{
					// On check, the list is first searched for an existing Dimensions page, so
					// repeated checks do not insert it twice.
					foreach (GUI.FormWizardBase form in GUI.FormWizardBase._formList)
					{
						FormDataSourceParameters parameterForm = form as FormDataSourceParameters;
						if (parameterForm != null && parameterForm.GetParameterGroupName() == "Dimensions")
						{
							isExist=true;
							break;
						}
					}
					if (!isExist)
					{
						// The dimensions page is inserted just before the destination page,
						// placing it ahead of that step in the wizard order.
						int index = GUI.FormWizardBase._formList.IndexOf(_main._formDestination);
						GUI.FormWizardBase._formList.Insert(index, _main._formDimensions);
					}
				}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The component container is released only on an explicit Dispose, not when called
			// from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._entityGroup = new DevExpress.XtraEditors.GroupControl();
			this._generalGroup = new DevExpress.XtraEditors.GroupControl();
			this._periods = new DevExpress.XtraEditors.CheckEdit();
			this._userNames = new DevExpress.XtraEditors.CheckEdit();
			this._taxCodes = new DevExpress.XtraEditors.CheckEdit();
			this._dimensions = new DevExpress.XtraEditors.CheckEdit();
			this._journals = new DevExpress.XtraEditors.CheckEdit();
			this._legerAccounts = new DevExpress.XtraEditors.CheckEdit();
			this._creditors = new DevExpress.XtraEditors.CheckEdit();
			this._debtors = new DevExpress.XtraEditors.CheckEdit();
			this._arGroup = new DevExpress.XtraEditors.GroupControl();
			this._debtorEntries = new DevExpress.XtraEditors.CheckEdit();
			this._accountsReceivable = new DevExpress.XtraEditors.CheckEdit();
			this._apGroup = new DevExpress.XtraEditors.GroupControl();
			this._creditorEntries = new DevExpress.XtraEditors.CheckEdit();
			this._accountsPayable = new DevExpress.XtraEditors.CheckEdit();
			this._glGroup = new DevExpress.XtraEditors.GroupControl();
			this._journalEntries = new DevExpress.XtraEditors.CheckEdit();
			this._enableDisable = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this._entityGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._generalGroup)).BeginInit();
			this._generalGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._periods.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._userNames.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._taxCodes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._dimensions.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._journals.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._legerAccounts.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._creditors.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._debtors.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._arGroup)).BeginInit();
			this._arGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._debtorEntries.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._accountsReceivable.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._apGroup)).BeginInit();
			this._apGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._creditorEntries.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._accountsPayable.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._glGroup)).BeginInit();
			this._glGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._journalEntries.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// _entityGroup
			// 
			this._entityGroup.Appearance.BorderColor = System.Drawing.Color.Transparent;
			this._entityGroup.Appearance.Options.UseBorderColor = true;
			this._entityGroup.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this._entityGroup.AppearanceCaption.Options.UseFont = true;
			this._entityGroup.Location = new System.Drawing.Point(8, 117);
			this._entityGroup.Margin = new System.Windows.Forms.Padding(4);
			this._entityGroup.Name = "_entityGroup";
			this._entityGroup.Padding = new System.Windows.Forms.Padding(3);
			this._entityGroup.Size = new System.Drawing.Size(620, 290);
			this._entityGroup.TabIndex = 0;
			this._entityGroup.Text = "Entities";
			// 
			// _generalGroup
			// 
			this._generalGroup.AppearanceCaption.Options.UseFont = true;
			this._generalGroup.AppearanceCaption.Options.UseTextOptions = true;
			this._generalGroup.AppearanceCaption.TextOptions.Alignment = System.Drawing.StringAlignment.Near;
			this._generalGroup.Controls.Add(this._periods);
			this._generalGroup.Controls.Add(this._userNames);
			this._generalGroup.Controls.Add(this._taxCodes);
			this._generalGroup.Controls.Add(this._dimensions);
			this._generalGroup.Controls.Add(this._journals);
			this._generalGroup.Controls.Add(this._legerAccounts);
			this._generalGroup.Controls.Add(this._creditors);
			this._generalGroup.Controls.Add(this._debtors);
			this._generalGroup.Location = new System.Drawing.Point(20, 136);
			this._generalGroup.Margin = new System.Windows.Forms.Padding(4);
			this._generalGroup.Name = "_generalGroup";
			this._generalGroup.Padding = new System.Windows.Forms.Padding(3);
			this._generalGroup.Size = new System.Drawing.Size(290, 246);
			this._generalGroup.TabIndex = 99;
			this._generalGroup.Text = "Master data";
			// 
			// _periods
			// 
			this._periods.Enabled = false;
			this._periods.Location = new System.Drawing.Point(8, 198);
			this._periods.Name = "_periods";
			this._periods.Properties.Caption = "Periods";
			this._periods.Size = new System.Drawing.Size(274, 18);
			this._periods.TabIndex = 9;
			this._periods.CheckStateChanged += new System.EventHandler(this.EnableNext);
			// 
			// _userNames
			// 
			this._userNames.Enabled = false;
			this._userNames.Location = new System.Drawing.Point(8, 174);
			this._userNames.Name = "_userNames";
			this._userNames.Properties.Caption = "Users";
			this._userNames.Size = new System.Drawing.Size(274, 18);
			this._userNames.TabIndex = 7;
			this._userNames.CheckStateChanged += new System.EventHandler(this.EnableNext);
			// 
			// _taxCodes
			// 
			this._taxCodes.Enabled = false;
			this._taxCodes.Location = new System.Drawing.Point(8, 150);
			this._taxCodes.Name = "_taxCodes";
			this._taxCodes.Properties.Caption = "Tax codes";
			this._taxCodes.Size = new System.Drawing.Size(274, 18);
			this._taxCodes.TabIndex = 6;
			this._taxCodes.CheckStateChanged += new System.EventHandler(this.EnableNext);
			// 
			// _dimensions
			// 
			this._dimensions.Enabled = false;
			this._dimensions.Location = new System.Drawing.Point(8, 126);
			this._dimensions.Name = "_dimensions";
			this._dimensions.Properties.Caption = "Dimensions";
			this._dimensions.Size = new System.Drawing.Size(274, 18);
			this._dimensions.TabIndex = 5;
			this._dimensions.CheckedChanged += new System.EventHandler(this._dimensions_CheckedChanged);
			this._dimensions.CheckStateChanged += new System.EventHandler(this.EnableNext);
			// 
			// _journals
			// 
			this._journals.Enabled = false;
			this._journals.Location = new System.Drawing.Point(8, 102);
			this._journals.Name = "_journals";
			this._journals.Properties.Caption = "Journals";
			this._journals.Size = new System.Drawing.Size(274, 18);
			this._journals.TabIndex = 4;
			this._journals.CheckStateChanged += new System.EventHandler(this.EnableNext);
			// 
			// _legerAccounts
			// 
			this._legerAccounts.Enabled = false;
			this._legerAccounts.Location = new System.Drawing.Point(8, 30);
			this._legerAccounts.Name = "_legerAccounts";
			this._legerAccounts.Properties.Caption = "Ledger accounts";
			this._legerAccounts.Size = new System.Drawing.Size(274, 18);
			this._legerAccounts.TabIndex = 1;
			this._legerAccounts.CheckStateChanged += new System.EventHandler(this.EnableNext);
			// 
			// _creditors
			// 
			this._creditors.Enabled = false;
			this._creditors.Location = new System.Drawing.Point(8, 78);
			this._creditors.Name = "_creditors";
			this._creditors.Properties.Caption = "Creditors";
			this._creditors.Size = new System.Drawing.Size(274, 18);
			this._creditors.TabIndex = 3;
			this._creditors.CheckStateChanged += new System.EventHandler(this.EnableNext);
			// 
			// _debtors
			// 
			this._debtors.Enabled = false;
			this._debtors.Location = new System.Drawing.Point(8, 54);
			this._debtors.Name = "_debtors";
			this._debtors.Properties.Caption = "Debtors";
			this._debtors.Size = new System.Drawing.Size(274, 18);
			this._debtors.TabIndex = 2;
			this._debtors.CheckStateChanged += new System.EventHandler(this.EnableNext);
			// 
			// _arGroup
			// 
			this._arGroup.AppearanceCaption.Options.UseFont = true;
			this._arGroup.AppearanceCaption.Options.UseTextOptions = true;
			this._arGroup.AppearanceCaption.TextOptions.Alignment = System.Drawing.StringAlignment.Near;
			this._arGroup.Controls.Add(this._debtorEntries);
			this._arGroup.Controls.Add(this._accountsReceivable);
			this._arGroup.Location = new System.Drawing.Point(322, 234);
			this._arGroup.Margin = new System.Windows.Forms.Padding(4);
			this._arGroup.Name = "_arGroup";
			this._arGroup.Padding = new System.Windows.Forms.Padding(3);
			this._arGroup.Size = new System.Drawing.Size(294, 90);
			this._arGroup.TabIndex = 2;
			this._arGroup.Text = "Accounts receivable";
			// 
			// _debtorEntries
			// 
			this._debtorEntries.Enabled = false;
			this._debtorEntries.Location = new System.Drawing.Point(8, 28);
			this._debtorEntries.Name = "_debtorEntries";
			this._debtorEntries.Properties.Caption = "Debtor entries";
			this._debtorEntries.Size = new System.Drawing.Size(274, 18);
			this._debtorEntries.TabIndex = 12;
			this._debtorEntries.CheckStateChanged += new System.EventHandler(this.EnableNext);
			// 
			// _accountsReceivable
			// 
			this._accountsReceivable.Enabled = false;
			this._accountsReceivable.Location = new System.Drawing.Point(8, 52);
			this._accountsReceivable.Name = "_accountsReceivable";
			this._accountsReceivable.Properties.Caption = "Accounts receivable";
			this._accountsReceivable.Size = new System.Drawing.Size(274, 18);
			this._accountsReceivable.TabIndex = 13;
			this._accountsReceivable.CheckStateChanged += new System.EventHandler(this.EnableNext);
			// 
			// _apGroup
			// 
			this._apGroup.AppearanceCaption.Options.UseFont = true;
			this._apGroup.AppearanceCaption.Options.UseTextOptions = true;
			this._apGroup.AppearanceCaption.TextOptions.Alignment = System.Drawing.StringAlignment.Near;
			this._apGroup.Controls.Add(this._creditorEntries);
			this._apGroup.Controls.Add(this._accountsPayable);
			this._apGroup.Location = new System.Drawing.Point(322, 136);
			this._apGroup.Margin = new System.Windows.Forms.Padding(4);
			this._apGroup.Name = "_apGroup";
			this._apGroup.Padding = new System.Windows.Forms.Padding(3);
			this._apGroup.Size = new System.Drawing.Size(294, 90);
			this._apGroup.TabIndex = 1;
			this._apGroup.Text = "Accounts payable";
			// 
			// _creditorEntries
			// 
			this._creditorEntries.Enabled = false;
			this._creditorEntries.Location = new System.Drawing.Point(8, 30);
			this._creditorEntries.Name = "_creditorEntries";
			this._creditorEntries.Properties.Caption = "Creditor entries";
			this._creditorEntries.Size = new System.Drawing.Size(274, 18);
			this._creditorEntries.TabIndex = 10;
			this._creditorEntries.CheckStateChanged += new System.EventHandler(this.EnableNext);
			// 
			// _accountsPayable
			// 
			this._accountsPayable.Enabled = false;
			this._accountsPayable.Location = new System.Drawing.Point(8, 54);
			this._accountsPayable.Name = "_accountsPayable";
			this._accountsPayable.Properties.Caption = "Accounts payable";
			this._accountsPayable.Size = new System.Drawing.Size(274, 18);
			this._accountsPayable.TabIndex = 11;
			this._accountsPayable.CheckStateChanged += new System.EventHandler(this.EnableNext);
			// 
			// _glGroup
			// 
			this._glGroup.AppearanceCaption.Options.UseFont = true;
			this._glGroup.AppearanceCaption.Options.UseTextOptions = true;
			this._glGroup.AppearanceCaption.TextOptions.Alignment = System.Drawing.StringAlignment.Near;
			this._glGroup.Controls.Add(this._journalEntries);
			this._glGroup.Location = new System.Drawing.Point(322, 332);
			this._glGroup.Margin = new System.Windows.Forms.Padding(4);
			this._glGroup.Name = "_glGroup";
			this._glGroup.Padding = new System.Windows.Forms.Padding(3);
			this._glGroup.Size = new System.Drawing.Size(294, 50);
			this._glGroup.TabIndex = 4;
			this._glGroup.Text = "General ledger";
			// 
			// _journalEntries
			// 
			this._journalEntries.Enabled = false;
			this._journalEntries.Location = new System.Drawing.Point(8, 28);
			this._journalEntries.Name = "_journalEntries";
			this._journalEntries.Properties.Caption = "Journal entries";
			this._journalEntries.Size = new System.Drawing.Size(274, 18);
			this._journalEntries.TabIndex = 14;
			this._journalEntries.CheckStateChanged += new System.EventHandler(this.EnableNext);
			// 
			// _enableDisable
			// 
			this._enableDisable.CausesValidation = false;
			this._enableDisable.Location = new System.Drawing.Point(217, 384);
			this._enableDisable.Margin = new System.Windows.Forms.Padding(4);
			this._enableDisable.Name = "_enableDisable";
			this._enableDisable.Size = new System.Drawing.Size(200, 20);
			this._enableDisable.TabIndex = 1003;
			this._enableDisable.Text = "Disable all entities";
			this._enableDisable.Click += new System.EventHandler(this._enableDisable_Click);
			// 
			// FormEntity
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(634, 455);
			this.Controls.Add(this._enableDisable);
			this.Controls.Add(this._arGroup);
			this.Controls.Add(this._glGroup);
			this.Controls.Add(this._apGroup);
			this.Controls.Add(this._generalGroup);
			this.Controls.Add(this._entityGroup);
			this.Name = "FormEntity";
			this.Controls.SetChildIndex(this._entityGroup, 0);
			this.Controls.SetChildIndex(this._generalGroup, 0);
			this.Controls.SetChildIndex(this._apGroup, 0);
			this.Controls.SetChildIndex(this._glGroup, 0);
			this.Controls.SetChildIndex(this._arGroup, 0);
			this.Controls.SetChildIndex(this._enableDisable, 0);
			((System.ComponentModel.ISupportInitialize)(this._entityGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._generalGroup)).EndInit();
			this._generalGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._periods.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._userNames.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._taxCodes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._dimensions.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._journals.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._legerAccounts.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._creditors.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._debtors.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._arGroup)).EndInit();
			this._arGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._debtorEntries.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._accountsReceivable.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._apGroup)).EndInit();
			this._apGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._creditorEntries.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._accountsPayable.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._glGroup)).EndInit();
			this._glGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._journalEntries.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
