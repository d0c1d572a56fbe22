// Stand-in for the app store's in-app billing: every purchase answers unpaid.
public static class InAppStore
{
	public static string LastProduct;

	public static bool Purchase(string productId)
	{
		LastProduct = productId;
		return false;
	}
}
