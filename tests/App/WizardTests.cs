using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using RENVAFEN;
using RENVAFEN.GUI;
using TALDAVIA.DC;
using Xunit;
using Program = global::RENVAFEN.RENVAFEN;
using WinTimer = System.Windows.Forms.Timer;

namespace Backend.Tests.App
{
	/// <summary>
	/// Runs the wizard (RENVAFEN.exe) on the data file connector stand-in, page by page, through
	/// the pages' own Next handlers. The page list is static, so these tests run one at a time.
	/// </summary>
	[Collection("Wizard")]
	public class WizardTests : IDisposable
	{
		private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "wizard-" + Guid.NewGuid().ToString("N"));
		private readonly List<string> _messages = new List<string>();
		private readonly WinTimer _closer = new WinTimer { Interval = 200 };
		private readonly SynchronizationContext _context = SynchronizationContext.Current;
		private Program _app;

		public WizardTests()
		{
			Directory.CreateDirectory(Path.Combine(_dir, "Collector"));
			Directory.CreateDirectory(Path.Combine(_dir, "out"));
			string plugin = typeof(GALRENIA.DataFile.DataFileConnector).Assembly.Location;
			File.Copy(plugin, Path.Combine(_dir, "Collector", Path.GetFileName(plugin)));
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.xml"), Path.Combine(_dir, "example.xml"));
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			// Message boxes are modal: note their text and close them.
			_closer.Tick += (s, e) =>
			{
				foreach (var box in Application.OpenForms.OfType<FormMessageBox>().ToList())
				{
					_messages.Add(string.Join(" ", Texts(box)));
					box.DialogResult = DialogResult.OK;
					box.Close();
				}
			};
			_closer.Start();
		}

		public void Dispose()
		{
			_closer.Dispose();
			foreach (var form in FormWizardBase._formList.ToList()) form.Dispose();
			FormWizardBase._formList.Clear();
			SynchronizationContext.SetSynchronizationContext(_context);
			try { Directory.Delete(_dir, true); } catch (IOException) { }
		}

		private static IEnumerable<string> Texts(Control control)
		{
			return new[] { control.Text }.Concat(control.Controls.Cast<Control>().SelectMany(Texts));
		}

		/// <summary>Starts the program as Main does, in the test folder, up to the first page.</summary>
		private FormWizardBase Start(params string[] args)
		{
			return Start(true, args);
		}

		private FormWizardBase Start(bool show, params string[] args)
		{
			foreach (var form in FormWizardBase._formList) form.Dispose();
			FormWizardBase._formList.Clear();
			_app = new Program();
			typeof(Program).GetField("_storedParametersCollectionFileName", Private).SetValue(_app, Path.Combine(_dir, "settings.xml"));
			string current = Environment.CurrentDirectory;
			Environment.CurrentDirectory = _dir;
			try
			{
				Assert.True((bool) typeof(Program).GetMethod("Initialize", Private).Invoke(_app, new object[] { args }));
			}
			finally
			{
				Environment.CurrentDirectory = current;
			}
			var first = FormWizardBase._formList[0];
			if (show)
			{
				first.RefreshParameters();
				first.Show();
				Application.DoEvents();
			}
			return first;
		}

		private static FormWizardBase Current
		{
			get { return FormWizardBase._formList.Single(f => f.Visible); }
		}

		private static FormWizardBase Next()
		{
			Current.OnNextClick(null, EventArgs.Empty);
			Application.DoEvents();
			return Current;
		}

		private static T Editor<T>(Form page, string name) where T : Control
		{
			return (T) page.Controls.Find(name, true).Single();
		}

		/// <summary>Data source and data file pages: the log-in that the example file asks for.</summary>
		private FormWizardBase ToCompanyPage()
		{
			var page = Next();
			Editor<ButtonEdit>(page, "filename").Text = Path.Combine(_dir, "example.xml");
			Editor<TextEdit>(page, "username").Text = "admin";
			Editor<TextEdit>(page, "password").Text = "demo";
			return Next();
		}

