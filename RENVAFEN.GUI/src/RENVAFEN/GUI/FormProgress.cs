/*
 * A small wait window: a message above a running bar. It is shown modeless (Show) or modal
 * (ShowDialog) while work goes on, and closed by its owner or, through Invoke, from a worker.
 */
namespace RENVAFEN.GUI {
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Represents a wait window.
    /// </summary>
    public class FormProgress : FormBase {
        private readonly LabelControl _message;
        private readonly ProgressBar _bar;

        public FormProgress(string message) {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(320, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Datacollector";
            Name = "FormProgress";

            _message = new LabelControl();
            _message.Name = "_message";
            _message.Location = new Point(16, 16);
            _message.AutoSize = true;
            _message.Text = message;
            _bar = new ProgressBar();
            _bar.Name = "_bar";
            _bar.Location = new Point(16, 48);
            _bar.Size = new Size(288, 18);
            _bar.Style = ProgressBarStyle.Marquee;
            Controls.Add(_message);
            Controls.Add(_bar);
            ResumeLayout(false);
        }
    }
}
