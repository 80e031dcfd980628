/*
 * A Unity component that holds two per-instance durations and fifty-two static float slots; it has
 * no methods, so all behaviour comes from other code reading or writing these fields.
 */
using UnityEngine;

public class TSTrafficLightGroupManager : MonoBehaviour
{
	/// <summary>
	/// Unity serializes public fields, so a value set in the Inspector or saved in a scene or
	/// prefab replaces this 25 initializer; no code in this class keeps it at or above
	/// MinimumDuration.
	/// </summary>
	public float DefaultDuration = 25f;
	/// <summary>
	/// Also serialized; the 5 initializer applies only when no saved value exists.
	/// </summary>
	public float MinimumDuration = 5f;

	/// <summary>
	/// Static, so every instance of this component and any code in the assembly share one value;
	/// Unity does not serialize statics, so each slot holds 0 until assigned and is not saved with
	/// the scene.
	/// </summary>
	internal static float CycleTime01;
	internal static float CycleTime02;
	internal static float CycleTime03;
	internal static float CycleTime04;
	internal static float CycleTime05;
	internal static float CycleTime06;
	internal static float CycleTime07;
	internal static float CycleTime08;
	internal static float CycleTime09;
	internal static float CycleTime10;
	internal static float CycleTime11;
	internal static float CycleTime12;
	internal static float CycleTime13;
	internal static float CycleTime14;
	internal static float CycleTime15;
	internal static float CycleTime16;
	internal static float CycleTime17;
	internal static float CycleTime18;
	internal static float CycleTime19;
	internal static float CycleTime20;
	internal static float CycleTime21;
	internal static float CycleTime22;
	internal static float CycleTime23;
	internal static float CycleTime24;
	internal static float CycleTime25;
	internal static float CycleTime26;
	internal static float CycleTime27;
	internal static float CycleTime28;
	internal static float CycleTime29;
	internal static float CycleTime30;
	internal static float CycleTime31;
	internal static float CycleTime32;
	internal static float CycleTime33;
	internal static float CycleTime34;
	internal static float CycleTime35;
	internal static float CycleTime36;
	internal static float CycleTime37;
	internal static float CycleTime38;
	internal static float CycleTime39;
	internal static float CycleTime40;
	internal static float CycleTime41;
	internal static float CycleTime42;
	internal static float CycleTime43;
	internal static float CycleTime44;
	internal static float CycleTime45;
	internal static float CycleTime46;
	internal static float CycleTime47;
	internal static float CycleTime48;
	internal static float CycleTime49;
	internal static float CycleTime50;
	internal static float CycleTime51;
	/// <summary>
	/// Last of the fifty-two slots.
	/// </summary>
	internal static float CycleTime52;
}
