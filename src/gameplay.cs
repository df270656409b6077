using UnityEngine;

public class gameplay : MonoBehaviour
{
	// The vehicle picked on the vehicle screen: 0, 1 or 2.
	public static int count;
}
