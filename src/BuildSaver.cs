/*
 * Keeps a fixed ring of Build slots that AddBuild fills. SaveAllBuilds writes every slot in use to
 * PlayerPrefs, and LoadAllBuilds restores each saved slot by instantiating the Resources prefab
 * named after its item type. Update triggers the load once, after ten frames.
 */
using UnityEngine;

public class BuildSaver : MonoBehaviour {

    public Build[] builds;
    private int framesWaited;
    public int currentNum;

    public void AddBuild(ItemType it, Transform tr)
    {
        // The index advances before writing, so slots wrap: with 3 slots and currentNum at 2, the
        // next build goes to slot 0 and replaces what was stored there.
        currentNum += 1;
        if (currentNum >= builds.Length)
        {
            currentNum = 0;
        }
        builds[currentNum].it = it;
        builds[currentNum].x = tr.position.x;
        builds[currentNum].y = tr.position.y;
        builds[currentNum].z = tr.position.z;
        builds[currentNum].a = tr.rotation.eulerAngles.x;
        builds[currentNum].b = tr.rotation.eulerAngles.y;
        builds[currentNum].c = tr.rotation.eulerAngles.z;
    }

    public void SaveAllBuilds()
    {
        Debug.Log("START SAVE ALL BUILDINGS");
        for (int i = 0; i < builds.Length; i++ )
        {
            // Slots with type None are not written.
            if (builds[i].it != ItemType.None)
            {
                // Keys are "bd", the slot index, then a field letter; slot 3's x is stored as
                // "bd3x".
                PlayerPrefs.SetString("bd" + i.ToString() + "t", builds[i].it.ToString());
                PlayerPrefs.SetFloat("bd" + i.ToString() + "x", builds[i].x);
                PlayerPrefs.SetFloat("bd" + i.ToString() + "y", builds[i].y);
                PlayerPrefs.SetFloat("bd" + i.ToString() + "z", builds[i].z);
                PlayerPrefs.SetFloat("bd" + i.ToString() + "a", builds[i].a);
                PlayerPrefs.SetFloat("bd" + i.ToString() + "b", builds[i].b);
                PlayerPrefs.SetFloat("bd" + i.ToString() + "c", builds[i].c);
            }
        }
        PlayerPrefs.SetInt("currentNum", currentNum);
        Debug.Log("SAVE ALL BUILDINGS");
    }
    public void LoadAllBuilds()
    {
        // Restoring currentNum lets new builds continue around the ring from where the last save
        // left off.
        currentNum = (PlayerPrefs.HasKey("currentNum")) ? PlayerPrefs.GetInt("currentNum") : 0;
        
        for (int i = 0; i < builds.Length; i++)
        {

            // A slot loads only if its type key exists, and Resources.Load resolves the prefab by
            // the enum name.
            if (PlayerPrefs.HasKey("bd" + i.ToString() + "t"))
            {
                Instantiate(Resources.Load(PlayerPrefs.GetString("bd" + i.ToString() + "t")),
                            new Vector3(PlayerPrefs.GetFloat("bd" + i.ToString() + "x"), PlayerPrefs.GetFloat("bd" + i.ToString() + "y"), PlayerPrefs.GetFloat("bd" + i.ToString() + "z")),
                            Quaternion.Euler(PlayerPrefs.GetFloat("bd" + i.ToString() + "a"), PlayerPrefs.GetFloat("bd" + i.ToString() + "b"), PlayerPrefs.GetFloat("bd" + i.ToString() + "c")));
            }
        }
    }

    void Update()
    {
        // Loading waits ten frames so that other objects can initialise first; after that,
        // framesWaited is parked at 20 so the load runs only once.
        if(framesWaited < 10)
        {
            framesWaited++;
        }
        else if (framesWaited == 10)
        {
            framesWaited = 20;
            LoadAllBuilds();
        }
    }
    

}
