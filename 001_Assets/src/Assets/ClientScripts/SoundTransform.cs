using System;

/* Same as flash.media.SoundTransform: volume 0..1, pan -1..1 */
[Serializable]
public class SoundTransform
{
	public float volume;

	public float pan;

	public SoundTransform(float vol)
	{
		this.volume = vol;
	}
}
