/*
 * Wraps a parameterless System.Action so it can be passed where a callback with arguments is
 * expected. Each adapter's static Adapt stores the action in a new instance and returns a delegate
 * bound to that instance's Invoke, which ignores every argument it receives and just runs the
 * stored action. The six adapters differ only in the delegate signature they produce:
 * AmazonReceipt, bool, two strings, one string, StoreKitTransaction, or a list of StoreKitProduct.
 */
namespace CompilerGenerated
{
[System.Serializable]
internal sealed class AmazonReceiptAdapter
{
	/// <summary>
	/// The wrapped action; the delegate returned by Adapt holds this instance as its target, so the
	/// action stays reachable as long as that delegate does.
	/// </summary>
	protected System.Action callback;

	public AmazonReceiptAdapter(System.Action from)
	{
		callback = from;
	}

	public void Invoke(AmazonReceipt obj)
	{
		// The receipt is discarded; a null action passed to the constructor is not caught by Adapt
		// and throws NullReferenceException only here, when the callback fires.
		callback.Invoke();
	}

	public static System.Action<AmazonReceipt> Adapt(System.Action from)
	{
		return new System.Action<AmazonReceipt>(new AmazonReceiptAdapter(from).Invoke);
	}
}

[System.Serializable]
internal sealed class PauseAdapter
{
	protected System.Action callback;

	public PauseAdapter(System.Action from)
	{
		callback = from;
	}

	public void Invoke(bool pause)
	{
		// The flag is dropped, so the action runs the same way for true and for false.
		callback.Invoke();
	}

	public static System.Action<bool> Adapt(System.Action from)
	{
		return new System.Action<bool>(new PauseAdapter(from).Invoke);
	}
}

[System.Serializable]
internal sealed class StringPairAdapter
{
	protected System.Action callback;

	public StringPairAdapter(System.Action from)
	{
		callback = from;
	}

	public void Invoke(string arg1, string arg2)
	{
		callback.Invoke();
	}

	public static System.Action<string, string> Adapt(System.Action from)
	{
		return new System.Action<string, string>(new StringPairAdapter(from).Invoke);
	}
}

[System.Serializable]
internal sealed class EventNameAdapter
{
	protected System.Action callback;

	public EventNameAdapter(System.Action from)
	{
		callback = from;
	}

	public void Invoke(string eventName)
	{
		callback.Invoke();
	}

	public static System.Action<string> Adapt(System.Action from)
	{
		return new System.Action<string>(new EventNameAdapter(from).Invoke);
	}
}

[System.Serializable]
internal sealed class StoreKitTransactionAdapter
{
	protected System.Action callback;

	public StoreKitTransactionAdapter(System.Action from)
	{
		callback = from;
	}

	public void Invoke(StoreKitTransaction obj)
	{
		callback.Invoke();
	}

	public static System.Action<StoreKitTransaction> Adapt(System.Action from)
	{
		return new System.Action<StoreKitTransaction>(new StoreKitTransactionAdapter(from).Invoke);
	}
}

[System.Serializable]
internal sealed class StoreKitProductListAdapter
{
	protected System.Action callback;

	public StoreKitProductListAdapter(System.Action from)
	{
		callback = from;
	}

	public void Invoke(System.Collections.Generic.List<StoreKitProduct> obj)
	{
		// The product list is neither read nor kept, so the action cannot tell an empty list from
		// a full one.
		callback.Invoke();
	}

	public static System.Action<System.Collections.Generic.List<StoreKitProduct>> Adapt(System.Action from)
	{
		return new System.Action<System.Collections.Generic.List<StoreKitProduct>>(new StoreKitProductListAdapter(from).Invoke);
	}
}
}
