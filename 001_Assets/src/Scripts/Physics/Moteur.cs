/*
 * Static collision-response routines that move an Actor against arrays of lines and circles. Each
 * routine scales the actor's velocity by the game speed, asks EquationVecto.CheckCollision for the
 * first hit on that step, and repositions the actor. JustRebound and StickToGround check again
 * after every hit, up to MAX_COL times, before settling the final position. JustRebound and
 * FirstContact divide the velocity by the speed afterwards, while StickToGround restores the old
 * velocity on success. Init sets up EquationVecto once, and later calls return at the flag.
 */
using System;

//////////////////////////////////////////////////////
//
//	Moteur
//
//	moteur du monde physique :
//	Prenant en considération :
//		- Les objets mobiles
//		- Les objets fixes
//		- Le concept d'espace/temps
//		- Le rebond
//
//////////////////////////////////////////////////////

[Serializable]

public class Moteur
{	
	[NonSerialized]
	private static float MAX_COL = 5;
	
	[NonSerialized]
	private static float _nGravite = 2;
	
	[NonSerialized]
	private static bool _isInit;

	[NonSerialized]
	public static int MSG_OK;
	[NonSerialized]
	public static int MSG_TOO_MUCH_COLLISION = 1;

	public Moteur()
	{
	}

	public static void Init()
	{
		if( _isInit == true )	return;
			
		_isInit = true;
	
		EquationVecto.Init();
	}

	public static float GetGravite()
	{	
		return _nGravite; 
	}	

	/// <summary>
	/// Just rebound ; No Gameplay consequence
	/// </summary>
	public static void JustRebound(Game context, Actor ball, Line[] myTabLines, Circle[] myTabPoint)
	{
		JustRebound( context, ball, myTabLines, myTabPoint, true );
	}
	
	public static void JustRebound(Game context, Actor ball, Line[] myTabLines, Circle[] myTabPoint, bool bManageSpeed)
	{
		int count = 0;
		if(bManageSpeed)
		{
			ball.vx = ball.vx*context.speedManager.GetSpeed();
			ball.vy = ball.vy*context.speedManager.GetSpeed();
		}
		
		Collision2D col = EquationVecto.CheckCollision(ball, myTabLines, myTabPoint, 1);
		ball.lastCol = col;
		if(col != null)
		{
			// The total speed is the distance covered before the hit plus the distance after it,
			// and speedRatio is the share after the hit. The ratio is forced to 1 unless it is at
			// most 0.999, which also covers NaN when both distances are zero.
			ball.vitesse = col.distV1 + col.distV2;

			float speedRatio = col.distV2/ball.vitesse ;
			if( !(speedRatio <= 0.999f) ) speedRatio = 1;
			while( col != null && count < MAX_COL )
			{
				count++;
				
				ball.vx = col.vecFinal.x;
				ball.vy = col.vecFinal.y;
				ball.px = col.pFirstCollision.x;
				ball.py = col.pFirstCollision.y;
				
				ball.lastCol = col;
				
				col = EquationVecto.CheckCollision(ball, myTabLines, myTabPoint, 1);
			}
			
			if(count > 0)
			{
				// After the bounces, the last outgoing direction is normalised and then scaled by
				// the speed plus a gravity term and by the bounce factor. With vitesse 10, grav 2,
				// speedRatio 0.5 and nBounce 0.8, the magnitude is (10 + 1 - 1) * 0.8 = 8.
				Point p = ball.lastCol.vecFinal;
				p = EquationVecto.NormalizeVec(p);
				ball.vx = (ball.vitesse + (1-speedRatio)*ball.grav - ball.grav*speedRatio)*p.x*ball.nBounce;
				ball.vy = (ball.vitesse + (1-speedRatio)*ball.grav - ball.grav*speedRatio)*p.y*ball.nBounce;
				ball.px = ball.lastCol.pFinal.x;
				ball.py = ball.lastCol.pFinal.y;
			}
			else
			{
				ball.px += ball.vx;
				ball.py += ball.vy;
			}
		}
		else
		{
			ball.px += ball.vx;
			ball.py += ball.vy;		
		}
		
		if(bManageSpeed)
		{
			ball.vx = ball.vx/context.speedManager.GetSpeed();
			ball.vy = ball.vy/context.speedManager.GetSpeed();
		}
	}

	/// <summary>
	/// First contact ; No Gameplay consequence
	/// </summary>
	public static void FirstContact(Game context, Actor ball, Line[] myTabLines, Circle[] myTabPoint)
	{
		ball.vx = ball.vx*context.speedManager.GetSpeed();
		ball.vy = ball.vy*context.speedManager.GetSpeed();
		
		Collision2D col = EquationVecto.CheckCollision(ball, myTabLines, myTabPoint, 1);
		ball.lastCol = col;
		if(col == null)
		{
			ball.px += ball.vx;
			ball.py += ball.vy;
		}
		else
		{
			ball.px = col.pFirstCollision.x;
			ball.py = col.pFirstCollision.y;
		}

		ball.vx = ball.vx/context.speedManager.GetSpeed();
		ball.vy = ball.vy/context.speedManager.GetSpeed();
	}
	
	/// <summary>
	/// Stick on ground ; return equal 0 if OK, else return 1
	/// </summary>
	public static int StickToGround(Game context, Actor ball, Line[] myTabLines, Circle[] myTabPoint)
	{
		int iReturn = 0;
		int count = 0;
		
		float oldVx = ball.vx;
		float oldVy = ball.vy;
		ball.vx = ball.vx*context.speedManager.GetSpeed();
		ball.vy = ball.vy*context.speedManager.GetSpeed();
		
		Collision2D col = EquationVecto.CheckCollision(ball, myTabLines, myTabPoint, 0);
		ball.lastCol = col;
		// isOnFloor is cleared first and then set if any line hit in the loop counts as a floor,
		// so it describes only this step.
		ball.isOnFloor = false;
		while( col != null && count < MAX_COL)
		{				
			count++;
			ball.vx = col.vecFinal.x;
			ball.vy = col.vecFinal.y;
			ball.px = col.pFirstCollision.x;
			ball.py = col.pFirstCollision.y;
			
			ball.lastCol = col;
			
			if(col.line != null)
			{
				ball.isOnFloor = ball.isOnFloor || col.line.IsAFloor();
			}
			
			col = EquationVecto.CheckCollision(ball, myTabLines, myTabPoint, 0);
		}
		
		// On reaching MAX_COL hits, the method returns MSG_TOO_MUCH_COLLISION. It leaves the actor
		// at the last hit point with the speed-scaled velocity, and oldVx and oldVy are not put
		// back.
		if(count >= MAX_COL)
                iReturn = MSG_TOO_MUCH_COLLISION; 
		else
		{
			if(count > 0)
			{
				ball.isOnLine = true;
				ball.px = ball.lastCol.pFinal.x;
				ball.py = ball.lastCol.pFinal.y;
			}
			else
			{
				ball.isOnLine = false;
				ball.px += ball.vx;
				ball.py += ball.vy;
			}
			ball.vx = oldVx;
			ball.vy = oldVy;
			
			iReturn = MSG_OK;
		}

		return iReturn;
	}
	
	/// <summary>
	/// A write-only setter that converts any value Convert.ToSingle accepts, so the string "3" sets
	/// gravity to 3.
	/// </summary>
	public static object nGravite	{	set{	_nGravite = Convert.ToSingle(value);	}	}
}
