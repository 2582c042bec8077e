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
				// starsRate counts the lit stars, so five stars give 1 to 5.
				starsRate = i + 1;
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
