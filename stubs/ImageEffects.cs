// Stand-in for the blur image effect of Unity's standard assets (a renderer's effect, not rebuilt):
// a behaviour whose enabled flag is all there is; nothing is blurred.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : MonoBehaviour
    {
    }
}
