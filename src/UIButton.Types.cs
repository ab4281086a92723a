/*
 * A button press callback that takes a unique id, and a three-state hit result enum.
 */
using UnityEngine;

public delegate void UIButtonPressFunc( int _unique_id );

public enum enHitState{
	eHIT_NONE = 0,
	eHIT_TOUCH,
	eHIT_RANGE,
};
