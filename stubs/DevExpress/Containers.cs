// Stand-in for the DevExpress layout control, tab control and tree list (DevExpress.XtraLayout,
// DevExpress.XtraTab, DevExpress.XtraTreeList), which are not to be had here. Built on plain WinForms:
// the layout control stacks a caption and a control per item, the tab control is a TabControl and the
// tree list is a TreeView whose nodes are numbered in insertion order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraLayout.Utils
{
	public struct Padding
	{
		public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
		public int Left { get; }
		public int Right { get; }
		public int Top { get; }
		public int Bottom { get; }
	}

	// The items of a group, in the order they were added.
	public class LayoutGroupItemCollection : IEnumerable<BaseLayoutItem>
	{
		private readonly LayoutGroup _group;
		private readonly List<BaseLayoutItem> _items = new List<BaseLayoutItem>();
		internal LayoutGroupItemCollection(LayoutGroup group) { _group = group; }

		public int Count { get { return _items.Count; } }
		public BaseLayoutItem this[int index] { get { return _items[index]; } }

		public void Add(BaseLayoutItem item)
		{
			_items.Add(item);
			item.Parent = _group;
			_group.Relayout();
		}

		public IEnumerator<BaseLayoutItem> GetEnumerator() { return _items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}

namespace DevExpress.XtraLayout
{
	public class BaseLayoutItem : Component
	{
		private string _text;
		public string Name { get; set; }
		public string CustomizationFormText { get; set; }
		public object Tag { get; set; }
		public Point Location { get; set; }
		public Size Size { get; set; }
		public LayoutGroup Parent { get; internal set; }
		public string Text { get { return _text ?? string.Empty; } set { _text = value; Relayout(); } }

		internal virtual LayoutControl Owner { get { return Parent?.Owner; } }
		internal void Relayout() { Owner?.Relayout(); }
	}

	// One row of the layout: the caption Text beside the Control.
	public class LayoutControlItem : BaseLayoutItem
	{
		private Control _control;
		public LayoutControlItem() { }
		public LayoutControlItem(string text, Control control) { Text = text; Control = control; }
		public Control Control { get { return _control; } set { _control = value; Relayout(); } }
	}

	public class LayoutGroup : BaseLayoutItem
	{
		public LayoutGroup() { Items = new LayoutGroupItemCollection(this); }
		public LayoutGroupItemCollection Items { get; }
		public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
		public Utils.Padding Padding { get; set; } = new Utils.Padding(4, 4, 4, 4);

		// Adds a caption and control at the end of the group (as Items.Add does); the layout control shows it at once.
		public LayoutControlItem AddItem(string text, Control control) { var item = new LayoutControlItem(text, control); Items.Add(item); return item; }
	}

	public class LayoutControlGroup : LayoutGroup, ISupportInitialize
	{
		internal LayoutControl RootOf;
		internal override LayoutControl Owner { get { return RootOf ?? base.Owner; } }
		public void BeginInit() { }
		public void EndInit() { Relayout(); }
	}

	// Shows Root as a framed group with its caption, and each item as a caption label and its control, top to bottom.
	public class LayoutControl : Control, ISupportInitialize
	{
		private const int CaptionHeight = 22, RowGap = 4;
		private readonly Panel _body;
		private readonly List<Label> _labels = new List<Label>();
		private LayoutControlGroup _root;
		private bool _inLayout;

		public LayoutControl()
		{
			_body = new Panel { AutoScroll = true };
			Controls.Add(_body);
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public bool AllowCustomizationMenu { get; set; }

		public LayoutControlGroup Root
		{
			get { if (_root == null) Root = new LayoutControlGroup(); return _root; }
			set
			{
				if (_root != null) _root.RootOf = null;
				_root = value;
				if (value != null) value.RootOf = this;
				Relayout();
			}
		}

		public void BeginInit() { }
		public void EndInit() { Relayout(); }

		protected override void OnResize(EventArgs e) { base.OnResize(e); Relayout(); }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_root == null) return;
			var font = _root.AppearanceGroup.Options.UseFont && _root.AppearanceGroup.Font != null ? _root.AppearanceGroup.Font : new Font(Font, FontStyle.Bold);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
			e.Graphics.FillRectangle(SystemBrushes.ControlLight, 1, 1, Width - 2, CaptionHeight - 2);
			TextRenderer.DrawText(e.Graphics, _root.Text, font, new Rectangle(6, 0, Width - 12, CaptionHeight), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
		}

		internal void Relayout()
		{
			if (_inLayout) return;
			_inLayout = true;
			try
			{
				var pad = _root?.Padding ?? new Utils.Padding(4, 4, 4, 4);
				_body.Bounds = new Rectangle(1 + pad.Left, CaptionHeight + pad.Top, Math.Max(0, Width - 2 - pad.Left - pad.Right), Math.Max(0, Height - CaptionHeight - 1 - pad.Top - pad.Bottom));
				foreach (var l in _labels) { _body.Controls.Remove(l); l.Dispose(); }
				_labels.Clear();
				Invalidate();
				if (_root == null) return;

				var items = new List<KeyValuePair<BaseLayoutItem, int>>();
				Collect(_root, 0, items);
				int captionWidth = 0;
				foreach (var pair in items)
					if (pair.Key is LayoutControlItem && pair.Key.Text.Length > 0)
						captionWidth = Math.Max(captionWidth, TextRenderer.MeasureText(pair.Key.Text, Font).Width + 6 + pair.Value);
				var width = _body.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 4;
				captionWidth = Math.Min(captionWidth, width * 2 / 5);

				int y = _body.AutoScrollPosition.Y + RowGap, tab = 0;
				foreach (var pair in items)
				{
					var item = pair.Key;
					var control = (item as LayoutControlItem)?.Control;
					var label = new Label { AutoSize = false, Text = item.Text, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
					if (item is LayoutGroup) label.Font = new Font(Font, FontStyle.Bold);
					int rowHeight = Math.Max(20, control?.Height ?? 20);
					if (item.Text.Length > 0 || control == null)
					{
						label.Bounds = new Rectangle(pair.Value, y, control == null ? width - pair.Value : captionWidth - pair.Value, 20);
						_labels.Add(label);
						_body.Controls.Add(label);
					}
					else label.Dispose();
					if (control != null)
					{
						if (control.Parent != _body) _body.Controls.Add(control);
						var x = item.Text.Length > 0 ? captionWidth + 4 : pair.Value;
						control.Bounds = new Rectangle(x, y, Math.Max(20, width - x), control.Height);
						control.TabIndex = tab++;
					}
					y += rowHeight + RowGap;
				}
			}
			finally { _inLayout = false; }
		}

		private static void Collect(LayoutGroup group, int indent, List<KeyValuePair<BaseLayoutItem, int>> into)
		{
			foreach (var item in group.Items)
			{
				into.Add(new KeyValuePair<BaseLayoutItem, int>(item, indent));
				if (item is LayoutGroup) Collect((LayoutGroup)item, indent + 12, into);
			}
		}
	}
}

namespace DevExpress.XtraTab
{
	public class XtraTabPage : TabPage { }

	public class TabPageChangedEventArgs : EventArgs
	{
		public TabPageChangedEventArgs(XtraTabPage page) { Page = page; }
		public XtraTabPage Page { get; }
	}

	public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

	public class XtraTabControl : TabControl, ISupportInitialize
	{
		private XtraTabPage _previous;

		public XtraTabPage SelectedTabPage
		{
			get { return SelectedTab as XtraTabPage; }
			set { SelectedTab = value; }
		}

		public event TabPageChangedEventHandler SelectedPageChanged;

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			var page = SelectedTabPage;
			if (page == _previous) return;
			_previous = page;
			if (page != null) SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(page));
		}

		public void BeginInit() { }
		public void EndInit() { _previous = SelectedTabPage; }
	}
}

namespace DevExpress.XtraTreeList.Columns
{
	public class TreeListOptionsColumn
	{
		public bool AllowEdit { get; set; } = true;
		public bool ReadOnly { get; set; }
	}

	public class TreeListColumn
	{
		public string Caption { get; set; }
		public string FieldName { get; set; }
		public string Name { get; set; }
		public int MinWidth { get; set; }
		public int Width { get; set; }
		public bool Visible { get; set; }
		public int VisibleIndex { get; set; } = -1;
		public SortOrder SortOrder { get; set; }
		public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
	}

	public class TreeListColumnCollection : Collection<TreeListColumn>
	{
		public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) Add(c); }
	}
}

