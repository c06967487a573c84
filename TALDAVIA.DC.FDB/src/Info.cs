/*
 * Holds the administration information that goes with an export, and reads and writes it as XML.
 * An Info is filled either with defaults or from an IMetadata, and callers add one Table per
 * exported table with its record count and its debit and credit totals. Save writes a single
 * AdministrationInformation element: a General block, then one ExportedTables element per table.
 * Load reads the same layout back into a fresh Info, matching children by name and ignoring
 * unknown ones. SaveXml and LoadXml wrap these two for a file.
 */
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.Globalization;

namespace TALDAVIA.DC
{
	public class Info
	{
		/// <summary>
		/// Summary of one exported table. Load keeps a Table only when its Name is non-empty, and
		/// the constructor sets Name to empty so that a missing TableName element can be detected.
		/// </summary>
		public class Table
		{
			public string Name
			{
				get;
				set;
			}

			public int RecordCount
			{
				get;
				set;
			}

			public decimal TotalCredit
			{
				get;
				set;
			}

			/// <summary>
			/// Written and read under the element name TotalDebet.
			/// </summary>
			public decimal TotalDebit
			{
				get;
				set;
			}

      public Table()
      {
        this.Name = string.Empty;
      } // ctor
		}
		// Table information

    public string AdminName
    {
      get; // Administration name
      set;
    }

    public string AdminNumber
    {
      get; // Administration number
      set;
    }

    /// <summary>
    /// Kept as text and written as PeilDatumOpenAccounts. Load stores the element text unchanged.
    /// </summary>
    public string CheckDateAPAR
    {
      get; // Open journal entries including this date are exported in these tables
      set;
    }

    public string CheckNumber
    {
      get;
      set;
    }

    public string ComputerName
    {
      get; // name of the computer that created the files
      set;
    }

    public string ConnectorVersion
    {
      get; // Connector version that created these files
      set;
    }

    public string CustomerName
    {
      get; // The administrations owner name
      set;
    }

    public string CustomerNumber
    {
      get; // The administrations owner number
      set;
    }

    /// <summary>
    /// Defaults to a comma and is only stored and passed through. The table totals are written with
    /// XmlConvert, so they always use a dot whatever this holds.
    /// </summary>
    public string DecimalSeparator
    {
      get;
      set;
    }

    public string Dimension1
    {
      get; // Meaning of dimension code 1 in LedgerMutationDimension
      set;
    }

    public string Dimension10
    {
      get; // Meaning of dimension code 10 in LedgerMutationDimension
      set;
    }

    public string Dimension2
    {
      get; // Meaning of dimension code 2 in LedgerMutationDimension
      set;
    }

    public string Dimension3
    {
      get; // Meaning of dimension code 3 in LedgerMutationDimension
      set;
    }

    public string Dimension4
    {
      get; // Meaning of dimension code 4 in LedgerMutationDimension
      set;
    }

    public string Dimension5
    {
      get; // Meaning of dimension code 5 in LedgerMutationDimension
      set;
    }

    public string Dimension6
    {
      get; // Meaning of dimension code 6 in LedgerMutationDimension
      set;
    }

    public string Dimension7
    {
      get; // Meaning of dimension code 7 in LedgerMutationDimension
      set;
    }

    public string Dimension8
    {
      get; // Meaning of dimension code 8 in LedgerMutationDimension
      set;
    }

    public string Dimension9
    {
      get; // Meaning of dimension code 9 in LedgerMutationDimension
      set;
    }

    /// <summary>
    /// Filled only by Load. Save writes a fixed Encryption text instead of this value, and both
    /// constructors leave it empty.
    /// </summary>
    public string Encryption
    {
      get; // Name of the encryption used for the encrypted files
      set;
    }

    public string ExportDateTime
    {
      get; // date and time of this export
      set;
    }

    /// <summary>
    /// The setter is private, so the list created by the constructors stays the same instance and
    /// callers add their tables to it.
    /// </summary>
    public IList<Table> ExportedTables
    {
      get;
      private set;
    }

