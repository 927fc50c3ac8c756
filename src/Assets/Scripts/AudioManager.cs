/*
 * Plays background music through a lazily created singleton that owns one AudioSource placed under
 * the main camera. Callers only set the wanted state with Play, Stop or SetSound and edit the
 * playlist. The per-frame Update runs a small state machine of stopped, loading, playing and
 * fadingOut. It picks a random playlist entry and resolves it to a clip from the scene's Music
 * object, an asset bundle or a web stream, then moves between states as clips finish or fade.
 * stateTime is reset on state entries and times the fade, and the music preference is read from
 * PlayerPrefs once when the object is created.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Backing field for Instance; cleared on quit so the next access builds a fresh object.
    /// </summary>
    private static AudioManager _instance;
    private AudioSource source;
    /// <summary>
    /// Pending web download for a streamed clip; disposed before each new request and checked in
    /// the playing state to tell a stream still downloading from a song that has ended.
    /// </summary>
    private WWW sourceWWW = null;
    public enum PlayState { stopped, loading, playing, fadingOut };
    public PlayState curState;
    /// <summary>
    /// Target that Update moves curState toward; Play and Stop only set this, and the actual
    /// transitions happen in Update.
    /// </summary>
    public PlayState wantedState;
    /// <summary>
    /// Seconds since the current state began; Update adds deltaTime every frame and state entries
    /// reset it to zero.
    /// </summary>
    public float stateTime = 0.0f;
    public string playing;
    public const float fadeTime = 1.0f;
    public List<string> playList = new List<string>();
    /// <summary>
    /// False when the music preference is off; Update will not start a new song while it is false.
    /// </summary>
    private bool isEnabled = true;

    public static AudioManager Instance
    {
        get
        {
            // First access creates the GameObject and a non-looping, fully 2D (panLevel 0)
            // AudioSource, then Init applies the saved preference. Init calls SetSound, which
            // reads Instance again, but _instance is already assigned by then so this does not
            // recurse.
            if (_instance == null)
            {
                GameObject go = new GameObject("AudioManager");
                _instance = go.AddComponent<AudioManager>();
                _instance.source = go.AddComponent<AudioSource>();
                _instance.source.loop = false;
                _instance.source.volume = 1.0f;
                _instance.source.panLevel = 0;
                _instance.source.playOnAwake = false;
                // Requires Camera.main to exist when Instance is first read.
                go.transform.parent = Camera.main.gameObject.transform;
                _instance.Init();
            }

            return _instance;
        }
    }

    // Only gets called when the game is unloaded.
    public void OnApplicationQuit()
    {
        _instance = null;
    }

    private void Init()
    {
        DontDestroyOnLoad(gameObject);
        curState = PlayState.stopped;

        // A missing "music" key defaults to 1, so music starts enabled.
        bool isMusicOn = PlayerPrefs.GetInt("music", 1) == 1;
        SetSound(isMusicOn);
    }

    public void AddSongToPlayList(string url)
    {
        playList.Add(url);
    }

    public void ClearPlayList()
    {
        playList.Clear();
    }

    public void Play()
    {
        // Only records the wish; Update starts a song once the state is stopped, the playlist is
        // non-empty and sound is enabled.
        wantedState = PlayState.playing;
    }

    // Do a fade out over the time specified, and make sure the object is no
    // longer a child of the main camera.
    public void Stop()
    {
        gameObject.transform.parent = null;

        wantedState = PlayState.stopped;

        // Only a playing track fades: an sTween audio tween runs over fadeTime, and Update stops
        // the source once stateTime passes fadeTime plus 0.2 s. A loading or stopped source is
        // stopped at once.
        if(curState == PlayState.playing)
        {
            curState = PlayState.fadingOut;
            stateTime = 0.0f;
			sTween.audioTo(gameObject, fadeTime, 0f, 0f, null);
        }
        else if(curState == PlayState.fadingOut)
        {
            // Do nothing, we're already doing a fade out
        }
        else
        {
            source.Stop();
            curState = PlayState.stopped;
            playing = "";
        }
    }

    /// <summary>
    /// Replaces the playlist with one entry. Stop runs first so a current song fades, and the new
    /// song starts only after Update sees the stopped state, about 1.2 s later if a fade was
    /// running.
    /// </summary>
    public void Play(string url)
    {
        this.Stop();
        playList.Clear();
        playList.Add(url);
        this.Play();
    }

    public void Update()
    {
        Update(Time.deltaTime);
    }

    /// <summary>
    /// Public overload so callers can advance the state machine with their own time step.
    /// </summary>
    public void Update(float deltaTime)
    {
        stateTime += deltaTime;
        if(curState == PlayState.stopped)
        {
            if(wantedState == PlayState.playing)
            {
                if(playList.Count > 0 && isEnabled)
                {
                    // Random.Range with int bounds excludes the maximum, so i is always a valid
                    // index; for example, 3 entries give 0, 1 or 2.
                    int i = UnityEngine.Random.Range(0, playList.Count);

                    // When a "Music" object is in the scene, the name is looked up in its clips
                    // and then in its asset-bundle file names; without that object, non-iOS builds
                    // stream an .ogg from the server instead.
                    GameObject go = GameObject.Find("Music");
                    if (go)
                    {
                        Music m = go.GetComponent<Music>();
                        if (m)
                        {
                            for (int j = 0; j < m.music.Length; j = j + 1)
                            {
                                if (m.music[j].name == playList[i])
                                {
                                    // At listener volume 0 nothing is assigned or played, but the
                                    // state still becomes playing and the playing branch then sees
                                    // a silent source.
                                    if (AudioListener.volume > 0)
                                    {
                                        source.clip = m.music[j];
                                        DontDestroyOnLoad(source.clip);
                                        source.volume = 1.0f;
                                        source.Play();
                                    }
                                    curState = PlayState.playing;
                                    stateTime = 0.0f;
                                    break;
                                }
                            }
                            for (int j = 0; j < m.musicFile.Length; j = j + 1)
                            {
                                if (m.musicFile[j] == playList[i])
                                {
                                    if (AudioListener.volume > 0)
                                    {
                                        // A matching file name loads the clip from
                                        // GameManager.cardAssetBundle under that same name.
                                        source.clip = (AudioClip)GameManager.cardAssetBundle.Load(playList[i]);
                                        DontDestroyOnLoad(source.clip);
                                        source.volume = 1.0f;
                                        source.Play();
                                    }
                                    curState = PlayState.playing;
                                    stateTime = 0.0f;
                                    break;
                                }
                            }
                        }
                    }
                    else if (!(Application.platform == RuntimePlatform.IPhonePlayer))  // ios does not support streaming
                    {
                        if (AudioListener.volume > 0)
                        {
                            if (sourceWWW != null)
                                sourceWWW.Dispose();

                            // The address is built from the entry name plus .ogg; the clip is
                            // taken from the download at once, but it plays only after the loading
                            // branch sees it ready.
                            sourceWWW = new WWW("http://www.game-studio.example/music/" + playList[i] + ".ogg");
                            source.clip = sourceWWW.audioClip;
                            DontDestroyOnLoad(source.clip);
                        }
                        curState = PlayState.loading;
                        stateTime = 0.0f;
                    }
                    // Records the picked name even when no source matched it.
                    playing = playList[i];
                }
            }
        }
        else if(curState == PlayState.loading)
        {
            // Waits until the streamed clip reports isReadyToPlay before starting it at full
            // volume.
            if(!source.isPlaying)
            {
                if(source.clip != null && source.clip.isReadyToPlay)
                {
                    source.volume = 1.0f;
                    source.Play();
                    curState = PlayState.playing;
                    stateTime = 0.0f;
                }
            }
        }
        else if(curState == PlayState.playing)
        {
            // A silent source ends the song only when there is no stream or the stream has fully
            // downloaded; while a stream is still downloading, the state stays playing.
            if(!source.isPlaying)
            {
                if (sourceWWW != null && sourceWWW.progress >= 1)
                {
                    Debug.Log("AudioManager stopping, www progress is " + sourceWWW.progress);
                    curState = PlayState.stopped;
                }
                else if (sourceWWW == null)
                {
                    curState = PlayState.stopped;
                }
            }
        }
        else if(curState == PlayState.fadingOut)
        {
            // The extra 0.2 s past fadeTime gives the tween time to reach silence before the
            // source is cut.
            if(stateTime >= fadeTime + 0.2f)
            {
                source.Stop();
                curState = PlayState.stopped;
                playing = "";
            }
        }
    }

    /// <summary>
    /// Sets the enabled flag and the wanted state together; turning sound off also stops, or fades
    /// out, the current song.
    /// </summary>
    public static void SetSound(bool isSoundOn)
	{
		if (isSoundOn)
		{
			Instance.isEnabled = true;
			Instance.Play();
			
		}else
		{
            Instance.isEnabled = false;
			Instance.Stop();
		}
	}
}
