// Stand-in for the DevExpress editors (DevExpress.XtraEditors and its Controls, Repository, Mask and
// DXErrorProvider namespaces), which are not to be had here. Each editor hosts a plain WinForms
// control (TextBox, ComboBox, DateTimePicker) and keeps the DevExpress class chain
// TextEdit <- ButtonEdit <- (SpinEdit, DateEdit, ComboBoxEdit, LookUpEdit).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines { Ellipsis, Combo, Plus, Minus }

	public enum TextEditStyles { Standard, DisableTextEditor }

	public class EditorButton
	{
		public EditorButton() : this(ButtonPredefines.Ellipsis) { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; }
		public ButtonPredefines Kind { get; set; }
	}

	public class EditorButtonCollection : ObservableCollection<EditorButton>
	{
		public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
	}

	public class ComboBoxItemCollection : ObservableCollection<object>
	{
		public void AddRange(object[] items) { foreach (var i in items) Add(i); }
	}

	public class ButtonPressedEventArgs : EventArgs
	{
		public ButtonPressedEventArgs(EditorButton button) { Button = button; }
		public EditorButton Button { get; }
	}

	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
	public class MaskProperties
	{
		public string EditMask { get; set; }
		public bool UseMaskAsDisplayFormat { get; set; }
	}
}

