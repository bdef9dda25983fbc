/// <summary>
/// Checks a display root against a list of site names. IsInSites returns true at the first entry
/// that IsInSite matches, and IsBanned checks one fixed name.
/// </summary>
[System.Serializable]
public class SiteLocking
{
	public SiteLocking()
	{
	}

	public static bool IsInSites(DisplayObject root, UnityScript.Lang.Array a)
	{
		int i = 0;
		while (i < a.length)
		{
			// Null entries are skipped and the others are coerced to string; an empty list gives
			// false.
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(a[i], null))
			{
				DisplayObject root2 = root;
				object expressionValue = a[i];
				if (!(expressionValue is string))
				{
					expressionValue = Boo.Lang.Runtime.RuntimeServices.Coerce(expressionValue, typeof(string));
				}
				if (SiteLocking.IsInSite(root2, (string)expressionValue))
				{
					return true;
				}
			}
			i++;
		}
		return false;
	}

	public static bool IsInSite(DisplayObject root, string site)
	{
		return false;
	}

	public static bool IsBanned(DisplayObject root)
	{
		return SiteLocking.IsInSite(root, "arcadeprehacks.com");
	}
}