		private static void WaitForImport(FormWizardBase page)
		{
			var end = DateTime.Now.AddSeconds(60);
			while (!page[FormWizardBase.ButtonIndex.Next].Enabled && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Assert.True(page[FormWizardBase.ButtonIndex.Next].Enabled, "the import did not finish");
		}

		[Fact]
		public void DataSourcePage_PicksTheConnectorAndBuildsOnePagePerGroup()
		{
			var source = Start();
			Assert.False(source[FormWizardBase.ButtonIndex.Back].Enabled);

			var page = Next();

			Assert.Equal("Data file", _app.Connector.HelpName);
			Assert.False(source.Visible);
			var names = FormWizardBase._formList.Select(f => f is FormDataSourceParameters ? ((FormDataSourceParameters) f).GetParameterGroupName() : f.Name);
			Assert.Equal(new[] { "FormDataSource", "Data file", "Company", "FormEntity", "Period", "Options", "FormDestination", "FormImport" }, names);
			Assert.Same(FormWizardBase._formList[1], page);
		}

		[Fact]
		public void ParameterPage_HasAnEditorPerKindAndConnectsOnNext()
		{
			Start();
			var page = Next();
			var file = Editor<ButtonEdit>(page, "filename");
			Assert.Same(_app.ConnectorParameters["filename"], file.Tag);
			Assert.IsType<ButtonEdit>(Editor<Control>(page, "logfolder"));
			Assert.Equal('*', Editor<TextEdit>(page, "password").Properties.PasswordChar);
			Assert.False(page[FormWizardBase.ButtonIndex.Next].Enabled);

			file.Text = Path.Combine(_dir, "example.xml");
			Assert.True(page[FormWizardBase.ButtonIndex.Next].Enabled);
			Editor<TextEdit>(page, "username").Text = "admin";
			Editor<TextEdit>(page, "password").Text = "wrong";
			Assert.Same(page, Next());
			Assert.Contains(_messages, m => m.Contains("password is wrong"));

			Editor<TextEdit>(page, "password").Text = "demo";
			var company = Next();
			Assert.False(_app.Connection.IsEmpty);
			Assert.Equal("Select company", company.Header);
		}

		[Fact]
		public void CompanyAndEntityPages_SelectTheChosenCompanyAndEntities()
		{
			Start();
			var page = ToCompanyPage();
			var view = (GridView) Editor<GridControl>(page, "companies").MainView;
			Assert.Equal(2, view.RowCount);
			Assert.True(page[FormWizardBase.ButtonIndex.Next].Enabled);
			view.FocusedRowHandle = 1;

			var entities = Next();
			Assert.IsType<FormEntity>(entities);
			Assert.Equal("200", _app.Selection.Company.ID);

			Editor<CheckEdit>(entities, "_taxCodes").Checked = false;
			var period = Next();
			Assert.Equal(0, (int) (_app.Entities & EntitySelectionFlags.TaxCode));
			Assert.NotEqual(0, (int) (_app.Entities & EntitySelectionFlags.LedgerAccount));
			Assert.Equal("Period", ((FormDataSourceParameters) period).GetParameterGroupName());
		}

		[Fact]
		public void FullRun_ImportsThroughTheFdbWriter_SavesAndRestoresTheParameters()
		{
			// Run shows the first page until the wizard ends, then saves the parameters; the pages
			// are driven from a timer inside its message loop.
			var first = Start(false);
			string output = null;
			Exception failure = null;
			var walk = new WinTimer { Interval = 100 };
			walk.Tick += (s, e) =>
			{
				walk.Stop();
				try
				{
					ToCompanyPage();
					Next(); // company 100
					var period = Next();
					Assert.IsType<SpinEdit>(Editor<Control>(period, "yearfirst"));
					var options = Next();
					Assert.IsType<int>(_app.ConnectorParameters["periodlast"].Value);
					Editor<ComboBoxEdit>(options, "periodbasis").SelectedIndex = 1;
					Editor<CheckEdit>(options, "closeditems").Checked = true;
					Editor<LookUpEdit>(options, "journal").EditValue = "BANK";
					var destination = Next();
					var summary = (GridView) Editor<GridControl>(destination, "_parameterGrid").MainView;
					var shown = Enumerable.Range(0, summary.RowCount).Select(i => (KeyValuePair<string, string>) summary.GetRow(i)).ToList();
					Assert.Contains(new KeyValuePair<string, string>("password", "****"), shown);
					var fileName = Editor<ButtonEdit>(destination, "_filename");
					Assert.StartsWith("100-Example Trading(", Path.GetFileName(fileName.Text));
					Assert.EndsWith(".czr", fileName.Text);
					output = fileName.Text = Path.Combine(_dir, "out", Path.GetFileName(fileName.Text));
					var import = Next();
					Assert.IsType<FormImport>(import);
					WaitForImport(import);
					import.OnNextClick(null, EventArgs.Empty); // Finish
				}
				catch (Exception ex)
				{
					failure = ex;
					first.Close();
				}
			};
			walk.Start();
			typeof(Program).GetMethod("Run", Private).Invoke(_app, null);

			Assert.Null(failure);
			Assert.True(first.IsDisposed);
			Assert.True(File.Exists(output));
			Assert.True(File.Exists(Path.ChangeExtension(output, ".log")));
			Assert.True(File.Exists(Path.Combine(_dir, "settings.xml")));

			// A second start restores the stored values on the pages.
			Start();
			var page = Next();
			Assert.Equal(Path.Combine(_dir, "example.xml"), Editor<ButtonEdit>(page, "filename").Text);
			Assert.Equal(1, _app.ConnectorParameters["periodbasis"].Value);
			Assert.Equal(true, _app.ConnectorParameters["closeditems"].Value);
			Assert.Equal(output, _app.DestinationFilename);

			// The stored journal is shown, listed and taken.
			Editor<TextEdit>(page, "password").Text = "demo";
			Next();
			var entities = Next();
			// The stored set being current, the entities unticked on the page stay so after Back.
			Editor<CheckEdit>(entities, "_taxCodes").Checked = false;
			Next();
			Current.OnPreviousClick(null, EventArgs.Empty);
			Assert.False(Editor<CheckEdit>(Current, "_taxCodes").Checked);
			Next();
			Assert.Equal("BANK", Editor<LookUpEdit>(Next(), "journal").Text);
			var summary2 = (GridView) Editor<GridControl>(Next(), "_parameterGrid").MainView;
			Assert.Contains(new KeyValuePair<string, string>("journal", "BANK"), Enumerable.Range(0, summary2.RowCount).Select(i => (KeyValuePair<string, string>) summary2.GetRow(i)));
			output = Editor<ButtonEdit>(Current, "_filename").Text = Path.Combine(_dir, "out", "bank.czr");
			WaitForImport(Next());
			Assert.Contains("Processing journal entries : 2 records", File.ReadAllText(Path.ChangeExtension(output, ".log")));
		}

		[Fact]
		public void PeriodPage_ShowsTheConnectorsProposal_AndTheImportTakesWhatThePageShows()
		{
			// First start, a company whose only year lies before the current one.
			int year = DateTime.Today.Year - 1;
			File.WriteAllText(Path.Combine(_dir, "example.xml"), string.Format(
				"<Bookkeeping><Login User=\"admin\" Password=\"demo\" /><Company ID=\"700\" Name=\"Old\" />" +
				"<Period Company=\"700\" Year=\"{0}\" Number=\"0\" Begin=\"{0}-01-01\" End=\"{0}-01-01\" />" +
				"<Period Company=\"700\" Year=\"{0}\" Number=\"1\" Begin=\"{0}-01-01\" End=\"{0}-06-30\" />" +
				"<Period Company=\"700\" Year=\"{0}\" Number=\"2\" Begin=\"{0}-07-01\" End=\"{0}-12-31\" /></Bookkeeping>", year));
			Start();
			ToCompanyPage();
			Next();
			var period = Next();

			Assert.Empty(_messages);
			Assert.Equal(year, Editor<SpinEdit>(period, "yearfirst").Value);
			Assert.Equal(2, Editor<SpinEdit>(period, "periodlast").Value);
			Assert.Equal(new DateTime(year, 12, 31), Editor<DateEdit>(period, "dateapar").DateTime);

			// What is changed on the page is kept by Back and Next, and is what the import uses.
			Editor<DateEdit>(period, "dateapar").DateTime = new DateTime(year, 6, 30);
			Editor<SpinEdit>(period, "periodlast").Value = 1;
			Current.OnPreviousClick(null, EventArgs.Empty);
			period = Next();
			Assert.Equal(new DateTime(year, 6, 30), Editor<DateEdit>(period, "dateapar").DateTime);
			Assert.Equal(1, Editor<SpinEdit>(period, "periodlast").Value);
			while (!(Current is FormDestination)) Next();
			string output = Editor<ButtonEdit>(Current, "_filename").Text = Path.Combine(_dir, "out", "old.czr");
			WaitForImport(Next());
			using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(output))
			{
				string info = new StreamReader(zip.GetInputStream(zip.GetEntry("AdmInfo.xml"))).ReadToEnd();
				Assert.Contains("<PeilDatumOpenAccounts>30-6-" + year + "<", info);
			}
			Assert.Equal(1, _app.Selection.General.YearPeriodLast.Period);
		}

