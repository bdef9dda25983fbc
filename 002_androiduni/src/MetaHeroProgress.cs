/*
 * Holds the hero's persistent meta progress: cash and highscore in SecureNumber, a game-passed
 * flag, six upgrade levels, the owned shop items, and one equipped item for each of the air, main,
 * side and canon slots. Encode and Decode turn this state into one "[MH]"-separated string with a
 * fixed field order, so the two must change together. BuyUpgrade and BuyItem adjust cash and then
 * save through FileManager. The ingame getters turn upgrade levels and equipped ids into tuning
 * numbers, using fixed tables or linear formulas.
 */
using System;

[Serializable]
public class MetaHeroProgress
{
	
	private String SEPARATOR 			= "[MH]";
	
	private SecureNumber _cash			= new SecureNumber(0);
		
	private	SecureNumber _highscore		= new SecureNumber(0);
	
	private Boolean _hasPassedGame;
	
	/// <summary>
	/// Filled once in the constructor with six entries; Clear and Decode only change their levels,
	/// so its length and order stay fixed, and Encode and Decode rely on that.
	/// </summary>
	private UnityScript.Lang.Array _metaUpgrades			= new UnityScript.Lang.Array();
	
	/// <summary>
	/// Owned items; Clear resets it to the four tier-0 items, so a fresh profile owns one item per
	/// slot.
	/// </summary>
	private UnityScript.Lang.Array _metaShopItem			= new UnityScript.Lang.Array();
	
	private ModelShopItem _equippedAir;
	
	private ModelShopItem _equippedMain;
	
	private ModelShopItem _equippedSide;
	
	private ModelShopItem _equippedCanon;
	
	public MetaHeroProgress()
	{
        // This order is the order in which levels are written and read in Encode and Decode;
        // reordering or adding an entry shifts every later field in saved strings.
        _metaUpgrades.push(new MetaUpgradeItem(ModelUpgradeEnum.UPGRADE_FUEL_TANK));
        _metaUpgrades.push(new MetaUpgradeItem(ModelUpgradeEnum.UPGRADE_SIDE_TANK));
        _metaUpgrades.push(new MetaUpgradeItem(ModelUpgradeEnum.UPGRADE_CASH_BONUS));
        _metaUpgrades.push(new MetaUpgradeItem(ModelUpgradeEnum.UPGRADE_COIN_RATE));
        _metaUpgrades.push(new MetaUpgradeItem(ModelUpgradeEnum.UPGRADE_FUEL_RATE));
        _metaUpgrades.push(new MetaUpgradeItem(ModelUpgradeEnum.UPGRADE_ROCKET_RATE));
		// Starting values are set in Clear, so a new object and a cleared one hold the same state.
		Clear();
	}
	
	public virtual void Clear()
	{
		_cash.value 		= 0;
		_highscore.value	= 0;
		_hasPassedGame 		= false;
		for(int i = 0; i < _metaUpgrades.length; i++) {
            MetaUpgradeItem m = (MetaUpgradeItem)_metaUpgrades[i];
            m.Clear();
        }
        
        // Emptied with pop rather than replaced, so the same array object is kept.
        while(_metaShopItem.length > 0) {
        	_metaShopItem.pop();
        }
        
        _metaShopItem.push(ModelShopItemEnum.ITEM_AIR_0);
        _metaShopItem.push(ModelShopItemEnum.ITEM_MAIN_0);
        _metaShopItem.push(ModelShopItemEnum.ITEM_SIDE_0);
        _metaShopItem.push(ModelShopItemEnum.ITEM_CANON_0);
        
        _equippedAir 	= ModelShopItemEnum.ITEM_AIR_0;
        _equippedMain 	= ModelShopItemEnum.ITEM_MAIN_0;
        _equippedSide	= ModelShopItemEnum.ITEM_SIDE_0;
        _equippedCanon	= ModelShopItemEnum.ITEM_CANON_0;
        
        
	}
	
