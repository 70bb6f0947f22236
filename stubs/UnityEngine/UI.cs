// Stand-in for the Unity engine: four scripts write `using UnityEngine.UI;` and use nothing from it, so the namespace only has to exist.
namespace UnityEngine.UI
{
	public static class Empty { }
}
