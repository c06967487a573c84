/*
 * Contract for objects that can be converted into an ICompany.
 */
namespace TALDAVIA.DC
{
    public interface ICompanyProxy
    {
        ICompany ToCompany();
    }
}
