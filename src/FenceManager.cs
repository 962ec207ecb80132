/*
 * Spawns the plasma fence prefabs that form the obstacles. Start places one fence three units
 * above the object tagged PlasmaMain and publishes this component in the static Instance. The
 * static buildNextFence then picks a prefab and tilt from the current PlasmaController.stage and
 * instantiates it at the given height. buildNextFence reads its prefabs through Instance, so it
 * works only after this Start has run.
 */
using UnityEngine;

public class FenceManager : MonoBehaviour {

	public static FenceManager Instance;

	public GameObject plasmaFenceA4;
	public GameObject plasmaFenceA5;
	public GameObject plasmaFenceB4;
	public GameObject plasmaFenceC1;
	public GameObject plasmaFenceDualA;

	// Use this for initialization
	void Start () {
	
		// If no object carries this tag, the next line throws and Instance is never set.
		GameObject plasmaMain=GameObject.FindGameObjectWithTag("PlasmaMain");
		Instantiate(plasmaFenceA5,new Vector3(0f,plasmaMain.transform.position.y+3f),Quaternion.identity);

		Instance = this;
	}

	// Update is called once per frame
	void Update () {
	
	}

	public static GameObject buildNextFence(float posY){

		int fenceRange = 0;
		GameObject fence = null;
		Vector3 pos = new Vector3 (0f, posY);
		Vector3 posC1 = new Vector3 (0f, posY + 2f);
		Quaternion rot = Quaternion.identity;
		Quaternion rot1 = Quaternion.Euler (0f, 0f, 10f);
		Quaternion rot2 = Quaternion.Euler (0f, 0f, -10f);

		//Generates Random numbers for various stages to show fences
		switch (PlasmaController.stage) {
		case PlasmaController.Stage.Stage1:
			// Integer Random.Range excludes its upper bound, so Stage1 yields 0 to 2 (upright
			// fences only) and Stage5's Range(8, 9) always yields 8, the raised C1 fence.
			fenceRange = Random.Range (0, 3);
			break;
		case PlasmaController.Stage.Stage2:
			fenceRange = Random.Range (3, 7);
			break;
		case PlasmaController.Stage.Stage3:
			fenceRange = Random.Range (0, 7);
			break;
		case PlasmaController.Stage.Stage4:
			fenceRange = Random.Range (0, 8);
			break;
		case PlasmaController.Stage.Stage5:
			fenceRange = Random.Range (8, 9);
			break;
		case PlasmaController.Stage.Stage6:
			fenceRange = Random.Range (0, 9);
			break;
		default:
			fenceRange = Random.Range (0, 9);
			break;
		}

		// Cases 3 to 6 tilt A4 or B4 by 10 degrees either way about z; case 8 alone uses posC1,
		// two units higher.
		switch (fenceRange) {
		case 0:
			fence = Instantiate (FenceManager.Instance.plasmaFenceA4,
				pos, rot);
			break;

		case 1:
			fence = Instantiate (FenceManager.Instance.plasmaFenceA5,
				pos, rot);
			break;
		case 2:
			fence = Instantiate (FenceManager.Instance.plasmaFenceB4,
				pos, rot);
			break;
		case 3:
			fence = Instantiate (FenceManager.Instance.plasmaFenceA4,
				pos, rot1);
			break;
		case 4:
			fence = Instantiate (FenceManager.Instance.plasmaFenceB4,
				pos, rot1);
			break;
		case 5:
			fence = Instantiate (FenceManager.Instance.plasmaFenceA4,
				pos, rot2);
			break;
		case 6:
			fence = Instantiate (FenceManager.Instance.plasmaFenceB4,
				pos, rot2);
			break;
		case 7:
			fence = Instantiate (FenceManager.Instance.plasmaFenceDualA,
				pos, rot);
			break;
		case 8:
			fence = Instantiate (FenceManager.Instance.plasmaFenceC1,
				posC1, rot);
			break;
		default:
			fence = Instantiate (FenceManager.Instance.plasmaFenceA4,
				pos, rot);
			break;
		}

		return fence;
	}
}
