using UnityEngine;

namespace Privador
{
	public static class GlobalHelper
	{
		// Depth first below parent; inactive children and their children only when asked for.
		public static GameObject FindChildGameObject(Transform parent, string name, bool includeInactive)
		{
			foreach (Transform child in parent)
			{
				if (!includeInactive && !child.gameObject.activeSelf)
					continue;
				if (child.name == name)
					return child.gameObject;
				GameObject found = FindChildGameObject(child, name, includeInactive);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
