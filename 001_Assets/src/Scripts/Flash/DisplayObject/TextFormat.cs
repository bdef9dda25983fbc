/// <summary>
/// Plain holder of font, size, style and color for text.
/// </summary>
[System.Serializable]
public class TextFormat {
	public float size;
	public string font;
	public bool bold;
	public bool italic;
	public int color;
}
