// Stand-in for Unity's Standard Assets: the first person controller's head bob switch, and the
// cross-platform input axes, which the host sets in place of sticks and keys.
using System.Collections.Generic;

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : UnityEngine.MonoBehaviour
    {
        public bool m_UseHeadBob = true;
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string name) => axes.TryGetValue(name, out var value) ? value : 0;
        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}
