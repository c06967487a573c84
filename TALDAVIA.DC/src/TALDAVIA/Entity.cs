using System.Text;

namespace TALDAVIA
{
    /// <summary>
    /// Represent the generic entity class.
    /// </summary>
    /// <typeparam name="T">The entity identifier</typeparam> 
    public class Entity<T>
    {
        #region -- Public Properties --

        /// <summary>
        /// Gets or sets the entity identifier (EID)
        /// </summary>
        public T EID { get; set; }

        #endregion

        #region -- Constructors --

        /// <summary>
        /// Creates an entity with default EID
        /// </summary>
        public Entity() : this(default(T)) { }

        /// <summary>
        /// Creates an entity by the specified EID
        /// </summary>
        /// <param name="aEID">Entity identifier</param>
        public Entity(T aEID)
        {
            EID = aEID;
        }

        #endregion

        internal static string SanitizeText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char ch in text)
            {
                if (!char.IsControl(ch) && !char.IsSymbol(ch))
                    sb.Append(ch);
            }
            return sb.ToString();
        }
    }
}
