// Stand-in for the WelbeVel cross-promotion SDK: the more-games page is only logged as opened.
using UnityEngine;

namespace WelbeVel.Common
{
    public class Singleton<T> where T : new()
    {
        static T instance = new T();

        public static T GetInstance()
        {
            return instance;
        }
    }
}

namespace WelbeVel.MoreGames
{
    public class MoreGamesManager
    {
        public void Show()
        {
            Debug.Log("More games page opens");
        }
    }
}
