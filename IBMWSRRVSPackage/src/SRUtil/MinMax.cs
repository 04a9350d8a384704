/*
 * Holds a mutable pair of integer bounds, both zero until set.
 */
namespace IBM.WSRR.VSPackage.SRUtil
{
	internal class MinMax
	{
		public int min;
		public int max;

		public MinMax()
		{
		}
	}
}
