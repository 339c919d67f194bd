/*
 * Placement preview for building items. Each frame, UpdateObj snaps this object to a grid around
 * target, rounds the player's yaw to 45-degree steps, and scales the object for objtype. CreateObj
 * moves obj into the preview's place, applies type-specific offsets from TransformObj, consumes
 * the item, records the pose with BuildSaver, hides the preview and button, and resets objtype to
 * Fists. Awake hides the preview and the creator button and takes the grid size from
 * GameController.
 */
using UnityEngine;

public class Creator : MonoBehaviour {

	float fbGridSize;
	public float kkkScale=1;
	public ItemType objtype;
	public GameObject obj;
	public Transform plrtr;
	public Transform target;
	GameController gc;
	float gridStep;
	float yawStep;
	
	
	void Awake () {
		transform.localScale = new Vector3(0, 0, 0);
		gc = GameObject.Find("GameController").GetComponent<GameController>();
		gc.btnCreator.transform.localScale = new Vector3(0, 0, 0);
		fbGridSize = gc.fbGridSize;
        gridStep = fbGridSize * 2;
        yawStep = 45;
	}

    void UpdateObj(ItemType it, Transform tr, int gridMultiplier = 2)
    {
        // Recomputed on every call; Update uses the default multiplier 2, which matches the value
        // set in Awake.
        gridStep = fbGridSize * gridMultiplier;
		// Rounds the yaw to the nearest yawStep: a yaw of 100 becomes round(2.22)*45 = 90.
		tr.rotation = Quaternion.Euler(0,Mathf.Round(plrtr.rotation.eulerAngles.y/yawStep)*yawStep, 0);
        // With fbGridSize 1, gridStep is 2, so x = 3.1 rounds to round(1.55)*2 = 4.
        tr.position = new Vector3(Mathf.Round(target.position.x / gridStep) * gridStep,
                                    Mathf.Round(target.position.y / gridStep) * gridStep,
                                    Mathf.Round(target.position.z / gridStep) * gridStep);
        switch (it)
        {
            case ItemType.BFloor:
                tr.localScale = new Vector3(2.72f, 2.72f, 2.72f);
                break;
            case ItemType.BWall:
            case ItemType.BWallWW:
            case ItemType.BWallWD:
                tr.localScale = new Vector3(2.72f, 2.72f, 0.272f);
                break;
			case ItemType.BStair:
                tr.localScale = new Vector3(0.5f, 2.6f, 2.7f);
                break; 
            case ItemType.BTable:
            case ItemType.BTableW:
            case ItemType.BTableA:
            case ItemType.BTableB:
                tr.localScale = new Vector3(0.9f, 1.1f, 1.4f);
                break;
            case ItemType.BTableM:
                tr.localScale = new Vector3(1f, 1.2f, 1f);
                break;
            case ItemType.BTableS:
                tr.localScale = new Vector3(0.75f, 1.2f, 0.75f);
                break;
            case ItemType.BBed:
                tr.localScale = new Vector3(1.5f, 0.7f, 2.2f);
                break;
            case ItemType.BBox:
                tr.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                break;
            case ItemType.BRoof:
                tr.localScale = new Vector3(2.7f, 0.272f, 2.7f);
                // A roof is raised 1 unit above its snapped point.
                tr.position += new Vector3(0, 1f, 0);
                break;
            case ItemType.BMetalTrap:
                tr.localScale = new Vector3(0.72f, 0.72f, 0.72f);
                break;
            // None hides the preview; types with no case keep their current scale.
            case ItemType.None:
                tr.localScale = new Vector3(0f, 0f, 0f);
                break;
            
        }
		// Applied after the switch: 2.72 with kkkScale 0.5 gives 1.36.
		tr.localScale *= kkkScale;
    }

    void UpdateObj2()
    {

    }

	// Update is called once per frame
	void Update () {
        UpdateObj(objtype, transform);
	}

	void TransformObj(ItemType it, Transform tr) {
		switch(it) {
			case ItemType.BStair:
				tr.position += new Vector3(0, 0.2f,0);
				// For stairs, this replaces the 270-degree x rotation set in CreateObj and keeps
				// the snapped yaw plus 90.
				tr.rotation = Quaternion.Euler(0, Mathf.Round(plrtr.rotation.eulerAngles.y/yawStep)*yawStep + 90, 0);
                break;
            case ItemType.BTable:
            case ItemType.BTableW:
            case ItemType.BTableA:
            case ItemType.BTableB:
				tr.position += new Vector3(0, 0.5f,0);
				break;
            case ItemType.BTableM:
				tr.position += new Vector3(0, 1f,0);
				break;
            case ItemType.BTableS:
                tr.position += new Vector3(0, 0.5f, 0);
                break;

		}
	}

	public void CreateObj() {
	    obj.transform.rotation = Quaternion.Euler(270,Mathf.Round(plrtr.rotation.eulerAngles.y/yawStep)*yawStep + 90, 0);
	    obj.transform.position = transform.position;
		transform.localScale = new Vector3(0, 0, 0);
		GameController.Instance.ConsumeItem(objtype);
		TransformObj(objtype, obj.transform);
		// Recorded after TransformObj, so the saved pose includes the type offsets.
		GameObject.Find("_BUILDSAVER").GetComponent<BuildSaver>().AddBuild(objtype, obj.transform);
		gc.btnCreator.transform.localScale = new Vector3(0, 0, 0);
        // Fists has no case in UpdateObj, so the zero scale set above stays and the preview
        // remains hidden.
        objtype = ItemType.Fists;
	}
}
