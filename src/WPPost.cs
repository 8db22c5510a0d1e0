/// <summary>
/// One post of the WordPress feed. place and slot say where in the game it is shown (for example
/// "prisao" and "ficha1"); every string starts empty, since the scripts compare with string.Empty.
/// </summary>
[System.Serializable]
public class WPPost {

	public int id;
	public string place = string.Empty;
	public string slot = string.Empty;
	public string state = string.Empty;
	public string picture = string.Empty;
	public string video = string.Empty;
	public string audio = string.Empty;
	public string memoryIcon = string.Empty;
	public string memoryPicture = string.Empty;
	public string memoryVideo = string.Empty;
	public string memoryAudio = string.Empty;
	public string pictureActive = string.Empty;
	public string videoActive = string.Empty;
	public string audioActive = string.Empty;
}
