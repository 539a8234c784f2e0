/*
 * A singleton that persists across scenes and plays the click and touch clips as one-shots on its
 * required AudioSource, so overlapping sounds do not cut each other off.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioPlay : MonoBehaviour {
    #region variable
    [SerializeField] private AudioClip clickClip, touchClip;
    public AudioSource myAudio;
    public static AudioPlay Inst;
    #endregion

    private void Awake() {
        if (Inst == null) {
            Inst = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if (Inst != this) {
            Destroy(this.gameObject);
        }
    }

    void Start () {
        // Replaces any inspector value with this object's own AudioSource, which RequireComponent
        // guarantees.
        myAudio = GetComponent<AudioSource>();
    }
	
    public void PlayClick() {
        myAudio.PlayOneShot(clickClip);
    }

    public void PlayTouch() {
        myAudio.PlayOneShot(touchClip);
    }
}
