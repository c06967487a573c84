/*
 * Lets the user pick a database on the SQL Server named by a connection string, leaving out the
 * system databases. When the form is shown, a BackgroundWorker reads the names while a modal
 * progress form blocks the UI thread. The names are then loaded into a tree under one root node.
 * Only non-root nodes enable OK or close the dialog, and SelectedDatabase reads the name from the
 * focused node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DC.GUI;

namespace RENVAFEN.GUI
{
	public class FormSQLDatabase : FormBase
	{
		/// <summary>
		/// System database names to exclude. Lookups ignore case, so "MASTER" is also dropped. Only
		/// the keys are checked; the values stay empty.
		/// </summary>
		private static readonly Dictionary<string, string> _database_name_filter;
		private readonly string _connection_string = string.Empty;

		private IContainer components;
		private XtraTabControl _tab_control;
		private XtraTabPage _tab_database;
		private SimpleButton _button_ok;
		private SimpleButton _button_cancel;
		private SimpleButton _button_help;
		private LabelControl _label1;
		private ImageList _image_list1;
		private TreeList _databases;
		private TreeListColumn _database_name;

		public string SelectedDatabase
		{
			get
			{
				string result = string.Empty;
				// The root "Database" node is appended first and gets Id 0, so focusing it yields
				// an empty string rather than "Database".
				if (_databases.FocusedNode.Id > 0)
				{
					result = Convert.ToString(_databases.FocusedNode.GetValue(0));
				}
				return result;
			}
		}

		static FormSQLDatabase()
		{
			_database_name_filter = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			_database_name_filter.Add("master", string.Empty);
			_database_name_filter.Add("model", string.Empty);
			_database_name_filter.Add("msdb", string.Empty);
			_database_name_filter.Add("tempdb", string.Empty);
		}

		public FormSQLDatabase(string aConnectionString)
		{
			InitializeComponent();
			_connection_string = aConnectionString;
		}

		protected override void OnShown(EventArgs aArg)
		{
			base.OnShown(aArg);

			// Enumerate and display databases on this server
			EnumerateAndDisplayDatabases(_connection_string);
		}

		private void DisplayDatabases(IEnumerable<string> aDatabases)
		{
			_databases.BeginUpdate();
			try
			{
				_databases.ClearNodes();
				// Appending the root first is what gives it Id 0, which every Id > 0 check in this
				// form relies on to tell it apart from database nodes.
				TreeListNode node_database = _databases.AppendNode(null, -1);
				node_database.SetValue(0, "Database");
				node_database.ImageIndex = 0;
				node_database.SelectImageIndex = 0;

				// A null list from a failed enumeration leaves only the collapsed root in the
				// tree.
				if (aDatabases != null)
				{
					foreach (string database in aDatabases)
					{
						TreeListNode node = _databases.AppendNode(null, node_database);
						node.SetValue(0, database);
						node.ImageIndex = 1;
						node.SelectImageIndex = 1;
					}
					node_database.Expanded = true;
				}
			}
			finally
			{
				_databases.EndUpdate();
				_databases.Select();
			}
		}

		private void EnumerateAndDisplayDatabases(string aConnectionString)
		{
			using (FormProgress form = new FormProgress("Enumerating databases..."))
			{
				// Centers the progress form over this form. For example, a 400-wide form at X=100
				// with a 200-wide progress form gives X=200.
				form.Location = new Point(Location.X + (Width - form.Width)/2, Location.Y + (Height - form.Height)/2);
				try
				{
					using (BackgroundWorker worker = new BackgroundWorker())
					{
						IList<string> database_names = null;
						worker.DoWork += (o, x) =>
						{
							try
							{
								database_names = EnumerateDatabases(aConnectionString);
							}
							catch (SqlException ex)
							{
								// DoWork runs off the UI thread, so the progress form is closed
								// through Invoke. database_names stays null, so only the root is
								// shown. Exceptions other than SqlException reach
								// RunWorkerCompleted as x.Error instead.
								if (form.IsHandleCreated) form.Invoke(new MethodInvoker(form.Close));
								U4MessageBox.ShowWarning($"Enumerating databases failed: {ex.Message}", null, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
							}
						};
						worker.RunWorkerCompleted += (o, x) =>
						{
							// RunWorkerCompleted runs on the UI thread, so the tree can be filled
							// directly here.
							DisplayDatabases(database_names);
							form.Close();
							if (x.Error != null) U4MessageBox.ShowWarning($"Enumerating databases failed: {x.Error.Message}", null, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
						};
						worker.RunWorkerAsync();
						// ShowDialog blocks here while pumping messages until the completed
						// handler, or the SqlException path, closes the form.
						form.ShowDialog();
					}
				}
				finally
				{
					form.Close();
				}
			}
		}

		private void _databases_DoubleClick(object aSender, EventArgs aArg)
		{
			if (aSender is TreeList)
			{
				TreeList tree = (TreeList) aSender;
				if (tree.FocusedNode != null && tree.FocusedNode.Id > 0)
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
		}

		private void _databases_FocusedNodeChanged(object aSender, FocusedNodeChangedEventArgs aArg)
		{
			// OK is enabled only while a database node (Id > 0) is focused.
			_button_ok.Enabled = (aArg.Node.Id > 0);
		}

		private static IList<string> EnumerateDatabases(string aConnectionString)
		{
			List<string> databases = new List<string>();
			using (SqlConnection connection = new SqlConnection(aConnectionString))
			{
				connection.Open();
				using (SqlCommand command = connection.CreateCommand())
				{
					command.CommandText = "sp_databases";
					command.CommandType = CommandType.StoredProcedure;
					using (SqlDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							string database_name = Convert.ToString(reader["DATABASE_NAME"]);
							// Empty names are skipped along with the filtered system names.
							if (!_database_name_filter.ContainsKey(database_name) && !string.IsNullOrEmpty(database_name))
							{
								databases.Add(database_name);
							}
						}
					}
				}
			}
			return databases;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Image index 0 is the server icon used for the root node and index 1 is the database
		/// icon. The ascending sort on the single name column orders the database nodes
		/// alphabetically.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSQLDatabase));
			_tab_control = new XtraTabControl();
			_tab_database = new XtraTabPage();
			_databases = new TreeList();
			_database_name = new TreeListColumn();
			_image_list1 = new ImageList(components);
			_label1 = new LabelControl();
			_button_ok = new SimpleButton();
			_button_cancel = new SimpleButton();
			_button_help = new SimpleButton();
			((ISupportInitialize) _tab_control).BeginInit();
			_tab_control.SuspendLayout();
			_tab_database.SuspendLayout();
			((ISupportInitialize) _databases).BeginInit();
			SuspendLayout();

			_tab_control.Location = new Point(13, 11);
			_tab_control.Margin = new Padding(4);
			_tab_control.Name = "_tab_control";
			_tab_control.SelectedTabPage = _tab_database;
			_tab_control.Size = new Size(368, 318);
			_tab_control.TabIndex = 0;
			_tab_control.TabPages.AddRange(new XtraTabPage[] { _tab_database });
			_tab_control.Text = "mTab";

			_tab_database.Controls.Add(_databases);
			_tab_database.Controls.Add(_label1);
			_tab_database.Name = "_tab_database";
			_tab_database.Size = new Size(359, 288);
			_tab_database.Text = "Databases";

			_databases.Appearance.FocusedCell.BackColor = SystemColors.Highlight;
			_databases.Appearance.FocusedCell.Options.UseBackColor = true;
			_databases.Columns.AddRange(new TreeListColumn[] { _database_name });
			_databases.Location = new Point(4, 25);
			_databases.Margin = new Padding(4);
			_databases.Name = "_databases";
			_databases.OptionsBehavior.AllowExpandOnDblClick = false;
			_databases.OptionsBehavior.AllowIncrementalSearch = true;
			_databases.OptionsBehavior.Editable = false;
			_databases.OptionsView.ShowColumns = false;
			_databases.OptionsView.ShowFocusedFrame = false;
			_databases.OptionsView.ShowHorzLines = false;
			_databases.OptionsView.ShowIndicator = false;
			_databases.OptionsView.ShowVertLines = false;
			_databases.SelectImageList = _image_list1;
			_databases.Size = new Size(351, 259);
			_databases.TabIndex = 3;
			_databases.FocusedNodeChanged += _databases_FocusedNodeChanged;
			_databases.DoubleClick += _databases_DoubleClick;

			_database_name.Caption = "Database name";
			_database_name.FieldName = "_database_name";
			_database_name.MinWidth = 37;
			_database_name.Name = "_database_name";
			_database_name.OptionsColumn.AllowEdit = false;
			_database_name.OptionsColumn.ReadOnly = true;
			_database_name.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			_database_name.Visible = true;
			_database_name.VisibleIndex = 0;
			_database_name.Width = 110;

			_image_list1.ImageStream = (ImageListStreamer) resources.GetObject("_image_list1.ImageStream");
			_image_list1.TransparentColor = Color.Transparent;
			_image_list1.Images.SetKeyName(0, "Server.ico");
			_image_list1.Images.SetKeyName(1, "Database.ico");

			_label1.Location = new Point(4, 4);
			_label1.Margin = new Padding(4);
			_label1.Name = "_label1";
			_label1.Size = new Size(179, 13);
			_label1.TabIndex = 1;
			_label1.Text = "Select a SQL database to connect to:";

			_button_ok.DialogResult = DialogResult.OK;
			_button_ok.Enabled = false;
			_button_ok.Location = new Point(155, 338);
			_button_ok.Margin = new Padding(4);
			_button_ok.Name = "_button_ok";
			_button_ok.Size = new Size(70, 24);
			_button_ok.TabIndex = 1;
			_button_ok.Text = "OK";

			_button_cancel.DialogResult = DialogResult.Cancel;
			_button_cancel.Location = new Point(233, 338);
			_button_cancel.Margin = new Padding(4);
			_button_cancel.Name = "_button_cancel";
			_button_cancel.Size = new Size(70, 24);
			_button_cancel.TabIndex = 2;
			_button_cancel.Text = "Cancel";

			_button_help.Location = new Point(311, 338);
			_button_help.Margin = new Padding(4);
			_button_help.Name = "_button_help";
			_button_help.Size = new Size(70, 24);
			_button_help.TabIndex = 3;
			_button_help.Text = "Help";

			ClientSize = new Size(394, 375);
			Controls.Add(_button_help);
			Controls.Add(_button_cancel);
			Controls.Add(_button_ok);
			Controls.Add(_tab_control);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = (Icon) resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormSQLDatabase";
			ShowInTaskbar = false;
			SizeGripStyle = SizeGripStyle.Hide;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Browse for Databases";

			((ISupportInitialize) _tab_control).EndInit();
			_tab_control.ResumeLayout(false);
			_tab_database.ResumeLayout(false);
			_tab_database.PerformLayout();
			((ISupportInitialize) _databases).EndInit();
			ResumeLayout(false);
		}
	}
}
