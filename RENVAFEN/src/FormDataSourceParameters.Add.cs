using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace RENVAFEN
{
	public partial class FormDataSourceParameters
	{
		/// <summary>
		/// Creates the editor of one parameter and places it on the layout group. The editor and its
		/// layout item are named after the parameter and carry it as Tag, the page's handlers are
		/// wired to it and RefreshControl fills its value. Kinds that RefreshControl and ToValue do
		/// not handle get no editor.
		/// </summary>
		public void Add(LayoutGroup group, TALDAVIA.DC.IParameter parameter)
		{
			Control control;
			var name = parameter.Name.ToLowerInvariant();
			switch (parameter.Type)
			{
				case TALDAVIA.DC.ParameterType.String:
				case TALDAVIA.DC.ParameterType.Password:
				case TALDAVIA.DC.ParameterType.SQLServer:
				case TALDAVIA.DC.ParameterType.SQLDatabase:
					if (name == "server" || name == "database" ||
					    parameter.Type == TALDAVIA.DC.ParameterType.SQLServer ||
					    parameter.Type == TALDAVIA.DC.ParameterType.SQLDatabase)
					{ // The SQL server and database fields get a browse button
						var b = new ButtonEdit();
						b.Properties.Buttons.AddRange(new[] { new EditorButton() });
						if (name == "server" || parameter.Type == TALDAVIA.DC.ParameterType.SQLServer)
							b.ButtonPressed += this.SelectSQLServer;
						else
							b.ButtonPressed += this.SelectSQLDatabase;
						control = b;
					}
					else
					{
						control = new TextEdit();
					}
					control.TextChanged += this.ControlChanged;
					break;
				case TALDAVIA.DC.ParameterType.Dropbox:
				case TALDAVIA.DC.ParameterType.PasswordDropbox:
					{
						var c = new ComboBoxEdit();
						c.SelectedIndexChanged += this.ControlChanged;
						control = c;
						break;
					}
				case TALDAVIA.DC.ParameterType.Integer:
					{
						var c = new SpinEdit();
						c.EditValueChanged += this.ControlChanged;
						control = c;
						if (name == "yearfirst") this._yearFirstPresent = true;
						break;
					}
				case TALDAVIA.DC.ParameterType.Boolean:
					{
						var c = new CheckEdit();
						c.CheckedChanged += this.ControlChanged;
						control = c;
						break;
					}
				case TALDAVIA.DC.ParameterType.Date:
					{
						var c = new DateEdit();
						c.EditValueChanged += this.ControlChanged;
						control = c;
						break;
					}
				case TALDAVIA.DC.ParameterType.Directory:
				case TALDAVIA.DC.ParameterType.File:
				case TALDAVIA.DC.ParameterType.RemoteDataSourceFile:
				case TALDAVIA.DC.ParameterType.RemoteDataSourceDirectory:
					{
						var c = new ButtonEdit();
						c.Properties.Buttons.AddRange(new[] { new EditorButton() });
						if (parameter.Type == TALDAVIA.DC.ParameterType.Directory ||
						    parameter.Type == TALDAVIA.DC.ParameterType.RemoteDataSourceDirectory)
							c.ButtonPressed += this.SelectDirectory;
						else
							c.ButtonPressed += this.SelectFileName;
						c.TextChanged += this.ControlChanged;
						control = c;
						break;
					}
				case TALDAVIA.DC.ParameterType.DataSource:
				case TALDAVIA.DC.ParameterType.Grid:
					{
						var c = new GridControl();
						var view = new GridView();
						c.MainView = view;
						c.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { view });
						view.OptionsView.ShowGroupPanel = false;
						view.OptionsView.ShowIndicator = false;
						view.OptionsBehavior.Editable = false;
						view.FocusedRowChanged += this.ControlChanged;
						view.DoubleClick += this.OnGridDoubleClick;
						view.ColumnChanged += this.OnViewColumnChanged;
						c.Height = 160;
						control = c;
						break;
					}
				case TALDAVIA.DC.ParameterType.DataSourceDropBox:
					{
						var c = new LookUpEdit { EditValue = parameter.Value }; // shown once its rows come
						c.EditValueChanged += this.ControlChanged;
						control = c;
						break;
					}
				default:
					return;
			}
			control.Name = parameter.Name;
			control.Tag = parameter;
			control.Leave += this.ControlLeft;

			var item = group.AddItem(parameter.DisplayName, control);
			item.Name = parameter.Name;
			item.Tag = parameter;
			this.InstallKeyHandler(control);

			this.RefreshControl(control, parameter);
		}
	}
}
