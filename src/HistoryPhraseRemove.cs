using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HistoryPhraseRemove : MonoBehaviour {

    float _time;
    public float time = 5;

    /// <summary>
    /// _time keeps the largest duration seen; each time it is enabled, time is reset to that value,
    /// so the countdown starts again.
    /// </summary>
    void OnEnable()
    {
        if(time > _time)
        {
            _time = time;
        }
        else
        {
            time = _time;
        }

    }

	// Update is called once per frame
	void Update () {

        time -= Time.deltaTime;

        if (time <= 0)
        {
            Hide();
        }
	}
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
