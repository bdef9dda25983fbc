/*
 * Base model holding an id and a title text id; titleStr looks the text up through TextFactory on
 * every read.
 */
using System;

[Serializable]
public class ModelObject
{
	private int _id;

	private int _titleId;

	public ModelObject(int id, int titleId)
	{
		_id = id;
		_titleId = titleId;
	}

	public virtual int id
	{
		get { return _id; }
	}

	public virtual bool isNull
	{
		// -1 marks a placeholder.
		get { return _id == -1; }
	}

	public virtual int titleId
	{
		get { return _titleId; }
	}

	public virtual string titleStr
	{
		get { return TextFactory.getinstance().GetMsg(_titleId); }
	}
}
