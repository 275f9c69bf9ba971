// Stands in for the Facebook SDK (namespace Facebook.Unity): the scripts only import the namespace.
namespace Facebook.Unity
{
	public static class FB { }
}
