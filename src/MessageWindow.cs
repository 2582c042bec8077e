using UnityEngine;

/// <summary>
/// MessageWindow class.
/// Class for displaying messages.
/// </summary>
public class MessageWindow : UIPopupWindow
{
	[SerializeField]
	private UILabel messageLabel;

	/// <summary>
	/// Inits popup. 
	/// Sets payload as string message.
	/// </summary>
	/// <param name="payload">Message</param>
	public override void Init (object payload)
	{
		// The payload must be a string; anything else throws InvalidCastException.
		messageLabel.text = (string)payload;
	}
}
