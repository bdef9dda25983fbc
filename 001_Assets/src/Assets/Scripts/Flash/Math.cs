/* Same as the AS3 top-level Math (lower-case), plus the System.Math members some files call, since this class hides System.Math */
public static class Math
{
	public const double PI = System.Math.PI;

	/// <summary>
	/// One generator is shared by every random() call, and Init swaps it for a new one.
	/// </summary>
	private static System.Random _random = new System.Random();

	public static void Init()
	{
		_random = new System.Random();
	}

	/// <summary>
	/// The value is in [0, 1), as NextDouble gives.
	/// </summary>
	public static float random() { return (float)_random.NextDouble(); }
	public static float abs(float v) { return System.Math.Abs(v); }
	public static float ceil(float v) { return (float)System.Math.Ceiling(v); }
	public static float floor(float v) { return (float)System.Math.Floor(v); }
	/// <summary>
	/// Halves round up, as in AS3: 2.5 gives 3 and -2.5 gives -2, where System.Math.Round would
	/// give 2 and -2.
	/// </summary>
	public static float round(float v) { return (float)System.Math.Floor(v + 0.5); }
	public static float sqrt(float v) { return (float)System.Math.Sqrt(v); }
	public static float pow(float b, float e) { return (float)System.Math.Pow(b, e); }
	public static float max(float a, float b) { return a > b ? a : b; }
	public static float min(float a, float b) { return a < b ? a : b; }

	public static double Cos(double a) { return System.Math.Cos(a); }
	public static double Sin(double a) { return System.Math.Sin(a); }
	public static double Floor(double a) { return System.Math.Floor(a); }
	public static double Pow(double a, double b) { return System.Math.Pow(a, b); }
	public static double Sqrt(double a) { return System.Math.Sqrt(a); }
	public static float Max(float a, float b) { return System.Math.Max(a, b); }
	public static float Min(float a, float b) { return System.Math.Min(a, b); }
}
