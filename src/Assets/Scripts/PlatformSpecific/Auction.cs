/*
 * Unity component exposing a frame texture field; its lifecycle callbacks are empty.
 */
using UnityEngine;

public class Auction : MonoBehaviour {

	private static Auction _instance;

	public Texture2D frameTexture;
	
	private void Awake() {
	}
	
	private void Start() {
	}
	
	private void Update() {
	}
}
