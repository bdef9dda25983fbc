/*
 * Tracks the level of one upgrade, from 0 up to a cap of 5, and derives its shop cost, price text
 * and affordability from that level and the player's cash.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class MetaUpgradeItem
{
	private ModelUpgrade _modelShopUpgrade;

	private SecureNumber _lvl;

	public MetaUpgradeItem(ModelUpgrade modelShopUpgrade)
	{
		_lvl = new SecureNumber();
		_modelShopUpgrade = modelShopUpgrade;
		_lvl.value = (float)0;
	}

	public virtual void Clear()
	{
		_lvl.value = (float)0;
	}

	public virtual ModelUpgrade modelShopUpgrade
	{
		get { return _modelShopUpgrade; }
	}

	public virtual bool isMaxed
	{
		get { return !(_lvl.value < 5f); }
	}

	public virtual int cost
	{
		// A maxed item costs 0, so affordable is then true whenever cash is at least 0.
		get { return (!isMaxed) ? MiscConstants.GetUpgradeCost(this) : 0; }
	}

	public virtual string costStr
	{
		get
		{
			return (!isMaxed) ? RuntimeServices.op_Addition("$", (object)Utils.PutVirgules(MiscConstants.GetUpgradeCost(this))) : TextFactory.getinstance().GetMsg(SK_TextFactory.ID_MAXED);
		}
	}

	public virtual bool affordable
	{
		get { return cost <= SK_GameProgress.getGameProgess().metaHeroProgress.cash; }
	}

	public virtual int lvl
	{
		// Stored as a float; reading truncates, so a stored 2.9 reads as 2.
		get { return (int)_lvl.value; }
		set { _lvl.value = (float)value; }
	}
}
