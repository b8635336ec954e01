using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum EVENT_TYPE
{
    GAME_ALL,
    GAME_INIT,
    GAME_END,
    GAME_OVER,
    GAME_SCORE,
    GAME_REWARD,
    GAME_RESTART
}

public interface IListener
{
    void OnEvent(EVENT_TYPE eventType, Component Sender, Object Param = null);
}

namespace Assets.Scripts.OO
{
    /// <summary>
    /// Persistent hub mapping each event type to its listeners, kept in subscription order.
    /// </summary>
    public class EventManager : MonoBehaviour
    {
        public static EventManager Instance;
        private Dictionary<EVENT_TYPE, List<IListener>> _listeners;

        private void Awake()
        {
            // Only the first instance creates _listeners; all callers reach the hub through
            // Instance.
            if (Instance == null)
            {
                Instance = this;

                _listeners = new Dictionary<EVENT_TYPE, List<IListener>>();

                DontDestroyOnLoad(this.gameObject);
            }
        }
        /// <summary>
        /// Attach a listener to an event type.
        /// </summary>
        /// <param name="eventType">The event to listen to.</param>
        /// <param name="listener">Listener.</param>
        public void AddListener(EVENT_TYPE eventType, IListener listener)
        {
            List<IListener> listenList = null;

            // Duplicates are not checked. A listener added twice receives each post twice.
            if (_listeners.TryGetValue(eventType, out listenList))
            {
                listenList.Add(listener);
                return;
            }

            listenList = new List<IListener> { listener };
            _listeners.Add(eventType, listenList);
        }

        /// <summary>
        /// Post a notification to listeners about an event.
        /// </summary>
        /// <param name="eventType">Event to post.</param>
        /// <param name="Sender">Source of this event.</param>
        /// <param name="Param"> object bringing extra information.</param>
        public void PostNotification(EVENT_TYPE eventType, Component Sender, Object Param = null)
        {
            List<IListener> listenList = null;

            // Posting a type with no listeners does nothing.
            if (!_listeners.TryGetValue(eventType, out listenList))
                return;

            // Listeners run synchronously in add order. Adding a listener for the same type during
            // a post changes the list being enumerated and throws InvalidOperationException.
            foreach (IListener t in listenList)
            {
                t.OnEvent(eventType, Sender, Param);
            }
        }

        /// <summary>
        /// Remove an event type key from listeners. Doesn't actually remove any callbacks.
        /// </summary>
        /// <param name="eventType">Event type.</param>
        public void RemoveEvent(EVENT_TYPE eventType)
        {
            _listeners.Remove(eventType);
        }

        /// <summary>
        /// Drops destroyed listeners, since Unity objects compare equal to null once destroyed.
        /// Also drops event types left with no listeners.
        /// </summary>
        public void RemoveRedundancies()
        {
            //Create New Dictionary
            if (_listeners == null)
            {
                _listeners = new Dictionary<EVENT_TYPE, List<IListener>>();
                return;
            }

            // Filling a new dictionary avoids modifying _listeners while enumerating it.
            Dictionary<EVENT_TYPE, List<IListener>> tempListeners = new Dictionary<EVENT_TYPE, List<IListener>>();

            foreach (var eventPair in _listeners)
            {
                // Remove Null listener
                for (int i = eventPair.Value.Count - 1; i >= 0; i--)
                {
                    if (eventPair.Value[i].Equals(null))
                        eventPair.Value.RemoveAt(i);
                }

                if (eventPair.Value.Count > 0)
                    tempListeners.Add(eventPair.Key, eventPair.Value);
            }
            _listeners = tempListeners;
        }

        /// <summary>
        /// Runs after each scene load, clearing listeners left from the previous scene.
        /// </summary>
        private void OnLevelWasLoaded()
        {
            // Remove redundant events from the event manager.
            RemoveRedundancies();
        }
    }
}
