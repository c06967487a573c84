using System;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents the journal entry dimension identifier descriptor
    /// </summary>
    public class JournalEntryDimension_ : Entity<Int32>
    {
        #region -- Public Properties --

        /// <summary>
        /// Gets or sets the dimension
        /// </summary>
        public Int32 Dimension { get; set; }

        /// <summary>
        /// Gets or sets the dimension identifier
        /// </summary>
        public String Identifier { get; set; }

        /// <summary>
        /// Gets or sets the dimension identifier value (string, double, date etc.)
        /// </summary>
        public Object Value { get; set; }

        #endregion

        #region -- Construction --

        /// <summary>
        /// Creates a JournalEntryDimension descriptor
        /// </summary>
        public JournalEntryDimension_()
        {
            Dimension = -1;
            Identifier = String.Empty;
            Value = String.Empty;
        }
        #endregion

        public static JournalEntryDimension_ Empty = new JournalEntryDimension_();

    }
}
