// Stand-in for Unity's UI: the fields the game reads and writes.
namespace UnityEngine.UI {
	public class InputField : MonoBehaviour { public string text = ""; }

	public class Text : MonoBehaviour { public string text = ""; }
}
