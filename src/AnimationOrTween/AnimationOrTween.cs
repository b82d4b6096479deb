/*
 * Declares four enums with no behaviour of their own; Direction and DisableCondition pair -1 with
 * a reverse case and 1 with a forward case, leaving 0 neutral.
 */
using UnityEngine;

namespace AnimationOrTween
{
public enum Direction
{
Reverse = -1,
Toggle = 0,
Forward = 1,
}

public enum DisableCondition
{
DisableAfterReverse = -1,
DoNotDisable = 0,
DisableAfterForward = 1,
}

public enum EnableCondition
{
DoNothing = 0,
EnableThenPlay = 1,
}

public enum Trigger
{
	OnClick,
	OnHover,
	OnPress,
	OnHoverTrue,
	OnHoverFalse,
	OnPressTrue,
	OnPressFalse,
	OnActivate,
	OnActivateTrue,
	OnActivateFalse,
	OnDoubleClick,
	OnSelect,
	OnSelectTrue,
	OnSelectFalse,
}
}
