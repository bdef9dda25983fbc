/// <summary>
/// Metadata with no extra fields; CreateMetaAnimation stores the animation id in instanceType.
/// </summary>
[System.Serializable]
public class MetaAnimation : MetaObject
{
    public MetaAnimation()
    { }
}