namespace DevExpress.XtraEditors.Repository
{
	// The editor settings object behind each editor's Properties; Changed tells the editor to show them.
	public class RepositoryItem : ISupportInitialize
	{
		internal event Action Changed;
		protected void OnChanged() { Changed?.Invoke(); }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public void BeginInit() { }
		public void EndInit() { OnChanged(); }
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		private char _passwordChar;
		public char PasswordChar { get { return _passwordChar; } set { _passwordChar = value; OnChanged(); } }
		public MaskProperties Mask { get; } = new MaskProperties();
		public bool ValidateOnEnterKey { get; set; }
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
	}

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		private TextEditStyles _style;
		public RepositoryItemButtonEdit() { Buttons.CollectionChanged += (s, e) => OnChanged(); }
		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
		public TextEditStyles TextEditStyle { get { return _style; } set { _style = value; OnChanged(); } }
	}

	public class RepositoryItemComboBox : RepositoryItemButtonEdit
	{
		public RepositoryItemComboBox() { Items.CollectionChanged += (s, e) => OnChanged(); }
		public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
	}

	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		private decimal _min, _max;
		private bool _isFloat = true;
		private string _editMask;

		// Moving one bound past the other drags it along; Min = Max = 0 means unbounded.
		public decimal MinValue { get { return _min; } set { _min = value; if (_max < value) _max = value; OnChanged(); } }
		public decimal MaxValue { get { return _max; } set { _max = value; if (_min > value) _min = value; OnChanged(); } }
		public decimal Increment { get; set; } = 1m;
		public bool IsFloatValue { get { return _isFloat; } set { _isFloat = value; OnChanged(); } }
		public string EditMask { get { return _editMask; } set { _editMask = value; OnChanged(); } }

		internal decimal Clamp(decimal value)
		{
			if (_min == 0m && _max == 0m) return value;
			return Math.Max(_min, Math.Min(_max, value));
		}

		internal bool IsInteger
		{
			get
			{
				var m = EditMask ?? Mask.EditMask;
				return !_isFloat || (m != null && m.StartsWith("d", StringComparison.OrdinalIgnoreCase));
			}
		}
	}

	public class RepositoryItemDateEdit : RepositoryItemButtonEdit { }

	public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
	{
		private object _dataSource;
		public object DataSource { get { return _dataSource; } set { _dataSource = value; OnChanged(); } }
		public bool ShowHeader { get; set; } = true;
		// The field names of the item type, filled by PopulateColumns; the first one gives the display text.
		internal readonly List<PropertyDescriptor> Columns = new List<PropertyDescriptor>();
		public void ForceInitialize() { OnChanged(); }
		public void PopulateColumns()
		{
			Columns.Clear();
			if (DataSource != null)
				foreach (PropertyDescriptor pd in ListBindingHelper.GetListItemProperties(DataSource)) Columns.Add(pd);
			OnChanged();
		}
	}

	public class RepositoryItemCheckEdit : RepositoryItem
	{
		private string _caption = string.Empty;
		public string Caption { get { return _caption; } set { _caption = value ?? string.Empty; OnChanged(); } }
	}

	public class RepositoryItemProgressBar : RepositoryItem { }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
	// Marks a control in error with a red "!" beside it (its tooltip tells the message), until ClearErrors.
	public class DXErrorProvider : Component, ISupportInitialize
	{
		private static readonly ToolTip Tips = new ToolTip();
		private readonly Dictionary<Control, Label> _marks = new Dictionary<Control, Label>();

		public DXErrorProvider(IContainer container) { container?.Add(this); }

		public ContainerControl ContainerControl { get; set; }

		public void SetError(Control control, string text)
		{
			Label mark;
			if (string.IsNullOrEmpty(text))
			{
				if (_marks.TryGetValue(control, out mark)) { _marks.Remove(control); mark.Parent?.Controls.Remove(mark); mark.Dispose(); }
				return;
			}
			if (!_marks.TryGetValue(control, out mark))
			{
				mark = new Label { Text = "!", ForeColor = Color.White, BackColor = Color.Red, TextAlign = ContentAlignment.MiddleCenter, Size = new Size(14, 14), Font = new Font(control.Font, FontStyle.Bold) };
				_marks[control] = mark;
			}
			if (control.Parent != null)
			{
				if (mark.Parent != control.Parent) control.Parent.Controls.Add(mark);
				mark.Location = new Point(control.Right + 2, control.Top + Math.Max(0, (control.Height - mark.Height) / 2));
				mark.BringToFront();
			}
			Tips.SetToolTip(mark, text);
		}

		public void ClearErrors()
		{
			foreach (var control in new List<Control>(_marks.Keys)) SetError(control, null);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}

namespace DevExpress.XtraEditors
{
	public class XtraForm : Form { }

	// Draws its own face and caption: a plain Button under Mono leaves the caption out when it is under ~24 px high.
	public class SimpleButton : Button
	{
		private bool _pressed;

		protected override void OnMouseDown(MouseEventArgs e) { _pressed = e.Button == MouseButtons.Left; Invalidate(); base.OnMouseDown(e); }
		protected override void OnMouseUp(MouseEventArgs e) { _pressed = false; Invalidate(); base.OnMouseUp(e); }

		protected override void OnPaint(PaintEventArgs e)
		{
			ControlPaint.DrawButton(e.Graphics, ClientRectangle, !Enabled ? ButtonState.Inactive : _pressed ? ButtonState.Pushed : ButtonState.Normal);
			if (Focused && ShowFocusCues) ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(ClientRectangle, -3, -3));
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
		}
	}

	public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

	// Draws its text itself (a small plain Label under Mono leaves it out), aligned by Appearance.TextOptions.HAlignment.
	// AutoSizeMode: Default and Horizontal fit the size to the text, Vertical fits the height to the wrapped text, None keeps the size.
	public class LabelControl : Label
	{
		private LabelAutoSizeMode _autoSizeMode;

		public LabelControl() { AutoSize = false; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public LabelAutoSizeMode AutoSizeMode { get { return _autoSizeMode; } set { _autoSizeMode = value; Fit(); } }

		private TextFormatFlags Flags
		{
			get
			{
				var h = Appearance.TextOptions.HAlignment;
				return TextFormatFlags.NoPadding | (h == HorzAlignment.Far ? TextFormatFlags.Right : h == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left)
					| (_autoSizeMode == LabelAutoSizeMode.Vertical ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
			}
		}

		private void Fit() { SetBounds(Left, Top, Width, Height); }
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Fit(); }
		protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Fit(); }

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			if (_autoSizeMode == LabelAutoSizeMode.Vertical)
				height = TextRenderer.MeasureText(Text, Font, new Size(Math.Max(1, width), int.MaxValue), Flags).Height;
			else if (_autoSizeMode != LabelAutoSizeMode.None)
			{
				var size = TextRenderer.MeasureText(Text, Font, Size.Empty, Flags);
				width = size.Width;
				height = size.Height;
			}
			base.SetBoundsCore(x, y, width, height, specified);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, Flags);
		}
	}

	public class GroupControl : GroupBox, ISupportInitialize
	{
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class ProgressBarControl : ProgressBar
	{
		public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();

		// Clamped to the bar's range (0..100), never throws.
		public int Position { get { return Value; } set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); } }

		public object EditValue { get { return Position; } set { Position = Convert.ToInt32(value ?? 0); } }
	}

	public class CheckEdit : CheckBox
	{
		public CheckEdit()
		{
			Properties = new RepositoryItemCheckEdit();
			Properties.Changed += () => Text = Properties.Caption;
		}
		public RepositoryItemCheckEdit Properties { get; }
	}

	// Base of the text-like editors: a container whose inner WinForms control does the editing.
	public class BaseEdit : Control
	{
		private static readonly ToolTip Tips = new ToolTip();
		private string _toolTip;
		protected readonly Control Editor;
		protected bool Updating;
		private readonly RepositoryItem _properties;

		public BaseEdit()
		{
			SetStyle(ControlStyles.Selectable, false);
			_properties = CreateProperties();
			_properties.Changed += () => ApplyProperties();
			Editor = CreateEditor();
			Editor.Dock = DockStyle.Fill;
			Editor.TextChanged += (s, e) => { if (!Updating) OnEditorChanged(); };
			Controls.Add(Editor);
			Size = new Size(100, 20);
		}

		protected RepositoryItem PropertiesCore { get { return _properties; } }
		protected virtual RepositoryItem CreateProperties() { return new RepositoryItemTextEdit(); }
		protected virtual Control CreateEditor() { return new TextBox(); }
		protected virtual void ApplyProperties() { }

		// The user changed the value in the inner control.
		protected virtual void OnEditorChanged() { RaiseChanged(); }

		protected void RaiseChanged()
		{
			OnTextChanged(EventArgs.Empty);
			EditValueChanged?.Invoke(this, EventArgs.Empty);
		}

		public event EventHandler EditValueChanged;

		public virtual object EditValue { get { return Text; } set { Text = Convert.ToString(value, CultureInfo.CurrentCulture); } }

		public override string Text
		{
			get { return Editor == null ? base.Text : Editor.Text; }
			set { if (Editor == null) base.Text = value; else Editor.Text = value ?? string.Empty; }
		}

		public string ToolTip { get { return _toolTip; } set { _toolTip = value; Tips.SetToolTip(Editor, value); } }

		public override Color BackColor { get { return Editor == null ? base.BackColor : Editor.BackColor; } set { if (Editor != null) Editor.BackColor = value; } }

		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Editor.Focus(); }
		protected override void Select(bool directed, bool forward) { Editor.Select(); }
		protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); Editor.Enabled = Enabled; }
	}

	public class TextEdit : BaseEdit
	{
		public RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)PropertiesCore; } }

		protected override void ApplyProperties()
		{
			var box = Editor as TextBox;
			if (box != null) box.PasswordChar = Properties.PasswordChar;
		}
	}

	public class ButtonEdit : TextEdit
	{
		private readonly FlowLayoutPanel _buttons;

		public ButtonEdit()
		{
			_buttons = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
			Controls.Add(_buttons);
			ApplyProperties();
		}

		public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)PropertiesCore; } }
		protected override RepositoryItem CreateProperties() { return new RepositoryItemButtonEdit(); }

		public event ButtonPressedEventHandler ButtonPressed;

		protected virtual void OnButtonPressed(EditorButton button) { ButtonPressed?.Invoke(this, new ButtonPressedEventArgs(button)); }

		// The buttons drawn beside the text: the Properties' buttons, or one ellipsis button when none are defined.
		protected virtual EditorButton[] ShownButtons()
		{
			if (Properties.Buttons.Count == 0) return new[] { new EditorButton() };
			var result = new EditorButton[Properties.Buttons.Count];
			Properties.Buttons.CopyTo(result, 0);
			return result;
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			var box = Editor as TextBox;
			if (box != null) box.ReadOnly = Properties.TextEditStyle != TextEditStyles.Standard;
			if (_buttons == null) return;
			_buttons.Controls.Clear();
			foreach (var button in ShownButtons())
			{
				var b = button;
				var text = b.Kind == ButtonPredefines.Combo ? "v" : b.Kind == ButtonPredefines.Plus ? "+" : b.Kind == ButtonPredefines.Minus ? "-" : "...";
				var c = new Button { Width = 22, Height = 20, Margin = Padding.Empty, TabStop = false };
				// Drawn by hand: a plain Button this small leaves its text out under Mono.
				c.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, text, c.Font, c.ClientRectangle, c.Enabled ? c.ForeColor : SystemColors.GrayText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
				c.Click += (s, e) => { if (Enabled) OnButtonPressed(b); };
				_buttons.Controls.Add(c);
			}
		}
	}

	// Decimal value, clamped to MinValue..MaxValue (Min = Max = 0: unbounded); never throws.
	// While the user types, Value follows the typed number; losing the focus clamps it (after Leave).
	public class SpinEdit : ButtonEdit
	{
		private decimal _value;
		private bool _typing;

		public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)PropertiesCore; } }
		protected override RepositoryItem CreateProperties() { return new RepositoryItemSpinEdit(); }

		public SpinEdit()
		{
			((TextBox)Editor).TextAlign = HorizontalAlignment.Right;
			Editor.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Enter) _typing = false;
				if (e.KeyCode == Keys.Up) { Value += Properties.Increment; e.Handled = true; }
				if (e.KeyCode == Keys.Down) { Value -= Properties.Increment; e.Handled = true; }
				if (e.KeyCode == Keys.Enter) Value = _value;
			};
			// What is being typed is kept as it is; it is clamped on leaving (after the Leave handlers
			// have seen the typed value) or on Enter.
			Editor.LostFocus += (s, e) => { _typing = false; Value = _value; };
			ShowValue();
		}

		public decimal Value
		{
			get { return _value; }
			set
			{
				var v = Properties.IsInteger ? decimal.Round(value) : value;
				if (!_typing) v = Properties.Clamp(v);
				var changed = v != _value;
				_value = v;
				if (changed || !_typing) ShowValue();
				if (changed) RaiseChanged();
			}
		}

		public override object EditValue { get { return Value; } set { Value = value == null ? 0m : Convert.ToDecimal(value, CultureInfo.CurrentCulture); } }

		public override string Text { get { return base.Text; } set { decimal d; if (decimal.TryParse(value, out d)) Value = d; } }

		private void ShowValue()
		{
			Updating = true;
			Editor.Text = Properties.IsInteger ? decimal.Round(_value).ToString("0", CultureInfo.CurrentCulture) : _value.ToString(CultureInfo.CurrentCulture);
			Updating = false;
		}

		protected override void OnEditorChanged()
		{
			decimal d;
			if (decimal.TryParse(Editor.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out d)) _value = d;
			_typing = true;
			RaiseChanged();
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			((TextBox)Editor).ReadOnly = false;
			if (Editor != null && !Updating) Value = _value;
		}

		protected override EditorButton[] ShownButtons() { return new[] { new EditorButton(ButtonPredefines.Plus), new EditorButton(ButtonPredefines.Minus) }; }

		protected override void OnButtonPressed(EditorButton button)
		{
			Value += button.Kind == ButtonPredefines.Minus ? -Properties.Increment : Properties.Increment;
		}
	}

	// Keeps its own DateTime, so dates below the picker's minimum (DateTime.MinValue) are kept as given.
	public class DateEdit : ButtonEdit
	{
		private DateTime _date = DateTime.Today;

		public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)PropertiesCore; } }
		protected override RepositoryItem CreateProperties() { return new RepositoryItemDateEdit(); }
		protected override Control CreateEditor()
		{
			var p = new DateTimePicker { Format = DateTimePickerFormat.Short };
			p.ValueChanged += (s, e) => { if (!Updating) { _date = p.Value.Date; RaiseChanged(); } };
			return p;
		}
		protected override EditorButton[] ShownButtons() { return new EditorButton[0]; }
		protected override void OnEditorChanged() { }

		public DateTime DateTime
		{
			get { return _date; }
			set
			{
				var changed = value != _date;
				_date = value;
				var p = (DateTimePicker)Editor;
				Updating = true;
				p.Value = value < p.MinDate ? p.MinDate : value > p.MaxDate ? p.MaxDate : value;
				Updating = false;
				if (changed) RaiseChanged();
			}
		}

		public override object EditValue { get { return _date; } set { DateTime = value == null ? DateTime.MinValue : Convert.ToDateTime(value, CultureInfo.CurrentCulture); } }
		public override string Text { get { return _date.ToShortDateString(); } set { DateTime d; if (DateTime.TryParse(value, out d)) DateTime = d; } }
	}

	public class ComboBoxEdit : ButtonEdit
	{
		private object _pending;

		public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)PropertiesCore; } }
		protected override RepositoryItem CreateProperties() { return new RepositoryItemComboBox(); }
		protected override Control CreateEditor()
		{
			var c = new ComboBox();
			c.SelectedIndexChanged += (s, e) =>
			{
				if (Updating) return;
				_pending = null;
				SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
				if (c.DropDownStyle == ComboBoxStyle.DropDownList) RaiseChanged();
			};
			return c;
		}
		protected override void OnEditorChanged() { if (Combo.DropDownStyle != ComboBoxStyle.DropDownList) RaiseChanged(); }
		protected override EditorButton[] ShownButtons() { return new EditorButton[0]; }

		private ComboBox Combo { get { return (ComboBox)Editor; } }

		public event EventHandler SelectedIndexChanged;

		// -1 or an index out of the list clears the selection.
		public int SelectedIndex
		{
			get { return Combo.SelectedIndex; }
			set { Combo.SelectedIndex = value >= 0 && value < Combo.Items.Count ? value : -1; }
		}

		public override object EditValue
		{
			get { return Combo.SelectedIndex >= 0 ? Combo.SelectedItem : (object)Combo.Text; }
			set
			{
				var index = value == null ? -1 : Combo.Items.IndexOf(value);
				if (index >= 0 || value == null) { SelectedIndex = index; return; }
				_pending = value;
				if (Combo.DropDownStyle != ComboBoxStyle.DropDownList) Text = value.ToString();
			}
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			var c = Editor as ComboBox;
			if (c == null) return;
			var selected = c.SelectedItem ?? _pending;
			Updating = true;
			c.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			c.Items.Clear();
			foreach (var item in Properties.Items) c.Items.Add(item);
			Updating = false;
			if (selected != null && c.Items.IndexOf(selected) >= 0) { c.SelectedIndex = c.Items.IndexOf(selected); _pending = null; }
			else if (selected != null) _pending = selected;
		}
	}

	// A drop-down over Properties.DataSource; Text is the chosen row's display text.
	public class LookUpEdit : ButtonEdit
	{
		private sealed class Entry
		{
			public object Row; public string Display; public string[] Cells;
			public override string ToString() { return Display; }
		}

		private int[] _widths = new int[0];
		private object _given; // a value given before its row came

		public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)PropertiesCore; } }
		protected override RepositoryItem CreateProperties() { return new RepositoryItemLookUpEdit(); }
		protected override Control CreateEditor() { return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }; }
		protected override EditorButton[] ShownButtons() { return new EditorButton[0]; }

		private ComboBox Combo { get { return (ComboBox)Editor; } }

		public LookUpEdit()
		{
			Combo.SelectedIndexChanged += (s, e) => { if (!Updating) { _given = null; RaiseChanged(); } };
			Combo.DrawMode = DrawMode.OwnerDrawFixed;
			Combo.DrawItem += DrawRow;
		}

		// A row shows a column per field that PopulateColumns found, side by side.
		private void DrawRow(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index < 0 || e.Index >= Combo.Items.Count) return;
			var entry = (Entry)Combo.Items[e.Index];
			var x = e.Bounds.X + 2;
			var color = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : e.ForeColor;
			for (int i = 0; i < entry.Cells.Length; i++)
			{
				var bounds = new Rectangle(x, e.Bounds.Y, i == entry.Cells.Length - 1 ? e.Bounds.Right - x : _widths[i], e.Bounds.Height);
				TextRenderer.DrawText(e.Graphics, entry.Cells[i], e.Font, bounds, color, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
				x += _widths[i];
			}
		}
		protected override void OnEditorChanged() { }

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			var c = Editor as ComboBox;
			if (c == null) return;
			var text = c.Text;
			Updating = true;
			c.Items.Clear();
			var list = Properties.DataSource == null ? null : ListBindingHelper.GetList(Properties.DataSource) as IEnumerable;
			if (list != null)
				foreach (var row in list) c.Items.Add(new Entry { Row = row, Display = DisplayText(row), Cells = Cells(row) });
			_widths = new int[Math.Max(1, Properties.Columns.Count)];
			foreach (Entry entry in c.Items)
				for (int i = 0; i < entry.Cells.Length; i++)
					_widths[i] = Math.Max(_widths[i], TextRenderer.MeasureText(entry.Cells[i], c.Font).Width + 8);
			if (_given != null) EditValue = _given; else Select(text);
			Updating = false;
		}

		private string DisplayText(object row)
		{
			if (row == null) return string.Empty;
			var s = row.ToString();
			if (s == row.GetType().ToString() && Properties.Columns.Count > 0)
				s = Convert.ToString(Properties.Columns[0].GetValue(row), CultureInfo.CurrentCulture);
			return s ?? string.Empty;
		}

		private string[] Cells(object row)
		{
			if (Properties.Columns.Count == 0) return new[] { DisplayText(row) };
			return Properties.Columns.ConvertAll(pd => Convert.ToString(pd.GetValue(row), CultureInfo.CurrentCulture) ?? string.Empty).ToArray();
		}

		private bool Select(string text)
		{
			for (int i = 0; i < Combo.Items.Count; i++)
				if (((Entry)Combo.Items[i]).Display == text) { Combo.SelectedIndex = i; return true; }
			return false;
		}

		// The chosen row, null when none is chosen.
		public override object EditValue
		{
			get { var e = Combo.SelectedItem as Entry; return e == null ? null : e.Row; }
			set
			{
				_given = null;
				if (value == null) { Combo.SelectedIndex = -1; return; }
				for (int i = 0; i < Combo.Items.Count; i++)
					if (Equals(((Entry)Combo.Items[i]).Row, value)) { Combo.SelectedIndex = i; return; }
				if (!Select(value.ToString())) _given = value;
			}
		}

		public string SelectedText { set { Select(value); } }
		public override string Text { get { return Combo.Text; } set { Select(value); } }
	}
}
