/*
 * A wizard page that collects where and how extraction output is written: the target file, an
 * optional password, and client number and name. It also shows a read-only grid of the connector
 * parameters that apply. RefreshParameters fills the controls from the shared _main object, and
 * EnableNext keeps the Next button in step with the inputs. OnNextClick runs the entity warning,
 * CheckPassword and CheckFileName in that order. Only when all three pass does it copy the values
 * back into _main and hand over to the base wizard.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using System.IO;

namespace RENVAFEN {

	/// <summary>
	/// Each page keeps one reference to the shared RENVAFEN object, which it reads when refreshed
	/// and writes only when moving forward.
	/// </summary>
	public class FormDestination : GUI.FormWizardBase {

		public FormDestination (RENVAFEN main) {
			_main = main;
			InitializeComponent();
			Header = "Specify data destination";
		}

		/// <summary>
		/// Besides the colours and options the designer already sets, this turns on incremental
		/// search and the smart vertical scrollbar before the base initialisation runs.
		/// </summary>
		public override bool Initialize() {

			GridView view = _parameterView;
			view.Appearance.EvenRow.BackColor = Color.FromArgb(255, 255, 192);
			view.Appearance.EvenRow.Options.UseBackColor = true;
			view.OptionsView.EnableAppearanceEvenRow = true;

			view.OptionsView.ShowGroupPanel = false;
			view.OptionsView.ShowIndicator = false;
			view.OptionsBehavior.AllowIncrementalSearch = true;
			view.OptionsBehavior.SmartVertScrollBar = true;

			return base.Initialize();
		}

		public string FileName { get { return _filename.Text; } set { _filename.Text = value; } }

		/// <summary>
		/// Any failed check returns before base.OnNextClick, so the page stays open and _main keeps
		/// its previous values.
		/// </summary>
		public override void OnNextClick(object sender, System.EventArgs eventArgs) {
			// The warning defaults to No, so pressing Enter cancels.
			if (_main.Company.Connection.Connector.SupportedEntities != _main.Entities) {
				DialogResult result = DC.GUI.U4MessageBox.ShowWarning(
					"Warning: Some of the supported entities will not be extracted.\r\nAre you sure you want to continue extraction?",
					null,
					MessageBoxButtons.YesNo,
					MessageBoxDefaultButton.Button2);
				if (result == DialogResult.No) {
					return;
				}
			}

			if (!CheckPassword()) {
				return;
			}

			if (!CheckFileName()) {
				return;
			}

			_main.DestinationFilename = FileName;
			// With the checkbox cleared, an empty password is stored even if the text boxes still
			// hold text.
			_main.DestinationPassword = _password_enabled.Checked ? _password.Text : String.Empty;
			_main.ClientNumber = _clientNumber.Text;
			_main.ClientName = _clientName.Text;
			// The spin editor limits the value to 1 through 10,000,000, so the decimal always fits
			// in a long.
			_main.MaxRecords = Convert.ToInt64(_maxrecords.Value);

			base.OnNextClick(sender, eventArgs);
		}

		/// <summary>
		/// Going back checks only that the passwords match; the file is not validated until Next.
		/// </summary>
		public override void OnPreviousClick(object aSender, System.EventArgs eventArgs) {
			if (!CheckPassword()) {
				return;
			}

			base.OnPreviousClick(aSender, eventArgs);
		}

		/// <summary>
		/// The dialog opens on the folder and name already typed. RestoreDirectory puts the
		/// process's current directory back after the dialog closes.
		/// </summary>
		private void _filename_ButtonPressed(object aSender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs aEvent) {
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.AddExtension = true;
			dialog.CheckFileExists = false;
			dialog.CheckPathExists = true;
			dialog.FileName = Path.GetFileName(FileName);
			dialog.Filter = "DORVENIA FDS Exchange files(*.czr)|*.czr|All files (*.*)|*.*";
			dialog.InitialDirectory = Path.GetDirectoryName(FileName);
			dialog.RestoreDirectory = true;
			dialog.ValidateNames = true;

			if (dialog.ShowDialog() == DialogResult.OK) {
				FileName = dialog.FileName;
			}
		}

		/// <summary>
		/// This handler is wired to the view's ColumnChanged event. It makes each bound column
		/// neither editable nor focusable, keeping the grid display-only.
		/// </summary>
		public void OnViewColumnChanged(object sender, EventArgs args) {
			GridColumn column = sender as GridColumn;
			if (column != null) {
				column.OptionsColumn.AllowEdit = false;
				column.OptionsColumn.AllowFocus = false;
			}
		}

		public override bool RefreshParameters() {
			string fileName = _main.ProposeDestinationFileName();
			// The proposed name is put in the folder of the previous destination. For example,
			// C:\out\a.czr with proposal b.czr gives C:\out\b.czr. With no previous folder, the
			// user's Personal folder is used.
			string directoryName = Path.GetDirectoryName(_main.DestinationFilename);
			_destination_group.Text = _main.Connector.HelpName + ": Destination";

			if (String.IsNullOrEmpty(directoryName)) {
				directoryName = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
			FileName = Path.Combine(directoryName, fileName);
			_clientName.Text = _main.ClientName;
			_clientNumber.Text = _main.ClientNumber;
			_financialyear.Value = _main.Selection.General.YearPeriodFirst.Year;
			// A MaxRecords of 0 means no value was set, so the spin editor keeps its current
			// value.
			if (_main.MaxRecords != 0) {
				_maxrecords.Value = _main.MaxRecords;
			}

			BindingList<KeyValuePair<string, string>> parameterRows = new BindingList<KeyValuePair<string, string>>();
			foreach (TALDAVIA.DC.IParameter parameter in _main.ConnectorParameters.Values) {
				if (TALDAVIA.DC.Parameter.SelectParameter(_main.Entities, parameter)) {
					string name = parameter.Name;
					string value = parameter.ValueString;
					// Password values are replaced with the same number of asterisks, so "abc"
					// shows as "***".
					if (parameter.Type == TALDAVIA.DC.ParameterType.FilePassword || parameter.Type == TALDAVIA.DC.ParameterType.Password) {
						value = new string('*', value.Length);
					}
					// A row appears only when the parameter is selected for the chosen entities
					// and its group is active for the current connection, company and selection.
					if (_main.Connector.IsParameterGroupActive(
						parameter.Group,
						_main.Connection,
						_main.Company,
						_main.Selection
					)) {
						parameterRows.Add(new KeyValuePair<string, string>(name, value));
					}
				}
			}

			_parameterGrid.DataSource = parameterRows;
			// The first column gets a third of the grid width and the second gets the rest. For a
			// grid 607 wide, that is 200 and 407.
			_parameterView.Columns[0].Width = (int)(_parameterGrid.Width * 0.33);
			_parameterView.Columns[1].Width = _parameterGrid.Width - _parameterView.Columns[0].Width;

			return base.RefreshParameters();
		}

		/// <summary>
		/// Enabled is toggled rather than taken from Checked. This keeps the fields in step only
		/// because both start disabled while the box starts unchecked.
		/// </summary>
		private void _password_enabled_CheckedChanged(object aSender, System.EventArgs aEvent) {
			_password.Enabled = !_password.Enabled;
			_password_verify.Enabled = !_password_verify.Enabled;

			EnableNext(aSender, aEvent);
		}

		/// <summary>
		///Check if the filename is valid
		///1. The directory must exist
		///2. There is alreay an existing file: Ask if ok to overwrite
		///3. The directory is read only / write not allowed
		/// </summary>
		private bool CheckFileName() {
			if (!IsFileNameValid()) {
				return false;
			}

			string directoryName = Path.GetDirectoryName(FileName);
			string filename = Path.GetFileNameWithoutExtension(FileName);
			string extension = Path.GetExtension(FileName);
			// Files matching the name plus a wildcard before the extension also count as existing.
			// For out.czr, that includes out.1.czr.
			if (File.Exists(FileName) || Directory.GetFiles(directoryName, filename + "*.*" + extension).Length > 0) {
				DialogResult result = DC.GUI.U4MessageBox.ShowWarning(
					"The specified file already exists.\r\nDo you want to overwrite the existing file?",
					null,
					MessageBoxButtons.YesNo,
					MessageBoxDefaultButton.Button2);
				if (result == DialogResult.No) {
					return false;
				}
			}

			//Check if we have permission to write the file
			try {
				// This is a write test. It deletes the existing file, which the user has agreed to
				// overwrite, then creates and removes an empty file. Any exception, such as
				// missing rights, rejects the destination.
				if (File.Exists(FileName)) {
					File.Delete(FileName);
				}
				StreamWriter sw = File.CreateText(FileName);
				sw.Close();
				File.Delete(FileName);
			}
			catch (Exception) {
				DC.GUI.U4MessageBox.ShowWarning(
					"Can't write to the specified destination.\nPlease check your rights.",
					null,
					MessageBoxButtons.OK,
					MessageBoxDefaultButton.Button1);
				return false;
			}
			return true;
		}

#region CheckPassword
		/// <summary>
		/// The check runs only while the password box is enabled. string.Equals compares ordinally,
		/// so case matters. On a mismatch, both fields are cleared and focus moves to the first.
		/// </summary>
		private bool CheckPassword() {
			if (_password.Enabled) {
				if (!_password.Text.Equals(_password_verify.Text)) {
					DC.GUI.U4MessageBox.ShowWarning(
						"Please enter exactly the same case-sensitive password in both the password field and the password verification field.",
						null,
						MessageBoxButtons.OK,
						MessageBoxDefaultButton.Button1);
					_password.Text = _password_verify.Text = String.Empty;
					_password.Focus();
					return false;
				}
			}
			return true;
		}
#endregion

		/// <summary>
		/// Next is disabled when the filename is empty. With a password, it is also disabled when
		/// exactly one field is empty. Both empty or both filled enables Next, and a mismatch is
		/// left to CheckPassword.
		/// </summary>
		private void EnableNext(object sender, System.EventArgs eventArgs) {
			bool enable = true;

			if (String.IsNullOrEmpty(FileName)) {
        enable = false;
			}
			else if (_password_enabled.Checked) {
				bool passwordEmpty = String.IsNullOrEmpty(_password.Text);
				bool verificationEmpty = String.IsNullOrEmpty(_password_verify.Text);
				enable = !(passwordEmpty ^ verificationEmpty);
			}
			this[ButtonIndex.Next].Enabled = enable;
		}

		/// <summary>
		/// Checks run in order, and the first failure warns, focuses the filename box and returns
		/// false.
		/// </summary>
		private bool IsFileNameValid() {
			string directoryName;
			string filename;
			// Any exception while splitting the path is reported as invalid directory characters.
			// This includes a null directory name for a root path.
			try {
				directoryName = Path.GetDirectoryName(FileName);
				filename = FileName.Substring(directoryName.Length + 1);
			}
			catch (Exception) {
				DC.GUI.U4MessageBox.ShowWarning(
					"The specified directoryname contains invalid characters.",
					null,
					MessageBoxButtons.OK,
					MessageBoxDefaultButton.Button1);
				_filename.Focus();
				return false;
			}

			if (FileName.IndexOfAny(Path.GetInvalidPathChars()) >= 0) {
				DC.GUI.U4MessageBox.ShowWarning(
					"The specified directoryname contains invalid characters.",
					null,
					MessageBoxButtons.OK,
					MessageBoxDefaultButton.Button1);
				_filename.Focus();
				return false;
			}

			if (filename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) {
				DC.GUI.U4MessageBox.ShowWarning(
					"The specified filename contains invalid characters.",
					null,
					MessageBoxButtons.OK,
					MessageBoxDefaultButton.Button1);
				_filename.Focus();
				return false;
			}

			// Only an existing folder passes; this method creates no folders.
			if (!Directory.Exists(directoryName)) {
				DC.GUI.U4MessageBox.ShowWarning(
					"The specified directory does not exist.",
					null,
					MessageBoxButtons.OK,
					MessageBoxDefaultButton.Button1);
				_filename.Focus();
				return false;
			}

			var file = Path.GetFileName(FileName);
			if (file != null && file.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) {
				DC.GUI.U4MessageBox.ShowWarning(
					"The specified filename contains invalid characters.",
					null,
					MessageBoxButtons.OK,
					MessageBoxDefaultButton.Button1);
				_filename.Focus();
				return false;
			}

			//FileName can not contain '=' or ';', because the it is a part of the connection string for the Output connection
			if (FileName.IndexOfAny(new char[] { '=', ';' }) >= 0) {
				DC.GUI.U4MessageBox.ShowWarning(
					"The specified path contains invalid characters.",
					null,
					MessageBoxButtons.OK,
					MessageBoxDefaultButton.Button1);
				_filename.Focus();
				return false;
			}

			return true;
		}

#region "Windows Form Designer generated code"
		/// <summary>
		/// _components stays null unless designer components are added to it, so disposal falls
		/// through to the base.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && _components != null) {
				_components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer _components;
		private DevExpress.XtraEditors.LabelControl _label_ClientName;
		private DevExpress.XtraEditors.LabelControl _label_ClientNumber;
		private DevExpress.XtraEditors.LabelControl _label_UsePassword;
		private DevExpress.XtraEditors.LabelControl _label_filename;
		private DevExpress.XtraEditors.LabelControl _label_FinancialYear;
		private DevExpress.XtraEditors.LabelControl _label_password;
		private DevExpress.XtraEditors.LabelControl _label_password_verify;

		private DevExpress.XtraEditors.ButtonEdit _filename;
		private DevExpress.XtraEditors.CheckEdit _password_enabled;
		private DevExpress.XtraEditors.GroupControl _destination_group;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.SpinEdit _maxrecords;
		private DevExpress.XtraEditors.SpinEdit _financialyear;
		private DevExpress.XtraEditors.TextEdit _clientName;
		private DevExpress.XtraEditors.TextEdit _clientNumber;
		private DevExpress.XtraEditors.TextEdit _password;
		private DevExpress.XtraEditors.TextEdit _password_verify;
		private DevExpress.XtraGrid.Views.Grid.GridView _parameterView;

		private DevExpress.XtraGrid.GridControl _parameterGrid;
		/// <summary>
		/// TextChanged on the filename, password and client boxes all call EnableNext. The
		/// financial year, maximum-lines label and max-records controls are created hidden.
		/// </summary>
		private void InitializeComponent() {
			_destination_group = new DevExpress.XtraEditors.GroupControl();
			_clientName = new DevExpress.XtraEditors.TextEdit();
			_clientNumber = new DevExpress.XtraEditors.TextEdit();
			_label_ClientName = new DevExpress.XtraEditors.LabelControl();
			_label_ClientNumber = new DevExpress.XtraEditors.LabelControl();
			_financialyear = new DevExpress.XtraEditors.SpinEdit();
			labelControl3 = new DevExpress.XtraEditors.LabelControl();
			_parameterGrid = new DevExpress.XtraGrid.GridControl();
			_parameterView = new DevExpress.XtraGrid.Views.Grid.GridView();
			_label_FinancialYear = new DevExpress.XtraEditors.LabelControl();
			_maxrecords = new DevExpress.XtraEditors.SpinEdit();
			_label_UsePassword = new DevExpress.XtraEditors.LabelControl();
			_password_enabled = new DevExpress.XtraEditors.CheckEdit();
			_password_verify = new DevExpress.XtraEditors.TextEdit();
			_label_password_verify = new DevExpress.XtraEditors.LabelControl();
			_password = new DevExpress.XtraEditors.TextEdit();
			_label_password = new DevExpress.XtraEditors.LabelControl();
			_label_filename = new DevExpress.XtraEditors.LabelControl();
			_filename = new DevExpress.XtraEditors.ButtonEdit();
			((System.ComponentModel.ISupportInitialize)(_destination_group)).BeginInit();
			_destination_group.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._clientName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._clientNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._financialyear.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._parameterGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._parameterView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._maxrecords.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._password_enabled.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._password_verify.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._password.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._filename.Properties)).BeginInit();
			base.SuspendLayout();
			// 
			// destination_group
			// 
			_destination_group.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Bold);
			_destination_group.AppearanceCaption.Options.UseFont = true;
			_destination_group.Controls.Add(this._clientName);
			_destination_group.Controls.Add(this._clientNumber);
			_destination_group.Controls.Add(this._label_ClientName);
			_destination_group.Controls.Add(this._label_ClientNumber);
			_destination_group.Controls.Add(this._financialyear);
			_destination_group.Controls.Add(this.labelControl3);
			_destination_group.Controls.Add(this._parameterGrid);
			_destination_group.Controls.Add(this._label_FinancialYear);
			_destination_group.Controls.Add(this._maxrecords);
			_destination_group.Controls.Add(this._label_UsePassword);
			_destination_group.Controls.Add(this._password_enabled);
			_destination_group.Controls.Add(this._password_verify);
			_destination_group.Controls.Add(this._label_password_verify);
			_destination_group.Controls.Add(this._password);
			_destination_group.Controls.Add(this._label_password);
			_destination_group.Controls.Add(this._label_filename);
			_destination_group.Controls.Add(this._filename);
			_destination_group.Location = new System.Drawing.Point(8, 117);
			_destination_group.Margin = new System.Windows.Forms.Padding(4);
			_destination_group.Name = "_destination_group";
			_destination_group.Size = new System.Drawing.Size(620, 290);
			_destination_group.TabIndex = 6;
			_destination_group.Text = "Destination";
			// 
			// _clientName
			// 
			_clientName.Location = new System.Drawing.Point(400, 250);
			_clientName.Margin = new System.Windows.Forms.Padding(4);
			_clientName.Name = "_clientName";
			_clientName.Properties.Mask.UseMaskAsDisplayFormat = true;
			_clientName.Properties.ValidateOnEnterKey = true;
			_clientName.Size = new System.Drawing.Size(214, 20);
			_clientName.TabIndex = 16;
			_clientName.TextChanged += EnableNext;
			// 
			// _clientNumber
			// 
			_clientNumber.Location = new System.Drawing.Point(400, 223);
			_clientNumber.Margin = new System.Windows.Forms.Padding(4);
			_clientNumber.Name = "_clientNumber";
			_clientNumber.Properties.Mask.UseMaskAsDisplayFormat = true;
			_clientNumber.Properties.ValidateOnEnterKey = true;
			_clientNumber.Size = new System.Drawing.Size(47, 20);
			_clientNumber.TabIndex = 15;
			_clientNumber.TextChanged += EnableNext;
			// 
			// _label_ClientName
			// 
			_label_ClientName.Appearance.Options.UseTextOptions = true;
			_label_ClientName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			_label_ClientName.Location = new System.Drawing.Point(310, 253);
			_label_ClientName.Margin = new System.Windows.Forms.Padding(4);
			_label_ClientName.Name = "_label_ClientName";
			_label_ClientName.Size = new System.Drawing.Size(80, 13);
			_label_ClientName.TabIndex = 14;
			_label_ClientName.Text = "Client name";
			// 
			// _label_ClientNumber
			// 
			_label_ClientNumber.Appearance.Options.UseTextOptions = true;
			_label_ClientNumber.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			_label_ClientNumber.Location = new System.Drawing.Point(310, 226);
			_label_ClientNumber.Margin = new System.Windows.Forms.Padding(4);
			_label_ClientNumber.Name = "_label_ClientNumber";
			_label_ClientNumber.Size = new System.Drawing.Size(80, 13);
			_label_ClientNumber.TabIndex = 13;
			_label_ClientNumber.Text = "Client number";
			// 
			// _financialyear
			// 
			this._financialyear.EditValue = (decimal)2010;
			this._financialyear.Location = new System.Drawing.Point(400, 196);
			this._financialyear.Name = "_financialyear";
			this._financialyear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this._financialyear.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this._financialyear.Properties.Mask.EditMask = "d";
			this._financialyear.Properties.MaxValue = new decimal(2050);
			this._financialyear.Properties.MinValue = new decimal(1950);
			this._financialyear.Size = new System.Drawing.Size(47, 20);
			this._financialyear.TabIndex = 12;
			this._financialyear.ToolTip = "This is the financial year to be used in Financial Data Suite NOT the financial year used in source application!";
			this._financialyear.Visible = false;
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl3.Location = new System.Drawing.Point(242, 137);
			this.labelControl3.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(108, 13);
			this.labelControl3.TabIndex = 11;
			this.labelControl3.Text = "Maximum lines per file";
			this.labelControl3.Visible = false;
			// 
			// _parameterGrid
			// 
			this._parameterGrid.Location = new System.Drawing.Point(7, 26);
			this._parameterGrid.MainView = this._parameterView;
			this._parameterGrid.Margin = new System.Windows.Forms.Padding(4);
			this._parameterGrid.Name = "_parameterGrid";
			this._parameterGrid.Size = new System.Drawing.Size(607, 128);
			this._parameterGrid.TabIndex = 10;
			this._parameterGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._parameterView});
			// 
			// _parameterView
			// 
			this._parameterView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this._parameterView.Appearance.EvenRow.Options.UseBackColor = true;
			this._parameterView.CustomizationFormBounds = new System.Drawing.Rectangle(0, 395, 216, 178);
			this._parameterView.GridControl = this._parameterGrid;
			this._parameterView.Name = "_parameterView";
			this._parameterView.OptionsBehavior.Editable = false;
			this._parameterView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._parameterView.OptionsView.ShowGroupPanel = false;
			this._parameterView.OptionsView.ShowIndicator = false;
			this._parameterView.ColumnChanged += OnViewColumnChanged;
			// 
			// _label_FinancialYear
			// 
			this._label_FinancialYear.Appearance.Options.UseTextOptions = true;
			this._label_FinancialYear.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._label_FinancialYear.Location = new System.Drawing.Point(310, 200);
			this._label_FinancialYear.Margin = new System.Windows.Forms.Padding(4);
			this._label_FinancialYear.Name = "_label_FinancialYear";
			this._label_FinancialYear.Size = new System.Drawing.Size(80, 13);
			this._label_FinancialYear.TabIndex = 9;
			this._label_FinancialYear.Text = "Financial year";
			this._label_FinancialYear.Visible = false;
			// 
			// _maxrecords
			// 
			this._maxrecords.EditValue = (decimal)10000000;
			this._maxrecords.Location = new System.Drawing.Point(202, 196);
			this._maxrecords.Name = "_maxrecords";
			this._maxrecords.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this._maxrecords.Properties.Increment = 1000000;
			this._maxrecords.Properties.Mask.EditMask = "d";
			this._maxrecords.Properties.MaxValue = new decimal(10000000);
			this._maxrecords.Properties.MinValue = new decimal(1);
			this._maxrecords.Size = new System.Drawing.Size(107, 20);
			this._maxrecords.TabIndex = 8;
			this._maxrecords.Visible = false;
			// 
			// _label_UsePassword
			// 
			this._label_UsePassword.Appearance.Options.UseTextOptions = true;
			this._label_UsePassword.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._label_UsePassword.Location = new System.Drawing.Point(12, 200);
			this._label_UsePassword.Margin = new System.Windows.Forms.Padding(4);
			this._label_UsePassword.Name = "_label_UsePassword";
			this._label_UsePassword.Size = new System.Drawing.Size(70, 13);
			this._label_UsePassword.TabIndex = 7;
			this._label_UsePassword.Text = "Use password";
			// 
			// _password_enabled
			// 
			this._password_enabled.Location = new System.Drawing.Point(98, 198);
			this._password_enabled.Name = "_password_enabled";
			this._password_enabled.Properties.Caption = "";
			this._password_enabled.Size = new System.Drawing.Size(19, 18);
			this._password_enabled.TabIndex = 6;
			this._password_enabled.CheckedChanged += _password_enabled_CheckedChanged;
			// 
			// _password_verify
			// 
			this._password_verify.Enabled = false;
			this._password_verify.Location = new System.Drawing.Point(100, 250);
			this._password_verify.Margin = new System.Windows.Forms.Padding(4);
			this._password_verify.Name = "_password_verify";
			this._password_verify.Properties.PasswordChar = '*';
			this._password_verify.Size = new System.Drawing.Size(160, 20);
			this._password_verify.TabIndex = 5;
			this._password_verify.TextChanged += EnableNext;
			// 
			// _label_password_verify
			// 
			this._label_password_verify.Appearance.Options.UseTextOptions = true;
			this._label_password_verify.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._label_password_verify.Location = new System.Drawing.Point(12, 253);
			this._label_password_verify.Margin = new System.Windows.Forms.Padding(4);
			this._label_password_verify.Name = "_label_password_verify";
			this._label_password_verify.Size = new System.Drawing.Size(70, 13);
			this._label_password_verify.TabIndex = 4;
			this._label_password_verify.Text = "Verify";
			// 
			// _password
			// 
			this._password.Enabled = false;
			this._password.Location = new System.Drawing.Point(100, 223);
			this._password.Margin = new System.Windows.Forms.Padding(4);
			this._password.Name = "_password";
			this._password.Properties.PasswordChar = '*';
			this._password.Size = new System.Drawing.Size(160, 20);
			this._password.TabIndex = 3;
			this._password.TextChanged += EnableNext;
			// 
			// _label_password
			// 
			this._label_password.Appearance.Options.UseTextOptions = true;
			this._label_password.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._label_password.Location = new System.Drawing.Point(12, 226);
			this._label_password.Margin = new System.Windows.Forms.Padding(4);
			this._label_password.Name = "_label_password";
			this._label_password.Size = new System.Drawing.Size(70, 13);
			this._label_password.TabIndex = 2;
			this._label_password.Text = "Password";
			// 
			// _label_filename
			// 
			this._label_filename.Appearance.Options.UseTextOptions = true;
			this._label_filename.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._label_filename.Location = new System.Drawing.Point(12, 173);
			this._label_filename.Margin = new System.Windows.Forms.Padding(4);
			this._label_filename.Name = "_label_filename";
			this._label_filename.Size = new System.Drawing.Size(70, 13);
			this._label_filename.TabIndex = 1;
			this._label_filename.Text = "Filename";
			// 
			// _filename
			// 
			this._filename.EditValue = "output.czr";
			this._filename.Location = new System.Drawing.Point(100, 170);
			this._filename.Margin = new System.Windows.Forms.Padding(4);
			this._filename.Name = "_filename";
			this._filename.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this._filename.Size = new System.Drawing.Size(514, 20);
			this._filename.TabIndex = 0;
			this._filename.TextChanged += EnableNext;
			this._filename.ButtonPressed += this._filename_ButtonPressed;
			// 
			// FormDestination
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(634, 455);
			this.Controls.Add(this._destination_group);
			this.Name = "FormDestination";
			this.Controls.SetChildIndex(this._destination_group, 0);
			((System.ComponentModel.ISupportInitialize)(_destination_group)).EndInit();
			_destination_group.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._clientName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._clientNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._financialyear.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._parameterGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._parameterView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._maxrecords.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._password_enabled.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._password_verify.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._password.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._filename.Properties)).EndInit();
			this.ResumeLayout(false);
		}
#endregion
		/// <summary>
		/// This is set once in the constructor and shared with the rest of the wizard.
		/// </summary>
		private readonly RENVAFEN _main;
	}
}
