using System.Collections.Generic;
using GameDataEditor;

public class Main
{
    private static Main main;

    public static Main Sington()
    {
        if (main == null)
        {
            main = new Main();
            GDEDataManager.Init("gde_data");
        }
        return main;
    }

    public List<string> GetKeysBySchema(string schema)
    {
        List<string> keys;
        GDEDataManager.GetAllDataKeysBySchema(schema, out keys);
        return keys;
    }

    public GDEUserData GetUserData()
    {
        GDEUserData user;
        GDEDataManager.DataDictionary.TryGetCustom("user", out user);
        return user;
    }
}
