using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HistoryPhraseRemove : MonoBehaviour {

    float _duration;
    public float time = 5;

    /// <summary>
    /// _duration keeps the largest duration seen; each time it is enabled, time is reset to that
    /// value, so the countdown starts again.
    /// </summary>
    void OnEnable()
    {
        if(time > _duration)
        {
            _duration = time;
        }
        else
        {
            time = _duration;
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
