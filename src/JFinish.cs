using UnityEngine;

public class JFinish : MonoBehaviour {
	
	public Rigidbody who;
	int nextPort = 0;
	
	// Ports are passed in order from 0: true for the next port, which then counts as passed, and
	// for one already passed; false for a port reached out of order.
	public bool PassPort(int nr) {
		if(nr == nextPort)
			nextPort++;
		return nr < nextPort;
	}
}
