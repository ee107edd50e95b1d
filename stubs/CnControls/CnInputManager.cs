// Stand-in for the CN Controls on-screen joystick asset (not the asset): the axes and buttons the
// scripts read, fed by SetAxis and ReleaseButton in place of the player's touches.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();
        static readonly Dictionary<string, int> _releases = new Dictionary<string, int>();

        public static float GetAxis(string axisName)
        {
            return _axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        /// <summary>True only in the frame after ReleaseButton.</summary>
        public static bool GetButtonUp(string buttonName)
        {
            return _releases.TryGetValue(buttonName, out int frame) && frame == Time.frameCount;
        }

        public static void SetAxis(string axisName, float value)
        {
            _axes[axisName] = value;
        }

        public static void ReleaseButton(string buttonName)
        {
            _releases[buttonName] = Time.frameCount + 1;
        }
    }
}
