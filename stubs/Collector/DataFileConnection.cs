/*
 * Stand-in for an accounting package's database connection: the open data file of the data file
 * connector (see DataFileConnector.cs). The whole file is read into a DataSet when the connection
 * is made; Open(id) hands out one company of it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using TALDAVIA.DC;

namespace GALRENIA.DataFile
{
	/// <summary>
	/// The connection to one data file.
	/// </summary>
	public class DataFileConnection : Connection
	{
		private readonly DataSet _data = new DataSet();
		private DataFileCompany _company;

		/// <summary>
		/// Reads the file and checks the login. Every failure is a ConnectorException that says
		/// what is wrong with the file.
		/// </summary>
		public DataFileConnection(IConnector connector, string fileName, string userName, string password)
			: base(connector)
		{
			FileName = fileName ?? string.Empty;
			UserName = userName ?? string.Empty;
			Password = password ?? string.Empty;

			if (FileName.Trim().Length == 0)
			{
				throw new ConnectorException("No data file was given.");
			}
			if (!File.Exists(FileName))
			{
				throw new ConnectorException(string.Format("The data file {0} does not exist.", FileName));
			}
			try
			{
				_data.ReadXml(FileName);
			}
			catch (Exception e)
			{
				throw new ConnectorException(string.Format("The file {0} is not a data file: {1}", FileName, e.Message), e);
			}
			if (!_data.Tables.Contains("Company") || _data.Tables["Company"].Rows.Count == 0 ||
			    !_data.Tables["Company"].Columns.Contains("ID"))
			{
				throw new ConnectorException(string.Format("The file {0} is not a data file: it holds no Company with an ID.", FileName));
			}

			DataTable logins = Table("Login");
			if (logins.Rows.Count > 0)
			{
				bool known = false;
				foreach (DataRow login in logins.Rows)
				{
					if (string.Equals(Data.Text(login, "User"), UserName, StringComparison.OrdinalIgnoreCase) &&
					    Data.Text(login, "Password") == Password)
					{
						known = true;
					}
				}
				if (!known)
				{
					throw new ConnectorException(string.Format("The user name or password is wrong for the data file {0}.", FileName));
				}
			}
		}

		/// <summary>
		/// A connection over tables read elsewhere, such as from a database.
		/// </summary>
		protected DataFileConnection(IConnector connector, DataSet data)
			: base(connector)
		{
			_data = data;
		}

		public override string ConnectionString
		{
			get { return FileName; }
		}

		/// <summary>
		/// The companies of the file, in file order.
		/// </summary>
		public IList<CompanyChoice> Companies
		{
			get
			{
				var result = new List<CompanyChoice>();
				foreach (DataRow row in Table("Company").Rows)
				{
					result.Add(new CompanyChoice { ID = Data.Text(row, "ID"), Name = Data.Text(row, "Name"), Location = Data.Text(row, "Location") });
				}
				return result;
			}
		}

		/// <summary>
		/// The journals of the company last opened, or of every company before one is opened.
		/// </summary>
		public IList<JournalChoice> Journals
		{
			get
			{
				var result = new List<JournalChoice>();
				foreach (DataRow row in Table("Journal").Rows)
				{
					if (_company == null || Data.Text(row, "Company") == _company.ID)
					{
						result.Add(new JournalChoice { ID = Data.Text(row, "ID"), Description = Data.Text(row, "Description") });
					}
				}
				return result;
			}
		}

		/// <summary>
		/// The company with the given ID, with its periods read.
		/// </summary>
		public override ICompany Open(string id)
		{
			foreach (DataRow row in Table("Company").Rows)
			{
				if (Data.Text(row, "ID") == id)
				{
					_company = new DataFileCompany(this, row);
					return _company;
				}
			}
			throw new ConnectorException(string.Format("The data file {0} holds no company {1}.", FileName, id));
		}

		/// <summary>
		/// A table of the file; a table the file does not have is empty.
		/// </summary>
		internal DataTable Table(string name)
		{
			return _data.Tables.Contains(name) ? _data.Tables[name] : new DataTable(name);
		}
	}
}