		[Fact]
		public void SqlServerSource_ReadsTheDatabaseOfTheStandInAndImportsIt()
		{
			string folder = Path.Combine(_dir, "databases");
			Directory.CreateDirectory(folder);
			File.Copy(Path.Combine(_dir, "example.xml"), Path.Combine(folder, "Bookkeeping.xml"));
			using (var server = new SqlServer.StandIn.TdsServer(folder, "admin", "demo", 0))
			{
				server.Start();
				var source = Start();
				((GridView) Editor<GridControl>(source, "_sources").MainView).FocusedRowHandle = 1;
				var page = Next();
				Editor<ButtonEdit>(page, "server").Text = "localhost," + server.EndPoint.Port;
				Editor<ButtonEdit>(page, "database").Text = "Bookkeeping";
				Editor<TextEdit>(page, "username").Text = "admin";
				Editor<TextEdit>(page, "password").Text = "demo";
				Assert.Equal("Select company", Next().Header);

				while (!(Current is FormDestination)) Next();
				string output = Editor<ButtonEdit>(Current, "_filename").Text = Path.Combine(_dir, "out", "sql.czr");
				WaitForImport(Next());
				string log = File.ReadAllText(Path.ChangeExtension(output, ".log"));
				Assert.Contains("Bookkeeping database (SQL Server)", log);
				Assert.Contains("Processing ledger accounts : 7 records", log);
			}
		}

