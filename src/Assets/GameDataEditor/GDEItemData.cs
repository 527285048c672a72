using UnityEngine;

namespace GameDataEditor
{
    public class GDEItemData : IGDEData
    {
        public bool isunlcok;
        public int money;
        public Color paintcolor;
        public string icon;
    }
}
