// Stand-in for SWS.splineMove, the waypoint mover: it follows no path, and only keeps whether it
// is moving.
using UnityEngine;

namespace SWS {
	public class splineMove : MonoBehaviour {
		public bool moving = true;
		public void Stop () {
			moving = false;
		}
	}
}
