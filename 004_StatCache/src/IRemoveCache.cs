/*
 * Declares operations that clear cached data wholesale, by category, or for one website or area
 * id.
 */
namespace Stat.Cache
{
	public interface IRemoveCache
	{
		void Restart();
		void RemoveAllCache();
		/// <summary>
		/// Exposes the cached entries as key and value pairs through a non-generic enumerator.
		/// </summary>
		System.Collections.IDictionaryEnumerator GetAllCache();
		void RemoveAdCache();
		void RemoveFrendLinkCache();
		void RemoveCompanyCache();
		void RemoveMessageCache();
		void RemoveNewsCache();
		void RemoveNotifyCache();
		void RemoveSysCache();
		void RemoveNavigateCache();
		void RemoveWebsiteCache(int webid);
		void RemoveConfigCache();
		void RemoveAreaCache(int areaID);
	}
}