    public string FinancialPeriod
    {
      get; // Current period number
      set;
    }

    public string PluginID
    {
      get; // Unique ID of the export plugin (or Gui_ExportWizard)
      set;
    }

    public string PluginName
    {
      get; // Name of the export plugin (or Gui_ExportWizard)
      set;
    }

    public string PluginSpecificMessage
    {
      get;
      set;
    }

    public string ZipFileName
    {
      get; // The name of the zip file in which this AdmInfo, and all other files were stored
      set;
    }

    /// <summary>
    /// Kept as a string flag. Save writes any value other than "N" as "Y".
    /// </summary>
    public string UseManualPassword
    {
      get; // "N" unless the zip file is protected with a manual password
      set;
    }


    /// <summary>
    /// Load starts from this instance, so any element absent from the XML keeps the value set here.
    /// </summary>
    public Info()
    {
      this.PluginSpecificMessage = string.Empty;
      this.PluginName = string.Empty;
      this.PluginID = string.Empty;
      this.FinancialPeriod = string.Empty;
      this.ExportedTables = new List<Table>();
      this.ExportDateTime = string.Empty;
      this.Encryption = string.Empty;
      this.Dimension1 = string.Empty;
      this.Dimension2 = string.Empty;
      this.Dimension3 = string.Empty;
      this.Dimension4 = string.Empty;
      this.Dimension5 = string.Empty;
      this.Dimension6 = string.Empty;
      this.Dimension7 = string.Empty;
      this.Dimension8 = string.Empty;
      this.Dimension9 = string.Empty;
      this.Dimension10 = string.Empty;
			this.DecimalSeparator = ",";
      this.CustomerNumber = string.Empty;
      this.CustomerName = string.Empty;
      this.ConnectorVersion = string.Empty;
      this.ComputerName = string.Empty;
      this.CheckNumber = string.Empty;
      this.CheckDateAPAR = string.Empty;
      this.AdminNumber = string.Empty;
      this.AdminName = string.Empty;
      // "N" means no manual password. It is the only value that keeps UseManualPassword out of the
      // saved XML.
      this.UseManualPassword = "N";
      this.ZipFileName = string.Empty;
    }

    /// <summary>
    /// Copies the metadata fields one to one, except Encryption, UseManualPassword and ZipFileName.
    /// These get the same values as in the default constructor and are left for the caller to set.
    /// </summary>
    public Info(IMetadata metaData)
    {
      this.PluginSpecificMessage = metaData.PlugSpecificMessage;
      this.PluginName = metaData.PlugInName;
      this.PluginID = metaData.PlugInId;
      this.FinancialPeriod = metaData.FinancialPeriod;
      this.ExportedTables = new List<Table>();
      // Culture-invariant formatting keeps the text independent of the machine's regional
      // settings.
      this.ExportDateTime = metaData.ExportDateTime.ToString(CultureInfo.InvariantCulture);
      this.Encryption = string.Empty;
      this.Dimension1 = metaData.Dimension1;
      this.Dimension2 = metaData.Dimension2;
      this.Dimension3 = metaData.Dimension3;
      this.Dimension4 = metaData.Dimension4;
      this.Dimension5 = metaData.Dimension5;
      this.Dimension6 = metaData.Dimension6;
      this.Dimension7 = metaData.Dimension7;
      this.Dimension8 = metaData.Dimension8;
      this.Dimension9 = metaData.Dimension9;
      this.Dimension10 = metaData.Dimension10;
			this.DecimalSeparator = metaData.DecimalSeparator;
      this.CustomerNumber = metaData.CustomerNr;
      this.CustomerName = metaData.CustomerName;
      this.ConnectorVersion = metaData.ConnectorVersie;
      this.ComputerName = metaData.ComputerName;
      this.CheckNumber = metaData.CheckNumber;
      // Day and month have no leading zeros and the year has four digits. For example, the fifth
      // day of the third month gives "5-3-" followed by the year.
      this.CheckDateAPAR = metaData.PeilDatumOpenAccounts.ToString("d-M-yyyy" , CultureInfo.InvariantCulture);
      this.AdminNumber = metaData.AdminNr;
      this.AdminName = metaData.AdminName;
      this.UseManualPassword = "N";
      this.ZipFileName = string.Empty;
    }

