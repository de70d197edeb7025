/*
 * Plays audio through two sources: GameSounds for sound effects, whose clips callers take from the
 * public fields, and GameBackground for the background track. Start stops both so nothing plays
 * before a round begins.
 */
using Games.nortevo;
using UnityEngine;

namespace Games.nortevo
{
    public class SoundManager : MonoBehaviour
    {
        public static SoundManager Instance;

        public AudioClip Background;
        
        public AudioClip GameOver;
        public AudioClip Button;
        public AudioClip Scored;

        public AudioSource GameSounds;
        public AudioSource GameBackground;

        private void Awake()
        {
            Instance = this;
        }
        // Start is called before the first frame update
        void Start()
        {
            GameSounds.Stop();
            GameBackground.Stop();
        }

        public void PlayClip(AudioClip Clip)
        {
            // PlayOneShot lets effects overlap without changing the source's assigned clip.
            GameSounds.PlayOneShot(Clip);
        }
        public void PlayBackground()
        {
            GameBackground.clip = Background;
            GameBackground.Play();

        }

        public void StopBackGroundPlaying()
        {
            GameBackground.Stop();
        }


    }
}
