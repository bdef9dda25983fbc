namespace CompilerGenerated
{
[System.Serializable]
internal sealed class AmazonReceiptAdapter
{
	protected k callback;

	public AmazonReceiptAdapter(k from)
	{
		callback = from;
	}

	public void Invoke(AmazonReceipt obj)
	{
		callback.Invoke();
	}

	public static System.Action<AmazonReceipt> Adapt(k from)
	{
		return new System.Action<AmazonReceipt>(new AmazonReceiptAdapter(from).Invoke);
	}
}

[System.Serializable]
internal sealed class PauseAdapter
{
	protected k callback;

	public PauseAdapter(k from)
	{
		callback = from;
	}

	public void Invoke(bool pause)
	{
		callback.Invoke();
	}

	public static System.Action<bool> Adapt(k from)
	{
		return new System.Action<bool>(new PauseAdapter(from).Invoke);
	}
}

[System.Serializable]
internal sealed class StringPairAdapter
{
	protected k callback;

	public StringPairAdapter(k from)
	{
		callback = from;
	}

	public void Invoke(string arg1, string arg2)
	{
		callback.Invoke();
	}

	public static System.Action<string, string> Adapt(k from)
	{
		return new System.Action<string, string>(new StringPairAdapter(from).Invoke);
	}
}

[System.Serializable]
internal sealed class EventNameAdapter
{
	protected k callback;

	public EventNameAdapter(k from)
	{
		callback = from;
	}

	public void Invoke(string eventName)
	{
		callback.Invoke();
	}

	public static System.Action<string> Adapt(k from)
	{
		return new System.Action<string>(new EventNameAdapter(from).Invoke);
	}
}

[System.Serializable]
internal sealed class StoreKitTransactionAdapter
{
	protected k callback;

	public StoreKitTransactionAdapter(k from)
	{
		callback = from;
	}

	public void Invoke(StoreKitTransaction obj)
	{
		callback.Invoke();
	}

	public static System.Action<StoreKitTransaction> Adapt(k from)
	{
		return new System.Action<StoreKitTransaction>(new StoreKitTransactionAdapter(from).Invoke);
	}
}

[System.Serializable]
internal sealed class StoreKitProductListAdapter
{
	protected k callback;

	public StoreKitProductListAdapter(k from)
	{
		callback = from;
	}

	public void Invoke(System.Collections.Generic.List<StoreKitProduct> obj)
	{
		callback.Invoke();
	}

	public static System.Action<System.Collections.Generic.List<StoreKitProduct>> Adapt(k from)
	{
		return new System.Action<System.Collections.Generic.List<StoreKitProduct>>(new StoreKitProductListAdapter(from).Invoke);
	}
}
}
