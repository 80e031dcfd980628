using System.Collections.Generic;

/// <summary>
/// Virtual input axes set by on-screen controls and read by the cameras and the car.
/// </summary>
public static class CrossInput
{
	static Dictionary<string, float> axes = new Dictionary<string, float>();

	public static void SetAxis(string name, float value)
	{
		axes[name] = value;
	}

	// An axis never set reads 0.
	public static float GetAxis(string name)
	{
		float value;
		axes.TryGetValue(name, out value);
		return value;
	}
}
