/*
 * Upgrade model that adds an icon frame to the base id and title text id.
 */
using System;

[Serializable]
public class ModelUpgrade : ModelObject
{
	private int _iconFrame;

	public ModelUpgrade(int id, int titleId, int iconFrame)
		: base(id, titleId)
	{
		_iconFrame = iconFrame;
	}

	public virtual int iconFrame
	{
		get { return _iconFrame; }
	}
}
