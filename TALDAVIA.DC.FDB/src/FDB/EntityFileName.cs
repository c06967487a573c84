/*
 * Turns an Entity value into the name of the file that holds its exported data. A static table
 * maps each supported entity to a base name, and Get appends an extension chosen from the entity
 * and the encrypt flag.
 */
using System;
using System.Collections.Generic;

namespace TALDAVIA.DC.FDB
{
	public class EntityFileName
	{
		private static readonly Dictionary<Entity, string> _entity_filename;

		static EntityFileName()
		{
			// Filled once by the static constructor and only read afterwards. Several base names
			// differ from the entity names, so Creditor maps to Supplier and JournalEntry maps to
			// LedgerMutation.
			_entity_filename = new Dictionary<Entity, string>();
			_entity_filename.Add(Entity.AccountPayable,       "AccountsPayable"              );
			_entity_filename.Add(Entity.AccountReceivable,    "AccountsReceivable"           );
			_entity_filename.Add(Entity.AdmInfo,              "AdmInfo"                      );
			_entity_filename.Add(Entity.Creditor,             "Supplier"                     );
			_entity_filename.Add(Entity.CreditorEntry,        "SupplierMutation"             );
			_entity_filename.Add(Entity.Debtor,               "Customer"                     );
			_entity_filename.Add(Entity.DebtorEntry,          "CustomerMutation"             );
			_entity_filename.Add(Entity.Journal,              "Journal"                      );
			_entity_filename.Add(Entity.JournalEntry,         "LedgerMutation"               );
			_entity_filename.Add(Entity.JournalEntryDimension,"JournalMutationDimension"     );
			_entity_filename.Add(Entity.LedgerAccount,        "Ledger"                       );
			_entity_filename.Add(Entity.TaxCode,              "VATCode"                      );
			_entity_filename.Add(Entity.User,                 "Employee"                     );
			_entity_filename.Add(Entity.UserGroup,            "Usergroup"                    );
			_entity_filename.Add(Entity.UserRight,            "Subject"                      );
			_entity_filename.Add(Entity.UserGroupRight,       "UsergroupSubject"             );
			_entity_filename.Add(Entity.UserGroupUser,        "UsergroupEmployee"            );
		}

		public static string Get(Entity aEntity, bool aEncrypt)
		{
			string result;
			// An Entity value with no entry in the table raises ArgumentException without a
			// message.
			if (!_entity_filename.TryGetValue(aEntity, out result))
			{
				throw new ArgumentException();
			}

			// AdmInfo always gets .xml, even when aEncrypt is true. Get(Entity.Debtor, true) gives
			// "Customer.aac" and Get(Entity.Debtor, false) gives "Customer.csv".
			if (aEntity == Entity.AdmInfo)
			{
				// the admin XML file isn't encrypted
				result += ".xml";
			}
			else if (aEncrypt)
			{
				// encrypted files get the .aac extension
				result += ".aac";
			}
			else
			{
				// unencrypted files get the .csv extension
				result += ".csv";
			}

			return result;
		}
	}
}
