using UnityEngine;

/// <summary>
/// A panel that GameNavigationController shows and hides by its state; a popup is shown over the
/// panel below it.
/// </summary>
public class BasePanel : MonoBehaviour
{
	public GameNavigationController.GameState state;
	public bool isPopup;

	public virtual void MenuWillAppear()
	{
	}

	public virtual void MenuDidAppear()
	{
	}

	public virtual void MenuWillDisappear()
	{
	}

	public virtual void MenuDidDisappear()
	{
	}
}