		[Fact]
		public void DestinationAndImport_TakeThePasswordOnlyWhenUsed_AndLogTheConnectorsErrors()
		{
			// A payable and a receivable whose amount is not a number.
			string file = Path.Combine(_dir, "example.xml");
			File.WriteAllText(file, File.ReadAllText(file).Replace("Amount=\"242.00\" Open=\"242.00\"", "Amount=\"242.00 EUR\" Open=\"242.00\""));
			Start();
			ToCompanyPage();
			while (!(Current is FormDestination)) Next();
			var destination = Current;
			string output = Editor<ButtonEdit>(destination, "_filename").Text = Path.Combine(_dir, "out", "bad.czr");

			// A password typed and then not used is not taken.
			Editor<CheckEdit>(destination, "_password_enabled").Checked = true;
			Editor<TextEdit>(destination, "_password").Text = "secret12";
			Editor<TextEdit>(destination, "_password_verify").Text = "secret12";
			Editor<CheckEdit>(destination, "_password_enabled").Checked = false;
			WaitForImport(Next());
			Assert.Equal(string.Empty, _app.DestinationPassword);

			// The connector's errors (without an inner exception) are in the log.
			string log = File.ReadAllText(Path.ChangeExtension(output, ".log"));
			Assert.Contains("Payable Amount=\"242.00 EUR\" is not a number.", log);
			Assert.Contains("Receivable Amount=\"242.00 EUR\" is not a number.", log);
		}

