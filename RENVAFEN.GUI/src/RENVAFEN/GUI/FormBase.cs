/*
 * Base window for the tool's forms. A static constructor applies one skin for the whole
 * application. Initialize hooks a shared key-down handler onto every child control, recursively,
 * and Dispose unhooks it before base disposal. The handler turns F1 combinations into help
 * actions. Plain F1 opens a topic in a help file chosen from the form's Name, and for two forms
 * also from its Tag. Ctrl+F1 reports that file and topic, and Alt+F1 shows the form name.
 */
namespace RENVAFEN.GUI {
    using System;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Security.Principal;
    using System.Windows.Forms;
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;
    using DevExpress.XtraEditors;
    using DC.GUI;
    using RENVAFEN.GUI.Properties;
    using System.ComponentModel;

    /// <summary>
    /// Represents the base class for all forms.
    /// </summary>
    public class FormBase : XtraForm {
        private static readonly Icon _appIcon;
        private static readonly DefaultLookAndFeel _lookAndFeel;
        protected static readonly DialogResult[] _okButton = {DialogResult.OK};
        protected static readonly DialogResult[] _yesNoButton = {DialogResult.Yes, DialogResult.No};

        static FormBase() {
            new ComponentResourceManager(typeof(FormWizardBase));
            _appIcon = Resources.IconError;
            // A DefaultLookAndFeel applies its skin to DevExpress controls across the application,
            // so setting it once here styles every form created afterwards.
            _lookAndFeel = new DefaultLookAndFeel();
            _lookAndFeel.LookAndFeel.SkinName = "Blue";
        }

        /// <summary>
        /// Gets information about the screen
        /// </summary>
        /// <returns>Screen information</returns>
        public virtual string GetScreenInfo() {
            // ShowFormName appends this to the form name; it is empty unless a derived form
            // overrides it.
            return string.Empty;
        }

        /// <summary>
        /// Initializes the forms and go to the first tab
        /// </summary>
        public virtual bool Initialize() {
            // An override that skips this base call leaves the form's controls without F1
            // handling.
            InstallKeyHandler();
            return true;
        }

        /// <summary>
        /// Install a "key down" handler on all form controls.
        /// </summary>
        public void InstallKeyHandler() {
            // Only controls present at this moment are hooked, and the form itself is not
            // subscribed, only its children and their descendants.
            foreach (Control control in Controls) {
                InstallKeyHandler(control);
            }
        }

        /// <summary>
        /// Install a "key down" handler on the specified control.
        /// </summary>
        /// <param name="control">The control.</param>
        public void InstallKeyHandler(Control control) {
            // Calling this twice subscribes twice. The Handled checks in OnControlKeyDown stop the
            // second invocation from repeating the action, because both invocations share one
            // event argument.
            control.KeyDown += OnControlKeyDown;
            foreach (Control child in control.Controls) {
                InstallKeyHandler(child);
            }
        }

        /// <summary>
        /// Handles the key events.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The event arguments.</param>
        public virtual void OnControlKeyDown(object sender, KeyEventArgs eventArgs) {
            // The checks run in order and each sets Handled, so one key press fires at most one
            // action. Ctrl+Alt+F1 is taken by this first branch, and a key already handled
            // elsewhere triggers nothing.
            if (eventArgs.Control && eventArgs.KeyCode == Keys.F1 && !eventArgs.Handled) {
                //Locatie van het Help bestand tonen
                eventArgs.Handled = true;
                ShowHelp("location");
            }
            if (eventArgs.Alt && eventArgs.KeyCode == Keys.F1 && !eventArgs.Handled) {
                //Naam van het Form tonen
                eventArgs.Handled = true;
                ShowFormName();
            }
            // Reached only when neither modifier branch claimed the key.
            if (eventArgs.KeyCode == Keys.F1 && !eventArgs.Handled) {
                eventArgs.Handled = true;
                ShowHelp("help");
            }
        }

        /// <summary>
        /// Refreshes the parameters.
        /// </summary>
        /// <returns></returns>
        public virtual bool RefreshParameters() {
            return true;
        }

        /// <summary>
        /// Remove a "key down" handler on all form controls.
        /// </summary>
        public void RemoveKeyHandler() {
            foreach (Control control in Controls) {
                RemoveKeyHandler(control);
            }
        }

