/*
 * Contract for list elements: per-frame Update, visibility and enable flags, a size, and OnGUI
 * drawing from a position/scroll struct.
 */
using UnityEngine;

public struct stStrongholdAreaDrawData{
	public Vector2 pos;
	public bool bEnable;
	public nsGUI.ScrollGUI scroll;
}

public interface IStrongholdAreaListElement
{
	void	Update();

	bool	isVisible{get;set;}
	bool	isEnable{get;set;}
	Vector2 Size{get;}
	
	void OnGUI( stStrongholdAreaDrawData _drawData );
}
