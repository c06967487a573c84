/*
 * A wizard page that turns parameter objects into DevExpress editor controls inside one layout
 * group, validates what the user enters, and writes the values back into the shared selection on
 * the parent object. RefreshParameters pushes each parameter's value into its control through
 * RefreshControl and then runs CheckControlDependencies, which clamps years, periods and dates,
 * cascades changes to dependent controls and decides whether Next is enabled. The change and leave
 * handlers rerun that check unless ignoreEvents is set; that flag is raised around every
 * programmatic write so those writes do not re-enter the check. OnNextClick re-checks, copies
 * control values into the parameters, validates them, optionally connects and selects, and adjusts
 * the year and period choices to the company's financial years before the base class moves on.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using RENVAFEN.Properties;

namespace RENVAFEN
{
	public partial class FormDataSourceParameters : GUI.FormWizardBase
	{ // Class
		/// <summary>
		/// Holds the connection, company, selection and connector that this page reads and changes,
		/// and supplies the Connect, Select and Validate calls that OnNextClick and
		/// ValidateControls depend on.
		/// </summary>
		private readonly RENVAFEN _main; // Parent
		/// <summary>
		/// Used by DisplayForm to ask whether the group is active, by OnPreviousClick to spot the
		/// "company" group, and by CheckControlDependencies when it compares the page before the
		/// destination page with the advanced options group name.
		/// </summary>
		private readonly string _parameterGroup; // Group of Parameters
		/// <summary>
		/// Must be set back to false after each block that writes controls in code; while it stays
		/// true, ControlChanged and ControlLeft do nothing, so user edits are no longer checked.
		/// </summary>
		private bool ignoreEvents;
		/// <summary>
		/// Created in the constructor with the "Blue" skin and kept for the life of the form.
		/// </summary>
		private readonly DevExpress.LookAndFeel.DefaultLookAndFeel _lookAndFeel;
		/// <summary>
		/// Only when this is true does OnNextClick adjust an out-of-range year selection; otherwise
		/// that range check has no effect.
		/// </summary>
		private bool _yearFirstPresent; // Is the yearfirst visible?
		/// <summary>
		/// Disposed in Dispose when not null.
		/// </summary>
		private System.ComponentModel.IContainer _components;
	
	  #region Constructors

		/// <summary>
		/// Both fields are assigned before InitializeComponent runs. Next starts disabled and is
		/// enabled only at the end of CheckControlDependencies, once no required value is empty,
		/// yearfirst is a valid year and no grid is empty.
		/// </summary>
		public FormDataSourceParameters(RENVAFEN main, string parameterGroup)
		{
			// Required for Windows Form Designer support
			this._main = main;
			this._parameterGroup = parameterGroup;
			this.InitializeComponent();
      // NOTE: Customize Form Title
			this.Header = "Specify data source parameters";

			this._lookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel();
			this._lookAndFeel.LookAndFeel.SkinName = "Blue";
			// Disable the Next button until the parameters have been checked
			this[ButtonIndex.Next].Enabled = false;
		}

		#endregion

	  #region Methods

	  #region Event Handling
		/// <summary>
		/// When true, OnNextClick calls _main.Connect after validation and stays on this page if
		/// that call returns false.
		/// </summary>
		public bool ConnectOnNext { get; set; }
		/// <summary>
		/// When true, OnNextClick calls _main.Select after any connect step and stays on this page
		/// if that call returns false.
		/// </summary>
		public bool SelectOnNext { get; set; }

		/// <summary>
		/// Returns the connector's answer for this page's group, based on the current connection,
		/// company and selection.
		/// </summary>
		public override bool DisplayForm()
		{
			return this._main.Connector.IsParameterGroupActive(this._parameterGroup, this._main.Connection, this._main.Company, this._main.Selection);
		}

		/// <summary>
		/// Reads and writes the caption of the parameter layout group, which InitializeComponent
		/// sets to "Data source parameters".
		/// </summary>
		public string GroupDescription
		{
			get { return this._parameter_layout_group.Text; }
			set { this._parameter_layout_group.Text = value; }
		}

		public string GetParameterGroupName()
		{
			return this._parameterGroup;
		}

		/// <summary>
		/// Places the control in the page's root parameter group.
		/// </summary>
		public void Add(TALDAVIA.DC.IParameter parameter)
		{
			this.Add(this._parameter_layout_group, parameter);
		}

		/// <summary>
		/// Places every parameter in the root parameter group, in enumeration order.
		/// </summary>
		public void Add(System.Collections.Generic.IEnumerable<TALDAVIA.DC.IParameter> parameters)
		{
			this.Add(this._parameter_layout_group, parameters);
		}

		/// <summary>
		/// The enumerators below walk nested groups recursively, so controls placed in any group
		/// under the root group are still found by the checks and copy steps.
		/// </summary>
		public void Add(LayoutGroup group, System.Collections.Generic.IEnumerable<TALDAVIA.DC.IParameter> parameters)
		{ // Convert parameter to a control, place it on the layout group.
			foreach (var parameter in parameters)
			{
				this.Add(group, parameter);
			}
		}

		/// <summary>
		/// Maps the current mouse position into grid coordinates and hit-tests it. The sender must
		/// be a GridView, because the view is dereferenced straight away.
		/// </summary>
		public void OnGridDoubleClick(object sender, EventArgs args)
		{ // Only create a double click on a grid if it wasn't a column header
			var view = sender as GridView;
			var gridPoint = view.GridControl.PointToClient(System.Windows.Forms.Control.MousePosition);
			var hitInfo = view.CalcHitInfo(gridPoint);

			// A double click on a column header is ignored, so only double clicks on rows act like
			// pressing Next.
			if (hitInfo.InColumn) return;

			this.OnNextClick(sender, args);
		}
		/// <summary>
		/// The steps run in a fixed order: a leave-mode dependency check that applies the clamps
		/// skipped during typing, then copying control values into the parameters, validation,
		/// optional connect and select, then year and period adjustment. Any step that fails
		/// returns without calling the base, so the wizard stays on this page.
		/// </summary>
		public override void OnNextClick(object sender, EventArgs eventArgs)
		{
			// Passing true makes the yearfirst and date clamps apply even to partly typed values
			// before the values are copied.
			this.CheckControlDependencies(true);
			this.CopyControls ();
			
			if (!this.ValidateControls())
				return;
			
			if (this.ConnectOnNext && !this._main.Connect())
				return;
			
			if (this.SelectOnNext && !this._main.Select())
				return;

			// Each listed form is checked on its own; an entity page is prepared, and the year and
			// period checks run only when the loop reaches this page.
			for (int i = 0; i < _formList.Count; i++)
			{
				var form = _formList[i];
				// The page is found by name and then cast to FormEntity. With a nonzero audit file
				// version, the entity list is first reloaded from the connector's supported
				// entities, and then the page's check marks are enabled and set.
				if (form.Name.ToLowerInvariant() == "formentity")
				{
					if (this._main.Company.AuditfileVersion != 0)
						this._main.Entities = this._main.Selection.Company.Connection.Connector.SupportedEntities;
					(form as FormEntity).EnableCheckMarks();
					(form as FormEntity).SetCheckMarks();
				}

				// The year and period checks below run once, when the loop reaches this page in
				// the wizard list.
				if (form == this)
				{
					// If both the high and the low financial year are negative, the company has no
					// financial years; an error is shown and the page stays open. OnPreviousClick
					// turns this marker into zeros.
					if (this._main.Company.HighFinancialYear < 0 &&
						this._main.Company.LowFinancialYear < 0)
					{ // The administration has no financial years
						DC.GUI.U4MessageBox.ShowError("The selected administration doesn't have any periods.\r\nTherefore the data can't be properly extracted.\r\nWe advise you to create the missing financial years & their periods.\r\nAfter that you can restart the data extraction.", null);
						return;
					}
					// The checks run only when a last year has been chosen and the company reports
					// a positive highest year.
					if (this._main.Selection.General.YearPeriodLast.Year > 0 && this._main.Company.HighFinancialYear > 0)
					{
						// For the "Navision" package the last year that can be extracted is one
						// less than the company's highest year; for example, a highest year of H
						// gives H-1.
						int lastExtractableYear = this._main.Company.HighFinancialYear;
						if (this._main.Connection.Connector.Package.ToString() == "Navision")
						{
							lastExtractableYear = lastExtractableYear - 1;
						}
						// The selection is out of range when its last year is above the last
						// extractable year or its first year is below the company's lowest year.
						if (this._main.Selection.General.YearPeriodLast.Year > lastExtractableYear || this._main.Selection.General.YearPeriodFirst.Year < this._main.Company.LowFinancialYear)
						{
							if (this._yearFirstPresent)
							{
								try
								{
									foreach (var wizardForm in _formList)
									{
										#region YearLast recognition

										// The controls always come from this page; the body runs
										// once for each listed form with this name and writes the
										// same values each time.
										if (wizardForm.Name.ToLowerInvariant() == "formdatasourceparameters")
										{
											foreach (var control in this.EnumerateControls())
											{
												var parameter = control.Tag as TALDAVIA.DC.IParameter;
												if (parameter == null)
													continue;
												// Only Administration-scope parameters are adjusted
												// here; other parameters keep their values.
												if (parameter.Scope != TALDAVIA.DC.ParameterScope.Administration)
													continue;

												switch (parameter.Name.ToLowerInvariant())
												{
													// Forces the year to the last extractable year E,
													// with a range from the company's lowest year L to
													// E, and sets both selection years to E so later
													// cases use it.
													case "yearfirst":
														parameter.Value = lastExtractableYear;
														parameter.Default = new TALDAVIA.DC.ParameterNumberDefault(lastExtractableYear,
														                                                      this._main.Selection.Company.LowFinancialYear,
														                                                      lastExtractableYear);
														this._main.Selection.General.YearPeriodFirst.Year = lastExtractableYear;
														this._main.Selection.General.YearPeriodLast.Year = lastExtractableYear;
														this.RefreshControl(control, parameter);
														break;
													// Uses YearPeriodLast.Year, which reflects the
													// clamped year only if the yearfirst control was
													// handled earlier in this pass. If the high period
													// is 12, the value becomes 12 and the range 0 to 12.
													case "periodlast":
														var periodlast = this._main.Selection.Company.FindHighPeriod(this._main.Selection.General.YearPeriodLast.Year).FinancialPeriod;
														parameter.Value = periodlast;
														parameter.Default = new TALDAVIA.DC.ParameterNumberDefault(periodlast, 0, periodlast);
														this._main.Selection.General.YearPeriodLast.Period = periodlast;
														this.RefreshControl(control, parameter);
														break;
													// The year-end and opening-balance dates are set to
													// the calendar bounds of the selected last year (the
													// last and the first day), not to that year's period
													// dates.
													case "dateapar":
														parameter.Value = new DateTime(this._main.Selection.General.YearPeriodLast.Year, 12, 31);
														this.RefreshControl(control, parameter);
														break;
													case "dateopenbal":
														parameter.Value = new DateTime(this._main.Selection.General.YearPeriodLast.Year, 1, 1);
														this.RefreshControl(control, parameter);
														break;
												}
											}
										}
										#endregion
									}

									// The warning is shown, but the loop goes on and
									// base.OnNextClick still runs afterwards, so the wizard moves
									// forward with the adjusted values.
									DC.GUI.U4MessageBox.ShowWarning(string.Format("The current financial year can not be extracted.\r\nThe financial years that can be extracted are {0} through {1}.",
									                                              this._main.Company.LowFinancialYear, lastExtractableYear),
									                                null);
								}
								catch (Exception e)
								{
									// A failure while adjusting is reported with the same warning
									// text, and navigation still continues.
									DC.GUI.U4MessageBox.ShowWarning(string.Format("The current financial year can not be extracted.\r\nThe financial years that can be extracted are {0} through {1}.",
									                                              this._main.Company.LowFinancialYear, lastExtractableYear),
									                                null);
									
								}
							}
						}
						else if (this._main.Selection.General.YearPeriodFirst.Period < 0)
						{
							// A negative first period resets the periodfirst parameter to 0, with
							// a range from 0 to the current last period; YearPeriodFirst.Period
							// itself is not changed here.
							try
							{
								foreach (var wizardForm in _formList)
								{
									#region Temporal conversion period dependencies
									if (wizardForm.Name.ToLowerInvariant() == "formdatasourceparameters")
									{
										foreach (var control in this.EnumerateControls())
										{
											var parameter = control.Tag as TALDAVIA.DC.IParameter;
											if (parameter == null)
												continue;
											if (parameter.Scope != TALDAVIA.DC.ParameterScope.Administration)
												continue;

											switch (parameter.Name.ToLowerInvariant())
											{
												case "periodfirst":
													parameter.Value = 0;
													parameter.Default = new TALDAVIA.DC.ParameterNumberDefault(0, 0, this._main.Selection.General.YearPeriodLast.Period);
													this.RefreshControl(control, parameter);
													break;
											}
										}
									}
									#endregion
								}

								// The upper bound in the message is the high period of the
								// selected last year.
								DC.GUI.U4MessageBox.ShowWarning(string.Format("The current minimum financial period can not be extracted.\r\nThe financial periods that can be extracted are 0 through {0}.",
								                                              this._main.Selection.Company.FindHighPeriod(this._main.Selection.General.YearPeriodLast.Year).FinancialPeriod),
								                                null);
							}	catch (Exception e)
							{
								DC.GUI.U4MessageBox.ShowWarning(string.Format("The current minimum financial period can not be extracted.\r\nThe financial periods that can be extracted are 0 through {0}.",
								                                              this._main.Selection.Company.FindHighPeriod(this._main.Selection.General.YearPeriodLast.Year).FinancialPeriod),
								                                null);
							}
						}
						else if (this._main.Selection.General.YearPeriodLast.Period > this._main.Selection.Company.FindHighPeriod(this._main.Selection.General.YearPeriodLast.Year, Convert.ToInt16(TALDAVIA.DC.Parameter.Find(this._main.Selection.Parameters, "periodlast").ValueString)).FinancialPeriod)
						{
							// This branch runs when the last period is above the high period found
							// with the current periodlast value as a second argument. It resets
							// the periodlast parameter and YearPeriodLast.Period to the year's
							// high period; for example, 13 against a high period of 12 becomes 12,
							// with a range from 0 to 12.
							try
							{
								foreach (var wizardForm in _formList)
								{
									#region Temporal conversion period dependencies
									if (wizardForm.Name.ToLowerInvariant() == "formdatasourceparameters")
									{
										foreach (var control in this.EnumerateControls())
										{
											var parameter = control.Tag as TALDAVIA.DC.IParameter;
											if (parameter == null)
												continue;
											if (parameter.Scope != TALDAVIA.DC.ParameterScope.Administration)
												continue;

											switch (parameter.Name.ToLowerInvariant())
											{
												case "periodlast":
													parameter.Value = this._main.Selection.Company.FindHighPeriod(this._main.Selection.General.YearPeriodLast.Year).FinancialPeriod;
													parameter.Default = new TALDAVIA.DC.ParameterNumberDefault(0, 0,
													                                                      this._main.Selection.Company.FindHighPeriod(
													                                                      	this._main.Selection.General.YearPeriodLast.Year).
													                                                      	FinancialPeriod);
													this._main.Selection.General.YearPeriodLast.Period =
														this._main.Selection.Company.FindHighPeriod(this._main.Selection.General.YearPeriodLast.Year).FinancialPeriod;

													this.RefreshControl(control, parameter);
													break;
											}
										}
									}
									#endregion
								}

								DC.GUI.U4MessageBox.ShowWarning(string.Format("The current maximum financial period can not be extracted.\r\nThe financial periods that can be extracted are 0 through {0}.",
								                                              this._main.Selection.Company.FindHighPeriod(this._main.Selection.General.YearPeriodLast.Year).FinancialPeriod),
								                                null);
							}	catch (Exception e)
							{
								DC.GUI.U4MessageBox.ShowWarning(string.Format("The current maximum financial period can not be extracted.\r\nThe financial periods that can be extracted are 0 through {0}.",
								                                              this._main.Selection.Company.FindHighPeriod(this._main.Selection.General.YearPeriodLast.Year).FinancialPeriod),
								                                null);
							}
						}
					}
				}
			}
			
			// Reached after any clamp warnings; only the early returns above keep the wizard on
			// this page.
			base.OnNextClick(sender, eventArgs);
		}

		/// <summary>
		/// Copies the control values first, so edits on this page are kept when the user goes back.
		/// </summary>
		public override void OnPreviousClick(object sender, EventArgs eventArgs)
		{
			this.CopyControls();
			foreach (var form in _formList)
			{
				if (form.Name.ToLowerInvariant() == "formdatasourceparameters")
				{
					// For the "company" group, the negative no-years marker on both years is
					// replaced by 0 and 0, so the both-negative check in OnNextClick no longer
					// fires when the user returns.
					if (this._parameterGroup.ToLowerInvariant() == "company" &&
					    this._main.Company.HighFinancialYear < 0 &&
					    this._main.Company.LowFinancialYear < 0)
					{
						this._main.Company.HighFinancialYear = 0;
						this._main.Company.LowFinancialYear = 0;
					}
				}
			}
					
			base.OnPreviousClick(sender, eventArgs);
		}
		
		/// <summary>
		/// Resets the year, date and period controls to the company's actual financial year. It
		/// does nothing when there is no company or the company has no periods.
		/// </summary>
		public void UpdateDataSourceParameters()
		{
			if (this._main.Selection.Company != null && this._main.Selection.Company.Periods != null)
			{
				foreach (var form in _formList)
				{
					#region Temporal conversion
					if (form.Name.ToLowerInvariant() == "formdatasourceparameters")
					{
						foreach (var control in this.EnumerateControls())
						{
							// Both locals are reset for each control, so a period found for one
							// control never carries over to the next.
							TALDAVIA.DC.Period period = TALDAVIA.DC.Period.Empty, periodlast = TALDAVIA.DC.Period.Empty;

							var parameter = control.Tag as TALDAVIA.DC.IParameter;
							if (parameter == null)
								continue;
							if (parameter.Scope != TALDAVIA.DC.ParameterScope.Administration)
								continue;

							switch (parameter.Name.ToLowerInvariant())
							{
								case "yearfirst":
									// The year becomes the actual financial year, with a range
									// from the company's lowest to its highest year.
									parameter.Value = this._main.Selection.Company.ActualFinancialYear;
									parameter.Default = new TALDAVIA.DC.ParameterNumberDefault(this._main.Selection.Company.ActualFinancialYear,
									                                                      this._main.Selection.Company.LowFinancialYear,
									                                                      this._main.Selection.Company.HighFinancialYear);
									this.RefreshControl(control, parameter);
									break;
								case "dateopenbal":
									// The opening balance date is the start date of the actual
									// year's lowest period.
									period = this._main.Selection.Company.FindLowPeriod(this._main.Selection.Company.ActualFinancialYear);
									parameter.Value = period.DateBegin;
									this.RefreshControl(control, parameter);
									break;
								case "dateapar":
									// The year-end date is the end date of the actual year's
									// highest period.
									period = this._main.Selection.Company.FindHighPeriod(this._main.Selection.Company.ActualFinancialYear);
									parameter.Value = period.DateEnd;
									this.RefreshControl(control, parameter);
									break;
								case "periodlast":
									period = this._main.Selection.Company.FindHighPeriod(this._main.Selection.Company.ActualFinancialYear);
									// The last period becomes the high period number N, with a
									// range from 0 to N.
									parameter.Value = period.FinancialPeriod;
									parameter.Default = new TALDAVIA.DC.ParameterNumberDefault(period.FinancialPeriod, 0, period.FinancialPeriod);
									this.RefreshControl(control, parameter);
									break;
								case "periodfirst":
									period = this._main.Selection.Company.FindLowPeriod(this._main.Selection.Company.ActualFinancialYear);
									periodlast =
										this._main.Selection.Company.FindHighPeriod(this._main.Selection.Company.ActualFinancialYear);
									// The first period is reset to 0, with a range from 0 to the
									// year's high period; the lowest period found above is not
									// used for the value.
									parameter.Value = 0;
									parameter.Default = new TALDAVIA.DC.ParameterNumberDefault(0, 0, periodlast.FinancialPeriod);
									this.RefreshControl(control, parameter);
									break;
							}
						}
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Makes a grid column read-only and unfocusable; senders that are not GridColumn objects
		/// are ignored.
		/// </summary>
		public void OnViewColumnChanged(object sender, EventArgs args)
		{
			var column = sender as GridColumn;
			
			if (column != null) {
				column.OptionsColumn.AllowEdit = false;
				column.OptionsColumn.AllowFocus = false;
			}
		}

		/// <summary>
		/// Writes the parameter's current value into its control, choosing by parameter type. If
		/// the control is not the editor type expected for that type, nothing changes. The same
		/// control is returned. Only connector exceptions are caught and shown; other exceptions
		/// reach the caller.
		/// </summary>
		public Control RefreshControl(Control baseControl, TALDAVIA.DC.IParameter parameter)
		{ // Refresh the control of the parameter.
			try
			{ // Refresh the control of the parameter.
				switch (parameter.Type)
				{
					case TALDAVIA.DC.ParameterType.String:
					case TALDAVIA.DC.ParameterType.Password:
					case TALDAVIA.DC.ParameterType.SQLServer:
					case TALDAVIA.DC.ParameterType.SQLDatabase:
						{ // Cast to base for simplicity
							var c = baseControl as DevExpress.XtraEditors.TextEdit;
							if (c != null)
							{
								// Every branch calls parameter.Refresh before reading the value,
								// so the control shows the refreshed value.
								parameter.Refresh();
								
								c.Text = parameter.ValueString;
								if (parameter.Type == TALDAVIA.DC.ParameterType.Password)
									c.Properties.PasswordChar = '*';
							}
							break;
						}
					case TALDAVIA.DC.ParameterType.Dropbox:
					case TALDAVIA.DC.ParameterType.PasswordDropbox:
						{ // Cast to base for simplicity
							var c = baseControl as DevExpress.XtraEditors.ComboBoxEdit;
							if (c != null)
							{
								parameter.Refresh();
								
								// Text editing is turned off so only the listed items can be
								// picked. Default must be a list of strings and Value an int index
								// into that list; the items are rebuilt before the index is
								// selected.
								c.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
								c.Properties.Items.Clear();
								foreach (string dbx in (System.Collections.Generic.IList<string>) parameter.Default)
								{
									c.Properties.Items.Add(dbx);
								}
								c.SelectedIndex = (int) parameter.Value;
							}
							break;
						}
					case TALDAVIA.DC.ParameterType.Integer:
						{ // Cast to base for simplicity
							var c = baseControl as DevExpress.XtraEditors.SpinEdit;
							if (c != null)
							{
								parameter.Refresh();
								
								// Range and value are applied only when Default is a
								// ParameterNumberDefault; otherwise the spin edit keeps its
								// current range and value.
								if (parameter.Default is TALDAVIA.DC.ParameterNumberDefault)
								{
									var p = (TALDAVIA.DC.ParameterNumberDefault) parameter.Default;

									// Events are muted so that setting the range and value does
									// not rerun CheckControlDependencies through the change
									// handler.
									this.ignoreEvents = true;
									c.Properties.MinValue = p.Minimum;
									c.Properties.MaxValue = p.Maximum;
									c.Value = Convert.ToInt32(parameter.Value);
									this.ignoreEvents = false;
									// The "d" mask and IsFloatValue false make the editor accept
									// whole numbers only.
									c.Properties.EditMask = "d";
									c.Properties.IsFloatValue = false;
								}
								c.Refresh();
							}
							break;
						}
					case TALDAVIA.DC.ParameterType.Boolean:
						{ // Cast to base for simplicity
							var c = baseControl as DevExpress.XtraEditors.CheckEdit;
							if (c != null)
							{
								parameter.Refresh();

								var value = parameter.ValueString;
								// An empty value is read as "False"; any other text must parse as
								// a boolean, or bool.Parse throws.
								if (string.IsNullOrEmpty(value)) value = "False";
								this.ignoreEvents = true;
								c.Checked = bool.Parse(value);
								// The caption is cleared so that only the box shows; the layout
								// item carries the label.
								c.Text = string.Empty;
								this.ignoreEvents = false;
								c.Refresh();
							}
							break;
						}
					case TALDAVIA.DC.ParameterType.Date:
						{ // Cast to base for simplicity
							var c = baseControl as DevExpress.XtraEditors.DateEdit;
							if (c != null)
							{
								parameter.Refresh();

								this.ignoreEvents = true;
								// The parameter value must be a DateTime, because it is cast
								// directly.
								c.DateTime = (DateTime) parameter.Value;
								this.ignoreEvents = false;
								c.Refresh();
							}
							break;
						}
					case TALDAVIA.DC.ParameterType.Directory:
					case TALDAVIA.DC.ParameterType.File:
					case TALDAVIA.DC.ParameterType.RemoteDataSourceFile:
					case TALDAVIA.DC.ParameterType.RemoteDataSourceDirectory:
						{ // Cast to base for simplicity
							var c = baseControl as DevExpress.XtraEditors.ButtonEdit;
							if (c != null)
							{
								parameter.Refresh();

								this.ignoreEvents = true;
								// Events are muted so that setting the path text does not trigger
								// the dependency check.
								c.Text = parameter.ValueString;
								this.ignoreEvents = false;
							}
							break;
						}
					case TALDAVIA.DC.ParameterType.DataSource:
					case TALDAVIA.DC.ParameterType.Grid:
						{ // Cast to base for simplicity
							var c = baseControl as DevExpress.XtraGrid.GridControl;
							if (c != null)
							{
								// Grids are filled only when a connection exists, because Refresh
								// is given the connection and the rows come from
								// parameter.Default.
								if (!this._main.Connection.IsEmpty)
								{
									parameter.Refresh(this._main.Connection);

									c.DataSource = parameter.Default;
									c.RefreshDataSource();

									if (c.MainView is GridView)
									{
										var view = c.MainView as GridView;

										// A null value focuses row 0. Otherwise the value's index
										// is focused, and the first visible row is set up to five
										// rows above it; index 8 gives a top row of 3, and index 3
										// gives a top row of 3. A negative index leaves the focus
										// unchanged.
										var index = parameter.Value == null ? 0 : parameter.IndexOf(parameter.Value);
										if (index >= 0)
										{
											if (index > 5)
											{
												view.TopRowIndex = index - 5;
											}
											else
											{
												view.TopRowIndex = index;
											}
											view.FocusedRowHandle = index;
										}
										// The auto-filter row and the filter editor are turned off
										// for the grid view.
										view.OptionsView.ShowAutoFilterRow = false;
										view.OptionsFilter.AllowFilterEditor = false;
									}
								}
							}
							break;
						}
					case TALDAVIA.DC.ParameterType.DataSourceDropBox:
						{
							// A lookup is also filled only when a connection exists; its columns
							// are generated from Default's data, and the header row is hidden.
							var c = baseControl as DevExpress.XtraEditors.LookUpEdit;
							if (c != null)
							{
								if (!this._main.Connection.IsEmpty)
								{
									parameter.Refresh(this._main.Connection);

									c.Properties.DataSource = parameter.Default;
									c.Properties.ShowHeader = false;
									c.Properties.ForceInitialize();
									c.Properties.PopulateColumns();
									c.Refresh();
								}
							}
							break;
						}
				}
			}
			catch (TALDAVIA.DC.ConnectorException e)
			{
				DC.GUI.U4MessageBox.ShowError(e.Message, e);
			}
			return baseControl;
		}
		
		/// <summary>
		/// Focuses the first enumerated control, refreshes every control that carries a parameter,
		/// then runs the dependency check in typing mode so that partly entered values are not
		/// clamped.
		/// </summary>
		public override bool RefreshParameters()
		{
			var select = false;
			foreach (var control in this.EnumerateControls())
			{
				if (!select)
				{
					select = true;
					control.Select();
				}
				
				var parameter = control.Tag as TALDAVIA.DC.IParameter;
				if (parameter != null)
				{
					this.RefreshControl(control, parameter);
				}
			}
			this.CheckControlDependencies(false);
			return base.RefreshParameters();
		}
		#endregion

	  #region Helper Methods
		/// <summary>
		/// Runs after edits, refreshes and Next. It walks every parameter control and, by control
		/// type, toggles dependent controls, clamps spin and date values and cascades them into the
		/// selection, and resets dependent lookups. It ends by setting Next's enabled state. A true
		/// isLeave value marks a finished entry, which changes some clamping rules. A SpinEdit
		/// sender passes its name on so that the date checks can skip changes that came from
		/// yearfirst.
		/// </summary>
		private void CheckControlDependencies(bool isLeave, object sender = null)
		{
			string senderOrigin = string.Empty;

			if (sender is SpinEdit)
			{
				SpinEdit spinEdit = (SpinEdit)sender;
				senderOrigin = spinEdit.Name;
			}
			// flag used to identify if Empty rows exist in the grid parameter
			bool ValidListCheck = true;

			// Set only when the yearfirst conversion stores a new year. It holds for the rest of
			// this call, so the date controls enumerated afterwards skip their warnings.
			bool refreshParameters = false;
			foreach(var control in this.EnumerateControls())
			{
				if (control is CheckEdit)
				{
					var c = (CheckEdit) control;
					// Every CheckEdit and SpinEdit on the page must carry a parameter in its Tag,
					// because the cast is direct.
					var parameter = (TALDAVIA.DC.IParameter) control.Tag;
					var tag = Convert.ToString(parameter.Tag);

					// Show or hide the Advanced Options form depending on the check box
					if (c.Name.ToLowerInvariant() == this._main.advancedOptionsControlName)
					{
						// Checking the advanced options box inserts that page just before the
						// destination when the page before the destination is not the advanced
						// group; for example, with the destination at 4 it is inserted at 4, and
						// the destination moves to 5. Unchecking removes the page at the index
						// before the destination when that page is the advanced group.
						if (c.Checked)
						{
							if (this._main.advancedOptionsExist)
							{
								this._main.indexAdvancedOptionsForm = _formList.IndexOf(this._main._formDestination);
								var formBeforeDestination = _formList[this._main.indexAdvancedOptionsForm - 1] as FormDataSourceParameters;
								if (formBeforeDestination._parameterGroup.ToLowerInvariant() != this._main.advancedOptionsGroupName)
								{
									// Add Advanced Options form
									_formList.Insert(this._main.indexAdvancedOptionsForm, this._main._formAdvancedOptions);
								}
							}
						} else
						{ // If Advanced Options isn't checked, don't show the panel
							if (this._main.advancedOptionsExist)
							{
								this._main.indexAdvancedOptionsForm = _formList.IndexOf(this._main._formDestination);
								var formBeforeDestination = _formList[this._main.indexAdvancedOptionsForm - 1] as FormDataSourceParameters;
								if (formBeforeDestination._parameterGroup.ToLowerInvariant() == this._main.advancedOptionsGroupName)
								{
									// Remove current panel:
									_formList.RemoveAt(this._main.indexAdvancedOptionsForm - 1);
								}
							}
						}
					}

					// The tag is a semicolon-separated list of control names to enable while the
					// box is checked; a "~" prefix reverses it. With "a;~b", checking enables a
					// and disables b. Every entry must be non-empty, because its first character
					// is read.
					if (!string.IsNullOrEmpty(tag))
					{
						var dependencies = tag.Split(new []{';'});
						foreach (var dependency in this.EnumerateControls())
						{
							foreach (var name in dependencies)
							{
								var n = name;
								var not = false;
								if (n[0] == '~')
								{ // ~ not logic prefix
									n = n.Substring(1);
									not = true;
								}
								if (n.Equals(dependency.Name, StringComparison.OrdinalIgnoreCase))
								{
									dependency.Enabled = not ? !c.Checked : c.Checked;
								}
							}
						}
					}
				}

				if (control is SpinEdit)
				{
					var c = (SpinEdit) control;
					var parameter = (TALDAVIA.DC.IParameter) control.Tag;
					var tag = Convert.ToString(parameter.Tag);
					var warning = string.Empty;
					var showWarning = false;

					// Conversion
					if (this._main.Selection.Company != null)
					{
						// The spin value is a decimal; the cases below compare it against year
						// bounds or the editor's MinValue and MaxValue.
						var newEntry = c.Value;
						switch (c.Name.ToLowerInvariant())
						{
							case "yearfirst":
								int upperBound = ((TALDAVIA.DC.ParameterNumberDefault)parameter.Default).Maximum;
								int currHigh = this._main.Selection.Company.HighFinancialYear;
								int lowerBound = ((TALDAVIA.DC.ParameterNumberDefault)parameter.Default).Minimum;
								int currLow = this._main.Selection.Company.LowFinancialYear;
								// Effective bounds use the company's year when it is nonzero and
								// tighter than the parameter's range. For example, a range of 10
								// to 20 with company years 12 and 25 gives 12 to 20.
								int effHigh = ((currHigh < upperBound) && (currHigh != 0)) ? (currHigh) : (upperBound);
								int effLow = ((currLow > lowerBound) && (currLow != 0)) ? (currLow) : (lowerBound);

								// Zero becomes the lower bound and values above the maximum are
								// cut to it. Values below the minimum are raised only when they
								// have four or more digits or the user has left the control, so a
								// half-typed entry such as "20" is left alone while typing.
								if (newEntry == 0)
								{
									newEntry = effLow;
								}
								else if (Convert.ToInt32(newEntry) > effHigh)
								{ // max bound check
									newEntry = effHigh;
								} else if (Convert.ToInt32(newEntry) < effLow)
								{ // min bound check
									if (newEntry.ToString().Length >= 4 || isLeave)
									{
										newEntry = effLow;
									}
								}

								// The selection's first and last years are updated only for a
								// changed value with at least four digits, and that update starts
								// the date and period cascade below.
								if (parameter.ValueString != newEntry.ToString() &&
									newEntry.ToString().Length >= 4)
								{ // Updated financial year successfully
									refreshParameters = true;
									this._main.Selection.General.YearPeriodFirst.Year = (int) newEntry;
									this._main.Selection.General.YearPeriodLast.Year = (int) newEntry;
								}

								// A warning is shown only when the value was clamped; it quotes
								// the entered value and the effective range.
								if (newEntry != c.Value)
								{
									warning = string.Format(Resources.MSG_ILLEGAL_VALUE, parameter.DisplayName, c.Value, effLow, effHigh);
									showWarning = true;
								}

								parameter.Value = (int) newEntry;
								// The new range is the tighter of the company's positive years and
								// the effective bounds, with the accepted year as the first
								// argument.
								parameter.Default = new TALDAVIA.DC.ParameterNumberDefault
								((int) newEntry, 
								 (this._main.Selection.Company.LowFinancialYear > 0 &&
								  this._main.Selection.Company.LowFinancialYear > effLow) ?
								 this._main.Selection.Company.LowFinancialYear : effLow,
								 (this._main.Selection.Company.HighFinancialYear > 0 &&
								  this._main.Selection.Company.HighFinancialYear < effHigh) ?
								 this._main.Selection.Company.HighFinancialYear : effHigh);
								this.RefreshControl(c, parameter);
								break;
							case "periodfirst":
								// An out-of-range first period falls back to the editor's minimum;
								// either way, the resulting number becomes YearPeriodFirst.Period.
								if (newEntry < c.Properties.MinValue || newEntry > c.Properties.MaxValue)
								{ // Validation checks
									warning = string.Format(Resources.MSG_ILLEGAL_VALUE, parameter.DisplayName, newEntry, c.Properties.MinValue, c.Properties.MaxValue);
									parameter.Value = (int) c.Properties.MinValue;
									newEntry = c.Properties.MinValue;
									showWarning = true;
								}
								// Conversion
								this._main.Selection.General.YearPeriodFirst.Period = (int) newEntry;
								break;
							case "periodlast":
								// An out-of-range last period falls back to the editor's maximum;
								// either way, the resulting number becomes YearPeriodLast.Period.
								if (newEntry < c.Properties.MinValue || newEntry > c.Properties.MaxValue)
								{ // Validation checks
									warning = string.Format(Resources.MSG_ILLEGAL_VALUE, parameter.DisplayName, newEntry, c.Properties.MinValue, c.Properties.MaxValue);
									parameter.Value = (int) c.Properties.MaxValue;
									newEntry = c.Properties.MaxValue;
									showWarning = true;
								}
								// Conversion
								this._main.Selection.General.YearPeriodLast.Period = (int) newEntry;
								break;
							case "port":
							case "chunkrowscount":
							case "system": // GroupBox Package (UBW and the rest)
								// For these fields only the parameter is clamped; the control
								// shows the clamped value when the warning refresh below runs, and
								// the selection is not touched.
								if (newEntry < c.Properties.MinValue)
								{
									warning = string.Format(Resources.MSG_ILLEGAL_VALUE, parameter.DisplayName, newEntry, c.Properties.MinValue, c.Properties.MaxValue);
									parameter.Value = (int) c.Properties.MinValue;
									showWarning = true;
								}
								if (newEntry > c.Properties.MaxValue)
								{
									warning = string.Format(Resources.MSG_ILLEGAL_VALUE, parameter.DisplayName, newEntry, c.Properties.MinValue, c.Properties.MaxValue);
									parameter.Value = (int) c.Properties.MaxValue;
									showWarning = true;
								}
								break;
						}
					} else
					{ // Basic numberic validation (just for the sake of cleanliness)
						// Without a company only editor-range checks apply. Here a four-digit year
						// below the minimum is raised only while typing (isLeave false), and any
						// year above the maximum is lowered.
						var newEntry = c.Value;
						switch (c.Name.ToLowerInvariant())
						{
							case "yearfirst":
								warning = string.Format(Resources.MSG_ILLEGAL_VALUE, parameter.DisplayName, newEntry, c.Properties.MinValue, c.Properties.MaxValue);
								if (newEntry < c.Properties.MinValue && newEntry.ToString().Length >= 4 && isLeave == false)
								{ // Year bound check
									parameter.Value = (int) c.Properties.MinValue;
									showWarning = true;
									break;
								}
								if (newEntry > c.Properties.MaxValue)
								{
									parameter.Value = (int) c.Properties.MaxValue;
									showWarning = true;
								}

								break;
							case "port":
							case "system":
							case "client":
							case "chunkrowscount":
								var properMin = c.Properties.MinValue.ToString();
								// A zero minimum is left unformatted because the "#,#" format
								// prints zero as an empty string; other bounds get group
								// separators, for example 1000 becomes "1,000" with a comma
								// separator.
								if (properMin != "0")
								{
									properMin = c.Properties.MinValue.ToString("#,#");
								}
								warning = string.Format(Resources.MSG_ILLEGAL_VALUE, parameter.DisplayName, newEntry.ToString("#,#"), properMin, c.Properties.MaxValue.ToString("#,#"));
								if (newEntry < c.Properties.MinValue)
								{ // Chunk Row bound check
									// A value below the minimum is raised only while typing and
									// only once it has at least as many digits as the minimum.
									if(newEntry.ToString().Length >= c.Properties.MinValue.ToString().Length && isLeave == false)
									{
										parameter.Value = (int) c.Properties.MinValue;
										showWarning = true;
									}
								}
								if (newEntry > c.Properties.MaxValue)
								{ // Chunk Row bound check
									parameter.Value = (int) c.Properties.MaxValue;
									showWarning = true;
								}
								break;
						}
					}

					// The control is rewritten from the clamped parameter with events muted, so
					// the correction does not trigger another check before the warning is shown.
					if (showWarning)
					{
						this.ignoreEvents = true;
						this.RefreshControl(c, parameter);
						this.ignoreEvents = false;

						DC.GUI.U4MessageBox.ShowWarning(warning);
					}

					// After a new year is stored, the listed date and period controls are
					// recomputed from that year's low and high periods. The year-end and last date
					// take the high period's end date, the opening balance and first date take the
					// low period's start date, and the periods take their range minimum or
					// maximum. Dates are also written to the selection through SetParameter.
					if (refreshParameters && (int) c.Value > 0)
					{ // Dates and Periods refresh dependencies
						this.ignoreEvents = true;
						// Find year begin and year end dependencies
						const string dependencies = "datefirst;datelast;dateapar;dateopenbal" +
							";periodfirst;periodlast";
						var names = dependencies.Split(new []{';'});

						try
						{
							foreach (var dependency in this.EnumerateControls())
							{
								foreach (var name in names)
								{
									SpinEdit spinEditControl = dependency as SpinEdit;
									DateEdit dateEditControl = dependency as DateEdit;
									// The shared parameter variable is reused for each dependent
									// control, so the rest of this iteration does not refer to the
									// spin edit's parameter.
									parameter = (TALDAVIA.DC.IParameter) dependency.Tag;
									
									var n = name.ToLowerInvariant();  
									
									if (!n.Equals(dependency.Name, StringComparison.OrdinalIgnoreCase))
										continue;

									if (this._main.Selection.Company != null)
									{
										TALDAVIA.DC.Period lowPeriod = this._main.Selection.Company.FindLowPeriod((int)c.Value);
										TALDAVIA.DC.Period highPeriod = this._main.Selection.Company.FindHighPeriod((int)c.Value);
										switch (n)
										{
											case "dateapar":
												if (c.Name.ToLowerInvariant() != "yearfirst") continue;
												parameter.Value = highPeriod.DateEnd;
												this.RefreshControl(dateEditControl, parameter);
												this._main.Selection.General.SetParameter(parameter);
												break;
											case "dateopenbal":
												if (c.Name.ToLowerInvariant() != "yearfirst") continue;
												parameter.Value = lowPeriod.DateBegin;
												this.RefreshControl(dateEditControl, parameter);
												this._main.Selection.General.SetParameter(parameter);
												break;
											case "datefirst":
												if (c.Name.ToLowerInvariant() != "yearfirst") continue;
												parameter.Value = lowPeriod.DateBegin;
												this.RefreshControl(dateEditControl, parameter);
												this._main.Selection.General.SetParameter(parameter);
												break;
											case "datelast":
												if (c.Name.ToLowerInvariant() != "yearfirst") continue;
												parameter.Value = highPeriod.DateEnd;
												this.RefreshControl(dateEditControl, parameter);
												this._main.Selection.General.SetParameter(parameter);
												break;
											case "periodfirst":
												if (c.Name.ToLowerInvariant() != "yearfirst") continue;
												parameter.Value = ((TALDAVIA.DC.ParameterNumberDefault) parameter.Default).Minimum;
												this.RefreshControl(spinEditControl, parameter);
												this._main.Selection.General.YearPeriodFirst.Period = (int) parameter.Value;
												break;
											case "periodlast":
												if (c.Name.ToLowerInvariant() != "yearfirst") continue;
												parameter.Value = ((TALDAVIA.DC.ParameterNumberDefault) parameter.Default).Maximum;
												this.RefreshControl(spinEditControl, parameter);
												this._main.Selection.General.YearPeriodLast.Period = (int) parameter.Value;

												break;
										}
									}
								}
							}
							this.ignoreEvents = false;
						}
						catch (Exception e)
						{
							// The flag is reset after an error too, so a failed cascade does not
							// leave the change handlers muted.
							DC.GUI.U4MessageBox.ShowError(e.Message, e);
							this.ignoreEvents = false;
						}
					}

					// The spin edit's tag names dependent controls. A yearfirst change resets the
					// period ranges and the dates for the new year, and a periodfirst or
					// periodlast change moves the matching date to that period's bounds in
					// YearPeriodFirst.Year.
					if (!string.IsNullOrEmpty(tag))
					{ // Dates and Periods refresh dependencies
						this.ignoreEvents = true;
						var names = tag.Split(new []{';'});

						foreach (var dependency in this.EnumerateControls())
						{
							foreach (var name in names)
							{
								DateEdit dateEditControl = dependency as DateEdit;
								SpinEdit spinEditControl = dependency as SpinEdit;
								TALDAVIA.DC.Period lowPeriod = TALDAVIA.DC.Period.Empty, highPeriod = TALDAVIA.DC.Period.Empty;
	
								parameter = (TALDAVIA.DC.IParameter) dependency.Tag;
								
								var n = name.ToLowerInvariant();

								if (!n.Equals(dependency.Name, StringComparison.OrdinalIgnoreCase))
									continue;

								if (this._main.Selection.Company != null)
								{
									switch (n)
									{
										case "periodfirst":
											if (c.Name.ToLowerInvariant() != "yearfirst") continue;

											highPeriod = this._main.Selection.Company.FindHighPeriod((int)c.Value);
											// The first period keeps the number already in its
											// control, under a new range from 0 to the new year's
											// high period.
											parameter.Default = new TALDAVIA.DC.ParameterNumberDefault(0, 0, highPeriod.FinancialPeriod);
											parameter.Value = spinEditControl.Value;
											this.RefreshControl(spinEditControl, parameter);
											break;
										case "periodlast":
											if (c.Name.ToLowerInvariant() != "yearfirst") continue;

											highPeriod = this._main.Selection.Company.FindHighPeriod((int)c.Value);
											// The last period keeps the number already in its
											// control, under a new range from 0 to the new year's
											// high period.
											parameter.Default = new TALDAVIA.DC.ParameterNumberDefault(highPeriod.FinancialPeriod, 0, highPeriod.FinancialPeriod);
											parameter.Value = spinEditControl.Value;
											this.RefreshControl(spinEditControl, parameter);
											break;
										case "dateapar":
											if (c.Name.ToLowerInvariant() == "yearfirst")
											{
												// Refresh year:
												highPeriod = this._main.Selection.Company.FindHighPeriod((int)c.Value);
												parameter.Value = highPeriod.DateEnd;
												this.RefreshControl(dateEditControl, parameter);
											}
											
											// Refresh month:
											if (c.Name.ToLowerInvariant() == "periodlast")
											{
												// A last-period value of 0 leaves the year-end date
												// as it is; any positive period N sets it to the end
												// date of period N.
												if ((int)c.Value > 0)
												{
												highPeriod = this._main.Selection.Company.GetPeriod(this._main.Selection.General.YearPeriodFirst.Year, (int)c.Value);
												parameter.Value = highPeriod.DateEnd;
												this.RefreshControl(dateEditControl, parameter);
												}
											}
											break;
										case "dateopenbal":
											if (c.Name.ToLowerInvariant() == "yearfirst")
											{
												// Refresh year:
												lowPeriod = this._main.Selection.Company.FindLowPeriod((int)c.Value);
												parameter.Value = lowPeriod.DateBegin;
												this.RefreshControl(dateEditControl, parameter);
											}
											
											// Refresh month:
											if (c.Name.ToLowerInvariant() == "periodfirst")
											{
												lowPeriod = this._main.Selection.Company.GetPeriod(this._main.Selection.General.YearPeriodFirst.Year, (int)c.Value);
												parameter.Value = lowPeriod.DateBegin;
												// The date control stays editable only while the
												// source period is 0; any other period disables it
												// after the date is set.
												dateEditControl.Enabled = (c.Value == 0);
												this.RefreshControl(dateEditControl, parameter);
											}
											break;
										case "datefirst":
											if (c.Name.ToLowerInvariant() == "yearfirst")
											{
												// Refresh year:
												lowPeriod = this._main.Selection.Company.FindLowPeriod((int)c.Value);
												parameter.Value = lowPeriod.DateBegin;
												this.RefreshControl(dateEditControl, parameter);
											}
											
											// Refresh month:
											if (c.Name.ToLowerInvariant() == "periodfirst")
											{
												lowPeriod = this._main.Selection.Company.GetPeriod(this._main.Selection.General.YearPeriodFirst.Year, (int)c.Value);
												parameter.Value = lowPeriod.DateBegin;
												dateEditControl.Enabled = (c.Value == 0);
												this.RefreshControl(dateEditControl, parameter);
											}
											break;
										case "datelast":
											if (c.Name.ToLowerInvariant() == "yearfirst")
											{
												// Refresh year:
												highPeriod = this._main.Selection.Company.FindHighPeriod((int)c.Value);
												parameter.Value = highPeriod.DateEnd;
												this.RefreshControl(dateEditControl, parameter);
											}
											
											// Refresh month:
											if (c.Name.ToLowerInvariant() == "periodlast")
											{
												highPeriod = this._main.Selection.Company.GetPeriod(this._main.Selection.General.YearPeriodFirst.Year, (int)c.Value);
												parameter.Value = highPeriod.DateEnd;
												// As with the other dates, the control is enabled
												// only when the source period value is 0.
												dateEditControl.Enabled = (c.Value == 0);
												this.RefreshControl(dateEditControl, parameter);
											}
											break;
									}
								}
							}
						}
						this.ignoreEvents = false;
					}
				}
				
				if (control is DateEdit)
				{
					var c = (DateEdit) control;
					var parameter = (TALDAVIA.DC.IParameter) control.Tag;
					
					bool showWarning = false;
					var currentYear = 0;
					// The date checks use the yearfirst parameter from the shared selection, not
					// from this page's control; a missing or empty value counts as year 0, which
					// skips the checks.
					var parameterYearValue =
						TALDAVIA.DC.Parameter.Find(this._main.Selection.Parameters, "yearfirst").Value.ToString();
					currentYear = string.IsNullOrEmpty(parameterYearValue) ? 0 : int.Parse(Convert.ToString(TALDAVIA.DC.Parameter.Find(this._main.Selection.Parameters, "yearfirst").Value), System.Globalization.CultureInfo.InvariantCulture);
					
					if (currentYear > 0)
					{
						var minYear = ((TALDAVIA.DC.ParameterNumberDefault)
						               TALDAVIA.DC.Parameter.Find(this._main.Selection.Parameters, "yearfirst").Default).Minimum;
						var maxYear = ((TALDAVIA.DC.ParameterNumberDefault)
						               TALDAVIA.DC.Parameter.Find(this._main.Selection.Parameters, "yearfirst").Default).Maximum;
						
						// Dates are checked only for a year inside yearfirst's range and only when
						// the change did not come from the yearfirst spin edit, whose cascade has
						// already set the dates.
						if(currentYear >= minYear && currentYear <= maxYear && senderOrigin !="yearfirst") {
						var maxDate = new DateTime(currentYear, 12, 31);
						var minDate = new DateTime(currentYear, 01, 01);
						// The year-end date may range from the first day of the minimum year to
						// the last day of the year after the maximum year.
						var effMaxDate = new DateTime(maxYear+1, 12, 31);
						var effMinDate = new DateTime(minYear, 01, 01);
	
						string warning = string.Empty;
						switch (c.Name)
						{
							case "dateapar":
								warning = String.Format(Resources.MSG_ILLEGAL_VALUE, parameter.DisplayName, c.DateTime.ToString("d"), effMinDate.ToString("d"), effMaxDate.ToString("d"));
								// If date entered is greater than earlier year or date is below the minDate
								if (c.DateTime > effMaxDate)
								{
									parameter.Value = effMaxDate;
									showWarning = !refreshParameters;
									break;
								}
								else if (c.DateTime < effMinDate)
								{ // Checks if the date is 01/01/1900 (1900/01/01)
									if (c.DateTime.Year > 1900)
									{
										parameter.Value = effMinDate;
										showWarning = !refreshParameters;
										break;
									}
								}
								// Set value
								parameter.Value = c.DateTime;
								this._main.Selection.General.SetParameter(parameter);
								break;
							case "dateopenbal":
								warning = String.Format(Resources.MSG_ILLEGAL_VALUE, parameter.DisplayName, c.DateTime.ToString("d"), minDate.ToString("d"), maxDate.ToString("d"));
								
								// An out-of-range opening balance date is replaced by the first
								// day of the current year rather than by the nearer bound, and the
								// warning quotes the current year's range.
								if (c.DateTime > effMaxDate || (c.DateTime < effMinDate && c.DateTime.Year > 1900))
								{
									parameter.Value = minDate;
									showWarning = !refreshParameters;
								}
								else
								{
									parameter.Value = c.DateTime;
									this._main.Selection.General.SetParameter(parameter);
								}
								break;
						}

						if (showWarning)
						{
							this.RefreshControl(c, parameter);
							DC.GUI.U4MessageBox.ShowWarning(warning);
						}
					}
					}
				}
				
				if (control is GridControl)
				{
					GridControl c = (GridControl) control;
					// Each grid overwrites this flag, so the grid enumerated last decides whether
					// an empty row list blocks Next.
					ValidListCheck = ((GridView) c.MainView).RowCount == 0 ? false : true;
				}
				if (control is DevExpress.XtraEditors.LookUpEdit)
				{
					var c = control as DevExpress.XtraEditors.LookUpEdit;

					var parameter = (TALDAVIA.DC.IParameter) c.Tag;
					// A lookup's value is its display text; the value counts as changed only when
					// a previous value existed and the text differs from it.
					var newValue = ToValue(parameter.Type, c); // Find value depending on parameter
					if (newValue != null)
					{
						var valueChanged = parameter.Value != null && !newValue.ToString().Equals(parameter.Value.ToString());
						parameter.Value = newValue;
						var tag = Convert.ToString(parameter.Tag);
						if (!string.IsNullOrEmpty(tag))
						{
							// The tag names sibling lookups, matched by exact, case-sensitive
							// control name. Each sibling is refreshed against the connection. A
							// changed value clears a sibling that has a value; otherwise the
							// sibling's stored value is shown again. Only the first matching
							// control per name is handled.
							var resets = tag.Split(new []{';'});
							foreach (var sibling in resets)
							{
								foreach (var siblingControl in this.EnumerateControls())
								{
									if (siblingControl.Name.Equals(sibling))
									{
										var siblingParameter = (TALDAVIA.DC.IParameter) siblingControl.Tag;
										siblingParameter.Refresh(this._main.Connection);
										var siblingLookUp = siblingControl as DevExpress.XtraEditors.LookUpEdit;
										if (siblingLookUp != null && siblingParameter.Value != null)
										{
											if (valueChanged && siblingLookUp.EditValue != null)
											{
												siblingLookUp.EditValue = null;
												siblingParameter.Value = null;
												break;
											}
											else
											{
												siblingLookUp.SelectedText = siblingParameter.Value.ToString();
												break;
											}
										}
									}
								}
							}
						}

					}
				}
			}

			// Set next button status
			this[ButtonIndex.Next].Enabled = (this.CountEmptyRequiredParameters() == 0 &&
			                                  !this.AnyIllegalParameter() && ValidListCheck);
		}

		/// <summary>
		/// Typing-mode check: clears the validation error markers first and passes the sender so
		/// yearfirst changes can be recognised.
		/// </summary>
		private void ControlChanged(object sender, EventArgs eventArgs)
		{
			if (!this.ignoreEvents)
			{
				this._error_provider.ClearErrors();
				this.CheckControlDependencies(false, sender);
			}
		}

		/// <summary>
		/// Leave-mode check: the clamps held back while typing now apply.
		/// </summary>
		private void ControlLeft(object sender, EventArgs eventArgs)
		{
			if (!this.ignoreEvents)
			{
				this._error_provider.ClearErrors();
				this.CheckControlDependencies(true, sender);
			}
		}

		/// <summary>
		/// Copies every control's value into its parameter through ToValue; a type that ToValue
		/// does not map writes null.
		/// </summary>
		private void CopyControls()
		{
			foreach (var item in this.EnumerateLayoutControlItems())
			{
				var control = item.Control;
				if (control.Tag != null && control.Tag is TALDAVIA.DC.IParameter)
				{
					var parameter = control.Tag as TALDAVIA.DC.IParameter;
					parameter.Value = ToValue(parameter.Type, control);
				}
			}
		}

		/// <summary>
		/// Counts enabled, non-optional controls whose value is empty, reading from clones so the
		/// real parameters stay unchanged. If the parameter has a tag, only the siblings marked
		/// with "|" that are also empty are counted. With "|user;|pwd" and only pwd empty, this
		/// adds 1, and with both filled it adds 0. Tag entries without "|" are ignored.
		/// </summary>
		private int CountEmptyRequiredParameters()
		{
			var result = 0;
			foreach (var item in this.EnumerateLayoutControlItems())
			{
				if (item.Control.Enabled)
				{
					var parameter = ToParameter(item);
					// The background is reset to white for every enabled control that is checked
					// here.
					item.Control.BackColor = System.Drawing.Color.White;
					if (!parameter.Optional && string.IsNullOrEmpty(parameter.ValueString))
					{
						var originalParameter = (TALDAVIA.DC.IParameter)item.Control.Tag;
						var tag = Convert.ToString(originalParameter.Tag);
						if (!string.IsNullOrEmpty(tag))
						{ // Only check if sibling parameters are empty when the current parameter is empty:
							var siblingNames = tag.Split(new []{';'});
							var siblingsEmpty = 0;
							foreach (var sibling in this.EnumerateLayoutControlItems())
							{
								foreach (var siblingName in siblingNames)
								{
									var n = siblingName;
									if (n[0] == '|') 
									{ // | sibling prefix
										n = n.Substring(1);
										if (n.Equals(sibling.Control.Name, StringComparison.OrdinalIgnoreCase))
										{
											var siblingParameter = ToParameter(sibling);
											if (string.IsNullOrEmpty(siblingParameter.ValueString))
											{
												siblingsEmpty++;
											}
										}
									}
								}
							}
							result += siblingsEmpty;
						} else {
							result += 1;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Only yearfirst is checked: its text must parse as an int and give a valid DateTime year,
		/// so empty text or "0" returns true and keeps Next disabled.
		/// </summary>
		private bool AnyIllegalParameter()
		{
			foreach (var item in this.EnumerateLayoutControlItems())
			{
				var item_parameter = (TALDAVIA.DC.IParameter) item.Tag;
				if (item.Control.Enabled)
				{
					var parameter = ToParameter(item);
					item.Control.BackColor = System.Drawing.Color.White;
					switch (parameter.Name.ToLowerInvariant())
					{
						case "yearfirst":
							try
							{
								var year = new DateTime(int.Parse(parameter.ValueString), 1, 1);
							}
							catch
							{
								return true;
							}
							break;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Yields controls lazily from a fresh walk on each call, so the nested loops above rescan
		/// the whole layout every time.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Control> EnumerateControls()
		{
			foreach (var item in this.EnumerateLayoutControlItems())
			{
				yield return item.Control;
			}
		}
		
		/// <summary>
		/// Starts the recursive walk at the page's root parameter group.
		/// </summary>
		private System.Collections.Generic.IEnumerable<DevExpress.XtraLayout.LayoutControlItem> EnumerateLayoutControlItems()
		{
			return EnumerateLayoutControlItems(this._parameter_layout_group.Items);
		}

		/// <summary>
		/// The sender must be a ButtonEdit whose Tag is a Parameter with a ParameterFileName
		/// default; otherwise an ArgumentException is thrown before the dialog opens.
		/// </summary>
		private void SelectFileName(object sender, ButtonPressedEventArgs eventArgs)
		{
			using (var dialog = new System.Windows.Forms.OpenFileDialog()) {
				var c = sender as DevExpress.XtraEditors.ButtonEdit;
				if (c == null) throw new ArgumentException("unknown sender object: expected ButtonEdit");
				var p = c.Tag as TALDAVIA.DC.Parameter;
				if (p == null) throw new ArgumentException("unknown sender object: expected TALDAVIA.DC.IParameter");
				var pfn = p.Default as TALDAVIA.DC.ParameterFileName;
				if (pfn == null) throw new ArgumentException("unknown sender object: expected TALDAVIA.DC.ParameterFileName");
				
				dialog.FileName = pfn.FileName;
				dialog.Filter = pfn.Filter;
				dialog.FilterIndex = pfn.FilterIndex;
				string directory = c.Text;
				if (directory.Length == 0)
				{
					directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}
				// The start folder is the current text, cut back at each backslash until a folder
				// that exists is found; with X\Y\Z where only X exists, the tries are X\Y and then
				// X. If no backslash is left, Substring throws and the user's Personal folder is
				// used.
				try
				{
					while (!System.IO.Directory.Exists(directory))
					{
						directory = directory.Substring(0, directory.LastIndexOf("\\"));
					}
				}
				catch {
					directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}
				dialog.InitialDirectory = directory;
				dialog.ReadOnlyChecked = pfn.ReadOnlyChecked;
				dialog.RestoreDirectory = pfn.RestoreDirectory;
				dialog.ShowReadOnly = pfn.ShowReadOnly;
				dialog.Title = pfn.Title;
				dialog.ValidateNames = pfn.ValidateNames;
				
				// The parameter and the text change only when the user confirms with OK.
				if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
					p.Value = dialog.FileName;
					c.Text = dialog.FileName;
				}
			}
		}

		/// <summary>
		/// Same sender requirements as SelectFileName. A non-empty InitialDirectory from the
		/// default is used as given, without an existence check; otherwise the text is trimmed back
		/// the same way.
		/// </summary>
		private void SelectDirectory(object sender, ButtonPressedEventArgs eventArgs)
		{
			using (var dialog = new System.Windows.Forms.FolderBrowserDialog()) {
				var c = sender as DevExpress.XtraEditors.ButtonEdit;
				if (c == null) throw new ArgumentException("unknown sender object: expected ButtonEdit");
				var p = c.Tag as TALDAVIA.DC.Parameter;
				if (p == null) throw new ArgumentException("unknown sender object: expected TALDAVIA.DC.IParameter");
				var pd = p.Default as TALDAVIA.DC.ParameterFileName;
				if (pd == null) throw new ArgumentException("unknown sender object: expected TALDAVIA.DC.ParameterFileName");
				
				dialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
				var directory = pd.InitialDirectory;
				if (directory.Length == 0)
				{
					directory = c.Text;
					if (directory.Length == 0)
					{
						directory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					}
					
					try {
						while (!System.IO.Directory.Exists(directory))
						{
							directory = directory.Substring(0, directory.LastIndexOf("\\"));
						}
					}
					catch {
						directory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					}
				}
				
				dialog.SelectedPath = directory;
				dialog.ShowNewFolderButton = false;
				dialog.Description = "Select the folder.";
				
				if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
					p.Value = dialog.SelectedPath;
					c.Text = dialog.SelectedPath;
				}
			}
		}

		private void SelectSQLDatabase(object sender, ButtonPressedEventArgs eventArgs)
		{
			// The name lookups start from empty placeholder controls, so a missing control reads
			// as empty text. Username and password start as the first placeholder, and the
			// integrated security flag stays true when no such checkbox exists.
			Control controlServer = new Control(), controlDatabase = new Control();
			Control controlUsername = controlServer, controlPassword = controlServer;
			bool integratedSecurity = true;
			
			foreach (Control control in this.EnumerateControls())
			{
				switch(control.Name) {
					case "database":
						controlDatabase = control;
						break;
					case "server":
						controlServer = control;
						break;
					case "integratedsecurity":
						integratedSecurity = ((DevExpress.XtraEditors.CheckEdit) control).Checked;
						break;
					case "username":
						controlUsername = control;
						break;
					case "password":
						controlPassword = control;
						break;
				}
			}
			
			// Without a server name, or without a user name when SQL authentication is used, the
			// user is prompted and the matching control gets focus.
			if (string.IsNullOrEmpty(controlServer.Text))
			{
				DC.GUI.U4MessageBox.ShowInfo("Please specify a database server.");
				controlServer.Select();
				return;
			}
			
			if (!integratedSecurity && string.IsNullOrEmpty(controlUsername.Text))
			{
				DC.GUI.U4MessageBox.ShowInfo("Please specify a user name.");
				controlUsername.Select();
				return;
			}
			
			// The one-second connect timeout is passed on through the connection string given to
			// the database chooser.
			var connectionStringBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder() {
				ConnectTimeout = 1,
				DataSource = controlServer.Text,
				IntegratedSecurity = integratedSecurity
			};
			
			if (!integratedSecurity)
			{
				connectionStringBuilder.UserID = controlUsername.Text;
				connectionStringBuilder.Password = controlPassword.Text;
			}
			
			using (var form = new GUI.FormSQLDatabase(connectionStringBuilder.ConnectionString)) {
				form.Initialize();
				if (form.ShowDialog() == DialogResult.OK) {
					controlDatabase.Text = form.SelectedDatabase;
				}
			}
		}

		/// <summary>
		/// Nothing happens when there is no control named "server". Choosing a server that differs,
		/// ignoring case, from the old one clears the database text.
		/// </summary>
		private void SelectSQLServer(object sender, ButtonPressedEventArgs eventArgs)
		{
			Control controlServer = null, controlDatabase = null;
			
			foreach (Control control in this.EnumerateControls())
			{
				switch(control.Name) {
					case "server":
						controlServer = control;
						break;
					case "database":
						controlDatabase = control;
						break;
				}
			}
			
			if (controlServer != null) {
				using (var form = new GUI.FormSQLServer()) {
					form.Initialize();
					if (form.ShowDialog() == DialogResult.OK) {
						string oldServer = controlServer.Text;
						controlServer.Text = form.SelectedServer;
						if (!oldServer.Equals(form.SelectedServer, StringComparison.OrdinalIgnoreCase)) {
							if (controlDatabase != null) {
								controlDatabase.Text = string.Empty;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Asks _main.Validate about each parameter control in layout order, passing the parameter
		/// name as the hint. The first failure sets an error marker with the returned message, or
		/// "Invalid input." if there is none, focuses that control and returns false.
		/// ControlChanged and ControlLeft clear the markers.
		/// </summary>
		private bool ValidateControls()
		{
			foreach (var item in this.EnumerateLayoutControlItems())
			{
				var control = item.Control;
				if (control.Tag != null && control.Tag is TALDAVIA.DC.IParameter)
				{
					var parameter = (TALDAVIA.DC.IParameter) control.Tag;
					var hint = parameter.Name;
					var value = ToValue(parameter.Type, control);
					var message = string.Empty;
					if (!this._main.Validate(hint, value, ref message))
					{
						if (string.IsNullOrEmpty(message)) message = "Invalid input.";
						this._error_provider.SetError(control, message);
						control.Focus();
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Depth-first walk in layout order that yields control items and descends into every
		/// nested group.
		/// </summary>
		private static System.Collections.Generic.IEnumerable<LayoutControlItem> EnumerateLayoutControlItems(LayoutGroupItemCollection collection)
		{
			foreach (var item in collection)
			{
				if (item is LayoutControlItem)
				{
					yield return (item as LayoutControlItem);
				}
				if (item is LayoutGroup)
				{
					foreach (var grouped_item in EnumerateLayoutControlItems((item as LayoutGroup).Items))
					{
						yield return grouped_item;
					}
				}
			}
		}

		/// <summary>
		/// The layout item's own Tag must hold the parameter. Checks run on a clone with the
		/// control's current value; a null value leaves the clone's old value in place.
		/// </summary>
		private static TALDAVIA.DC.IParameter ToParameter(LayoutControlItem item)
		{
			var parameter = ((TALDAVIA.DC.IParameter)item.Tag).Clone();
			var value = ToValue(parameter.Type, item.Control);
			if (value != null) parameter.Value = value;
			return parameter;
		}

		/// <summary>
		/// Reads a control's value in the shape each parameter type stores: text, combo index, int,
		/// DateTime, bool, the focused grid row object or lookup text. Each cast throws if the
		/// control has another editor type, and unmapped types return null.
		/// </summary>
		private static object ToValue(TALDAVIA.DC.ParameterType type, Control control)
		{
			switch (type) {
				case TALDAVIA.DC.ParameterType.String:
				case TALDAVIA.DC.ParameterType.Password:
				case TALDAVIA.DC.ParameterType.SQLServer:
				case TALDAVIA.DC.ParameterType.SQLDatabase:
					return control.Text;
				case TALDAVIA.DC.ParameterType.Dropbox:
				case TALDAVIA.DC.ParameterType.PasswordDropbox:
					return ((DevExpress.XtraEditors.ComboBoxEdit) control).SelectedIndex;
				case TALDAVIA.DC.ParameterType.Integer:
					return Convert.ToInt32(((DevExpress.XtraEditors.SpinEdit) control).Value);
				case TALDAVIA.DC.ParameterType.Date:
					return ((DevExpress.XtraEditors.DateEdit) control).DateTime;
				case TALDAVIA.DC.ParameterType.Boolean:
					return ((DevExpress.XtraEditors.CheckEdit) control).Checked;
				case TALDAVIA.DC.ParameterType.Directory:
				case TALDAVIA.DC.ParameterType.File:
				case TALDAVIA.DC.ParameterType.RemoteDataSourceFile:
				case TALDAVIA.DC.ParameterType.RemoteDataSourceDirectory:
					return control.Text;
				case TALDAVIA.DC.ParameterType.DataSource:
				case TALDAVIA.DC.ParameterType.Grid:
					var grid = (GridControl) control;
					var gridView = (ColumnView) grid.MainView;
					return gridView.GetRow(gridView.FocusedRowHandle);
				case TALDAVIA.DC.ParameterType.DataSourceDropBox:
					return ((DevExpress.XtraEditors.LookUpEdit) control).Text;
			}
			return null;
		}
		#endregion

	  #region IDisposable Members

		/// <summary>
		/// Disposes the _components container when called with disposing true, then lets the base
		/// class dispose the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this._components != null)
				{
					this._components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#endregion
	}
}
