// Stand-ins for two asset-store scripts: the minimap asset's canvas (MapCanvasController) and the
// follow-camera asset (Utiltiy.VehicleCamera). Fields only: the game only points them at the vehicle.
using UnityEngine;

public class MapCanvasController : MonoBehaviour
{
	public Transform playerTransform;
}

namespace Utiltiy
{
	public class VehicleCamera : MonoBehaviour
	{
		public Transform target;
	}
}
