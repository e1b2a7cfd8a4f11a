// Stand-in for Unity Standard Assets' first-person input script: a plain component that the levels
// switch on and off; there is no character to move here.
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
}
