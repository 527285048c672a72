using UnityEngine;

public class CarParkGameRule : MonoBehaviour
{
    public float time = 120;

    public CarParkUICtrl ui;

    void Update()
    {
        this.time -= Time.deltaTime;
        if (this.time <= 0)
        {
            this.time = 0;
            this.ui.OpenFail();
        }
    }
}
