// Stand-in for NotificationGCMLib's NotificationCenter: a notification is sent by SendMessage to each live observer of its name.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace NotificationGCMLib
{
    public class NotificationCenter
    {
        public static NotificationCenter DefaultCenter = new NotificationCenter();
        List<(Component observer, string name)> observers = new List<(Component, string)>();

        public class Notification
        {
            public Component sender;
            public string name;
            public Hashtable data;
        }

        public void AddObserver(Component observer, string name)
        {
            observers.Add((observer, name));
        }

        public void PostNotification(Component sender, string name, Hashtable data = null)
        {
            observers.RemoveAll(o => o.observer.destroyed);
            var note = new Notification { sender = sender, name = name, data = data };
            foreach (var o in observers.FindAll(o => o.name == name))
            {
                o.observer.gameObject.SendMessage(name, note);
            }
        }
    }
}
