using UnityEngine;

namespace BRIDAVEX
{
    /// <summary>
    /// This is a class we use to store wheel audio data
    /// </summary>
    public class WheelAudioData
    {
        /// <summary>
        /// Downforce carried in the last recorded step, kept for comparison.
        /// </summary>
        public float lastDownforce;
        /// <summary>
        /// Time of the most recent bump on this wheel.
        /// </summary>
        public float lastWheelBumpTime;
    }
}
