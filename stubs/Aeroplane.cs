// Stand-in for the standard-asset aeroplane: behaviours that can be switched off, nothing more.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Aeroplane
{
    public class AeroplaneController : MonoBehaviour
    {
    }

    public class AeroplanePropellerAnimator : MonoBehaviour
    {
    }
}
