using UnityEngine;

/// <summary>
/// RateWindow class.
/// Popup for showing and making rate.
/// </summary>
public class RateWindow : UIPopupWindow
{
	[SerializeField]
	private GameObject[] stars;
	//Current stars
	private int starsRate = 5;

	/// <summary>
	/// Init popup. Set default stars rate.
	/// </summary>
	/// <param name="payload">Payload.</param>
	public override void Init (object payload)
	{
		// Preselects the second-to-last star, which needs at least two stars in the array.
		SetStars(stars[stars.Length - 2]);
	}

	/// <summary>
	/// Sets the stars.
	/// </summary>
	/// <param name="lastStar">Stars to be displayed.</param>
	public void SetStars (GameObject lastStar)
	{
		var starsEnabled = true;
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].SetActive(starsEnabled);
			if(stars[i] == lastStar)
			{
				starsEnabled = false;
				// starsRate is the zero-based index of the last lit star, so five stars give 0 to
				// 4.
				starsRate = i;
			}
		}
	}

	/// <summary>
	/// Rate this app.
	/// </summary>
	public void Rate()
	{
		RateHandler.Instance.Rate(starsRate);
		Close();
	}
}
