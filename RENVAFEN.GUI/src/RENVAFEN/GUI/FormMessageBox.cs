/*
 * A modal message box that stands in for MessageBox. The constructor does the setup: it maps the
 * icon to an image and caption and splits the MessageBoxButtons name into words to label up to
 * three buttons. It also records which button gets focus and fills the message and exception
 * texts, after which ResizeTextBox fits the form to them. The static ShowMessageBox builds,
 * positions and shows the form and returns the DialogResult set by the clicked button's handler.
 * Details toggles the exception pane, and Save writes both texts to a file the user picks.
 */
namespace RENVAFEN.GUI {
    using System;
    using System.Drawing;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using RENVAFEN.GUI.Properties;

    public class FormMessageBox: FormBase {
          /// <summary>
          /// Required designer variable.
          /// </summary>
          private readonly System.Windows.Forms.MessageBoxButtons _buttonsOnForm;
          private System.ComponentModel.IContainer components = null;

          /// <summary>
          /// Clean up any resources being used.
          /// </summary>
          /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
          protected override void Dispose( bool disposing )
          {
               if( disposing && ( components != null ) )
               {
                    components.Dispose();
               }
               base.Dispose( disposing );
          }

          #region Windows Form Designer generated code

          private System.Windows.Forms.PictureBox _icon;
          private DevExpress.XtraEditors.SimpleButton _button3;
          private DevExpress.XtraEditors.SimpleButton _button2;
          private DevExpress.XtraEditors.SimpleButton _button1;
          private DevExpress.XtraEditors.SimpleButton _buttonDetails;
          private System.Windows.Forms.TextBox _detailsText;
          private System.Windows.Forms.TextBox _messageText;
          private DevExpress.XtraEditors.SimpleButton _buttonSave;
          private System.Windows.Forms.Panel _buttonPanel;
          private System.Windows.Forms.Panel panel2;
          /// <summary>
          /// Static, so all instances share the expanded state. Each constructor resets it to false
          /// to match the pane starting hidden.
          /// </summary>
          static bool _detailsHasBeenClickedOnce;

