using System;

/* Exported symbol with its timeline. Frames are numbered from 1, as in flash. */
[Serializable]
public class MetaMovieClip : MetaDisplayObject
{
	public MetaMovieClipFrame[] metaMovieClipFrames;
	/* timeline frame (0-based) -> index in metaMovieClipFrames */
	public int[] frameToMetaId;
	public bool[] stopOnEnter;
	public string[] frameLabels;
	/* frame number of each label */
	public int[] frameLabelsId;
	public int maxDisplayObjects;

	public MetaMovieClip() { }

	public virtual int numFrames
	{
		get { return frameToMetaId != null ? frameToMetaId.Length : 0; }
	}
	public virtual MetaMovieClipFrame GetMetaFrame(int frame)
	{
		return metaMovieClipFrames[frameToMetaId[frame - 1]];
	}
	/* frame number of the label, -1 if there is none */
	public virtual int GetFrame(string label)
	{
		if (frameLabels == null) return -1;
		int i = Array.IndexOf(frameLabels, label);
		return i < 0 ? -1 : frameLabelsId[i];
	}
	public virtual bool HasFrameLabel(string label)
	{
		return frameLabels != null && Array.IndexOf(frameLabels, label) >= 0;
	}
}
