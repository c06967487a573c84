/*
 * A dialog for picking a SQL Server instance from one of two tab pages, Local and Network. Each
 * page holds a tree with a "Database Engine" header node and one child node per server name. The
 * constructor reads local instances from the registry and fills the local tree at once. Network
 * enumeration is slower, so it waits until the first tab change, then runs on a BackgroundWorker
 * behind a modal progress dialog. The OK button, double-click and SelectedServer all check for a
 * focused node with Id above zero, which skips the header node that each tree appends first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.Win32;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design;
using System.Data.SqlClient;
using DC.GUI;

namespace RENVAFEN.GUI
{
    public class FormSQLServer : FormBase
    {
        /// <summary>
        /// Gets the name of the selected server. Only called on DialogResult.Ok.
        /// </summary>
        public string SelectedServer
        {
            get
            {
                // Stays empty when nothing is focused or the header node is focused.
                var server = string.Empty;
                // The answer comes from the tree on whichever tab is showing, so switching tabs
                // changes which server is returned.
                var tree = _tab.SelectedTabPage.Equals(_tab_local) ? _local : _network;
                if ((tree.FocusedNode != null) && (tree.FocusedNode.Id > 0))
                {
                    server = Convert.ToString(tree.FocusedNode.GetValue(0));
                }
                return server;
            }
        }

        /// <summary>
        /// Set before enumeration starts, so network servers are enumerated at most once per
        /// dialog, even if the attempt fails or finds nothing.
        /// </summary>
        private bool _network_servers_enumerated;

        public FormSQLServer()
        {
            InitializeComponent();
            // A registry read is fast, so the local tree is filled synchronously before the dialog
            // is shown.
            DisplayLocalServers(EnumerateSQLServers(true));
        }

        private void DisplayLocalServers(IEnumerable<string> servers)
        {
            // Fill the tree.
            _local.BeginUpdate();
            try
            {
                _local.ClearNodes();

                // A parent of -1 makes this a top-level node; its one column gets the header text
                // below.
                var uberNode = _local.AppendNode(null, -1);
                uberNode.SetValue(0, "Database Engine");
                uberNode.ImageIndex = 0;
                uberNode.SelectImageIndex = 0;

                // With a null list the header node is left on its own and collapsed.
                if (servers != null)
                {
                    foreach (var server in servers)
                    {
                        // Each server becomes a child of the header; the column's ascending sort
                        // orders them by name.
                        var node = _local.AppendNode(null, uberNode);
                        node.SetValue(0, server);
                        node.ImageIndex = 1;
                        node.SelectImageIndex = 1;
                    }
                    uberNode.Expanded = true;
                }
            }
            finally
            {
                _local.EndUpdate();
                _local.Select(); // This is the active tab, so put the focus here.
            }
        }

        /// <summary>
        /// Does the same work as DisplayLocalServers, but for the network tree; it is called from
        /// the worker's completion handler on the UI thread.
        /// </summary>
        private void DisplayNetworkServers(IEnumerable<string> servers)
        {
            // Fill the tree.
            _network.BeginUpdate();
            try
            {
                _network.ClearNodes();

                var uberNode = _network.AppendNode(null, -1);
                uberNode.SetValue(0, "Database Engine");
                uberNode.ImageIndex = 0;
                uberNode.SelectImageIndex = 0;

                if (servers != null)
                {
                    foreach (var server in servers)
                    {
                        var node = _network.AppendNode(null, uberNode);
                        node.SetValue(0, server);
                        node.ImageIndex = 1;
                        node.SelectImageIndex = 1;
                    }
                    uberNode.Expanded = true;
                }
            }
            finally
            {
                _network.EndUpdate();
                _network.Select(); // This is the active tab, so put the focus here.
            }
        }

        /// <summary>
        /// Starts the worker, then blocks in the progress dialog's ShowDialog until the completion
        /// handler closes that dialog.
        /// </summary>
        private void EnumerateAndDisplayNetworkServers()
        {
            using (var form = new FormProgress("Enumerating network servers..."))
            {
                // Center the progress dialog on this form.
                form.Location = new Point(
                    Location.X + ((Width - form.Width) / 2),
                    Location.Y + ((Height - form.Height) / 2));
                try
                {
                    using (var worker = new BackgroundWorker())
                    {
                        // Shared by both handlers: written on the worker thread and read on
                        // completion; it stays null if enumeration threw a SqlException.
                        IList<string> list = null;
                        worker.DoWork += (o, eventArgs) =>
                        {
                            try
                            {
                                // Run time-consuming stuff in a separate thread.
                                list = EnumerateSQLServers(false);
                            }
                            catch (SqlException exception)
                            {
                                // DoWork runs off the UI thread, so the dialog is closed through
                                // Invoke, and only if its window handle exists yet.
                                if (form.IsHandleCreated) form.Invoke(new MethodInvoker(form.Close));
                                U4MessageBox.ShowWarning("An error occured during server enumeration: " +
                                                  exception.Errors[0].Message);
                            }
                        };
                        // Raised on the UI thread once DoWork ends; eventArgs.Error carries any
                        // exception other than SqlException that escaped DoWork.
                        worker.RunWorkerCompleted += (o, eventArgs) =>
                        {
                            // Once the work is done, update the UI.
                            DisplayNetworkServers(list);
                            // Closing the progress dialog makes ShowDialog below return.
                            form.Close();
                            if (eventArgs.Error != null) U4MessageBox.ShowWarning("An error occured during server enumeration: " + eventArgs.Error.Message);
                        };
                        worker.RunWorkerAsync();
                        
                        try
                        {
                            // Show the progress dialog and wait for the work to finish.
                            form.ShowDialog();
                        }
                        catch (TargetInvocationException)
                        {
                            // Exceptions in the WorkerCompleted event are rethrown here.
                        }
                    }
                }
                finally
                {
                    // Closes the progress dialog on every exit path, including exceptions raised
                    // while starting the worker.
                    form.Close();
                }
            }
        }

        private void ServerTree_DoubleClick(object sender, EventArgs eventArgs)
        {
            var tree = sender as TreeList;
            // The header node (Id 0) is ignored, so double-clicking it does not close the dialog.
            if (tree != null && tree.FocusedNode != null && tree.FocusedNode.Id > 0)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void ServerTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs eventArgs)
        {
            // Keeps OK disabled while the header node is focused.
            _button_ok.Enabled = eventArgs.Node.Id > 0;
        }

        private void _tab_SelectedPageChanged(object sender, TabPageChangedEventArgs eventArgs)
        {
            // Repaints the newly selected page before a possibly long enumeration blocks the UI.
            Refresh(); // Avoid flicker.
            if (!_network_servers_enumerated)
            {
                // The dialog opens on the Local tab, so the first page change is always to
                // Network, and that is when enumeration runs.
                _network_servers_enumerated = true;
                EnumerateAndDisplayNetworkServers();
            }
            var tree = eventArgs.Page.Equals(_tab_local) ? _local : _network;
            // Resyncs OK with the focused node of the tab now showing, since each tree keeps its
            // own focus.
            _button_ok.Enabled = tree.FocusedNode.Id > 0;
        }

        /// <summary>
        /// Returns a list of SQL servers. Servers are given in the form of "[nameOrIP[\instance]]".
        /// If "local" is <c>true</c>, then all locally installed SQL Server instances are returned.
        /// If <c>false</c>, all network servers are returned. This operation can take several seconds.
        /// </summary>
        public static IList<string> EnumerateSQLServers(bool local)
        {
            // Both branches return a list, which is empty when nothing is found.
            var servers = new List<string>();
            if (local)
            {
                //Read local servers from the registry.
                // subkey === SOFTWARE\Microsoft\Microsoft SQL Server
                using (var subkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Microsoft SQL Server"))
                {
                    if (subkey != null)
                    {
                        //instances are stored in "InstalledInstances":
                        var instances = subkey.GetValue("InstalledInstances") as IEnumerable<string>;
                        if (instances != null)
                        {
                            foreach (string instance in instances)
                            {
                                // On a machine named PC1, the default instance MSSQLSERVER becomes
                                // "PC1", and an instance SQLEXPRESS becomes "PC1\SQLEXPRESS".
                                servers.Add(instance.Equals("MSSQLSERVER")
                                                ? Environment.MachineName
                                                : Environment.MachineName + "\\" + instance);
                            }
                        }
                    }
                }
            }
            else
            {
                //Read network servers, which is a lot slower:
                foreach (string instance in TALDAVIA.Base.SQLServerEnumerator.GetServers())
                {
                    // Network names are added exactly as the enumerator returns them.
                    servers.Add(instance);
                }
            }
            return servers;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _components != null)
            {
                _components.Dispose();
            }
            // This is the designer's container, which owns the image list created in
            // InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer _components;
        private XtraTabControl _tab;
        private XtraTabPage _tab_local;
        private XtraTabPage _tab_network;
        private SimpleButton _button_ok;
        private SimpleButton _button_cancel;
        private SimpleButton _button_help;
        private LabelControl _label1;
        private ImageList _imagelist1;
        private LabelControl _label2;
        /// <summary>
        /// Each tree has a single read-only column; column 0 holds the text that SelectedServer
        /// reads.
        /// </summary>
        private TreeList _local;
        private DevExpress.XtraTreeList.Columns.TreeListColumn _local_server;
        private TreeList _network;
        private DevExpress.XtraTreeList.Columns.TreeListColumn _network_server;
        private IContainer components;

        #region Designer code

        /// <summary>
        /// Builds the controls: OK starts disabled and carries DialogResult.OK, both trees share
        /// the same focus and double-click handlers, and image index 0 is the database icon while 1
        /// is the server icon.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Designer code is exempt from this.")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSQLServer));
            this._tab = new DevExpress.XtraTab.XtraTabControl();
            this._tab_local = new DevExpress.XtraTab.XtraTabPage();
            this._local = new DevExpress.XtraTreeList.TreeList();
            this._local_server = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this._imagelist1 = new System.Windows.Forms.ImageList(this.components);
            this._label1 = new DevExpress.XtraEditors.LabelControl();
            this._tab_network = new DevExpress.XtraTab.XtraTabPage();
            this._network = new DevExpress.XtraTreeList.TreeList();
            this._network_server = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this._label2 = new DevExpress.XtraEditors.LabelControl();
            this._button_ok = new DevExpress.XtraEditors.SimpleButton();
            this._button_cancel = new DevExpress.XtraEditors.SimpleButton();
            this._button_help = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._tab)).BeginInit();
            this._tab.SuspendLayout();
            this._tab_local.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._local)).BeginInit();
            this._tab_network.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._network)).BeginInit();
            this.SuspendLayout();
            // 
            // _tab
            // 
            this._tab.Location = new System.Drawing.Point(13, 11);
            this._tab.Margin = new System.Windows.Forms.Padding(4);
            this._tab.Name = "_tab";
            this._tab.SelectedTabPage = this._tab_local;
            this._tab.Size = new System.Drawing.Size(368, 318);
            this._tab.TabIndex = 0;
            this._tab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this._tab_local,
            this._tab_network});
            this._tab.Text = "_tab";
            this._tab.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this._tab_SelectedPageChanged);
            // 
            // _tab_local
            // 
            this._tab_local.Controls.Add(this._local);
            this._tab_local.Controls.Add(this._label1);
            this._tab_local.Name = "_tab_local";
            this._tab_local.Size = new System.Drawing.Size(359, 288);
            this._tab_local.Text = "Local Servers";
            // 
            // _local
            // 
            this._local.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.Highlight;
            this._local.Appearance.FocusedCell.Options.UseBackColor = true;
            this._local.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this._local_server});
            this._local.Location = new System.Drawing.Point(4, 25);
            this._local.Margin = new System.Windows.Forms.Padding(4);
            this._local.Name = "_local";
            this._local.OptionsBehavior.AllowExpandOnDblClick = false;
            this._local.OptionsBehavior.AllowIncrementalSearch = true;
            this._local.OptionsBehavior.Editable = false;
            this._local.OptionsBehavior.ExpandNodesOnIncrementalSearch = true;
            this._local.OptionsBehavior.ResizeNodes = false;
            this._local.OptionsView.ShowColumns = false;
            this._local.OptionsView.ShowFocusedFrame = false;
            this._local.OptionsView.ShowHorzLines = false;
            this._local.OptionsView.ShowIndicator = false;
            this._local.OptionsView.ShowVertLines = false;
            this._local.SelectImageList = this._imagelist1;
            this._local.Size = new System.Drawing.Size(351, 259);
            this._local.TabIndex = 0;
            this._local.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.ServerTree_FocusedNodeChanged);
            this._local.DoubleClick += new System.EventHandler(this.ServerTree_DoubleClick);
            // 
            // _local_server
            // 
            this._local_server.Caption = "Local servers";
            this._local_server.FieldName = "_local_server";
            this._local_server.MinWidth = 37;
            this._local_server.Name = "_local_server";
            this._local_server.OptionsColumn.AllowEdit = false;
            this._local_server.OptionsColumn.ReadOnly = true;
            this._local_server.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this._local_server.Visible = true;
            this._local_server.VisibleIndex = 0;
            this._local_server.Width = 110;
            // 
            // _imagelist1
            // 
            this._imagelist1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imagelist1.ImageStream")));
            this._imagelist1.TransparentColor = System.Drawing.Color.Transparent;
            this._imagelist1.Images.SetKeyName(0, "Database.ico");
            this._imagelist1.Images.SetKeyName(1, "Server.ico");
            // 
            // _label1
            // 
            this._label1.Location = new System.Drawing.Point(4, 4);
            this._label1.Margin = new System.Windows.Forms.Padding(4);
            this._label1.Name = "_label1";
            this._label1.Size = new System.Drawing.Size(165, 13);
            this._label1.TabIndex = 1;
            this._label1.Text = "Select a SQL server to connect to:";
            // 
            // _tab_network
            // 
            this._tab_network.Controls.Add(this._network);
            this._tab_network.Controls.Add(this._label2);
            this._tab_network.Name = "_tab_network";
            this._tab_network.Size = new System.Drawing.Size(359, 288);
            this._tab_network.Text = "Network Servers";
            // 
            // _network
            // 
            this._network.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.Highlight;
            this._network.Appearance.FocusedCell.Options.UseBackColor = true;
            this._network.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this._network_server});
            this._network.Location = new System.Drawing.Point(4, 25);
            this._network.Margin = new System.Windows.Forms.Padding(4);
            this._network.Name = "_network";
            this._network.OptionsBehavior.AllowExpandOnDblClick = false;
            this._network.OptionsBehavior.AllowIncrementalSearch = true;
            this._network.OptionsBehavior.AutoSelectAllInEditor = false;
            this._network.OptionsBehavior.Editable = false;
            this._network.OptionsBehavior.ExpandNodesOnIncrementalSearch = true;
            this._network.OptionsBehavior.MoveOnEdit = false;
            this._network.OptionsBehavior.ResizeNodes = false;
            this._network.OptionsView.ShowColumns = false;
            this._network.OptionsView.ShowFocusedFrame = false;
            this._network.OptionsView.ShowHorzLines = false;
            this._network.OptionsView.ShowIndicator = false;
            this._network.OptionsView.ShowVertLines = false;
            this._network.SelectImageList = this._imagelist1;
            this._network.Size = new System.Drawing.Size(351, 259);
            this._network.TabIndex = 0;
            this._network.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.ServerTree_FocusedNodeChanged);
            this._network.DoubleClick += new System.EventHandler(this.ServerTree_DoubleClick);
            // 
            // _network_server
            // 
            this._network_server.Caption = "Network server";
            this._network_server.FieldName = "_network_server";
            this._network_server.MinWidth = 37;
            this._network_server.Name = "_network_server";
            this._network_server.OptionsColumn.AllowEdit = false;
            this._network_server.OptionsColumn.ReadOnly = true;
            this._network_server.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this._network_server.Visible = true;
            this._network_server.VisibleIndex = 0;
            this._network_server.Width = 110;
            // 
            // _label2
            // 
            this._label2.Location = new System.Drawing.Point(4, 4);
            this._label2.Margin = new System.Windows.Forms.Padding(4);
            this._label2.Name = "_label2";
            this._label2.Size = new System.Drawing.Size(214, 13);
            this._label2.TabIndex = 1;
            this._label2.Text = "Select a SQL Server instance in the network:";
            // 
            // _button_ok
            // 
            this._button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._button_ok.Enabled = false;
            this._button_ok.Location = new System.Drawing.Point(155, 338);
            this._button_ok.Margin = new System.Windows.Forms.Padding(4);
            this._button_ok.Name = "_button_ok";
            this._button_ok.Size = new System.Drawing.Size(70, 24);
            this._button_ok.TabIndex = 1;
            this._button_ok.Text = "OK";
            // 
            // _button_cancel
            // 
            this._button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._button_cancel.Location = new System.Drawing.Point(233, 338);
            this._button_cancel.Margin = new System.Windows.Forms.Padding(4);
            this._button_cancel.Name = "_button_cancel";
            this._button_cancel.Size = new System.Drawing.Size(70, 24);
            this._button_cancel.TabIndex = 2;
            this._button_cancel.Text = "Cancel";
            // 
            // _button_help
            // 
            this._button_help.Location = new System.Drawing.Point(311, 338);
            this._button_help.Margin = new System.Windows.Forms.Padding(4);
            this._button_help.Name = "_button_help";
            this._button_help.Size = new System.Drawing.Size(70, 24);
            this._button_help.TabIndex = 3;
            this._button_help.Text = "Help";
            // 
            // FormSQLServer
            // 
            this.ClientSize = new System.Drawing.Size(394, 375);
            this.Controls.Add(this._button_help);
            this.Controls.Add(this._button_cancel);
            this.Controls.Add(this._button_ok);
            this.Controls.Add(this._tab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSQLServer";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Browse for Servers";
            ((System.ComponentModel.ISupportInitialize)(this._tab)).EndInit();
            this._tab.ResumeLayout(false);
            this._tab_local.ResumeLayout(false);
            this._tab_local.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._local)).EndInit();
            this._tab_network.ResumeLayout(false);
            this._tab_network.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._network)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
