/*
 * Base class for menu widgets: Menu draws each enabled one in every GUI pass and calls Show when
 * its screen opens.
 */
using UnityEngine;

public abstract class MenuControl : MonoBehaviour
{
	public Menu Menu
	{
		get { return Menu.Instance; }
	}

	public abstract void Draw();

	public virtual void Show()
	{
	}
}
