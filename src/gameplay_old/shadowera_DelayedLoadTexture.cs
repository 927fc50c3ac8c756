/*
 * Loads card textures only when needed. Registrations are kept in parallel name/object lists and
 * preloaded. The first time the main camera renders the object, one coroutine per registration
 * sets either the main texture or the _Mask texture. Textures come from asset bundles chosen by
 * name prefix, with a fallback to Resources, or are downloaded when dynamic textures are enabled.
 * Failures retry with a trimmed name, a default mask, or back000. OnBecameInvisible clears the
 * textures and destroys the downloaded ones, so the next render loads them again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DelayedLoadTexture : MonoBehaviour {
	/// <summary>
	/// Index i in textureNames pairs with index i in objects, and the same holds for the mask
	/// lists; the Register methods keep them in step.
	/// </summary>
	List<string> textureNames = new List<string>();
	List<GameObject> objects = new List<GameObject>();
	
	List<string> maskTextureNames = new List<string>();
	List<GameObject> maskObjects = new List<GameObject>();
	
	bool loaded = false;
	
	/// <summary>
	/// Only downloaded textures are tracked here, so only they are destroyed; bundle and Resources
	/// textures are not added.
	/// </summary>
	List<Texture2D> downloadedTextures = new List<Texture2D>();
	
	/// <summary>
	/// Leaves downloadedTextures and the textures already on materials alone; only
	/// OnBecameInvisible releases those.
	/// </summary>
	public void ResetTextures() {
		textureNames.Clear();
		objects.Clear();
		maskTextureNames.Clear();
		maskObjects.Clear();
		loaded = false;
	}
	
	public void RegisterTexture(GameObject obj, string textureName) {
		textureNames.Add(textureName);
		objects.Add(obj);
		
		TexturePreloader.PreloadTexture(textureName);
	}
	
	public void RegisterMask(GameObject obj, string maskTextureName) {
		maskTextureNames.Add(maskTextureName);
		maskObjects.Add(obj);
		
		TexturePreloader.PreloadTexture(maskTextureName);
	}
	
	IEnumerator SetTextureFromBundle(string name, GameObject obj, bool isMask) {
		Texture2D tex;
		if (!BuildConfig.enableDynamicTextures) {
			// The name prefix picks the bundle: "ex" or "sf" use their own bundles, and any other
			// name uses the default bundle.
			if (name.StartsWith("ex")) {
				tex = (Texture2D) GameManager.cardAssetBundleDP.Load(name);
			} else if (name.StartsWith("sf")) {
				tex = (Texture2D) GameManager.cardAssetBundleSF.Load(name);
			} else {
				tex = (Texture2D) GameManager.cardAssetBundle.Load(name);
			}
			if (tex == null) {
				tex = (Texture2D) Resources.Load(name);
			}
			if (tex == null) {
				Debug.LogWarning("**** Texture " + name + " not found");
				// TrimEnd strips every trailing 'b' or 'f', so "abcbb" becomes "abc". A failing
				// trimmed name then falls back to back000, and the chain stops when back000 itself
				// fails.
				if (name.EndsWith("b")) {
					name = name.TrimEnd(new char[]{'b'});
					StartCoroutine(SetTextureFromBundle(name, obj, isMask));
				} else if (name.EndsWith("f")) {
					name = name.TrimEnd(new char[]{'f'});
					Debug.Log("   Retrying with " + name);
					StartCoroutine(SetTextureFromBundle(name, obj, isMask));
				} else if (name.EndsWith("fm")) {
					tex = ((Texture2D) Resources.Load("cards/se000fm"));
					obj.transform.renderer.material.SetTexture("_Mask", tex);
				} else if (name != "back000") {
					Debug.Log("   Fallback to back000");
					StartCoroutine(SetTextureFromBundle("back000", obj, isMask));
				}
			} else {
				if (!isMask) {
					obj.transform.renderer.material.mainTexture = tex;
				} else {
					obj.transform.renderer.material.SetTexture("_Mask", tex);
				}
			}
		} else {
			if (!isMask) {
				// A loading placeholder is shown and the mask cleared while the download runs.
				obj.transform.renderer.material.mainTexture = ((Texture2D) Resources.Load("cards/loading"));
			} else {
				obj.transform.renderer.material.SetTexture("_Mask", null);
			}
			var url = "http://cdn.cardgame.example/512/" + name;
			// Names ending in "fm" are fetched as .png, and all other names as .jpg.
			if (name.EndsWith("fm")) {
				url += ".png";
			} else {
				url += ".jpg";
			}
			
			Debug.Log("Downloading texture " + url);
			var www = new WWW(url);
			
			yield return www;
			if (www.error != null) {
				Debug.LogWarning("WWW Error: " + www.error);
				if (name.EndsWith("b")) {
					name = name.TrimEnd(new char[]{'b'});
					StartCoroutine(SetTextureFromBundle(name, obj, isMask));
				} else if (name.EndsWith("f")) {
					name = name.TrimEnd(new char[]{'f'});
					Debug.Log("   Retrying with " + name);
					StartCoroutine(SetTextureFromBundle(name, obj, isMask));
				} else if (name.EndsWith("fm")) {
					tex = ((Texture2D) Resources.Load("cards/se000fm"));
					obj.transform.renderer.material.SetTexture("_Mask", tex);
				} else if (name != "back000") {
					Debug.Log("   Fallback to back000");
					StartCoroutine(SetTextureFromBundle("back000", obj, isMask));
				}
			} else {
				tex = www.texture;
				// Compressed and recorded so that OnBecameInvisible can destroy it.
				tex.Compress(true);
				downloadedTextures.Add(tex);
				if (!isMask) {
					obj.transform.renderer.material.mainTexture = tex;
				} else {
					obj.transform.renderer.material.SetTexture("_Mask", tex);
				}
			}
		}
	}
	
	void OnWillRenderObject() {
		// Renders from other cameras never trigger loading; the main camera is accepted under
		// either name.
		if (Camera.current.name != "MainCamera" && Camera.current.name != "Main Camera") {
			return;
		}
		if (loaded) {
			return;
		}
		
		for (int i = 0; i < objects.Count; i++) {
			StartCoroutine(SetTextureFromBundle(textureNames[i], objects[i], false));
		}
		
		for (int i = 0; i < maskObjects.Count; i++) {
			StartCoroutine(SetTextureFromBundle(maskTextureNames[i], maskObjects[i], true));
		}
		
		// Set after the coroutines start, so later frames do not start them again until
		// OnBecameInvisible resets it.
		loaded = true;
	}
	
	void OnBecameInvisible() {
		if (!loaded) {
			return;
		}
		// Clears the materials before the downloaded textures are destroyed, so no material keeps
		// a reference to a destroyed texture.
		for (int i = 0; i < objects.Count; i++) {
			objects[i].transform.renderer.material.mainTexture = null;
		}
		for (int i = 0; i < maskObjects.Count; i++) {
			maskObjects[i].transform.renderer.material.SetTexture("_Mask", null);
		}
		foreach (Texture2D t in downloadedTextures) {
			Destroy(t);
		}
		downloadedTextures.Clear();
		loaded = false;
	}
}
