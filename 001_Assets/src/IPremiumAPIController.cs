/* An in-app purchase service (the null one is EmptyController) */
public interface IPremiumAPIController
{
	/// <summary>
	/// Shows a premium item and checks its last purchase state.
	/// </summary>
	void ShowItem(MetaExternalPremiumItem m);
	bool IsLastItemPurchased(MetaExternalPremiumItem m);
	void setonPurchaseCallback(Callback value);
}
