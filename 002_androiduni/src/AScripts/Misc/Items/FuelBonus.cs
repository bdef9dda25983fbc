/*
 * Pickup that refuels the hero when collected. It calls the hero's AddFuel, flashes the fuel
 * display through the SK_Game singleton's ingame screen, and plays a randomly picked voice sound.
 * Init and Update only forward to SK_Item.
 */
using System;

// ==============================================
// ==============================================
// FUEL Pack
// ==============================================
// ==============================================
[Serializable]
public class FuelBonus : SK_Item 
{   
    //--------------------------------
    //Constructor

    public FuelBonus()
    {

    }
    
    //----------------------------------
    //Init

    public override void Init(MetaObject metaObject, Game context)
    {
		base.Init(metaObject, context);
    }
    
    public override void Update(Game context)
    {
    	base.Update(context);    	
	}
    
    //----------------------------------
    
    protected override void Collect(Hero hero)
    {
		base.Collect(hero); 
    	
    	hero.AddFuel();
    	// Reaches the game through the static instance rather than through the context field that
    	// the cash items use.
    	SK_Game.getinstance().ingame.FlashFuel();

    	Jukebox.getinstance().PlaySound(SK_SfxFactory.randomHo());
    }
    
    //----------------------------------
    //Props
    
    protected override int animId { get {   return SK_AnimationFactory.ID_FX_FUEL;   } }

}
