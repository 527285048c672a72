using System.Collections.Generic;

namespace GameDataEditor
{
    public class GDECarData : IGDEData
    {
        public string toshow;
        public bool isunlcok;
        public int money;
        public float buycarneedrealmoney;
        public string buycarkeykey;
        public int upDateMoney;
        public int nowLevel;
        public float speed;
        public float speedAdd;
        public float handl;
        public float handlAdd;
        public GDEItemData nowpaint;
        public GDEItemData nowwheel;
        public List<GDEItemData> paint_list;
        public List<GDEItemData> wheel_list;
        public List<GDEItemData> borad_list;
    }
}
