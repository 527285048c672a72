// Stand-in for the milaTor widget manager: a widget (the coin shop, whose billing is never paid here) is only logged as opened.
using UnityEngine;

public class wSingleton<T> where T : new()
{
    public static T Instance = new T();
}

namespace milaTor.Widget
{
    public enum WidgetName { ShopPanle }

    public class WidgetManager
    {
        public void Push(WidgetName name, bool show)
        {
            Debug.Log("Widget opens: " + name);
        }
    }
}
