/*
 * Logon dialog whose fields are filled either from stored registry values or from the constructor
 * arguments. textBox5, textBox6 and textBox7 hold message server, logon group and SID when
 * checkBox1 is checked. Otherwise textBox5 and textBox6 hold the application server and system
 * number. Client, user and language are filled in both modes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Support
{
	/// <summary>
	/// Logon dialog for an SAP connection.
	/// </summary>
	internal partial class LogonForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.TextBox textBox6;
		private System.Windows.Forms.TextBox textBox7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		
		/// <summary>
		/// The connection passed in is kept in this public field for the caller.
		/// </summary>
		public ERPConnect.R3Connection Connection;
		/// <summary>
		/// Chooses the field source once in the constructor: the registry when true, the arguments
		/// when false.
		/// </summary>
		public bool Remember = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Construction Destruction
		/// <summary>
		/// Default constructor
		/// </summary>
		public LogonForm(string MessageServer, string LogonGroup, string SID, string ApplicationServer, int SystemNumber, string Client, string User, string Language, string Password, bool remember, ERPConnect.R3Connection con)
		{
			Connection = con;
			
			Remember = remember;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// A non-blank value under the first registry key selects message-server mode.
			// Otherwise the application server and system number are loaded, and the system number
			// has a default.
			if(Remember == true)
			{
				if(GetStringFromRegistry(StringTable.ReadStringAt20256Len32(),"").Trim() != "")
				{
					checkBox1.Checked = true;
					textBox5.Text = GetStringFromRegistry(StringTable.ReadStringAt19572Len26(),"");
					textBox6.Text = GetStringFromRegistry(StringTable.ReadStringAt18882Len20(),"");
					textBox7.Text = GetStringFromRegistry(StringTable.ReadStringAt18550Len6(),"");
				}
				else
				{
					textBox5.Text = GetStringFromRegistry(StringTable.ReadStringAt18450Len34(),"");
					textBox6.Text = GetStringFromRegistry("SystemNumber",StringTable.ReadStringAt58Len2());
				}
				
				// Client, user and language come from the registry whichever server mode was
				// chosen.
				textBox3.Text = GetStringFromRegistry("Client","");
				textBox1.Text = GetStringFromRegistry("User","");
				textBox4.Text = GetStringFromRegistry("Language","");
			}
			else
			{
				// A blank or whitespace-only ApplicationServer selects message-server mode, so "
				// " checks checkBox1.
				if(ApplicationServer.Trim() == "")
				{
					checkBox1.Checked = true;
					textBox5.Text = MessageServer;
					textBox6.Text = LogonGroup;
					textBox7.Text = SID;
				}
				else
				{
					textBox5.Text = ApplicationServer;
					// Written as plain decimal text, so system number 0 shows as "0".
					textBox6.Text = SystemNumber.ToString();
				}
				textBox3.Text = Client;
				textBox1.Text = User;
				textBox4.Text = Language;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components may still be null, so it is disposed only when set.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}
