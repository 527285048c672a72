namespace GameDataEditor
{
    public class GDEUserData : IGDEData
    {
        public int money;
        public string nowcar;
    }
}
