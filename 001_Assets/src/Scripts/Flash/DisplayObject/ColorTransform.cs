using UnityEngine;

/* Colour state of a display object.
 * color: tint colour, its a is the tint strength (0 = no tint).
 * alphaColor: its a is the object's alpha.
 * concatColor: the multiply colour sent to the sprite, parent's concatColor times this object's own colour. */
[System.Serializable]
public class ColorTransform
{
	public Color color = new Color(0, 0, 0, 0);
	public Color alphaColor = Color.white;
	public Color concatColor = Color.white;
	public virtual void Concat(ColorTransform parent)
	{
		Color p = parent.concatColor;
		float s = color.a;
		concatColor.r = p.r * (1 - s + s * color.r);
		concatColor.g = p.g * (1 - s + s * color.g);
		concatColor.b = p.b * (1 - s + s * color.b);
		concatColor.a = p.a * alphaColor.a;
	}
	/* back to no tint, opaque */
	public virtual void Dispose()
	{
		color = new Color(0, 0, 0, 0);
		alphaColor = Color.white;
		concatColor = Color.white;
	}
}
