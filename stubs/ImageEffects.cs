// Stand-in for the engine's standard image effects (UnityStandardAssets.ImageEffects): the camera's
// antialiasing effect, a behaviour that draws nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Antialiasing : MonoBehaviour { }
}
