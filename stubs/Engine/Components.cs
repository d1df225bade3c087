// Stand-in for the game engine's built-in components: sprites, sound, animation, 2D physics
// and the UI. There is no screen or sound device: they keep state only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Vector2 size = new Vector2(100, 100);
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public byte[] bytes;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip lastPlayed;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => lastPlayed = clip;
    }

    public class Animator : Behaviour
    {
        public string state = "";
        public void Play(string stateName) => state = stateName;
        /// <summary>
        /// The transition duration is ignored and the state changes at once, unlike Unity, which
        /// blends into the new state over that time.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) => state = stateName;
    }

    // A trigger circle: contacts are found by the frame loop.
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
    }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType;
        public Vector2 velocity;
        public Vector2 force;
        /// <summary>
        /// Forces only add up in this field and never move the body or change velocity, unlike
        /// Unity, where physics applies them.
        /// </summary>
        public void AddForce(Vector2 f) => force = force + f;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}

namespace UnityEngine.UI
{
    public class CanvasRenderer
    {
        readonly Graphic graphic;
        internal CanvasRenderer(Graphic graphic) { this.graphic = graphic; }
        public float GetAlpha() => graphic.alpha;
    }

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        internal float alpha = 1;
        float fadeFrom, fadeTo, fadeTime, fadeElapsed;
        bool fadeUnscaled;

        public CanvasRenderer canvasRenderer => new CanvasRenderer(this);

        // Moves the rendered alpha to the target over the duration, on scaled or unscaled time.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            Engine.fading.Remove(this);
            if (duration <= 0) { this.alpha = alpha; return; }
            fadeFrom = this.alpha;
            fadeTo = alpha;
            fadeTime = duration;
            fadeElapsed = 0;
            fadeUnscaled = ignoreTimeScale;
            Engine.fading.Add(this);
        }

        internal bool Fade()
        {
            fadeElapsed += fadeUnscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            alpha = Mathf.Lerp(fadeFrom, fadeTo, fadeElapsed / fadeTime);
            return fadeElapsed >= fadeTime;
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public Vector2 size;
        public void SetNativeSize() => size = sprite == null ? Vector2.zero : sprite.size;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEngine.Events.UnityEvent onClick;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class ScrollRect : Behaviour
    {
        public Vector2 normalizedPosition;
    }
}
