namespace TALDAVIA.DC.FDB
{
	/// <summary>
	/// The kinds of file in an FDB archive; EntityFileName gives each its file name.
	/// </summary>
	public enum Entity
	{
		AccountPayable,
		AccountReceivable,
		AdmInfo,
		Creditor,
		CreditorEntry,
		Debtor,
		DebtorEntry,
		Journal,
		JournalEntry,
		JournalEntryDimension,
		LedgerAccount,
		TaxCode,
		User,
		UserGroup,
		UserRight,
		UserGroupRight,
		UserGroupUser
	}
}
