// Stand-in for LitePackedSprite, the project's light companion of a shared SpriteManager 2 PackedSprite: it holds the frame and colour it is given; nothing is drawn.
using UnityEngine;

public class LitePackedSprite : MonoBehaviour
{
	public PackedSprite packedSprite;
	public Color color = Color.white;
	public int frame;

	public void GotoFrame(int frame) { this.frame = frame; }
	public void SetColor(Color c) { color = c; }
}
