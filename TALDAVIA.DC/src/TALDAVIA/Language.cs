using System;

namespace TALDAVIA
{
    /// <summary>
	/// Represents a language
    /// </summary>
    public class Language
    {
        #region -- Public Properties --

        /// <summary>
        /// Gets or sets the language code
        /// </summary>
        public String Code { get; set; }

        /// <summary>
        /// Gets or sets the language name
        /// </summary>
        public String Name { get; set; }

        #endregion
    }
}
