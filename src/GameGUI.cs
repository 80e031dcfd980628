using System.Collections.Generic;

/// <summary>
/// Named handlers that buttons and scripts call by name; one handler per name, the latest kept.
/// </summary>
public static class GameGUI
{
	public class GUIVal
	{
		public delegate void valwithparam(object[] objs);
	}

	static Dictionary<string, GUIVal.valwithparam> handlers = new Dictionary<string, GUIVal.valwithparam>();

	public static void RegisterP(string name, GUIVal.valwithparam handler)
	{
		handlers[name] = handler;
	}

	// A name nobody registered does nothing.
	public static void Call(string name, object[] args)
	{
		GUIVal.valwithparam handler;
		if (handlers.TryGetValue(name, out handler))
			handler(args);
	}
}
