/*
 * Places customers at street spawn points and moves the main camera to the view that matches the
 * shared attended-customer counter. Awake fills a table that maps each spawn order to one of seven
 * spawn ids. Start then calls AllocatePositions, which may reset the counter, and only after that
 * reads the counter to pick the camera position. The order matters, because the camera must use
 * the counter after any reset.
 */
using UnityEngine;

public class CustomerStreetHandler : MonoBehaviour
{
	public RectTransform[] customerSpawnPositions;
	public bool[] isPositionAllocated;
	public GameObject[] customers;

	public Vector3[] cameraPos;
	public ShowCustomerStars customerLocks;

	/// <summary>
	/// The spawn ids cycle 0 to 6, so customerSpawnPositions and cameraPos each need at least seven
	/// entries.
	/// </summary>
	private int[] customerSpawnID = new int[106];

	/// <summary>
	/// Spawn ids cycle 0 to 6, giving 0,1,...,6,0,1,... across 106 entries, so the seven spawn
	/// points can be filled from any spawn order up to 99.
	/// </summary>
	void Awake()
	{
		int j = 0;
		for (int i = 0; i < customerSpawnID.Length; i++) {
			customerSpawnID [i] = j;
			j++;
			// j wraps back to 0 after reaching 7, so for example entry 9 holds 2 and entry 13
			// holds 6.
			if(j % 7 == 0)
			{
				j = 0;
			}
		}
	}


	// Use this for initialization
	void Start ()
	{
		AllocatePositions();
		int id = GameplayConstants.totalCustomersAttendedAtleastOnce;
		// For example, a counter of 9 gives spawn id 2, so the camera moves to cameraPos[2].
		Camera.main.transform.localPosition = cameraPos[customerSpawnID[id]];
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void AllocatePositions ()
	{
		bool isFreshInitialize = true;

		// The placement is fresh only when no slot is marked as allocated yet.
		foreach (bool b in isPositionAllocated) {
			if (b) {
				isFreshInitialize =  false;
				break;
			}
		}

		int customerSpawnOrder = GameplayConstants.totalCustomersAttendedAtleastOnce;
		// Any multiple of 100, including 0 on a first play, restarts the sequence and shows the
		// customer lock popup.
		if (customerSpawnOrder % 100 == 0) {
			customerSpawnOrder = 0;
			GameplayConstants.totalCustomersAttendedAtleastOnce = 0;
			customerLocks.ShowCustomerLocks();
		}

		if (isFreshInitialize) {
			for (int i = 0; i < customerSpawnPositions.Length; i++) {
				// Both the customer index and the spawn id come from the running order. With an
				// order of 5 and seven positions, customers 5 to 11 go to spawn ids 5, 6, 0, 1, 2,
				// 3 and 4.
				customers [customerSpawnOrder].transform.position = customerSpawnPositions [customerSpawnID [customerSpawnOrder]].position;
				customers [customerSpawnOrder].SetActive (true);
				isPositionAllocated [i] = true;
				customerSpawnOrder ++;
			}
		} 
		else 
		{
			// Later calls fill only the slots still free. The incremented order stays local and is
			// not written back to the counter.
			for (int i = 0; i < customerSpawnPositions.Length; i++) {
				if (!isPositionAllocated [i]) {
					customers [customerSpawnOrder].transform.position = customerSpawnPositions [customerSpawnID [customerSpawnOrder]].transform.position;
					customers [customerSpawnOrder].SetActive (true);
					isPositionAllocated [i] = true;
					customerSpawnOrder ++;
				}
			}
		}
	}
}
