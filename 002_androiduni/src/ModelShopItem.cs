/*
 * Shop item model adding an icon and an in-game frame. Ownership, equipped state and affordability
 * are read from the hero progress on each access, and cost from MiscConstants.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class ModelShopItem : ModelObject
{
	private int _icon;

	private int _frameIngame;

	public ModelShopItem(int id, int titleId, int icon, int frameIngame)
		: base(id, titleId)
	{
		_icon = icon;
		_frameIngame = frameIngame;
	}

	public virtual int icon
	{
		get { return _icon; }
	}

	public virtual bool isOwned
	{
		get { return SK_GameProgress.getGameProgess().metaHeroProgress.HasItem(this); }
	}

	public virtual bool affordable
	{
		// Compares cost to cash even when the item is already owned.
		get { return cost <= SK_GameProgress.getGameProgess().metaHeroProgress.cash; }
	}

	public virtual int cost
	{
		get { return MiscConstants.GetItemCost(this); }
	}

	public virtual string costStr
	{
		// Owned items show no price.
		get { return (!isOwned) ? RuntimeServices.op_Addition("$", (object)Utils.PutVirgules(MiscConstants.GetItemCost(this))) : string.Empty; }
	}

	public virtual bool isEquipped
	{
		get { return SK_GameProgress.getGameProgess().metaHeroProgress.HasItemEquipped(this); }
	}

	public virtual int frameIngame
	{
		get { return _frameIngame; }
	}
}
