// Stand-in for the Unity engine (UnityEngine.dll, UnityEngine.UI, Social, Unity Ads): the components and
// services that the game's scripts reach, with only the members they use. Nothing is drawn or heard;
// a sound is a blank clip with a length. Not Unity's code.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Camera : Component
    {
        public Color backgroundColor;
    }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color;
        public int fontSize;
    }

    public class ParticleSystem : Component
    {
        public float startLifetime;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public float radius = 0.5f;
    }

    /// <summary>
    /// Here CircleCollider2D derives from Collider, so GetComponent&lt;Collider&gt; finds it. In
    /// Unity it derives from Collider2D and would not be found that way.
    /// </summary>
    public class CircleCollider2D : Collider
    {
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    /// <summary>Plays its clip from OnEnable when playOnAwake is set, as Unity does, and stops when disabled.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake;
        internal AudioClip sounding;
        float playedAt, oneShotEnds = -1, level = 1;

        /// <summary>Kept between 0 and 1, as Unity does.</summary>
        public float volume
        {
            get { return level; }
            set { level = Math.Clamp(value, 0f, 1f); }
        }

        public bool isPlaying
        {
            get { return sounding != null && (Time.time < oneShotEnds || sounding == clip && (loop || time < clip.length)); }
        }

        public float time
        {
            get { return sounding == clip && clip != null ? (loop ? (Time.time - playedAt) % clip.length : Time.time - playedAt) : 0; }
        }

        public void Play()
        {
            sounding = clip;
            playedAt = Time.time;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            // Here a one-shot replaces the current sound, so isPlaying for the clip turns false.
            // In Unity, PlayOneShot plays over the clip without stopping it.
            sounding = oneShot;
            oneShotEnds = Time.time + oneShot.length;
        }

        public void Stop()
        {
            sounding = null;
            oneShotEnds = -1;
        }

        void OnEnable()
        {
            if (playOnAwake) Play();
        }

        void OnDisable()
        {
            Stop();
        }
    }

    public static class Social
    {
        public static LocalUser localUser { get; } = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Play Games: achievement " + achievementID + " progress " + progress + " (not sent, no account)");
            callback(false);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Play Games: score " + score + " to " + board + " (not sent, no account)");
            callback(false);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>There is no account here: signing in always fails.</summary>
    public class LocalUser
    {
        public void Authenticate(Action<bool> callback) { callback(false); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public int fontSize;
        public Material material = new Material();

        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>
        /// This only logs a line, whereas Unity Ads shows an ad.
        /// </summary>
        public static void Show() { Debug.Log("Unity Ads: interstitial shown"); }
    }
}
