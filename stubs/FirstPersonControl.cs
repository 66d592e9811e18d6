// Stand-in for the engine's standard mobile touch-look script: an empty component. Only its
// enabled flag is used; the host's aim command stands for the touch and aims only while it is on.
using UnityEngine;

public class FirstPersonControl : MonoBehaviour
{
}
