using System.Collections.Generic;
using System.Windows.Forms;

namespace Common.Animation
{
    /// <summary>
    /// Drives the running animations: every 50 ms (the step the animation objects add to their tick)
    /// each running, unpaused animation updates its value; stopped ones are dropped.
    /// </summary>
    public class AnimationService
    {
        private const int TickInterval = 50;

        private static readonly AnimationService instance = new AnimationService();

        private readonly List<AnimationObject> animations = new List<AnimationObject>();
        private readonly HashSet<AnimationObject> pausedAnimations = new HashSet<AnimationObject>();
        private Timer timer;

        public static AnimationService Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Creates the timer on the calling (user interface) thread.
        /// </summary>
        public void Init()
        {
            if (timer != null)
                return;
            timer = new Timer();
            timer.Interval = TickInterval;
            timer.Tick += OnTimerTick;
            timer.Start();
        }

        /// <summary>
        /// How long, in milliseconds, a move over the distance takes at the speed, given in pixels
        /// per frame of the given length in milliseconds.
        /// </summary>
        public int GetAnimationDuration(int distance, int speed, int frameInterval)
        {
            return System.Math.Abs(distance) * frameInterval / System.Math.Max(1, speed);
        }

        public void StartAnimation(AnimationObject animation)
        {
            Init();
            pausedAnimations.Remove(animation);
            animation.StartAnimation();
            if (!animations.Contains(animation))
                animations.Add(animation);
        }

        public void StopAnimation(AnimationObject animation)
        {
            animations.Remove(animation);
            pausedAnimations.Remove(animation);
            animation.StopAnimation();
        }

        public void PauseAnimation(AnimationObject animation)
        {
            pausedAnimations.Add(animation);
        }

        public void ResumeAnimation(AnimationObject animation)
        {
            pausedAnimations.Remove(animation);
        }

        public void ResetAnimation(AnimationObject animation)
        {
            StartAnimation(animation);
        }

        private void OnTimerTick(object sender, System.EventArgs e)
        {
            foreach (AnimationObject animation in animations.ToArray())
            {
                if (!animation.IsRunning)
                {
                    animations.Remove(animation);
                    pausedAnimations.Remove(animation);
                    continue;
                }
                if (!pausedAnimations.Contains(animation))
                    animation.UpdateValue();
            }
        }
    }
}
