using System;
namespace Common.Motion
{
	public enum AnimationStatus
	{
		/// <summary>
		/// Represent the start of the animation
		/// </summary>
		Start,
		/// <summary>
		/// Represent the end of the animation
		/// </summary>
		End,
		/// <summary>
		/// Represent the progress of the animation
		/// </summary>
		Progress
	}
	/// <summary>
	/// introp is the interpolation value passed for each status.
	/// </summary>
	public delegate void AnimationProgressHandler(AnimationStatus status, float introp, Animation animation);
	public interface IAnimationHandler
	{
		/// <summary>
		/// Called in order: started once, DrawFrame per frame, ended once.
		/// </summary>
		void AnimationStarted(Animation animation);
		void DrawFrame(float introp, Animation animation);
		void AnimationEnded(Animation animation);
	}
}
