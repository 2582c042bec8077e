using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// PlatformDependHider class.
/// Hide gameObject component on given platform
/// </summary>
public class PlatformDependHider: MonoBehaviour
{
	[SerializeField]
	private List<RuntimePlatform> enabledOnPlatfroms;

	/// <summary>
	/// Hide component if it is disabled on current platform.
	/// </summary>
	void Awake()
	{
		// An empty list hides the object on every platform.
		if(!enabledOnPlatfroms.Contains(Application.platform))
		{
			gameObject.SetActive(false);
		}
	}
}
