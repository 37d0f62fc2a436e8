/*
 * Tab pages implement the RiDNWrapper callback interface and receive an IRI instance through Init.
 */
namespace RiTest
{
	public interface ITabPage : RiDNWrapper.IRICallback
	{
		void Init(RiDNWrapper.IRI ri);
	}
}