    /// <summary>
    /// Writes only the AdministrationInformation element, so the caller owns the writer and decides
    /// what document it belongs to. The order of elements inside General is fixed here, but Load
    /// does not depend on that order.
    /// </summary>
    public void Save(XmlWriter writer)
    {
      writer.WriteStartElement("AdministrationInformation");
      writer.WriteStartElement("General");
      writer.WriteElementString("PlugInId", this.PluginID);
      writer.WriteElementString("PlugInName", this.PluginName);
      writer.WriteElementString("PlugSpecificMessage", this.PluginSpecificMessage);
      writer.WriteElementString("CustomerNr", this.CustomerNumber);
      writer.WriteElementString("CustomerName", this.CustomerName);
      writer.WriteElementString("ExportDateTime", this.ExportDateTime);
      writer.WriteElementString("AdminNr", this.AdminNumber);
      writer.WriteElementString("AdminName", this.AdminName);
      writer.WriteElementString("FinancialPeriod", this.FinancialPeriod);
      writer.WriteElementString("CheckNumber", this.CheckNumber);
      writer.WriteElementString("ComputerName", this.ComputerName);
      writer.WriteElementString("PeilDatumOpenAccounts", this.CheckDateAPAR);
      writer.WriteElementString("ConnectorVersie", this.ConnectorVersion);
      writer.WriteElementString("DecimalSeparator", this .DecimalSeparator);

      // An empty dimension produces no element at all. Load then leaves the property at its empty
      // default, so the round trip keeps the value.
      if (!string.IsNullOrEmpty(this.Dimension1))
      {
        writer.WriteElementString("Dimension1", this.Dimension1);
      }

      if (!string.IsNullOrEmpty(this.Dimension2))
      {
        writer.WriteElementString("Dimension2", this.Dimension2);
      }

      if (!string.IsNullOrEmpty(this.Dimension3))
      {
        writer.WriteElementString("Dimension3", this.Dimension3);
      }

      if (!string.IsNullOrEmpty(this.Dimension4))
      {
        writer.WriteElementString("Dimension4", this.Dimension4);
      }

      if (!string.IsNullOrEmpty(this.Dimension5))
      {
        writer.WriteElementString("Dimension5", this.Dimension5);
      }

      if (!string.IsNullOrEmpty(this.Dimension6))
      {
        writer.WriteElementString("Dimension6", this.Dimension6);
      }

      if (!string.IsNullOrEmpty(this.Dimension7))
      {
        writer.WriteElementString("Dimension7", this.Dimension7);
      }

      if (!string.IsNullOrEmpty(this.Dimension8))
      {
        writer.WriteElementString("Dimension8", this.Dimension8);
      }

      if (!string.IsNullOrEmpty(this.Dimension9))
      {
        writer.WriteElementString("Dimension9", this.Dimension9);
      }

      if (!string.IsNullOrEmpty(this.Dimension10))
      {
        writer.WriteElementString("Dimension10", this.Dimension10);
      }

      // Always written with this fixed text. The Encryption property is not consulted.
      writer.WriteElementString("Encryption", "BouncyCastle 1.3");

      if (this.ZipFileName != string.Empty)
      {
        // The zip file name is only written when it is known.
        writer.WriteElementString("ZipFileName", this.ZipFileName);
      }

      // Any value but "N" counts, so "Yes" and "n" both write "Y", and Load then reads back "Y".
      if (this.UseManualPassword != "N")
      {
        // Is the zip file manually password protected and intentionally left to be further encrypted manually in the accounting system with for example PGP 
        writer.WriteElementString("UseManualPassword", "Y");
      }

      writer.WriteEndElement(); // General

      // Each table becomes its own ExportedTables element directly under
      // AdministrationInformation. Two tables give two sibling ExportedTables elements after
      // General.
      foreach (Table table in this.ExportedTables)
      {
        writer.WriteStartElement("ExportedTables");
        writer.WriteElementString("TableName", table.Name);
        writer.WriteElementString("RecordCount", table.RecordCount.ToString());
        // XmlConvert writes decimals culture-invariantly with a dot and keeps trailing zeros, so
        // 1234.50 becomes "1234.50".
        writer.WriteElementString("TotalDebet", XmlConvert.ToString(table.TotalDebit));
        writer.WriteElementString("TotalCredit", XmlConvert.ToString(table.TotalCredit));
        writer.WriteEndElement(); // ExportedTables
      }

      writer.WriteEndElement(); // AdministrationInformation
    }

