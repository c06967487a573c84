// Stand-in for the DevExpress grid (DevExpress.XtraGrid and its Columns and Views namespaces), which is
// not to be had here. GridControl hosts a WinForms DataGridView in virtual mode; its GridView reads the
// rows of the DataSource, sorts them by SortInfo, and numbers the row handles in that sorted order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
	public enum ColumnSortMode { Default, Value, DisplayText }

	public class BaseViewCollection : Collection<BaseView>
	{
		private readonly GridControl _owner;
		internal BaseViewCollection(GridControl owner) { _owner = owner; }
		public void AddRange(BaseView[] views) { foreach (var v in views) if (!Contains(v)) Add(v); }
		protected override void InsertItem(int index, BaseView item)
		{
			base.InsertItem(index, item);
			if (item.GridControl == null) item.GridControl = _owner;
		}
	}

	// Full type name must stay DevExpress.XtraGrid.GridControl: RENVAFEN compares it as text.
	public class GridControl : Control, ISupportInitialize
	{
		internal const int InvalidRowHandle = int.MinValue;
		internal readonly DataGridView Grid;
		private object _dataSource;
		private BaseView _mainView;

		public GridControl()
		{
			Grid = new DataGridView
			{
				Dock = DockStyle.Fill,
				VirtualMode = true,
				ReadOnly = true,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				AllowUserToResizeRows = false,
				AutoGenerateColumns = false,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect,
				MultiSelect = false,
				BackgroundColor = SystemColors.Window,
				RowHeadersVisible = false,
			};
			Controls.Add(Grid);
			ViewCollection = new BaseViewCollection(this);
			Size = new Size(400, 200);
		}

		public object DataSource
		{
			get { return _dataSource; }
			set { _dataSource = value; (MainView as ColumnView)?.OnDataSourceChanged(); }
		}

		// A grid without a view gets a GridView of its own.
		public BaseView MainView
		{
			get { if (_mainView == null) MainView = new GridView(); return _mainView; }
			set
			{
				_mainView = value;
				if (value != null && !ViewCollection.Contains(value)) ViewCollection.Add(value);
				if (value != null && value.GridControl != this) value.GridControl = this;
				(value as ColumnView)?.OnDataSourceChanged();
			}
		}

		public BaseViewCollection ViewCollection { get; }

		public void RefreshDataSource() { (MainView as ColumnView)?.OnDataSourceChanged(); }

		protected override void Select(bool directed, bool forward) { Grid.Select(); }

		public void BeginInit() { }
		public void EndInit() { (MainView as ColumnView)?.Render(); }
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public class BaseView : Component, ISupportInitialize
	{
		private GridControl _grid;
		public string Name { get; set; }

		public GridControl GridControl
		{
			get { return _grid; }
			set
			{
				if (_grid == value) return;
				_grid = value;
				if (value != null) { if (!value.ViewCollection.Contains(this)) value.ViewCollection.Add(this); Attach(value); }
			}
		}

		internal virtual void Attach(GridControl grid) { }
		public virtual void BeginInit() { }
		public virtual void EndInit() { }
	}

	// Row handles are indexes into the sorted rows; GetRow and GetRowCellValue take any field, shown or not.
	public class ColumnView : BaseView
	{
		private IBindingList _bound;
		private PropertyDescriptorCollection _props;
		private List<object> _rows = new List<object>();
		private bool _dirty = true, _syncing;
		private int _focused = GridControl.InvalidRowHandle, _top;
		private List<GridColumn> _shown = new List<GridColumn>();

		public ColumnView()
		{
			Columns = new GridColumnCollection(this);
			SortInfo = new GridColumnSortInfoCollection();
			SortInfo.CollectionChanged += (s, e) => { _dirty = true; Render(); };
		}

		public GridColumnCollection Columns { get; }
		public GridColumnSortInfoCollection SortInfo { get; }

		public event EventHandler DoubleClick;
		// Raised when another row gets the focus: by the user, by FocusedRowHandle or when the rows change.
		public event EventHandler FocusedRowChanged;
		// Raised with the column as sender, when a column is created from the data or one of its settings changes.
		public event EventHandler ColumnChanged;

		public int RowCount { get { EnsureRows(); return _rows.Count; } }

		public object GetRow(int rowHandle)
		{
			EnsureRows();
			return rowHandle >= 0 && rowHandle < _rows.Count ? _rows[rowHandle] : null;
		}

		public object GetRowCellValue(int rowHandle, string fieldName)
		{
			var row = GetRow(rowHandle);
			return row == null ? null : ValueOf(row, fieldName);
		}

		public int FocusedRowHandle
		{
			get { EnsureRows(); return _focused; }
			set
			{
				EnsureRows();
				SetFocused(_rows.Count == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(_rows.Count - 1, value)));
				PushFocus();
			}
		}

		public int TopRowIndex
		{
			get { return _top; }
			set
			{
				EnsureRows();
				_top = Math.Max(0, Math.Min(value, _rows.Count - 1));
				var g = GridControl?.Grid;
				if (g != null && _top < g.RowCount && g.ColumnCount > 0)
					try { g.FirstDisplayedScrollingRowIndex = _top; }
					catch (InvalidOperationException) { }
			}
		}

		internal void OnColumnChanged(GridColumn column)
		{
			ColumnChanged?.Invoke(column, EventArgs.Empty);
			Render();
		}

		internal override void Attach(GridControl grid)
		{
			var g = grid.Grid;
			g.CellValueNeeded += (s, e) =>
			{
				if (grid.MainView == this && e.RowIndex < _rows.Count && e.ColumnIndex < _shown.Count)
					e.Value = ValueOf(_rows[e.RowIndex], _shown[e.ColumnIndex].FieldName);
			};
			g.CellMouseDown += (s, e) => { if (grid.MainView == this && e.RowIndex >= 0) SetFocused(e.RowIndex); };
			g.KeyUp += (s, e) => { if (grid.MainView == this && !_syncing && g.CurrentCell != null) SetFocused(g.CurrentCell.RowIndex); };
			g.CellDoubleClick += (s, e) => { if (grid.MainView == this) DoubleClick?.Invoke(this, EventArgs.Empty); };
			g.HandleCreated += (s, e) => PushFocus();
			g.VisibleChanged += (s, e) => PushFocus();
			OnDataSourceChanged();
		}

		internal void OnDataSourceChanged()
		{
			if (_bound != null) _bound.ListChanged -= OnListChanged;
			_bound = null;
			_props = null;
			var source = GridControl?.DataSource;
			if (source != null)
			{
				_bound = ListBindingHelper.GetList(source) as IBindingList;
				if (_bound != null) _bound.ListChanged += OnListChanged;
				_props = ListBindingHelper.GetListItemProperties(source);
				if (Columns.Count == 0)
				{
					int i = 0;
					foreach (PropertyDescriptor pd in _props)
						Columns.Add(new GridColumn { FieldName = pd.Name, Caption = pd.DisplayName, Name = "col" + pd.Name, VisibleIndex = i++ });
				}
			}
			_dirty = true;
			Render();
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			_dirty = true;
			var g = GridControl?.Grid;
			if (g != null && g.InvokeRequired) g.BeginInvoke(new MethodInvoker(Render)); else Render();
		}

		private object ValueOf(object row, string field)
		{
			if (string.IsNullOrEmpty(field)) return null;
			var pd = _props?.Find(field, true);
			if (pd == null || !pd.ComponentType.IsInstanceOfType(row)) pd = TypeDescriptor.GetProperties(row).Find(field, true);
			if (pd == null) return null;
			var v = pd.GetValue(row);
			return v is DBNull ? null : v;
		}

		private static int CompareValues(object a, object b)
		{
			if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
			if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
			return string.Compare(Convert.ToString(a, CultureInfo.CurrentCulture), Convert.ToString(b, CultureInfo.CurrentCulture), StringComparison.CurrentCultureIgnoreCase);
		}

		private void EnsureRows()
		{
			if (!_dirty) return;
			_dirty = false;
			var rows = new List<object>();
			var list = GridControl?.DataSource == null ? null : ListBindingHelper.GetList(GridControl.DataSource) as IEnumerable;
			if (list != null) foreach (var row in list) rows.Add(row);
			var keys = SortInfo.Where(k => k.SortOrder != ColumnSortOrder.None && k.Column != null).ToList();
			if (keys.Count > 0)
			{
				var order = Enumerable.Range(0, rows.Count).ToList();
				order.Sort((x, y) =>
				{
					foreach (var k in keys)
					{
						var c = CompareValues(ValueOf(rows[x], k.Column.FieldName), ValueOf(rows[y], k.Column.FieldName));
						if (c != 0) return k.SortOrder == ColumnSortOrder.Descending ? -c : c;
					}
					return x.CompareTo(y);
				});
				rows = order.Select(i => rows[i]).ToList();
			}
			_rows = rows;
			if (_rows.Count == 0) SetFocused(GridControl.InvalidRowHandle);
			else if (_focused < 0) SetFocused(0);
			else if (_focused >= _rows.Count) SetFocused(_rows.Count - 1);
		}

		private void SetFocused(int rowHandle)
		{
			if (_focused == rowHandle) return;
			_focused = rowHandle;
			FocusedRowChanged?.Invoke(this, EventArgs.Empty);
		}

		internal virtual void ApplyLook(DataGridView g) { }

		internal void Render()
		{
			var g = GridControl?.Grid;
			if (g == null || GridControl.MainView != this) return;
			EnsureRows();
			_syncing = true;
			try
			{
				var shown = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
				if (!shown.SequenceEqual(_shown) || g.ColumnCount != shown.Count)
				{
					g.RowCount = 0;
					g.Columns.Clear();
					foreach (var c in shown)
						g.Columns.Add(new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.NotSortable });
					_shown = shown;
				}
				for (int i = 0; i < shown.Count; i++)
				{
					// The widths are shares of the view's width: the columns fill it, as the grid did.
					g.Columns[i].HeaderText = shown[i].Caption;
					g.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
					g.Columns[i].FillWeight = Math.Max(1, shown[i].Width);
				}
				ApplyLook(g);
				g.RowCount = g.ColumnCount == 0 ? 0 : _rows.Count;
				g.Invalidate();
			}
			finally { _syncing = false; }
			PushFocus();
		}

		private void PushFocus()
		{
			var g = GridControl?.Grid;
			if (g == null || _focused < 0 || _focused >= g.RowCount || g.ColumnCount == 0) return;
			_syncing = true;
			try { g.CurrentCell = g[0, _focused]; }
			catch (InvalidOperationException) { }
			catch (ArgumentException) { }
			finally { _syncing = false; }
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridViewAppearances
	{
		public AppearanceObject EvenRow { get; } = new AppearanceObject();
	}

	public class GridOptionsBehavior
	{
		public bool AllowIncrementalSearch { get; set; }
		public bool Editable { get; set; } = true;
		public bool SmartVertScrollBar { get; set; }
	}

	public class GridOptionsNavigation
	{
		public bool UseTabKey { get; set; } = true;
	}

	public class GridOptionsView
	{
		public bool EnableAppearanceEvenRow { get; set; }
		public bool ShowGroupPanel { get; set; } = true;
		public bool ShowIndicator { get; set; } = true;
		public bool ShowHorzLines { get; set; } = true;
		public bool ShowVertLines { get; set; } = true;
		public bool ShowAutoFilterRow { get; set; }
	}

	public class GridOptionsFilter
	{
		public bool AllowFilterEditor { get; set; } = true;
	}

	public class GridOptionsSelection
	{
		public bool EnableAppearanceFocusedCell { get; set; } = true;
	}

	public class GridView : ColumnView
	{
		public GridViewAppearances Appearance { get; } = new GridViewAppearances();
		public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
		public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
		public GridOptionsView OptionsView { get; } = new GridOptionsView();
		public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
		public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
		public string GroupPanelText { get; set; } = string.Empty;
		public Rectangle CustomizationFormBounds { get; set; }

		// pt is in the GridControl's client coordinates.
		public GridHitInfo CalcHitInfo(Point pt)
		{
			var g = GridControl?.Grid;
			return new GridHitInfo { InColumn = g != null && g.HitTest(pt.X, pt.Y).Type == DataGridViewHitTestType.ColumnHeader };
		}

		internal override void ApplyLook(DataGridView g)
		{
			g.RowHeadersVisible = OptionsView.ShowIndicator;
			g.CellBorderStyle = OptionsView.ShowHorzLines
				? (OptionsView.ShowVertLines ? DataGridViewCellBorderStyle.Single : DataGridViewCellBorderStyle.SingleHorizontal)
				: (OptionsView.ShowVertLines ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None);
			g.StandardTab = !OptionsNavigation.UseTabKey;
			if (OptionsView.EnableAppearanceEvenRow && Appearance.EvenRow.Options.UseBackColor)
				g.AlternatingRowsDefaultCellStyle.BackColor = Appearance.EvenRow.BackColor;
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridHitInfo
	{
		public bool InColumn { get; internal set; }
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public class OptionsColumn
	{
		public bool AllowEdit { get; set; } = true;
		public bool AllowFocus { get; set; } = true;
	}

	public class OptionsColumnFilter
	{
		public bool AllowFilter { get; set; } = true;
	}

	// Visible is VisibleIndex >= 0; shown columns are ordered by VisibleIndex.
	public class GridColumn
	{
		private string _caption;
		private int _visibleIndex = -1, _width = 75;
		internal ColumnView View;

		public string Name { get; set; }
		public string FieldName { get; set; }
		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
		public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
		public ColumnSortMode SortMode { get; set; }

		public string Caption { get { return _caption ?? FieldName ?? string.Empty; } set { _caption = value; Changed(); } }
		public int Width { get { return _width; } set { _width = value; Changed(); } }
		public int VisibleIndex { get { return _visibleIndex; } set { _visibleIndex = value < 0 ? -1 : value; Changed(); } }
		public bool Visible
		{
			get { return _visibleIndex >= 0; }
			set { if (value != Visible) VisibleIndex = value ? (View == null ? 0 : View.Columns.Count(c => c.Visible)) : -1; }
		}

		private void Changed() { View?.OnColumnChanged(this); }
	}

	public class GridColumnCollection : ObservableCollection<GridColumn>
	{
		private readonly ColumnView _view;
		internal GridColumnCollection(ColumnView view) { _view = view; }
		public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
		protected override void InsertItem(int index, GridColumn item)
		{
			base.InsertItem(index, item);
			item.View = _view;
			_view.OnColumnChanged(item);
		}
	}

	public class GridColumnSortInfo
	{
		public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
		public GridColumn Column { get; }
		public ColumnSortOrder SortOrder { get; }
	}

	public class GridColumnSortInfoCollection : ObservableCollection<GridColumnSortInfo>
	{
		public void AddRange(GridColumnSortInfo[] infos) { foreach (var i in infos) Add(i); }
	}
}