          /// <summary>
          /// Required method for Designer support - do not modify
          /// the contents of this method with the code editor.
          /// </summary>
          private void InitializeComponent()
          {
               this._button3 = new DevExpress.XtraEditors.SimpleButton();
               this._button2 = new DevExpress.XtraEditors.SimpleButton();
               this._button1 = new DevExpress.XtraEditors.SimpleButton();
               this._buttonDetails = new DevExpress.XtraEditors.SimpleButton();
               this._icon = new System.Windows.Forms.PictureBox();
               this._detailsText = new System.Windows.Forms.TextBox();
               this._messageText = new System.Windows.Forms.TextBox();
               this._buttonSave = new DevExpress.XtraEditors.SimpleButton();
               this._buttonPanel = new System.Windows.Forms.Panel();
               this.panel2 = new System.Windows.Forms.Panel();
               ((System.ComponentModel.ISupportInitialize)(this._icon)).BeginInit();
               this._buttonPanel.SuspendLayout();
               this.panel2.SuspendLayout();
               this.SuspendLayout();
               // 
               // _button3
               // 
               this._button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
               this._button3.Location = new System.Drawing.Point(597, 15);
               this._button3.Name = "_button3";
               this._button3.Size = new System.Drawing.Size(75, 23);
               this._button3.TabIndex = 2;
               this._button3.Text = "Button3";
               this._button3.Click += new System.EventHandler(this._button3_Click);
               // 
               // _button2
               // 
               this._button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
               this._button2.Location = new System.Drawing.Point(517, 15);
               this._button2.Name = "_button2";
               this._button2.Size = new System.Drawing.Size(75, 23);
               this._button2.TabIndex = 2;
               this._button2.Text = "Button2";
               this._button2.Visible = false;
               this._button2.Click += new System.EventHandler(this._button2_Click);
               // 
               // _button1
               // 
               this._button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
               this._button1.Location = new System.Drawing.Point(437, 15);
               this._button1.Name = "_button1";
               this._button1.Size = new System.Drawing.Size(75, 23);
               this._button1.TabIndex = 2;
               this._button1.Text = "Button1";
               this._button1.Visible = false;
               this._button1.Click += new System.EventHandler(this._button1_Click);
               // 
               // _buttonDetails
               // 
               this._buttonDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
               this._buttonDetails.Location = new System.Drawing.Point(11, 15);
               this._buttonDetails.Name = "_buttonDetails";
               this._buttonDetails.Size = new System.Drawing.Size(75, 23);
               this._buttonDetails.TabIndex = 2;
               this._buttonDetails.Text = "Details  \u00BB";
               this._buttonDetails.Visible = false;
               this._buttonDetails.Click += new System.EventHandler(this._buttonDetails_Click);
               // 
               // _icon
               // 
               this._icon.Image = global::RENVAFEN.GUI.Properties.Resources.msg_question;
               this._icon.Location = new System.Drawing.Point(11, 3);
               this._icon.Name = "_icon";
               this._icon.Size = new System.Drawing.Size(50, 50);
               this._icon.TabIndex = 0;
               this._icon.TabStop = false;
               // 
               // _detailsText
               // 
               this._detailsText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
               this._detailsText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
               this._detailsText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
               this._detailsText.Location = new System.Drawing.Point(0, 100);
               this._detailsText.MaximumSize = new System.Drawing.Size(725, 0);
               this._detailsText.MinimumSize = new System.Drawing.Size(260, 0);
               this._detailsText.Multiline = true;
               this._detailsText.Name = "_detailsText";
               this._detailsText.ReadOnly = true;
               this._detailsText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
               this._detailsText.Size = new System.Drawing.Size(690, 28);
               this._detailsText.TabIndex = 3;
               this._detailsText.Visible = false;
               // 
               // _messageText
               // 
               this._messageText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
               this._messageText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
               this._messageText.BorderStyle = System.Windows.Forms.BorderStyle.None;
               this._messageText.CausesValidation = false;
               this._messageText.Location = new System.Drawing.Point(70, 17);
               this._messageText.MaximumSize = new System.Drawing.Size(650, 0);
               this._messageText.MinimumSize = new System.Drawing.Size(260, 80);
               this._messageText.Multiline = true;
               this._messageText.Name = "_messageText";
               this._messageText.ReadOnly = true;
               this._messageText.Size = new System.Drawing.Size(602, 80);
               this._messageText.TabIndex = 4;
               this._messageText.TabStop = false;
               // 
               // _buttonSave
               // 
               this._buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
               this._buttonSave.Location = new System.Drawing.Point(92, 15);
               this._buttonSave.Name = "_buttonSave";
               this._buttonSave.Size = new System.Drawing.Size(75, 23);
               this._buttonSave.TabIndex = 2;
               this._buttonSave.Text = "Save";
               this._buttonSave.Visible = false;
               this._buttonSave.Click += new System.EventHandler(this._buttonSave_Click);
               // 
               // _buttonPanel
               // 
               this._buttonPanel.Controls.Add(this._buttonSave);
               this._buttonPanel.Controls.Add(this._button3);
               this._buttonPanel.Controls.Add(this._button2);
               this._buttonPanel.Controls.Add(this._buttonDetails);
               this._buttonPanel.Controls.Add(this._button1);
               this._buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
               this._buttonPanel.Location = new System.Drawing.Point(0, 124);
               this._buttonPanel.MaximumSize = new System.Drawing.Size(0, 45);
               this._buttonPanel.MinimumSize = new System.Drawing.Size(0, 45);
               this._buttonPanel.Name = "_buttonPanel";
               this._buttonPanel.Size = new System.Drawing.Size(682, 45);
               this._buttonPanel.TabIndex = 5;
               // 
               // panel2
               // 
               this.panel2.Controls.Add(this._messageText);
               this.panel2.Controls.Add(this._icon);
               this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
               this.panel2.Location = new System.Drawing.Point(0, 0);
               this.panel2.Name = "panel2";
               this.panel2.Size = new System.Drawing.Size(682, 100);
               this.panel2.TabIndex = 6;
               // 
               // FormMessageBox
               // 
               this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
               this.ClientSize = new System.Drawing.Size(682, 169);
               this.ControlBox = false;
               this.Controls.Add(this._detailsText);
               this.Controls.Add(this.panel2);
               this.Controls.Add(this._buttonPanel);
               this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
               this.MaximizeBox = false;
               this.MinimizeBox = false;
               this.MinimumSize = new System.Drawing.Size(0, 177);
               this.Name = "FormMessageBox";
               this.ShowIcon = false;
               this.ShowInTaskbar = false;
               this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
               this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
               this.Text = "FormMessage";
               this.TopMost = true;
               this.Shown += new System.EventHandler(this.FormMessageBox_Shown);
               ((System.ComponentModel.ISupportInitialize)(this._icon)).EndInit();
               this._buttonPanel.ResumeLayout(false);
               this.panel2.ResumeLayout(false);
               this.panel2.PerformLayout();
               this.ResumeLayout(false);
               this.PerformLayout();
          }

