/*
 * Unity component exposing two public, inspector-editable arrays: audio clips and strings.
 */
using UnityEngine;

public class Music : MonoBehaviour {
	public AudioClip[] music;
	public string[] musicFile;
}
