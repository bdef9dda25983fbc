/*
 * Three pickup items that add a fixed amount of money and play the coin sound when the hero
 * collects them. The three classes share the same code apart from the MiscConstants amount passed
 * to AddMoney and the animation id they hand the SK_Item base through animId. Init and Update only
 * forward to the base, so all other behaviour comes from SK_Item. The money effect lives only in
 * Collect, which runs the base collect first.
 */
using System;

// ==============================================
// ==============================================
// CASH 1
// ==============================================
// ==============================================
[Serializable]
public class CashBonus1 : SK_Item 
{   
    //--------------------------------
    //Constructor

    public CashBonus1()
    {

    }
    
    //----------------------------------
    //Init
    public override void Init(MetaObject metaObject, Game context)
    {
		// Only forwards to the base; this class does not read metaObject itself, so the tier is
		// fixed by the class.
		base.Init(metaObject, context);
    }
    
    public override void Update(Game context)
    {
    	base.Update(context);    	
	}
    
    /// <summary>
    /// Runs the base collect before crediting money, then casts the shared context to SK_Game to
    /// reach AddMoney; the cast to int truncates the bonus constant.
    /// </summary>
    protected override void Collect(Hero hero)
    {
        base.Collect(hero);
        (context as SK_Game).AddMoney((int)MiscConstants.CASH1_BONUS);
        // All three cash tiers use this same coin sound id; only the amount and the animation
        // differ.
        Jukebox.getinstance().PlaySound(SK_SfxFactory.ID_SFX_GRAB_COIN);
    }
    
    
    //----------------------------------
    //Props
    
    protected override int animId { get {   return SK_AnimationFactory.ID_FX_CASH;   } }

}

// ==============================================
// ==============================================
// CASH 2
// ==============================================
// ==============================================
[Serializable]
public class CashBonus2 : SK_Item 
{   
    //--------------------------------
    //Constructor

    public CashBonus2()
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
    
    /// <summary>
    /// Same flow as CashBonus1, with CASH2_BONUS as the amount.
    /// </summary>
    protected override void Collect(Hero hero)
    {
        base.Collect(hero);
        (context as SK_Game).AddMoney((int)MiscConstants.CASH2_BONUS);
        Jukebox.getinstance().PlaySound(SK_SfxFactory.ID_SFX_GRAB_COIN);
    }
    
    
    //----------------------------------
    //Props
    
    protected override int animId { get {   return SK_AnimationFactory.ID_FX_CASH2;   } }

}


// ==============================================
// ==============================================
// CASH 3
// ==============================================
// ==============================================
[Serializable]
public class CashBonus3 : SK_Item 
{   
    //--------------------------------
    //Constructor

    public CashBonus3()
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
    
    /// <summary>
    /// Same flow as CashBonus1, with CASH3_BONUS as the amount.
    /// </summary>
    protected override void Collect(Hero hero)
    {
        base.Collect(hero);
        (context as SK_Game).AddMoney((int)MiscConstants.CASH3_BONUS);
        Jukebox.getinstance().PlaySound(SK_SfxFactory.ID_SFX_GRAB_COIN);
    }
    
    
    //----------------------------------
    //Props
    
    protected override int animId { get {   return SK_AnimationFactory.ID_FX_CASH3;   } }

}
