/*
 * Pickup that gives the hero a rocket boost and starts two sounds: a random voice line and the
 * airstrike effect. It is the only item here that overrides destroyedOnCollect, and it returns
 * false.
 */
using System;

// ==============================================
// ==============================================
// Rocket Pack
// ==============================================
// ==============================================
[Serializable]
public class RocketBonus : SK_Item 
{   
    //--------------------------------
    //Constructor

    public RocketBonus()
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
		
		hero.RocketBoost();

    	Jukebox.getinstance().PlaySound(SK_SfxFactory.randomHoHo());
        // Both sounds are started one after the other in the same call, right after the boost is
        // applied.
        Jukebox.getinstance().PlaySound(SK_SfxFactory.ID_SFX_WEAPON_AIRSTRIKE);
	}
    
	//----------------------------------
    //Props
    protected override bool destroyedOnCollect { get {   return false; } }
    
    protected override int animId { get {   return SK_AnimationFactory.ID_FX_ROCKET;   } }

}
