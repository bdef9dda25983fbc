/// <summary>
/// Actor metadata with no extra fields; CreateMetaItem stores the item id in instanceType.
/// </summary>
[System.Serializable]
public class MetaItem : MetaActor
{
    public MetaItem()
    { }
}