		[Fact]
		public void CsvSwitch_WritesTheCsvArchive()
		{
			Start("/csv");
			ToCompanyPage();
			while (!(Current is FormDestination)) Next();
			var fileName = Editor<ButtonEdit>(Current, "_filename");
			Assert.EndsWith(".zip", fileName.Text);
			fileName.Text = Path.Combine(_dir, "out", "export.zip");

			var import = Next();
			WaitForImport(import);
			Assert.True(new FileInfo(fileName.Text).Length > 0);
		}
	}

	public class StoredParameterTests
	{
		[Fact]
		public void DropDownAndYesNoValues_ComeBackAsIndexAndBool()
		{
			var choices = new List<string> { "Daily", "Monthly" };
			var dropDown = new Parameter { Name = "basis", Type = ParameterType.Dropbox, Default = choices, Value = 1 };
			var yesNo = new Parameter { Name = "closed", Type = ParameterType.Boolean, Value = true };

			var restoredDropDown = new Parameter { Name = "basis", Type = ParameterType.Dropbox, Default = choices, Value = 0 };
			var restoredYesNo = new Parameter { Name = "closed", Type = ParameterType.Boolean, Value = false };
			new StoredParameter(dropDown).CopyTo(restoredDropDown);
			new StoredParameter(yesNo).CopyTo(restoredYesNo);

			Assert.Equal(1, restoredDropDown.Value);
			Assert.Equal(true, restoredYesNo.Value);
		}
	}

	/// <summary>
	/// The navigation rules of the wizard base: from the page's own place in the list, skipping
	/// pages that are not displayed, refreshing the target first, and ending by closing page 0.
	/// </summary>
	[Collection("Wizard")]
	public class WizardNavigationTests : IDisposable
	{
		private class Page : FormWizardBase
		{
			public bool Displayed = true;
			public int Refreshed;
			public override bool DisplayForm() { return Displayed; }
			public override bool RefreshParameters() { Refreshed++; return base.RefreshParameters(); }
		}

		private readonly Page[] _pages = { new Page(), new Page(), new Page(), new Page() };

		public WizardNavigationTests()
		{
			FormWizardBase._formList.Clear();
			FormWizardBase._formList.AddRange(_pages);
		}

		public void Dispose()
		{
			foreach (var page in _pages) page.Dispose();
			FormWizardBase._formList.Clear();
		}

		[Fact]
		public void NextAndBack_SkipHiddenPages_RefreshTheTarget_AndFollowTheList()
		{
			_pages[0].Show();
			_pages[1].Displayed = false;

			_pages[0].OnNextClick(null, EventArgs.Empty);
			Assert.True(_pages[2].Visible);
			Assert.False(_pages[0].Visible);
			Assert.Equal(1, _pages[2].Refreshed);
			Assert.Equal(0, _pages[1].Refreshed);

			// A page inserted after the current one during a click is the next one.
			var inserted = new Page();
			FormWizardBase._formList.Insert(3, inserted);
			_pages[2].OnNextClick(null, EventArgs.Empty);
			Assert.True(inserted.Visible);

			inserted.OnPreviousClick(null, EventArgs.Empty);
			_pages[2].OnPreviousClick(null, EventArgs.Empty);
			Assert.True(_pages[0].Visible);
			inserted.Dispose();
		}

		[Fact]
		public void FinishOnTheLastPageAndCancel_CloseTheFirstPage()
		{
			_pages[0].Show();
			_pages[3].OnNextClick(null, EventArgs.Empty);
			Assert.True(_pages[0].IsDisposed);

			_pages[1].OnCancelClick(null, EventArgs.Empty);
			Assert.False(_pages[1].Visible);
		}
	}

	/// <summary>
	/// The message box, shown modal as the program shows it, and its buttons clicked while it is up.
	/// </summary>
	[Collection("Wizard")]
	public class MessageBoxTests
	{
		/// <summary>Clicks the named button once the box is up; a box that the click leaves open answers Abort.</summary>
		private static DialogResult ShowAndClick(MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, string button)
		{
			bool clicked = false;
			using (var timer = new WinTimer { Interval = 200 })
			{
				timer.Tick += (s, e) =>
				{
					foreach (var box in Application.OpenForms.OfType<FormMessageBox>().ToList())
					{
						if (!clicked) ((Button) box.Controls.Find(button, true).Single()).PerformClick();
						else box.DialogResult = DialogResult.Abort;
						clicked = true;
					}
				};
				timer.Start();
				return FormMessageBox.ShowMessageBox("Question", "Try again?", MessageBoxIcon.Question, buttons, defaultButton, null);
			}
		}

		[Fact]
		public void RetryAndCancelAnswer_AndASingleOkWithTheSecondDefaultShows()
		{
			Assert.Equal(DialogResult.Retry, ShowAndClick(MessageBoxButtons.RetryCancel, MessageBoxDefaultButton.Button1, "_button2"));
			Assert.Equal(DialogResult.Cancel, ShowAndClick(MessageBoxButtons.RetryCancel, MessageBoxDefaultButton.Button2, "_button3"));
			Assert.Equal(DialogResult.OK, ShowAndClick(MessageBoxButtons.OK, MessageBoxDefaultButton.Button2, "_button3"));
		}
	}
}
