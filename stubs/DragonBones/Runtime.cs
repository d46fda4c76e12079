// Stand-in for the DragonBones runtime (not DragonBones itself): the classes that src/ uses and
// does not hold, written from their callers. No skeleton is posed or drawn; frame events, which
// come from an armature's timeline art, are dispatched by the host through DispatchDBEvent.
using System.Collections.Generic;
using UnityEngine;

namespace DragonBones
{
    public class UnityArmatureComponent : MonoBehaviour, IArmatureProxy
    {
        public Armature _armature = new Armature();
        private readonly Dictionary<string, ListenerDelegate<EventObject>> listeners = new Dictionary<string, ListenerDelegate<EventObject>>();

        public Armature armature => _armature;
        public Animation animation => _armature.animation;

        public void DBInit(Armature armature) => _armature = armature;
        public void DBClear() => listeners.Clear();
        public void DBUpdate() { }
        public void Dispose(bool disposeProxy) => DBClear();

        public bool HasDBEventListener(string type) => listeners.ContainsKey(type);

        public void DispatchDBEvent(string type, EventObject eventObject)
        {
            if (listeners.TryGetValue(type, out ListenerDelegate<EventObject> listener)) listener(type, eventObject);
        }

        public void AddDBEventListener(string type, ListenerDelegate<EventObject> listener)
        {
            listeners[type] = listeners.TryGetValue(type, out ListenerDelegate<EventObject> old) ? old + listener : listener;
        }

        public void RemoveDBEventListener(string type, ListenerDelegate<EventObject> listener)
        {
            if (!listeners.TryGetValue(type, out ListenerDelegate<EventObject> old)) return;
            ListenerDelegate<EventObject> rest = old - listener;
            if (rest == null) listeners.Remove(type);
            else listeners[type] = rest;
        }
    }

    public class Armature
    {
        public bool flipX;
        public readonly Animation animation = new Animation();
    }

    public class Animation
    {
        /// <summary>The name of the animation last started.</summary>
        public string lastAnimationName { get; private set; }

        /// <summary>Starts that animation; playTimes -1 loops, 1 plays once.</summary>
        public AnimationState Play(string animationName, int playTimes = -1) => GotoAndPlayByTime(animationName, 0, playTimes);

        public AnimationState GotoAndPlayByTime(string animationName, float time = 0, int playTimes = -1)
        {
            lastAnimationName = animationName;
            return new AnimationState();
        }
    }

    public class AnimationState { }

    public class EventObject
    {
        public const string FRAME_EVENT = "frameEvent";
        public string name;
    }

    public class WorldClock { }

    public class UnitySlot { }
}
