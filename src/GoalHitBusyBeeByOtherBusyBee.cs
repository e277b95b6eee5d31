/*
 * Animates a level objective: setup zeroes the shimmer's alpha, and playback fades the shimmer
 * toward white, then wobbles the scale of every listed renderer in parallel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoalHitBusyBeeByOtherBusyBee : LevelGoalBase
{
	[SerializeField]
	private UISprite shimmer;

	[SerializeField]
	private Renderer[] objectsToAnimate;

	public override void InitAsObjective()
	{
		base.InitAsObjective();
		Color color = shimmer.Color;
		color.a = 0f;
		shimmer.Color = color;
	}

	public override void PlayObjectiveAnimation()
	{
		animFiber.Start(PlayObjectiveAnimationCr());
	}

	private IEnumerator PlayObjectiveAnimationCr()
	{
		yield return FiberAnimation.Animate(0.2f, delegate(float t)
		{
			// Each step lerps from the shimmer's current colour rather than the starting one, so
			// the change compounds toward white.
			shimmer.Color = Color.Lerp(shimmer.Color, Color.white, t);
		});
		List<IEnumerator> deferredList = new List<IEnumerator>();
		foreach (Renderer targetRenderer in objectsToAnimate)
		{
			// Each renderer starts at twice its current scale, for example 1 becomes 2, and eases
			// back over 0.6 seconds.
			deferredList.Add(FiberAnimation.ScaleTransform(targetRenderer.transform, targetRenderer.transform.localScale * 2f, targetRenderer.transform.localScale, Director.CurvesDatabase.wobblyButtonPress, 0.6f));
		}
		yield return FiberHelper.RunParallel(deferredList.ToArray());
	}
}
