// Stand-in for the game's hidden strings: each method returns its own name, "TextNN", and nothing else.
namespace Localization
{
	/// <summary>
	/// Each method takes no arguments and keeps no state, so repeated calls return equal strings.
	/// </summary>
	public static class TextTable
	{
		public static string GetText05() { return "Text05"; }
		public static string GetText30() { return "Text30"; }
		public static string GetText31() { return "Text31"; }
		public static string GetText32() { return "Text32"; }
		public static string GetText56() { return "Text56"; }
		/// <summary>
		/// The host tags the car with this result, and GameManager.GetPlayer looks the player up by
		/// FindWithTag with it, so the two calls must keep giving equal strings.
		/// </summary>
		public static string GetText61() { return "Text61"; }
		public static string GetText62() { return "Text62"; }
		public static string GetText65() { return "Text65"; }
		public static string GetText73() { return "Text73"; }
		public static string GetText74() { return "Text74"; }
		public static string GetText75() { return "Text75"; }
		public static string GetText76() { return "Text76"; }
		public static string GetText96() { return "Text96"; }
		public static string GetText97() { return "Text97"; }
		public static string GetText98() { return "Text98"; }
		public static string GetText102() { return "Text102"; }
		public static string GetText103() { return "Text103"; }
	}
}
