// Stand-in for SpriteManager 2 / EZ GUI's PackedSprite and SpriteText: they hold the text, size and colour they are given; nothing is drawn.
using UnityEngine;

public class PackedSprite : MonoBehaviour
{
}

public class SpriteText : MonoBehaviour
{
	public enum Anchor_Pos { Upper_Left, Upper_Center, Upper_Right }
	public enum Alignment_Type { Left, Center, Right }

	public string Text { get; set; }
	public float maxWidth;
	public Anchor_Pos anchor;
	public Alignment_Type alignment;
	public float characterSize;
	public Color color = Color.white;

	public Vector3 TopLeft { get { return Vector3.zero; } }
	public Vector3 BottomRight { get { return Vector3.zero; } }

	public void SetCharacterSize(float size) { characterSize = size; }
	public void SetColor(Color c) { color = c; }
}