          #endregion

          /// <summary>
          /// Names the _buttonN control that receives focus when the form is shown.
          /// </summary>
          private readonly int _focusedButton;
          /// <summary>
          /// Suggested file name for the save dialog; the parameterless constructor leaves it null.
          /// </summary>
          readonly string _fileName;

          // required to get correct value of the return of SendMessage
          [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
          public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

          /// <summary>
          /// Builds every control; the main constructor chains here before configuring them.
          /// </summary>
          public FormMessageBox() {
            InitializeComponent();
          }


          public FormMessageBox(string message, System.Windows.Forms.MessageBoxIcon icon, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxDefaultButton defButton, Exception ex = null) : this()
          {
               // The caption only feeds the save file name; ShowMessageBox sets the window title.
               string caption = string.Empty;
               _detailsHasBeenClickedOnce = false;
               // Error and Stop share Hand's value, Warning shares Exclamation's and Information
               // shares Asterisk's, so they land in the same cases.
               switch (icon) {
                    case MessageBoxIcon.Hand:
                         _icon.Image = Resources.msg_error;
                         caption = "Error";
                         break;
                    case MessageBoxIcon.Exclamation:
                         _icon.Image = Resources.msg_warning;
                         caption = "Warning";
                         break;
                    case MessageBoxIcon.Asterisk:
                         _icon.Image = Resources.msg_information;
                         caption = "Information";
                         break;
                    case MessageBoxIcon.Question:
                         _icon.Image = Resources.msg_question;
                         caption = "Question";
                         break;
                    case MessageBoxIcon.None:
                         break;
               }
               // Example: a warning gives "WarningMessage(yyyy-MM-dd#HH.mm.ss).txt" filled with
               // the current time. MessageBoxIcon.None leaves the caption empty, giving
               // "Message(...).txt".
               _fileName = string.Format("{0}Message({1}).txt", caption, DateTime.Now.ToString("yyyy-MM-dd#HH.mm.ss"));
               _buttonsOnForm = buttons;
               // Inserts a space at each word boundary of the enum name. "YesNoCancel" becomes
               // "Yes No Cancel" and "OKCancel" becomes "OK Cancel", because the second pattern
               // matches the K before "Ca". "OK" stays one word.
               var spacedName = Regex.Replace(buttons.ToString(), "([a-z](?=[A-Z])|[A-Z](?=[A-Z][a-z]))", "$1 ");
               var words = Regex.Split(spacedName, " ");
               // Buttons fill from the right: the last word always goes on _button3. With two
               // words the first goes on _button2; with three, the first two go on _button1 and
               // _button2. Unused buttons stay hidden as designed.
               switch (words.Length) {
                    case 2:
                         _button2.Visible = true;
                         _button2.Text = words[0];
                         break;
                    case 3:
                         _button1.Visible = true;
                         _button1.Text = words[0];
                         _button2.Visible = true;
                         _button2.Text = words[1];
                         break;

               }
               _button3.Text = words[words.Length - 1];
               // Converts the requested default, counted from the left among visible buttons, into
               // a control number. Example: YesNo with Button1 focuses _button2 (Yes), and with
               // Button2 it focuses _button3 (No). Button3 and any other value pick _button3, as does
               // Button2 with a single button.
               switch (defButton) {
                    case MessageBoxDefaultButton.Button1:
                         switch (words.Length) {
                              case 1:
                                   _focusedButton = 3;
                                   break;
                              case 2:
                                   _focusedButton = 2;
                                   break;
                              case 3:
                                   _focusedButton = 1;
                                   break;
                         }
                         break;
                    case MessageBoxDefaultButton.Button2:
                         switch (words.Length) {
                              case 1:
                                   _focusedButton = 3;
                                   break;
                              case 2:
                                   _focusedButton = 3;
                                   break;
                              case 3:
                                   _focusedButton = 2;
                                   break;
                         }
                         break;
                    default:
                         _focusedButton = 3;
                         break;
               }

               // Need to add the .NET Exception messages and the exception messages, when they differ.
               string messageText = message;
               // The full exception text goes to the hidden details pane. The visible message gets
               // ex.Message appended only when it differs from the caller's message.
               string exDetailsText = ex != null && !string.IsNullOrEmpty(ex.ToString()) ? ex.ToString() : string.Empty;
               if (ex != null) {
                    var sb = new System.Text.StringBuilder();
                    sb.Append(message);
                    if (message != ex.Message) {
                         sb.Append("\r\n\r\nDetails: ");
                         sb.Append(ex.Message);
                    }
                    messageText = sb.ToString();
               }
               _detailsText.Text = exDetailsText;
               _messageText.Text = messageText;
               // Called only after both texts are set, since the width depends on the longest line
               // of each.
               ResizeTextBox(_messageText);
               // Details and Save appear only when an exception supplied text.
               if (exDetailsText.Length > 0)
               {
                    _buttonDetails.Visible = true;
                    _buttonSave.Visible = true;
               }
          }


          /// <summary>
          /// Sets the form width from the longer of the two texts' longest lines plus 80 pixels,
          /// clamped to the message box's width range. It then sets the message height from the
          /// control's line count and grows the form and shifts the details pane by the change.
          /// </summary>
          public void ResizeTextBox(TextBox textBox) {
               // This function resizes the height of the text box
               int ypos = _detailsText.Location.Y;

               // Split the message text into lines
               var splittedText1 = System.Text.RegularExpressions.Regex.Split(_messageText.Text, System.Environment.NewLine);
               // Get the length of the longest line
               int longestLine1 = 0;
               // Tracks the index, not the length, of the longest line, and ties keep the earlier
               // line. Example: lines "ab", "abcd", "abc" leave index 1.
               for (int i = 0; i < splittedText1.Length; i++) {
                    longestLine1 = splittedText1[i].Length > splittedText1[longestLine1].Length ? i : longestLine1;
               }

               // Split the details text into lines
               var splittedText2 = Regex.Split(_detailsText.Text, System.Environment.NewLine);
               // Get the length of the longest line
               int longestLine2 = 0;
               for (int i = 0; i < splittedText2.Length; i++) {
                    longestLine2 = splittedText2[i].Length > splittedText2[longestLine2].Length ? i : longestLine2;
               }

               // Create a new graphics canvas like object we can use to measure the width of the lines
               Bitmap canvas = new Bitmap(1, 1);
               Graphics graph = Graphics.FromImage(canvas);

               // Get the width of the longest line of messageText
               int lineWidth1 = (int)graph.MeasureString(splittedText1[longestLine1], _messageText.Font).Width;
               // Get the width of the longest line of detailsText
               int lineWidth2 = (int)graph.MeasureString(splittedText2[longestLine2], _messageText.Font).Width;
               graph.Dispose();
               canvas.Dispose();

               // The textbox width should be the width of length of the longest line
               int totalLineWidth = lineWidth1 > lineWidth2 ? lineWidth1 : lineWidth2;

               // add some extra width for the border and little marging to put buttons with
               totalLineWidth += 80;

               // Check if the width is not biger than the screen
               if (totalLineWidth > _messageText.MaximumSize.Width) {
                    // change form width but not textbox width. (textbox scrolldown doesn't work)
                    Width = _messageText.MaximumSize.Width;
               } else if (totalLineWidth < _messageText.MinimumSize.Width) {
                    // change form width but not textbox width. (textbox scrolldown doesn't work)
                    Width = _messageText.MinimumSize.Width;
               } else {
                    // Example: a longest measured line of 400 pixels gives 480, which lies inside
                    // 260 to 650, so the form becomes 480 wide.
                    Width = totalLineWidth;
               }

               // The texbox height should be the number of lines multiplied by the height of one line
               int lineCount = (int)SendMessage(textBox.Handle, 0xBA, IntPtr.Zero, IntPtr.Zero);  // EM_GETLINECOUNT = 0xBA... get the number of lines in a multiline tbx
               // The line count includes lines wrapped at the control's current width, so it
               // depends on the width set above.
               _messageText.Height = lineCount * _messageText.Font.Height;

               // Check if the height is smaller than the minimum height
               int heightDifference = _messageText.Height - _messageText.MinimumSize.Height;
               // Example: 10 lines at a 13-pixel font give 130, so the form grows and the details
               // pane moves down by 50 pixels.
               Height += heightDifference;

               // move the details text tbx down with 'heightDifference'
               _detailsText.Location = new System.Drawing.Point(_detailsText.Location.X, ypos + heightDifference);
          }


          /// <summary>
          /// Shows a message box.
          /// </summary>
          /// <param name="caption">The caption.</param>
          /// <param name="message">The message.</param>
          /// <param name="icon">The icon.</param>
          /// <param name="buttons">The buttons.</param>
          /// <param name="defaultButton">The default button.</param>
          /// <returns></returns>
          public static DialogResult ShowMessageBox(string caption, string message, MessageBoxIcon icon, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, Exception ex)
          {
               // The title is set after the constructor has sized the form, and using disposes the
               // form once the dialog returns.
               using (var form = new FormMessageBox(message, icon, buttons, defaultButton, ex) {Text = caption}) {
                    // open the message box in the middle of the main screen.
                    var screen = Screen.FromPoint(Cursor.Position);
                    // Centers on the working area of the screen under the mouse. Example: a screen
                    // at X 1920 with a 1920-wide working area and a 682-wide form gives 1920 + 960
                    // - 341 = 2539. The Manual start position is needed, or the designer's
                    // CenterParent would replace this location.
                    form.Location = new Point(screen.Bounds.X + screen.WorkingArea.Width / 2 - form.Width / 2, screen.WorkingArea.Y + screen.WorkingArea.Height / 2 - form.Height / 2);
                    form.StartPosition = FormStartPosition.Manual;
                    return form.ShowDialog();
               }
          }


          /// <summary>
          /// Event handler for when buton1 is pressed
          /// </summary>
          /// <param name="sender"></param>
          /// <param name="e"></param>
          private void _button1_Click(object sender, EventArgs e) {
               // _button1 is visible only for three-button sets, so only AbortRetryIgnore and
               // YesNoCancel assign a result. Setting DialogResult closes the modal form.
               switch (_buttonsOnForm) {
                    case MessageBoxButtons.AbortRetryIgnore:
                         DialogResult = DialogResult.Abort;
                         return;
                    case MessageBoxButtons.YesNoCancel:
                         DialogResult = DialogResult.Yes;
                         return;
                    case MessageBoxButtons.OK:
                    case MessageBoxButtons.OKCancel:
                    case MessageBoxButtons.YesNo:
                         return;
               }
          }

          // set the right result for each button clicked
          private void _button2_Click(object sender, EventArgs e) {
               // _button2 holds the first of two words or the middle of three, hence OK, Yes or Retry
               // for two-button sets and Retry or No for three.
               switch (_buttonsOnForm) {
                    case MessageBoxButtons.AbortRetryIgnore:
                    case MessageBoxButtons.RetryCancel:
                         DialogResult = DialogResult.Retry;
                         return;
                    case MessageBoxButtons.OKCancel:
                         DialogResult = DialogResult.OK;
                         return;
                    case MessageBoxButtons.YesNo:
                         DialogResult = DialogResult.Yes;
                         return;
                    case MessageBoxButtons.YesNoCancel:
                         DialogResult = DialogResult.No;
                         return;
                    case MessageBoxButtons.OK:
                         return;
               }
          }

          private void _button3_Click(object sender, EventArgs e) {
               // _button3 always holds the last word, so every set maps here, including a lone OK.
               switch (_buttonsOnForm) {
                    case MessageBoxButtons.AbortRetryIgnore:
                         DialogResult = DialogResult.Ignore;
                         return;
                    case MessageBoxButtons.OK:
                         DialogResult = DialogResult.OK;
                         return;
                    case MessageBoxButtons.OKCancel:
                         DialogResult = DialogResult.Cancel;
                         return;
                    case MessageBoxButtons.YesNo:
                         DialogResult = DialogResult.No;
                         return;
                    case MessageBoxButtons.RetryCancel:
                    case MessageBoxButtons.YesNoCancel:
                         DialogResult = DialogResult.Cancel;
                         return;
               }
          }

          // event handler for when the button 'Details' is pressed
          private void _buttonDetails_Click(object sender, EventArgs e)
          {
               string label = null;
               int ypos = _detailsText.Location.Y;

               // this press means the 'Details' are shown so hide them
               if (_detailsHasBeenClickedOnce) {
                    // Collapsing takes off the 270 pixels added on expand.
                    Size = new Size(Width, Height - 270);
                    _detailsText.Visible = false;
                    _detailsHasBeenClickedOnce = false;
                    // 187 gives the character of the designer's initial label, and 171 the
                    // opposite-pointing one used while expanded.
                    label = Convert.ToChar(187).ToString();
               }
               else {
                    // Expanding adds 270 pixels to the current height and fills them with the
                    // pane, 12 pixels narrower than the form. Anchoring on all sides then lets the
                    // pane follow later resizes.
                    Size = new Size(Width, Height + 270);
                    _detailsText.Visible = true;
                    _detailsText.Height = 270;
                    _detailsText.Width = Size.Width - 12;
                    _detailsText.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                    _detailsHasBeenClickedOnce = true;
                    label = Convert.ToChar(171).ToString();
               }
               // Resizing the form can shift the anchored pane, so the vertical position captured
               // before the resize is restored.
               _detailsText.Location = new Point(_detailsText.Location.X, ypos);
               _buttonDetails.Text = "Details  " + label;
          }

          private void FormMessageBox_Shown(object sender, System.EventArgs e) {
               // Finds the button by its designer name, so _focusedButton must name a _buttonN
               // control inside the button panel.
               _buttonPanel.Controls[$"_button{_focusedButton}"].Focus();
          }

          /// <summary>
          /// saves the details error file so it can be emailed to the developers
          /// </summary>
          /// <param name="sender">Button</param>
          /// <param name="e"></param>
          private void _buttonSave_Click(object sender, EventArgs e) {
               using (var dialog = new SaveFileDialog()) {
               dialog.Filter = "Text files|*.txt|All files|*.*";
               dialog.RestoreDirectory = true;
               dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
               // Falls back to a generic name when _fileName was never set.
               dialog.FileName = _fileName ?? "Message.txt";
               if (dialog.ShowDialog() == DialogResult.OK) {
                    var stream = dialog.OpenFile();
                    var writer = new StreamWriter(stream);
                    try {
                         // Message and details are written back to back with no separator.
                         writer.Write(_messageText.Text);
                         writer.Write(_detailsText.Text);
                         writer.Flush();
                    }
                    finally {
                         stream.Close();
                    }
               }
               }
          }
     }
}