        /// <summary>
        /// Remove a "key down" handler on the specified control.
        /// </summary>
        /// <param name="control">The control.</param>
        public void RemoveKeyHandler(Control control) {
            // Walks the same tree as InstallKeyHandler; removing a handler that was never added
            // has no effect.
            control.KeyDown -= OnControlKeyDown;
            foreach (Control child in control.Controls) {
                RemoveKeyHandler(child);
            }
        }

        /// <summary>
        /// Show the form name
        /// </summary>
        public void ShowFormName() {
            U4MessageBox.ShowInfo("form: " + Name + GetScreenInfo());
        }

        /// <summary>
        /// Shows the help.
        /// </summary>
        /// <param name="helpType">Type of the help.</param>
        public void ShowHelp(string helpType)
        {
            var helpFileName = "Datacollector.chm";
            var topicId = String.Empty;

            //Bepalen op welke pagina wordt geklikt
        switch (Name.ToLowerInvariant()) {
            // Name is lowercased first, so these cases match regardless of the case of the form's
            // Name.
            case "formdatasource":
                helpFileName = "Datacollector.chm";
                topicId = "Connectoren";
                break;
            case "formentity":
            case "formdatasourceparameters":
                char[] splitter = { ';' };
                // These forms expect Tag as "source;kind". Example: "Sales Data;company" gives
                // Sales_Data.chm with topic Sales_Data_Administraties, and "Sales Data;orders"
                // gives Sales_Data.chm with topic Sales_Data_orders.
                string[] split = Tag.ToString().Split(splitter);
                if (split[1]=="company")
                {
                    helpFileName = StripIllegalChars(split[0]) + ".chm";
                    topicId = StripIllegalChars(split[0]) + "_Administraties";
                }
                else
                {
                    helpFileName = StripIllegalChars(split[0]) + ".chm";
                    topicId = StripIllegalChars(split[0]) + "_" + StripIllegalChars(split[1]);
                }
                break;
            case "formdestination":
                helpFileName = "Datacollector.chm";
                topicId = "UitvoerGegevens";
                break;
            case "formimport":
                helpFileName = "Datacollector.chm";
                topicId = "Uitvoer";
                break;
            default:
                helpFileName = "Unknown.chm";
                topicId = "Unknown_999";
                break;
        }
            
            // Any helpType other than "help" only reports the chosen file and topic.
            if (helpType == "help") {
                var helpFilePath = Application.StartupPath;
                if (File.Exists(Path.Combine(helpFilePath, @"Help\" + helpFileName))) {
                    // The file is looked up in a Help folder beside the executable, and the topic
                    // is addressed as an HTML page path inside it.
                    Help.ShowHelp(this, Path.Combine(helpFilePath, @"Help\" + helpFileName),
                                  HelpNavigator.Topic, @"ContextHelp/" + topicId + ".htm");
                } else {
                    U4MessageBox.ShowInfo(string.Format("Voor dit onderwerp ({0}, topic={1}) is geen help beschikbaar.", Path.Combine(helpFilePath, @"Help\" + helpFileName), topicId));
                }
            } else {
                //File help & topic ID tonen
                U4MessageBox.ShowInfo(string.Format("Bestand: {0}, \r\nTopicID : {1}",helpFileName,topicId));
            }
        }

        public string StripIllegalChars(string text) {
            // Spaces become underscores and the other listed characters are dropped. Example:
            // "Sales Data v2.0?" becomes "Sales_Data_v20".
            text = text.Replace(" ", "_");
            text = text.Replace(".", "");
            text = text.Replace("?", "");
            text = text.Replace(@"\", "");
            text = text.Replace("/", "");
            text = text.Replace(":", "");
            text = text.Replace("*", "");
            text = text.Replace("<", "");
            text = text.Replace(">", "");
            text = text.Replace("|", "");
            text = text.Replace("%", "");
            text = text.Replace("#", "");
            return text;
        }

        /// <summary>
        /// Translates this instance.
        /// </summary>
        /// <returns></returns>
        public virtual bool Translate() {
            return true;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Handlers are unhooked only on explicit disposal, before the base class disposes
                // the child controls.
                RemoveKeyHandler();
            }
            base.Dispose(disposing);
        }
     }
}
