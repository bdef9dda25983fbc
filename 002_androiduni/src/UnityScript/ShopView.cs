/*
 * Builds the shop screen from a display clip and handles taps on its entries. The constructor
 * wraps each numbered child clip, named "upgradeN" or "itemN", in a view bound to its model, lets
 * the shop screen set up its OK button on that clip, and adds the view to the group. Taps follow a
 * two-step flow: the first tap on an actionable entry calls Refresh, then shows that entry's buy
 * or equip marker and its title. A second tap while the marker is still visible performs the buy
 * or the equip. Refresh also rewrites the cash text from the shared game progress.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[System.Serializable]
public class ShopView : ObjectGroupView
{
	public ShopView(MovieClip visual, ShopScreen shopScreen) : base(visual)
	{
		int i = 0;
		while (i < ModelUpgradeEnum.GetNum())
		{
			// Lookup is by name, so for example i = 2 finds "upgrade2"; a missing child gives null
			// through the as cast.
			MovieClip upgradeVisual = this.GetUpgradeVisual(i);
			ShopUpgradeView shopUpgradeView = new ShopUpgradeView(upgradeVisual);
			shopUpgradeView.SetMetaUpgrade(SK_GameProgress.getGameProgess().metaHeroProgress.GetMetaUpgradeItem(ModelUpgradeEnum.GetFromId(i)));
			shopScreen.InitOkBtn(upgradeVisual);
			this.AddView(shopUpgradeView);
			i++;
		}
		i = 0;
		while (i < ModelShopItemEnum.GetNum())
		{
			MovieClip itemVisual = this.GetItemVisual(i);
			ShopItemView shopItemView = new ShopItemView(itemVisual);
			shopItemView.SetModelShopItem(ModelShopItemEnum.GetFromId(i));
			shopScreen.InitOkBtn(itemVisual);
			this.AddView(shopItemView);
			i++;
		}
		this.descTxt.text = string.Empty;
	}

	protected override void OnClickView(ObjectView v)
	{
		base.OnClickView(v);
		ShopItemView shopItemView = v as ShopItemView;
		ShopUpgradeView shopUpgradeView = v as ShopUpgradeView;
		if (shopItemView != null)
		{
			if (shopItemView.modelShopItem.isOwned)
			{
				// An already visible marker means this is the second tap, so the code falls
				// through to Equip.
				if (!shopItemView.equipMc.visible)
				{
					this.Refresh();
					shopItemView.equipMc.visible = true;
					this.descTxt.text = shopItemView.modelShopItem.titleStr;
					return;
				}
				SK_GameProgress.getGameProgess().metaHeroProgress.Equip(shopItemView.modelShopItem);
			}
			else
			{
				// Items that cannot be afforded never reach the buy step; a tap on them only shows
				// the title.
				if (shopItemView.modelShopItem.affordable)
				{
					if (!shopItemView.buyMc.visible)
					{
						this.Refresh();
						shopItemView.buyMc.visible = true;
						this.descTxt.text = shopItemView.modelShopItem.titleStr;
						return;
					}
					// The item marker is hidden before buying, whereas the upgrade branch below
					// leaves its marker unchanged.
					shopItemView.buyMc.visible = false;
					SK_GameProgress.getGameProgess().metaHeroProgress.BuyItem(shopItemView.modelShopItem);
					ScreenManager.getinstance().CreateFlashScreen(16777215u, 5);
					Jukebox.getinstance().PlaySound(SK_SfxFactory.ID_SFX_BUY);
				}
				this.descTxt.text = shopItemView.modelShopItem.titleStr;
			}
			this.Refresh();
			return;
		}
		if (shopUpgradeView != null)
		{
			// A maxed upgrade skips the buy step even when affordable and only shows its title.
			if (shopUpgradeView.metaUpgrade.affordable && !shopUpgradeView.metaUpgrade.isMaxed)
			{
				if (!shopUpgradeView.buyMc.visible)
				{
					this.Refresh();
					shopUpgradeView.buyMc.visible = true;
					this.descTxt.text = shopUpgradeView.metaUpgrade.modelShopUpgrade.titleStr;
					return;
				}
				SK_GameProgress.getGameProgess().metaHeroProgress.BuyUpgrade(shopUpgradeView.metaUpgrade);
				ScreenManager.getinstance().CreateFlashScreen(16777215u, 5);
				Jukebox.getinstance().PlaySound(SK_SfxFactory.ID_SFX_BUY);
			}
			this.descTxt.text = shopUpgradeView.metaUpgrade.modelShopUpgrade.titleStr;
			this.Refresh();
			return;
		}
	}

	/// <summary>
	/// Looked up by name on every access rather than cached, like cashTxt below.
	/// </summary>
	public virtual TextField descTxt
	{
		get
		{
			return this.visual.getChildByName("descTxt") as TextField;
		}
	}

	public virtual TextField cashTxt
	{
		get
		{
			return this.visual.getChildByName("cashTxt") as TextField;
		}
	}

	public override void Refresh()
	{
		base.Refresh();
		this.cashTxt.text = SK_GameProgress.getGameProgess().metaHeroProgress.cashStr;
	}

	public virtual MovieClip GetItemVisual(int i)
	{
		// RuntimeServices.op_Addition joins the prefix and the index, so i = 3 asks for "item3".
		return this.visual.getChildByName(RuntimeServices.op_Addition("item", i)) as MovieClip;
	}

	public virtual MovieClip GetUpgradeVisual(int i)
	{
		return this.visual.getChildByName(RuntimeServices.op_Addition("upgrade", i)) as MovieClip;
	}

}
