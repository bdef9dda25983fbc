/*
 * A text display object whose content comes from a localized message id or from literal text in
 * its MetaDisplayObject; it tracks the font to use for the current language and marks itself dirty
 * whenever content or language changes. Its size is read from the meta object, and setting text
 * also copies the value to a sibling named with a _drop suffix when one exists.
 */
using UnityEngine;

[System.Serializable]
public class TextField : DisplayObject{
    public uint textColor;
    public bool multiline;
    public string fontName;
    public string fontNameUsed;
    private string _text;
    public int textId;
    public Color color= new Color();
    public float size;
	public float maxScrollV;
	public float maxScrollH;
	public bool selectable;
	public string autoSize;
	public bool background;
	public uint backgroundColor;
	public string type;
	public bool isDynamic;
	public string align;
	public int xOffset;
	public int yOffset;
	public bool textDirty;
	/* Prefab name, if used. */
    public string prefabName;
    public int prefabId;
	public bool centerInY;

	private TextFormat _textFormat;
	public bool textColorUsed;

	private bool hasDropShadow; //this text has a dupe for drop shadow
	private bool hasCheckedForDropShadow;
	private TextField myDropShadow;

	public TextField()
	{
		textDirty = true;
		prefabName = "";
		prefabId = -1;
		textId = -1;
		_textFormat = new TextFormat();
	}

    public override void LoadFromMeta(MetaDisplayObject m)
    {
        base.LoadFromMeta(m);
		hasDropShadow = false;
		hasCheckedForDropShadow = false;
		myDropShadow = null;
		// Font names are lowercased; when the language uses a system font, that font replaces the
		// one from the meta data.
		fontName = m.fontName.ToLower();
		if (TextFactory.getinstance().language.useSystemFont)
			fontNameUsed = TextFactory.getinstance().language.fontUsed;
		else
			fontNameUsed = fontName;

		textId = m.textId;
        if (textId != -1)
            _text =  TextFactory.getinstance().GetMsg(textId);
		else
			_text = m.text;
        color[0] = m.r;
        color[1] = m.g;
        color[2] = m.b;
        color[3] = 1;
        size = m.textSize;
		textColorUsed = false;
		textDirty = true;
		isDynamic = false;
		align = m.textAlign;
		prefabName = "";
		prefabId = -1;
		hitArea.width = m.width;
		hitArea.height = m.height;
		textDirty = true;
        // Sets the horizontal anchor from the alignment: with width 101, "c" gives (int)50.5 = 50
        // and "r" gives 101; any other value leaves xOffset as it was.
        switch(align)
        {
		case "l":
			xOffset = 0;
			break;
		case "c":
			xOffset = (int)(this.width*0.5f);
			break;
		case "r":
			xOffset = (int)this.width;
			break;
		}
    }
	public virtual void LanguageChanged()
	{
		if (TextFactory.getinstance().language.useSystemFont)
			fontNameUsed = TextFactory.getinstance().language.fontUsed;
		else
			fontNameUsed = fontName;
		prefabName = "";
		prefabId = -1;
		
		textDirty = true;
		
		if (metaGo != null) metaGo.displayObject = null;
		metaGo = null;
	}

	public override float width
	{
		get 
		{ 
			return (metaDisplayObject != null)?(float)(metaDisplayObject.width):0; }
		set
		{
			if (metaDisplayObject == null) return;
			// Writes into the meta object; hitArea and xOffset are not recomputed.
			metaDisplayObject.width = (int)value;
		}
	}
	public override float height
	{
		get 
		{
			return (metaDisplayObject != null)?(float)(metaDisplayObject.height):0f; }
	}

    public virtual string text
    {
        get {
            return _text;
        }
        set {
			textDirty = textDirty || (_text != value);
            _text = value;

			// The shadow sibling is looked up once, on the first assignment; if the field has no
			// parent then, no shadow is linked afterwards. The sibling must be a TextField or the
			// cast throws.
			if (!hasCheckedForDropShadow)
			{
				hasCheckedForDropShadow = true;
				if (parent != null)
				{
					myDropShadow = (TextField)(parent.getChildByName(name + "_drop"));
					if (myDropShadow != null)
					{
						myDropShadow.text = value;
						hasDropShadow = true;
					}
				}
			}
			else if (hasDropShadow)
				myDropShadow.text = value;
        }
    }
	public virtual string GetText()
	{
		// A message id takes precedence: the localized message overwrites any text assigned
		// through the setter.
		if (textId != -1)
			_text =  TextFactory.getinstance().GetMsg(textId);
		return _text;
	}

	public override bool isTextfield
	{
		get { return true; }
	}
	public virtual float textHeight
	{
		get
		{ 
			return (metaDisplayObject != null)?(float)(metaDisplayObject.height):0f; }
	}
	public virtual TextFormat getTextFormat()
	{
		return _textFormat;
	}
	public virtual void setTextFormat(TextFormat tf)
	{
	}
}
