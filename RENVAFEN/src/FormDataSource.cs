/*
 * Lets the user pick a data source connector from a grid bound to the main object's Connectors
 * list, as one wizard page. Initialize binds the grid. RefreshParameters then focuses the row
 * whose ID matches the stored or current connector. OnNextClick, reached from the Next button or a
 * grid double-click, makes the focused row the main object's Connector. The wizard advances only
 * when that connector passes its package version check; otherwise an error is shown and the page
 * stays.
 */
namespace RENVAFEN
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using DevExpress.LookAndFeel;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;

	using DC.GUI;	
	
	using TALDAVIA.DC;
	using global::RENVAFEN.GUI;

	public class FormDataSource : FormWizardBase 
	{
		/// <summary>
		/// Shared with the rest of the wizard: read for Connectors, Connector and stored
		/// parameters, and written with the chosen Connector and Language.
		/// </summary>
		private readonly RENVAFEN _main;
		private readonly DefaultLookAndFeel _lookAndFeel;

		private LabelControl _language_label;
		private ComboBoxEdit _language;

		private GridControl _sources;
		private GridView _sources_view;

		private GridColumn _gridcolumn_package;
		private GridColumn _gridcolumn_version;
		private GridColumn _gridcolumn_description;
		private GridColumn _gridcolumn_database_version;
		private GridColumn _gridcolumn_author;
		private GridColumn _gridcolumn_date;
		private GridColumn _gridcolumn_id;

		private IContainer _components = null;

		public FormDataSource(RENVAFEN main)
		{
			_main = main;

			InitializeComponent();

			base.Header = "Select data source";

			base[ButtonIndex.ButtonApply].Visible = false;

			_lookAndFeel = new DefaultLookAndFeel();
			_lookAndFeel.LookAndFeel.SkinName = "Blue";
			
			_sources.Select();
		}

		public override bool Initialize()
		{
			_sources.DataSource = _main.Connectors;

			return base.Initialize();
		}
		
		public override bool RefreshParameters()
		{
			Guid id = _main.Connector.ID;

			// A non-empty stored ID wins over the current connector's ID.
			if ( _main.StoredParametersCollection.Current != Guid.Empty )
				id = _main.StoredParametersCollection.Current;

			// Row 0 stays focused when no row's ID matches.
			_sources_view.FocusedRowHandle = 0;

			for ( int index = 0; index < _sources_view.RowCount; index++ )
			{
				// The ID field of every row must hold a Guid, or this cast throws.
				Guid rowId = (Guid)_sources_view.GetRowCellValue( index, "ID" );
				
				if ( rowId == id )
				{
					_sources_view.FocusedRowHandle = index;
					break;
				} // if				
			} // for

			// Scrolls so that a row far down shows with five rows above it: focused row 20 gives
			// top row 15.
			if ( _sources_view.FocusedRowHandle > 12 )
				_sources_view.TopRowIndex = _sources_view.FocusedRowHandle - 5;
			
			return base.RefreshParameters();
		}

		public override void OnNextClick( object sender, EventArgs eventArgs )
		{
			ColumnView view = (ColumnView)_sources.MainView;
			object data = view.GetRow( view.FocusedRowHandle );

			GridView mainView = (GridView)_sources.MainView;
			Point pt = mainView.GridControl.PointToClient( Control.MousePosition );
			// DoubleClick is also wired to this method, so hit-testing the mouse position ignores
			// a double click on a column header.
			GridHitInfo hitInfo = mainView.CalcHitInfo( pt );

			if ( hitInfo.InColumn )
				return;

			// Read from the previous connector before it is replaced, for use in the error
			// message.
			string baseVersion = _main.Connector.GetBaseVersionDC();
			
			_main.Connector = (IConnector)data;

			// On failure the new connector stays assigned, but the page does not advance.
			if ( _main.Connector.CheckPackageVersion() == false )
			{
				string version = _main.Connector.Version;

				U4MessageBox.ShowError( string.Format(
					"Package version ({0}) conflicts with DataCollector version ({1}).\r\n" +
					"Extraction is not possible.",
					version,
					baseVersion ) );

				return;
			} // if

			base.OnNextClick( sender, eventArgs );
		}

		private void _language_SelectedIndexChanged( object aSender, EventArgs aEvent )
		{
			_main.Language = _language.Text;
		}

		/// <param name="disposing">Indien true, dan worden alle gebruikte bronnen door de implementatie vrijgegeven.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( _components != null ) )
			{
				_components.Dispose();
			} // if
			
			base.Dispose( disposing );
		}

		#region Code gegenereerd door het Windows Formulier-ontwerp

		private void InitializeComponent()
		{
			this._sources = new DevExpress.XtraGrid.GridControl();
			this._sources_view = new DevExpress.XtraGrid.Views.Grid.GridView();
			this._gridcolumn_package = new DevExpress.XtraGrid.Columns.GridColumn();
			this._gridcolumn_description = new DevExpress.XtraGrid.Columns.GridColumn();
			this._gridcolumn_database_version = new DevExpress.XtraGrid.Columns.GridColumn();
			this._gridcolumn_version = new DevExpress.XtraGrid.Columns.GridColumn();
			this._gridcolumn_author = new DevExpress.XtraGrid.Columns.GridColumn();
			this._gridcolumn_date = new DevExpress.XtraGrid.Columns.GridColumn();
			this._gridcolumn_id = new DevExpress.XtraGrid.Columns.GridColumn();
			this._language_label = new DevExpress.XtraEditors.LabelControl();
			this._language = new DevExpress.XtraEditors.ComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)(this._sources)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._sources_view)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._language.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// _sources
			// 
			this._sources.Location = new System.Drawing.Point(7, 119);
			this._sources.MainView = this._sources_view;
			this._sources.Margin = new System.Windows.Forms.Padding(4);
			this._sources.Name = "_sources";
			this._sources.Size = new System.Drawing.Size(618, 283);
			this._sources.TabIndex = 6;
			this._sources.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._sources_view});
			// 
			// _sources_view
			// 
			this._sources_view.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this._sources_view.Appearance.EvenRow.Options.UseBackColor = true;
			this._sources_view.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._gridcolumn_package,
            this._gridcolumn_description,
            this._gridcolumn_database_version,
            this._gridcolumn_version,
            this._gridcolumn_author,
            this._gridcolumn_date,
            this._gridcolumn_id});
			this._sources_view.GridControl = this._sources;
			this._sources_view.Name = "_sources_view";
			this._sources_view.OptionsBehavior.AllowIncrementalSearch = true;
			this._sources_view.OptionsBehavior.Editable = false;
			this._sources_view.OptionsNavigation.UseTabKey = false;
			this._sources_view.OptionsView.EnableAppearanceEvenRow = true;
			this._sources_view.OptionsView.ShowGroupPanel = false;
			this._sources_view.OptionsView.ShowIndicator = false;
			this._sources_view.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this._gridcolumn_package, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this._gridcolumn_description, DevExpress.Data.ColumnSortOrder.Ascending)});
			this._sources_view.DoubleClick += new System.EventHandler(this.OnNextClick);
			// 
			// _gridcolumn_package
			// 
			this._gridcolumn_package.Caption = "Package";
			this._gridcolumn_package.FieldName = "Package";
			this._gridcolumn_package.Name = "_gridcolumn_package";
			this._gridcolumn_package.OptionsColumn.AllowEdit = false;
			this._gridcolumn_package.OptionsColumn.AllowFocus = false;
			this._gridcolumn_package.OptionsFilter.AllowFilter = false;
			this._gridcolumn_package.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
			this._gridcolumn_package.Visible = true;
			this._gridcolumn_package.VisibleIndex = 0;
			this._gridcolumn_package.Width = 135;
			// 
			// _gridcolumn_description
			// 
			this._gridcolumn_description.Caption = "Description";
			this._gridcolumn_description.FieldName = "Description";
			this._gridcolumn_description.Name = "_gridcolumn_description";
			this._gridcolumn_description.OptionsColumn.AllowEdit = false;
			this._gridcolumn_description.OptionsColumn.AllowFocus = false;
			this._gridcolumn_description.OptionsFilter.AllowFilter = false;
			this._gridcolumn_description.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
			this._gridcolumn_description.Visible = true;
			this._gridcolumn_description.VisibleIndex = 1;
			this._gridcolumn_description.Width = 238;
			// 
			// _gridcolumn_database_version
			// 
			this._gridcolumn_database_version.Caption = "Database";
			this._gridcolumn_database_version.FieldName = "Database";
			this._gridcolumn_database_version.Name = "_gridcolumn_database_version";
			this._gridcolumn_database_version.OptionsColumn.AllowEdit = false;
			this._gridcolumn_database_version.OptionsColumn.AllowFocus = false;
			this._gridcolumn_database_version.OptionsFilter.AllowFilter = false;
			this._gridcolumn_database_version.Visible = true;
			this._gridcolumn_database_version.VisibleIndex = 2;
			this._gridcolumn_database_version.Width = 179;
			// 
			// _gridcolumn_version
			// 
			this._gridcolumn_version.Caption = "Version";
			this._gridcolumn_version.FieldName = "Version";
			this._gridcolumn_version.Name = "_gridcolumn_version";
			this._gridcolumn_version.OptionsColumn.AllowEdit = false;
			this._gridcolumn_version.OptionsColumn.AllowFocus = false;
			this._gridcolumn_version.OptionsFilter.AllowFilter = false;
			this._gridcolumn_version.Visible = true;
			this._gridcolumn_version.VisibleIndex = 3;
			this._gridcolumn_version.Width = 62;
			// 
			// _gridcolumn_author
			// 
			this._gridcolumn_author.Caption = "Author";
			this._gridcolumn_author.FieldName = "Author";
			this._gridcolumn_author.Name = "_gridcolumn_author";
			this._gridcolumn_author.OptionsColumn.AllowEdit = false;
			this._gridcolumn_author.OptionsColumn.AllowFocus = false;
			this._gridcolumn_author.OptionsFilter.AllowFilter = false;
			this._gridcolumn_author.Width = 115;
			// 
			// _gridcolumn_date
			// 
			this._gridcolumn_date.Caption = "Date";
			this._gridcolumn_date.FieldName = "Date";
			this._gridcolumn_date.Name = "_gridcolumn_date";
			this._gridcolumn_date.OptionsColumn.AllowEdit = false;
			this._gridcolumn_date.OptionsColumn.AllowFocus = false;
			this._gridcolumn_date.OptionsFilter.AllowFilter = false;
			this._gridcolumn_date.Width = 74;
			// 
			// _gridcolumn_id
			// 
			this._gridcolumn_id.Caption = "ID";
			this._gridcolumn_id.FieldName = "ID";
			this._gridcolumn_id.Name = "_gridcolumn_id";
			this._gridcolumn_id.OptionsColumn.AllowEdit = false;
			this._gridcolumn_id.OptionsColumn.AllowFocus = false;
			this._gridcolumn_id.OptionsFilter.AllowFilter = false;
			// 
			// _language_label
			// 
			this._language_label.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this._language_label.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this._language_label.Location = new System.Drawing.Point(246, 99);
			this._language_label.Margin = new System.Windows.Forms.Padding(4);
			this._language_label.Name = "_language_label";
			this._language_label.Size = new System.Drawing.Size(240, 13);
			this._language_label.TabIndex = 13;
			this._language_label.Text = "Select your language";
			this._language_label.Visible = false;
			// 
			// _language
			// 
			this._language.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._language.EditValue = "English";
			this._language.Enabled = false;
			this._language.Location = new System.Drawing.Point(494, 96);
			this._language.Margin = new System.Windows.Forms.Padding(4);
			this._language.Name = "_language";
			this._language.Properties.Appearance.BackColor = System.Drawing.Color.White;
			this._language.Properties.Appearance.Options.UseBackColor = true;
			this._language.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._language.Properties.Items.AddRange(new object[] {
            "English",
            "Nederlands"});
			this._language.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this._language.Size = new System.Drawing.Size(131, 20);
			this._language.TabIndex = 5;
			this._language.Visible = false;
			this._language.SelectedIndexChanged += new System.EventHandler(this._language_SelectedIndexChanged);
			// 
			// FormDataSource
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(634, 455);
			this.Controls.Add(this._language_label);
			this.Controls.Add(this._language);
			this.Controls.Add(this._sources);
			this.Name = "FormDataSource";
			this.Shown += new System.EventHandler(this.FormDataSource_Shown);
			this.Controls.SetChildIndex(this._sources, 0);
			this.Controls.SetChildIndex(this._language, 0);
			this.Controls.SetChildIndex(this._language_label, 0);
			((System.ComponentModel.ISupportInitialize)(this._sources)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._sources_view)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._language.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void FormDataSource_Shown(object sender, EventArgs e)
		{
			
		}
	} // FormDataSource
} // RENVAFEN
