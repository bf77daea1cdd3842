/*
 * Declares the menu screen states as an enum nested in this component.
 */
using UnityEngine;

public class EnumClass : MonoBehaviour 
{
	public enum MenuState
	{
		Main,
		store,
		Settings,
		themeSelection,
		levelSelection,
		dogSelection,
		exitMode
	};
}
