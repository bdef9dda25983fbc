/*
 * Screen that starts idle, advances its animation in ShowIdle, and removes itself from the
 * ScreenManager when the end callback fires. Skip jumps straight to the last frame.
 */
using System;
using Boo.Lang;

[Serializable]
public class WaitForTheEndScreen : FlashScreen
{
	public WaitForTheEndScreen()
	{
	}

	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		this.state = FlashScreen.STATE_IDLE;
		this.animation.AddEndCallback(new Callback(new CallableAction(this.Close), this, null));
	}

	public override void ShowIdle(MainGame context)
	{
		base.ShowIdle(context);
		this.animation.Update(context.game);
	}

	public virtual void Skip()
	{
		this.animation.SetCurrentFrame(this.animation.totalFrames);
		this.animation.gotoAndStop(this.animation.totalFrames);
	}

	protected virtual void Close()
	{
		ScreenManager.getinstance().RemoveScreen(this);
	}
}