namespace DevExpress.XtraTreeList.Nodes
{
	// A row of the tree. Id counts from 0 in insertion order; the value in column 0 is the node's text.
	public class TreeListNode
	{
		private readonly Dictionary<int, object> _values = new Dictionary<int, object>();
		private readonly TreeList _tree;
		internal readonly TreeNode Node;

		internal TreeListNode(TreeList tree, int id)
		{
			_tree = tree;
			Id = id;
			Node = new TreeNode { Tag = this };
		}

		public int Id { get; }

		public object GetValue(object column)
		{
			object value;
			return _values.TryGetValue(_tree.ColumnIndex(column), out value) ? value : null;
		}

		public void SetValue(object column, object value)
		{
			var index = _tree.ColumnIndex(column);
			_values[index] = value;
			if (index == 0) Node.Text = Convert.ToString(value);
		}

		public int ImageIndex { get { return Node.ImageIndex; } set { Node.ImageIndex = value; } }
		public int SelectImageIndex { get { return Node.SelectedImageIndex; } set { Node.SelectedImageIndex = value; } }
		public bool Expanded { get { return Node.IsExpanded; } set { if (value) Node.Expand(); else Node.Collapse(); } }
	}
}

namespace DevExpress.XtraTreeList
{
	public class FocusedNodeChangedEventArgs : EventArgs
	{
		public FocusedNodeChangedEventArgs(TreeListNode node) { Node = node; }
		public TreeListNode Node { get; }
	}

