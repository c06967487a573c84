/*
 * Gives builders a way to create new DbCommand instances on demand.
 */
using System.Data.Common;

namespace TALDAVIA.Base.DynamicSQL {
    public delegate DbCommand DbCommandFactory();
}
