/*
 * Plain data holder grouping a distance, a count and five vectors, all starting at zero.
 */
using UnityEngine;

public class MarkPoint {
    public float Distance;
    public int Count;
    public Vector3 Origin = Vector3.zero;
    public Vector3 Anchor = Vector3.zero;
    public Vector4 Bounds = Vector4.zero;
    public Vector3 Direction = Vector3.zero;
    public Vector3 Velocity = Vector3.zero;
}
