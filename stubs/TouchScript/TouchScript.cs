// Stand-in for the TouchScript multi-touch library. The scripts import its namespaces and switch the
// on-screen joystick's TouchManagerSpriteRenderer on and off by name; it draws nothing here.
namespace TouchScript
{
	public class TouchManagerSpriteRenderer : UnityEngine.MonoBehaviour
	{
	}
}

namespace TouchScript.Gestures
{
}
