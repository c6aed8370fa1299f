// Stand-in for LeanTween's enums: the easing types and tween actions that scripts name.
public enum LeanTweenType
{
    notUsed, linear, easeOutQuad, easeInQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
    easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine,
    easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, easeInBounce,
    easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic,
    easeInOutElastic, easeSpring, easeShake, punch, once, clamp, pingPong, animationCurve
}

/// <summary>
/// Has fewer members than LeanTween's TweenAction, so the members' numbers need not match the
/// library's.
/// </summary>
public enum TweenAction
{
    MOVE_X, MOVE_Y, MOVE_Z, MOVE_LOCAL_X, MOVE_LOCAL_Y, MOVE_LOCAL_Z, SCALE_X, SCALE_Y, SCALE_Z, ROTATE, ROTATE_LOCAL,
    ALPHA, COLOR, CANVAS_ALPHA, CANVAS_MOVE, CANVAS_SCALE, MOVE, MOVE_LOCAL, SCALE, VALUE3, DELAYED_SOUND
}
