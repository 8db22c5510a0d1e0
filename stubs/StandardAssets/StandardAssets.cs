// Stand-in for Unity's Standard Assets character controls (MouseLook, CharacterMotor,
// FPSInputController): only the switches the start screen turns; nothing moves here.
using UnityEngine;

public class MouseLook : MonoBehaviour {}

public class CharacterMotor : MonoBehaviour
{
	public bool canControl = true;
}

public class FPSInputController : MonoBehaviour
{
	public bool canControl = true;
}