	public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

	public class TreeListAppearances
	{
		public AppearanceObject FocusedCell { get; } = new AppearanceObject();
	}

	public class TreeListOptionsBehavior
	{
		public bool AllowExpandOnDblClick { get; set; } = true;
		public bool AllowIncrementalSearch { get; set; }
		public bool Editable { get; set; } = true;
		public bool ExpandNodesOnIncrementalSearch { get; set; }
		public bool ResizeNodes { get; set; } = true;
		public bool AutoSelectAllInEditor { get; set; } = true;
		public bool MoveOnEdit { get; set; } = true;
	}

	public class TreeListOptionsView
	{
		public bool ShowColumns { get; set; } = true;
		public bool ShowFocusedFrame { get; set; } = true;
		public bool ShowHorzLines { get; set; } = true;
		public bool ShowIndicator { get; set; } = true;
		public bool ShowVertLines { get; set; } = true;
	}

	public class TreeList : TreeView, ISupportInitialize
	{
		private readonly List<TreeListNode> _nodes = new List<TreeListNode>();
		private TreeListNode _focused;

		public TreeList() { HideSelection = false; }

		public TreeListAppearances Appearance { get; } = new TreeListAppearances();
		public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
		public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
		public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
		public ImageList SelectImageList { get { return ImageList; } set { ImageList = value; } }

		public event FocusedNodeChangedEventHandler FocusedNodeChanged;

		// Column given as its index, the column itself, or its field name.
		internal int ColumnIndex(object column)
		{
			if (column is TreeListColumn) return Columns.IndexOf((TreeListColumn)column);
			if (column is string) { var name = (string)column; return Columns.ToList().FindIndex(c => c.FieldName == name || c.Name == name); }
			return Convert.ToInt32(column);
		}

		public void ClearNodes()
		{
			Nodes.Clear();
			_nodes.Clear();
			_focused = null;
		}

		// parentNodeId -1 appends a root node.
		public TreeListNode AppendNode(object nodeData, int parentNodeId)
		{
			return AppendNode(nodeData, parentNodeId >= 0 && parentNodeId < _nodes.Count ? _nodes[parentNodeId] : null);
		}

		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
		{
			var node = new TreeListNode(this, _nodes.Count);
			_nodes.Add(node);
			var values = nodeData as object[];
			if (values != null) for (int i = 0; i < values.Length; i++) node.SetValue(i, values[i]);
			(parentNode == null ? Nodes : parentNode.Node.Nodes).Add(node.Node);
			if (_focused == null) FocusedNode = node;
			return node;
		}

		public TreeListNode FocusedNode
		{
			get { return _focused; }
			set
			{
				if (value == _focused) return;
				_focused = value;
				if (value != null && SelectedNode != value.Node) SelectedNode = value.Node;
				if (value != null) FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(value));
			}
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			var node = e.Node?.Tag as TreeListNode;
			if (node != null) FocusedNode = node;
		}

		public new void EndUpdate()
		{
			base.EndUpdate();
			if (Columns.Any(c => c.SortOrder == SortOrder.Ascending)) Sort();
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
