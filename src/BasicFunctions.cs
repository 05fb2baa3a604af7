using UnityEngine;

public static class BasicFunctions {
	/// <summary>
	/// The descendant of parent with that name, at any depth, or null.
	/// </summary>
	public static Transform GetTransformInChildsByName(Transform parent, string name)
	{
		foreach (Transform t in parent) {
			if (t.name == name) {
				return t;
			}
			Transform found = GetTransformInChildsByName (t, name);
			if (found != null) {
				return found;
			}
		}
		return null;
	}
}
