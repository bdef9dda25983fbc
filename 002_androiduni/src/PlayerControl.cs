/*
 * Turns player input into the hero's horizontal move on each control tick. In the Unity editor the
 * hero chases the mouse x on its layer, capped at Hero.X_SPEED. On devices the accelerometer's y
 * tilt sets the speed directly.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerControl : Behavior
{
	
	public override void Control(Game context, IControllable obj)
	{
		base.Control(context, obj);
		Hero hero = obj as Hero;
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
		{
			SK_Actor actor = hero;
			actor.handleMove.x = (hero.layer.mousePosOnLayer.x - hero.px) * 0.5f * context.speedManager.GetSpeed();
			int moveLength = (int)actor.handleMove.length;
			int maxSpeed = Hero.X_SPEED;
			if (moveLength > maxSpeed)
			{
				actor.handleMove.normalize(maxSpeed);
				return;
			}
			// Below the cap the pull is halved again, so the hero eases in near the pointer: 20 px
			// away at speed 1 gives 20 * 0.5 * 0.5 = 5.
			actor.handleMove.x = actor.handleMove.x * 0.5f;
			return;
		}
		Vector3 acceleration = Input.acceleration;
		// A y tilt of -0.5 gives (0 + 1) * X_SPEED = X_SPEED; stronger tilt is not clamped here.
		hero.handleMove.x = (0f - acceleration.y * 2f) * (float)Hero.X_SPEED;
	}
}
