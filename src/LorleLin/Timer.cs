using System;
using SilverArcade.SilverSprite;
namespace LorleLin
{
    /// <summary>
    /// Counts the game time that passes while it is started, and expires once it has counted its
    /// seconds. A timer never started never expires.
    /// </summary>
    public class Timer
    {
        private string name;
        private float secondsToExpire = 0.0f;
        private double secondsCounted = 0.0;
        private bool started = false;
        private bool running = false;

        public Timer(string name)
        {
            this.name = name;
        }

        public bool Expired
        {
            get { return started && secondsCounted >= secondsToExpire; }
        }

        public void SetSecondsToExpire(float seconds)
        {
            secondsToExpire = seconds;
        }

        public void Start()
        {
            started = true;
            running = true;
        }

        public void Stop()
        {
            running = false;
        }

        /// <summary>
        /// Sets the count back to zero, and neither starts nor stops the timer.
        /// </summary>
        public void Reset()
        {
            secondsCounted = 0.0;
        }

        public void Update(GameTime gameTime)
        {
            if (running)
                secondsCounted += gameTime.ElapsedGameTime.TotalSeconds;
        }
    }
}
