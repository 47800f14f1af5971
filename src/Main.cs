using UnityEngine;

/// <summary>
/// Game-wide state kept across scene loads: coins, the chosen car and level, and the sound calls.
/// </summary>
public class Main : MonoBehaviour {
	private static Main sington;
	
	public int coins = 5000;
	public string nowCar = "PoliceCar1";
	public int nowLevel = 1;
	public int TotalLevelCount = 1;
	public bool DebugVersion;
	public bool PcEditor;
	
	// Most of each shop item that can be held; ShopItemButton reads it as item+"Max".
	public int itemMax = 9;
	public string[] items = {"Boost","Oil","Emp"};
	
	public static Main Sington() {
		if(sington == null) {
			GameObject go = new GameObject("Main");
			DontDestroyOnLoad(go);
			sington = go.AddComponent<Main>();
		}
		return sington;
	}
	
	void Awake() {
		coins = PlayerPrefs.GetInt("Coins",coins);
		nowCar = PlayerPrefs.GetString("NowCar",nowCar);
		nowLevel = PlayerPrefs.GetInt("NowLevel",nowLevel);
		for(int i = 0 ; i < items.Length ; i++) {
			if(!PlayerPrefs.HasKey(items[i]+"Max")) {
				PlayerPrefs.SetInt(items[i]+"Max",itemMax);
			}
		}
	}
	
	public void ChangeCoin(int count) {
		coins += count;
		PlayerPrefs.SetInt("Coins",coins);
	}
	
	public void SetNowCar() {
		PlayerPrefs.SetString("NowCar",nowCar);
	}
	
	public void SetNewNowLevel() {
		PlayerPrefs.SetInt("NowLevel",nowLevel);
	}
	
	public void PlayMusic(string name) {
		AudioController.PlayMusic(name);
	}
	
	// The fifth value is taken from every caller but not used by the sound.
	public void Play2DSound(string name, float volume = 1, float pitch = 1, float delay = 0, float fifth = 0) {
		AudioController.Play(name,volume,pitch,delay);
	}
}
