// Stand-in for the billing plug-in's purchase record: only the product id that IntegerInApps reads.
public class GooglePurchase
{
	public string productId;
}
