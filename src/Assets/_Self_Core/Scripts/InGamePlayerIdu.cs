using UnityEngine;

public class InGamePlayerIdu : MonoBehaviour
{
}
