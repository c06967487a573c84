/*
 * Runs a data import on a background worker and shows its log and progress on a wizard page. When
 * the form is first shown, it creates a BackgroundWorker that runs the main object's Import,
 * passing this form as the argument. Progress reports come back through ProgressChanged, which
 * routes message text into the log by its first character and moves two progress bars. Log rows
 * live in two DataTables owned by the main object: LogTableView, which is bound to the grid, and
 * LogTable. Initialize must build and clear both tables before the worker starts.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DC.GUI;
using RENVAFEN.GUI;
using RENVAFEN.Properties;

namespace RENVAFEN
{
    public class FormImport : FormWizardBase
    {
        private readonly RENVAFEN _main;
        private readonly DataTable _table = new DataTable();
        /// <summary>
        /// Non-null only while an import runs: it is set in FormImport_Shown and cleared in
        /// ProgressComplete, and OnCancelClick relies on it to decide whether to act.
        /// </summary>
        private BackgroundWorker _bgw;
        /// <summary>
        /// The dialog shown while a cancel is pending; ProgressComplete closes it when the worker
        /// finishes.
        /// </summary>
        private FormProgress _cancelPendingForm;

        private IContainer _components;
        private ProgressBarControl _progress_total;
        private DevExpress.XtraGrid.GridControl _log;
        private GridView _log_view;
        private ProgressBarControl _progress;
        private DevExpress.XtraGrid.Columns.GridColumn _time;
        private DevExpress.XtraGrid.Columns.GridColumn _message;
        private DevExpress.XtraGrid.Columns.GridColumn _date;
        private SimpleButton _buttonCancel;

        private DateTime _start = DateTime.MinValue;

        /// <summary>
        /// Finish stays disabled until the worker completes, and Back is hidden, so the user cannot
        /// leave the page mid-import.
        /// </summary>
        public FormImport(RENVAFEN main)
        {
            _main = main;
            InitializeComponent();

            Header = "Importing data";
            this[ButtonIndex.Back].Visible = false;
            this[ButtonIndex.Custom2].Visible = false;
            this[ButtonIndex.Next].Enabled = false;
            this[ButtonIndex.Next].Text = "&Finish";

            _progress.Position = 0;
            _progress_total.Position = 0;
        }

        public override bool Initialize()
        {
            // Columns are added only when a table has none, because adding an existing column name
            // to a DataTable throws, which would happen when the page is initialized again.
            if (_main.LogTableView.Columns.Count == 0) InitializeLogTable(_main.LogTableView);
            if (_main.LogTable.Columns.Count == 0) InitializeLogTable(_main.LogTable);

            // Clearing drops rows left from a previous run but keeps the columns.
            _main.LogTableView.Clear();
            _main.LogTable.Clear();

            _log.DataSource = _main.LogTableView;

            // Only LogTableView's detail columns are set to Hidden; LogTable keeps the default
            // mapping.
            _main.LogTableView.Columns["originalMessage"].ColumnMapping = MappingType.Hidden;
            _main.LogTableView.Columns["exMessage"].ColumnMapping = MappingType.Hidden;
            _main.LogTableView.Columns["exSource"].ColumnMapping = MappingType.Hidden;
            _main.LogTableView.Columns["exId"].ColumnMapping = MappingType.Hidden;
            _main.LogTableView.Columns["exInnerException"].ColumnMapping = MappingType.Hidden;
            _main.LogTableView.Columns["exStackTrace"].ColumnMapping = MappingType.Hidden;
            _main.LogTableView.Columns["LogTypeFlag"].ColumnMapping = MappingType.Hidden;
            _main.LogTableView.Columns["exInfo"].ColumnMapping = MappingType.Hidden;

            return base.Initialize();
        }

        /// <summary>
        /// Column order is relied on elsewhere: LogReplace and LogUpdate address Message as index 2
        /// and originalMessage as index 3.
        /// </summary>
        private static void InitializeLogTable(DataTable logTable)
        {
            logTable.Columns.Add("Date");
            logTable.Columns.Add("Time");
            logTable.Columns.Add("Message");
            logTable.Columns.Add("originalMessage");
            logTable.Columns.Add("exMessage");
            logTable.Columns.Add("exSource");
            logTable.Columns.Add("exId");
            logTable.Columns.Add("exInnerException");
            logTable.Columns.Add("exStackTrace");
            logTable.Columns.Add("LogTypeFlag");
            logTable.Columns.Add("exInfo");
        }

        public void Log(object value, Exception ex = null, bool showMessage = false)
        {
            Log(value.ToString(), ex, showMessage);
        }

        public void Log(string message, Exception ex = null, bool showMessage = false)
        {
            _main.Log(message, ex);
            // Focusing the last row keeps the newest log entry in view.
            _log_view.FocusedRowHandle = _log_view.RowCount - 1;
            if (showMessage) U4MessageBox.ShowWarning(message, ex, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
        }

        public void LogReplace(string message)
        {
            // Overwrites only Message in the last row of both tables; originalMessage is left as
            // it was, unlike in LogUpdate.
            _main.LogTableView.Rows[_log_view.RowCount - 1][2] = message;
            _main.LogTable.Rows[_main.LogTable.Rows.Count - 1][2] = message;
        }

        public void LogUpdate(string message)
        {
            // Appends to both Message and originalMessage of the last row in each table.
            _main.LogTableView.Rows[_log_view.RowCount - 1][2] += message;
            _main.LogTableView.Rows[_log_view.RowCount - 1][3] += message;
            _main.LogTable.Rows[_main.LogTable.Rows.Count - 1][2] += message;
            _main.LogTable.Rows[_main.LogTable.Rows.Count - 1][3] += message;
        }

        private void FormImport_Shown(object sender, EventArgs eventArgs)
        {
            _bgw = new BackgroundWorker();
            _bgw.DoWork += _main.Import;
            _bgw.ProgressChanged += ProgressChanged;
            // Both completion handlers are attached, and the main object's handler runs first
            // because it was added first.
            _bgw.RunWorkerCompleted += _main.ProgressComplete;
            _bgw.RunWorkerCompleted += ProgressComplete;
            _bgw.WorkerReportsProgress = true;
            _bgw.WorkerSupportsCancellation = true;
            _main.ImportWorker = _bgw;
            _start = DateTime.UtcNow;
            // This form reaches Import as the DoWorkEventArgs argument.
            _bgw.RunWorkerAsync(this);
        }

        private void ProgressChanged(object sender, ProgressChangedEventArgs eventArgs)
        {
            // UserState must be a Progress, or the cast throws. A leading '=' replaces the last
            // log message, and '+' appends to it, so "+ done" after "Copying" gives "Copying
            // done". Any other text adds a new entry.
            var progress = (Progress) eventArgs.UserState;
            if (!string.IsNullOrEmpty(progress.Message))
            {
                switch (progress.Message[0])
                {
                    case '=':
                        LogReplace(progress.Message.Substring(1));
                        break;
                    case '+':
                        LogUpdate(progress.Message.Substring(1));
                        break;
                    default:
                        Log(progress.Message, progress.Exception, progress.ShowMessage);
                        break;
                }
            }
            // Percentage moves the step bar forward. A negative value fills it, and reaching 100
            // restarts it, so 60 followed by +40 resets it to 0.
            if (progress.Percentage < 0)
            {
                _progress.Position = 100;
            }
            else
            {
                _progress.Position += progress.Percentage;
                if (_progress.Position >= 100) _progress.Position = 0;
            }
            // The total bar uses ReportProgress's percentage, adds to the current position without
            // wrapping, and fills when the value is negative.
            if (eventArgs.ProgressPercentage < 0)
            {
                _progress_total.Position = 100;
            }
            else
            {
                _progress_total.Position += eventArgs.ProgressPercentage;
            }
        }

        private void ProgressComplete(object sender, RunWorkerCompletedEventArgs eventArgs)
        {
            // With _bgw cleared, later Cancel clicks only show the prompt.
            _bgw = null;
            if (_cancelPendingForm != null)
            {
                _cancelPendingForm.Close();
                _cancelPendingForm = null;
            }
            this[ButtonIndex.Next].Enabled = true;
            _buttonCancel.Enabled = false;
            this[ButtonIndex.Custom4].Enabled = false;
        }

        public override void OnCancelClick(object sender, EventArgs eventArgs)
        {
            // The prompt appears even when no import runs, but its answer is then ignored.
            var result = U4MessageBox.ShowWarning(Resources.MSG_CANCEL_EXTRACTION, null, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);
            if (_bgw != null && result == DialogResult.Yes)
            {
                var connection = _main.Connection as TALDAVIA.DC.Connection;
                // Cancellation is signalled by setting ImportCancelled on the main connection and
                // on the selected company's connection, skipping any that are empty.
                if (connection != null && !connection.IsEmpty) connection.ImportCancelled = true;
                TALDAVIA.DC.Connection companyConnection = null;
                if (_main.Selection.Company != null) companyConnection = _main.Selection.Company.Connection as TALDAVIA.DC.Connection;
                if (companyConnection != null && !companyConnection.IsEmpty) companyConnection.ImportCancelled = true;
                this[ButtonIndex.Custom4].Visible = true;
                this[ButtonIndex.Custom4].Enabled = false;
                _buttonCancel.Visible = false;
                // The pending dialog appears only when a company connection exists and none is
                // already open.
                if (_cancelPendingForm == null && companyConnection != null)
                {
                    _cancelPendingForm = new FormProgress(Resources.MSG_CANCEL_PENDING);
                    // Centers the dialog over this form: with a width of 634 and a dialog width of
                    // 300, it sits 167 pixels in from Location.X.
                    _cancelPendingForm.Location = new System.Drawing.Point(Location.X + (Width - _cancelPendingForm.Width)/2, Location.Y + (Height - _cancelPendingForm.Height)/2);
                    _cancelPendingForm.Show();
                }
                this[ButtonIndex.Custom4].Enabled = true;
            }
        }

        #region designer crap
        protected override void Dispose(bool disposing)
        {
            if (disposing && _components != null)
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Date column is defined but never made visible, so the grid shows only Time and
        /// Message. The Shown and cancel-button handlers wired here are what start and cancel the
        /// import.
        /// </summary>
        private void InitializeComponent()
        {
            this._progress_total = new DevExpress.XtraEditors.ProgressBarControl();
            this._log = new DevExpress.XtraGrid.GridControl();
            this._log_view = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._date = new DevExpress.XtraGrid.Columns.GridColumn();
            this._time = new DevExpress.XtraGrid.Columns.GridColumn();
            this._message = new DevExpress.XtraGrid.Columns.GridColumn();
            this._progress = new DevExpress.XtraEditors.ProgressBarControl();
            this._buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._progress_total.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._log)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._log_view)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._progress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _progress_total
            // 
            this._progress_total.EditValue = 20;
            this._progress_total.Location = new System.Drawing.Point(22, 393);
            this._progress_total.Name = "_progress_total";
            this._progress_total.Size = new System.Drawing.Size(592, 10);
            this._progress_total.TabIndex = 11;
            // 
            // _log
            // 
            this._log.Location = new System.Drawing.Point(22, 116);
            this._log.MainView = this._log_view;
            this._log.Name = "_log";
            this._log.Size = new System.Drawing.Size(592, 263);
            this._log.TabIndex = 12;
            this._log.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._log_view});
            // 
            // _log_view
            // 
            this._log_view.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._date,
            this._time,
            this._message});
            this._log_view.CustomizationFormBounds = new System.Drawing.Rectangle(452, 448, 208, 170);
            this._log_view.GridControl = this._log;
            this._log_view.Name = "_log_view";
            this._log_view.OptionsView.ShowGroupPanel = false;
            this._log_view.OptionsView.ShowHorzLines = false;
            this._log_view.OptionsView.ShowIndicator = false;
            this._log_view.OptionsView.ShowVertLines = false;
            // 
            // _date
            // 
            this._date.Caption = "Date";
            this._date.FieldName = "Date";
            this._date.Name = "_date";
            this._date.OptionsColumn.AllowEdit = false;
            this._date.OptionsColumn.AllowFocus = false;
            // 
            // _time
            // 
            this._time.Caption = "Time";
            this._time.FieldName = "Time";
            this._time.Name = "_time";
            this._time.OptionsColumn.AllowEdit = false;
            this._time.OptionsColumn.AllowFocus = false;
            this._time.Visible = true;
            this._time.VisibleIndex = 0;
            this._time.Width = 81;
            // 
            // _message
            // 
            this._message.Caption = "Message";
            this._message.FieldName = "Message";
            this._message.Name = "_message";
            this._message.OptionsColumn.AllowEdit = false;
            this._message.OptionsColumn.AllowFocus = false;
            this._message.Visible = true;
            this._message.VisibleIndex = 1;
            this._message.Width = 591;
            // 
            // _progress
            // 
            this._progress.EditValue = 20;
            this._progress.Location = new System.Drawing.Point(22, 384);
            this._progress.Name = "_progress";
            this._progress.Size = new System.Drawing.Size(592, 10);
            this._progress.TabIndex = 13;
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Location = new System.Drawing.Point(527, 420);
            this._buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(100, 28);
            this._buttonCancel.TabIndex = 1002;
            this._buttonCancel.Text = "&Cancel";
            this._buttonCancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // FormImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(634, 455);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._progress);
            this.Controls.Add(this._log);
            this.Controls.Add(this._progress_total);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "FormImport";
            this.Shown += new System.EventHandler(this.FormImport_Shown);
            this.Controls.SetChildIndex(this._progress_total, 0);
            this.Controls.SetChildIndex(this._log, 0);
            this.Controls.SetChildIndex(this._progress, 0);
            this.Controls.SetChildIndex(this._buttonCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this._progress_total.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._log)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._log_view)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._progress.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