	/// <summary>
	/// Writes cash, highscore, the passed flag as 1 or 0, the four equipped ids in air, main, side,
	/// canon order, the six upgrade levels and then every owned id, each followed by the separator.
	/// A cleared profile gives 3 + 4 + 6 + 4 = 17 fields.
	/// </summary>
	public virtual String Encode()
	{
        String s = String.Empty;
        s += _cash.value + SEPARATOR;
        s += _highscore.value + SEPARATOR;
        s += (_hasPassedGame ? "1" : "0") + SEPARATOR;
        s += _equippedAir.id + SEPARATOR;
        s += _equippedMain.id + SEPARATOR;
        s += _equippedSide.id + SEPARATOR;
        s += _equippedCanon.id + SEPARATOR;
        
        // Upgrades
        for(int i = 0; i < _metaUpgrades.length; i++) {
            MetaUpgradeItem m = (MetaUpgradeItem)_metaUpgrades[i];
            s += m.lvl + SEPARATOR;
        }
        
        // Shopitem
        for(int j = 0; j < _metaShopItem.length; j++) {
            ModelShopItem mm = (ModelShopItem)_metaShopItem[j];
            s += mm.id + SEPARATOR;
        }
        	
        // remove last separator;
        s = s.Substring(0, s.Length - SEPARATOR.Length);
        
        return s;
	}
	
	/// <summary>
	/// Reads fields in the same order Encode wrote them, taking each one from the front of the
	/// split array.
	/// </summary>
	public virtual void Decode(String s)
	{
		
		UnityScript.Lang.Array array = FlashUtils.mySplit(s, SEPARATOR);
		_cash.value			= FlashUtils.myParseFloat((string)array.shift());
		_highscore.value	= FlashUtils.myParseFloat((string)array.shift());
		// Any value other than exactly "1" reads as false.
		_hasPassedGame		= (string)array.shift() == "1" ? true : false;
		_equippedAir 		= ModelShopItemEnum.GetFromId((int)FlashUtils.myParseFloat((string)array.shift()));
		_equippedMain 		= ModelShopItemEnum.GetFromId((int)FlashUtils.myParseFloat((string)array.shift()));
		_equippedSide 		= ModelShopItemEnum.GetFromId((int)FlashUtils.myParseFloat((string)array.shift()));
		_equippedCanon 		= ModelShopItemEnum.GetFromId((int)FlashUtils.myParseFloat((string)array.shift()));
		
		int i = 0;
		// Consumes exactly as many level fields as there are upgrade entries, which is six.
		for(i = 0; i < _metaUpgrades.length; i++) {
            MetaUpgradeItem m = (MetaUpgradeItem)_metaUpgrades[i];
            m.lvl = (int)FlashUtils.myParseFloat((string)array.shift());
        }
        
        while(_metaShopItem.length > 0) {
        	_metaShopItem.pop();
        }
        
        // Every field left after the levels is taken as an owned item id, so the length of the
        // owned list comes from the string.
        while(array.length > 0) {
            _metaShopItem.push(ModelShopItemEnum.GetFromId((int)FlashUtils.myParseFloat((string)array.shift())));
        }
        	
	}
	
	/// <summary>
	/// Deducts the cost through the cash property, raises the level by one and saves. Unlike
	/// BuyItem, it makes no ownership or affordability check before deducting.
	/// </summary>
	public virtual void BuyUpgrade(MetaUpgradeItem m)
	{
		cash -= m.cost;

		m.lvl++;
		
		FileManager.getinstance().SaveToExternalAPI();
	}
	
	public virtual void BuyItem(ModelShopItem m)
	{
		// An owned or unaffordable item returns with no change to cash and no save.
		if(m.isOwned || !m.affordable) return;
		
		cash -= m.cost;
		
		_metaShopItem.push(m);
		
		// The bought item is equipped at once and replaces whatever its slot held.
		Equip(m);
		
		FileManager.getinstance().SaveToExternalAPI();
	}
	
	public virtual void Equip(ModelShopItem m) 
	{
		// Picks the slot by matching the id against tiers 0 to 4 of each slot; an id that matches
		// none leaves every slot unchanged. Equip neither checks ownership nor saves.
		int id = m.id;
		if(id == ModelShopItemEnum.ITEM_AIR_0.id
			|| id == ModelShopItemEnum.ITEM_AIR_1.id
			|| id == ModelShopItemEnum.ITEM_AIR_2.id
			|| id == ModelShopItemEnum.ITEM_AIR_3.id
			|| id == ModelShopItemEnum.ITEM_AIR_4.id) {
				_equippedAir = m;
		}
		else if(id == ModelShopItemEnum.ITEM_MAIN_0.id
			|| id == ModelShopItemEnum.ITEM_MAIN_1.id
			|| id == ModelShopItemEnum.ITEM_MAIN_2.id
			|| id == ModelShopItemEnum.ITEM_MAIN_3.id
			|| id == ModelShopItemEnum.ITEM_MAIN_4.id) {
				_equippedMain = m;
		}
		else if(id == ModelShopItemEnum.ITEM_SIDE_0.id
			|| id == ModelShopItemEnum.ITEM_SIDE_1.id
			|| id == ModelShopItemEnum.ITEM_SIDE_2.id
			|| id == ModelShopItemEnum.ITEM_SIDE_3.id
			|| id == ModelShopItemEnum.ITEM_SIDE_4.id) {
				_equippedSide = m;
		}
		else if(id == ModelShopItemEnum.ITEM_CANON_0.id
			|| id == ModelShopItemEnum.ITEM_CANON_1.id
			|| id == ModelShopItemEnum.ITEM_CANON_2.id
			|| id == ModelShopItemEnum.ITEM_CANON_3.id
			|| id == ModelShopItemEnum.ITEM_CANON_4.id) {
				_equippedCanon = m;
		}
	}
	
