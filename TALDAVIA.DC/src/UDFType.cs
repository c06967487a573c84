/*
 * Data types for user-defined fields; here Unknown is 0, not -1.
 */
namespace TALDAVIA.DC
{
    public enum UDFType
    {
        Unknown=0,
        Integer=1, 
        Double=2, 
        String=3, 
        Amount=4, 
        Date=5, 
        Time=6,
    }
}
