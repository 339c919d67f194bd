// Stand-in for the analytics wrapper (scene object "LANRIDORFlurry"): events are only logged.
public class LANRIDORFlurry : UnityEngine.MonoBehaviour
{
    public void pSetEventKeyVal(string key, string value) => UnityEngine.Debug.Log("Event: " + key + " = " + value);
}
