/// <summary>
/// Delegate taking a float by reference, so an implementation can update the caller's variable,
/// plus two float arguments.
/// </summary>
public delegate void TweenValue(ref float obj, float to, float time);
