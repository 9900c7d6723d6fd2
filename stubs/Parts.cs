// Stand-in for the Unity engine (UnityEngine, .UI, .EventSystems, .Events): Camera, and parts that only keep state
// (Animator, AudioSource, ParticleSystem, renderers, placeholders for art), UI, events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine {
    public class Camera : Behaviour {
        public float fieldOfView = 60;
        public static Camera main => Host.Objects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
        // perspective ray from the camera's position through a pixel of the Host.ScreenWidth x ScreenHeight screen
        public Ray ScreenPointToRay(Vector3 pos) {
            float W = Host.ScreenWidth, H = Host.ScreenHeight, t = (float)Math.Tan(fieldOfView * Math.PI / 360);
            return new Ray(transform.position, transform.rotation * new Vector3((2 * pos.x / W - 1) * t * W / H, (2 * pos.y / H - 1) * t, 1));
        }
    }

    public class Animator : Behaviour {
        public float speed = 1;
        Dictionary<string, float> v = new();
        readonly List<string> firedTriggers = new(); // every SetTrigger name, in order
        public void SetBool(string name, bool value) => v[name] = value ? 1 : 0;
        public bool GetBool(string name) => GetFloat(name) != 0;
        public void SetFloat(string name, float value) => v[name] = value;
        public float GetFloat(string name) => v.TryGetValue(name, out var f) ? f : 0;
        public void SetTrigger(string name) => firedTriggers.Add(name);
        public bool GetTrigger(string name) => firedTriggers.Contains(name);
    }

    public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }
    public class Sprite : Object { public Sprite(string name) { this.name = name; } }

    public class Material : Object {
        Dictionary<string, Vector2> off = new();
        public Material(string name) { this.name = name; }
        public void SetTextureOffset(string name, Vector2 value) => off[name] = value;
        public Vector2 GetTextureOffset(string name) => off.TryGetValue(name, out var o) ? o : default;
    }

    public class AudioSource : Behaviour {
        public void PlayOneShot(AudioClip clip) { if (clip && On) Host.Print("sound: " + clip.name); }
    }

    public class ParticleSystem : Component {
        public int playCount;
        public void Play() => playCount++;
    }

    public class Renderer : Component {
        public Material[] materials = { new("Default-Material") };
        public Material material {
            get => materials.Length > 0 ? materials[0] : null;
            set { if (materials.Length == 0) materials = new Material[1]; materials[0] = value; }
        }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
}

namespace UnityEngine.UI {
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { public Sprite sprite; public Color color = new(1, 1, 1, 1); }
    public class Button : Behaviour { public bool interactable = true; public UnityEvent onClick = new(); }
}

namespace UnityEngine.EventSystems {
    public enum EventTriggerType { PointerDown = 2 }
    public class BaseEventData { }
    public class EventTrigger : Behaviour {
        public List<Entry> triggers = new();
        public class TriggerEvent : UnityEvent<BaseEventData> { }
        public class Entry { public EventTriggerType eventID; public TriggerEvent callback = new(); }
    }
}

namespace UnityEngine.Events {
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public class UnityEvent : ICloneable {
        UnityAction a;
        public void AddListener(UnityAction call) => a += call;
        public void Invoke() => a?.Invoke();
        object ICloneable.Clone() => MemberwiseClone();
    }
    public class UnityEvent<T0> : ICloneable {
        UnityAction<T0> a;
        public void AddListener(UnityAction<T0> call) => a += call;
        public void Invoke(T0 arg0) => a?.Invoke(arg0);
        object ICloneable.Clone() => MemberwiseClone();
    }
}
