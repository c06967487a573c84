using System;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents the journal entry dimension identifier descriptor
    /// </summary>
    public class JournalEntryDimensionDescription : Entity<Int32>
    {
        #region -- Public Properties --

        /// <summary>
        /// Gets or sets the dimension
        /// </summary>
        public Int32 Dimension { get; set; }

        /// <summary>
        /// Gets or sets the dimension description
        /// </summary>
        public String Description { get; set; }

        #endregion

        #region -- Construction --

        /// <summary>
        /// Creates a JournalEntryDimension descriptor
        /// </summary>
        public JournalEntryDimensionDescription()
        {
            Dimension = -1;
            Description = String.Empty;
        }
        #endregion

        public static JournalEntryDimensionDescription Empty = new JournalEntryDimensionDescription();

    }
}
