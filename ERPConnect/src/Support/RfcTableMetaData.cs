/*
 * Declares the empty internal classes Utilities and RfcFunctionFactory in Support.
 */
namespace Support
{
	internal class Utilities
	{
		public Utilities()
		{
		}
	}
}
namespace Support
{
	internal partial class RfcFunctionFactory
	{
		public RfcFunctionFactory()
		{
		}
	}
}
