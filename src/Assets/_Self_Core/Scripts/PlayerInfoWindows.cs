using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class PlayerInfoWindows : MonoBehaviour
{
    public Text carName;

    public Text level;

    public void LoadData(GDECarData car)
    {
        this.carName.text = car.Key;
        this.level.text = string.Empty + car.nowLevel;
    }
}
