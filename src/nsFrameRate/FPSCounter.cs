/*
 * Averages per-frame FPS, computed as timeScale divided by frame time, over half-second windows.
 * InitializeFPS starts the first window and UpdateFPS runs once per frame. GetFPS returns the last
 * completed average, or 0 before the first window ends.
 */
using UnityEngine;

namespace nsFrameRate
{
    public class FPSCounter
    {
        float accum;
        float timeLeft;
        int frames;
        float fps;
        float updateInterval = 0.5f;

        public FPSCounter()
        {
        }

        public void InitializeFPS()
        {
            timeLeft = updateInterval;
        }

        public void UpdateFPS()
        {
            timeLeft -= Time.deltaTime;
            accum += Time.timeScale / Time.deltaTime;
            ++frames;

            if ( timeLeft <= 0.0 ) 
            {
                fps = accum / frames;
                timeLeft = updateInterval;
                accum = 0f;
                frames = 0;
            }
        
        }

        public float GetFPS()
        {
            return fps;
        }
    }
}
