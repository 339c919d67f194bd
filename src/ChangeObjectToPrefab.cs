/*
 * Editor tool that also runs in edit mode. When doIt is ticked, it replaces each listed Transform
 * with a prefab instance at the same position and rotation, parented here. An empty list is first
 * filled from child Tree components.
 */
using UnityEngine;
using System.Linq;

[ExecuteInEditMode]
public class ChangeObjectToPrefab : MonoBehaviour {

    public Transform[] objects;
    public Object prefab;
    public bool doIt;

    void Start()
    {
        if(objects == null || objects.Length == 0)
        objects = GetComponentsInChildren<Tree>().Select(ob => ob.GetComponent<Transform>()).ToArray();
    }

    void Update () {
	    if(doIt) {
            for (int i = 0; i < objects.Length; i++) {
                Transform t = objects[i];
                GameObject g = Instantiate(prefab, t.position, t.rotation) as GameObject;
                g.name = prefab.name;
                g.transform.parent = transform;
                DestroyImmediate(objects[i].gameObject);
                // The copy takes the original's place, so a later tick swaps the copies.
                objects[i] = g.transform;
            }
            // Clearing the flag makes the swap run once per tick of doIt.
            doIt = false;
        }
	}
}
