/*
 * Base window of the wizard pages. Every page is its own top-level window; the shared static
 * _formList holds them in wizard order and _formList[0] is the window that Application.Run shows.
 * The base builds a header band with the page title and a row of buttons at the bottom. Next and
 * Back go from this page's own place in the list, skip pages whose DisplayForm() is false, refresh
 * the target before showing it and hide the page they leave. Finish on the last page and Cancel end
 * the wizard by closing the first page.
 */
namespace RENVAFEN.GUI {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Represents the base class for the wizard pages.
    /// </summary>
    public class FormWizardBase : FormBase {
        /// <summary>
        /// The buttons of the bottom row.
        /// </summary>
        public enum ButtonIndex {
            Back,
            Next,
            ButtonApply,
            Custom2,
            Custom4
        }

        /// <summary>
        /// The wizard pages in order.
        /// </summary>
        public static List<FormWizardBase> _formList = new List<FormWizardBase>();

        /// <summary>
        /// The index of the page shown.
        /// </summary>
        public static int _formIndex;

        private readonly Panel _headerPanel;
        private readonly LabelControl _headerLabel;
        private readonly SimpleButton[] _buttons = new SimpleButton[5];

        public FormWizardBase() {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(634, 455);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = true;
            StartPosition = FormStartPosition.Manual;
            Text = "Datacollector";

            _headerLabel = new LabelControl();
            _headerLabel.Name = "_headerLabel";
            _headerLabel.Location = new Point(20, 30);
            _headerLabel.AutoSize = true;
            _headerLabel.Font = new Font(Font.FontFamily, 14F, FontStyle.Bold);
            _headerPanel = new Panel();
            _headerPanel.Name = "_headerPanel";
            _headerPanel.Location = new Point(0, 0);
            _headerPanel.Size = new Size(634, 90);
            _headerPanel.BackColor = Color.White;
            _headerPanel.Controls.Add(_headerLabel);
            Controls.Add(_headerPanel);

            _buttons[(int) ButtonIndex.Back] = AddButton("_buttonBack", "< &Back", 315, OnPreviousClick);
            _buttons[(int) ButtonIndex.Next] = AddButton("_buttonNext", "&Next >", 421, OnNextClick);
            _buttons[(int) ButtonIndex.ButtonApply] = AddButton("_buttonApply", "&Apply", 209, null);
            _buttons[(int) ButtonIndex.Custom2] = AddButton("_buttonCancel", "&Cancel", 527, OnCancelClick);
            _buttons[(int) ButtonIndex.Custom4] = AddButton("_buttonCancel2", "&Cancel", 527, OnCancelClick);
            _buttons[(int) ButtonIndex.ButtonApply].Visible = false;
            _buttons[(int) ButtonIndex.Custom4].Visible = false;
            ResumeLayout(false);
        }

        private SimpleButton AddButton(string name, string text, int x, EventHandler click) {
            var button = new SimpleButton();
            button.Name = name;
            button.Text = text;
            button.Location = new Point(x, 420);
            button.Size = new Size(100, 28);
            button.TabIndex = 1000 + Controls.Count;
            if (click != null) {
                button.Click += click;
            }
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Gets or sets the title of the page.
        /// </summary>
        public string Header {
            get { return _headerLabel.Text; }
            set { _headerLabel.Text = value; }
        }

        /// <summary>
        /// Gets the button of the bottom row.
        /// </summary>
        public Control this[ButtonIndex index] {
            get { return _buttons[(int) index]; }
        }

        /// <summary>
        /// Tells whether the page takes part in the wizard now; pages for which it is false are
        /// skipped.
        /// </summary>
        public virtual bool DisplayForm() {
            return true;
        }

        public virtual void OnNextClick(object sender, EventArgs eventArgs) {
            if (!Navigate(1)) {
                EndWizard();
            }
        }

        public virtual void OnPreviousClick(object sender, EventArgs eventArgs) {
            Navigate(-1);
        }

        public virtual void OnCancelClick(object sender, EventArgs eventArgs) {
            EndWizard();
        }

        /// <summary>
        /// Shows the next (step 1) or previous (step -1) page that is displayed, counted from
        /// this page's place in the list. Returns false when there is none.
        /// </summary>
        private bool Navigate(int step) {
            int index = _formList.IndexOf(this) + step;
            while (index >= 0 && index < _formList.Count && !_formList[index].DisplayForm()) {
                index += step;
            }
            if (index < 0 || index >= _formList.Count) {
                return false;
            }
            FormWizardBase target = _formList[index];
            target.RefreshParameters();
            target.Location = Location;
            _formIndex = index;
            target.Show();
            Hide();
            return true;
        }

        /// <summary>
        /// Ends the wizard by closing the first page, which ends Application.Run.
        /// </summary>
        private void EndWizard() {
            if (_formList.Count > 0 && _formList[0] != this) {
                Hide();
                if (!_formList[0].IsDisposed) {
                    _formList[0].Close();
                }
            }
            else {
                Close();
            }
        }

        protected override void OnVisibleChanged(EventArgs e) {
            if (Visible) {
                _buttons[(int) ButtonIndex.Back].Enabled = _formList.IndexOf(this) > 0;
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e) {
            base.OnFormClosed(e);
            // Closing any other page with its window button ends the wizard too.
            if (_formList.Count > 0 && _formList[0] != this) {
                EndWizard();
            }
        }
    }
}
