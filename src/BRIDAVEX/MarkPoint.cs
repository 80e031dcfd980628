/*
 * Holds one mark point's data: a position with a normal and a four-component tangent, two further
 * positions, an intensity and an integer index, all as public mutable fields. Alongside these sits
 * a large block of internal static Vector3, Vector4, float and int fields. Being static, each of
 * those exists once for the whole program rather than once per MarkPoint, and being internal, any
 * code in the same assembly can read or overwrite it. The class defines no methods, so what every
 * field holds is set entirely by the code that assigns it.
 */
using UnityEngine;

namespace BRIDAVEX
{
	/// <summary>
	/// MarkPoint is a class, so variables and collections hold references to it; assigning one
	/// MarkPoint to a second variable shares the same object, and a change to pos made through
	/// either is seen through both.
	/// </summary>
	public class MarkPoint
	{
		/// <summary>
		/// No range is enforced here: it starts at 0 and takes any float the assigning code
		/// supplies, including negatives or NaN.
		/// </summary>
		public float intensity;
		/// <summary>
		/// Starts at 0 as the int default, which also looks like a valid index, so this field alone
		/// cannot tell an unset value from a real index 0.
		/// </summary>
		public int lastIndex;
		/// <summary>
		/// Every field from here down to IntScratch182 is static, so a value written while handling
		/// one MarkPoint is what the next reader sees while handling any other. Nothing resets
		/// these values between uses, so code must write a field before reading it. The numbers in
		/// the names run 001 to 182 across all four types in declaration order, so a float's or
		/// int's number is not its position among fields of its own type.
		/// </summary>
		internal static Vector3 Vector3Scratch001;
		internal static Vector3 Vector3Scratch002;
		internal static Vector3 Vector3Scratch003;
		internal static Vector3 Vector3Scratch004;
		/// <summary>
		/// A Vector4 carries w alongside x, y and z. Unity converts a Vector4 implicitly to a
		/// Vector3 by dropping w, and a Vector3 to a Vector4 with w set to 0, so mixing these with
		/// the Vector3 fields silently loses or zeroes w.
		/// </summary>
		internal static Vector4 Vector4Scratch005;
		internal static Vector4 Vector4Scratch006;
		internal static Vector3 Vector3Scratch007;
		internal static Vector3 Vector3Scratch008;
		internal static Vector3 Vector3Scratch009;
		internal static Vector3 Vector3Scratch010;
		/// <summary>
		/// Like every static here, the floats start at their default, 0f, and the vector fields
		/// start as all-zero vectors.
		/// </summary>
		internal static float FloatScratch011;
		internal static float FloatScratch012;
		/// <summary>
		/// The int statics start at 0 until written.
		/// </summary>
		internal static int IntScratch013;
		internal static int IntScratch014;
		internal static Vector3 Vector3Scratch015;
		internal static Vector3 Vector3Scratch016;
		internal static Vector3 Vector3Scratch017;
		internal static Vector3 Vector3Scratch018;
		internal static Vector4 Vector4Scratch019;
		internal static Vector4 Vector4Scratch020;
		internal static Vector3 Vector3Scratch021;
		internal static Vector3 Vector3Scratch022;
		internal static Vector3 Vector3Scratch023;
		internal static Vector3 Vector3Scratch024;
		internal static float FloatScratch025;
		internal static float FloatScratch026;
		internal static int IntScratch027;
		internal static int IntScratch028;
		internal static Vector3 Vector3Scratch029;
		internal static Vector3 Vector3Scratch030;
		internal static Vector3 Vector3Scratch031;
		internal static Vector3 Vector3Scratch032;
		internal static Vector3 Vector3Scratch033;
		internal static Vector3 Vector3Scratch034;
		internal static Vector3 Vector3Scratch035;
		internal static Vector3 Vector3Scratch036;
		internal static Vector4 Vector4Scratch037;
		internal static Vector4 Vector4Scratch038;
		internal static Vector4 Vector4Scratch039;
		internal static Vector4 Vector4Scratch040;
		internal static Vector3 Vector3Scratch041;
		internal static Vector3 Vector3Scratch042;
		internal static Vector3 Vector3Scratch043;
		internal static Vector3 Vector3Scratch044;
		internal static Vector3 Vector3Scratch045;
		internal static Vector3 Vector3Scratch046;
		internal static Vector3 Vector3Scratch047;
		internal static Vector3 Vector3Scratch048;
		internal static float FloatScratch049;
		internal static float FloatScratch050;
		internal static float FloatScratch051;
		internal static float FloatScratch052;
		internal static int IntScratch053;
		internal static int IntScratch054;
		internal static int IntScratch055;
		internal static int IntScratch056;
		internal static Vector3 Vector3Scratch057;
		internal static Vector3 Vector3Scratch058;
		internal static Vector3 Vector3Scratch059;
		internal static Vector3 Vector3Scratch060;
		internal static Vector4 Vector4Scratch061;
		internal static Vector4 Vector4Scratch062;
		internal static Vector3 Vector3Scratch063;
		internal static Vector3 Vector3Scratch064;
		internal static Vector3 Vector3Scratch065;
		internal static Vector3 Vector3Scratch066;
		internal static float FloatScratch067;
		internal static float FloatScratch068;
		internal static int IntScratch069;
		internal static int IntScratch070;
		internal static Vector3 Vector3Scratch071;
		internal static Vector3 Vector3Scratch072;
		internal static Vector3 Vector3Scratch073;
		internal static Vector3 Vector3Scratch074;
		internal static Vector3 Vector3Scratch075;
		internal static Vector3 Vector3Scratch076;
		internal static Vector3 Vector3Scratch077;
		internal static Vector3 Vector3Scratch078;
		internal static Vector4 Vector4Scratch079;
		internal static Vector4 Vector4Scratch080;
		internal static Vector4 Vector4Scratch081;
		internal static Vector4 Vector4Scratch082;
		internal static Vector3 Vector3Scratch083;
		internal static Vector3 Vector3Scratch084;
		internal static Vector3 Vector3Scratch085;
		internal static Vector3 Vector3Scratch086;
		internal static Vector3 Vector3Scratch087;
		internal static Vector3 Vector3Scratch088;
		internal static Vector3 Vector3Scratch089;
		internal static Vector3 Vector3Scratch090;
		internal static float FloatScratch091;
		internal static float FloatScratch092;
		internal static float FloatScratch093;
		internal static float FloatScratch094;
		internal static int IntScratch095;
		internal static int IntScratch096;
		internal static int IntScratch097;
		internal static int IntScratch098;
		internal static Vector3 Vector3Scratch099;
		internal static Vector3 Vector3Scratch100;
		internal static Vector3 Vector3Scratch101;
		internal static Vector3 Vector3Scratch102;
		internal static Vector3 Vector3Scratch103;
		internal static Vector3 Vector3Scratch104;
		internal static Vector3 Vector3Scratch105;
		internal static Vector3 Vector3Scratch106;
		internal static Vector4 Vector4Scratch107;
		internal static Vector4 Vector4Scratch108;
		internal static Vector4 Vector4Scratch109;
		internal static Vector4 Vector4Scratch110;
		internal static Vector3 Vector3Scratch111;
		internal static Vector3 Vector3Scratch112;
		internal static Vector3 Vector3Scratch113;
		internal static Vector3 Vector3Scratch114;
		internal static Vector3 Vector3Scratch115;
		internal static Vector3 Vector3Scratch116;
		internal static Vector3 Vector3Scratch117;
		internal static Vector3 Vector3Scratch118;
		internal static float FloatScratch119;
		internal static float FloatScratch120;
		internal static float FloatScratch121;
		internal static float FloatScratch122;
		internal static int IntScratch123;
		internal static int IntScratch124;
		internal static int IntScratch125;
		internal static int IntScratch126;
		internal static Vector3 Vector3Scratch127;
		internal static Vector3 Vector3Scratch128;
		internal static Vector3 Vector3Scratch129;
		internal static Vector3 Vector3Scratch130;
		internal static Vector3 Vector3Scratch131;
		internal static Vector3 Vector3Scratch132;
		internal static Vector3 Vector3Scratch133;
		internal static Vector3 Vector3Scratch134;
		internal static Vector3 Vector3Scratch135;
		internal static Vector3 Vector3Scratch136;
		internal static Vector3 Vector3Scratch137;
		internal static Vector3 Vector3Scratch138;
		internal static Vector3 Vector3Scratch139;
		internal static Vector3 Vector3Scratch140;
		internal static Vector3 Vector3Scratch141;
		internal static Vector3 Vector3Scratch142;
		internal static Vector4 Vector4Scratch143;
		internal static Vector4 Vector4Scratch144;
		internal static Vector4 Vector4Scratch145;
		internal static Vector4 Vector4Scratch146;
		internal static Vector4 Vector4Scratch147;
		internal static Vector4 Vector4Scratch148;
		internal static Vector4 Vector4Scratch149;
		internal static Vector4 Vector4Scratch150;
		internal static Vector3 Vector3Scratch151;
		internal static Vector3 Vector3Scratch152;
		internal static Vector3 Vector3Scratch153;
		internal static Vector3 Vector3Scratch154;
		internal static Vector3 Vector3Scratch155;
		internal static Vector3 Vector3Scratch156;
		internal static Vector3 Vector3Scratch157;
		internal static Vector3 Vector3Scratch158;
		internal static Vector3 Vector3Scratch159;
		internal static Vector3 Vector3Scratch160;
		internal static Vector3 Vector3Scratch161;
		internal static Vector3 Vector3Scratch162;
		internal static Vector3 Vector3Scratch163;
		internal static Vector3 Vector3Scratch164;
		internal static Vector3 Vector3Scratch165;
		internal static Vector3 Vector3Scratch166;
		internal static float FloatScratch167;
		internal static float FloatScratch168;
		internal static float FloatScratch169;
		internal static float FloatScratch170;
		internal static float FloatScratch171;
		internal static float FloatScratch172;
		internal static float FloatScratch173;
		internal static float FloatScratch174;
		internal static int IntScratch175;
		internal static int IntScratch176;
		internal static int IntScratch177;
		internal static int IntScratch178;
		internal static int IntScratch179;
		internal static int IntScratch180;
		internal static int IntScratch181;
		internal static int IntScratch182;
		/// <summary>
		/// The explicit Vector3.zero matches the struct default. Because pos is a field rather than
		/// a property, point.pos.x = 1 changes the stored value in place, while copying pos into a
		/// local and changing that leaves the MarkPoint untouched.
		/// </summary>
		public Vector3 pos = Vector3.zero;
		/// <summary>
		/// Starts as a zero-length vector, not a unit one; Unity's normalized returns Vector3.zero
		/// for such a vector, so it carries no direction until assigned.
		/// </summary>
		public Vector3 normal = Vector3.zero;
		/// <summary>
		/// All four components, w included, start at 0.
		/// </summary>
		public Vector4 tangent = Vector4.zero;
		/// <summary>
		/// Starts at the origin like pos, but no link to pos is kept: changing pos later does not
		/// move posl or posr, so each must be assigned on its own.
		/// </summary>
		public Vector3 posl = Vector3.zero;
		public Vector3 posr = Vector3.zero;
	}
}
