/* An object saved as an encoded string */
public interface ISaveObject
{
	/// <summary>
	/// Returns the string form this object is saved as.
	/// </summary>
	string Encode();
}
