/*
 * A Sound2D whose play, stop, volume and per-frame update all do nothing; Play returns false.
 */
using System;

[Serializable]
public class EmptySound2D : Sound2D
{
	public EmptySound2D(Sound s) : base(s)
	{
	}

	public override bool Play(bool bLoop)
	{
		return false;
	}

	public override void Stop()
	{
	}

	public override void SetVolume(float n)
	{
	}

	public override void Update(MainGame main)
	{
	}
}
