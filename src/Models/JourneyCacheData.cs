/*
 * Holds one shared BRAREVELParent, created once when the type loads, for app-wide caching.
 */
namespace Models
{
	public static class JourneyCacheData
	{
		public static BRAREVELParent Parent { get; set; }

		static JourneyCacheData()
		{
			Parent = new BRAREVELParent();
		}
	}
}
