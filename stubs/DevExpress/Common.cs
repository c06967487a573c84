// Stand-in for the DevExpress WinForms controls (DevExpress.Utils, .Data, .LookAndFeel, .Skins and
// the other DevExpress.* namespaces in this folder), which are not to be had here. Written from the
// calls that RENVAFEN (004) and RENVAFEN.GUI (007) make, on top of System.Windows.Forms: only the
// members those programs use, each doing its work with the plain WinForms controls.
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
	public enum HorzAlignment { Default, Near, Center, Far }

	public enum FormatType { None, Numeric, DateTime, Custom }

	public class AppearanceOptions
	{
		public bool UseBackColor { get; set; }
		public bool UseBorderColor { get; set; }
		public bool UseFont { get; set; }
		public bool UseTextOptions { get; set; }
	}

	public class TextOptions
	{
		public HorzAlignment HAlignment { get; set; }
		public StringAlignment Alignment { get; set; }
	}

	public class AppearanceObject
	{
		public Color BackColor { get; set; }
		public Color BorderColor { get; set; }
		public Font Font { get; set; }
		public TextOptions TextOptions { get; } = new TextOptions();
		public AppearanceOptions Options { get; } = new AppearanceOptions();
	}

	public class FormatInfo
	{
		public FormatType FormatType { get; set; }
	}
}

namespace DevExpress.Data
{
	public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.LookAndFeel
{
	public class UserLookAndFeel
	{
		public string SkinName { get; set; }
	}

	// Application-wide skin choice; the stand-in draws plain WinForms controls, so it only keeps the name.
	public class DefaultLookAndFeel : Component
	{
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
	}
}

namespace DevExpress.Skins
{
	// Only imported by the program; the namespace needs a type.
	public static class SkinManager { }
}
