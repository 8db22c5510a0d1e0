/*
 * Shows a player's collected memories as an in-game panel with two views: a grid of icons and a
 * single opened memory. mandaMemos stores a copy of the posts, atualizaMemos downloads each icon
 * into its numbered slot, and clicking an icon starts preencheUmaMemo, which downloads that
 * memory's video, picture or audio. Update drives everything from the flags displayAberto,
 * precisaAtualizar, vendoTodasMemo and vendoUmaMemo, and acts only when the connection's player
 * exists and its mode is "alone". While one memory is open, OnGUI offers to send it to the TV
 * object or hand it to the player's memory manager.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class inventarioScript : MonoBehaviour
{
    /// <summary>
    /// True while the panel is open; when false, Update hides every panel each frame and resets the
    /// content kind.
    /// </summary>
    public bool displayAberto;
    /// <summary>
    /// Set to request a rebuild of the icon grid; atualizaMemos clears it at its first step, so one
    /// request starts one rebuild.
    /// </summary>
    public bool precisaAtualizar;
    /// <summary>
    /// Grid view and single-memory view; Update sets one and clears the other each time it switches
    /// between them.
    /// </summary>
    public bool vendoTodasMemo;
    public bool vendoUmaMemo;
    /// <summary>
    /// Own copy of the posts to show, created only by mandaMemos; atualizaMemos reads it, so
    /// mandaMemos must run before a rebuild is requested.
    /// </summary>
    private UnityScript.Lang.Array _copiaMemos;
    public Texture fundoMemo;
    public GameObject conexao;
    public WordPress WPConn;
    /// <summary>
    /// Kind of content in the open memory: "video", "picture", "audio" or null. preencheUmaMemo
    /// sets it, and tocaMemo and the click handling read it.
    /// </summary>
    private string _textureMode;
    public bool buttomMemo;
    public bool interacaoComMemo;
    public bool colisaoComPlayer;
    /// <summary>
    /// Memory currently open, taken from the clicked icon; the OnGUI buttons send or hand over this
    /// post.
    /// </summary>
    private WPPost pData;
    /// <summary>
    /// Number of icon slots filled by the last atualizaMemos run.
    /// </summary>
    public int numMemosDisplay;

    public void Start()
    {
        precisaAtualizar = false;
        displayAberto = false;
        vendoTodasMemo = false;
        vendoUmaMemo = false;
        buttomMemo = false;
        interacaoComMemo = false;
    }

    public void Update()
    {
        // The connection component supplies the player and the mode; nothing below runs until a
        // player exists and the mode is "alone".
        GameObject thePlayer = (conexao.GetComponent(typeof(ConnectionScript)) as ConnectionScript).thePlayer;
        if (thePlayer != null && (conexao.GetComponent(typeof(ConnectionScript)) as ConnectionScript).mode == "alone")
        {
            if (!displayAberto)
            {
                // Closed panel: every child of each panel except its close button is switched off,
                // then the panel itself. Close buttons keep their own active flag, so they
                // reappear whenever their panel is switched on again. Icons come back only when
                // atualizaMemos refills them.
                foreach (Transform child in transform)
                {
                    foreach (Transform item in child)
                    {
                        if (item.gameObject.name != "botao_fechar")
                        {
                            item.gameObject.active = false;
                        }
                    }
                    child.gameObject.active = false;
                }
                // Forgets the content kind, so tocaMemo does not run for a memory that is no
                // longer shown.
                _textureMode = null;
            }
            else
            {
                if (precisaAtualizar)
                {
                    // StartCoroutine runs atualizaMemos up to its first yield at once, and that
                    // first step clears precisaAtualizar, so the next frame does not start a
                    // second rebuild.
                    StartCoroutine(atualizaMemos());
                }
                if (vendoUmaMemo && _textureMode != null)
                {
                    // Called every frame while one memory is open, so playback starts by itself as
                    // soon as the downloaded clip or movie is ready.
                    tocaMemo();
                }
                if (Input.GetMouseButtonDown(0))
                {
                    buttomMemo = true;

                    if (vendoTodasMemo)
                    {
                        // Grid view: clicks are tested only against the children of the todasMemo
                        // panel.
                        foreach (Transform obj in transform)
                        {
                            if (obj.gameObject.name == "todasMemo")
                            {
                                foreach (Transform item in obj)
                                {
                                    if (item.gameObject.name == "botao_fechar")
                                    {
                                        //verifica se a area atingida contem o ponteiro do mouse
                                        // HitTest uses screen pixel coordinates, the same space as
                                        // Input.mousePosition.
                                        if (item.guiTexture.HitTest(Input.mousePosition))
                                        {
                                            // Closing the grid closes the whole panel and tells
                                            // the player's memory manager that memories are no
                                            // longer being viewed. The same hiding as in the
                                            // closed state then happens at once, rather than
                                            // waiting for the next frame.
                                            vendoTodasMemo = false;
                                            displayAberto = false;
                                            (thePlayer.GetComponent(typeof(GerenciadorMemoria)) as GerenciadorMemoria).vendoMemorias = false;

                                            foreach (Transform lugar in transform)
                                            {
                                                foreach (Transform filho in lugar)
                                                {
                                                    if (filho.gameObject.name != "botao_fechar")
                                                    {
                                                        filho.gameObject.active = false;
                                                    }
                                                }
                                                lugar.gameObject.active = false;
                                            }
                                        }
                                    }
                                    else if (item.gameObject.name != "botao_fechar" && item.gameObject.active)
                                    {
                                        if (item.guiTexture.HitTest(Input.mousePosition))
                                        {

                                            // Shows the umaMemo panel and switches every other
                                            // panel off, the grid included.
                                            foreach (Transform memoDisplay in transform)
                                            {
                                                if (memoDisplay.gameObject.name == "umaMemo")
                                                {
                                                    memoDisplay.gameObject.active = true;
                                                }
                                                else
                                                {
                                                    memoDisplay.gameObject.active = false;
                                                }
                                            }

                                            // Started by name so the close button of the single
                                            // view can stop it with StopCoroutine. The clicked
                                            // icon is passed so that its memo component can supply
                                            // the post.
                                            StartCoroutine("preencheUmaMemo", item);
                                            vendoTodasMemo = false;
                                            vendoUmaMemo = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (vendoUmaMemo)
                    {
                        // Single view: the close button returns to the grid, and a click on the
                        // content replays it.
                        foreach (Transform uma in transform)
                        {
                            if (uma.gameObject.name == "umaMemo")
                            {
                                foreach (Transform item in uma)
                                {
                                    if (item.gameObject.name == "botao_fechar")
                                    {
                                        //verifica se a area atingida contem o ponteiro do mouse
                                        if (item.guiTexture.HitTest(Input.mousePosition))
                                        {
                                            vendoUmaMemo = false;
                                            vendoTodasMemo = true;

                                            pData = null;
                                            // A download still running for this memory would fill
                                            // the next one opened, so it is stopped here.
                                            StopCoroutine("preencheUmaMemo");

                                            // Back to the grid: umaMemo is hidden and every other
                                            // panel is shown again.
                                            foreach (Transform lugar in transform)
                                            {
                                                if (lugar.gameObject.name == "umaMemo")
                                                {
                                                    // The content is cleared before umaMemo is switched
                                                    // off, because GameObject.Find returns only active
                                                    // objects and would not find conteudo afterwards.
                                                    GameObject.Find("conteudo").guiTexture.texture = null;
                                                    GameObject.Find("conteudo").audio.clip = null;
                                                    lugar.gameObject.active = false;
                                                }
                                                else
                                                {
                                                    lugar.gameObject.active = true;
                                                }
                                            }

                                        }
                                    }
                                    else if (item.gameObject.name == "conteudo" && item.guiTexture.HitTest(Input.mousePosition))
                                    {
                                        if (_textureMode == "video")
                                        {
                                            // Replays only when both movie and sound have stopped.
                                            // Stop before Play rewinds the movie, and the sound is
                                            // reset to the movie's own audio track and started
                                            // with it.
                                            var movie = item.guiTexture.texture as MovieTexture;

                                            //Start the movie again, but rewind it it.
                                            if (movie != null && !movie.isPlaying && !item.audio.isPlaying)
                                            {
                                                movie.Stop();
                                                movie.Play();
                                                item.audio.Stop();

                                                item.audio.clip = movie.audioClip;
                                                item.audio.Play();
                                            }
                                        }

                                        // item.audio.clip is null until preencheUmaMemo assigns
                                        // it, once the download has finished.
                                        if (_textureMode == "audio" && item.audio.clip != null && !item.audio.isPlaying && item.audio.clip.isReadyToPlay)
                                        {
                                            item.audio.Play();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Replaces the stored list with a new array holding the same posts, so later adds or removals
    /// in the caller's array do not alter it. The grid is rebuilt only once precisaAtualizar is
    /// set.
    /// </summary>
    public void mandaMemos(UnityScript.Lang.Array memorias)
    {
        _copiaMemos = new UnityScript.Lang.Array();
        for (int i = 0; i < memorias.length; i++)
        {
            _copiaMemos.Push(memorias[i]);
        }
    }
    /// <summary>
    /// Fills the icon grid from _copiaMemos, one download at a time.
    /// </summary>
    public IEnumerator atualizaMemos()
    {
        precisaAtualizar = false;
        numMemosDisplay = 0;

        // Children are visited in order, and the loop stops at the first one not named todasMemo,
        // so that panel must be the first child of this transform for the grid to be filled.
        foreach (Transform child in transform)
        {
            if (child.gameObject.name == "todasMemo")
            {
                child.gameObject.active = true;
                vendoTodasMemo = true;

                WWW loader = null;
                int k = 1;

                // Each icon download is awaited before the next starts; a failed download leaves
                // its slot untouched.
                for (int i = 0; i < _copiaMemos.length; i++)
                {
                    WPPost post = _copiaMemos[i] as WPPost;

                    // start a download of the given URL
                    loader = new WWW(post.memoryIcon);

                    // Wait for download to complete
                    yield return loader;

                    // fill the renderer with image
                    if (string.IsNullOrEmpty(loader.error))
                    {
                        // Slots are chosen by the post's position, not by how many downloads
                        // succeeded. If the icon of post 0 fails and post 1 succeeds, k is 2, so
                        // memo2 is filled while memo1 stays off. A post whose slot name does not
                        // exist is skipped after its icon has been downloaded.
                        k = i + 1;

                        // The post is stored in the matching slot's memo component, where
                        // preencheUmaMemo finds it when the icon is clicked. Switching the slot on
                        // is what makes Update accept clicks on it.
                        foreach (Transform lugar in child)
                        {
                            if (lugar.name == "memo" + k)
                            {
                                (lugar.GetComponent(typeof(memo)) as memo).memoria = post;

                                lugar.guiTexture.texture = null;
                                lugar.guiTexture.texture = loader.texture;
                                lugar.active = true;
                                numMemosDisplay++;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Starts playback of the open memory when its content is loaded and idle: a movie together
    /// with its sound, or an audio clip. While a movie is still downloading, the texture is null,
    /// so nothing starts.
    /// </summary>
    public void tocaMemo()
    {
        foreach (Transform obj in transform)
        {
            if (obj.gameObject.name == "umaMemo")
            {
                foreach (Transform item in obj)
                {
                    if (item.gameObject.name == "conteudo")
                    {
                        if (_textureMode == "video")
                        {
                            var movie = item.guiTexture.texture as MovieTexture;

                            if (movie != null && !movie.isPlaying && movie.isReadyToPlay)
                            {
                                movie.Play();
                                item.audio.Play();
                            }
                        }
                        else if (_textureMode == "audio")
                        {
                            // The close button clears the clip, so a newly opened audio memory
                            // waits here until its own download assigns one.
                            if (item.audio.clip != null && !item.audio.isPlaying && item.audio.clip.isReadyToPlay)
                            {
                                item.audio.Play();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Loads the clicked memory into the conteudo object of the umaMemo panel. The post comes from
    /// the icon's memo component, and the first non-empty field wins, in this order: memoryVideo,
    /// memoryPicture, memoryAudio, videoActive, pictureActive, audioActive, video, picture, audio.
    /// </summary>
    public IEnumerator preencheUmaMemo(Transform guiMemo)
    {
        _textureMode = null;

        foreach (Transform child in transform)
        {
            if (child.gameObject.name == "umaMemo")
            {
                foreach (Transform lugar in child)
                {
                    if (lugar.gameObject.name == "conteudo")
                    {
                        lugar.guiTexture.texture = null;
                        lugar.gameObject.active = true;

                        pData = (guiMemo.GetComponent(typeof(memo)) as memo).memoria;

                        if (pData.memoryVideo != string.Empty)
                        {
                            // The kind is set before the download, so tocaMemo and the click
                            // handler already know it while the texture is still empty.
                            _textureMode = "video";

                            // start a download of the given URL
                            WWW loader = new WWW(pData.memoryVideo);

                            // Wait for download to complete
                            yield return loader;

                            lugar.guiTexture.texture = null;
                            lugar.guiTexture.texture = loader.movie;
                            var movie = lugar.guiTexture.texture as MovieTexture;

                            // The movie's sound track goes on the AudioSource, which tocaMemo and
                            // the replay click start together with the movie.
                            lugar.audio.clip = movie.audioClip;
                        }
                        else if (pData.memoryPicture != string.Empty)
                        {
                            _textureMode = "picture";

                            // start a download of the given URL
                            var loader = new WWW(pData.memoryPicture);

                            // Wait for download to complete
                            yield return loader;

                            lugar.guiTexture.texture = null;
                            lugar.guiTexture.texture = loader.texture;
                        }
                        else if (pData.memoryAudio != string.Empty)
                        {
                            _textureMode = "audio";

                            // start a download of the given URL
                            var loader = new WWW(pData.memoryAudio);

                            // Wait for download to complete
                            yield return loader;

                            (lugar.GetComponent("AudioSource") as AudioSource).clip = loader.audioClip;

                            // An audio memory has no picture of its own, so its icon is downloaded
                            // and shown in the content area. The icon is shown only when the audio
                            // download reported no error.
                            var loader2 = new WWW(pData.memoryIcon);

                            // Wait for download to complete
                            yield return loader2;

                            if (string.IsNullOrEmpty(loader.error))
                            {
                                lugar.guiTexture.texture = null;
                                lugar.guiTexture.texture = loader2.texture;
                            }
                        }
                        else if (pData.videoActive != string.Empty)
                        {
                            _textureMode = "video";

                            // start a download of the given URL
                            WWW loader = new WWW(pData.videoActive);

                            lugar.guiTexture.texture = null;
                            lugar.guiTexture.texture = loader.movie;
                            var movie = lugar.guiTexture.texture as MovieTexture;

                            lugar.audio.clip = movie.audioClip;
                        }
                        else if (pData.pictureActive != string.Empty)
                        {
                            _textureMode = "picture";

                            // start a download of the given URL
                            var loader = new WWW(pData.pictureActive);

                            // Wait for download to complete
                            yield return loader;

                            lugar.guiTexture.texture = null;
                            lugar.guiTexture.texture = loader.texture;
                        }
                        else if (pData.audioActive != string.Empty)
                        {
                            _textureMode = "audio";

                            // start a download of the given URL
                            var loader = new WWW(pData.audioActive);

                            // Wait for download to complete
                            yield return loader;

                            (lugar.GetComponent("AudioSource") as AudioSource).clip = loader.audioClip;

                            // Same icon step as for memoryAudio, applied to the audioActive
                            // download.
                            var loader2 = new WWW(pData.memoryIcon);

                            // Wait for download to complete
                            yield return loader2;

                            if (string.IsNullOrEmpty(loader.error))
                            {
                                lugar.guiTexture.texture = null;
                                lugar.guiTexture.texture = loader2.texture;
                            }
                        }
                        else if (pData.video != string.Empty)
                        {
                            _textureMode = "video";

                            // start a download of the given URL
                            var loader = new WWW(pData.video);

                            // Wait for download to complete
                            yield return loader;

                            lugar.guiTexture.texture = null;
                            lugar.guiTexture.texture = loader.movie;
                            var movie = lugar.guiTexture.texture as MovieTexture;

                            lugar.audio.clip = movie.audioClip;
                        }
                        else if (pData.picture != string.Empty)
                        {
                            _textureMode = "picture";

                            // start a download of the given URL
                            var loader = new WWW(pData.picture);

                            // Wait for download to complete
                            yield return loader;

                            lugar.guiTexture.texture = null;
                            lugar.guiTexture.texture = loader.texture;
                        }
                        else if (pData.audio != string.Empty)
                        {
                            _textureMode = "audio";

                            // start a download of the given URL
                            var loader = new WWW(pData.audio);

                            // Wait for download to complete
                            yield return loader;

                            (lugar.GetComponent("AudioSource") as AudioSource).clip = loader.audioClip;

                            // Same icon step as for memoryAudio, applied to the audio download.
                            var loader2 = new WWW(pData.memoryIcon);

                            // Wait for download to complete
                            yield return loader2;

                            if (string.IsNullOrEmpty(loader.error))
                            {
                                lugar.guiTexture.texture = null;
                                lugar.guiTexture.texture = loader2.texture;
                            }
                        }
                        else
                        {
                            // None of the fields is set, so the kind stays null and nothing is
                            // played.
                            _textureMode = null;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Both buttons appear only while one memory is open. Which one shows depends on
    /// interacaoComMemo and colisaoComPlayer, and this class never sets either of them to true.
    /// </summary>
    public void OnGUI()
    {
        // Both buttons use the same rect, 150 by 50, centred horizontally at five sixths of the
        // screen height; on 1024 by 768 it is x 437, y 640. Because of the && order, the send
        // button is drawn only when both flags hold.
        if (interacaoComMemo && vendoUmaMemo && GUI.Button(new Rect(Screen.width / 2 - 75, 5 * Screen.height / 6, 150, 50), "Enviar memória"))
        {
            // Sends the open post to the TVScript on the object named TV.
            TVScript tv = GameObject.Find("TV").GetComponent("TVScript") as TVScript;
            tv.addMemory(pData);
        }

        if (colisaoComPlayer && vendoUmaMemo)
        {
            // Hands the open post to the player's memory manager.
            if (GUI.Button(new Rect(Screen.width / 2 - 75, 5 * Screen.height / 6, 150, 50), "Receber memória"))
            {
                GameObject thePlayer = (conexao.GetComponent(typeof(ConnectionScript)) as ConnectionScript).thePlayer;

                (thePlayer.GetComponent(typeof(GerenciadorMemoria)) as GerenciadorMemoria).adicionaMemoria(pData);
            }
        }
    }

}
