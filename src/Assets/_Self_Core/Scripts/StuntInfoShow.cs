using UnityEngine;

public class StuntInfoShow : MonoBehaviour
{
}