    public void SaveXml(string fileName)
    {
      // Produces indented UTF-8 output. XmlWriter.Create replaces any existing file of the same
      // name.
      XmlWriterSettings settings = new XmlWriterSettings();
      settings.Indent = true;
      settings.Encoding = Encoding.UTF8;
      // The using block disposes the writer, which flushes and closes the file even when Save
      // throws.
      using (XmlWriter writer = XmlWriter.Create(fileName, settings))
      {
        this.Save(writer);
      }
    }

    /// <summary>
    /// Reads forward to the first AdministrationInformation element, then handles every later
    /// General and ExportedTables start element it meets. If that element is absent, the defaults
    /// of a new Info are returned with no tables.
    /// </summary>
    public static Info Load(XmlReader reader)
    {
      Info info = new Info();

      // ReadToFollowing skips any nodes before the first AdministrationInformation element,
      // however deeply it is nested.
      if (reader.ReadToFollowing("AdministrationInformation"))
      {
        while (reader.Read())
        {
          // IsStartElement moves past whitespace and other non-content nodes before testing, so
          // only element starts reach the name checks.
          if (reader.IsStartElement())
          {
            if (reader.Name == "General")
            {
              // ReadSubtree limits the switch to General's own content. Disposing the sub-reader
              // leaves the outer reader on General's end tag, so the outer loop continues with the
              // next sibling.
              using (XmlReader subReader = reader.ReadSubtree())
              {
                while (subReader.Read())
                {
                  // End tags and text are passed over, so only element starts are matched by name.
                  if (!subReader.IsStartElement())
                  {
                    continue;
                  }

                  switch (subReader.Name)
                  {
                    case "PlugInId":
                      // ReadElementContentAsString takes the text and moves the reader past the
                      // element's end tag.
                      info.PluginID = subReader.ReadElementContentAsString();
                      break;

                    case "PlugInName":
                      info.PluginName = subReader.ReadElementContentAsString();
                      break;

                    case "PlugSpecificMessage":
                      info.PluginSpecificMessage = subReader.ReadElementContentAsString();
                      break;

                    case "CustomerNr":
                      info.CustomerNumber = subReader.ReadElementContentAsString();
                      break;

                    case "CustomerName":
                      info.CustomerName = subReader.ReadElementContentAsString();
                      break;

                    case "ExportDateTime":
                      info.ExportDateTime = subReader.ReadElementContentAsString();
                      break;

                    case "AdminNr":
                      info.AdminNumber = subReader.ReadElementContentAsString();
                      break;

                    case "AdminName":
                      info.AdminName = subReader.ReadElementContentAsString();
                      break;

                    case "FinancialPeriod":
                      info.FinancialPeriod = subReader.ReadElementContentAsString();
                      break;

                    case "CheckNumber":
                      info.CheckNumber = subReader.ReadElementContentAsString();
                      break;

                    case "ComputerName":
                      info.ComputerName = subReader.ReadElementContentAsString();
                      break;

                    case "PeilDatumOpenAccounts":
                      info.CheckDateAPAR = subReader.ReadElementContentAsString();
                      break;

                    case "ConnectorVersie":
                      info.ConnectorVersion = subReader.ReadElementContentAsString();
                      break;

                    case "DecimalSeparator":
                      info.DecimalSeparator = subReader.ReadElementContentAsString();
                      break;

                    case "Dimension1":
                      info.Dimension1 = subReader.ReadElementContentAsString();
                      break;

                    case "Dimension2":
                      info.Dimension2 = subReader.ReadElementContentAsString();
                      break;

                    case "Dimension3":
                      info.Dimension3 = subReader.ReadElementContentAsString();
                      break;

                    case "Dimension4":
                      info.Dimension4 = subReader.ReadElementContentAsString();
                      break;

                    case "Dimension5":
                      info.Dimension5 = subReader.ReadElementContentAsString();
                      break;

                    case "Dimension6":
                      info.Dimension6 = subReader.ReadElementContentAsString();
                      break;

                    case "Dimension7":
                      info.Dimension7 = subReader.ReadElementContentAsString();
                      break;

                    case "Dimension8":
                      info.Dimension8 = subReader.ReadElementContentAsString();
                      break;

                    case "Dimension9":
                      info.Dimension9 = subReader.ReadElementContentAsString();
                      break;

                    case "Dimension10":
                      info.Dimension10 = subReader.ReadElementContentAsString();
                      break;

                    case "ZipFileName":
                      // ZipFileName and UseManualPassword appear only when Save wrote them.
                      // Otherwise they keep their defaults.
                      info.ZipFileName = subReader.ReadElementContentAsString();
                      break;

                    case "UseManualPassword":
                      // Stored as read, so a file written by Save yields "Y" here.
                      info.UseManualPassword = subReader.ReadElementContentAsString();
                      break;

                    case "Encryption":
                      info.Encryption = subReader.ReadElementContentAsString();
                      break;

                    default:
                      // ignore any unknown elements
                      break;
                  }
                }
              }
            }
            else if (reader.Name == "ExportedTables")
            {
              // ReadSubtree again confines reading to one ExportedTables element, so its children
              // cannot run into the next table.
              using (XmlReader subReader = reader.ReadSubtree())
              {
                // A fresh Table is made per ExportedTables element and filled from whatever
                // children appear.
                Table table = new Table();
                while (subReader.Read())
                {
                  if (!subReader.IsStartElement())
                  {
                    continue;
                  }

                  switch (subReader.Name)
                  {
                    case "TableName":
                      // A repeated TableName within one element overwrites the earlier one, and
                      // the other fields behave the same way.
                      table.Name = subReader.ReadElementContentAsString();
                      break;

                    case "RecordCount":
                      // Content that is not a valid integer makes ReadElementContentAsInt throw,
                      // which ends the whole Load.
                      table.RecordCount = subReader.ReadElementContentAsInt();
                      break;

                    case "TotalDebet":
                      // Parsed with XML decimal rules, so a dot is the only accepted separator,
                      // which matches what Save writes.
                      table.TotalDebit = subReader.ReadElementContentAsDecimal();
                      break;

                    case "TotalCredit":
                      table.TotalCredit = subReader.ReadElementContentAsDecimal();
                      break;

                    default:
                      // ignore any unknown elements
                      break;
                  }
                }
                // An ExportedTables element without a non-empty TableName is dropped.
                if (!string.IsNullOrEmpty(table.Name))
                {
                  info.ExportedTables.Add(table);
                }
              }
            }
          }
        }
      }

      return info;
    }

    public static Info LoadXml(string fileName)
    {
      // The reader is disposed when Load returns, including when it throws.
      using (XmlReader reader = XmlReader.Create(fileName))
      {
        return Info.Load(reader);
      }
    }
	}
}
