using System;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents the journal entry dimension identifier descriptor
    /// </summary>
    public class JournalEntryDimensionIdentifierDescription : Entity<Int32>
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
        /// Gets or sets the dimension identifier description
        /// </summary>
        public String Description { get; set; }

        #endregion

        #region -- Construction --

        /// <summary>
        /// Creates a JournalEntryDimension descriptor
        /// </summary>
        public JournalEntryDimensionIdentifierDescription()
        {
            Dimension = -1;
            Identifier = String.Empty;
            Description = String.Empty;
        }
        #endregion

        public static JournalEntryDimensionIdentifierDescription Empty = new JournalEntryDimensionIdentifierDescription();

    }
}