	public virtual Boolean HasItem(ModelShopItem m)
	{
		// Compares by id, not by reference, so separate instances with the same id count as owned.
		for(int i = 0; i < _metaShopItem.length; i++) {
			ModelShopItem mm = (ModelShopItem)_metaShopItem[i];
			if(mm.id == m.id) {
				return true;
			}
		}
		return false;
	}
	
	public virtual Boolean HasItemEquipped(ModelShopItem m)
	{
		return _equippedAir.id == m.id || _equippedMain.id == m.id || _equippedSide.id == m.id || _equippedCanon.id == m.id;
	} 
	
	/// <summary>
	/// Only a strictly higher score replaces the stored one, and the return value says whether it
	/// did; a tie returns false.
	/// </summary>
	public virtual Boolean SetHighscore(int n)
	{
		if(n > _highscore.value) {
			_highscore.value = n;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Linear search by id that returns null when nothing matches. The getters below pass the six
	/// upgrade kinds added in the constructor.
	/// </summary>
	public virtual MetaUpgradeItem GetMetaUpgradeItem(ModelUpgrade m)
	{
		for(int i = 0; i < _metaUpgrades.length; i++) {
			MetaUpgradeItem mu = (MetaUpgradeItem)_metaUpgrades[i];
			if(mu.modelShopUpgrade.id == m.id) {
				return mu;
			}
		}
		return null;
	}
	
	public virtual int cash
	{
		// The cast truncates the stored value to int.
		get { return (int)_cash.value; }
		set { _cash.value = value; }
	}
	
	public virtual String cashStr
	{
		// Uses the raw stored value, not the truncated cash.
		get { return TextFactory.getinstance().GetMsg(SK_TextFactory.ID_CASH) + "$" + _cash.value; }
	}
	
	public virtual int highscore
	{
		get { return (int)_highscore.value; }
	}
	
	public virtual Boolean hasPassedGame
	{
		get { return _hasPassedGame; }
		set { _hasPassedGame = value; }
	}
	
	public virtual ModelShopItem equippedAir
	{
		get { return _equippedAir; }
	}
	
	public virtual ModelShopItem equippedMain
	{
		get { return _equippedMain; }
	}
	
	public virtual ModelShopItem equippedSide
	{
		get { return _equippedSide; }
	}
	
	public virtual ModelShopItem equippedCanon
	{
		get { return _equippedCanon; }
	}
	

	// Upgrade getters

	public virtual float ingameFuelConsumption
	{
		get {
			// Levels 0 to 5 give falling consumption, for example 0.0025 at level 2. Any other
			// level falls back to 0.004, which is above the level 0 value.
			switch(GetMetaUpgradeItem(ModelUpgradeEnum.UPGRADE_FUEL_TANK).lvl) {
				case 0: return 0.0030f;
				case 1: return 0.0028f;
				case 2: return 0.0025f;
				case 3: return 0.0022f;
				case 4: return 0.0020f;
				case 5: return 0.0018f;
			}
			return 0.004f;
		}
	}
	
	public virtual float ingameSideConsumption
	{
		get {
			// Level 5 gives 0.0040, the same value as the fallback for levels outside 0 to 5.
			switch(GetMetaUpgradeItem(ModelUpgradeEnum.UPGRADE_SIDE_TANK).lvl) {
				case 0: return 0.0080f;
				case 1: return 0.0070f;
				case 2: return 0.0060f;
				case 3: return 0.0050f;
				case 4: return 0.0045f;
				case 5: return 0.0040f;
			}
			return 0.004f;
		}
	}
	
	public virtual float ingameCashBonus
	{
		get {
			// Adds 0.05 per level, up to 0.25 at level 5; any other level gives 0.
			switch(GetMetaUpgradeItem(ModelUpgradeEnum.UPGRADE_CASH_BONUS).lvl) {
				case 0: return 0;
				case 1: return 0.05f;
				case 2: return 0.1f;
				case 3: return 0.15f;
				case 4: return 0.2f;
				case 5: return 0.25f;
			}
			return 0;
		}
	}
	
	public virtual float ingameCoin1Rate
	{
		// Gives 0.50 at level 0 and adds 0.05 per level, so level 4 gives 0.70. All three coin
		// rates read the same UPGRADE_COIN_RATE level.
		get { return 0.50f + GetMetaUpgradeItem(ModelUpgradeEnum.UPGRADE_COIN_RATE).lvl * 0.05f; }
	}
	
	public virtual float ingameCoin2Rate 
	{
		// Negative at level 0 (-0.08), so this tier gets a positive rate only from level 1 (0.08);
		// level 3 gives 0.40.
		get { return -0.08f + GetMetaUpgradeItem(ModelUpgradeEnum.UPGRADE_COIN_RATE).lvl * 0.16f; }
	}
	
	public virtual float ingameCoin3Rate
	{
		// Gives -0.15 at level 0 and -0.05 at level 1, and turns positive only at level 2 (0.05).
		get { return -0.15f + GetMetaUpgradeItem(ModelUpgradeEnum.UPGRADE_COIN_RATE).lvl * 0.10f; }
	}
	
	public virtual float ingameFuelRate
	{
		// Adds 0.01 per level on top of 0.01, so level 3 gives 0.04.
		get { return 0.01f + GetMetaUpgradeItem(ModelUpgradeEnum.UPGRADE_FUEL_RATE).lvl * 0.01f; }
	}
	
	public virtual float ingameRocketRate
	{
		// Gives 0.005 at level 0 and adds 0.005 per level, so level 3 gives 0.02.
		get { return 0.005f + GetMetaUpgradeItem(ModelUpgradeEnum.UPGRADE_ROCKET_RATE).lvl * 0.005f; }
	}

	// SHOP ITEMS

	public virtual int ingameCanonLaunch
	{
		get {
			int id = _equippedCanon.id;
			// Tiers 0 to 4 give -50 down to -200; any other id gives 1, the only positive result.
			if(id == ModelShopItemEnum.ITEM_CANON_0.id) return -50;
			if(id == ModelShopItemEnum.ITEM_CANON_1.id) return -100;
			if(id == ModelShopItemEnum.ITEM_CANON_2.id) return -150;
			if(id == ModelShopItemEnum.ITEM_CANON_3.id) return -175;
			if(id == ModelShopItemEnum.ITEM_CANON_4.id) return -200;
			return 1;
		}
	}

	public virtual float ingameMainSpeed
	{
		get {
			int id = _equippedMain.id;
			if(id == ModelShopItemEnum.ITEM_MAIN_0.id) return -1;
			if(id == ModelShopItemEnum.ITEM_MAIN_1.id) return -2;
			if(id == ModelShopItemEnum.ITEM_MAIN_2.id) return -3;
			if(id == ModelShopItemEnum.ITEM_MAIN_3.id) return -3.5f;
			if(id == ModelShopItemEnum.ITEM_MAIN_4.id) return -4;
			// An unknown main id falls back to -1, the tier 0 value.
			return -1;
		}
	}
	
	public virtual float ingameSideSpeed
	{
		get {
			int id = _equippedSide.id;
			if(id == ModelShopItemEnum.ITEM_SIDE_0.id) return -1.5f;
			if(id == ModelShopItemEnum.ITEM_SIDE_1.id) return -2;
			if(id == ModelShopItemEnum.ITEM_SIDE_2.id) return -2.5f;
			if(id == ModelShopItemEnum.ITEM_SIDE_3.id) return -3;
			if(id == ModelShopItemEnum.ITEM_SIDE_4.id) return -3.5f;
			// An unknown side id falls back to -1, not to the tier 0 value of -1.5.
			return -1;
		}
	}
	    
	public virtual float ingameFriction 
	{
		get {
			int id = _equippedAir.id;
			// Friction rises by 0.005 per air tier, from 0.900 to 0.920; an unknown id uses 0.900.
			if(id == ModelShopItemEnum.ITEM_AIR_0.id) return 0.900f;
			if(id == ModelShopItemEnum.ITEM_AIR_1.id) return 0.905f;
			if(id == ModelShopItemEnum.ITEM_AIR_2.id) return 0.910f;
			if(id == ModelShopItemEnum.ITEM_AIR_3.id) return 0.915f;
			if(id == ModelShopItemEnum.ITEM_AIR_4.id) return 0.920f;
			return 0.900f;
		}
	}
}
