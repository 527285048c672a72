using System;
using UnityEngine;

public class DailyBonusCtrl : MonoBehaviour
{
    public Garage garage;

    public int bonus = 200;

    public static bool IsGot()
    {
        return PlayerPrefs.GetInt("DailyBonus") == DateOnly.FromDateTime(DateTime.Today).DayNumber;
    }

    public void OnGet()
    {
        this.garage.GainCount(this.bonus);
        PlayerPrefs.SetInt("DailyBonus", DateOnly.FromDateTime(DateTime.Today).DayNumber);
        this.gameObject.SetActive(false);
    }
}
