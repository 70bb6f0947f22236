// Stand-in for the Unity engine: the attributes that UIViewport carries; the editor that reads them is not here.
using System;

namespace UnityEngine
{
	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}
}
