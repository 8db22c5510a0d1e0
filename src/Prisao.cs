/*
 * Fills six grafite objects and seven ficha objects with media from WordPress posts, runs a timed
 * bucket-and-drop animation that gives way to a key, and passes card posts to the player's memory
 * manager when a card reports a collision. Start resets the slot states, points every card's
 * collisionCall at fileCollision, builds the drop texture cycle and disarms everything through
 * stopRunning. Update starts loadData once WPConn reports ready, starts streamed videos once they
 * can play, swaps the bucket for the key after tempoPrisao seconds of running, and advances the
 * drop frame every half second. startRunning arms the countdown and the visible cards, and
 * stopRunning disarms them. fileCollision only acts on ids that loadData stored in _memoryData.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class Prisao : MonoBehaviour {	
	
	/// <summary>
	/// Source of every post: Update polls its ready flag, and loadData calls getPosts(place,
	/// slotName) and uses only the first post returned.
	/// </summary>
	public WordPress WPConn;
	/// <summary>
	/// Its ConnectionScript supplies thePlayer, which startRunning hands to the key and
	/// fileCollision uses to reach the GerenciadorMemoria.
	/// </summary>
	public GameObject connection;
	/// <summary>
	/// First argument of every getPosts call, so it decides which set of posts fills the slots.
	/// </summary>
	public string place = "prisao";
	public GameObject audio1;
	public GameObject audio2;
	public GameObject audio3;
	public GameObject audio4;
	/// <summary>
	/// grafite1 to grafite6 map to _picState indexes 0 to 5.
	/// </summary>
	public GameObject grafite1;
	public GameObject grafite2;
	public GameObject grafite3;
	public GameObject grafite4;
	public GameObject grafite5;
	public GameObject grafite6;
	/// <summary>
	/// Each ficha must carry both a FichaPrisaoScript and a Light, because Start, loadData and the
	/// running methods fetch these components without null checks.
	/// </summary>
	public GameObject ficha1;
	public GameObject ficha2;
	public GameObject ficha3;
	public GameObject ficha4;
	public GameObject ficha5;
	public GameObject ficha6;
	public GameObject ficha7;		
	public GameObject pontoEntrada;
	public GameObject pontoSaida;

	public GameObject contador;
	/// <summary>
	/// balde and gota are shown while the countdown runs, and chave replaces both once it ends.
	/// </summary>
	public GameObject balde;
	public GameObject gota;
	public Texture texturaGota1;
	public Texture texturaGota2;
	public Texture texturaGota3;
	public Texture texturaGota4;
	public Texture texturaGota5;
	/// <summary>
	/// Holds texturaGota1 to texturaGota5 in that order once Start has run, and Update indexes it
	/// with _gotaAtual.
	/// </summary>
	private Array	_texturasGota = new Array();
	/// <summary>
	/// Starts at -1 so that the first increment in Update shows index 0.
	/// </summary>
	private int		_gotaAtual = -1;
	/// <summary>
	/// Time of the last drop frame change, which Update compares against a 0.5 second step.
	/// </summary>
	private float	_tempoGota = 0;
	
	public GameObject chave;
	/// <summary>
	/// Seconds that must pass after startRunning before the key replaces the bucket and drop.
	/// </summary>
	public int tempoPrisao = 10;
	
	/// <summary>
	/// Set before loadData starts, so the coroutine is launched only once even though Update checks
	/// on every frame.
	/// </summary>
	private bool	_loaded = false;
	
	private WPPost[]	_audioData = new WPPost[4];
	private Array		_audioState = new Array();
	/// <summary>
	/// One string per grafite: "none", "picture", "videoloading" or "video". Update acts only on
	/// "videoloading".
	/// </summary>
	private Array		_picState = new Array();
	
	private bool		_running = false;
	/// <summary>
	/// Maps "p" plus a post id to its WPPost. An entry is added only for a card whose post has a
	/// picture, and fileCollision looks ids up here.
	/// </summary>
	private Hashtable	_memoryData= new Hashtable();
	
	/// <summary>
	/// Once set, it stays true: later startRunning calls show the key straight away instead of
	/// restarting the bucket.
	/// </summary>
	private bool		_already = false;
	/// <summary>
	/// Time.time at the latest startRunning. Update measures the tempoPrisao countdown from it.
	/// </summary>
	private float		_timer;
	
	public virtual void Start() {
		// Every slot starts as "none", so the string casts in Update find a value before loadData
		// has run.
		_audioState[0] = "none";
		_audioState[1] = "none";
		_audioState[2] = "none";
		_audioState[3] = "none";
		
		_picState[0] = "none";
		_picState[1] = "none";
		_picState[2] = "none";
		_picState[3] = "none";
		_picState[4] = "none";
		_picState[5] = "none";
		
		(ficha1.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).collisionCall = fileCollision;
		(ficha2.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).collisionCall = fileCollision;
		(ficha3.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).collisionCall = fileCollision;
		(ficha4.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).collisionCall = fileCollision;
		(ficha5.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).collisionCall = fileCollision;
		(ficha6.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).collisionCall = fileCollision;
		(ficha7.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).collisionCall = fileCollision;
		
		_texturasGota.Push(texturaGota1);
		_texturasGota.Push(texturaGota2);
		_texturasGota.Push(texturaGota3);
		_texturasGota.Push(texturaGota4);
		_texturasGota.Push(texturaGota5);
		
		// Starts the drop clock now, so the first frame change comes about half a second after
		// Start.
		_tempoGota = Time.time;
		
		// Clears _running and every card's running flag, so nothing counts down or reacts until
		// startRunning is called.
		stopRunning();
	}
	
	public virtual void Update() {
		
		// WPConn may become ready some time after Start, so readiness is checked on every frame.
		if(_loaded == false && WPConn.ready) {
		  _loaded = true;
		  StartCoroutine(loadData());
		}	
		
		MovieTexture movie = null;
		
		// loadData assigns a video slot's movie without waiting for it, so each such slot is
		// polled until the movie is ready. It then plays on loop and moves to "video", which stops
		// it being restarted on later frames.
		if((string)_picState[0] == "videoloading") {		  
		  movie = grafite1.renderer.material.mainTexture as MovieTexture;
		  if(!movie.isPlaying && movie.isReadyToPlay) {
			  movie.loop = true;
			  movie.Play();
			  _picState[0] = "video";
			}
		}
		if((string)_picState[1] == "videoloading") {		  
		  movie = grafite2.renderer.material.mainTexture as MovieTexture;
		  if(!movie.isPlaying && movie.isReadyToPlay) {
			  movie.loop = true;
			  movie.Play();
			  _picState[1] = "video";
			}
		}
		if((string)_picState[2] == "videoloading") {		  
		  movie = grafite3.renderer.material.mainTexture as MovieTexture;
		  if(!movie.isPlaying && movie.isReadyToPlay) {
			  movie.loop = true;
			  movie.Play();
			  _picState[2] = "video";
			}
		}
		if((string)_picState[3] == "videoloading") {		  
		  movie = grafite4.renderer.material.mainTexture as MovieTexture;
		  if(!movie.isPlaying && movie.isReadyToPlay) {
			  movie.loop = true;
			  movie.Play();
			  _picState[3] = "video";
			}
		}
		if((string)_picState[4] == "videoloading") {		  
		  movie = grafite5.renderer.material.mainTexture as MovieTexture;
		  if(!movie.isPlaying && movie.isReadyToPlay) {
			  movie.loop = true;
			  movie.Play();
			  _picState[4] = "video";
			}
		}
		if((string)_picState[5] == "videoloading") {		  
		  movie = grafite6.renderer.material.mainTexture as MovieTexture;
		  if(!movie.isPlaying && movie.isReadyToPlay) {
			  movie.loop = true;
			  movie.Play();
			  _picState[5] = "video";
			}
		}
		
		// Example: with tempoPrisao 10 and startRunning at Time.time 42.0, the first frame after
		// 52.0 hides the bucket and drop and shows the key. Setting _already makes this happen
		// only once.
		if(_already == false) {
			if(_running) {
				if(Time.time > _timer + tempoPrisao) {
					_already = true;
					balde.renderer.enabled = false;
					gota.renderer.enabled = false;
					chave.renderer.enabled = true;
				}
			}
		}
		
		// The next step is measured from the time of the last change, not from a fixed schedule,
		// so each frame lasts at least 0.5 seconds, plus whatever is left of the frame in which
		// the check passes.
		if(Time.time > _tempoGota + 0.5f) {
			_tempoGota = Time.time;
			
			_gotaAtual++;
			// With five textures the index runs -1, 0, 1, 2, 3, 4 and then wraps back to 0.
			if(_gotaAtual >= _texturasGota.length)
				_gotaAtual = 0;
			
			gota.renderer.material.mainTexture = (Texture)_texturasGota[_gotaAtual];
		}
	}
	
	/// <summary>
	/// A coroutine that goes through picha1 to picha6 and then ficha1 to ficha7 in that order. Only
	/// picture downloads yield, so each one finishes before the next slot starts, and Update keeps
	/// running between them.
	/// </summary>
	public virtual System.Collections.IEnumerator  loadData() {
	  WWW loader = null;
	  
	  WPPost pData = null;
	  Array data = null;
	  
	  // A video takes priority over a picture. An empty result, or a post with neither a video nor
	  // a picture, hides the renderer and leaves the slot at "none".
	  data = WPConn.getPosts(place,"picha1");
	  if(data.length > 0) {
	    pData = data[0] as WPPost;
	    if(pData.video != string.Empty) {
		    _picState[0] = "videoloading";
			// This is not yielded: the movie texture is assigned while it is still streaming, and
			// Update starts playback later.
			loader = new WWW(pData.video);
			grafite1.renderer.material.mainTexture = loader.movie;
		} else if(pData.picture != string.Empty) {
			_picState[0] = "picture";
			loader = new WWW(pData.picture);
			// The texture is read only after the yield, when the download has finished.
			yield return loader;
			grafite1.renderer.material.mainTexture = loader.texture;
		} else {
			_picState[0] = "none";
			grafite1.renderer.enabled = false;
		}
	  } else {
		_picState[0] = "none";
		grafite1.renderer.enabled = false;
	  }
		
	  
	  data = WPConn.getPosts(place,"picha2");
	  if(data.length > 0) {
	    pData = data[0] as WPPost;
	    if(pData.video != string.Empty) {
		    _picState[1] = "videoloading";
			loader = new WWW(pData.video);
			grafite2.renderer.material.mainTexture = loader.movie;
		} else if(pData.picture != string.Empty) {
			_picState[1] = "picture";
			loader = new WWW(pData.picture);
			yield return loader;
			grafite2.renderer.material.mainTexture = loader.texture;
		} else {
			_picState[1] = "none";
			grafite2.renderer.enabled = false;
		}
	  } else {
		_picState[1] = "none";
		grafite2.renderer.enabled = false;
	  }
	  
	  data = WPConn.getPosts(place,"picha3");
	  if(data.length > 0) {
	    pData = data[0] as WPPost;
	    if(pData.video != string.Empty) {
		    _picState[2] = "videoloading";
			loader = new WWW(pData.video);
			grafite3.renderer.material.mainTexture = loader.movie;
		} else if(pData.picture != string.Empty) {
			_picState[2] = "picture";
			loader = new WWW(pData.picture);
			yield return loader;
			grafite3.renderer.material.mainTexture = loader.texture;
		} else {
			_picState[2] = "none";
			grafite3.renderer.enabled = false;
		}
	  } else {
		_picState[2] = "none";
		grafite3.renderer.enabled = false;
	  }
	  
	  data = WPConn.getPosts(place,"picha4");
	  if(data.length > 0) {
	    pData = data[0] as WPPost;
	    if(pData.video != string.Empty) {
		    _picState[3] = "videoloading";
			loader = new WWW(pData.video);
			grafite4.renderer.material.mainTexture = loader.movie;
		} else if(pData.picture != string.Empty) {
			_picState[3] = "picture";
			loader = new WWW(pData.picture);
			yield return loader;
			grafite4.renderer.material.mainTexture = loader.texture;
		} else {
			_picState[3] = "none";
			grafite4.renderer.enabled = false;
		}
	  } else {
		_picState[3] = "none";
		grafite4.renderer.enabled = false;
	  }
	  
	  data = WPConn.getPosts(place,"picha5");
	  if(data.length > 0) {
	    pData = data[0] as WPPost;
	    if(pData.video != string.Empty) {
		    _picState[4] = "videoloading";
			loader = new WWW(pData.video);
			grafite5.renderer.material.mainTexture = loader.movie;
		} else if(pData.picture != string.Empty) {
			_picState[4] = "picture";
			loader = new WWW(pData.picture);
			yield return loader;
			grafite5.renderer.material.mainTexture = loader.texture;
		} else {
			_picState[4] = "none";
			grafite5.renderer.enabled = false;
		}
	  } else {
		_picState[4] = "none";
		grafite5.renderer.enabled = false;
	  }
	  
	  data = WPConn.getPosts(place,"picha6");
	  if(data.length > 0) {
	    pData = data[0] as WPPost;
	    if(pData.video != string.Empty) {
		    _picState[5] = "videoloading";
			loader = new WWW(pData.video);
			grafite6.renderer.material.mainTexture = loader.movie;
		} else if(pData.picture != string.Empty) {
			_picState[5] = "picture";
			loader = new WWW(pData.picture);
			yield return loader;
			grafite6.renderer.material.mainTexture = loader.texture;
		} else {
			_picState[5] = "none";
			grafite6.renderer.enabled = false;
		}
	  } else {
		_picState[5] = "none";
		grafite6.renderer.enabled = false;
	  }
	  
	  
	  // Cards use only the picture and ignore any video. A state of "encontro" gives a red light,
	  // "desencontro" gives blue, and any other value gives gray.
	  data = WPConn.getPosts(place,"ficha1");
	  if(data.length > 0) {
	    pData = data[0] as WPPost;
	    if(pData.picture != string.Empty) {
			loader = new WWW(pData.picture);
			yield return loader;
			ficha1.renderer.material.mainTexture = loader.texture;
			
			if(pData.state == "encontro")
				(ficha1.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.red);
			else if(pData.state == "desencontro")
				(ficha1.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.blue);
			else
				(ficha1.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.gray);
				
			(ficha1.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).myID = pData.id;
				
			// Hashtable.Add throws on a duplicate key. If two cards carry the same post id, the
			// coroutine ends with an exception here, and the cards after it keep their unloaded
			// state.
			_memoryData.Add("p" + pData.id.ToString(),pData);
		} else {
			// Without a picture the card and its light are hidden, its myID is left unset, and no
			// memory entry is stored for it.
			ficha1.renderer.enabled = false;
			(ficha1.GetComponent(typeof(Light)) as Light).enabled = false;
		}
	  } else {
		ficha1.renderer.enabled = false;
		(ficha1.GetComponent(typeof(Light)) as Light).enabled = false;
	  }
	  
	  data = WPConn.getPosts(place,"ficha2");
	  if(data.length > 0) {
	    pData = data[0] as WPPost;
	    if(pData.picture != string.Empty) {
			loader = new WWW(pData.picture);
			yield return loader;
			ficha2.renderer.material.mainTexture = loader.texture;
			
			if(pData.state == "encontro")
				(ficha2.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.red);
			else if(pData.state == "desencontro")
				(ficha2.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.blue);
			else
				(ficha2.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.gray);
				
				
			(ficha2.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).myID = pData.id;
				
			_memoryData.Add("p" + pData.id.ToString(),pData);
		} else {
			ficha2.renderer.enabled = false;
			(ficha2.GetComponent(typeof(Light)) as Light).enabled = false;
		}
	  } else {
		ficha2.renderer.enabled = false;
		(ficha2.GetComponent(typeof(Light)) as Light).enabled = false;
	  }
	  
	  data = WPConn.getPosts(place,"ficha3");
	  if(data.length > 0) {
	    pData = data[0] as WPPost;
	    if(pData.picture != string.Empty) {
			loader = new WWW(pData.picture);
			yield return loader;
			ficha3.renderer.material.mainTexture = loader.texture;
			
			if(pData.state == "encontro")
				(ficha3.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.red);
			else if(pData.state == "desencontro")
				(ficha3.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.blue);
			else
				(ficha3.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.gray);
				
				
			(ficha3.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).myID = pData.id;
				
			_memoryData.Add("p" + pData.id.ToString(),pData);
		} else {
			ficha3.renderer.enabled = false;
			(ficha3.GetComponent(typeof(Light)) as Light).enabled = false;
		}
	  } else {
		ficha3.renderer.enabled = false;
		(ficha3.GetComponent(typeof(Light)) as Light).enabled = false;
	  }
	  
	  data = WPConn.getPosts(place,"ficha4");
	  if(data.length > 0) {
	    pData = data[0] as WPPost;
	    if(pData.picture != string.Empty) {
			loader = new WWW(pData.picture);
			yield return loader;
			ficha4.renderer.material.mainTexture = loader.texture;
			
			if(pData.state == "encontro")
				(ficha4.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.red);
			else if(pData.state == "desencontro")
				(ficha4.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.blue);
			else
				(ficha4.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.gray);
				
				
			(ficha4.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).myID = pData.id;
				
			_memoryData.Add("p" + pData.id.ToString(),pData);
		} else {
			ficha4.renderer.enabled = false;
			(ficha4.GetComponent(typeof(Light)) as Light).enabled = false;
		}
	  } else {
		ficha4.renderer.enabled = false;
		(ficha4.GetComponent(typeof(Light)) as Light).enabled = false;
	  }
	  
	  data = WPConn.getPosts(place,"ficha5");
	  if(data.length > 0) {
	    pData = data[0] as WPPost;
	    if(pData.picture != string.Empty) {
			loader = new WWW(pData.picture);
			yield return loader;
			ficha5.renderer.material.mainTexture = loader.texture;
			
			if(pData.state == "encontro")
				(ficha5.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.red);
			else if(pData.state == "desencontro")
				(ficha5.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.blue);
			else
				(ficha5.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.gray);
				
				
			(ficha5.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).myID = pData.id;
				
			_memoryData.Add("p" + pData.id.ToString(),pData);
		} else {
			ficha5.renderer.enabled = false;
			(ficha5.GetComponent(typeof(Light)) as Light).enabled = false;
		}
	  } else {
		ficha5.renderer.enabled = false;
		(ficha5.GetComponent(typeof(Light)) as Light).enabled = false;
	  }
	  
	  data = WPConn.getPosts(place,"ficha6");
	  if(data.length > 0) {
	    pData = data[0] as WPPost;
	    if(pData.picture != string.Empty) {
			loader = new WWW(pData.picture);
			yield return loader;
			ficha6.renderer.material.mainTexture = loader.texture;
			
			if(pData.state == "encontro")
				(ficha6.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.red);
			else if(pData.state == "desencontro")
				(ficha6.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.blue);
			else
				(ficha6.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.gray);
				
				
			(ficha6.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).myID = pData.id;
			
				
			_memoryData.Add("p" + pData.id.ToString(),pData);
		} else {
			ficha6.renderer.enabled = false;
			(ficha6.GetComponent(typeof(Light)) as Light).enabled = false;
		}
	  } else {
		ficha6.renderer.enabled = false;
		(ficha6.GetComponent(typeof(Light)) as Light).enabled = false;
	  }
	  
	  data = WPConn.getPosts(place,"ficha7");
	  if(data.length > 0) {
	    pData = data[0] as WPPost;
	    if(pData.picture != string.Empty) {
			loader = new WWW(pData.picture);
			yield return loader;
			ficha7.renderer.material.mainTexture = loader.texture;
			
			if(pData.state == "encontro")
				(ficha7.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.red);
			else if(pData.state == "desencontro")
				(ficha7.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.blue);
			else
				(ficha7.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).setLightColor(Color.gray);
				
				
			(ficha7.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).myID = pData.id;
				
			_memoryData.Add("p" + pData.id.ToString(),pData);
		} else {
			ficha7.renderer.enabled = false;
			(ficha7.GetComponent(typeof(Light)) as Light).enabled = false;
		}
	  } else {
		ficha7.renderer.enabled = false;
		(ficha7.GetComponent(typeof(Light)) as Light).enabled = false;
	  }
	}
	
	/// <summary>
	/// Sets the visuals from _already, gives the key the player reference and restarts the
	/// countdown on every call. A card is armed only if its renderer is enabled, so cards that
	/// loadData hid stay inert.
	/// </summary>
	public virtual void startRunning() {
		if(_already == false) {
			balde.renderer.enabled = true;
			gota.renderer.enabled = true;
			chave.renderer.enabled = false;
		} else {
			balde.renderer.enabled = false;
			gota.renderer.enabled = false;
			chave.renderer.enabled = true;
		}
		(chave.GetComponent(typeof(ChavePrisao)) as ChavePrisao).thePlayer = (connection.GetComponent(typeof(ConnectionScript)) as ConnectionScript).thePlayer;
		
		// Resetting the timer here means a stop followed by a new start begins a fresh countdown
		// of tempoPrisao seconds, not a resumed one.
		_timer = Time.time;
		_running = true;
		
		
		(ficha1.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).running = ficha1.renderer.enabled;
		(ficha2.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).running = ficha2.renderer.enabled;
		(ficha3.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).running = ficha3.renderer.enabled;
		(ficha4.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).running = ficha4.renderer.enabled;
		(ficha5.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).running = ficha5.renderer.enabled;
		(ficha6.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).running = ficha6.renderer.enabled;
		(ficha7.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).running = ficha7.renderer.enabled;
	}
	
	/// <summary>
	/// Clearing _running stops Update from checking the countdown. _timer is not touched here,
	/// because startRunning sets it again anyway.
	/// </summary>
	public virtual void stopRunning() {
		_running = false;
		
		(ficha1.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).running = false;
		(ficha2.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).running = false;
		(ficha3.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).running = false;
		(ficha4.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).running = false;
		(ficha5.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).running = false;
		(ficha6.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).running = false;
		(ficha7.GetComponent("FichaPrisaoScript") as FichaPrisaoScript).running = false;
	}
	
	/// <summary>
	/// Reached through each card's collisionCall with that card's myID. Ids that loadData did not
	/// store are ignored. Otherwise the stored post goes to adicionaMemoria on the player's
	/// GerenciadorMemoria.
	/// </summary>
	public virtual void fileCollision(int id) {
		if(_memoryData.ContainsKey("p" + id)) 
			((GerenciadorMemoria)(connection.GetComponent(typeof(ConnectionScript)) as ConnectionScript).thePlayer.GetComponent(typeof(GerenciadorMemoria))).adicionaMemoria(_memoryData["p" + id] as WPPost);
	}
	
	public virtual void Main() {
	}
}
