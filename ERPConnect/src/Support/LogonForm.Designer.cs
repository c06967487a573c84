using System;
using System.Windows.Forms;

namespace Support
{
	internal partial class LogonForm
	{
		private void InitializeComponent()
		{
			textBox1 = new TextBox(); textBox2 = new TextBox(); textBox3 = new TextBox(); textBox4 = new TextBox();
			textBox5 = new TextBox(); textBox6 = new TextBox(); textBox7 = new TextBox();
			label1 = new Label(); label2 = new Label(); label3 = new Label(); label4 = new Label(); label5 = new Label();
			label6 = new Label(); label7 = new Label(); label8 = new Label(); label9 = new Label(); label10 = new Label();
			button1 = new Button(); button2 = new Button(); checkBox1 = new CheckBox(); groupBox1 = new GroupBox();
			Label[] labels = { label7, label1, label2, label3, label4, label5, label6 };
			string[] texts = { "User", "Password", "Client", "Language", "Server", "System number / group", "SID" };
			TextBox[] boxes = { textBox1, textBox2, textBox3, textBox4, textBox5, textBox6, textBox7 };
			for (int i = 0; i < boxes.Length; i++)
			{
				labels[i].Text = texts[i];
				labels[i].SetBounds(10, 12 + 28 * i, 140, 20);
				boxes[i].SetBounds(160, 10 + 28 * i, 180, 20);
				Controls.Add(labels[i]);
				Controls.Add(boxes[i]);
			}
			textBox2.PasswordChar = '*';
			checkBox1.Text = "Message server";
			checkBox1.SetBounds(10, 210, 200, 20);
			button1.Text = "OK";
			button1.SetBounds(160, 240, 80, 25);
			button1.Click += new EventHandler(button1_Click);
			button2.Text = "Cancel";
			button2.SetBounds(260, 240, 80, 25);
			button2.DialogResult = DialogResult.Cancel;
			Controls.Add(checkBox1); Controls.Add(button1); Controls.Add(button2);
			AcceptButton = button1;
			CancelButton = button2;
			ClientSize = new System.Drawing.Size(360, 280);
			Text = "Logon";
		}

		private void button1_Click(object sender, EventArgs e)
		{
			if (checkBox1.Checked)
			{
				Connection.Host = "";
				Connection.MessageServer = textBox5.Text;
				Connection.LogonGroup = textBox6.Text;
				Connection.SID = textBox7.Text;
			}
			else
			{
				Connection.Host = textBox5.Text;
				int nr;
				int.TryParse(textBox6.Text, out nr);
				Connection.SystemNumber = nr;
			}
			Connection.Client = textBox3.Text;
			Connection.UserName = textBox1.Text;
			Connection.Password = textBox2.Text;
			Connection.Language = textBox4.Text;
			if (Remember)
			{
				SetStringInRegistry("Client", textBox3.Text);
				SetStringInRegistry("User", textBox1.Text);
				SetStringInRegistry("Language", textBox4.Text);
				SetStringInRegistry("SystemNumber", checkBox1.Checked ? "" : textBox6.Text);
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private const string RegistryKey = @"Software\ERPConnect\Logon";

		private static string GetStringFromRegistry(string name, string defaultValue)
		{
			using (Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegistryKey))
			{
				object v = k == null ? null : k.GetValue(name);
				return v == null ? defaultValue : v.ToString();
			}
		}

		private static void SetStringInRegistry(string name, string value)
		{
			using (Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegistryKey))
			{
				k.SetValue(name, value);
			}
		}
	}
}
