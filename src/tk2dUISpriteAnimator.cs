using UnityEngine;

/// <summary>
/// Animator class for ui elements.
/// </summary>
[AddComponentMenu("2D Toolkit/UI/Core/tk2dUISpriteAnimator")]
public class tk2dUISpriteAnimator : tk2dSpriteAnimator
{
	/// <summary>
	/// Driven by tk2dUITime so the animation keeps running while game time is paused.
	/// </summary>
	public override void LateUpdate()
	{
		// don't call base as we don't want to use tk2dTime.deltaTime
		// Instead use tk2dUITime.deltaTime
		UpdateAnimation(tk2dUITime.deltaTime);
	}
}
