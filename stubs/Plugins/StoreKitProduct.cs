// Stand-in for StoreKit's product (the iOS in-app purchase plugin).
public class StoreKitProduct
{
	public string productIdentifier;
	public string title;
	public string description;
	public string price;
	public string currencySymbol;
}
