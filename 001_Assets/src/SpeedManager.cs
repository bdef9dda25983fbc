/*
 * Holds the game speed as a base value times a modifier, read through GetSpeed. Update drives two
 * timed effects. A freeze holds a set speed and zoom for a number of frames, then restores the
 * earlier speed, sets the end zoom and runs a one-time callback. A fade moves the base speed
 * toward a target with a step that grows 10% per update. A freeze blocks new freezes while it runs
 * and cancels any fade when it ends.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class SpeedManager : IUpdatable
{
	private bool _enabled;
	
	public static float NB_FRAMES = 1;
	
	private float _speedTo;
	
	private float _vitesse;
	
	private float _modVitesse;
	
	private float _mod;
	
	private float _oldSpeed;
	
	private float _pauseFrame;
	
	private bool _pausing;
	
	private bool _fadeOut;
	
	private int _endZoom;
	
    private Callback _callback;

	public SpeedManager()
	{
		_enabled = true;
		_speedTo = 1;
		_vitesse = 1;
		_modVitesse = 1;
		_mod = 1;
		_pauseFrame = 1;
	}

	 public virtual void FadeOutTime(Game context, float from, float to, float frames)
	{
		SetSpeed(from);
		_speedTo = to;
		// Example: from 1 to 0.2 over 8 frames gives a step of -0.1. Speed then runs 0.9, 0.79,
		// 0.669, 0.5359, 0.38949, 0.228439; at that point the gap of about 0.028 is within the
		// grown step, so speed snaps to 0.2.
		_mod = (to - from) / frames;
		_fadeOut = true;
	}
	
	public virtual void FreezeSpeedForXFrames(Game context, float speed, float frames, int initZoom, int endZoom, Callback callback)
	{
		if (_pausing)
		{
			return;
		}
		_pausing = true;
		_pauseFrame = frames;
		_oldSpeed = _vitesse;
		SetSpeed(speed);
		_vitesse = speed;
		context.camera.SetZoom(initZoom);
		_endZoom = endZoom;
		_callback = callback;
	}

	 private void DoCallback()
	 {
	 	if(!RuntimeServices.EqualityOperator(_callback, null))
	 		_callback.DoCallback();
	 	// Cleared after the call so the callback runs only once.
	 	_callback = null;
	 }
	
	public virtual void Update(Game context)
	{
		if (_pausing)
		{
			// The countdown subtracts the speed from before the freeze, so frames is measured at
			// that speed. Example: 10 frames with an old speed of 1 last 10 updates.
			_pauseFrame -= _oldSpeed;
			if (_pauseFrame <= 0)
			{
				SetSpeed(_oldSpeed);
				_pausing = false;
				context.camera.SetZoom(_endZoom);
				
				DoCallback();
				
				_fadeOut = false;
			}
		}
		else if (_fadeOut)
		{
			_vitesse += _mod;
			_mod *= 1.1f;
			SetSpeed(_vitesse);
			if (Math.abs(_vitesse - _speedTo) <= Math.abs(_mod))
			{
				SetSpeed(_speedTo);
				_fadeOut = false;
			}
		}
	}

	public virtual float GetFrameSpeed()
	{
		return GetSpeed() * NB_FRAMES;
	}

	public virtual void SetSpeed(float n)
	{
		_vitesse = n;
	}

	public virtual void SetModSpeed(float n)
	{
		_modVitesse = n;
	}

	public virtual float GetModSpeed()
	{
		return _modVitesse;
	}

	public virtual float GetSpeed()
	{
		return _vitesse * _modVitesse;
	}

	public virtual void SetEnable(bool b)
	{
		_enabled = b;
	}

	public virtual bool IsEnabled()
	{
		return _enabled;
	}

	public virtual void OnAdd(Game context)
	{
	}

	public virtual void OnRemove(Game context)
	{
	}
}
